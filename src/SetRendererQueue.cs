/*
 * Sets sortingOrder on every Renderer of this object and its active children when Start runs; the
 * value -1 leaves all renderers as they are.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class SetRendererQueue : MonoBehaviour
{
    public int sortingOrder = 100;//20~200
    // Use this for initialization
    void Start()
    {
        if (sortingOrder == -1) return;
        this.SetRender(this.gameObject, sortingOrder);
    }

    void SetRender(GameObject go,int order)
    {
        Renderer[] ren = go.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < ren.Length; ++i)
        {
            ren[i].sortingOrder = order;
        }     
    }
}
