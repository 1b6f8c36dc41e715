using System.Collections;
using UnityEngine;

/// <summary>
/// The MonoBehaviour that runs the animation coroutines (AnimationTool hands them to its instance).
/// </summary>
public class TweenAnimationMono : MonoBehaviour
{
    /// <summary>
    /// Waits time seconds; id only numbers the wait (AnimationTool.Wait gives each one its own).
    /// </summary>
    public IEnumerator WaitTime(float time, long id)
    {
        yield return new WaitForSeconds(time);
    }
}
