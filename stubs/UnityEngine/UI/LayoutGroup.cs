// Stand-in for UnityEngine.UI's layout groups (the engine is not rebuilt): after LateUpdate of a frame in which the group was enabled or its active children changed, it places them in a row (or column) in sibling order, each at its own size.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        protected List<RectTransform> rectChildren = new List<RectTransform>();
        List<RectTransform> laidOut;

        protected override void OnEnable() { laidOut = null; }

        List<RectTransform> ActiveChildren()
        {
            List<RectTransform> l = new List<RectTransform>();
            for (int i = 0; i < transform.childCount; i++)
                if (transform.GetChild(i) is RectTransform rt && rt.gameObject.activeSelf) l.Add(rt);
            return l;
        }

        void LateUpdate()
        {
            List<RectTransform> now = ActiveChildren();
            if (laidOut != null && now.SequenceEqual(laidOut)) return;
            laidOut = now;
            CalculateLayoutInputHorizontal();
            SetLayoutHorizontal();
            SetLayoutVertical();
        }

        public virtual void CalculateLayoutInputHorizontal() { rectChildren = ActiveChildren(); }
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }

        // Along x from the left edge, or down y from the top, child after child.
        protected void Place(int axis)
        {
            float pos = 0;
            foreach (RectTransform rt in rectChildren)
            {
                Vector2 p = rt.anchoredPosition;
                if (axis == 0) p.x = pos + rt.sizeDelta.x * rt.pivot.x;
                else p.y = -pos - rt.sizeDelta.y * (1 - rt.pivot.y);
                rt.anchoredPosition = p;
                pos += rt.sizeDelta[axis];
            }
        }
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
        public override void SetLayoutHorizontal() { Place(0); }
    }

    public class VerticalLayoutGroup : LayoutGroup
    {
        public override void SetLayoutVertical() { Place(1); }
    }
}
