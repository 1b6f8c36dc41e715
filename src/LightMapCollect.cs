/*
 * Collect records each child renderer's baked lightmap texture and scale-offset into data. Start
 * reapplies them through a material property block to recorded renderers whose lightmap index is
 * now negative, and also turns on LIGHTMAP_ON. SetDarkMode then switches _MainColor in those
 * blocks between NormalColor and DarkColor. Start and SetDarkMode both read data, so Collect must
 * have filled it first.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[SLua.CustomLuaClass]
public class LightMapCollect : MonoBehaviour {
    [SLua.DoNotToLua]
    public List<LightMapCollectData> data;
    [SLua.DoNotToLua]
    public Color NormalColor;
    [SLua.DoNotToLua]
    public Color DarkColor;

    [SLua.DoNotToLua]
    public void Collect()
    {
        data = new List<LightMapCollectData>();
        // Passing true also includes inactive renderers.
        var rRenders = this.GetComponentsInChildren<Renderer>(true);
        for(int i=0; i<rRenders.Length; i++)
        {
            var rItem = new LightMapCollectData();
            rItem.render = rRenders[i];
            rItem.st = rRenders[i].lightmapScaleOffset;
            // Renderers with no lightmap (index below zero) are left out of data.
            if (rRenders[i].lightmapIndex >=0)
            {
                rItem.tex = LightmapSettings.lightmaps[rRenders[i].lightmapIndex].lightmapColor;
                data.Add(rItem);
            }
        }
    }

    void Start()
    {
        for (int i = 0; i < data.Count; i++)
        {
            var rItem = data[i];
            if (rItem.render.lightmapIndex < 0)
            {
                var matPropertyBlock = new MaterialPropertyBlock();
                matPropertyBlock.SetTexture("unity_Lightmap", rItem.tex);
                matPropertyBlock.SetVector("unity_LightmapST", rItem.st);
                matPropertyBlock.SetColor("_MainColor", NormalColor);
                rItem.render.SetPropertyBlock(matPropertyBlock);
                // These are shared materials, so the keyword affects every renderer that uses
                // them, not only this one.
                for(int mi=0; mi<rItem.render.sharedMaterials.Length; mi++)
                    rItem.render.sharedMaterials[mi].EnableKeyword("LIGHTMAP_ON");
            }
        }
    }

    public void SetDarkMode(bool dark)
    {
        for (int i = 0; i < data.Count; i++)
        {
            var rItem = data[i];
            if (rItem.render.lightmapIndex < 0)
            {
                var matPropertyBlock = new MaterialPropertyBlock();
                // Reading the current block first keeps the lightmap texture and scale-offset set
                // in Start; a new empty block would drop them.
                rItem.render.GetPropertyBlock(matPropertyBlock);
                matPropertyBlock.SetColor("_MainColor", dark ? DarkColor : NormalColor);
                rItem.render.SetPropertyBlock(matPropertyBlock);
            }
        }
    }
}

[System.Serializable]
public class LightMapCollectData
{
    public Renderer render;
    public Vector4 st;
    public Texture2D tex;
}
