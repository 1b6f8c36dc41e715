using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Scripting;
using UnityEngine.UI;

[SLua.CustomLuaClass]
public class TSlider : Slider
{
    //the Slider real size will be 0 when control the mask , so here use a public var to set it
    //Or the rect will change
    public RectTransform follow, mask;

    protected override void OnDestroy()
    {
        base.OnDestroy();
        onValueChanged.RemoveAllListeners();
    }
  
    void LateUpdate()
    {
        if (follow != null)
        {
            float maskWidth = 0;
            // Without a mask the width stays 0, so the follower stays at x 0.
            if (mask != null) maskWidth = mask.rect.width;
            // Normalised value; min 0, max 10 and value 5 give 0.5. Equal min and max divide by
            // zero.
            float offsetValue = (value - minValue) / (maxValue - minValue);
            float offset = Mathf.Lerp(0, maskWidth, offsetValue);
            var newPos = follow.anchoredPosition;
            newPos.x = offset;
            follow.anchoredPosition = newPos;
        }
    }
}
