/*
 * Routes calls that Lua names by string to static methods of one Java class through
 * AndroidDevTools. The static helpers TryCall, GetValue and IsFunc all go through instance, which
 * lazily creates a persistent GameObject carrying NativeExtensionPlugin. Dispatch therefore tries
 * the plugin's overrides first, then this class, then NativeExtensionBase. Each wrapper maps one
 * name to one Java static method and hands its result back as a boxed object. Movie playback
 * pauses audio and resumes it from a Java listener, whose work is queued for Update.
 */
using System;
using SLua;
using UnityEngine;


[CustomLuaClass]
public class NativeExtension : NativeExtensionBase
{
    protected static NativeExtension _instance;
    /// <summary>
    /// Fully qualified name of the Java class that every CallJavaStatic in this class targets, so
    /// changing it redirects all of them.
    /// </summary>
    private        string            clz_JavaClazz = "com.ixvevia.ane.NAPI";


    public static NativeExtension instance
    {
        get
        {
            // The first access builds a GameObject that survives scene loads and adds the plugin
            // subclass to it; later accesses reuse that component. Without DontDestroyOnLoad a
            // scene change would destroy it, and the next access would build a new one.
            if (_instance == null)
            {
                var go = new GameObject("Receiver");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<NativeExtensionPlugin>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// The call resolves to the plugin's override first: "Login" is handled there, while
    /// "PlayMovie" falls through to this class.
    /// </summary>
    public static object TryCall(string method, params object[] args)
    {
        return instance.TryCallNative(method, args);
    }

    public static object GetValue(string name)
    {
        return instance.GetValueNative(name);
    }

    public static bool IsFunc(string funcName)
    {
        return instance.isFuncNative(funcName);
    }

    /**
     * Lua调用原生方法统一接口
     */
    public override object TryCallNative(string method, params object[] args)
    {
        // Each case casts args by position, so a missing argument throws IndexOutOfRangeException
        // and a mistyped one throws InvalidCastException. Cases that break return null below, and
        // value cases return their result boxed.
        switch (method)
        {
            case "PlayMovie":
                PlayMovie((string) args[0], (bool) args[1], (bool) args[2]);
                break;
            case "CopyTextToClipboard":
                CopyTextToClipboard((string) args[0]);
                break;
            case "GetTextFromClipboard":
                return GetTextFromClipboard();
            case "JumpToApp":
                JumpToApp((string) args[0], (string) args[1], (string) args[2]);
                break;
            case "RestartApplication":
                RestartApplication();
                break;
            case "GetSimOperatorName":
                return GetSimOperatorName();
            case "GetDiskFreeSizeMB":
                return GetDiskFreeSizeMB();
            case "GetDeviceId":
                // Always passes the same fixed channel literal; no argument from Lua is used.
                return GetDeviceId("cb3");
            case "GetImei":
                return GetImei();
            case "GetOAID":
                return GetOAID();
            case "GetMacAddress":
                return GetMacAddress();
            case "IsExistObb":
                return IsExistObb();
            case "GetLanguage":
                return GetLanguage();
            case "GetLocale":
                return GetLocale();
            case "IsMoviePlaying":
                return IsMoviePlaying();
            case "CheckPermission":
                CheckPermission((string) args[0], (string) args[1]);
                break;
            case "GetMetaDataValue":
                return GetMetaDataValue((string) args[0]);
            case "JoinQQGroup":
                JoinQQGroup((string) args[0], (string) args[1]);
                break;
            case "HasNotch":
                return HasNotch();
            case "ReportGEvent":
                ReportGEvent((string) args[0], (string) args[1]);
                break;
            case "GetAndroidId":
                return GetAndroidId();
            case "GetOSVersion":
                return GetOSVersion();
            case "InstallAPK":
                return InstallAPK((string) args[0]);
            case "GetCachePath":
                return GetCachePath();
            case "ShareImageWithSystem":
                ShareImageWithSystem((string) args[0], (string) args[1]);
                break;
            default:
                // Unlisted names reach the base, which handles only GetMacByNetworkInterface and
                // otherwise returns null.
                return base.TryCallNative(method, args);
        }

        return null;
    }

    private void PlayMovieFinish(string message)
    {
        Debug.Log("PlayMovieFinish");
        AudioListener.pause = false;
    }


    private void PlayMovie(string fileName, bool canSkip, bool isPause = false)
    {
        // Audio is paused before the Java call so it stays silent during playback. The listener
        // ignores its data and queues the resume through addCallbackFunc, so AudioListener is
        // changed in Update.
        AudioListener.pause = true;
        AndroidDevTools.CallJavaStatic(clz_JavaClazz, "playMovie", fileName, canSkip,
            new EventListener(data => {
                addCallbackFunc(() =>
                {
                    Debug.Log("PlayMovieFinish");
                    AudioListener.pause = false;
                });
            }));
    }


    private void CopyTextToClipboard(string text)
    {
        AndroidDevTools.CallJavaStatic(clz_JavaClazz, "copyTextToClipboard", text);
    }

    private string GetTextFromClipboard()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getTextFromClipboard");
    }


    private void JumpToApp(string androiduri, string iosuri, string weburl)
    {
        AndroidDevTools.CallJavaStatic(clz_JavaClazz, "jumpToApp", androiduri, weburl);
    }


    private void RestartApplication()
    {
        AndroidDevTools.CallJavaStatic(clz_JavaClazz, "restartApplication");
    }


    private string GetSimOperatorName()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getSimOperatorName");
    }


    private int GetDiskFreeSizeMB()
    {
        return AndroidDevTools.CallJavaStatic<int>(clz_JavaClazz, "getDiskFreeSizeMB");
    }

    private string GetSerial()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getSerial");
    }

    private string GetOAID()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getOAID");
    }

    private string GetDeviceId(string channel)
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getDeviceId", channel);
    }

    private string GetAndroidId()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getAndroidId");
    }

    private string GetLanguage()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getLanguage");
    }

    private string GetLocale()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getCountry");
    }

    private string GetImei()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getImei");
    }

    private string GetOSVersion()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getOSVersion");
    }

    private string GetMacAddress()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getMacAddress");
    }

    private bool IsExistObb()
    {
        return AndroidDevTools.CallJavaStatic<bool>(clz_JavaClazz, "isExistObb");
    }

    private bool IsMoviePlaying()
    {
        return AndroidDevTools.CallJavaStatic<bool>(clz_JavaClazz, "isMoviePlaying");
    }

    private void CheckPermission(string permission, string failText)
    {
        AndroidDevTools.CallJavaStatic(clz_JavaClazz, "checkPermission", permission, failText);
    }

    private string GetMetaDataValue(string key)
    {
        // Looks up a value by key on the Java side and hands it back to Lua as a string.
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getMetaDataValue", key);
    }

    private void JoinQQGroup(string groupUin, string key)
    {
        AndroidDevTools.CallJavaStatic<bool>(clz_JavaClazz, "joinQQGroup", key);
    }

    private bool HasNotch()
    {
        return AndroidDevTools.CallJavaStatic<bool>(clz_JavaClazz, "hasNotch");
    }

    private void ReportGEvent(string key, string info)
    {
        AndroidDevTools.CallJavaStatic(clz_JavaClazz, "reportGEvent", key, info);
    }

    private bool InstallAPK(string path)
    {
        // The log line comes before the Java call, so the path is recorded even if the call
        // throws; the boolean result comes from the Java method.
        Debug.Log("Start Install APK" + path);
        return AndroidDevTools.CallJavaStatic<bool>(clz_JavaClazz, "installApp", path);
    }

    private string GetCachePath()
    {
        return AndroidDevTools.CallJavaStatic<string>(clz_JavaClazz, "getCachePath");
    }

    private void ShareImageWithSystem(string path, string title)
    {
        AndroidDevTools.CallJavaStatic(clz_JavaClazz, "shareImageWithSystem", path, title);
    }

    /* Native event listener */
    protected class EventListener : AndroidJavaProxy
    {
        private readonly Action<string> listener;

        /// <summary>
        /// The base constructor names the Java interface this proxy implements, and the Java side
        /// must expect exactly that interface.
        /// </summary>
        public EventListener(Action<string> pCallback) : base("com.peldavex.warx.fun.EventListener")
        {
            listener = pCallback;
        }

        /// <summary>
        /// AndroidJavaProxy dispatches Java interface calls by method name, so this method must
        /// stay named callback to be reached.
        /// </summary>
        public void callback(string data)
        {
            listener(data);
        }
    }
}
