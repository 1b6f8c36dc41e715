/*
 * Moves the transform in local space along the straight line between from and to by the tween
 * value.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class LineAnimation : TTweenAnimation
{
	public Vector3
		from;
	public Vector3
		to;

    /// <summary>
    /// An axis set to exactly 1 is locked: from and to take the current position on it each step. z
    /// is locked by default.
    /// </summary>
    public Vector3 isLockAxes = new Vector3(0, 0, 1);
    
    protected override void TweenPlayInterval(float value)
	{
        if (isLockAxes.x == 1f)
        {
			from.x = to.x = transform.localPosition.x;
        }
        if (isLockAxes.y == 1f)
        {
            from.y = to.y = transform.localPosition.y;
        }
        if (isLockAxes.z == 1f)
        {
            from.z = to.z = transform.localPosition.z;
        }
		transform.localPosition = from*(1-value)+to*value;
	}
}
