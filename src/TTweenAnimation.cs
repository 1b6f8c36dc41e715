/*
 * Base tween built on FrameAnimation. The cursor counts seconds, with fps 1 and length equal to
 * delay plus duration. The part after the delay is mapped to 0..1, passed through animationCurve,
 * and applied by subclasses in TweenPlayInterval. mClock holds the live direction, copied from
 * isClock at each play and flipped by ping-pong. At an end the tween turns around for PingPong,
 * wraps when looping or while repeats remain, or otherwise draws the end value, stops and raises
 * finishedCallBack.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public abstract class TTweenAnimation : FrameAnimation
{
    public enum TweenPlayType
    {
        Normal = 0,
        PingPong = 1,
    }
    //延迟播放
    public float delay = 0.0f;
    public AnimationCurve animationCurve =
        new AnimationCurve(new Keyframe(0f, 0f, 0f, 1.7f), new Keyframe(1f, 1f, 0.3f, 0f));

    public float duration = 1;
    /// <summary>
    /// On enable, the cursor is set to this value and the curve is read at it directly, without the
    /// delay and duration scaling that PlayInterval applies.
    /// </summary>
    public float startValue = -1;
    public TweenPlayType tweenType = TweenPlayType.Normal;

    private bool isPingPong = false;

    //是否倒数计时
    protected bool mClock = true;

    public override void OnDestroy()
    {
        base.OnDestroy();
        animationCurve = null;
    }

    public override void Stop(int frame)
    {
        base.Stop(frame);
    }
    /// <summary>
    /// Runs at every Play, resetting the ping-pong state and direction; subclasses extend it for
    /// per-play setup.
    /// </summary>
    protected virtual void TweenLoadFrame()
    {
        fps = 1;
        length = duration + delay;
        isPingPong = false;
        mClock = isClock;
    }

    public override void OnEnable() 
    {
        base.OnEnable();
        if (startValue >= 0)
        {
            fframe = startValue;
            var offset=animationCurve.Evaluate(fframe);
            TweenPlayInterval(offset);
        }
    } 	

    /// <summary>
    /// Backward play starts from the end whatever frame is given. PlayInterval draws nothing during
    /// a delay, so the start value is drawn here instead: the curve at 0, or at 1 when backward.
    /// </summary>
    public override void Play(float frame)
	{
        TweenLoadFrame();
        if (!isClock)
        {
            fframe = length;
        }
        else
        {
            fframe = frame;
        }
        PlayInterval();
        _isPlaying=true;
        if (delay > 0)
        {
            if (mClock)
            {
                var offset = animationCurve.Evaluate(0);
                TweenPlayInterval(offset);
            }else
            {
                var offset = animationCurve.Evaluate(1);
                TweenPlayInterval(offset);
            }
        }
	}

    protected override void PlayInterval()
    {
        // For example, with delay 0.5 and duration 1, a forward cursor at 1.0 gives curve(0.5).
        // Backward, the delay sits at the top of the cursor range, and the curve is read at
        // fframe/duration.
        if (mClock && fframe >= delay)
        {
            var offset=animationCurve.Evaluate((fframe - delay) / duration);
            TweenPlayInterval(offset);
        }else if(!mClock && length - fframe >= delay)
        {
            var offset=animationCurve.Evaluate(fframe / duration);
            TweenPlayInterval(offset);
        }
    }

    protected override void OnUpdate( float deltaTime ) 
	{
		if(!_isPlaying)
			return;
        
        if (fframe >= length  && mClock)
        {
            // PingPong turns once. With isLoop set, isPingPong stays false, so the tween turns at
            // every end.
            if (tweenType == TweenPlayType.PingPong && !isPingPong)
            {
                fframe = length;
                mClock = !mClock;
                if (!isLoop)
                {
                    isPingPong = true;
                }
            }
            else if(isLoop || repeatCout>0)
            {
				fframe-=length;
                if (!isLoop)
                {
                    repeatCout--;
                }
            }

            else
            {
				// The cursor snaps to the end so the last draw uses the curve at exactly 1.
				fframe = length;
                PlayInterval();
                _isPlaying = false;
                if (finishedCallBack != null)
                {
                    finishedCallBack(this);
                }
                return;
            }
        }
        else if (fframe <= 0 && !mClock)
        {
            if (tweenType == TweenPlayType.PingPong && !isPingPong)
            {
				fframe = 0;
                mClock = !mClock;
                if (!isLoop)
                {
                    isPingPong = true;
                }
            }
            else if(isLoop || repeatCout>0)
            {
					fframe+=length;

	                if (!isLoop)
	                {
	                    repeatCout--;
	                }
            }
            else
            {
				fframe = 0;
				PlayInterval();
				_isPlaying = false;
                if (finishedCallBack != null)
                {
                    finishedCallBack(this);
                }
                return;
            }
        }

        // Unlike FrameAnimation, this callback fires on every update.
        if (intervalCallBack != null)
        {
            intervalCallBack(this);
        }
        PlayInterval();
		if(mClock)
			fframe+=fps*deltaTime;
		else
			fframe-=fps*deltaTime;

    }

    protected virtual void TweenPlayInterval(float value)
    {

    }
}
