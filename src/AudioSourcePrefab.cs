/*
 * Keeps a reference to the required AudioSource, filling it from this object in Awake if unset.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioSourcePrefab : MonoBehaviour {
    public AudioSource audioSource;

    void Awake() {
        if (audioSource == null) {
            audioSource = GetComponent<AudioSource>();
        }        
    }

    void OnDestroy() {

    }
}
