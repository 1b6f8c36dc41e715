/*
 * Moves the transform along a quadratic Bézier curve from `from`, pulled toward `cross`, to `to`.
 */
using UnityEngine;
using SLua;


[CustomLuaClass]
public class BezierLineAnimation:TTweenAnimation
{
	public Vector3
		from;
	public Vector3
		cross;
	public Vector3
		to;

    protected override void TweenPlayInterval(float value)
	{
		transform.localPosition = GetPointAtTime(from,cross,to,value);
	}
	
	/// <summary>
	/// At t=0 this gives p0 and at t=1 it gives p2; at t=0.5 the weights are 0.25, 0.5 and 0.25.
	/// </summary>
	public Vector3 GetPointAtTime(Vector3 p0, Vector3 p1, Vector3 p2, float t)
	{
		return (1-t)*(1-t)*p0 + 2*t*(1-t)*p1 + t*t*p2;
	}
}
