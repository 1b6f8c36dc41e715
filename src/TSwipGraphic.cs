/*
 * Turns a finished drag into a unit swipe direction along one axis. It records where the drag
 * started and, when the drag ends, compares the move along that axis with a screen-size threshold
 * before calling swipAction.
 */
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[SLua.CustomLuaClass]
public class TSwipGraphic : TEmptyGraphic, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [Range(2,20)]
    public float sensity = 10.0f;

    [Tooltip("Direction want to listen")]
    public RectTransform.Axis direction;

    public System.Action<Vector2> swipAction;

    private Vector2 lastPos;

    public void OnBeginDrag(PointerEventData eventData)
    {
        lastPos = eventData.position;
    }

    /// <summary>
    /// Unity's event system picks the drag target by finding an IDragHandler, so this empty handler
    /// keeps the begin and end drag callbacks arriving.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        float max = Screen.width;
        if (direction == RectTransform.Axis.Vertical)
            max = Screen.height;

        // Range only limits the Inspector, so values set from code can be zero or negative; these
        // reset to 10 to keep the threshold positive.
        if (sensity <= 0)
            sensity = 10;

        float offset = max/sensity;

        var pos = eventData.position;
        float delta = pos.x - lastPos.x;
        if (direction == RectTransform.Axis.Vertical)
            delta = pos.y - lastPos.y;

        // With Screen.width 1080 and sensity 10, offset is 108; a drag from x 500 to 350 gives
        // delta -150, so swipAction receives (-1, 0).
        if (Mathf.Abs(delta) > offset&&swipAction!=null)
        {
            float sign = Mathf.Sign(delta);
            pos.x = sign;
            pos.y = 0;

            if (direction == RectTransform.Axis.Vertical)
            {
                pos.x = 0;
                pos.y = sign;
            }
            swipAction(pos);
        }
    }
}
