/*
 * Draws a road as a UI mesh strip along a cubic Bezier curve with control points p1 to p4.
 * BuildBezierMesh samples the curve and adds a left and a right edge vertex per sample.
 * OnPopulateMesh joins consecutive pairs into quads and sets UVs so the texture repeats along the
 * road.
 */
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 贝塞尔道路
/// </summary>
[ExecuteInEditMode]
[CustomLuaClass]
public class MapRoadBezier : TRawImage {
    public Vector3 p1, p2, p3, p4;
    public float widthStart = 20;
    public AnimationCurve widthCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
    [Range(0.04f, 1f)]
    public float smoothDelta = 0.1f;
    /// <summary>
    /// Road length covered by one texture repeat along u.
    /// </summary>
    public float gapDelta = 1000;

    protected override void OnPopulateMesh(VertexHelper vh) {
        vh.Clear();
        var verts = new List<Vector3>();
        BuildBezierMesh(verts);

        float u = 0;
        for(int i = 0; i < verts.Count; i++) {
            var uiv = new UIVertex();
            uiv.position = verts[i];
            // u grows by the distance between successive left-edge vertices divided by gapDelta.
            // Each right vertex reuses its partner's u, with v at 0 on the left and 1 on the
            // right.
            if(i >= 2 && i % 2 == 0) {
                var last = verts[i - 2];
                u += Vector3.Distance(uiv.position, last) / gapDelta;
            }
            uiv.uv0 = new Vector2(u, i % 2 == 0 ? 0 : 1);

            uiv.color = color;
            vh.AddVert(uiv);
        }

        // Two triangles per pair of samples: n samples give 2n vertices and n − 1 quads.
        for(int i = 0; i < verts.Count / 2 - 1; i++) {
            var h = i * 2;
            vh.AddTriangle(h + 0, h + 1, h + 2);
            vh.AddTriangle(h + 3, h + 2, h + 1);
        }
    }

    void BuildBezierMesh(List<Vector3> verts) {
        // t moves in steps of smoothDelta and the last sample is clamped to exactly 1. With
        // smoothDelta 0.25 this gives t = 0, 0.25, 0.5, 0.75 and 1, so five samples and ten
        // vertices.
        float t = 0;
        while(true) {
            if(t > 1) t = 1;
            var point = GetPointAtTime(t);
            Vector3 diff = Vector3.zero;
            // The direction is a difference over one step, backward at the end. Crossing it with
            // forward gives the sideways offset in the XY plane.
            if(t == 1) {
                var end = t - smoothDelta;
                if(end < 0) end = 0;
                diff = point - GetPointAtTime(end);
            } else {
                var end = t + smoothDelta;
                if(end > 1) end = 1;
                diff = GetPointAtTime(end) - point;
            }
            diff.Normalize();
            var normal = Vector3.Cross(diff, Vector3.forward);
            var w = widthCurve.Evaluate(t) * widthStart;
            w *= 0.5f;

            verts.Add(point + normal * w);
            verts.Add(point - normal * w);
            if(t >= 1) break;
            t += smoothDelta;
        }
    }

    Vector3 GetPointAtTime(float t) {
        var v = Mathf.Pow((1 - t), 3) * p1 +
            3 * Mathf.Pow((1 - t), 2) * t * p2 +
            3 * (1 - t) * Mathf.Pow(t, 2) * p3 +
            Mathf.Pow(t, 3) * p4;
        return v;
    }
}
