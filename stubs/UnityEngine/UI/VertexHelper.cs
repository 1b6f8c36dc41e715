// Stand-in for UnityEngine's UIVertex and UnityEngine.UI.VertexHelper (the engine is not rebuilt): vertices and triangle indices of a UI mesh.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Verts.Count; } }
        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void AddVert(UIVertex v) { m_Verts.Add(v); }
        public void AddTriangle(int a, int b, int c) { m_Indices.Add(a); m_Indices.Add(b); m_Indices.Add(c); }
        public void PopulateUIVertex(ref UIVertex v, int i) { v = m_Verts[i]; }
        public void SetUIVertex(UIVertex v, int i) { m_Verts[i] = v; }

        // Four corners in order, as two triangles (0,1,2) and (2,3,0).
        public void AddUIVertexQuad(UIVertex[] q)
        {
            int s = m_Verts.Count;
            for (int i = 0; i < 4; i++) m_Verts.Add(q[i]);
            AddTriangle(s, s + 1, s + 2);
            AddTriangle(s + 2, s + 3, s);
        }

        // Three vertices per triangle, appended as they come.
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (UIVertex v in verts) { m_Indices.Add(m_Verts.Count); m_Verts.Add(v); }
        }

        // Replaces the list's contents with three vertices per triangle.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }
    }
}
