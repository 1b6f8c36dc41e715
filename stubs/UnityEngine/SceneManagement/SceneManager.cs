// Stand-in for UnityEngine.SceneManagement (the engine is not rebuilt): one scene; loading it again, at the end of the frame, destroys what is not DontDestroyOnLoad and builds the first scene anew.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get { return 0; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
        public static void LoadScene(int sceneBuildIndex) { FrameLoop.sceneRequested = true; }
    }
}
