// Stand-in for UnityEngine's Physics, Collider, BoxCollider and RaycastHit (no physics engine): a ray against every active box collider, the nearest hit wins.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        // Distance along the ray to where it enters the collider, or -1 when it misses.
        internal virtual float Hit(Ray ray) { return -1f; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;

        internal override float Hit(Ray ray)
        {
            // Slab test in the box's own space; the affine map keeps the ray's parameter a world distance.
            Matrix4x4 m = transform.worldToLocalMatrix;
            Vector3 o = m.MultiplyPoint3x4(ray.origin) - center, d = m.MultiplyVector(ray.direction);
            float near = float.MinValue, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0f) { if (Mathf.Abs(o[i]) > size[i] / 2f) return -1f; continue; }
                float a = (-size[i] / 2f - o[i]) / d[i], b = (size[i] / 2f - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(a, b));
                far = Mathf.Min(far, Mathf.Max(a, b));
            }
            return near <= far && far >= 0f ? Mathf.Max(near, 0f) : -1f;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                float t = c.enabled ? c.Hit(ray) : -1f;
                if (t >= 0f && t <= maxDistance && t < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = t };
            }
            return hitInfo.collider != null;
        }
    }
}
