// Stand-in for UnityEngine's Camera (no renderer): a Behaviour with its projection settings; rendering fills its target (the screen when none) with the background colour, through the OnRenderImage effects on its object.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        float m_Aspect;
        public float aspect { get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; } set { m_Aspect = value; } }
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
