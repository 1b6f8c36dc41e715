/*
 * Plays frame-indexed animations. A float cursor moves by fps times deltaTime each update, forward
 * or backward, and subclasses draw the integer frame in PlayInterval. LoadFrame runs lazily the
 * first time the length is read and sets the frame count; ReloadFrame makes the next read load
 * again. At the end the cursor wraps when looping or while repeats remain. Otherwise it stops on
 * the last frame (the first when backward) and raises finishedCallBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SLua;
using System;

[CustomLuaClass]
public class FrameAnimation : TrunkAnimation
{
    [HideInInspector]
    public float fps = 30f;//播放速度
    [HideInInspector]
    public bool isClock = true;//是否顺时针
    [HideInInspector]
    public bool isLoop = false;
	[HideInInspector]
	public float fframe = 0f;//当前每帧的播放状态
    public System.Action<FrameAnimation> intervalCallBack;
    public System.Action<FrameAnimation> finishedCallBack;

	private float _length = 0;
	public float length
	{
        get
        {
            InitFrame();
            return _length;
        }
        set
        {
            _length = value;
        }
	}
    
    bool isLoadedFrames=false;
    bool isLoading = false;
    float prevIntFrame = 0f;

	public int currentFrame
	{
		get
		{
			return (int)(fframe);
		}
	}

	/// <summary>
	/// Forward, this is the frame after the current one, clamped to the last frame. Backward, it is
	/// the truncated cursor, clamped at 0.
	/// </summary>
	protected int GetNextIntFrame()
	{
		if(isClock)
		{
			int nextFrame = (int)(fframe)+1;
			int frameCount = (int)(length);
			if(nextFrame<frameCount)
				return nextFrame;
			return frameCount - 1;
		}
		else
		{
			int nextFrame = (int)(fframe);
			if(nextFrame>=0)
				return nextFrame;
			return 0;
		}
	}

    protected int GetFixedIntCurrentFrame()
	{
		if(isClock)
		{
			return currentFrame;
		}
		else
		{
			return Mathf.FloorToInt(fframe);
		}
	}
	
	public override void Play ()
	{
		Play(0);
	}

	public override void Stop ()
	{
		Stop(0);
	}

	public IEnumerator YieldPlay(int frame)
	{
		Play(frame);
		while(this._isPlaying)
		{
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// Backward play mirrors the start frame: with length 10, frame 2 becomes 7. Setting
	/// prevIntFrame one frame behind makes the first update fire intervalCallBack.
	/// </summary>
	public virtual void Play(float frame)
	{
		InitFrame();
		if(length<=0)
			return;
		if(!isClock)
		{
			frame = (length - frame - 1);
		}
		this._isPlaying = true;
		this.fframe = frame%length;
		this.prevIntFrame = this.fframe - 1f;
		PlayInterval();
	}

	public virtual void Stop(int frame)
	{
		this._isPlaying = false;
		this.fframe = (frame);
		ShowFrame(fframe);
	}

	public void ShowFrame(float frame)
    {
		InitFrame();
        this.fframe = frame;
        PlayInterval();
    }

    /// <summary>
    /// Both flags are set before LoadFrame runs, so reading length inside LoadFrame does not load
    /// again.
    /// </summary>
    void InitFrame()
    {
        if (!isLoadedFrames && !isLoading)
        {
            isLoading = true;
            isLoadedFrames = true;
            LoadFrame();
        }
        isLoading = false;
    }

    public void ReloadFrame()
    {
        isLoadedFrames = false;
        isLoading = false;
    }

    protected override void OnUpdate( float deltaTime ) 
	{
		if(!_isPlaying)
			return;
		if(fframe >=length&&isClock)
		{
			if(isLoop || repeatCout>0)
			{
				// Whole lengths are removed so that a large step still lands inside the range.
				// prevIntFrame moves with the cursor to keep their difference.
				while(fframe>=length)
				{
					fframe-=length;
				    prevIntFrame -= length;
				}
				if(!isLoop)
					repeatCout--;
			}else
			{
				// The last frame is drawn before the finish callback runs.
				Stop((int)length - 1);
			    if (finishedCallBack != null)
			    {
			        finishedCallBack(this);
			    }
				return;
			}


		}else if(fframe<0&&!isClock)
		{
			if(isLoop || repeatCout>0)
			{
				while(fframe<0)
				{
					fframe+=length;
				    prevIntFrame += length;
				}
				if(!isLoop)
					repeatCout--;
			}
			else
			{
				Stop(0);
			    if (finishedCallBack != null)
		        {
		            finishedCallBack(this);
		        }
				return;
			}	
		}
        // The callback fires only after the cursor has moved a whole frame or more since it last
        // fired.
        if (intervalCallBack != null && Mathf.Abs(fframe - prevIntFrame) >= 1f)
        {
            intervalCallBack(this);
            prevIntFrame = currentFrame;
        }
		PlayInterval();
		// The cursor advances after drawing, so each update draws the position reached by the
		// previous one.
		if(isClock)
			fframe+=fps*deltaTime;
		else
			fframe-=fps*deltaTime;

	}

    protected virtual void LoadFrame()
    { }

    protected virtual void PlayInterval()
	{

	}

	public override void OnDestroy ()
	{
        base.OnDestroy();
        intervalCallBack = null;
        finishedCallBack = null;
	}
}
