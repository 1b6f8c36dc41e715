/*
 * Sets sortingOrder on every renderer under an object, the object's own included.
 */
using UnityEngine;

[ExecuteInEditMode]
[SLua.CustomLuaClass]
public partial class SetRendererQueue : MonoBehaviour {


    void Awake()
    {
        // -1 skips the call on Awake.
        if (sortingOrder == -1)
            return;

        SetOrder(this.gameObject, sortingOrder );
    }


    public static void SetOrder(GameObject o, int order)
    {
        // The true argument includes inactive children.
        var rList = o.GetComponentsInChildren<Renderer>(true);
        for (int i = 0, imax = rList.Length; i < imax; i++)
        {
            rList[i].sortingOrder = order;
        }
    }
}
