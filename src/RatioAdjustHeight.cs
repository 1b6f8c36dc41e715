/*
 * On Awake, sets this rect's height by where the screen's height-to-width ratio falls between
 * min.y/min.x and max.y/max.x, lerping from min.z to max.z, plus fitNotch on a notched screen.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 动态适配高度
/// </summary>
[ExecuteInEditMode]
public class RatioAdjustHeight : UIBehaviour {
    public Vector3 min = new Vector3(9, 16, 100);
    public Vector3 max = new Vector3(10, 22, 150);

    public float fitNotch = 0;

    // Start is called before the first frame update
    protected override void Awake() {
        base.Awake();
        UpdateSize();
    }

    void UpdateSize() {
        var rmin = min.y / min.x;
        var rmax = max.y / max.x;

        float ratio = Mathf.Clamp(Screen.height * 1.0f / Screen.width, rmin, rmax);
        // Example with the defaults: a 1080×2340 screen gives 2.167, between 1.778 and 2.2, so mix
        // ≈ 0.92 and height ≈ 146.
        float mix = (ratio - rmin) / (rmax - rmin);

        float height = Mathf.Lerp(min.z, max.z, mix);
        if(NotchAdjust.isNotch) {
            height += fitNotch;
        }

        RectTransform rt = (RectTransform)this.transform;
        var size = rt.sizeDelta;
        size.y = height;

        rt.sizeDelta = size;
    }

    // Update is called once per frame
    void Update() {

    }
}
