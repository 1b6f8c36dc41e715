/*
 * Builds a name-keyed lookup over the clips assigned in the inspector. Init must run before Get,
 * because Get reads the map that Init creates and returns null for unknown names.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Temp for fix SLua bugs
/// </summary>
public class AudioClipPrefab : MonoBehaviour
{
   /// <summary>
   /// 放置的预制音频资源.
   /// </summary>
   public AudioClip[] audioClips;

   Dictionary<string, AudioClip> map;

   public void Init () 
   {
       map = new Dictionary<string, AudioClip>();
       for (int i = 0; i < audioClips.Length; i++)
       {
           // add
           map.Add(audioClips[i].name, audioClips[i]);
       }
   }

   public AudioClip Get(string clipName)
   {
       if (map.ContainsKey(clipName))
       {
           return map[clipName];
       }
       else
       {
           return null;
       }
   }
}
