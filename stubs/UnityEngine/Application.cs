// Stand-in for UnityEngine's Application, Screen and Time (the engine is not rebuilt): paths and screen the host sets; Time follows the frame loop's fixed step, never the wall clock.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string c, string s, LogType t) { logMessageReceived?.Invoke(c, s, t); }

        public static string dataPath = Directory.GetCurrentDirectory();
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
        public static string temporaryCachePath = Path.GetTempPath();
        public static string version = "1.0.0";
        public static string unityVersion = "2019.4.0f1";
        public static string identifier = "com.game.client";
        public static string productName = "Game";
        public static string companyName = "Game";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isPlaying = true;
        public static bool isEditor = false;
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage = SystemLanguage.ChineseSimplified;
        public static int targetFrameRate = -1;
        public static bool runInBackground;
        public static void Quit() { FrameLoop.quit = true; }
        public static void OpenURL(string url) { }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;
        public static float dpi = 320f;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static bool fullScreen = true;
        public static int sleepTimeout;
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public static class Time
    {
        public static float deltaTime { get { return FrameLoop.step * FrameLoop.timeScale; } }
        public static float unscaledDeltaTime { get { return FrameLoop.step; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get { return FrameLoop.step; } set { } }
        public static float time { get { return (float)FrameLoop.time; } }
        public static float timeSinceLevelLoad { get { return (float)FrameLoop.time; } }
        public static float unscaledTime { get { return (float)FrameLoop.unscaledTime; } }
        public static float realtimeSinceStartup { get { return (float)FrameLoop.unscaledTime; } }
        public static int frameCount { get { return FrameLoop.frame; } }
        public static float timeScale { get { return FrameLoop.timeScale; } set { FrameLoop.timeScale = value; } }
    }
}
