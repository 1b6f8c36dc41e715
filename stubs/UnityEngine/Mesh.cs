// Stand-in for UnityEngine's Mesh and MeshFilter, and the UnityEngine.Rendering namespace (no renderer): the mesh keeps its vertices and triangles.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }

    public sealed class MeshFilter : Component
    {
        public Mesh mesh;
    }
}

namespace UnityEngine.Rendering { internal class Placeholder { } }
