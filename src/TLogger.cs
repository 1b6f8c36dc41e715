using System.IO;

using Debug = UnityEngine.Debug;

[SLua.CustomLuaClass]
public static class TLogger
{
    private static string infopath = "";
    static bool isInit = false;

    public static void Init()
    {
    }

    public static void AddUpLogInfo(string line)
    {
#if UNITY_IOS || UNITY_ANDROID
        File.AppendAllText(infopath, line + "\n");
#endif
    }


    static void LogToFile(string s)
    {
        if (!isInit) return;
    }

    public static void Err(string type, string msg)
    {
        Debug.LogWarning(BindColor("#ffff00", "#ff0000", "FBI WARNING", type, msg));
    }

    public static void Dbg(string type, string msg)
    {
        Debug.Log(BindColor("#ffff00", "#fffbd5", "DEBUG", type, msg));
    }

    public static void Log(string type, string msg)
    {
        Debug.Log(BindColor("#00e75c", "#d8f5b6", "Log", type, msg));
    }

    static string BindColor(string color1, string color2, string head, string type, string msg)
    {
        return string.Format("[{0}][{1}] {2}", head, type, msg);
    }
}
