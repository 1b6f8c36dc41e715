/*
 * Implements a swipe-back gesture. A press that starts in the left DragStart fraction of the
 * screen lets the user drag this panel right, clamped between 0 and a width of 750 units, while
 * backRt slides at a quarter of that rate from -187.5 toward 0. On release the panel either tweens
 * off to the right and then calls ViewDisappear, or tweens back to 0. Both tweens take up to 0.4
 * s, scaled by the distance still to cover.
 */
using System;
using SLua;
using SuperScrollView;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;

[CustomLuaClass]
[RequireComponent(typeof(TEmptyGraphic))]
public class GestureRecognizer : MonoBehaviour, IDragHandler,IPointerDownHandler,IPointerUpHandler
{
	[HideInInspector]
	public RectTransform backRt;

	public Action ViewDisappear;
	private RectTransform rt;


    private Vector2 tempVector = Vector2.zero;
    private int resolutionWidth;

    [Range(0f, 1f)] 
    public float DragStart = 0.1f;

    bool isHand;

    public GestureRecognizer()
    {
        resolutionWidth = 750;
    }

	// Use this for initialization
	void Start ()
	{
		rt = transform as RectTransform;
		tempVector.y = rt.anchoredPosition.y;
	}

	public virtual void OnDrag(PointerEventData eventData)
	{
		if (isHand == false || null == backRt)
			return;

        tempVector.x = Mathf.Clamp(rt.anchoredPosition.x + eventData.delta.x, 0, resolutionWidth);
        rt.anchoredPosition = tempVector;

		updateBackRect();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
        if (eventData.position.x > (Screen.width * DragStart))
        {
            return;
        }
		isHand = true;
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		if(isHand == false || null == backRt)
			return;

		// The panel goes back if it is past half the width or on a rightward flick. For example,
		// at x 300 a last-frame delta of 6 still dismisses it.
		if (rt.anchoredPosition.x > (resolutionWidth / 2) || eventData.delta.x > 5)
		{
			back();
		}
		else
		{
			revert();
		}

	        isHand = false;
		}
	
	

	private void updateBackRect()
	{
		tempVector.x = -resolutionWidth * 0.25f + rt.anchoredPosition.x * 0.25f;
		backRt.anchoredPosition = tempVector;
	}

	private void back()
	{
        LeanTween.moveLocalX(gameObject, resolutionWidth, 0.4f * (resolutionWidth - rt.anchoredPosition.x)/resolutionWidth).setOnUpdate((float delta) =>
		{
			updateBackRect();
		}).setOnComplete(() =>
		{
			if (ViewDisappear != null)
			{
				ViewDisappear();
			}
		});
	}

	private void revert()
	{
		LeanTween.moveLocalX(gameObject, 0, 0.4f* (rt.anchoredPosition.x/resolutionWidth)).setOnUpdate((float delta) =>
		{
			updateBackRect();
		});
	}
}
