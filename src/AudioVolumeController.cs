/*
 * Holds separate effect and music volume values, both starting at 1.0.
 */
using UnityEngine;

public class AudioVolumeController : MonoBehaviour {
    public float effectVolume = 1.0f;
    public float musicVolume = 1.0f;
}
