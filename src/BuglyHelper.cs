using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class BuglyHelper
{
    public const string BuglyAppIDForiOS = "YOUR_IOS_APP_ID";
    public const string BuglyAppIDForAndroid = "YOUR_ANDROID_APP_ID";

    [DoNotToLua]
    public static void Init()
    {
        BuglyAgent.ConfigDebugMode(false);
        BuglyAgent.ConfigDefault(AppConfig.GetChannel(), AppConfig.instance.version, (string)NativeExtension.TryCall("GetDeviceId"), 0);
#if UNITY_IOS
        BuglyAgent.InitWithAppId(GetBuglyAppIDForiOS());
#else
        BuglyAgent.InitWithAppId(GetBuglyAppIDForAndroid());
#endif

        BuglyAgent.SetLogCallbackExtrasHandler(new Func<Dictionary<string, string>>(MyLogCallbackExtrasHandler));
        BuglyAgent.PrintLog(LogSeverity.LogInfo, "Init the bugly sdk");
        // Empties only the managed copy; pairs already forwarded to Android by SetExtra stay
        // there.
        extras.Clear();
        BuglyAgent.SetAppChannel(AppConfig.GetChannel());
    }

    private static string GetBuglyAppIDForAndroid()
    {
        // A null result means no native value, so the built-in default is used.
        object appId = NativeExtension.instance.TryCallNative("GetMetaDataValue", "BUGLY_APPID");
        if (appId != null)
        {
            Debug.Log("bugly id" + appId);
            return (string)appId;
        }

        return BuglyAppIDForAndroid;
    }

    private static string GetBuglyAppIDForiOS()
    {
        object appId = NativeExtension.instance.TryCallNative("GetPlistValue", "BUGLY_APPID");
        if (appId != null)
        {
            Debug.Log("bugly id" + appId);
            return (string)appId;
        }

        return BuglyAppIDForiOS;
    }

    private static Dictionary<string, string> extras = new Dictionary<string, string>();

    public static void SetExtra(string key, string value)
    {
        // Indexer assignment overwrites a repeated key instead of throwing.
        extras[key] = value;
        using (AndroidJavaClass agent = new AndroidJavaClass("com.peldavex.warx.GameApplication"))
        {
            agent.CallStatic("addBuglyExtra", key, value);
        }
    }

    [DoNotToLua]
    private static Dictionary<string, string> MyLogCallbackExtrasHandler()
    {
        // Returns the live dictionary, so later SetExtra calls appear in subsequent log extras.
        return extras;
    }
}
