/*
 * Sets rt's size to _size, or to notchBg when _size is left at zero.
 */
using UnityEngine;

public class NotchAdjustSize : NotchAdjust {
	[Tooltip("不填时使用默认的刘海设置")]
	public Vector2 _size = Vector2.zero;

	public override void Adjust()
	{
		if(_size != Vector2.zero)
		{
			rt.sizeDelta = _size;
		}else
		{
			rt.sizeDelta = notchBg;
		}
    }
}
