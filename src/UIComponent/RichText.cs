/*
 * Replaces each inline picture marker in richText with an ideographic space, calls
 * TextOnPopulateMesh, and reads the vertex position of that placeholder from the resulting mesh.
 * OnPopulateMesh fills picInfos and sets isNeedRebuild. LateUpdate consumes the flag and places
 * one reused TImage child per picture, so image placement follows mesh generation in the next
 * LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using System.IO;
using UIComponent;

namespace UIComponent {
    [SLua.CustomLuaClass]
    public class RichText : TText {
        /// <summary>
        /// Marker character: ≙name≙ or ≙name,offsetY≙ inserts a picture, and ≙≙ writes one literal
        /// ≙.
        /// </summary>
        const char CHAR = '≙';
        /// <summary>
        /// Rebuilt by every DecodePic, one entry per marker in text order; images[i] shows
        /// picInfos[i].
        /// </summary>
        [SerializeField]
        private List<RichTextPicItem> picInfos = new List<RichTextPicItem>();
        public List<TImage> images = new List<TImage>();
        [SerializeField][TextArea(4,10)]
        protected string _richText = "";
        /// <summary>
        /// Only a changed value marks the graphic for a mesh and layout rebuild.
        /// </summary>
        public virtual string richText { get { return _richText; } set {
            if (value != _richText) {
                _richText = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
            } }

        /// <summary>
        /// Set by OnPopulateMesh and cleared in LateUpdate once the images are placed.
        /// </summary>
        bool isNeedRebuild;
        TImage CreateOne() {
            GameObject go = new GameObject("rich image");
            go.transform.SetParent(transform, false);
            TImage image = go.AddComponent<TImage>();
            image.color = Color.white;
            return image;
        }
        /// <summary>
        /// Drops destroyed images, creates children until there is one per picture, and deactivates
        /// the extras without destroying them.
        /// </summary>
        void ResetImages() {
            for (int i = images.Count - 1; i >= 0; i--) {
                if (images[i] == null) {
                    images.RemoveAt(i);
                }
            }
            while (images.Count < picInfos.Count) {
                images.Add(CreateOne());
            }

            for (int i = 0; i < images.Count; i++) {
                if (i < picInfos.Count) {
                    images[i].gameObject.SetActive(true);
                } else {
                    images[i].gameObject.SetActive(false);
                }
            }
        }
        protected void LateUpdate() {

            if (isNeedRebuild) {
                ResetImages();

                // 锚点居中时，offset为size的一半，昨天忘记加这一步，导致ItemText中的表情有时候会偏移一行
                var pivot = this.rectTransform.pivot;
                var size = this.rectTransform.rect.size;
                // Example: pivot (0, 1) and size (200, 100) give (-100, 50).
                var offset = Vector2.Scale(pivot - Vector2.one * 0.5f, size);

                for (int i = 0; i < this.picInfos.Count; i++)
                {
                    var info = this.picInfos[i];
                    var item = this.images[i];
                    item.spriteName = info.spriteName;
                    item.SetRatioSize(info.picSize,info.picSize);
                    // Centres the image on the placeholder: first vertex plus half picSize each
                    // way, plus offsetY upward. Example: startPos (10, -30), picSize 24, offsetY 2
                    // and zero offset give (22, -16).
                    var pos = (Vector2)(info.startPos + new Vector3(info.picSize / 2, info.picSize / 2 + info.offsetY)) + offset;
                    item.rectTransform.anchoredPosition = pos;
                    // Pictures whose centre lies past half the rect width are hidden, after
                    // ResetImages has activated them.
                    if (pos.x > rectTransform.rect.width/2)
                    {
                        item.gameObject.SetActive(false);
                    }
                }
                isNeedRebuild = false;
            }
        }

        protected override void OnPopulateMesh(VertexHelper toFill) {
            // The base text renders the decoded string, with one ideographic space per picture.
            m_Text = DecodePic(this.richText);
            toFill.Clear();
            // 此处调用需在处理富文本请求前，否则获取的数据不对。后面会再处理富文本内容。
            TextOnPopulateMesh(toFill);

            var vertexList = ListPool<UIVertex>.Get();
            toFill.GetUIVertexStream(vertexList);
            for (int i = 0; i < this.picInfos.Count; i++) {
                var item = this.picInfos[i];
                // Each quad gives six stream vertices, so index * 6 is the first vertex of the
                // index-th quad; a picture past the end gets size 0.
                if (item.index * 6 < vertexList.Count) {
                    item.startPos = vertexList[item.index * 6].position;

                } else {
                    item.picSize = 0;
                }
            }
            ListPool<UIVertex>.Release(vertexList);
            isNeedRebuild = true;

            OnAdvPopulateMesh(toFill);
        }

        /// <summary>
        /// Resets picInfos and returns the text with each picture marker replaced by one
        /// ideographic space; null or empty input is returned as is.
        /// </summary>
        protected virtual string DecodePic(string s) {
            picInfos.Clear();
            if (string.IsNullOrEmpty(s)) {
                return s;
            }
            int start = 0;
            StringBuilder builder = new StringBuilder();
            while (true) {
                int markStart = s.IndexOf(CHAR, start);
                if (markStart == -1) {
                    markStart = s.Length;
                }
                // No further marker, or one as the last character, ends the loop with the
                // remaining text copied, so a trailing lone ≙ stays as text.
                if (markStart >= s.Length - 1) {
                    builder.Append(s.Substring(start, markStart - start));
                    break;
                } else {
                    // Doubled marker: keep the first, skip the second.
                    if (s[markStart + 1] == CHAR) {
                        builder.Append(s.Substring(start, markStart - start + 1));
                        start = markStart + 2;
                    } else {
                        builder.Append(s.Substring(start, markStart - start));
                        int end = s.IndexOf(CHAR, markStart + 1);
                        if (end == -1) {
                            // A marker that never closes stays as text.
                            builder.Append(s.Substring(markStart));
                            break;
                        } else {
                            var info = new RichTextPicItem();
                            var parts = s.Substring(markStart + 1, end - markStart - 1).Split(',');
                            string spriteName = null;
                            int offsetY = -1; 
                            if (parts.Length == 1) {
                                spriteName = parts[0];
                            } else if (parts.Length >= 2) {
                                // A non-numeric offset leaves offsetY at 0; parts beyond the
                                // second are ignored.
                                if (int.TryParse(parts[1], out offsetY)) {
                                    info.offsetY = offsetY;
                                }
                                spriteName = parts[0];
                            }

                            // Position of the placeholder in the decoded string, used to find its
                            // quad. Example: a≙Smile,3≙b decodes to a, U+3000, b with index 1,
                            // name smile and offsetY 3.
                            info.index = builder.Length;

                            bool hasInvalidChar = false;
                            spriteName = (spriteName).ToLower().Replace(" ", "");
                            info.spriteName = spriteName;
                            var invalidPathChars = System.IO.Path.GetInvalidPathChars();
                            for (int j = 0; j < spriteName.Length; j++)
                            {
                                if (Array.IndexOf(invalidPathChars, spriteName[j]) != -1)
                                {
                                    hasInvalidChar = true;
                                    break;
                                }
                            }
                            // A name containing an invalid path character is replaced by a fixed
                            // sprite name.
                            if (hasInvalidChar)
                            {
                                info.spriteName = "d83cdf07";
                            }

                            // Pictures are square at the text's fontSize.
                            info.picSize = fontSize;
                            builder.Append("\u3000");
                            picInfos.Add(info);
                            start = end + 1;
                        }
                    }
                }
            }
            return builder.ToString();
        }
    }

    /// <summary>
    /// One picture: its placeholder index, sprite name, size, placed position and vertical offset.
    /// </summary>
    [Serializable]
    public class RichTextPicItem {
        public int     index;
        public string  spriteName;
        public float   picSize;
        public Vector3 startPos;
        public int     offsetY;

        public override string ToString()
        {
            return "index:" + index + ",spriteName:" + spriteName + ",picSize:" + picSize;
        }
    }
}
