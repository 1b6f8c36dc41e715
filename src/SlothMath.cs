/*
 * Geometry for a horizontal plane at a given height: where a ray meets it, and the x/z rectangle
 * that a camera's four corner rays hit on it. V3t2 and V2t3 map between that ground plane and
 * Vector2.
 */
using UnityEngine;

public class SlothMath  {


    /// <summary>
    /// param ray(worldRay)--return world point
    /// </summary>
    /// <param name="ray"></param>
    /// <param name="planeHeight"></param>
    /// <returns></returns>
    public static Vector3 GetPlaneCrossPoint(Ray ray, float planeHeight)
    {
        // The height gap divided by the ray's vertical direction gives the ray parameter: origin y
        // 10, plane 0 and direction y -0.5 give 20. A horizontal ray divides by zero.
        float fPlaneDist = -(Vector3.Dot(Vector3.up, ray.origin) - planeHeight);
        float fScale = fPlaneDist / Vector3.Dot(Vector3.up, ray.direction);
        return ray.GetPoint(fScale);
    }

    public static float GetPlaneCrossDistance(Ray ray, float planeHeight)
    {
        // Ray normalizes its direction, so this value is a world distance.
        return -(Vector3.Dot(Vector3.up, ray.origin) - planeHeight) / Vector3.Dot(Vector3.up, ray.direction);
    }

    public static Ray GetTransformRay(Transform t, Vector3 relativeDir)
    {
        Vector3 dir = t.localToWorldMatrix.MultiplyVector(relativeDir);
        return new Ray(t.position, dir);
    }

    public static Rect GetCameraToPlaneRect(Camera camera, float planeHeight)
    {
        // Corner directions in camera space: fov 60 and aspect 2 give tan 30° ≈ 0.577, so the
        // corners sit at (±1.155, ±0.577, 1) before normalizing.
        float fHalfFov = camera.fieldOfView * 0.5f * Mathf.Deg2Rad;
        float fTanFov = Mathf.Tan(fHalfFov);
        float halfW = fTanFov * camera.aspect; float halfH = fTanFov;
        Vector3 rtp = new Vector3(halfW, halfH, 1.0f).normalized;
        Vector3 ltp = new Vector3(-halfW, halfH, 1.0f).normalized;
        Vector3 rbp = new Vector3(halfW, -halfH, 1.0f).normalized;
        Vector3 lbp = new Vector3(-halfW, -halfH, 1.0f).normalized;

        rtp = GetPlaneCrossPoint(GetTransformRay(camera.transform, rtp), planeHeight);
        ltp = GetPlaneCrossPoint(GetTransformRay(camera.transform, ltp), planeHeight);
        rbp = GetPlaneCrossPoint(GetTransformRay(camera.transform, rbp), planeHeight);
        lbp = GetPlaneCrossPoint(GetTransformRay(camera.transform, lbp), planeHeight);

        // Width spans the bottom corners, and depth runs from bottom-left to top-right.
        float w = rbp.x - lbp.x;
        float h = rtp.z - lbp.z;
        return new Rect(lbp.x, lbp.z, w, h);
    }

    public static Vector2 V3t2(Vector3 v3)
    {
        return new Vector2(v3.x, v3.z);
    }

    public static Vector3 V2t3(Vector2 v2)
    {
        return new Vector3(v2.x, 0, v2.y);
    }

}
