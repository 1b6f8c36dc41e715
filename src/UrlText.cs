/*
 * Rich text whose <url=word>label</url> spans become clickable. On each mesh build, Modify strips
 * the tags from m_Text and records each label's character range. TextOnPopulateMesh then builds
 * the mesh from the stripped text, and ModifyRect turns the vertices of those characters into one
 * rectangle per text row. m_Text is restored afterwards, so the stored text keeps its tags. A
 * click converts the screen point to local space and passes the word of the first entry whose
 * rectangle contains it to OnClick.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 带超链接的富文本.
/// </summary>
public class UrlText : TText, IPointerClickHandler
{
    public Action<string> OnClick;
    /// <summary>
    /// Rebuilt on every mesh build and null when the text has no tags; clicks read it.
    /// </summary>
    private List<ClickableTextEntry> entries;
    /// <summary>
    /// Each character takes two triangles, or six vertices, in the vertex stream.
    /// </summary>
    private const int CharVertsNum = 6;

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        string srcText = m_Text;
        // 预处理m_Text，提取不带标签的显示文本，并记录可点击文字的信息
        entries = Modify(ref m_Text);
        // 获取显示文本对应的顶点数据
        TextOnPopulateMesh(toFill);
        
        // 处理带标签的部分产生的顶点数据
        List<UIVertex> vertices = ListPool<UIVertex>.Get();
        toFill.GetUIVertexStream(vertices);
        ModifyRect(entries, vertices);
        ListPool<UIVertex>.Release(vertices);

        // 恢复原来的字符串信息
        m_Text = srcText;

        OnAdvPopulateMesh(toFill);
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        if (OnClick == null || entries == null)
            return;

        Vector2 point = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out point);

        // Entries are checked in text order, and the first hit ends the search.
        for (int i = 0, count = entries.Count; i < count; ++i)
        {
            List<Rect> rects = entries[i].Rects;
            for (int j = 0; j < rects.Count; ++j)
                if (rects[j].Contains(point))
                {
                    Debug.Log(entries[i].ShowWord);
                    OnClick(entries[i].ShowWord);
                    return;
                }
        }
    }

    /// <summary>
    /// 处理字符串，提取不同的超链接信息
    /// </summary>
    /// <returns></returns>
    public List<ClickableTextEntry> Modify(ref string text)
    {
        List<ClickableTextEntry> mEntries = null;

        StringBuilder textBuilder = new StringBuilder();
        int urlIndex = -1, lastEndSubstrIndex = 0;

        // For "ab<url=x>cd</url>e", urlIndex is 2 and endIndex is 11. The loop appends "ab", reads
        // the word "x", records entry (2, 2 + 11 - 8 - 1 = 4) for "cd", and rewrites text to
        // "abcde"; the next search starts at 4.
        while ((urlIndex = text.IndexOf("<url=", lastEndSubstrIndex)) > -1)
        {
            // The search starts at the beginning, but it still finds the current closing tag
            // because earlier pairs have already been removed from text.
            int endIndex = text.IndexOf("</url>");
            if (endIndex < 0)
                break;

            StringBuilder otherLinkBuilder = new StringBuilder();
            textBuilder.Append(text, lastEndSubstrIndex, urlIndex - lastEndSubstrIndex);
            lastEndSubstrIndex = urlIndex;
            urlIndex += 4;

            // get show text
            StringBuilder urlBuilder = new StringBuilder();
            ++urlIndex;
            for (; text[urlIndex] != '>'; ++urlIndex)
                urlBuilder.Append(text[urlIndex]);

            // cache
            if (mEntries == null)
                mEntries = new List<ClickableTextEntry>();

            mEntries.Add(new ClickableTextEntry(urlBuilder.ToString(), lastEndSubstrIndex, lastEndSubstrIndex + endIndex - urlIndex - 1));
            textBuilder.Append(text, urlIndex + 1, endIndex - urlIndex - 1);


            otherLinkBuilder.Append(textBuilder);
            // Skips the six characters of "</url>".
            otherLinkBuilder.Append(text.Substring(endIndex + CharVertsNum));

            text = otherLinkBuilder.ToString();
            lastEndSubstrIndex = textBuilder.Length;
        }

        return mEntries;
    }

    /// <summary>
    /// 修正超链接显示区域
    /// </summary>
    public void ModifyRect(List<ClickableTextEntry> entries, List<UIVertex> vertices)
    {
        if (entries == null)
            return;

        //calculate super url range
        for (int i = 0, count = entries.Count; i < count; ++i)
        {
            ClickableTextEntry entry = entries[i];
            // EndIndex is exclusive; character j owns vertices j*6 to j*6+5 of the stream.
            for (int j = entry.StartIndex, cnt = entry.EndIndex; j < cnt; ++j)
            {
                int index = j * CharVertsNum;

                Vector2 min = Vector2.one * float.MaxValue, max = Vector2.one * float.MinValue;

                for (int k = index + CharVertsNum; index < k; ++index)
                {
                    // Stops early when the stream has fewer vertices than the range expects.
                    if (index >= vertices.Count)
                        break;

                    UIVertex vert = vertices[index];
                    vertices[index] = vert;
                    var pos = vert.position;

                    if (pos.x < min.x)
                        min.x = pos.x;

                    if (pos.x > max.x)
                        max.x = pos.x;

                    if (pos.y < min.y)
                        min.y = pos.y;

                    if (pos.y > max.y)
                        max.y = pos.y;
                }

                entry.Rects.Add(new Rect() { min = min, max = max });
            }

            //merge rects
            List<Rect> merged = new List<Rect>();
            // Per-character boxes are merged into one bounding box per visual row, so a wrapped
            // label yields one rect per line.
            foreach (var rects in SplitRectsByRow(entry.Rects))
                merged.Add(MergeRect(rects));

            entry.Rects = merged;
            entries[i] = entry;
        }
    }

    /// <summary>
    /// 分割不同行的矩形
    /// </summary>
    private List<List<Rect>> SplitRectsByRow(List<Rect> rects)
    {
        // A new row starts at a rect whose left edge is left of the previous one: xMin values 10,
        // 20, 30, 5, 15 split into [10, 20, 30] and [5, 15]. An empty list gives no rows.
        List<List<Rect>> rows = new List<List<Rect>>();
        int lastIdx = 0;
        for (int i = 1, cnt = rects.Count; i < cnt; ++i)
            if (rects[i].xMin < rects[i - 1].xMin)
            {
                rows.Add(rects.GetRange(lastIdx, i - lastIdx));
                lastIdx = i;
            }

        if (lastIdx < rects.Count)
            rows.Add(rects.GetRange(lastIdx, rects.Count - lastIdx));

        return rows;
    }

    /// <summary>
    /// Returns the bounding box of all the given rects.
    /// </summary>
    private Rect MergeRect(List<Rect> rects)
    {
        Vector2 min = Vector2.one * float.MaxValue, max = Vector2.one * float.MinValue;

        for (int i = 0, cnt = rects.Count; i < cnt; ++i)
        {
            Rect rect = rects[i];
            if (rect.xMin < min.x)
                min.x = rects[i].xMin;

            if (rect.yMin < min.y)
                min.y = rects[i].yMin;

            if (rect.xMax > max.x)
                max.x = rects[i].xMax;

            if (rect.yMax > max.y)
                max.y = rects[i].yMax;
        }

        return new Rect() { min = min, max = max };
    }

    /// <summary>
    /// StartIndex and EndIndex index the stripped text, with the start inclusive and the end
    /// exclusive; after ModifyRect, Rects holds one rect per row.
    /// </summary>
    public class ClickableTextEntry
    {
        public string ShowWord;
        public int StartIndex;
        public int EndIndex;
        public List<Rect> Rects;

        public ClickableTextEntry(string word, int startIndex, int endIndex)
        {
            this.EndIndex = endIndex;
            this.ShowWord = word;
            this.StartIndex = startIndex;
            this.Rects = new List<Rect>();
        }   
    }
}
