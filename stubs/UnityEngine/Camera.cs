// Stand-in for UnityEngine's Camera (no renderer): a Behaviour with its projection settings and screen-point conversions; rendering fills its target (the screen when none) with the background colour, through the OnRenderImage effects on its object.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        float m_Aspect;
        public float aspect { get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; } set { m_Aspect = value; } }

        // Screen points as Unity converts them for a full-screen viewport (z: distance along the camera's forward).
        public bool orthographic;
        public float orthographicSize = 5f, nearClipPlane = 0.3f;
        public static Camera current;
        public static Camera main { get { foreach (Camera c in FindObjectsOfType<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c; return null; } }
        Vector2 HalfSize(float z) { float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); return new Vector2(h * aspect, h); }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector2 h = HalfSize(s.z);
            return transform.position + transform.rotation * new Vector3((s.x * 2f / Screen.width - 1f) * h.x, (s.y * 2f / Screen.height - 1f) * h.y, s.z);
        }
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 o = ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane));
            return new Ray(o, orthographic ? transform.forward : o - transform.position);
        }

        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture;
        public bool forceIntoRenderTexture;

        // Each effect reads what the one before wrote; the last writes the target. Then every script gets OnRenderObject.
        public void Render()
        {
            RenderTexture dest = targetTexture ?? RenderTexture.screen;
            List<MonoBehaviour> effects = new List<MonoBehaviour>(GetComponents<MonoBehaviour>()).FindAll(e => e.isActiveAndEnabled && FrameLoop.Find(e.GetType(), "OnRenderImage", 2) != null);
            RenderTexture src = effects.Count > 0 ? new RenderTexture(dest.width, dest.height, 0) : dest;
            System.Array.Fill(src.pixels, backgroundColor);
            for (int i = 0; i < effects.Count; i++)
            {
                RenderTexture next = i == effects.Count - 1 ? dest : new RenderTexture(dest.width, dest.height, 0);
                try { FrameLoop.Find(effects[i].GetType(), "OnRenderImage", 2).Invoke(effects[i], new object[] { src, next }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                src = next;
            }
            foreach (MonoBehaviour mb in FrameLoop.behaviours.ToArray()) if (mb.isActiveAndEnabled) FrameLoop.Send(mb, "OnRenderObject");
        }

        // The frame loop renders every enabled camera after the canvases are updated.
        internal static void RenderAll()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                foreach (Camera c in go.GetComponents<Camera>()) if (c.isActiveAndEnabled) c.Render();
        }
    }
}
