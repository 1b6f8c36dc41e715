// Stand-in for UnityEngine's RectTransformUtility (the engine is not rebuilt): screen points onto a rect through its canvas camera, or as on an overlay canvas (no camera), where screen and world coincide.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // As Unity: a ray from the camera (or straight into an overlay canvas) meets the rect's plane.
            Ray ray = cam != null ? cam.ScreenPointToRay(screenPoint) : new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward);
            float d;
            bool hit = new Plane(rect.rotation * Vector3.back, rect.position).Raycast(ray, out d);
            localPoint = hit ? (Vector2)rect.InverseTransformPoint(ray.GetPoint(d)) : Vector2.zero;
            return hit;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 local;
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out local);
            return rect.rect.Contains(local);
        }
    }
}
