/*
 * Models paths as straight or quadratic Bezier segments and chains them by arc length, with both
 * classes exposed to Lua. BezierGroup.CalLenth computes each segment's length and sums them. The
 * group's GetPointAtTime and GetDir then use those lengths to map a 0..1 parameter onto the right
 * segment.
 */
using System.Collections.Generic;
using UnityEngine;
using SLua;

[CustomLuaClass]
public class Bezier
{
    private const int step = 100;
    public Vector3 p0;
    public Vector3 p1;
    public Vector3 p2;
    public int powType = 1;
    public float length;//弧线长度
    /// <summary>
    /// Three points make a quadratic curve with v1 as control point (powType 3); two points make a
    /// straight line (powType 2).
    /// </summary>
    public Bezier(Vector3 v0, Vector3 v1, Vector3 v2)
    {
        p0 = v0; p1 = v1; p2 = v2;
        powType = 3;
    }
    public Bezier(Vector3 v0, Vector3 v1)
    {
        p0 = v0; p1 = v1;
        powType = 2;
    }
    public Vector3 GetDir(float t)
    {
        if (powType == 2)
            return (p1 - p0).normalized;
        Vector3 pos = GetPointAtTime(t);
        // Direction is a forward difference; at t = 1 both samples coincide and Normalize returns
        // zero.
        float t1 = Mathf.Min(t + 0.0001f, 1);
        Vector3 next = GetPointAtTime(t1);
        return Vector3.Normalize(next - pos);
    }
    public void CalLenth()
    {
        if (powType == 2)
        {
            length = Vector3.Distance(p0, p1);
            return;
        }
        Vector3 lastPoint = Vector3.zero;
        length = 0;
        // Approximates the curve as a polyline of 101 samples and sums its 100 chord lengths.
        for (int i = 0; i <= Bezier.step; i++)
        {
            float t = i * 1f / Bezier.step;
            if (t == 0)
            {
                lastPoint = p0;
            }
            else
            {
                Vector3 curPoint = GetPointAtTime(t);
                length += Vector3.Distance(curPoint, lastPoint);
                lastPoint = curPoint;
            }
        }
    }
    public Vector3 GetPointAtTime(float t)
    {
        if (powType == 2)
        {
            return p0 * (1 - t) + p1 * t;
        }
        return (1 - t) * (1 - t) * p0 + 2 * t * (1 - t) * p1 + t * t * p2;
    }
}
[CustomLuaClass]
public class BezierGroup
{
    public List<Bezier> beziers = new List<Bezier>();
    public float length;//弧线长度
    public void AddBezier(Bezier bezier)
    {
        if (bezier.powType == 2 && bezier.p0 == bezier.p1)
            return;
        beziers.Add(bezier);
    }
    public void CalLenth()
    {
        for (int i = 0; i < beziers.Count; i++)
        {
            beziers[i].CalLenth();
            // Adds onto the existing total rather than starting from zero.
            length += beziers[i].length;
        }
    }

    public Vector3 GetPointAtTime(float t)
    {
        float len = length * t;
        float sum = 0;
        for (int i = 0; i < beziers.Count; i++)
        {
            Bezier bz = beziers[i];
            sum += bz.length;
            // Lengths 3 and 5 with t = 0.5 give len 4. That skips the first segment (sum 3) and
            // lands at (4 - 8 + 5) / 5 = 0.2 in the second, a length fraction used directly as the
            // curve parameter.
            if (len < sum && bz.length != 0)
            {
                return beziers[i].GetPointAtTime((len - sum + bz.length) / bz.length);
            }
        }
        // Reached when t >= 1 or lengths are zero; needs at least one segment.
        return beziers[beziers.Count - 1].GetPointAtTime(1);
    }
    public Vector3 GetDir(float t)
    {
        Vector3 pos = GetPointAtTime(t);
        float t1 = Mathf.Min(t + 0.0001f, 1);
        Vector3 next = GetPointAtTime(t1);
        return Vector3.Normalize(next - pos);
    }
}
