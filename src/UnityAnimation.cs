/*
 * Passes a finish signal from any caller of FinishCallback on to finishedCallBack, if one is set.
 */
using UnityEngine;
using System;
using SLua;

[CustomLuaClass]
[ExecuteInEditMode]
public class UnityAnimation : MonoBehaviour
{
    public Action<UnityAnimation> finishedCallBack;

    public void FinishCallback()
    {
        if (finishedCallBack != null)
        {
            finishedCallBack(this);
        }
    }
}
