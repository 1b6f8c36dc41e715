// Stand-in for UnityEngine's Renderer, MeshRenderer, ParticleSystemRenderer and MaterialPropertyBlock (no renderer): materials, sorting, lightmap data and property blocks are kept.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        public int sortingOrder;
        public int lightmapIndex = -1;
        public Vector4 lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        bool instanced;

        public Material sharedMaterial
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set { sharedMaterials = new[] { value }; instanced = false; }
        }

        // Reading material gives this renderer its own copy of the shared material, once.
        public Material material
        {
            get
            {
                if (!instanced && sharedMaterial != null) { sharedMaterials[0] = new Material(sharedMaterial); instanced = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }

        /// <summary>
        /// Passing null throws here, because the copy reads the source's values, unlike Unity,
        /// where null clears the renderer's block.
        /// </summary>
        public void SetPropertyBlock(MaterialPropertyBlock properties) { block = new MaterialPropertyBlock(properties); }
        public void GetPropertyBlock(MaterialPropertyBlock dest) { dest.values.Clear(); foreach (var kv in block.values) dest.values[kv.Key] = kv.Value; }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer
    {
        public Vector3 pivot;
    }

    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public MaterialPropertyBlock() { }
        internal MaterialPropertyBlock(MaterialPropertyBlock source) { values = new Dictionary<string, object>(source.values); }

        T Get<T>(string name) { object v; return values.TryGetValue(name, out v) ? (T)v : default(T); }

        public void SetTexture(string name, Texture value) { values[name] = value; }
        public void SetVector(string name, Vector4 value) { values[name] = value; }
        public void SetColor(string name, Color value) { values[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name); }
        public Vector4 GetVector(string name) { return Get<Vector4>(name); }
        public Color GetColor(string name) { return Get<Color>(name); }
    }
}
