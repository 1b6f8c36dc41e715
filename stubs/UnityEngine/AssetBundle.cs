// Stand-in for UnityEngine's AssetBundle and its load requests (the engine is not rebuilt): a bundle is a JSON file, one member per asset (a ScriptableObject's public fields by name, a TextAsset's text, a texture's PNG in base64).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        JsonElement assets;
        List<Object> loaded = new List<Object>();

        // Null for a missing file or one that is not a JSON object.
        public static AssetBundle LoadFromFile(string path)
        {
            try { return FromBytes(File.ReadAllBytes(path)); }
            catch (Exception) { return null; }
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            // The request is already done and holds its bundle, whereas Unity's finishes
            // asynchronously over later frames.
            return new AssetBundleCreateRequest { assetBundle = LoadFromFile(path), isDone = true };
        }

        internal static AssetBundle FromBytes(byte[] bytes)
        {
            try
            {
                JsonElement root = JsonDocument.Parse(bytes).RootElement;
                return root.ValueKind == JsonValueKind.Object ? new AssetBundle { assets = root } : null;
            }
            catch (Exception) { return null; }
        }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        Object LoadAsset(string name, Type type)
        {
            if (destroyed || !assets.TryGetProperty(name, out JsonElement e)) return null;
            Object o = Make(e, type);
            if (o != null) { o.name = name; loaded.Add(o); }
            return o;
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            // The asset is loaded at once, so isDone is true before any frame passes, unlike
            // Unity's asynchronous load.
            return new AssetBundleRequest { asset = LoadAsset(name, type), isDone = true };
        }

        // With true, the assets loaded from the bundle are destroyed too.
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (Object o in loaded) DestroyImmediate(o);
            loaded.Clear();
            destroyed = true;
        }

        static Object Make(JsonElement e, Type type)
        {
            if (e.ValueKind == JsonValueKind.Object && typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract)
            {
                ScriptableObject so = ScriptableObject.CreateInstance(type);
                JsonSerializerOptions opts = new JsonSerializerOptions { IncludeFields = true };
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (e.TryGetProperty(f.Name, out JsonElement v)) f.SetValue(so, v.Deserialize(f.FieldType, opts));
                return so;
            }
            if (e.ValueKind != JsonValueKind.String) return null;
            string s = e.GetString();
            if (type != typeof(TextAsset) && s.StartsWith("iVBORw0KGgo"))
            {
                Texture2D tex = new Texture2D(2, 2);
                if (!tex.LoadImage(Convert.FromBase64String(s))) return null;
                if (type == typeof(Sprite)) return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                return type.IsAssignableFrom(typeof(Texture2D)) ? tex : null;
            }
            return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(s) : null;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
