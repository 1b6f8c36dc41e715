/*
 * Fades a CanvasGroup's alpha between from and to as the base tween reports progress, caching the
 * first CanvasGroup found on this object or its children.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
[RequireComponent(typeof(CanvasGroup))]
public class AlphaAnimation : TTweenAnimation {

	public float from = 1;
	public float to = 0;
	
	CanvasGroup _canvasGroup = null;
	CanvasGroup canvasGroup
	{
		get
		{
			if(_canvasGroup == null)
			{
				_canvasGroup = GetComponentInChildren<CanvasGroup>();
			}
			return _canvasGroup;
		}
	}
	
	public override void Play (float frame)
	{
        base.Play(frame);
	}

	protected override void TweenPlayInterval (float value)
	{
		canvasGroup.alpha = from * (1 - value) + to * value;
	}
}
