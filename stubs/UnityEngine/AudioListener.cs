// Stand-in for UnityEngine's AudioListener (no sound device): only the pause flag, which the host can read.
namespace UnityEngine
{
    public class AudioListener
    {
        public static bool pause;
    }
}
