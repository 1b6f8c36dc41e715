// Stand-in for the ByteDance LightGame SDK core (ads, sign-in, payment, reports; not rebuilt): it answers at once through the callbacks it is given.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ByteDance.Union
{
    public class LightGameSDK
    {
        // The anti-addiction callback the game set; the host triggers it.
        public ILGAntiAddictionGlobalCallback antiAddictionCallback;

        public static void Init(LightGameConfig config) { }
        /// <summary>
        /// This always returns null, where the SDK hands back the running Android activity.
        /// </summary>
        public static AndroidJavaObject GetActivity() { return null; }
        public static AndroidJavaObject GetApplicationContext(AndroidJavaObject activity) { return null; }
        public static void RequestPermissionIfNecessary() { }

        public static string BuildSign(string a, string b, string c, string d, string e, string f, string g, long h, int i, string j, string k, string m)
        {
            return "";
        }

        public bool CheckSupDouYinShare() { return false; }
        public void DouYinShare(object dto, ILGDouYinShareCallback callback) { }
        public void RecordQuickShare(object dto, ILGQuickDouyinShareCallback callback, ILGDouyinShareVideoPreviewCallback preview) { }
        public void HighQualityVideoShare(ILGHighQualityDouyinShareCallback callback, ILGDouyinShareVideoPreviewCallback preview) { }
        public void ShowFloatWindow(int x, int y, string name) { }
        public void DismissFloatWindow(string name) { }
        public void DestoryFloatWindow(string name) { }
        public LGScreenRecordResult CheckSupScreenReocrd() { return new LGScreenRecordResult(); }
        public void ScreenRecordOperate(object dto, ILGScreenRecordCallback callback) { }
        public void AIEditorVideoShare(object dto, ILGAIVideoEditorShareCallback callback) { }
        public void SwitchAccount(ILGSwitchAccountCallback callback) { }
        public void VisitorBindAccount(ILGAccountBindCallback callback) { }
        public bool IsVisitor() { return false; }

        public void NormalLogin(ILGLoginCallback callback)
        {
            // Login succeeds at once, with one fixed user on every call, and never fails, where
            // the SDK's login waits on the player and may fail.
            callback.OnSuc(new LGUser { NickName = "Player", Token = "token", OpenID = "1", Avatar = "", Mobile = "", IsLogin = true, isRealNameVerified = true, isAdult = true });
        }

        public void SetAntiAddictionGlobalCallback(ILGAntiAddictionGlobalCallback callback) { antiAddictionCallback = callback; }
        public void RealNameVerified(ILGRealNameVerifiedCallback callback) { callback.OnSuc(true); }
        public void GetDeviceRealNameVerifiedInfo(ILGDeviceRealNameVerifiedInfoCallback callback) { callback.OnSuc(true, true); }
        /// <summary>
        /// Payment support is always refused with Errno -1, and Pay below fails the same way, so no
        /// purchase here completes, where the SDK's answer depends on the account and its payment
        /// setup.
        /// </summary>
        public void QueryPaySupport(long amount, ILGPaySupportCallback callback) { callback.OnFail(new LGSDKBaseResult { Errno = -1, ErrMsg = "no payment" }); }
        public void Pay(string order, ILGPayCallback callback) { callback.OnFail(new LGSDKBaseResult { Errno = -1, ErrMsg = "unpaid" }); }
        public LGAdManager GetADManager() { return new LGAdManager(); }
    }

    public class LightGameConfig
    {
        public enum LoginMode { NORMAL }

        /// <summary>
        /// Each setter ignores its value and Build gives an empty config, which Init also ignores,
        /// where the SDK's builder carries the app id, name and channel into initialisation.
        /// </summary>
        public class Builder
        {
            public Builder AppID(string appId) { return this; }
            public Builder AppName(string appName) { return this; }
            public Builder Channel(string channel) { return this; }
            public Builder Debug(bool debug) { return this; }
            public Builder LoginMode(LoginMode mode) { return this; }
            public LightGameConfig Build() { return new LightGameConfig(); }
        }
    }

    public class LGAdManager
    {
        // The ad DTO type is the game's own (src/ByteDance/Union), so it comes as object.
        public void LoadRewardVideoAd(object dto, ILGRewardVideoAdCallback callback) { callback.OnRewardVideoAdLoad(new LGRewardVideoAd()); }
    }

    public class LGRewardVideoAd
    {
        ILGRewardAdInteractionCallback callback;
        // Whether the SDK verifies the reward it reports; the host may say no.
        public static bool rewardVerify = true;

        public void SetInteractionCallback(ILGRewardAdInteractionCallback callback, bool again) { this.callback = callback; }
        public void Dispose() { }

        // The video plays to its end, earns its reward and closes.
        public void ShowRewardAdWithScene(LGBURitSceneType type, string scene)
        {
            callback.OnAdShow();
            callback.OnVideoComplete();
            callback.OnRewardVerify(rewardVerify, 0, "");
            callback.OnAdClose();
        }
    }

    public static class UnityDispatcher
    {
        // The stand-in answers on the caller's thread, so the task runs at once.
        public static void PostTask(Action task) { task(); }
    }

    public class LGLogManager
    {
        // The events the game reported, one line each, for the host to read.
        public static readonly List<string> events = new List<string>();

        internal static void Record(string name, params object[] args) { events.Add(name + "(" + string.Join(",", args) + ")"); }
        public static string GetDid() { return ""; }
        public static string GetAbConfigVersion() { return ""; }
        /// <summary>
        /// This always returns the default, as if no A/B setting existed, where the SDK returns the
        /// configured value for the key when there is one.
        /// </summary>
        public static string GetAbConfig(string key, string defaultValue) { return defaultValue; }
        public static void OnEventV3(string name, string json) { Record("OnEventV3", name, json); }
    }

    public class LGGameReportHelper
    {
        public static void OnEventRegister(string type, bool success) { LGLogManager.Record("OnEventRegister", type, success); }
        public static void OnEventLogin(string type, bool success) { LGLogManager.Record("OnEventLogin", type, success); }
        public static void OnEventPurchase(string type, string name, string id, int num, string channel, string currency, bool success, int amount) { LGLogManager.Record("OnEventPurchase", type, name, id, num, channel, currency, success, amount); }
        public static void OnEventAccessAccount(string type, bool success) { LGLogManager.Record("OnEventAccessAccount", type, success); }
        public static void OnEventQuest(string id, string type, string name, int no, bool success, string desc) { LGLogManager.Record("OnEventQuest", id, type, name, no, success, desc); }
        public static void OnEventUpdateLevel(int level) { LGLogManager.Record("OnEventUpdateLevel", level); }
        public static void OnEventCreateGameRole(string role) { LGLogManager.Record("OnEventCreateGameRole", role); }
        public static void OnEventCheckOut(string type, string name, string id, int num, bool virtualCurrency, string virtualType, string currency, bool success, int amount) { LGLogManager.Record("OnEventCheckOut", type, name, id, num, virtualCurrency, virtualType, currency, success, amount); }
        public static void OnEventAddToFavorite(string type, string name, string id, int num, bool success) { LGLogManager.Record("OnEventAddToFavorite", type, name, id, num, success); }
        public static void OnEventAccessPaymentChannel(string channel, bool success) { LGLogManager.Record("OnEventAccessPaymentChannel", channel, success); }
        public static void OnEventAddCart(string type, string name, string id, int num, bool success) { LGLogManager.Record("OnEventAddCart", type, name, id, num, success); }
        public static void OnEventViewContent(string type, string name, string id) { LGLogManager.Record("OnEventViewContent", type, name, id); }
    }
}
