// Stand-in for UnityEngine.SceneManagement (the engine is not rebuilt): one scene; loading it again, at the end of the frame, destroys what is not DontDestroyOnLoad and builds the first scene anew.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get { return "Main"; } }
        public int buildIndex { get { return 0; } }
        public bool isLoaded { get { return true; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
        public static void LoadScene(int sceneBuildIndex) { FrameLoop.sceneRequested = true; }
        public static void LoadScene(string sceneName) { FrameLoop.sceneRequested = true; }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { FrameLoop.sceneRequested = true; }
    }
}
