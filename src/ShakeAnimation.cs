/*
 * Gives a TrunkAnimation Play and Stop calls that start and end its shake using the component's
 * own range and rate fields.
 */
using UnityEngine;

/// <summary>
/// Shake动画效果
/// </summary>
[SLua.CustomLuaClass]
public class ShakeAnimation : TrunkAnimation
{
    public float shakeRange = 0.03f;        //抖动范围
    public float shakeRate = 1;             //抖动频率

    public void Play()
    {
        PlayShake(shakeRange, shakeRate);
    }

    public void Stop()
    {
        StopShake();
    }
}
