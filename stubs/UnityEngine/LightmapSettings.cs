// Stand-in for UnityEngine's LightmapSettings and LightmapData (no renderer): the scene's lightmap textures, as a list the host sets.
namespace UnityEngine
{
    public class LightmapData
    {
        public Texture2D lightmapColor;
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
    }
}
