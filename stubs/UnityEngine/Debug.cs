// Stand-in for UnityEngine's Debug (the engine is not rebuilt): the log goes to the console and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity also has Assert, with value 1; this stub has no such member, so no message here is
    /// ever of that type.
    /// </summary>
    public enum LogType { Error = 0, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        internal static void Write(LogType type, string message, string stackTrace)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            Application.Raise(message, stackTrace ?? "", type);
        }
        public static void Log(object message) { Write(LogType.Log, message + "", null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message + "", null); }
        public static void LogError(object message) { Write(LogType.Error, message + "", null); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception e) { Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace); }
    }
}
