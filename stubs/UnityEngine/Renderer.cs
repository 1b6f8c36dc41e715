// Stand-in for UnityEngine's Renderer (no renderer): only the material it draws with, kept as set.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material;
    }
}
