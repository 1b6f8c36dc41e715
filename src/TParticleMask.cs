/*
 * Stretches a shared unit quad over a UI rect and draws it with a shared material built from the
 * UI/ParticleMask shader. Awake attaches the mesh and material to the required renderer and
 * filter, and OnEnable and every rect resize rescale the transform to the rect size.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[
    ExecuteInEditMode,
    RequireComponent(typeof(RectTransform), typeof(MeshRenderer), typeof(MeshFilter))
]
public class TParticleMask : UIBehaviour
{
    public int renderQueue;
    RectTransform _rt;
    MeshRenderer _mr;
    MeshFilter _mf;
    static Mesh _mesh;
    static Material _mat;

    RectTransform rt { get { if (!_rt) { _rt = GetComponent<RectTransform>(); } return _rt; } }
    MeshRenderer mr { get { if (!_mr) { _mr = GetComponent<MeshRenderer>(); } return _mr; } }
    MeshFilter mf { get { if (!_mf) { _mf = GetComponent<MeshFilter>(); } return _mf; } }
    /// <summary>
    /// Built once and shared by all instances; its corners sit at ±0.5, so a scale of (width,
    /// height) makes it exactly as large as the rect.
    /// </summary>
    static Mesh mesh
    {
        get
        {
            if (!_mesh)
            {
                _mesh = new Mesh() ;
                _mesh.vertices = new []
                {
                new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0),
                new Vector3(0.5f, 0.5f, 0), new Vector3(-0.5f, 0.5f, 0)
                };
                _mesh.triangles = new[] {0, 3, 1, 1, 3, 2};
            }
            return _mesh;
        }
    }
    static Material mat { get { if (!_mat) { _mat = new Material(Shader.Find("UI/ParticleMask")); } return _mat; } }


    protected override void Awake()
    {
        base.Awake();
        // A renderQueue of zero or below leaves the renderer's sorting order unchanged.
        if (renderQueue > 0) mr.sortingOrder = renderQueue;
        mr.material = mat;
        mf.mesh = mesh;
        mr.hideFlags = mf.hideFlags = HideFlags.HideInInspector;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        OnRectTransformDimensionsChange();
    }

    protected override void OnRectTransformDimensionsChange()
    {
        // For a 200×100 rect the scale becomes (200, 100, 1), so the quad spans -100..100 by
        // -50..50.
        rt.localScale = new Vector3(rt.rect.width, rt.rect.height, 1);
    }
}
