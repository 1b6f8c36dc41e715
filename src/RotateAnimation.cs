/*
 * Lerps the local Euler angles from `from` to `to` per axis; by default each axis turns from 0 to
 * 180 degrees.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class RotateAnimation : TTweenAnimation
{
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one*180;

    protected override void TweenPlayInterval(float value)
	{
        tempVector = transform.localEulerAngles;
		tempVector = from*(1-value)+to*value;
		transform.localEulerAngles = tempVector;
	}
}
