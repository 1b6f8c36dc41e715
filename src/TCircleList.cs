/*
 * A TList whose items bow sideways along a circular arc, so rows near the vertical centre sit
 * further left than rows near the edges.
 */
using UnityEngine;

[SLua.CustomLuaClass]
public class TCircleList : TList {
	/// <summary>
	/// Scales the arc radius against the list width; the radius is the larger of half the height
	/// and width times this value.
	/// </summary>
	public float length = 2;

	protected override TListDataItem CreateItem(int id, int score, float size)
	{
		return new TListCircleDataItem(id, score, size, this);
	}
}

public class TListCircleDataItem : TListDataItem {

    public TListCircleDataItem(int id, int score, float size, TList parent) : base(id, score, size, parent) { }

	//更新item的位置
	protected override void UpdateAnchoredPosition()
    {
        Vector2 position = rt.anchoredPosition;
        position.y = -shouldPos;

		// 计算横向偏移
		var middleY = position.y - size/2;
		var parentRt = parent.transform as RectTransform;
		var rect = parentRt.rect;
		// moveDeep is the item's distance from the vertical centre; e.g. height 400, width 300,
		// length 2 gives maxR 600, and moveDeep 200 gives x = 600 - sqrt(600²-200²) ≈ 34.3, while
		// moveDeep 0 gives x 0.
		float moveDeep = Mathf.Abs((rect.height/2 + middleY));
		var length = (parent as TCircleList).length;
		var maxR = Mathf.Max(rect.height/2, rect.width*length);
		var offsetX = Mathf.Sqrt(maxR*maxR-moveDeep*moveDeep);
		position.x = -offsetX + maxR;
        rt.anchoredPosition = position;
		UpdateSize();
    }

}
