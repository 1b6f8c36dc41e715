/*
 * Lays out and meshes Unity UI text from a glyph atlas described by charInfos. ParseRich first
 * strips colour tags into index ranges. GetPreferredSize measures with the same advance and wrap
 * rules that Generate uses to place glyph quads, break lines, align them to info.rect by anchor,
 * and add outline and shadow copies. charMap is built once from charInfos on first lookup and
 * reused by every method afterwards. Generate relies on four vertices per character of the
 * stripped string, so tag ranges and line ranges map to vertex indices by multiplying by four.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class SDFFont : ScriptableObject {
    public Texture2D texture;
    /// <summary>
    /// Line pitch at pointSize; multiplied by lineSpace and scale to step lines, and also the span
    /// of the top-to-bottom colour gradient.
    /// </summary>
    public float lineHeight;
    /// <summary>
    /// Size the glyph metrics are stored at; scale = fontSize / pointSize, so fontSize 24 on a
    /// 48-point font gives 0.5.
    /// </summary>
    public int pointSize;
    public int atlasSize;
    public float baseline;
    public float ascender;
    public float descender;
    public float centerLine;
    public float underLine;
    public float underLineSize;
    public SDFCharInfo[] charInfos;
    /// <summary>
    /// Cache behind charMap; once built it is not refreshed if charInfos changes.
    /// </summary>
    private Dictionary<int, SDFCharInfo> _charMap;
    private Dictionary<int, SDFCharInfo> charMap {
        get {
            if (_charMap == null) {
                _charMap = new Dictionary<int, SDFCharInfo>();
                // Add throws on a duplicate id, so each id in charInfos must be unique.
                for (int i = 0; i < charInfos.Length; i++) {
                    _charMap.Add(charInfos[i].id, charInfos[i]);
                }
            }
            return _charMap;
        }
    }
    /// <summary>
    /// True only if every character other than line breaks, space, tab and ideographic space has an
    /// entry with non-negative uv x and y; null gives false and an empty string true. Tags are not
    /// stripped here, so '&lt;' and '&gt;' need entries too.
    /// </summary>
    public bool CheckCouldSDF(string s) {
        if (s == null) {
            return false;
        }
        for (int i = 0; i < s.Length; i++) {
            int c = s[i];
            if (c == '\n' || c == '\r') {continue;}
            if (c == ' ' || c == '\t' || c == '　') {continue;}
            if (!charMap.ContainsKey(c)) {
                return false;
            } else {
                SDFCharInfo info = charMap[c];
                if (info.uv.x < 0 || info.uv.y < 0) {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Added to every glyph corner at pointSize before scaling; Generate starts pw at its x, and
    /// both sizing paths subtract its y from the total height.
    /// </summary>
    public Vector3 sOffset = Vector2.zero;

    /// <summary>
    /// Measures the wrapped height and the widest line's right edge. There is no '?' fallback
    /// here, so every character except line breaks and whitespace needs a charMap entry or the lookup throws.
    /// </summary>
    public Vector2 GetPreferredSize(string s, SDFGenerateInfo info) {
        List<RichTextInfo> ranges = new List<RichTextInfo>();
        // The tag ranges are not used here; parsing only removes the colour tags so they are not
        // measured.
        ParseRich(ref s, ranges);
        float scale = (float)info.fontSize / (float)pointSize;
        float lines = 1;
        // totalNum drives the wrap test and cTot the width measure; both advance by the same
        // amounts and reset together.
        float totalNum = 0;
        float cTot = 0;
        float maxWidth = 0;
        Vector2 ret = Vector2.zero;
        for (int i = 0; i < s.Length; i++) {
            int c = s[i];
            // A line break starts a new line; unlike Generate, no vertex bookkeeping is needed.
            if (c == '\n' || c == '\r') {
                totalNum = 0;
                lines++;cTot = 0f;
                continue;
            }

            if (c == ' ') {
                // Integer division: fontSize 25 gives a space 12 wide. Whitespace widths are in
                // output units and are not scaled.
                totalNum += info.fontSize / 2;
                cTot += info.fontSize / 2;
                continue;
            } else if (c == '　') {
                totalNum += info.fontSize;
                cTot += info.fontSize;
                continue;
            } else if (c == '\t') {
                totalNum += info.fontSize * 2;
                cTot += info.fontSize * 2;
                continue;
            }
            SDFCharInfo charInfo = charMap[c];
            float a = charInfo.advance;
            // Same advance swap as Generate: a '1' followed by a non-digit steps by the advance of
            // '2', so '2' must be in charMap; a final '1' keeps its own advance.
            if (c == '1' && i + 1 < s.Length) {
                int c2 = s[i + 1];
                if (c2 < '0' || c2 > '9') {
                    a = charMap['2'].advance;
                }
            }
            // Wraps before placing this glyph if its right edge, offset and scaled, would pass the
            // rect width from the current pen; for example scale 0.5, xMax 40 and pen 190 give 210
            // > 200 in a 200-wide rect.
            if ((((new Vector3(charInfo.vert.xMax, charInfo.vert.yMin) + sOffset) * scale).x + totalNum > info.rect.size.x) && info.hWrap) {
                totalNum = 0;
                lines++;cTot = 0f;
            }
            totalNum += a * scale;
            // Width is the pen plus this glyph's drawn width, so the right edge of the widest line
            // is kept even when advance differs from width.
            maxWidth = Mathf.Max(maxWidth, cTot + charInfo.vert.width * scale);
            cTot += a * scale;
        }
        float lineStep = lineHeight * info.lineSpace * scale;
        // Example: lineHeight 60, lineSpace 1.2, scale 0.5 and three lines give 36 * 3 = 108,
        // minus sOffset.y.
        ret.y = (lineStep * lines) - sOffset.y;
        // Adds a fixed 5 units of horizontal padding.
        ret.x = maxWidth + 5f;
        return ret;
    }
    /// <summary>
    /// Shared scratch for AddUIVertexQuad, static so all fonts reuse one four-slot array.
    /// </summary>
    static UIVertex[] tmpVertexArray = new UIVertex[4];
    /// <summary>
    /// Adds four transparent vertices at (x, 0) for a character without a glyph, keeping the
    /// four-per-character index.
    /// </summary>
    void AddEmpty(List<UIVertex> ls, float x) {
        UIVertex v;
        v = new UIVertex();
        v.color = Color.clear;
        v.position = new Vector3(x, 0f);
        for (int i = 0; i < 4; i++) {
            ls.Add(v);
        }
    }
    /// <summary>
    /// Every character, including whitespace and line breaks, adds exactly four vertices to verts,
    /// so vertex index = character index * 4. Colour ranges and line ranges depend on this. pw and
    /// ph return the pen width and the total height.
    /// </summary>
    public void Generate(VertexHelper vh, string s, SDFGenerateInfo info, ref float pw, ref float ph) {
        // pw is reset to 0, not sOffset.x, at each hard line break and not at wraps, so it ends as
        // the accumulated width since the last break.
        pw = sOffset.x;
        ph = sOffset.y;

        List<RichTextInfo> ranges = new List<RichTextInfo>();
        ParseRich(ref s, ranges);
        vh.Clear();
        int c = 0;
        float scale = (float)info.fontSize / (float)pointSize;
        float penX = 0;
        // Both lists come from ListPool and are released at the end of this call, so neither may
        // be kept past it.
        List<UIVertex> verts = ListPool<UIVertex>.Get();
        List<SDFLineInfo> lineInfo = ListPool<SDFLineInfo>.Get();
        SDFLineInfo curLine = new SDFLineInfo();
        // The first line spans the whole string until a break or wrap closes it at an earlier
        // index.
        curLine.end = s.Length - 1;
        lineInfo.Add(curLine);
        for (int i = 0; i < s.Length; i++) {
            c = s[i];
            // 换行
            if (c == '\r' || c == '\n') {
                penX = 0;
                pw = 0f;
                // The break's own index falls between the closed line and the new one, so its
                // empty quad is never moved by the alignment pass.
                curLine.end = i - 1;
                curLine = new SDFLineInfo();
                curLine.start = i + 1;
                curLine.end = s.Length - 1;
                lineInfo.Add(curLine);
                AddEmpty(verts, penX);
                continue;
            }

            if (c == ' ') {
                AddEmpty(verts, penX);
                penX += info.fontSize / 2;
                pw += info.fontSize / 2;
                continue;
            } else if (c == '　') {
                AddEmpty(verts, penX);
                penX += info.fontSize;
                pw += info.fontSize;
                continue;
            } else if (c == '\t') {
                AddEmpty(verts, penX);
                penX += info.fontSize * 2;
                pw += info.fontSize * 2;
                continue;
            }

            // Unknown characters draw as '?', so charMap must contain '?' or the lookup below
            // throws.
            if (!charMap.ContainsKey(c)) {
                // use ？
                c = '?';
            }
            SDFCharInfo charInfo = charMap[c];
            // Negative uv x or y counts as missing; the glyph is still emitted after logging.
            if (charInfo.uv.x < 0 || charInfo.uv.y < 0) {
                Debug.LogError(c + " not exist!!!" + c + " " + ((char)(c)));
            }
            float a = charInfo.advance;
            // 连笔效果 
            if (c == '1' && i + 1 < s.Length) {
                int c2 = s[i + 1];
                if (c2 < '0' || c2 > '9') {
                    a = charMap['2'].advance;
                }
            }
            UIVertex uiv = new UIVertex();
            UIVertex uiv1 = new UIVertex();
            UIVertex uiv2 = new UIVertex();
            UIVertex uiv3 = new UIVertex();
            uiv.uv0 = new Vector2(charInfo.uv.xMin, charInfo.uv.yMin);
            uiv1.uv0 = new Vector2(charInfo.uv.xMax, charInfo.uv.yMin);
            uiv2.uv0 = new Vector2(charInfo.uv.xMax, charInfo.uv.yMax);
            uiv3.uv0 = new Vector2(charInfo.uv.xMin, charInfo.uv.yMax);

            Vector3 p0 = new Vector3(charInfo.vert.xMin, charInfo.vert.yMin) + sOffset;
            Vector3 p1 = new Vector3(charInfo.vert.xMax, charInfo.vert.yMin) + sOffset;
            Vector3 p2 = new Vector3(charInfo.vert.xMax, charInfo.vert.yMax) + sOffset;
            Vector3 p3 = new Vector3(charInfo.vert.xMin, charInfo.vert.yMax) + sOffset;
            // Italic shears by moving the two yMax corners 8 units right at pointSize, before
            // scaling.
            if (info.itatic) {
                p2.x += 8f;
                p3.x += 8f;
            }

            // The gradient uses unscaled y: t = -y / lineHeight, clamped by Color.Lerp, so y 0
            // takes top and y -lineHeight takes bottom.
            uiv.color = Color.Lerp(info.top, info.bottom, (-p0.y) / lineHeight);
            uiv1.color = Color.Lerp(info.top, info.bottom, (-p1.y) / lineHeight);
            uiv2.color = Color.Lerp(info.top, info.bottom, (-p2.y) / lineHeight);
            uiv3.color = Color.Lerp(info.top, info.bottom, (-p3.y) / lineHeight);
            p0 *= scale;
            p1 *= scale;
            p2 *= scale;
            p3 *= scale;
            // Same wrap test as GetPreferredSize; the glyph opens the new line at index i and is
            // placed at pen 0.
            if (((p1.x + penX) > (info.rect.size.x)) && info.hWrap) {
                penX = 0;
                curLine.end = i - 1;
                curLine = new SDFLineInfo();
                curLine.start = i;
                curLine.end = s.Length - 1;
                lineInfo.Add(curLine);
            }
            p0.x += penX;
            p1.x += penX;
            p2.x += penX;
            p3.x += penX;

            // Right edge of the latest glyph from the line start; whitespace doesn't update it, so
            // trailing spaces don't widen the line for alignment.
            curLine.totalSize = p1.x;
            uiv.position = p0;
            uiv1.position = p1;
            uiv2.position = p2;
            uiv3.position = p3;
            penX += a * scale;
            // pw adds drawn width plus advance, while penX adds advance only.
            pw += (charInfo.vert.width + a) * scale;
            verts.Add(uiv);
            verts.Add(uiv1);
            verts.Add(uiv2);
            verts.Add(uiv3);
        }

        // apply ranges
        for (int ri = 0; ri < ranges.Count; ri++) {
            // Range starts index the stripped string, times four for vertices. Tag colours replace
            // the gradient on all four corners, and this must happen before the outline and shadow
            // passes duplicate the list.
            var range = ranges[ri];
            for (int i = 0; i < range.length; i++) {
                int ix = range.start + i;
                ix *= 4;
                for (int j = 0; j < 4; j++) {
                    UIVertex vert = verts[ix + j];
                    vert.color = range.color;
                    verts[ix + j] = vert;
                }
            }
        }

        float lineStep = lineHeight * info.lineSpace * scale;
        float totalHeight = (lineStep * lineInfo.Count) - sOffset.y;
        ph = totalHeight;
        // Top of the text block. Rows follow TextAnchor order, where anchor / 3 is 0 upper, 1
        // middle, 2 lower; the upper row keeps rect.yMax.
        float miny = info.rect.yMax;
        switch ((int)info.anchor / 3) {
        case 1:// 中心
            {
                // Example: rect yMin -50, yMax 50 and totalHeight 40 put the first line at
                // 50 - 30 = 20.
                miny -= (info.rect.size.y - totalHeight) / 2f;
                break;
            }
        case 2:// 下
            {
                // Lower: the top of the block sits totalHeight above the rect bottom.
                miny = info.rect.yMin + totalHeight;
                break;
            }
        }
        Vector3 offset = new Vector3(0f, miny);
        for (int i = 0; i < lineInfo.Count; i++) {
            var line = lineInfo[i];
            // Line indices are inclusive; an empty line between two breaks has end = start - 1, so
            // its vertex span is empty.
            int start = line.start * 4;
            int end = (line.end + 1) * 4;

            float ftLen = line.totalSize;
            float minx = info.rect.xMin;
            // Column from anchor % 3, where 0 (left) keeps rect.xMin. Example: rect xMin -100,
            // width 200 and totalSize 60 give -30 centred and 40 right.
            switch ((int)info.anchor % 3) {
            case 1:// 中心
                {
                    minx += (info.rect.size.x - ftLen) / 2f;
                    break;
                }
            case 2:// 右
                {
                    minx = info.rect.xMax - ftLen;
                    break;
                }
            }

            offset.x = minx;
            for (int j = start; j < end; j++) {
                UIVertex u = verts[j];
                Vector3 vp = u.position;
                vp += offset;
                u.position = vp;
                verts[j] = u;
            }
            // Each following line is lineStep lower.
            offset.y -= lineStep;
        }

        // Outline doubles the list. The first copy carries outColor in tangent, normal.x 1 and
        // normal.y outLineSize / 10; the second stays plain, so outline quads precede glyph quads
        // in the mesh.
        if (info.isOutLine) {
            int num = verts.Count;
            verts.AddRange(verts);
            for (int i = 0; i < num; i++) {
                UIVertex u = verts[i];
                u.tangent = new Vector4(info.outColor.r, info.outColor.g, info.outColor.b, info.outColor.a);
                Vector3 normal = u.normal;
                normal.x = 1f;
                normal.y = info.outLineSize / 10f;
                u.normal = normal;
                verts[i] = u;
            }
        }
        // Shadow doubles the list again, including any outline copies: the first half moves by
        // shadowSize and takes shadowColor. With both effects, 3 characters give 12, then 24, then
        // 48 vertices.
        if (info.isShadow) {
            int num = verts.Count;
            verts.AddRange(verts);
            for (int i = 0; i < num; i++) {
                UIVertex u = verts[i];
                Vector3 vp1 = u.position;
                vp1 += (Vector3)info.shadowSize;
                u.position = vp1;
                u.color = info.shadowColor;
                verts[i] = u;
            }
        }
        for (int i = 0; i < verts.Count; i++) {
            UIVertex u = verts[i];
            Vector3 normal = u.normal;
            // Every vertex, copies included, gets normal.z = fontSize / 100; 24 gives 0.24.
            normal.z = ((float)info.fontSize) / 100f;
            u.normal = normal;
            verts[i] = u;
        }
        // Corners go in reverse order, which flips the winding used in verts.
        for (int i = 0; i < verts.Count; i += 4) {
            tmpVertexArray[3] = verts[i + 0];
            tmpVertexArray[2] = verts[i + 1];
            tmpVertexArray[1] = verts[i + 2];
            tmpVertexArray[0] = verts[i + 3];
            vh.AddUIVertexQuad(tmpVertexArray);
        }
        ListPool<SDFLineInfo>.Release(lineInfo);
        ListPool<UIVertex>.Release(verts);
    }
    /// <summary>
    /// s1 to s4 are the positions of the opening '&lt;', its '&gt;', the closing '&lt;' and its
    /// '&gt;'. Color.clear means no valid colour tag, which the caller tests for; every accepted
    /// colour has full alpha, so it can't collide.
    /// </summary>
    UnityEngine.Color DecodeColor(string s, int s1, int s2, int s3, int s4) {
        string openTag = s.Substring(s1 + 1, s2 - s1 - 1);
        string closeTag = s.Substring(s3 + 2, s4 - s3 - 2);
        // At least "color" plus one more character is needed before splitting.
        if (openTag.Length < 6) {
            return Color.clear;
        }
        string tagName = openTag.Substring(0, 5);
        // Skips "color" and the '='. Example: <color="#ff8800"> gives value = #ff8800 once quotes
        // are removed.
        string value = openTag.Substring(6);// "#---",

        value = value.Replace("\"", "");
        value = value.Replace("'", "");
        if (tagName != "color") {
            return Color.clear;
        }
        // The closing tag must be exactly </color>.
        if (tagName != closeTag) {
            return Color.clear;
        }

        // Names are matched case-sensitively.
        switch (value) {
        case "black":
            return Color.black;
        case "blue":
            return Color.blue;
        case "cyan":
            return Color.cyan;
        case "gray":
            return Color.gray;
        case "green":
            return Color.green;
        case "magenta":
            return Color.magenta;
        case "red":
            return Color.red;
        case "white":
            return Color.white;
        case "yellow":
            return Color.yellow;
        }
        int num = 0;
        // Otherwise the first character is skipped and the rest read as hex; a failed parse leaves
        // 0, opaque black. Example: #ff8800 gives 0xFF8800, so r 255, g 136, b 0.
        int.TryParse(value.Substring(Math.Min(1, value.Length)), NumberStyles.HexNumber, null, out num);
        return new Color32((byte)((num >> 16) & 0xff), (byte)((num >> 8) & 0xff), (byte)((num & 0xff)), 0xff);
    }
    /// <summary>
    /// Strips colour tags from s and adds each coloured range to ranges. States: 0 outside, 1 in
    /// the opening tag, 2 in the content counting nesting depth r, 3 in the closing tag that brings
    /// r back to 0. Only the outermost pair is removed per pass. A nested opening sets need, which
    /// reparses the string a colour pair shortened. Unclosed tags stay as text.
    /// </summary>
    void ParseRich(ref string s,List<RichTextInfo> ranges) {
        int state = 0;// none,in <,out <,end
        int s1 = -1, s2 = -1, s3 = -1, s4 = -1;
        int r = 0;
        bool need = false;
        StringBuilder retString = new StringBuilder();
        for (int i = 0; i < s.Length; i++) {
            char c = s[i];
            if (state == 0) {
                if (c == '<') {
                    state = 1;
                    s1 = i;
                }
            } else if (state == 1) {
                // Any '>' ends the opening tag, whatever it names; DecodeColor decides later
                // whether it is a colour tag.
                if (c == '>') {
                    state = 2;s2 = i;r++;
                }
            } else if (state == 2) {
                if (c == '<') {
                    if (i + 1 < s.Length && s[i + 1] == '/') {
                        r--;
                        if (r == 0) {
                            s3 = i;
                            state = 3;
                        }
                    } else {
                        // An inner opening tag of any kind raises the depth and marks the string
                        // for a reparse.
                        need = true;
                        r++;
                    }
                }
            } else {
                if (c == '>') {
                    s4 = i;
                    state = 0;
                    Color decode = DecodeColor(s, s1, s2, s3, s4);
                    if (decode != Color.clear) {
                        // Total length of both tags. Example: "a<color=red>bc</color>d" has s1 1,
                        // s2 11, s3 14, s4 21, so tagsLength = 19, s becomes "abcd" and the range
                        // is start 1, length 2.
                        int tagsLength = (s2 - s1) + (s4 - s3) + 2;
                        string first = s.Substring(0, s1);
                        string inner = s.Substring(s2 + 1, s3 - s2 - 1);

                        string rest = s.Substring(s4 + 1);
                        s = first + inner + rest;
                        // Moves i back by the removed length so scanning resumes at the character
                        // after the old closing tag; in the example above, i 21 becomes 2 and the
                        // loop continues at 'd'.
                        i -= tagsLength;
                        for (int j = 0; j < ranges.Count; j++) {
                            var range = ranges[j];
                            // Recorded ranges that end at or past this closing '>' lose the
                            // removed tag length; their starts are not moved.
                            if (range.start + range.length >= s4) {
                                range.length -= tagsLength;
                            }
                        } 
                        ranges.Add(new RichTextInfo() {
                            start = s1,length = inner.Length,color = decode
                        });
                    }
                    // Only a pass that stripped a pair reparses; otherwise s is unchanged.
                    if (need && decode != Color.clear) {ParseRich(ref s,ranges);}
                }
            }
        }
    }
}
/// <summary>
/// Per-call layout and effect settings passed to GetPreferredSize and Generate.
/// </summary>
public class SDFGenerateInfo {
    public UnityEngine.Rect rect;
    public int fontSize;
    public TextAnchor anchor;
    public bool hWrap;
    public bool vWrap;
    /// <summary>
    /// Multiplier on lineHeight for the step between lines.
    /// </summary>
    public float lineSpace;
    /// <summary>
    /// Top and bottom ends of the vertical gradient, spread over one lineHeight.
    /// </summary>
    public Color top;
    public Color bottom;
    public Color outColor;
    public bool isOutLine;
    /// <summary>
    /// Written divided by 10 into normal.y of outline vertices.
    /// </summary>
    public float outLineSize;
    public Color shadowColor;
    public bool isShadow;
    /// <summary>
    /// Shadow offset in output units, applied after alignment.
    /// </summary>
    public Vector2 shadowSize;
    public bool isStrick;
    public Color strickColor;
    public bool isUnderLine;
    public bool itatic;
}
/// <summary>
/// One line of the stripped string: inclusive start and end indices, and totalSize, the right edge
/// of its last glyph.
/// </summary>
class SDFLineInfo {
    public int start;
    public int end;
    public float totalSize;
}
/// <summary>
/// A coloured run: start index in the stripped string and length in characters.
/// </summary>
class RichTextInfo {
    public int start;
    public int length;
    public Color color;
}
[Serializable]
public class SDFCharInfo {
    /// <summary>
    /// Character code used as the charMap key.
    /// </summary>
    public int id;
    // x, y, w, h
    public Rect uv;
    /// <summary>
    /// Glyph quad at pointSize relative to the pen position; scaled by fontSize / pointSize when
    /// drawn.
    /// </summary>
    public Rect vert;
    /// <summary>
    /// Pen step at pointSize.
    /// </summary>
    public float advance;
}
