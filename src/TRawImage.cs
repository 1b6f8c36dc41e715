/*
 * A RawImage that hands alpha texture, gray level, self mask and lifecycle events to a
 * TGUIController. The controller reports material changes through UpdateMatEvent, which marks the
 * material dirty so it is rebuilt. The material getter and OnPopulateMesh also draw on
 * TEffectUtils.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Scripting;
using UnityEngine.UI;

[SLua.CustomLuaClass]
public class TRawImage : RawImage,IGrayable
{
    [SerializeField]
    protected Texture2D selfMask;

    protected TGUIController ctrl;

    protected TRawImage()
    {
        ctrl = new TGUIController(this);
        // Created in the constructor so the controller exists before any lifecycle callback
        // reaches it.
        ctrl.UpdateMatEvent = () =>
        {
            SetMaterialDirty();
        };
    }

    [SerializeField]
    protected Texture2D _alphaTex;
    public Texture2D alphaTex
    {
        get { return _alphaTex; }
        set
        {
            // Receives the new texture and the previous one before the field is replaced.
            ctrl.ChangeAlphaTex(value, _alphaTex);
            _alphaTex = value;
        }
    }

    public void ChangeGray(int gray)
    {
        ctrl.ChangeGray(gray);
    }

    public override Material material
    {
        get
        {
            // With no explicitly assigned material, the controller's special material is used if
            // it has one, otherwise the shared default.
            if (m_Material == null)
            {
                if (ctrl.specialMaterial != null) return ctrl.specialMaterial.mat;
                return TEffectUtils.DefaultGraphicMaterial;
            }

            return base.material;
        }

        set { base.material = value; }
    }

    protected override void Awake()
    {
        base.Awake();
        if (Application.isPlaying)
        {
            ctrl.ChangeSelfMask(selfMask);
        }
        ctrl.Awake(alphaTex);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        ctrl.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        ctrl.OnDisable();
    }

    protected override void OnTransformParentChanged()
    {
        base.OnTransformParentChanged();
        ctrl.OnTransformParentChanged();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ctrl.OnDestroy();
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        // Runs after the base has built the quad, so ApplyPicMask works on finished vertices.
        if (selfMask != null)
        {
            TEffectUtils.ApplyPicMask(gameObject, vh);
        }
    }
}
