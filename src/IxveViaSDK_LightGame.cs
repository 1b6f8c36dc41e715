#if !UNITY_ANDROID || UNITY_EDITOR
#pragma warning disable 0067
#endif

using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections;
using SLua;
using ByteDance.Union;

[CustomLuaClass]
public class IxveViaSDK_LightGame : MonoBehaviour, ISington
{
    public Action<String> onAntiAddictionInfoCallBack;
    public Action<String> onRealNameVerifiedCallBack;
    public Action<String> onGetDeviceRealNameVerifiedInfoCallBack;

    public String cacheAntiInfo;

    static string receiver = "SDK_LightGame";

    public static IxveViaSDK_LightGame instance
    {
        get { return SingtonMng.GetMono<IxveViaSDK_LightGame>(); }
    }

    public void SingtonInit()
    {
        gameObject.name = receiver;
    }

    public string iosRegisterInfo = "";
    public void OnRegisterInfo(string info)
    {
        iosRegisterInfo = info;
        Debug.Log("OnRegisterInfo " + info);
    }

    public void OnAntiAddictionInfo(string info)
    {
        cacheAntiInfo = info;
        Debug.Log("OnAntiAddictionInfo " + info);
        if (onAntiAddictionInfoCallBack != null)
        {
            onAntiAddictionInfoCallBack(info);
        }
    }

    public void RealNameVerified(Action<String> callback) 
    {
        onRealNameVerifiedCallBack = callback;
        LightGameSDK.RealNameVerified(new LGRealNameVerifiedCallback());
    }
    public void GetDeviceRealNameVerifiedInfo(Action<String> callback) 
    {
        onGetDeviceRealNameVerifiedInfoCallBack = callback;
        LightGameSDK.GetDeviceRealNameVerifiedInfo(new LGDeviceRealNameVerifiedInfoCallback());
    }
    public void Init()
    {
        String appid = IxveViaSDK.instance.GetMetaDataValue("melravan_appid");
        String channel = IxveViaSDK.instance.GetMetaDataValue("melravan_channel");
        String appname = IxveViaSDK.instance.GetMetaDataValue("melravan_appname");
        bool debug = false;
        LightGameSDK.Init(new LightGameConfig.Builder().
            AppID(appid).
            AppName(appname).
            Channel(channel).
            Debug(debug).
            LoginMode(LightGameConfig.LoginMode.NORMAL).
            Build());

        LightGameSDK.SetAntiAddictionGlobalCallback(new LGAntiAddiGlobalCallback());
    }
    public string GetAntiAddInfo()
    {
        return cacheAntiInfo;
    }
    public string GetAppLogDeviceID()
    {
        return LGLogManager.GetDid();
    }
    public string GetABTestVersion()
    {
        return LGLogManager.GetAbConfigVersion();
    }
    public string GetABTest(string key, string defaultValue)
    {
        return LGLogManager.GetAbConfig(key, defaultValue);
    }
    public void LoadAwardVideo(String id, String pid, String rewardName, int rewardAmount, String extra,
            Action<IxveViaSDK_LightGame_RewardVideoNative> callback, Action<string, int> error)
    {
        LGAdManager adManager = LightGameSDK.GetADManager();
        LGRewardVideoAdDTO ad = new LGRewardVideoAdDTO();
        ad.SetCodeID(id);//激励位ID
        ad.SetUserID(pid); //游戏中玩家唯一ID准备，用作服务器回调，来奖励对应的玩家
        ad.SetRewardName(rewardName);//对应后台奖励项的名字，如里程数
        ad.SetRewardAmount(rewardAmount);//对应后台奖励项的数量，如100里程
        ad.SetExtra(extra); //扩展参数，profitType由服务器回调 query数据返回
        ad.SetExpectedImageSize(new LGBaseConfigAdDTO.ExpectedImageSize(1080, 1920));
        ad.SetVideoPlayOrientation(LGBaseConfigAdDTO.ORIENTATION_VERTICAL);
        adManager.LoadRewardVideoAd(ad, new RewardVideoAdListener(callback, error));
    }
    /// <summary>
    ///发送埋点数据 
    /// </summary>
    public void Report(string json)
    {
        Debug.LogWarning("Melravan Report " + json);
        Hashtable hash = (Hashtable)MiniJSON.jsonDecode(json);
        string cmd = (string)hash["cmd"];
        if("register" == cmd)
        {
            LGGameReportHelper.OnEventRegister((string)hash["register_type"], true);
        }
        else if("login" == cmd)
        {
            LGGameReportHelper.OnEventLogin((string)hash["register_type"], true);
        }
        else if("purchase" == cmd)
        {
            double itemAmount = (double)hash["item_amount"];
            double price = (double)hash["price"];
            LGGameReportHelper.OnEventPurchase((string)hash["item_type"], (string)hash["item_name"], (string)hash["item_id"], (int)itemAmount, (string)hash["pay_channel"], "$", true, (int)price);
        }
        else
        {
            hash.Remove("cmd");
            LGLogManager.OnEventV3(cmd, MiniJSON.jsonEncode(hash));
        }
    }
    public void Login(Action<string> callback)
    {
        LightGameSDK.NormalLogin(new LoginCallback(callback));
    }
    private sealed class LoginCallback : ILGLoginCallback
    {
        Action<string> login_callback;

        public LoginCallback(Action<string> callback)
        {
            this.login_callback = callback;
        }

        public void OnFail(LGSDKBaseResult result)
        {
            if(login_callback != null)
            {
                UnityDispatcher.PostTask(() => {
                    Hashtable hash = new Hashtable();
                    hash.Add("code", -1);
                    hash.Add("msg", result.ErrMsg);
                    login_callback(MiniJSON.jsonEncode(hash));
                });
            }
            Debug.Log("login OnFail:" + result.Errno + ",errmsg:" + result.ErrMsg);
        }

        public void OnSuc(LGUser user)
        {
            Debug.Log("login onSuc:" + user.NickName + "," + user.OpenID + "," + user.Avatar + "," + user.Mobile + "," + user.LoginType + "," + user.IsLogin+ "," + user.isRealNameVerified+ "," + user.isAdult);
            if(login_callback != null)
            {
                UnityDispatcher.PostTask(() => {
                    Hashtable hash = new Hashtable();
                    hash.Add("code", 0);
                    hash.Add("NickName", user.NickName);
                    hash.Add("Token", user.Token);
                    hash.Add("OpenID", user.OpenID);
                    hash.Add("Avatar", user.Avatar);
                    hash.Add("Mobile", user.Mobile);
                    hash.Add("LoginType", user.LoginType);
                    hash.Add("IsLogin", user.IsLogin);
                    hash.Add("isRealNameVerified", user.isRealNameVerified);
                    hash.Add("isAdult", user.isAdult);
                    login_callback(MiniJSON.jsonEncode(hash));
                });
            }
        }
    }

    private sealed class LGAntiAddiGlobalCallback : ILGAntiAddictionGlobalCallback
    {
        public void onTriggerAntiAddiction(LGAntiAddictionGlobalResult result)
        {
            Debug.Log("是否关闭应用：" + result.ExitApp + ",errno:" + result.Errno + ",errmsg:" + result.ErrMsg);
            // Cached even with no Lua callback yet, so a later GetAntiAddInfo still has it.
            Hashtable hash = new Hashtable();
            hash.Add("errono", result.Errno);
            hash.Add("errmsg", result.ErrMsg);
            hash.Add("exit", result.ExitApp ? "1" : "0");
            IxveViaSDK_LightGame.instance.cacheAntiInfo = MiniJSON.jsonEncode(hash);
            if (IxveViaSDK_LightGame.instance.onAntiAddictionInfoCallBack != null) 
            {
                IxveViaSDK_LightGame.instance.onAntiAddictionInfoCallBack(IxveViaSDK_LightGame.instance.cacheAntiInfo);
            }
        }
    }


    private sealed class LGRealNameVerifiedCallback : ILGRealNameVerifiedCallback 
    {
        public void OnFail(LGSDKBaseResult result) 
        {
            if (IxveViaSDK_LightGame.instance.onRealNameVerifiedCallBack != null) 
            {
                Hashtable hash = new Hashtable();
                hash.Add("code", result.Errno);
                hash.Add("msg", result.ErrMsg);
                IxveViaSDK_LightGame.instance.onRealNameVerifiedCallBack(MiniJSON.jsonEncode(hash));
            }
        }
        public void OnSuc(bool isAdult) 
        {
            if (IxveViaSDK_LightGame.instance.onRealNameVerifiedCallBack != null) 
            {
                Hashtable hash = new Hashtable();
                hash.Add("code", 0);
                hash.Add("isAdult", isAdult ? "1" : "0");
                IxveViaSDK_LightGame.instance.onRealNameVerifiedCallBack(MiniJSON.jsonEncode(hash));
            }
        }
    }
    private sealed class LGDeviceRealNameVerifiedInfoCallback : ILGDeviceRealNameVerifiedInfoCallback 
    {
        public void OnFail(LGSDKBaseResult result) 
        {
            if (IxveViaSDK_LightGame.instance.onGetDeviceRealNameVerifiedInfoCallBack != null) 
            {
                Hashtable hash = new Hashtable();
                hash.Add("code", result.Errno);
                hash.Add("msg", result.ErrMsg);
                IxveViaSDK_LightGame.instance.onGetDeviceRealNameVerifiedInfoCallBack(MiniJSON.jsonEncode(hash));
            }
        }
        public void OnSuc(bool isRealNameVerified, bool isAdult) 
        {
            if (IxveViaSDK_LightGame.instance.onGetDeviceRealNameVerifiedInfoCallBack != null) 
            {
                Hashtable hash = new Hashtable();
                hash.Add("code", 0);
                hash.Add("isAdult", isAdult ? "1" : "0");
                hash.Add("isRealNameVerified", isRealNameVerified ? "1" : "0");
                IxveViaSDK_LightGame.instance.onGetDeviceRealNameVerifiedInfoCallBack(MiniJSON.jsonEncode(hash));
            }
        }
    }

    private ByteDance.Union.LightGameSDK LGSDK;
    public ByteDance.Union.LightGameSDK LightGameSDK
    {
        get
        {
            if (LGSDK == null)
            {
                LGSDK = new ByteDance.Union.LightGameSDK();
            }
            return LGSDK;
        }
        set
        {
            LGSDK = value;
        }
    }
}
