/*
 * Forwards the pointer delta of a finished drag to onEndDrag, when it is set, and drops the
 * callback when the component is destroyed.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;


[CustomLuaClass]
public class TScrollEvent : MonoBehaviour, IEndDragHandler
{

    public System.Action<Vector2> onEndDrag;

    public void OnEndDrag(PointerEventData data)
    {
        if (this.onEndDrag != null)
        {
            this.onEndDrag(data.delta);
        }
    }

    public void OnDestroy()
    {
        this.onEndDrag = null;
    }

    void OnDestory()
    {
        this.onEndDrag = null;
    }
}
