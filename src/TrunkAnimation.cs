using System.Collections;
using UnityEngine;

/// <summary>
/// Base of every frame and tween animation: Update drives OnUpdate each frame on the clock that
/// AnimationTool's statics select, and the base OnUpdate runs the shake.
/// </summary>
public class TrunkAnimation : TweenAnimationMono
{
    public enum STOPACTION
    {
        RESET = 0,
    }

    public int repeatCout = 0;
    /// <summary>
    /// Plays whenever the object is enabled.
    /// </summary>
    public bool isAutoPlay = false;
    protected bool _isPlaying = false;
    /// <summary>
    /// The tween's progress (the curve value), kept for subclasses that apply it in Update.
    /// </summary>
    protected float _currentPercent = 0f;
    protected Vector3 tempVector;

    bool isShaking = false;
    float shakeRange;
    float shakeRate;
    float shakeTime;
    Vector3 restPosition;

    public virtual void Awake()
    {
    }

    public virtual void OnEnable()
    {
        if (isAutoPlay)
            Play();
    }

    public virtual void OnDestroy()
    {
    }

    public virtual void Play()
    {
        _isPlaying = true;
    }

    public virtual void Stop()
    {
        _isPlaying = false;
    }

    /// <summary>
    /// RESET puts the animation back at its start and stops it: Play shows the start (a tween's
    /// start value even inside its delay, where Stop's frame 0 draws nothing), Stop holds it there.
    /// </summary>
    public void Stop(STOPACTION action)
    {
        Play();
        Stop();
    }

    public IEnumerator YieldPlay()
    {
        Play();
        while (_isPlaying)
        {
            yield return null;
        }
    }

    /// <summary>
    /// AnimationTool's clock: nothing moves while isPaused; isRealTime ignores Time.timeScale;
    /// isFixedUnRealTime steps Time.fixedDeltaTime a frame; isAutoBite cuts a long frame to 0.1 s so a
    /// hitch doesn't skip the animation; timeScale scales them all.
    /// </summary>
    protected void Update()
    {
        if (AnimationTool.isPaused)
            return;
        float deltaTime = AnimationTool.isRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
        if (AnimationTool.isFixedUnRealTime)
            deltaTime = Time.fixedDeltaTime;
        if (AnimationTool.isAutoBite)
            deltaTime = Mathf.Min(deltaTime, 0.1f);
        OnUpdate(deltaTime * AnimationTool.timeScale);
    }

    /// <summary>
    /// Jumps the object to a new point within range of where it rested, rate * 30 times a second.
    /// </summary>
    public void PlayShake(float range, float rate)
    {
        if (!isShaking)
            restPosition = transform.localPosition;
        isShaking = true;
        shakeRange = range;
        shakeRate = rate;
        shakeTime = 0f;
    }

    public void StopShake()
    {
        if (isShaking)
            transform.localPosition = restPosition;
        isShaking = false;
    }

    protected virtual void OnUpdate(float deltaTime)
    {
        if (!isShaking)
            return;
        shakeTime += deltaTime * shakeRate * 30f;
        if (shakeTime < 1f)
            return;
        shakeTime = 0f;
        transform.localPosition = restPosition + new Vector3(Random.Range(-shakeRange, shakeRange), Random.Range(-shakeRange, shakeRange), 0f);
    }
}
