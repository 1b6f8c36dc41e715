// Stand-in for UnityEngine's Shader and Material (no renderer): a material keeps its shader, properties and keywords.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        /// <summary>
        /// Any name gives a new Shader here, even a name no shader has; Unity's Shader.Find returns
        /// null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }

        public static int PropertyToID(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        readonly Dictionary<int, object> properties = new Dictionary<int, object>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Material(Shader shader) { this.shader = shader; name = shader ? shader.name : ""; }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            properties = new Dictionary<int, object>(source.properties);
            keywords = new HashSet<string>(source.keywords);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        /// <summary>
        /// One dictionary holds values of every type, so reading a name with a getter of another
        /// type than it was set with throws InvalidCastException here; Unity keeps the property
        /// types apart and does not throw.
        /// </summary>
        T Get<T>(int id) { object v; return properties.TryGetValue(id, out v) ? (T)v : default(T); }

        public void SetFloat(string name, float value) { properties[Shader.PropertyToID(name)] = value; }
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public float GetFloat(string name) { return Get<float>(Shader.PropertyToID(name)); }
        public void SetColor(string name, Color value) { properties[Shader.PropertyToID(name)] = value; }
        public Color GetColor(string name) { return Get<Color>(Shader.PropertyToID(name)); }
        public void SetVector(string name, Vector4 value) { properties[Shader.PropertyToID(name)] = value; }
        public void SetVector(int id, Vector4 value) { properties[id] = value; }
        public Vector4 GetVector(string name) { return Get<Vector4>(Shader.PropertyToID(name)); }
        public void SetMatrix(string name, Matrix4x4 value) { properties[Shader.PropertyToID(name)] = value; }
        public void SetTexture(string name, Texture value) { properties[Shader.PropertyToID(name)] = value; }
        public void SetTexture(int id, Texture value) { properties[id] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(Shader.PropertyToID(name)); }
        public void SetTextureOffset(string name, Vector2 value) { properties[Shader.PropertyToID(name + "_ST_Offset")] = value; }
        public Vector2 GetTextureOffset(string name) { return Get<Vector2>(Shader.PropertyToID(name + "_ST_Offset")); }

        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }
}
