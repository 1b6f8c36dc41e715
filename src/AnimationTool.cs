/*
 * Static helpers that fade, scale, move or rotate UI objects. Their coroutines run on a shared
 * AnimationTool obtained from SingtonMng, so callers need not own a MonoBehaviour. Each Yield
 * helper returns early on a null object, reuses or adds the needed tween component through
 * CheckComponent, and overwrites its from, to and duration. It then waits for YieldPlay before an
 * optional destroy, hide or reset step. The plain-named wrappers start those coroutines and return
 * at once, and repeated calls on one object share the same component, so a later call replaces an
 * earlier one's settings.
 */
using System;
using SLua;
using System.Collections;
using UnityEngine;

public class AnimationTool : TrunkAnimation, ISington {
	
	private static AnimationTool _instance;
	private static AnimationTool instance
	{
		get
		{
			return SingtonMng.GetMono<AnimationTool>();
		}
	}
    public static bool isAutoBite = true;


    public static float timeScale = 1f;
    public static float realtimeSinceStartup = 0f;
    public static bool isRealTime = true;
    public static bool isFixedUnRealTime = false;
    public static bool isPaused = false;
    static long waitId = 0;

    /// <summary>
    /// Each call takes the next id by pre-increment, so the first wait gets 1, and the wait runs on
    /// the shared instance rather than on the caller's object.
    /// </summary>
    public static IEnumerator Wait(float time)
    {
        yield return instance.StartCoroutine(instance.WaitTime(time, ++waitId));
    }

	#region normal functions
	
	/// <summary>
	/// Positions and angles are set in local space, relative to the parent.
	/// </summary>
	public static void TranslateTo(Transform t, Vector3 p)
	{
		t.localPosition = p;
	}
	
	public static void TranslateTo(GameObject o, Vector3 p)
	{
		TranslateTo(o.transform, p);
	}
	
	public static void RotateTo(Transform t, Vector3 p)
	{
		t.localEulerAngles = p;
	}
	
	public static void RotateTo(GameObject o, Vector3 p)
	{
		RotateTo(o.transform, p);
	}

	public static void SetObjectAlpha(GameObject o, float alpha)
	{
		// The object's own CanvasGroup (the one AlphaAnimation requires), found even while inactive.
		o.GetComponent<CanvasGroup>().alpha = alpha;
	}
	#endregion
	#region coroutine functions
	
	/// <summary>
	/// The object is activated before playing so the tween can run, and it is destroyed only after
	/// YieldPlay has finished.
	/// </summary>
	public static IEnumerator YieldPlayNDestroy(TrunkAnimation script)
	{
		if (script == null)
			yield break;
		script.gameObject.SetActive(true);
		yield return instance.StartCoroutine(script.YieldPlay());
		UnityEngine.Object.Destroy(script.gameObject);
	}
	
	public static IEnumerator YieldPlayNHide(TrunkAnimation script)
	{
		if (script == null)
			yield break;
		script.gameObject.SetActive(true);
		yield return instance.StartCoroutine(script.YieldPlay());
		script.gameObject.SetActive(false);
	}
	
	public static IEnumerator YieldPlayNShow(TrunkAnimation script)
	{
		if (script == null)
			yield break;
		script.gameObject.SetActive(true);
		yield return instance.StartCoroutine(script.YieldPlay());
	}
	
	/// <summary>
	/// Always fades from fully opaque to transparent, whatever the current alpha, and then destroys
	/// the object.
	/// </summary>
	public static IEnumerator YieldDestroyObjectWithAlpha(GameObject o, float duration)
	{
		if (o == null)
			yield break;
		AlphaAnimation script = CheckComponent<AlphaAnimation>(o) as AlphaAnimation;
		
		script.from = 1f;
		script.to = 0;
		script.duration = duration;
		yield return instance.StartCoroutine(AnimationTool.YieldPlayNDestroy(script));
	}
	
	public static void DestroyObjectWithAlpha(GameObject o, float duration)
	{
		AnimationTool.instance.StartCoroutine(YieldDestroyObjectWithAlpha(o, duration));
	}
	
	public static IEnumerator YieldDestroyObjectWithScale(GameObject o, float duration, float from, float to)
	{
		if (o == null)
			yield break;
		ScaleAnimation script = CheckComponent<ScaleAnimation>(o) as ScaleAnimation;
		
		// The same factor goes to x and y while z stays 1, so from 1 and to 0 shrinks the object
		// evenly in the plane.
		script.from = new Vector3(from, from, 1f);
		script.to = new Vector3(to, to, 1f);
		script.duration = duration;
		yield return instance.StartCoroutine(AnimationTool.YieldPlayNDestroy(script));
	}
	
	public static void DestroyObjectWithScale(GameObject o, float duration, float from, float to)
	{
		AnimationTool.instance.StartCoroutine(YieldDestroyObjectWithScale(o, duration, from, to));
	}
	
	public static IEnumerator YieldHideObjectWithAlpha(GameObject o, float duration)
	{
		if (o == null)
			yield break;
		AlphaAnimation script = CheckComponent<AlphaAnimation>(o) as AlphaAnimation;
		
		script.from = 1f;
		script.to = 0;
		script.duration = duration;
		yield return instance.StartCoroutine(AnimationTool.YieldPlayNHide(script));
		
		// Alpha goes back to 1 once the object is hidden, so a later activation shows it opaque
		// instead of at the faded-out value.
		SetObjectAlpha(script.gameObject, 1f);
	}
	
	public static void HideObjectWithAlpha(GameObject o, float duration)
	{
		AnimationTool.instance.StartCoroutine(YieldHideObjectWithAlpha(o, duration));
	}
	
	public static IEnumerator YieldShowObjectWithAlpha(GameObject o, float duration)
	{
		if (o == null)
			yield break;
		AlphaAnimation script = CheckComponent<AlphaAnimation>(o) as AlphaAnimation;
		
		script.from = 0f;
		script.to = 1f;
		script.duration = duration;
		yield return instance.StartCoroutine(AnimationTool.YieldPlayNShow(script));
	}
	
	public static void ShowObjectWithAlpha(GameObject o, float duration)
	{
		AnimationTool.instance.StartCoroutine(YieldShowObjectWithAlpha(o, duration));
	}
	
	public static IEnumerator YieldHideObjectWithScale(GameObject o, float duration, float from, float to)
	{
		if (o == null)
			yield break;
		ScaleAnimation script = CheckComponent<ScaleAnimation>(o) as ScaleAnimation;
		
		script.from = new Vector3(from, from, 1f);
		script.to = new Vector3(to, to, 1f);
		script.duration = duration;
		yield return instance.StartCoroutine(AnimationTool.YieldPlayNHide(script));
		
		// scale again
		o.transform.localScale = new Vector3(from, from, 1f);
	}
	
	public static void HideObjectWithScale(GameObject o, float duration, float from, float to)
	{
		AnimationTool.instance.StartCoroutine(YieldHideObjectWithScale(o, duration, from, to));
	}
	
	public static IEnumerator YieldShowObjectWithScale(GameObject o, float duration, float from, float to)
	{
		if (o == null)
			yield break;
		ScaleAnimation script =  CheckComponent<ScaleAnimation>(o) as ScaleAnimation;
		
		script.from = new Vector3(from, from, 1f);
		script.to = new Vector3(to, to, 1f);
		script.duration = duration;
		yield return instance.StartCoroutine(AnimationTool.YieldPlayNShow(script));
	}
	
	public static void ShowObjectWithScale(GameObject o, float duration, float from, float to)
	{
		AnimationTool.instance.StartCoroutine(YieldShowObjectWithScale(o, duration, from, to));
	}

	/// <summary>
	/// A from of -1 means start at the current localScale.x, so an object at 0.8 scaled with to 1.2
	/// tweens from 0.8 to 1.2. A real start scale of -1 cannot be requested.
	/// </summary>
	public static IEnumerator YieldScale(GameObject o, float duration, float to, float from = -1)
	{
		if (o == null)
			yield break;
		ScaleAnimation script = CheckComponent<ScaleAnimation>(o) as ScaleAnimation;
		
		if (from == -1)
		{
			from = o.transform.localScale.x;
		}
		script.from = new Vector3(from, from, 1f);
		script.to = new Vector3(to, to, 1f);
		script.duration = duration;
		
		yield return instance.StartCoroutine(script.YieldPlay());
	}
	
	public static void Scale(GameObject o, float duration, float to, float from = -1 )
	{
		AnimationTool.instance.StartCoroutine(YieldScale(o, duration, to, from));
	}
	
	public static IEnumerator YieldAlpha( GameObject o, float duration, float from, float to )
	{
		if (o == null)
			yield break;
		AlphaAnimation script = CheckComponent<AlphaAnimation>(o) as AlphaAnimation;
		
		script.from = from;
		script.to = to;
		script.duration = duration;
		
		yield return instance.StartCoroutine(script.YieldPlay());
	}
	
	public static void Alpha(GameObject o, float duration, float from, float to)
	{
		if (o == null)
			return;
		AlphaAnimation script = CheckComponent<AlphaAnimation>(o) as AlphaAnimation;
		
		// Stop(0) runs before the new from, to and duration are written, so a tween already
		// playing on this object is halted before it is reconfigured. Play then starts it without
		// a coroutine to wait on.
		script.Stop(0);
		script.from = from;
		script.to = to;
		script.duration = duration;
		script.Play(0f);
	}
	
	#endregion

	/// <summary>
	/// Returns the existing component of type T or adds one. Adding AlphaAnimation also makes Unity
	/// add the CanvasGroup it requires, which SetObjectAlpha later reads.
	/// </summary>
	public static Component CheckComponent<T>(GameObject o)
	{
		Component com = o.GetComponent(typeof(T));
		if (com == null)
		{
			com = o.AddComponent(typeof(T));
		}
		return com;
	}

	public void SingtonInit()
	{
	}
}
