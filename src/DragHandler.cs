/*
 * Exposes drag and click events as callbacks that can be set from Lua. isHand is true between
 * pointer down and up, so onDrag fires only while the pointer is pressed. isDrag records that
 * onDrag ran since the last press, and OnPointerClick skips onClick in that case. The begin-drag
 * and end-drag callbacks are passed on without these checks.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using SLua;

[CustomLuaClass]
public class DragHandler : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IEndDragHandler, IBeginDragHandler {

    Camera camera;
    public Action<PointerEventData> onDrag = null;
    public Action<PointerEventData> onEndDrag = null;
    public Action<PointerEventData> onBeginDrag = null;
    public Action onClick = null; // 拖拽结束，并且是按下和抬起是同一个对象，才尝试触发点击事件

    bool isHand = false;
    bool isDrag = false;

	// Use this for initialization
	void Start () {
	}

	public virtual void OnDrag(PointerEventData eventData)
	{
        if (onDrag != null)
        {
            if (isHand)
            {
            	onDrag.Invoke(eventData);
                isDrag = true;
            }
        }
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        isHand = true;
        // Resetting isDrag on each press lets a later plain click fire onClick after an earlier
        // drag.
        isDrag = false;
    }

	public void OnPointerUp (PointerEventData eventData)
	{
        isHand = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isDrag == false)
        {
            if (onClick != null)
            {
                onClick();
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null)
        {
            onEndDrag(eventData);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null)
        {
            onBeginDrag(eventData);
        }
    }
}
