/*
 * Wraps the SDK's reward-video ad flow for Lua. RewardVideoAdListener receives a load result and
 * passes the caller a new IxveViaSDK_LightGame_RewardVideoNative holding the loaded ad, or passes
 * error the message and code. Play on that wrapper attaches a RewardAdInteractionListener, which
 * turns SDK ad events into short strings sent to one callback.
 */
using ByteDance.Union;
using SLua;
using System;
using UnityEngine;

[CustomLuaClass]
public class IxveViaSDK_LightGame_RewardVideoNative
{
    public LGRewardVideoAd ad;
    private RewardAdInteractionListener adlistener;
    /// <summary>
    /// Needs ad to have been set by the load listener; on a wrapper made without it this throws a
    /// NullReferenceException.
    /// </summary>
    public void Dispose()
    {
        ad.Dispose();
    }
    public void Play(Action<String> callback, string scene)
    {
        // The listener is stored in adlistener, so the wrapper keeps a reference to it while the
        // ad shows; scene is passed as the custom scene name.
        adlistener = new RewardAdInteractionListener(callback);
        ad.SetInteractionCallback(adlistener, false);
        ad.ShowRewardAdWithScene(ByteDance.Union.LGBURitSceneType.BURitSceneType_custom, scene);
    }
}
internal class RewardVideoAdListener : ILGRewardVideoAdCallback
{

    private Action<IxveViaSDK_LightGame_RewardVideoNative> callback;
    private Action<string, int> error;
    /// <summary>
    /// Each load creates a fresh wrapper; this field holds the latest.
    /// </summary>
    private IxveViaSDK_LightGame_RewardVideoNative slot;
    public RewardVideoAdListener(Action<IxveViaSDK_LightGame_RewardVideoNative> callback, Action<string, int> error)
    {
        this.callback = callback;
        this.error = error;
    }
    public void OnError(int code, string message)
    {
        Debug.LogError(Time.frameCount + "OnRewardError: " + message);
        if (error != null) error(message, code);
    }
    public void OnRewardVideoAdLoad(System.Object ad)
    {
        Debug.Log(Time.frameCount + "OnRewardVideoAdLoad");

        // The SDK object must be an LGRewardVideoAd, otherwise the cast throws before callback
        // runs.
        var rewardVideoAd = (LGRewardVideoAd)ad;
        slot = new IxveViaSDK_LightGame_RewardVideoNative();
        slot.ad = rewardVideoAd;
        if (callback != null) callback(slot);

    }
}

/// <summary>
/// Sends OnViewRenderSucc, OnViewRenderFail, OnShow, Click, Close, Complete, Error, RewardVerify or
/// Skip; OnRewardVerifyFail sends nothing, and render-failure codes and messages are not passed on.
/// </summary>
internal class RewardAdInteractionListener : ILGRewardAdInteractionCallback
{
    private Action<string> callback;
    public RewardAdInteractionListener(Action<string> callback)
    {
        this.callback = callback;
    }

    public void OnViewRenderSucc()
    {
        if (callback != null) callback("OnViewRenderSucc");
        Debug.Log("OnViewRenderSucc");
    }

    public void OnViewRenderFail(int code, string message)
    {
        if (callback != null) callback("OnViewRenderFail");
        Debug.Log("OnViewRenderFail");
    }

    public void OnRewardVerifyFail()
    {

    }

    public void OnAdShow()
    {
        if (callback != null) callback("OnShow");
        Debug.Log("rewardVideoAd show");
    }

    public void OnAdVideoBarClick()
    {
        if (callback != null) callback("Click");
        Debug.Log("rewardVideoAd bar click");
    }

    public void OnAdClose()
    {
        if (callback != null) callback("Close");
        Debug.Log("rewardVideoAd close");
    }

    public void OnVideoComplete()
    {
        if (callback != null) callback("Complete");
        Debug.Log("rewardVideoAd complete");
    }

    public void OnVideoError()
    {
        if (callback != null) callback("Error");
        Debug.LogError("rewardVideoAd error");
    }

    public void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
    {
        // Sent only when the reward is verified; the amount and name only reach the log.
        if (rewardVerify && callback != null) callback("RewardVerify");
        Debug.Log("verify:" + rewardVerify + " amount:" + rewardAmount + " name:" + rewardName);
    }

    public void OnSkippedVideo()
    {
        if (callback != null) callback("Skip");
        Debug.Log("rewardVideoAd OnSkippedVideo");
    }
   
}
