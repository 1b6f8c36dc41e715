/*
 * Resizes this RectTransform to a fixed aspect ratio derived from its parent's size, keeping
 * either the parent's width or its height. It runs on Awake and when the parent changes, in edit
 * mode too. While playing on a notched screen it also adds the notch to the height and raises the
 * rect.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
/// <summary>
/// 固定宽或者高的比例适配
/// </summary>
public class RatioAdjust : UIBehaviour {
    /// <summary>
    /// 保持宽或者高
    /// </summary>
    public enum AdjustType {
        Width,
        Height
    }

    public Vector2 supposeRatio = new Vector2(1, 1);
    ///想要固定的为宽还是高
    public AdjustType adjustType = AdjustType.Height;
    // The notch shift already applied, so a later UpdateSize replaces it instead of adding another.
    float notchShift = 0;
    protected override void Awake() {
        base.Awake();
        UpdateSize();
    }

    protected override void OnTransformParentChanged() {
        base.OnTransformParentChanged();
        UpdateSize();
    }

    void UpdateSize() {
        RectTransform rt = (RectTransform)transform;
        if(rt == null) return;
        RectTransform parent = (RectTransform)rt.parent;
        if(parent == null) return;
        Vector2 size = parent.rect.size;
        if(adjustType == AdjustType.Width) {
            // Example: supposeRatio 9:16 with a 1080×1920 parent in Height mode gives width 1920 ×
            // 9/16 = 1080.
            size.y = size.x * (supposeRatio.y / supposeRatio.x);
        } else {
            size.x = size.y * (supposeRatio.x / supposeRatio.y);
        }
        // sizeDelta equals the rect size only when the anchors meet at one point.
        rt.sizeDelta = size;

        if(NotchAdjust.isNotch && Application.isPlaying) {//only notch
            var s = rt.sizeDelta;
            rt.sizeDelta = new Vector2(s.x, s.y + NotchAdjust.notchWidth);
            var a = rt.anchoredPosition;
            rt.anchoredPosition = new Vector2(a.x, a.y - notchShift + NotchAdjust.notchWidth / 4);
            notchShift = NotchAdjust.notchWidth / 4;
        }

    }

    void Update() {
    }
}
