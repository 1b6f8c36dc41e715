using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which atlas bundle holds a sprite: the asset "atlasrelative" lists sprite names and, at the same
/// index, their atlas. With no such asset every name answers null.
/// </summary>
public class AtlasRelative : ScriptableObject
{
    public static AtlasRelative instance;
    public List<string> sprites = new List<string>();
    public List<string> atlases = new List<string>();

    public static void Init()
    {
        instance = Loader.BlockLoadAsset<AtlasRelative>("atlasrelative");
        if (instance == null)
        {
            instance = CreateInstance<AtlasRelative>();
        }
    }

    public string GetAtlasName(string spriteName)
    {
        var idx = sprites.IndexOf(spriteName);
        return idx == -1 ? null : atlases[idx];
    }
}
