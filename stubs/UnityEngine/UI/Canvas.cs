// Stand-in for UnityEngine's Canvas and CanvasRenderer (there is no renderer): the canvas update rebuilds dirty graphics; the CanvasRenderer keeps the last mesh and material.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera;
        static readonly List<Graphic> s_Dirty = new List<Graphic>();

        internal static void MarkDirty(Graphic g) { if (!s_Dirty.Contains(g)) s_Dirty.Add(g); }

        // Rebuilds the graphics marked dirty; the frame loop calls it after LateUpdate. A failing rebuild is logged, as in Unity.
        public static void ForceUpdateCanvases()
        {
            Graphic[] list = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (Graphic g in list)
                try { if (g && g.IsActive()) g.Rebuild(); }
                catch (System.Exception e) { Debug.LogException(e); }
        }
    }

    public sealed class CanvasRenderer : Component
    {
        // Three vertices per triangle.
        public List<UIVertex> vertices = new List<UIVertex>();
        public Material material;
    }
}
