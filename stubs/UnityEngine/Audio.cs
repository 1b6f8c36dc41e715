// Stand-in for UnityEngine's AudioClip and AudioSource (no sound device): a clip has a name and a length; a source plays for the clip's length on the frame loop's time.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public int priority = 128;
        double end = -1;

        public bool isPlaying { get { return clip != null && FrameLoop.time < end; } }
        public void Play() { end = FrameLoop.time + clip.length; }
    }
}
