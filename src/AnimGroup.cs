/*
 * Drives a set of tween animations as one: each call loops over the anims array and forwards play
 * direction, stop frame, delay or duration to every entry, and does nothing when the array is
 * unset.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class AnimGroup : MonoBehaviour
{
    public TTweenAnimation[] anims;

    /// <summary>
    /// 普通播放
    /// </summary>
    public void Play()
    {
        if (anims != null)
        {
            for (int i = 0; i < anims.Length; ++i)
            {
                // Play sets isClock to true and Revert sets it to false. Both restart from frame
                // 0, so the flag alone chooses the direction.
                anims[i].isClock = true;
                anims[i].Play(0);
            }
        }
    }

    /// <summary>
    /// 倒放
    /// </summary>
    public void Revert()
    {
        if (anims != null)
        {
            for (int i = 0; i < anims.Length; ++i)
            {
                anims[i].isClock = false;
                anims[i].Play(0);
            }
        }
    }

    /// <summary>
    /// 停止（并且不复位）
    /// fframe 结束时转到哪一帧
    /// </summary>
    public void Stop(int fframe = 1)
    {
        if (anims != null)
        {
            for (int i = 0; i < anims.Length; ++i)
            {
                // fframe is passed unchanged to every entry, and callers that omit it get 1.
                anims[i].Stop(fframe);
            }
        }
    }

    public void SetDelay(float delay)
    {
        if (anims != null)
        {
            for (int i = 0; i < anims.Length; ++i)
            {
                anims[i].delay = delay;
            }
        }
    }

    public void SetDuration(float duration)
    {
        if (anims != null)
        {
            for (int i = 0; i < anims.Length; ++i)
            {
                anims[i].duration = duration;
            }
        }
    }
}
