/*
 * Forwards pointer events to optional delegates and adds long-press detection tied to
 * longClickButton. A press on an active, interactable button starts timing, and Update then fires
 * onLongClick with a rising count each interval while the press is held. A release or an exit ends
 * the hold and resets the count.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using SLua;

[CustomLuaClass]
public class PointerHandler : MonoBehaviour ,
	IPointerDownHandler, IPointerUpHandler, IPointerExitHandler,
	IPointerEnterHandler, IPointerClickHandler
{
	[CustomLuaClass]
	public class OnLongClickEvent : UnityEvent<int>{}
	
	public float intervalTime = 0.2f;
	public Button longClickButton = null;

	private OnLongClickEvent m_OnLongClick = new OnLongClickEvent();
	private UnityEvent m_OnLongClickCancel = new UnityEvent();
	private bool isClickDown = false;
	private float startTime = 0;
	private int longClickCount = 0;

	public OnLongClickEvent onLongClick
	{
		get { return m_OnLongClick; }
		set { m_OnLongClick = value; }
	}
	
	public UnityEvent onLongClickCancel
	{
		get { return m_OnLongClickCancel; }
		set { m_OnLongClickCancel = value; }
	}
	
	 
	private new Camera camera = null;
	public Action onPointerClick = null;
	public Action<Vector3> onPointerDown = null;
	public Action<GameObject> onPointerUp = null;
	public Action<GameObject> onPointerEnter = null;
	public Action<GameObject> onPointerExit = null;	
	
	void Update()
	{
		if (isClickDown)
		{
			var time = Time.time;
			// The test is strict and startTime moves to now after each tick, so with intervalTime
			// 0.2 a 0.5 s hold gives ticks 1 and 2.
			if (time - startTime > intervalTime)
			{
				onLongClick.Invoke(++longClickCount);
				startTime = time;
			}
		}
	}

	void OnDisable()
	{
		longClickCount = 0;
		isClickDown = false;
	}

    [DoNotToLua]
	public virtual void OnPointerDown(PointerEventData eventData)
	{
		if (onPointerDown != null)
		{
			// The camera is looked up among the parents once and cached, and the press position is
			// converted from screen to world space before the callback.
			if (null == camera)
			{
				camera = GetComponentInParent<Camera>();
			}
			onPointerDown(camera.ScreenToWorldPoint(eventData.position));
		}

		// long click
		if( longClickButton && longClickButton.IsActive() && longClickButton.IsInteractable() )
		{
			startTime = Time.time;
			isClickDown = true;
		}
	}

    [DoNotToLua]
	public virtual void OnPointerUp(PointerEventData eventData)
	{
		if (onPointerUp != null)
		{
			onPointerUp(gameObject);
		}

		// long click
		if( longClickButton && longClickButton.IsActive() && longClickButton.IsInteractable() )
		{
			// A release before the first tick is reported as onLongClick with count 0, so a 0.15 s
			// press at interval 0.2 sends 0 and then the cancel event.
			if(0 == longClickCount)
				m_OnLongClick.Invoke(longClickCount);
			m_OnLongClickCancel.Invoke();
		}
		// A release always ends the hold, even after a listener made the button non-interactable.
		longClickCount = 0;
		isClickDown = false;
	}

    [DoNotToLua]
	public virtual void OnPointerExit(PointerEventData eventData)
	{
		if (onPointerExit != null)
		{
			onPointerExit(gameObject);
		}
		
		// long click
		if( longClickButton && longClickButton.IsActive() && longClickButton.IsInteractable() )
		{
			// Leaving the object cancels only a hold that has already ticked, and unlike a release
			// it sends no count-0 event.
			if (longClickCount > 0)
				m_OnLongClickCancel.Invoke();
			
			longClickCount = 0;
			isClickDown = false;
		}
	}

    [DoNotToLua]
	public virtual void OnPointerEnter(PointerEventData eventData)
	{
		if (onPointerEnter != null)
		{
			onPointerEnter(gameObject);
		}
	}
	
	// pointer click,  gameObject must on a Image and the Image must has rayCaster
	public void OnPointerClick(PointerEventData eventData)
	{
		if (onPointerClick != null)
		{
			onPointerClick();
		}
	}
	
	
}
