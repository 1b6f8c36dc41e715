// Stand-in for UnityEngine.UI's Image and RawImage (the engine is not rebuilt): one quad over the rect, with the sprite's or the uvRect's texture coordinates.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; SetAllDirty(); } }
        // The rect takes the sprite's size in pixels.
        public void SetNativeSize() { if (m_Sprite != null) rectTransform.sizeDelta = m_Sprite.rect.size; }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect uv = new Rect(0, 0, 1, 1);
            if (m_Sprite != null && m_Sprite.texture != null)
            {
                Rect r = m_Sprite.rect;
                float w = m_Sprite.texture.width, h = m_Sprite.texture.height;
                uv = new Rect(r.x / w, r.y / h, r.width / w, r.height / h);
            }
            AddQuad(vh, uv);
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        public Rect uvRect = new Rect(0, 0, 1, 1);
        public Texture texture { get { return m_Texture; } set { m_Texture = value; SetAllDirty(); } }

        protected override void OnPopulateMesh(VertexHelper vh) { vh.Clear(); AddQuad(vh, uvRect); }
    }
}
