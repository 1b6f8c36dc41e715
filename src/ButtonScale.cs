/*
 * Scales a target object between from and to on pointer events, using a coroutine that blends
 * along curves fetched from CurveManager. A press grows it toward to over headTime, and a release
 * or exit shrinks it back to from over tailTime. Play keeps at most one tween running by stopping
 * the previous coroutine, and each tween starts from the target's current scale, so an interrupted
 * tween continues smoothly. When a TButton is present and is not interactable, pointer input is
 * ignored, and turning interactable off snaps the scale back to from.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class ButtonScale : MonoBehaviour, IPointerDownHandler,IPointerUpHandler,IPointerExitHandler {

	public GameObject target;

	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one * 1.1f;
	public string curveName = "";

	public float headTime = 0.1f;
	public float tailTime = 0.1f;

	TButton btn;
    private Coroutine currentAnim = null;
	void Awake()
	{
		btn = this.GetComponent<TButton>();
		if(target==null)
			target = gameObject;
		if(null != btn)
		{
			btn.interactableChanged += (bool v)=>
			{
				// Disabling the button stops a running tween and snaps the scale back to from.
				if(!v)
				{
					if(currentAnim != null)
						StopCoroutine(currentAnim);
					OnEnable();
				}
			};
		}
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		if(btn&&!btn.interactable)
			return;
		Play(target.transform.localScale,from,to,headTime,CurveManager.GetCurveByName(null));
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if(btn&&!btn.interactable)
			return;
		Play(target.transform.localScale,to,from,tailTime,CurveManager.GetCurveByName(curveName));
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if(btn&&!btn.interactable)
			return;
		Play(target.transform.localScale,to,from,tailTime,CurveManager.GetCurveByName(curveName));
	}

	void OnEnable()
	{
		target.transform.localScale = from;
	}

	void OnDisable()
	{
		target.transform.localScale = from;
	}

	void Play(Vector3 current,Vector3 from,Vector3 to,float time,AnimationCurve curve)
	{
		// The check stops a coroutine from being started while this object is inactive.
		if (!this.gameObject.activeSelf)
			return;
		if (currentAnim != null)
		{
            StopCoroutine(currentAnim);
			currentAnim = null;
		}
		currentAnim = StartCoroutine(YieldPlay(current,from, to, time, curve));
	}
    
	IEnumerator YieldPlay(Vector3 current,Vector3 from, Vector3 to, float time, AnimationCurve curve)
	{
		from = current;
		float startTime = Time.time;
		while (true)
		{
			float t = Time.time - startTime;
			// A non-positive duration jumps to the end value in one step. For example, with time
			// 0.1 and 0.05 s elapsed, t is 0.5.
			if(time<=0)
				t = 1;
			else
				t/=time;

			if (t >= 1.0f)
				t = 1.0f;

			float currentValue = curve.Evaluate(t);
			Vector3 v = from * (1-currentValue) + to * currentValue;
			target.transform.localScale = v;
				
			if (t == 1.0f)
				break;

			yield return new WaitForEndOfFrame();
		}
	}
}
