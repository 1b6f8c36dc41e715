using UnityEngine;

/// <summary>
/// Plays the UI sound effects. Clips are found by name in the AudioClipPrefab beside it; each effect
/// plays once on its own copy of the AudioSourcePrefab, at its volume times the effect volume of the
/// AudioVolumeController, and the copy goes when the clip ends.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    public AudioClipPrefab clips;
    public AudioSourcePrefab sourcePrefab;
    public AudioVolumeController volumeController;

    void Awake()
    {
        instance = this;
        clips.Init();
    }

    /// <summary>
    /// An unknown clip name plays nothing.
    /// </summary>
    public void PlayEffect(string clipName, float volume, int priority)
    {
        AudioClip clip = clips.Get(clipName);
        if (clip == null)
        {
            return;
        }
        AudioSource source = Instantiate(sourcePrefab, transform).audioSource;
        source.clip = clip;
        source.volume = volume * volumeController.effectVolume;
        source.priority = priority;
        source.Play();
        Destroy(source.gameObject, clip.length);
    }
}
