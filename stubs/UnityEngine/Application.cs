// Stand-in for UnityEngine's Application, Screen and Time (the engine is not rebuilt): paths and screen the host sets; Time follows the frame loop's fixed step, never the wall clock.
using System.IO;

namespace UnityEngine
{
    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string c, string s, LogType t) { logMessageReceived?.Invoke(c, s, t); }

        public static string dataPath = Directory.GetCurrentDirectory();
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
        public static string version = "1.0.0";
        public static bool isPlaying = true;
        public static bool isEditor = false;
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public static class Time
    {
        public static float deltaTime { get { return FrameLoop.step * FrameLoop.timeScale; } }
        public static float unscaledDeltaTime { get { return FrameLoop.step; } }
        /// <summary>
        /// A value assigned here is dropped, whereas Unity stores it as the fixed update step.
        /// </summary>
        public static float fixedDeltaTime { get { return FrameLoop.step; } set { } }
        public static float time { get { return (float)FrameLoop.time; } }
        public static float unscaledTime { get { return (float)FrameLoop.unscaledTime; } }
        public static float realtimeSinceStartup { get { return (float)FrameLoop.unscaledTime; } }
        public static int frameCount { get { return FrameLoop.frame; } }
        public static float timeScale { get { return FrameLoop.timeScale; } set { FrameLoop.timeScale = value; } }
    }
}
