/*
 * Moves the transform along the straight line from `from` to `to`, bent sideways by fantasyCurve,
 * and can turn the object to follow the curve's slope. TweenLoadFrame works out a perpendicular
 * scale once per play. Each tween step adds the curve value times that scale to the linear
 * position.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class FantasyLineAnimation : TTweenAnimation
{
    public Vector3 from;
    public Vector3 to;
    /// <summary>
    /// Maps the tween value to the size of the sideways offset. The default is flat, so there is no
    /// bulge.
    /// </summary>
    public AnimationCurve fantasyCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 0, 0, 0));
    public float fantasyCurveRange = 1f;
    /// <summary>
    /// An axis whose component is exactly 1 is locked. On that axis, from and to take the object's
    /// current value each step.
    /// </summary>
    public Vector3 isLockAxes = new Vector3(0, 0, 1);
    public bool IsLineDirection = false;

    private float sinResult = 0;
    private float cosResult = 0;

    protected override void TweenLoadFrame()
    {
        base.TweenLoadFrame();
        // Sine and cosine of the line's XY angle times its length, scaled by fantasyCurveRange.
        // For example, from (0,0) to (10,0) with range 1 gives 0 and 10.
        float angle = Mathf.Atan2(to.y - from.y, to.x - from.x);
        float dis = Vector3.Distance(from, to);
        sinResult = Mathf.Sin(angle) * dis * fantasyCurveRange;
        cosResult = Mathf.Cos(angle) * dis * fantasyCurveRange;
    }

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
        
        Vector3 offset = new Vector3(1, 1, 0);
        float offsetValue = fantasyCurve.Evaluate(value);
        // (-sin, cos) is the line direction turned 90 degrees counterclockwise, so the 10-unit
        // example above bulges along +y.
        offset.x = -offsetValue * sinResult;
        offset.y = offsetValue * cosResult;
        // A locked axis takes no bulge either, or the offset would pile up on the position it
        // was rewritten from.
        if (isLockAxes.x == 1f) offset.x = 0;
        if (isLockAxes.y == 1f) offset.y = 0;

        transform.localPosition = from * (1 - value) + to * value + offset;
        if (IsLineDirection){
            CalculateRotation(value, gameObject);
        }
    }

    protected void CalculateRotation(float TimeValue,GameObject Obj)
    {
        float offsetValue =  fantasyCurve.Evaluate(TimeValue);
        // Slope of the curve from a forward difference over one frame's deltaTime, in degrees. It
        // uses the curve alone, not the line's angle.
        float Angle = Mathf.Atan((fantasyCurve.Evaluate(TimeValue + Time.deltaTime) - offsetValue) / Time.deltaTime)*180 /3.14159f;
        // When the tween is running backward, the angle is turned by 180 degrees.
        if (mClock){
            Obj.transform.localEulerAngles = new Vector3(0, 0, Angle);
        }else if (mClock == false){
            Obj.transform.localEulerAngles = new Vector3(0, 0, Angle - 180);
        }
    }

}
