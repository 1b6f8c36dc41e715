using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Vertex effects of the UI graphics, and the special materials they share.
/// </summary>
public static class TEffectUtils
{
    static Material _defaultSDF;
    static Dictionary<string, GUIMaterialData> materials = new Dictionary<string, GUIMaterialData>();

    public static Material DefaultGraphicMaterial
    {
        get { return Graphic.defaultGraphicMaterial; }
    }

    public static Material DefaultSDFGraphicMaterial
    {
        get
        {
            if (_defaultSDF == null)
                _defaultSDF = new Material(Shader.Find("UI/SDFFont"));
            return _defaultSDF;
        }
    }

    /// <summary>
    /// One material per distinct set of arguments, shared by every object that asks for it: the
    /// alpha texture and self mask as textures with their keywords, _MASK inside a TPixelMask (which
    /// sets the rest), _GRAY in grey mode.
    /// </summary>
    public static GUIMaterialData GetGraphicMaterial(GameObject go, Texture2D alphaTex, TPixelMask mask, int gray, Texture mainTex, bool isSDF, Texture2D selfMaskTex)
    {
        string id = string.Join("|", isSDF, Id(alphaTex), Id(mask), gray, Id(mainTex), Id(selfMaskTex));
        GUIMaterialData data;
        if (!materials.TryGetValue(id, out data))
        {
            Material mat = new Material(Shader.Find(isSDF ? "UI/SDFFont" : "UI/Default"));
            if (alphaTex != null)
            {
                mat.SetTexture("_AlphaTex", alphaTex);
                mat.EnableKeyword("_ALPHA_SPLIT");
            }
            if (selfMaskTex != null)
            {
                mat.SetTexture("_SelfMaskTex", selfMaskTex);
                mat.EnableKeyword("_SELF_MASK");
            }
            if (mask != null)
                mat.EnableKeyword("_MASK");
            if (gray > 0)
                mat.EnableKeyword("_GRAY");
            if (mainTex != null)
                mat.mainTexture = mainTex;
            data = new GUIMaterialData() { id = id, mat = mat };
            materials.Add(id, data);
        }
        if (!data.children.Contains(go))
            data.children.Add(go);
        return data;
    }

    static string Id(Object o)
    {
        return o == null ? "" : o.GetInstanceID().ToString();
    }

    /// <summary>
    /// The material is dropped from the cache when its last object lets it go.
    /// </summary>
    public static void ClearMaterial(GameObject go, GUIMaterialData data)
    {
        if (data == null)
            return;
        data.children.Remove(go);
        if (data.children.Count == 0)
            materials.Remove(data.id);
    }

    /// <summary>
    /// uv1 of each vertex is its place in the object's rect, where the self mask is sampled.
    /// </summary>
    public static void ApplyPicMask(GameObject go, VertexHelper vh)
    {
        Rect r = ((RectTransform)go.transform).rect;
        UIVertex v = new UIVertex();
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref v, i);
            v.uv1 = new Vector2((v.position.x - r.xMin) / r.width, (v.position.y - r.yMin) / r.height);
            vh.SetUIVertex(v, i);
        }
    }

    /// <summary>
    /// Mirrors the mesh about the rect's vertical centre line.
    /// </summary>
    public static void AddFlipLR(RectTransform rt, VertexHelper vh)
    {
        Flip(rt.rect, vh, true);
    }

    /// <summary>
    /// Mirrors the mesh about the rect's horizontal centre line.
    /// </summary>
    public static void AddFlipBT(RectTransform rt, VertexHelper vh)
    {
        Flip(rt.rect, vh, false);
    }

    static void Flip(Rect r, VertexHelper vh, bool lr)
    {
        UIVertex v = new UIVertex();
        for (int i = 0; i < vh.currentVertCount; i++)
        {
            vh.PopulateUIVertex(ref v, i);
            if (lr)
                v.position.x = r.xMin + r.xMax - v.position.x;
            else
                v.position.y = r.yMin + r.yMax - v.position.y;
            vh.SetUIVertex(v, i);
        }
    }

    /// <summary>
    /// Each line of the text blends from top at its highest vertex to bottom at its lowest, as the
    /// SDF font blends each line. A line's glyphs are six stream vertices per character, as ApplyLine
    /// counts them (as far as the stream's quads go); the quads past them, the underline's, are one
    /// a line in the same order and take their line's blend.
    /// </summary>
    public static void ApplyGradientColor(GameObject go, VertexHelper vh, Color top, Color bottom)
    {
        TextGenerator gen = go.GetComponent<Text>().cachedTextGenerator;
        List<UILineInfo> lines = ListPool<UILineInfo>.Get();
        gen.GetLines(lines);
        List<UIVertex> verts = ListPool<UIVertex>.Get();
        vh.GetUIVertexStream(verts);
        int glyphEnd = Mathf.Min(verts.Count, gen.characterCountVisible * 6), extra = glyphEnd;
        for (int l = 0; l < lines.Count; l++)
        {
            int start = Mathf.Min(lines[l].startCharIdx * 6, glyphEnd);
            int end = l + 1 < lines.Count ? Mathf.Min(lines[l + 1].startCharIdx * 6, glyphEnd) : glyphEnd;
            if (start == end)
                continue;
            Rect r = GetRect(verts.GetRange(start, end - start));
            Blend(verts, start, end, r, top, bottom);
            if (extra < verts.Count)
            {
                Blend(verts, extra, extra + 6, r, top, bottom);
                extra += 6;
            }
        }
        vh.Clear();
        vh.AddUIVertexTriangleStream(verts);
        ListPool<UIVertex>.Release(verts);
        ListPool<UILineInfo>.Release(lines);
    }

    static void Blend(List<UIVertex> verts, int start, int end, Rect r, Color top, Color bottom)
    {
        for (int i = start; i < end; i++)
        {
            UIVertex v = verts[i];
            v.color = Color.Lerp(bottom, top, r.height > 0 ? (v.position.y - r.yMin) / r.height : 1f);
            verts[i] = v;
        }
    }

    /// <summary>
    /// Four copies in the outline colour, shifted by (x,y), (x,-y), (-x,y) and (-x,-y), beneath the
    /// mesh.
    /// </summary>
    public static void ApplyOutLine(GameObject go, VertexHelper vh, Color color, int x, int y)
    {
        AddCopies(vh, color, new Vector2(x, y), new Vector2(x, -y), new Vector2(-x, y), new Vector2(-x, -y));
    }

    /// <summary>
    /// One copy in the shadow colour, shifted by (x,y), beneath the mesh.
    /// </summary>
    public static void ApplyShadow(GameObject go, VertexHelper vh, Color color, float x, float y)
    {
        AddCopies(vh, color, new Vector2(x, y));
    }

    static void AddCopies(VertexHelper vh, Color color, params Vector2[] offsets)
    {
        List<UIVertex> verts = ListPool<UIVertex>.Get();
        List<UIVertex> copy = ListPool<UIVertex>.Get();
        vh.GetUIVertexStream(verts);
        vh.Clear();
        foreach (Vector2 d in offsets)
        {
            copy.Clear();
            foreach (UIVertex v in verts)
            {
                UIVertex c = v;
                c.position += (Vector3)d;
                c.color = color;
                copy.Add(c);
            }
            vh.AddUIVertexTriangleStream(copy);
        }
        vh.AddUIVertexTriangleStream(verts);
        ListPool<UIVertex>.Release(copy);
        ListPool<UIVertex>.Release(verts);
    }

    /// <summary>
    /// Bounding box of the vertex positions; empty for no vertices.
    /// </summary>
    public static Rect GetRect(List<UIVertex> verts)
    {
        if (verts.Count == 0)
            return new Rect();
        Vector2 min = verts[0].position, max = verts[0].position;
        foreach (UIVertex v in verts)
        {
            min = Vector2.Min(min, v.position);
            max = Vector2.Max(max, v.position);
        }
        return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
    }
}
