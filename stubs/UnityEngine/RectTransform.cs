// Stand-in for UnityEngine's RectTransform (the engine is not rebuilt): anchors, pivot, sizeDelta and anchoredPosition, with rect, offsets and corners computed from the parent's rect as Unity does; setting them sets hasChanged, and a size change sends OnRectTransformDimensionsChange down the tree.

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }

        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f), m_SizeDelta = new Vector2(100f, 100f), m_AnchoredPosition;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        // Setting these sets hasChanged; a set that changes the rect's size sends OnRectTransformDimensionsChange here and down the children.
        public Vector2 anchorMin { get { return m_AnchorMin; } set { Set(ref m_AnchorMin, value); } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { Set(ref m_AnchorMax, value); } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { Set(ref m_SizeDelta, value); } }
        public Vector2 anchoredPosition { get { return m_AnchoredPosition; } set { Set(ref m_AnchoredPosition, value); } }

        void Set(ref Vector2 field, Vector2 value) { Vector2 old = rect.size; field = value; hasChanged = true; Resized(old); }
        // Each child's old size follows from this one's, as its rect does from the parent's.
        void Resized(Vector2 oldSize)
        {
            if (rect.size == oldSize) return;
            if (gameObject.activeInHierarchy)
                foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>()) if (mb.awoken) FrameLoop.Send(mb, "OnRectTransformDimensionsChange");
            foreach (Transform c in children.ToArray())
                if (c is RectTransform r) r.Resized(Vector2.Scale(oldSize, r.m_AnchorMax - r.m_AnchorMin) + r.m_SizeDelta);
        }

        Rect ParentRect { get { RectTransform p = m_Parent as RectTransform; return p != null ? p.rect : Rect.zero; } }
        Vector2 AnchorReference
        {
            get
            {
                Rect p = ParentRect;
                Vector2 a = p.min + Vector2.Scale(p.size, anchorMin), b = p.min + Vector2.Scale(p.size, anchorMax);
                return a + Vector2.Scale(b - a, pivot);
            }
        }

        public override Vector3 localPosition
        {
            get { Vector2 p = AnchorReference + anchoredPosition; return new Vector3(p.x, p.y, m_LocalPosition.z); }
            set { anchoredPosition = (Vector2)value - AnchorReference; m_LocalPosition.z = value.z; }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = Vector2.Scale(ParentRect.size, anchorMax - anchorMin) + sizeDelta;
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set
            {
                Vector2 d = value - offsetMax;
                sizeDelta += d;
                anchoredPosition += Vector2.Scale(d, pivot);
            }
        }

        public void GetLocalCorners(Vector3[] corners)
        {
            Rect r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin); corners[1] = new Vector3(r.xMin, r.yMax);
            corners[2] = new Vector3(r.xMax, r.yMax); corners[3] = new Vector3(r.xMax, r.yMin);
        }
        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            Matrix4x4 m = localToWorldMatrix;
            for (int i = 0; i < 4; i++) corners[i] = m.MultiplyPoint(corners[i]);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 d = sizeDelta;
            d[i] = size - ParentRect.size[i] * (anchorMax[i] - anchorMin[i]);
            sizeDelta = d;
        }
    }
}
