/*
 * Animates a horizontal layout with LeanTween after its first layout pass since enabling.
 * CalculateLayoutInputHorizontal copies the child list before the base call rebuilds it, and any
 * child missing from that copy scales up from zero over 0.2 s. SetLayoutHorizontal saves each
 * child's anchored position, lets the base place the children, then restores the old position and
 * tweens x to the new one. firstSet is cleared in OnEnable and set by the first
 * SetLayoutHorizontal, so that first pass stays instant.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AnimHorizontalLayoutGroup : HorizontalLayoutGroup
{
    private bool firstSet = false;

    protected override void OnEnable()
    {
        firstSet = false;
        base.OnEnable();
    }

    public override void CalculateLayoutInputHorizontal()
    {
        if (!firstSet)
        {
            base.CalculateLayoutInputHorizontal();
            return;
        }

        List<RectTransform> existChildren = ListPool<RectTransform>.Get();
        // The base call below rebuilds rectChildren, so this copy is what marks a child as new.
        existChildren.AddRange(rectChildren);

        base.CalculateLayoutInputHorizontal();

        //出场动画
        //初始化item的时候，就不播放了...思想是这样
        if (Application.isPlaying && existChildren.Count > 0)
        {
            //假装播放一个动画，然后动画完了，就把scale设置成1
            for(int i = 0, count = rectChildren.Count; i < count; ++i)
            {
                RectTransform rt = rectChildren[i];
                if (existChildren.IndexOf(rt) == -1)
                {
                    rt.localScale = Vector3.zero;
                    LeanTween.scale(rt.gameObject, Vector3.one * 1f, .2f);
                }
            }
        }
        ListPool<RectTransform>.Release(existChildren);
    }

    public override void SetLayoutHorizontal()
    {
        if (!firstSet)
        {
            base.SetLayoutHorizontal();
            // Set only after the instant pass, so the next layout pass is the first animated one.
            firstSet = true;
            return;
        }

        List<Vector3> oldPositions = ListPool<Vector3>.Get();
        for (int i = 0; i < this.rectChildren.Count; i++)
        {
            RectTransform rt = this.rectChildren[i];
            oldPositions.Add(rt.anchoredPosition);
        }
        
        base.SetLayoutHorizontal();
        if (Application.isPlaying)
        {
            //假装播放一个动画，然后动画完了，就把到达正确的位置
            for(int i = 0, count = rectChildren.Count; i < count; ++i)
            {
                RectTransform rt = rectChildren[i];
                Vector3 nowPos = rt.anchoredPosition;
                rt.anchoredPosition = oldPositions[i];
                LeanTween.moveX(rt, nowPos.x, .2f);
            }
        }
        ListPool<Vector3>.Release(oldPositions);
    }
}
