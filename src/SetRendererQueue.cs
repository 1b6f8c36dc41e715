using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Sets one sortingOrder on every Renderer under this object when it starts.
/// </summary>
public class SetRendererQueue : MonoBehaviour
{
    public int sortingOrder = 100;//20~200
    // Use this for initialization
    void Start()
    {
        this.SetRender(this.gameObject, sortingOrder);
    }

    void SetRender(GameObject go,int layer)
    {
        // GetComponentsInChildren skips inactive children, so renderers enabled later keep their
        // old order.
        Renderer[] ren = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < ren.Length; ++i)
        {
            ren[i].sortingOrder = layer;
        }     
    }

    /// <summary>
    /// Static form for Lua; same effect on any object.
    /// </summary>
    public static void SetOrder(GameObject go, int order)
    {
        Renderer[] ren = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < ren.Length; ++i)
        {
            ren[i].sortingOrder = order;
        }     
    }
}
