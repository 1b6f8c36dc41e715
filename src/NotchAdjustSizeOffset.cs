/*
 * Grows rt's size by offset on each Adjust call.
 */
using UnityEngine;

public class NotchAdjustSizeOffset : NotchAdjust {

	[Tooltip("不填时使用默认的刘海设置")]
	public Vector2 offset = Vector2.zero;

	public override void Adjust()
	{
        rt.sizeDelta += offset;
    }
}
