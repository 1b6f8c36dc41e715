using UnityEngine;

/// <summary>
/// The model of one TList row. pos is its place in the content, showPos where it is drawn (pos,
/// or on the way there while a tween runs), and shouldPos = showPos + parent.currentPos its top
/// measured from the mask's top. While the row overlaps the mask it holds a pooled TListItem.
/// </summary>
public class TListDataItem
{
    public int id;
    public int score;
    public float size;
    public int index;
    public float pos;
    public float showPos;
    public float inversePos;
    public float shouldPos;
    public bool isSelected;
    public TListItem item;
    protected RectTransform rt;
    protected TList parent;

    float tweenFrom;
    float tweenStartTime;

    public TListDataItem(int id, int score, float size, TList parent)
    {
        this.id = id;
        this.score = score;
        this.size = size;
        this.parent = parent;
    }

    /// <summary>
    /// Binds a pooled row when this entry comes into the mask and frees it when it leaves.
    /// Returns true when a row was newly bound, so it needs a render call.
    /// </summary>
    public bool UpdatePos()
    {
        shouldPos = showPos + parent.currentPos;
        if (!JudgeShouldShow(shouldPos))
        {
            Clear();
            return false;
        }
        bool bound = item == null;
        if (bound)
        {
            item = parent.prefabPool.Get();
            item.gameObject.SetActive(true);
            item.id = id;
            rt = item.transform as RectTransform;
            TListItemSelectable selectable = item as TListItemSelectable;
            if (selectable != null)
            {
                selectable.isSelected = isSelected;
            }
        }
        UpdateAnchoredPosition();
        return bound;
    }

    // Moves showPos toward pos over 0.5 s after TweenToPos; returns whether it moved.
    public bool Update()
    {
        if (showPos == pos)
        {
            return false;
        }
        showPos = Mathf.Lerp(tweenFrom, pos, (Time.time - tweenStartTime) / 0.5f);
        return true;
    }

    public void TweenToPos(float pos)
    {
        this.pos = pos;
        tweenFrom = showPos;
        tweenStartTime = Time.time;
    }

    public bool JudgeShouldShow(float shouldPos)
    {
        return shouldPos + size > 0f && shouldPos < parent.maskSize;
    }

    public void UpdateSize()
    {
        rt.sizeDelta = parent.SetVectorSize(rt.sizeDelta, size);
    }

    // Rows run down (or right) from the list's top-left pivot, columns across.
    protected virtual void UpdateAnchoredPosition()
    {
        Vector2 p = parent.SetVectorSize(rt.anchoredPosition, -shouldPos * parent.GetFlag());
        rt.anchoredPosition = parent.InverseSetVectorSize(p, inversePos);
        UpdateSize();
    }

    public void Clear()
    {
        if (item != null)
        {
            item.gameObject.SetActive(false);
            parent.prefabPool.PushBack(item);
        }
        item = null;
        rt = null;
    }

    public void Destroy()
    {
        item = null;
        rt = null;
        parent = null;
    }
}
