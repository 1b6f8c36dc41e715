using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
///     Screen Mask for guide
/// </summary>
[CustomLuaClass]
public class ScreenMask : Image, IPointerClickHandler, IPointerDownHandler
{
    public TButton maskBtn;
    public Color enableColor;
    public Color disableColor;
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
        // finishAction is cleared after it runs, so one Show call fires its callback at most once.
        if(finishAction != null)
        {
            finishAction();
            finishAction = null;
        }
    }

    public void Hide()
    {
        color = disableColor;
    }

    public void ShowFullMask()
    {
        color = enableColor;
    }

    /// <summary>
    /// Each Vector4 is screen x, screen y, width, height. elems must hold at least one entry; only
    /// the first two reach the shader, and only the first places the tap button.
    /// </summary>
    public void Show(Vector4[] elems, System.Action finish)
    {
        color = enableColor;
        isPlaying = false;
        raycastTarget = true;
        finishAction = finish;
        
        // canvas.worldCamera must be set, as on a camera-space canvas, or this throws.
        var pos= canvas.worldCamera.ScreenToWorldPoint(new Vector2(elems[0].x, elems[0].y));
        var point = transform.InverseTransformPoint(pos);
        maskBtn.transform.localPosition = new Vector3(point.x, point.y, 0);
        (maskBtn.transform as RectTransform).sizeDelta = new Vector2(elems[0].z, elems[0].w);
        
        mat.SetInt("elem_num", elems.Length);
        mat.SetVector("elem", elems[0]);
        if (elems.Length > 1)
            mat.SetVector("elem1", elems[1]);
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (screenClick != null)
            screenClick();
    }

    public System.Action screenClick;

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

    public void OnPointerDown(PointerEventData eventData)
    {

    }
}
