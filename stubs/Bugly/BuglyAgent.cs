// Stand-in for the Bugly crash-report plugin (not rebuilt): BuglyAgent records what it is given, prints PrintLog's lines to the log and reports nothing anywhere.
using System;
using System.Collections.Generic;

public enum LogSeverity { LogInfo }

public class BuglyAgent
{
    public delegate void LogCallbackDelegate(string condition, string stackTrace, UnityEngine.LogType type);

    // What the game gave the agent, one line per call, for the host to read.
    public static readonly List<string> records = new List<string>();
    public static LogCallbackDelegate logCallback;

    public static string PluginVersion { get { return "stand-in"; } }
    public static bool IsInitialized { get; private set; }
    public static bool AutoQuitApplicationAfterReport { get; private set; }

    static void Record(string name, params object[] args) { records.Add(name + "(" + string.Join(",", args) + ")"); }

    public static void ConfigCrashReporter(int type, int logLevel) { Record("ConfigCrashReporter", type, logLevel); }
    public static void InitWithAppId(string appId) { IsInitialized = true; Record("InitWithAppId", appId); }
    public static void EnableExceptionHandler() { Record("EnableExceptionHandler"); }
    /// <summary>
    /// Nothing here ever invokes logCallback, whereas the Bugly agent calls its registered handlers
    /// with the Unity log messages it receives.
    /// </summary>
    public static void RegisterLogCallback(LogCallbackDelegate handler) { logCallback += handler; }
    public static void UnregisterLogCallback(LogCallbackDelegate handler) { logCallback -= handler; }
    /// <summary>
    /// The handler is dropped unread, whereas the Bugly agent keeps it and adds its key-value pairs
    /// to the logs it reports.
    /// </summary>
    public static void SetLogCallbackExtrasHandler(Func<Dictionary<string, string>> handler) { }
    public static void ReportException(Exception e, string message) { Record("ReportException", e, message); }
    public static void ReportException(string name, string message, string stackTrace) { Record("ReportException", name, message, stackTrace); }
    public static void SetUserId(string userId) { Record("SetUserId", userId); }
    public static void SetScene(int sceneId) { Record("SetScene", sceneId); }
    public static void AddSceneData(string key, string value) { Record("AddSceneData", key, value); }
    public static void ConfigDebugMode(bool enable) { Record("ConfigDebugMode", enable); }
    public static void ConfigAutoQuitApplication(bool autoQuit) { AutoQuitApplicationAfterReport = autoQuit; }
    public static void ConfigAutoReportLogLevel(LogSeverity level) { Record("ConfigAutoReportLogLevel", level); }
    public static void ConfigDefault(string channel, string version, string user, long delay) { Record("ConfigDefault", channel, version, user, delay); }
    public static void DebugLog(string tag, string format, params object[] args) { Record("DebugLog", tag, format, string.Join(",", args)); }
    public static void PrintLog(LogSeverity level, string format, params object[] args) { Record("PrintLog", level, format, string.Join(",", args)); UnityEngine.Debug.Log("Bugly: " + string.Format(format, args)); }
    public static void SetAppChannel(string channel) { Record("SetAppChannel", channel); }
}
