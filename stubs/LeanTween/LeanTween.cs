// Stand-in for the LeanTween library: each tween moves its value linearly over its time, one step per frame on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal Action<float> apply;
    internal float time, passed;
    Action<float> onUpdate;
    Action onComplete;

    public LTDescr setOnUpdate(Action<float> onUpdate) { this.onUpdate = onUpdate; return this; }
    public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

    // Applies the value at the time passed; true once the tween is done.
    internal bool Step(float deltaTime)
    {
        passed += deltaTime;
        float ratio = time > 0 ? Mathf.Min(1f, passed / time) : 1f;
        // There is no check here for a destroyed target, so apply runs on it anyway, where
        // LeanTween drops a tween whose transform is gone.
        apply(ratio);
        if (onUpdate != null) onUpdate(ratio);
        if (ratio < 1f) return false;
        if (onComplete != null) onComplete();
        return true;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    static LTDescr Add(float time, Action<float> apply)
    {
        if (!runner)
        {
            var o = new GameObject("~LeanTween");
            DontDestroyOnLoad(o);
            runner = o.AddComponent<LeanTween>();
        }
        var d = new LTDescr { time = time, apply = apply };
        tweens.Add(d);
        return d;
    }

    public static LTDescr scale(GameObject o, Vector3 to, float time)
    {
        Vector3 from = o.transform.localScale;
        return Add(time, r => o.transform.localScale = Vector3.Lerp(from, to, r));
    }

    public static LTDescr moveLocalX(GameObject o, float to, float time)
    {
        float from = o.transform.localPosition.x;
        return Add(time, r => { var p = o.transform.localPosition; p.x = Mathf.Lerp(from, to, r); o.transform.localPosition = p; });
    }

    public static LTDescr moveX(RectTransform rt, float to, float time)
    {
        float from = rt.anchoredPosition.x;
        return Add(time, r => { var p = rt.anchoredPosition; p.x = Mathf.Lerp(from, to, r); rt.anchoredPosition = p; });
    }

    public static LTDescr moveY(RectTransform rt, float to, float time)
    {
        float from = rt.anchoredPosition.y;
        return Add(time, r => { var p = rt.anchoredPosition; p.y = Mathf.Lerp(from, to, r); rt.anchoredPosition = p; });
    }

    void Update()
    {
        foreach (var d in tweens.ToArray())
            if (d.Step(Time.deltaTime)) tweens.Remove(d);
    }
}
