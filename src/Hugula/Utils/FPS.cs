/*
 * Counts frames in Update over windows of updateInterval real-time seconds, 0.5 by default. When a
 * window ends, it stores the average rate in fps and starts a new window.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Hugula.Utils
{
    public class FPS : MonoBehaviour
    {
        float lastInterval;
        int frames = 0;
        float fps;
        public float updateInterval = 0.5f;
        // Start is called before the first frame update
        void Start()
        {
           lastInterval = Time.realtimeSinceStartup;
           frames=0; 
        }

        // Update is called once per frame
        void Update()
        {
            ++frames;
            float timeNow = Time.realtimeSinceStartup;
            if (timeNow > lastInterval + updateInterval)
            {
                // For example, 31 frames over 0.52 seconds gives about 59.6.
                fps = frames / (timeNow - lastInterval);
                frames = 0;
                lastInterval = timeNow;
            }
        }
    }
}
