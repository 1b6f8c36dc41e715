/*
 * A button that tracks a press in status (-1 idle, 0 pressed, 1 canceling). Pointer down starts a
 * press, leaving the button marks it canceling, and re-entering restores it. Pointer up fires
 * DoneEvent or CancelEvent depending on the state reached, then resets. Pointer clicks do not
 * invoke onClick. Every callback except UpdateEvent is called without a null check, so each must
 * be assigned first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// ReSharper disable once CheckNamespace

// Click Hold Slip Event Cancel 按钮
[SLua.CustomLuaClass]
public class YayaButton : Button
{
    public Action<YayaButton> StartEvent;
    public Action<YayaButton> CancelingEvent;
    public Action<YayaButton> RestartEvent;
    public Action<YayaButton> CancelEvent;
    public Action<YayaButton> DoneEvent;
    public Action<YayaButton> UpdateEvent;
    
    //-1 none 0 pressed 1 canceling
    private int status = -1;
    

    public override void OnPointerClick(PointerEventData eventData)
    {
    }

    // 按下按钮
    public override void OnPointerDown(PointerEventData eventData)
    {
        status = 0;
        StartEvent(this);
        base.OnPointerDown(eventData);
    }

    // 滑动到按钮上
    public override void OnPointerEnter(PointerEventData eventData)
    {
        // Only a canceling press is restored; entering while idle does nothing.
        if (1 == status)
        {
            RestartEvent(this);
            status = 0;
        }
        base.OnPointerEnter(eventData);
    }

    // 从钮上滑出区域
    public override void OnPointerExit(PointerEventData eventData)
    {
        if(0==status)
        {
            CancelingEvent(this);
            status = 1;
        }
        base.OnPointerExit(eventData);
    }

    // 手指抬起
    public override void OnPointerUp(PointerEventData eventData)
    {
        if (0 == status)
        {
            DoneEvent(this);
        }
        else if (1 == status)
        {
            CancelEvent(this);
        }
        status = -1;
        base.OnPointerUp(eventData);
    }

    /// <summary>
    /// Because status is reset first, the pointer up that follows fires neither DoneEvent nor
    /// CancelEvent.
    /// </summary>
    public void ForceEnd()
    {
        status = -1;
        DoneEvent(this);
    }

    public void Update()
    {
        if (UpdateEvent != null)
            UpdateEvent(this);
    }
}
