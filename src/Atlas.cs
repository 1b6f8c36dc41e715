/*
 * Looks up sprites by name from the asset's sprite list. The name-to-sprite dictionary is built on
 * the first lookup and then reused, so sprites added afterwards are not found. When names repeat,
 * the earliest sprite wins, and a null or unknown name returns null.
 */
using System.Collections.Generic;
using UnityEngine;
public class Atlas : ScriptableObject
{
    public List<Sprite> sprites = new List<Sprite>();
    public Texture2D alphaTex;
    private Dictionary<string, Sprite> map = null;//资源映射
    public int tmpOrder = 0;
    public string LayerName;

    public Material Mat = null;

    private void Init()
    {//初始化映射
        if (map != null) return;
        map = new Dictionary<string, Sprite>();
        for (int i = 0; i < sprites.Count; i++)
        {
            if (!map.ContainsKey(sprites[i].name))
            {
                map.Add(sprites[i].name, sprites[i]);
            }
        }
    }
    
    public Sprite GetSpriteByName(string name)
    {
        Init();
        if (name != null && map.ContainsKey(name))
        {
            return map[name];
        }
        return null;
    }
}
