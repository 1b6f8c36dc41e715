/*
 * Keeps one MonoBehaviour per type, each created on demand on its own GameObject under a shared
 * root that survives scene loads; GetMono registers the component before calling its SingtonInit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SingtonMng : MonoBehaviour, ISington
{
    static Dictionary<Type, ISington> map = new Dictionary<Type, ISington>();
    public static bool Contains<T>() where T: MonoBehaviour, ISington
    {
        return map.ContainsKey(typeof(T));
    }
    public static T GetMono<T>() where T: MonoBehaviour, ISington
    {
        Type t = typeof(T);
        if (!map.ContainsKey(t))
        {
            var o = new GameObject(t.ToString());
            // Every other singleton is parented to the SingtonMng root, which this recursive call
            // creates first if needed.
            if (t != typeof(SingtonMng))
            {
                o.transform.SetParent(SingtonMng.GetMono<SingtonMng>().transform);
            }
            var com = o.AddComponent<T>();
            map.Add(t, com);
            com.SingtonInit();
        }
        return (T)map[t];
    }

    /// <summary>
    /// Registers an existing component; Dictionary.Add throws if the type is already present.
    /// </summary>
    public static T PushMono<T>(T o) where T: MonoBehaviour, ISington
    {
        Type t = typeof(T);
        map.Add(t, o);
        return o;
    }

    public static void Destroy()
    {
        Destroy(SingtonMng.GetMono<SingtonMng>().gameObject);
    }

    /// <summary>
    /// Destroying the root clears the registry, so later GetMono calls build new objects.
    /// </summary>
    void OnDestroy()
    {
        map.Clear();
    }

    public void SingtonInit()
    {
        DontDestroyOnLoad(gameObject);
    }
}
