/*
 * Shifts rt's anchored position by _offset, using notchWidth for y when y is zero.
 */
using UnityEngine;

public class NotchAdjustPos : NotchAdjust {

	[Tooltip("不填时使用默认的刘海设置")]
	public Vector2 _offset = new Vector2 (0, 0);

	public override void Adjust()
	{
		if (_offset.y == 0) {
			_offset.y = notchWidth;
		}
		rt.anchoredPosition += _offset;
	}
}
