/*
 * Keeps a growing, never-destroyed pool of clones of the cbase template, with only the first count
 * of them active.
 */
using System.Collections.Generic;
using UnityEngine;
using SLua;

/// <summary>
/// 在父物体下生成指定数量的refer物体
/// </summary>
[CustomLuaClass]
public class VariedChildren : MonoBehaviour
{
    public ReferGameObjects cbase;
    
    private List<ReferGameObjects> children = new List<ReferGameObjects>();

    public virtual void SetCount(int count)
    {
        gameObject.SetActive(count > 0);

        if (count == 0)
        {
            return;
        }

        // Hiding the template first makes the clones start inactive; the loop below then shows
        // children 0 to count-1.
        cbase.gameObject.SetActive(false);

        // For example, with 3 clones and a count of 5, two more are cloned; a count of 2 clones
        // none and hides the third.
        for (int i = children.Count; i < count; i++)
        {
            GameObject go = GameObject.Instantiate(cbase.gameObject, cbase.transform.parent, false);
            children.Add(go.GetComponent<ReferGameObjects>());
        }

        for (int i = 0; i < children.Count; i++)
        {
            children[i].gameObject.SetActive(i < count);
        }
    }

    public virtual ReferGameObjects GetItem(int i)
    {
        return children[i];
    }
}
