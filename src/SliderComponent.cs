/*
 * Drives a UI Slider from a logical value, optionally animating toward it across several full-bar
 * wraps, and keeps a text label in sync. Setting value remaps it into the rangeOffset fraction of
 * the bar. It then either snaps the slider or, when tweening on an active object, records
 * targetValue and speed for Update to step each frame. LevelUpAnim and LevelUpDir set range,
 * callbacks and mode before assigning value.
 */
using System;
using SLua;
using UnityEngine;
using UnityEngine.UI;

[CustomLuaClass]
public class SliderComponent : MonoBehaviour
{
    public float timeGap = 0.5f;
    private float speed = 0.02f;
    /// <summary>
    /// A value of -1 marks no pending tween; Update moves the bar only while this is zero or more.
    /// </summary>
    private float targetValue = -1f;
    public Slider slider;
    public bool isTween = false;
    public ProgressType progressType = ProgressType.Percent;
    public Text progressText;
    /// <summary>
    /// Fraction of the bar in use: x is where the minimum lands and y where the maximum lands.
    /// </summary>
    public Vector2 rangeOffset = new Vector2(0, 1);
    public enum ProgressType
    {
        Progress = 0,
        Percent
    }
    
    public float maxValue
    {
        set { slider.maxValue = value; }
        get { return slider.maxValue; }
    }

    public float minValue
    {
        set { slider.minValue = value; }
        get { return slider.minValue; }
    }
    
    /// <summary>
    /// Count of full bar wraps still to play before the bar approaches targetValue.
    /// </summary>
    private int deltaLevel;
    
    private System.Action AnimCallback;
    private System.Action DirCallback;
    
    private float _value;

    public float value
    {
        set
        {
            // _value keeps the raw input, so the getter returns it rather than the remapped bar
            // position.
            float oldValue = _value;
            _value = value;
            float v = value / (maxValue - minValue);
            // With min 0, max 100 and rangeOffset (0.1, 0.9), an input of 100 gives v = 1, then
            // 0.9, so the bar shows 90.
            v = (rangeOffset.y - rangeOffset.x) * v + rangeOffset.x;
            value = v * (maxValue - minValue);
            if (isTween && gameObject.activeInHierarchy)
            {
                targetValue = value;
                if (deltaLevel > 0) {
                    // Spreads the remaining wraps plus the target, less the old value, over
                    // timeGap seconds.
                    speed = (value + slider.maxValue * deltaLevel - oldValue) / timeGap;
                } else {
                    speed = (value - oldValue) / timeGap;
                }
            }
            else
            {
                slider.value = value;
                if (DirCallback != null) {
                    DirCallback();
                }
            }
            CalculatePercent();
        }
        get
        {
            return _value;
        }
    }
    
    void Update()
    {
        if (isTween && targetValue >= 0f)
        {
            var offset = speed * Time.deltaTime;
            var newValue = slider.value + offset;
            if (deltaLevel > 0) {
                newValue = Mathf.Min(newValue, slider.maxValue);
                slider.value = newValue;
                
                // Each time the bar reaches its max, it restarts at zero, one wrap is used up and
                // AnimCallback fires.
                if (slider.maxValue == newValue) {
                    slider.value = 0;
                    deltaLevel--;
                    if (AnimCallback != null) {
                        AnimCallback();
                    }
                }
            } else {
                // Clamping on the side the bar moves toward lets it land exactly on targetValue,
                // which ends the tween below.
                if (speed > 0)
                {
                    newValue = Mathf.Min(newValue, targetValue);
                }
                else
                {
                    newValue = Mathf.Max(newValue, targetValue);
                }
                slider.value = newValue;
                
                if (targetValue == newValue)
                {
                    targetValue = -1f;
                }
            }
            CalculatePercent();
        }
    }
    
    private void CalculatePercent()
    {
        if (progressText)
        {
            if (progressType == ProgressType.Progress)
            {
                progressText.text = String.Format("{0}/{1}", shortNum(slider.value), shortNum(maxValue));
            }
            else if (progressType == ProgressType.Percent)
            {
                // The percent format multiplies by 100, so 0.456 shows as 46%.
                progressText.text = String.Format("{0:0%}", slider.value / maxValue);
            }
        }
    }
    
    public void LevelUpAnim(float value, float min, float max, int lv ,System.Action callback)
    {
        isTween = true;
        this.maxValue = max;
        this.minValue = min;
        this.deltaLevel = lv;
        this.AnimCallback = callback;
        // Assigned last because the setter reads the range, deltaLevel and isTween set above.
        this.value = value;
    }

    public void LevelUpDir(float value, float min, float max, System.Action callback)
    {
        isTween = false;
        this.maxValue = max;
        this.minValue = min;
        this.DirCallback = callback;
        this.value = value;
    }

    private string shortNum(float num)
    {
        var symb = "";
        if (num < 0f) symb = "-";
        num = Mathf.Abs(num);
        // 123456 gives 12.3 with the second suffix, and -15000 gives -1.5 with that suffix and a
        // leading minus.
        if (num >= 1_00_000_000) return String.Format("{0}{1:F1}亿", symb, num / 100000000f);
        if (num >= 10_000) return String.Format("{0}{1:F1}万", symb, num / 10000f);
        return num.ToString();
    }
}
