/*
 * Turns an Image into a tinted overlay whose shader is given rectangular areas, and uses maskBtn's
 * raycasting to decide which presses it catches. Show stores the areas and a one-shot callback,
 * sends the first areas to the shader, and makes both the overlay and maskBtn catch raycasts.
 * OnPointerDown then turns maskBtn's raycasting off when a press lands inside an area and on
 * otherwise, and OnPointerClick runs screenClick and the callback. Hide clears raycasting, and
 * ShowFullMask clears the stored areas.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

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
    public void OnPointerDown(PointerEventData eventData)
    {
        if (_screenArea == null)
        {
            if(maskBtn)
                maskBtn.raycastTarget = false;
            return;
        }
        Vector2 point = eventData.position;
        bool inArea = false;
        // Every stored area is tested, including any beyond the two given to the shader.
        for (int i = 0, imax = _screenArea.Length; i < imax; ++i)
        {
            Vector4 v = this._screenArea[i];
            float left = Screen.width - v.z;
            float bottom = Screen.height - v.w;
            // Worked case on a 1080 by 1920 screen: v = (600, 900, 700, 1200) gives left 380 and
            // bottom 720, so a press at (500, 800) is inside.
            if (point.x >= left && point.x <= v.x  && point.y >= bottom && point.y <= v.y )
            {
                inArea = true;
                break;
            }
        }
        if(maskBtn)
            maskBtn.raycastTarget = !inArea;
    }
}
