/*
 * Material and click-fade side of ScreenMask. Awake builds a private ScreenMask material and gives
 * it the screen-to-rect aspect ratios. YieldClick fades the image's alpha from 0.7 to 0 and marks
 * isPlaying while it runs.
 */
using System.Collections;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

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

    public override Material material
    {
        get => mat;
        // Assignments are ignored, so the image always renders with mat.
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
        // This is screen pixels per rect unit; for example, a 1080-wide screen over a 540-wide
        // rect gives 2.
        aspWidth = Screen.width / parent.rect.size.x;
        aspHeight = Screen.height / parent.rect.size.y;
        mat.SetFloat("_aspWidth", aspWidth);
        mat.SetFloat("_aspHeight", aspHeight);
        Hide();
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

    private IEnumerator YieldClick()
    {
        isPlaying = true;
        color = new Color(1, 1, 1, 0.7f);
        var t = Time.time;
        while (true)
        {
            // The fade lasts 0.5 s; at 0.25 s f is 0.5 and alpha is 0.35.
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
