/*
 * The line tween of LineAnimation applied to a RectTransform's anchoredPosition instead of
 * localPosition; only x and y can be locked.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class RTLineAnimation : LineAnimation
{
    protected override void TweenPlayInterval(float value)
	{
        RectTransform rt = (RectTransform)transform;
        if (isLockAxes.x == 1f)
        {
			from.x = to.x = rt.anchoredPosition.x;
        }
        if (isLockAxes.y == 1f)
        {
            from.y = to.y = rt.anchoredPosition.y;
        }
		rt.anchoredPosition = from*(1-value)+to*value;
	}
}
