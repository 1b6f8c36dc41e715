/*
 * Gives Lua a single MonoBehaviour that forwards each call to a static method of one Java class
 * through AndroidDevTools.CallJavaStatic. The shared instance is looked up through
 * SingtonMng.GetMono, and SingtonInit names the hosting GameObject after the receiver string.
 * Methods that return values use the generic CallJavaStatic overload, which converts the Java
 * result to the requested C# type. The others are fire-and-forget calls that pass their string
 * arguments in order.
 */
using UnityEngine;

[SLua.CustomLuaClass]
public class IxveViaSDK : MonoBehaviour, ISington
{
    /// <summary>
    /// Every bridge call targets this class name, so changing it redirects all methods at once.
    /// </summary>
    private static string java_class = "com.ixvevia.ane.NAPI";
    private static string receiver = "IxveViaSDK";

    public void SingtonInit()
    {
        // After this runs, the GameObject carries the receiver value as its name, so lookups by
        // that name find this object.
        gameObject.name = receiver;
    }

    public static IxveViaSDK instance
    {
        get
        {
            // Creation and lifetime of the instance are left to SingtonMng; this getter only
            // fetches it.
            return SingtonMng.GetMono<IxveViaSDK>();
        }
    }

    public void FullScreenRequest()
    {
        AndroidDevTools.CallJavaStatic(java_class, "FullScreenRequest");
    }

    public void JumpToApp(string androiduri, string iosuri, string weburl)
    {
        AndroidDevTools.CallJavaStatic(java_class, "jumpToApp", androiduri, weburl);
    }
    public void CopyTextToClipboard(string text)
    {
        AndroidDevTools.CallJavaStatic(java_class, "copyTextToClipboard", text);
    }

    public void RestartApplication()
    {
        AndroidDevTools.CallJavaStatic(java_class, "restartApplication");
    }

    private string GetSimOperatorName()
    {
        // Each private getter returns the Java method's result converted to the generic type
        // argument.
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getSimOperatorName");
    }

    private int GetDiskFreeSizeMB()
    {
        return AndroidDevTools.CallJavaStatic<int>(java_class, "getDiskFreeSizeMB");
    }

    private string GetSerial()
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getSerial");
    }

    private string GetDeviceId(string channel)
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getDeviceId", channel);
    }

    private string GetAndroidId()
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getAndroidId");
    }

    private string GetLanguage()
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getLanguage");
    }
    private string GetLocale()
    {
        // The Java method called here is getCountry, so the value returned is whatever that method
        // reports.
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getCountry");
    }

    private string GetImei()
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getImei");
    }

    private string GetMacAddress()
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getMacAddress");
    }

    public void CheckPermission(string permission, string failText)
    {
        // Both the permission and the failure text go to Java, which decides what happens when the
        // check fails.
        AndroidDevTools.CallJavaStatic(java_class, "checkPermission", permission, failText);
    }

    public string GetCachePath()
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getCachePath");
    }

    public bool InstallAPK(string path)
    {
        Debug.Log("Start Install APK" + path);
        // The path is logged before the call, so it appears in the log even if installation then
        // fails.
        return AndroidDevTools.CallJavaStatic<bool>(java_class, "installApp", path);
    }

    public string GetMetaDataValue(string key)
    {
        // The key is passed unchanged to the Java metadata lookup, and its string result is
        // returned as is.
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getMetaDataValue", key);
    }

    public void JoinQQGroup(string groupUin, string key)
    {
        // 参数列表其实是groupUIN， groupUIN和群号其实是不同的
        // 我们服务器下发的是key，字符串形式的key
        AndroidDevTools.CallJavaStatic<bool>(java_class, "joinQQGroup", key);
    }

    public string GetOSVersion()
    {
        return AndroidDevTools.CallJavaStatic<string>(java_class, "getOSVersion");
    }

    public void ShareImageWithSystem(string path, string title)
    {
        // Path and title are passed in that order and must match the Java method's parameter
        // order.
        AndroidDevTools.CallJavaStatic(java_class, "shareImageWithSystem", path, title);
    }
}
