/*
 * Static time values that ignore Time.timeScale, read from Unity's unscaled clock.
 */
using UnityEngine;

public class RealTime : MonoBehaviour
{

    public static float time
    {
        get { return Time.unscaledTime; }
    }

    public static float deltaTime {
        get { return Time.unscaledDeltaTime; }
    }

}
