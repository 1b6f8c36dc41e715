/*
 * Lets a UI element be dragged inside its parent RectTransform while staying within the screen
 * area. Awake caches the element, its parent and the enclosing Canvas. OnBeginDrag records the
 * starting anchored position and the pointer converted into parent-local space, and each OnDrag
 * moves the element by the pointer's local offset from that start. All moves, including the
 * initial one in Start, go through SetMapPos, which clamps the position and fires onPosChanged.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using SLua;

[CustomLuaClass]
public class GameObjectDragHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IPointerExitHandler, IDragHandler, IBeginDragHandler,IEndDragHandler
{
    Canvas canvas;
    RectTransform rt;
    RectTransform canvasRt;
    RectTransform mapRt;
    public System.Action onBeginDrag = null;
    public System.Action onEndDrag = null;
    public System.Action onPosChanged = null;

    void Awake()
    {
        if (canvas == null)
            canvas = GetComponentInParent<Canvas>();
        rt = this.transform as RectTransform;
        canvasRt = canvas.transform as RectTransform;
        mapRt = this.transform.parent as RectTransform;
    }

    void Start()
    {
        SetMapPos(rt.anchoredPosition);
    }
    void Update()
    {
    }

    Vector2 startRtPos;
    Vector2 startMousePos;
    Vector2 SetMapPos(Vector2 pos)
    {
        Vector2 size = rt.sizeDelta;
        Vector2 sizeMap = mapRt.sizeDelta;
        Vector2 sizeCanvas = canvasRt.sizeDelta;

        // The screen's corners are converted into parent-local space, and the element is clamped
        // so that its position plus its size stays within them. For example, a maximum x of 500
        // and a width of 100 limit x to 400.
        Vector2 posMin = ScreenPosToMapPos(new Vector2(0, 0));
        Vector2 posMax = ScreenPosToMapPos(new Vector2(Screen.width, Screen.height));

        pos.x = Mathf.Clamp(pos.x, posMin.x, posMax.x-size.x);
        pos.y = Mathf.Clamp(pos.y, posMin.y, posMax.y-size.y);


        rt.anchoredPosition = pos;
        if (onPosChanged != null)
            onPosChanged();
        return pos;
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
            onBeginDrag();

        startRtPos = rt.anchoredPosition;
        startMousePos = ScreenPosToMapPos(eventData.position);
    }
    public void OnDrag(PointerEventData eventData)
    {
        var mousePos = eventData.position;
        var mousePosDelta = ScreenPosToMapPos(mousePos) - startMousePos;

        SetMapPos(startRtPos + mousePosDelta);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null)
            onEndDrag();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }


    Vector2 ScreenPosToMapPos(Vector3 pos)
    {
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(mapRt, pos, canvas.worldCamera, out localPos);
        return (localPos);
    }
}
