/*
 * Lerps the local scale from `from` to `to`, by default from half size to full size.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class ScaleAnimation : TTweenAnimation
{
	public Vector3 from = new Vector3(0.5f,0.5f,0.5f);
	public Vector3 to = new Vector3(1f,1f,1f);

	protected override void TweenPlayInterval(float value)
	{
		tempVector = from*(1-value)+to*value;
		transform.localScale = tempVector;
	}
}
