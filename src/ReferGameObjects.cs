using UnityEngine;

/// <summary>
/// Holds named references to the objects of a prefab: names[i] is the name of monos[i].
/// </summary>
[SLua.CustomLuaClass]
public class ReferGameObjects : MonoBehaviour
{
    public string[] names = new string[0];
    public Object[] monos = new Object[0];
    [HideInInspector]
    public bool isDestroyed = false;

    // Nothing to set up here; subclasses call it (SlothAnim) or hide it (SlothComponent).
    protected void Awake()
    {
    }

    public Object Get(string name)
    {
        int i = System.Array.IndexOf(names, name);
        return i >= 0 && i < monos.Length ? monos[i] : null;
    }
}
