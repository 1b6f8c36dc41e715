// Stand-in for UnityEngine.UI.Text, Font and TextGenerator (the engine is not rebuilt): a fixed-size font laid out one quad per character, wrapped and aligned as set.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
    public struct CharacterInfo { public int glyphHeight; }
    public struct UILineInfo { public int startCharIdx; }

    public struct TextGenerationSettings
    {
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public TextAnchor textAnchor;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    // Every glyph is fontSize high and fontSize/2 wide (fontSize past Latin-1); '_' is fontSize/10 high.
    public class Font : Object
    {
        public Font(string name) { this.name = name; }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            info = new CharacterInfo { glyphHeight = ch == '_' ? Mathf.Max(1, size / 10) : size };
            return true;
        }
        internal static float Advance(char c, int size) { return (c > 0xFF ? 1f : 0.5f) * size; }
    }

    // Four vertices (top-left, top-right, bottom-right, bottom-left) per character, blanks, line breaks and rich-text
    // tags as points on the baseline, then four more for the new line after the text; positions relative to the pivot.
    public class TextGenerator
    {
        static readonly Regex s_Tag = new Regex(@"\G</?(b|i|color|size|material|quad)(=[^<>]*)?>");
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        public IList<UIVertex> verts { get { return m_Verts; } }
        public int characterCountVisible;
        public Rect rectExtents;

        public void GetLines(List<UILineInfo> lines) { lines.Clear(); lines.AddRange(m_Lines); }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            settings.verticalOverflow = VerticalWrapMode.Overflow;
            Populate(str, settings);
            return rectExtents.width;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            settings.verticalOverflow = VerticalWrapMode.Overflow;
            Populate(str, settings);
            return rectExtents.height;
        }

        public bool Populate(string str, TextGenerationSettings s)
        {
            m_Verts.Clear(); m_Lines.Clear();
            float size = s.fontSize, lh = size * s.lineSpacing, w = s.generationExtents.x, h = s.generationExtents.y, pen = 0;
            float[] pens = new float[str.Length], adv = new float[str.Length];
            int[] line = new int[str.Length];
            List<float> widths = new List<float>();
            m_Lines.Add(new UILineInfo());
            void Break(int at) { widths.Add(pen); pen = 0; m_Lines.Add(new UILineInfo { startCharIdx = at }); }
            for (int i = 0, tag = 0; i < str.Length; i++)
            {
                if (tag == 0 && s.richText && str[i] == '<') tag = s_Tag.Match(str, i).Length;
                adv[i] = tag > 0 || str[i] == '\n' ? 0 : Font.Advance(str[i], s.fontSize);
                if (tag > 0) tag--;
                // Wrapping breaks before whichever character would pass the width, even mid-word,
                // unlike Unity, which breaks at spaces where it can; for example, with fontSize 20
                // (10 per Latin character) and width 35, "abcd" becomes "abc" then "d", since at d
                // the pen reaches 30 + 10 = 40 > 35.001.
                if (s.horizontalOverflow == HorizontalWrapMode.Wrap && pen > 0 && pen + adv[i] > w + 0.001f) Break(i);
                pens[i] = pen; line[i] = m_Lines.Count - 1; pen += adv[i];
                if (str[i] == '\n') Break(i + 1);
            }
            widths.Add(pen);
            int n = m_Lines.Count;
            if (s.verticalOverflow == VerticalWrapMode.Truncate) n = Mathf.Min(n, (int)(h / lh + 0.001f));
            characterCountVisible = n < m_Lines.Count ? m_Lines[n].startCharIdx : str.Length;
            m_Lines.RemoveRange(n, m_Lines.Count - n);
            Vector2 ap = UI.Text.GetTextAnchorPivot(s.textAnchor);
            float top = (1 - s.pivot.y) * h - (h - n * lh) * (1 - ap.y), left = -s.pivot.x * w, maxW = 0;
            Vector2 end = new Vector2(left, top - size);
            for (int i = 0; i < characterCountVisible; i++)
            {
                float x0 = left + (w - widths[line[i]]) * ap.x + pens[i], y0 = top - line[i] * lh;
                end = new Vector2(x0 + adv[i], y0 - size);
                if (adv[i] == 0 || char.IsWhiteSpace(str[i])) Quad(x0, x0, y0 - size, y0 - size, s.color);
                else Quad(x0, end.x, y0, end.y, s.color);
            }
            Quad(end.x, end.x, end.y, end.y, s.color);
            for (int l = 0; l < n; l++) maxW = Mathf.Max(maxW, widths[l]);
            rectExtents = new Rect(left, top - n * lh, maxW, n * lh);
            return true;
        }

        void Quad(float x0, float x1, float y0, float y1, Color c)
        {
            foreach (Vector2 p in new[] { new Vector2(x0, y0), new Vector2(x1, y0), new Vector2(x1, y1), new Vector2(x0, y1) })
                m_Verts.Add(new UIVertex { position = p, color = c });
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public float lineSpacing = 1f;
        public bool supportRichText = true;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        readonly UIVertex[] m_TempVerts = new UIVertex[4];
        TextGenerator m_Generator, m_LayoutGenerator;

        public TextGenerator cachedTextGenerator { get { return m_Generator ?? (m_Generator = new TextGenerator()); } }
        public TextGenerator cachedTextGeneratorForLayout { get { return m_LayoutGenerator ?? (m_LayoutGenerator = new TextGenerator()); } }
        /// <summary>
        /// Always 1 here, whereas Unity derives it from the canvas scale factor, so preferred sizes
        /// and glyph positions here don't follow the canvas scaling.
        /// </summary>
        public float pixelsPerUnit { get { return 1f; } }

        public virtual string text
        {
            get { return m_Text; }
            set { if (m_Text == value) return; m_Text = value ?? ""; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public virtual float preferredWidth { get { return cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero)) / pixelsPerUnit; } }
        public virtual float preferredHeight { get { return cachedTextGeneratorForLayout.GetPreferredHeight(m_Text, GetGenerationSettings(new Vector2(rectTransform.rect.width, 0))) / pixelsPerUnit; } }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                color = color, fontSize = fontSize, lineSpacing = lineSpacing, richText = supportRichText,
                textAnchor = alignment, horizontalOverflow = horizontalOverflow, verticalOverflow = verticalOverflow,
                generationExtents = extents, pivot = rectTransform.pivot
            };
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor) { return new Vector2((int)anchor % 3 * 0.5f, 1 - (int)anchor / 3 * 0.5f); }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (font == null) return;
            cachedTextGenerator.Populate(text, GetGenerationSettings(rectTransform.rect.size));
            IList<UIVertex> verts = cachedTextGenerator.verts;
            toFill.Clear();
            // The last 4 vertices are the new line after the text.
            for (int i = 0; i < verts.Count - 4; i++)
            {
                m_TempVerts[i & 3] = verts[i];
                if ((i & 3) == 3) toFill.AddUIVertexQuad(m_TempVerts);
            }
        }
    }
}
