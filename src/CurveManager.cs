/*
 * Keeps named AnimationCurves set in the inspector and lets any code look them up through a static
 * instance. Awake moves the serialized list into a dictionary and empties the list, so lookups go
 * through GetCurveByName.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class CurveItem
{
    public string name;
    public AnimationCurve curve;
}

public class CurveManager : MonoBehaviour
{

    public List<CurveItem> curves;

    public static CurveManager instance;
    Dictionary<string, AnimationCurve> map;
    static AnimationCurve simple = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    void Awake()
    {
        instance = this;
        map = new Dictionary<string, AnimationCurve>();

        for (int i = 0; i < curves.Count; i++)
        {
            var e = curves[i];
            // A duplicate or null name makes Add throw, which stops Awake partway through.
            map.Add(e.name, e.curve);
        }

        curves.Clear();

    }

    public static AnimationCurve GetCurveByName(string n)
    {
        // An unknown name, a null name or no instance all return the one shared linear curve from
        // (0,0) to (1,1).
        if (instance == null || n == null || !instance.map.ContainsKey(n))
        {
            return simple;
        }
        return instance.map[n];
    }

}
