using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shader property ids by name, looked up once.
/// </summary>
public static class ShaderNameIDCache
{
    static Dictionary<string, int> ids = new Dictionary<string, int>();

    public static int GetID(string name)
    {
        int id;
        if (!ids.TryGetValue(name, out id))
        {
            id = Shader.PropertyToID(name);
            ids.Add(name, id);
        }
        return id;
    }
}
