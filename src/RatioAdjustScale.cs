/*
 * Fits this rect to its parent by scaling rather than resizing. It derives a target size from the
 * parent's size plus offset and supposeRatio, then sets localScale per axis to target over own
 * size. Match mode picks the kept side itself. Like RatioAdjust, it runs on Awake and on parent
 * change, and handles notched screens only while playing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
/// <summary>
/// 根据宽高比自动拉伸-保持高或者宽的尺寸
/// </summary>
public class RatioAdjustScale : UIBehaviour {
    /// <summary>
    /// 保持宽或者高
    /// </summary>
    public enum AdjustType {
        Width,
        Height,
        Match
    }

    ///比例值
    public Vector2 supposeRatio = new Vector2(1, 1);
    ///想要固定的为宽还是高
    public AdjustType adjustType = AdjustType.Height;
    public Vector2 offset = Vector2.zero;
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
        RectTransform parent = (RectTransform)rt.parent;//the parent must fill the screen!
        if(parent == null) return;
        var sizeself = rt.rect.size;

        var parentSize = parent.rect.size;

        parentSize += offset;
        AdjustType newType = adjustType;

        if(newType == AdjustType.Match) {//自动匹配

            float heightDelta = parentSize.x * (supposeRatio.y / supposeRatio.x);
            float widthDelta = parentSize.y * (supposeRatio.x / supposeRatio.y);

            // Each ratio is the scale the other mode would give, and Match keeps the larger, so
            // the result covers the parent. Example: own size 1080×1920, ratio 9:16, parent
            // 1080×2340 give rOfHeight 1 and rOfWidth ≈ 1.22, so Height mode with scale ≈ 1.22.
            float rOfHeight = heightDelta / sizeself.y;
            float rOfWidth = widthDelta / sizeself.x;

            if(rOfHeight < rOfWidth)
                newType = AdjustType.Height;
            else
                newType = AdjustType.Width;
        }

        if(NotchAdjust.isNotch && Application.isPlaying) {
            // The notch height is added after Match has chosen, so it changes only the final size.
            parentSize.y += NotchAdjust.notchWidth;
        }
        if(newType == AdjustType.Width) {
            parentSize.y = parentSize.x * (supposeRatio.y / supposeRatio.x);
        } else if(newType == AdjustType.Height) {
            parentSize.x = parentSize.y * (supposeRatio.x / supposeRatio.y);
        }
        Vector3 scale = Vector3.one;
        scale.x = parentSize.x / sizeself.x;
        scale.y = parentSize.y / sizeself.y;
        // z takes the smaller of the two axis scales.
        scale.z = Mathf.Min(scale.x, scale.y);
        transform.localScale = scale;

        if(NotchAdjust.isNotch && Application.isPlaying) {//only notch
            var a = rt.anchoredPosition;
            rt.anchoredPosition = new Vector2(a.x, a.y - notchShift + NotchAdjust.notchWidth / 4);
            notchShift = NotchAdjust.notchWidth / 4;
        }


    }

    void Update() {
    }
}
