/*
 * On Awake, sets a uniform scale lerped from ratioMin.z to ratioMax.z by where the clamped screen
 * height-to-width ratio lies between ratioMin.y/x and ratioMax.y/x; with both z at 1 the scale
 * stays 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RatioAdjustScaleSelf : UIBehaviour {
    public Vector3 ratioMin = new Vector3(9, 16, 1);
    public Vector3 ratioMax = new Vector3(1, 2.2f, 1);
    protected override void Awake() {
        base.Awake();
        var ratio = (Screen.height * 1f) / Screen.width;
        var ratioMin = this.ratioMin.y / this.ratioMin.x;
        var ratioMax = this.ratioMax.y / this.ratioMax.x;
        ratio = Mathf.Clamp(ratio, ratioMin, ratioMax);
        this.transform.localScale = Vector3.one * Mathf.Lerp(this.ratioMin.z, this.ratioMax.z, (ratio - ratioMin) / (ratioMax - ratioMin));
    }
}
