// Stand-in for UnityEngine.UI's Graphic and MaskableGraphic (the engine is not rebuilt): colour, material, the mesh rebuilt when dirty, and raycasts through the parents' filters.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
}

namespace UnityEngine.UI
{
    public interface IMeshModifier { void ModifyMesh(VertexHelper verts); }

    [RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultUI;
        public static Material defaultGraphicMaterial { get { return s_DefaultUI ?? (s_DefaultUI = new Material(Shader.Find("UI/Default"))); } }

        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        public bool raycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; SetVerticesDirty(); } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultGraphicMaterial; } set { m_Material = value; SetMaterialDirty(); } }
        public virtual Material materialForRendering { get { return material; } }
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { }
        public virtual void SetVerticesDirty() { Canvas.MarkDirty(this); }
        public virtual void SetMaterialDirty() { Canvas.MarkDirty(this); }
        protected override void OnEnable() { SetAllDirty(); }
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }

        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); AddQuad(vh, new Rect(0, 0, 1, 1)); }

        // The rect as one quad (bottom-left, top-left, top-right, bottom-right) in the colour, uv spread over uv.
        internal void AddQuad(VertexHelper vh, Rect uv)
        {
            Rect r = rectTransform.rect;
            for (int i = 0; i < 4; i++)
            {
                float x = i < 2 ? 0 : 1, y = i == 1 || i == 2 ? 1 : 0;
                UIVertex v = new UIVertex();
                v.position = new Vector2(Mathf.Lerp(r.xMin, r.xMax, x), Mathf.Lerp(r.yMin, r.yMax, y));
                v.uv0 = new Vector2(Mathf.Lerp(uv.xMin, uv.xMax, x), Mathf.Lerp(uv.yMin, uv.yMax, y));
                v.color = color;
                vh.AddVert(v);
            }
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        // The canvas update: the mesh through OnPopulateMesh and the mesh modifiers, kept on the CanvasRenderer with the material.
        internal void Rebuild()
        {
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (IMeshModifier m in GetComponents<IMeshModifier>()) m.ModifyMesh(vh);
            CanvasRenderer cr = canvasRenderer;
            vh.GetUIVertexStream(cr.vertices);
            cr.material = materialForRendering;
        }

        // False when a filter on this object or a parent rejects the point.
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            for (Transform t = transform; t != null; t = t.parent)
                foreach (ICanvasRaycastFilter f in t.GetComponents<ICanvasRaycastFilter>())
                    if (!f.IsRaycastLocationValid(sp, eventCamera)) return false;
            return true;
        }
    }

    public abstract class MaskableGraphic : Graphic { }
}
