using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Dimmed overlay that lets taps through only inside chosen screen rectangles; maskBtn is the
/// blocking button whose raycastTarget decides whether a press is swallowed.
/// </summary>
public partial class ScreenMask : Image, IPointerClickHandler, IPointerDownHandler
{
    public TButton maskBtn = null;
    public Color enableColor = new Color(0,0,0,0.2f);
    public Color disableColor = new Color(0, 0, 0, 0.0f);
    private Vector4[] _screenArea = null;
    private Action callback = null;
    public Action screenClick;

    public void Hide()
    {
        // Without a mask button there is nothing to toggle, so the call does nothing.
        if (maskBtn == null)
            return;
        this.color = disableColor;
        this.raycastTarget = false;
        maskBtn.raycastTarget = false;
    }

    public void ShowFullMask()
    {
        maskBtn.raycastTarget = false;
        color = enableColor;
        // The overlay itself takes every press, and no earlier area lets one through.
        this.raycastTarget = true;
        this._screenArea = null;
    }

    /// <summary>
    /// Each area is packed as (right, top, width-from-right, height-from-top): left is Screen.width
    /// minus z and bottom is Screen.height minus w. Only the first two reach the shader.
    /// </summary>
    public void Show(Vector4[] screenArea,Action fun)
    {
        if (maskBtn == null)
            return;
        // An empty array falls back to the full mask; a null array throws here.
        if (screenArea.Length < 1)
        {
            this.ShowFullMask();
            return;
        }
        maskBtn.raycastTarget = true;
        this.color = enableColor;
        this.raycastTarget = true;
        this.callback = fun;
        this._screenArea = screenArea;
        isPlaying = false;
        mat.SetInt("elem_num", screenArea.Length);
        mat.SetVector("elem", screenArea[0]);
        if (screenArea.Length > 1)
            mat.SetVector("elem1", screenArea[1]);
    }

    /// <summary>
    /// The callback fires at most once per Show, because it is cleared after any click; screenClick
    /// runs only when a callback was pending.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (this.callback != null)
        {
            if (screenClick != null)
                screenClick();
            this.callback();
           
        }
        this.callback = null;
    }
    /// <summary>
    /// Runs before the click, so it decides per press whether the button below sees the tap.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // With no areas set, the press is let through everywhere.
        if (_screenArea == null)
        {
            if(maskBtn)
                maskBtn.raycastTarget = false;
            return;
        }
        Vector2 point = eventData.position;
        bool inArea = false;
        for (int i = 0, imax = _screenArea.Length; i < imax; ++i)
        {
            Vector4 v = this._screenArea[i];
            float left = Screen.width - v.z;
            // Example: on a 1920x1080 screen, v = (600, 500, 1520, 780) gives left 400 and bottom
            // 300, so the box is x 400..600, y 300..500.
            float bottom = Screen.height - v.w;
            if (point.x >= left && point.x <= v.x  && point.y >= bottom && point.y <= v.y )
            {
                inArea = true;
                break;
            }
        }
        // Inside any area the button stops blocking; outside it keeps blocking.
        if(maskBtn)
            maskBtn.raycastTarget = !inArea;
    }
}

/// <summary>
///     Screen Mask for guide
/// </summary>
[CustomLuaClass]
public partial class ScreenMask : Image, IPointerClickHandler, IPointerDownHandler
{
    private GameObject shadow;
    private float perfectWidth = 100;
    private Material mat;
    private float aspWidth = 1;
    private float aspHeight = 1;
    private bool isPlaying;

    /// <summary>
    /// The getter always returns the mask material built in Awake, and the empty setter drops any
    /// material assigned from outside, so the highlight shader stays in use.
    /// </summary>
    public override Material material
    {
        get => mat;
        set { }
    }

    private System.Action finishAction;

    protected override void Awake()
    {
        base.Awake();
        mat = new Material(Shader.Find("Unlit/ScreenMask"));
        mat.SetFloat("blur", 3);
        var parent = (RectTransform)transform;
        Debug.Log(parent.rect.size);
        // Ratio of device pixels to canvas units on each axis; a 1080 px wide screen over a 540
        // unit rect gives 2.
        aspWidth = Screen.width / parent.rect.size.x;
        aspHeight = Screen.height / parent.rect.size.y;
        mat.SetFloat("_aspWidth", aspWidth);
        mat.SetFloat("_aspHeight", aspHeight);
        // Starts in the disabled colour so nothing is dimmed until Show or ShowFullMask runs.
        Hide();
        // maskBtn must be assigned before Awake, or this line throws.
        maskBtn.onClick.AddListener(BtnHandlerMaskBtn);
    }

    private void BtnHandlerMaskBtn()
    {
        // finishAction is cleared after it runs; Show keeps its callback in callback, so nothing
        // sets finishAction.
        if(finishAction != null)
        {
            finishAction();
            finishAction = null;
        }
    }

    /// <summary>
    /// Fades from 0.7 alpha to clear over half a second, since f reaches 1 when 0.5 s have passed.
    /// </summary>
    private IEnumerator YieldClick()
    {
        isPlaying = true;
        color = new Color(1, 1, 1, 0.7f);
        var t = Time.time;
        while (true)
        {
            var f = (Time.time - t) * 2f;
            if (f > 1)
                f = 1;
            color = new Color(1, 1, 1, Mathf.Lerp(0.7f, 0, f));
            if (f == 1) break;
            yield return new WaitForEndOfFrame();
        }
        color = Color.clear;
        isPlaying = false;
    }
}
