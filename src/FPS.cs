/*
 * Shows a frame rate on screen, recomputed every updateInterval seconds of real time.
 */
using UnityEngine;


public class FPS : MonoBehaviour {
    public float updateInterval = 0.5f;
	
	void Start() {
        lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	void OnGUI() {
        GUILayout.Label("fps:" + fps);
	}

    private float lastInterval;
    private int frames = 0;
    private float fps;
	void Update() {
		++frames;
    	float timeNow = Time.realtimeSinceStartup;
    	if (timeNow > lastInterval + updateInterval) {
			// Averages the frames counted over the elapsed window, e.g. 30 frames in 0.5 seconds
			// gives 60.
			fps = frames / (timeNow - lastInterval);
			frames = 0;
			lastInterval = timeNow;
    	}
	}
}
