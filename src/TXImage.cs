/*
 * Extends Image with an alpha-split texture, an optional self mask and left-right or top-bottom
 * mirroring. Material choice, gray state and lifecycle calls are handed to a TGUIController built
 * in the constructor. OnPopulateMesh applies the mask and then the flips to the base mesh.
 */
using SLua;
using UnityEngine;
using UnityEngine.UI;

[CustomLuaClass]
public class TXImage : Image, IGrayable
{
	protected TGUIController ctrl;
	
	[SerializeField]
	protected Texture2D _alphaTex;
	/// <summary>
	/// The controller is handed the new texture and the old one before the field is overwritten.
	/// </summary>
	public Texture2D alphaTex{get{
			return _alphaTex;
		}set{
			ctrl.ChangeAlphaTex (value,_alphaTex);
			_alphaTex = value;
		}}

	[SerializeField]
	protected Texture2D selfMask;
	public bool flipLR;
	public bool flipBT;

	protected TXImage()
	{
		ctrl = new TGUIController(this);
		ctrl.UpdateMatEvent = () => this.SetMaterialDirty();
	}

	public void ChangeGray(int gray){
		ctrl.ChangeGray (gray);
	}

	public override Material material { get {
			if (m_Material == null) {
				if (ctrl.specialMaterial != null) {
					return ctrl.specialMaterial.mat;
				} else {
					return TEffectUtils.DefaultGraphicMaterial;
				}
			}
			return base.material;
		}
		set { base.material = value; } }

	protected override void Awake ()
	{
		base.Awake ();
        // The self mask reaches the controller only in play mode.
        if (Application.isPlaying) {
			this.ctrl.ChangeSelfMask(selfMask);
		}
		if (this.sprite != null) {
			// A sprite's split alpha texture replaces the serialized one by writing the field
			// directly, without the setter, and ctrl.Awake then receives it.
			this._alphaTex = this.sprite.associatedAlphaSplitTexture;
		}
		ctrl.Awake (this.alphaTex);
	}

	public void SetSprite (Sprite sprite)
	{
		this.sprite = sprite;
		// Goes through the alphaTex setter, so the controller sees the new texture.
		this.alphaTex = sprite.associatedAlphaSplitTexture;
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		ctrl.OnEnable ();
	}

	protected override void OnDisable()
	{
		base.OnDisable ();
		ctrl.OnDisable ();
	}

	protected override void OnTransformParentChanged ()
	{
		base.OnTransformParentChanged ();
		ctrl.OnTransformParentChanged ();
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		ctrl.OnDestroy ();
	}

	protected override void OnPopulateMesh (VertexHelper toFill)
	{
		base.OnPopulateMesh (toFill);
		if (this.selfMask != null) {
			TEffectUtils.ApplyPicMask(gameObject, toFill);
		}
		if (this.flipLR) {
			TEffectUtils.AddFlipLR(this.rectTransform, toFill);
		}
		if (this.flipBT) {
			TEffectUtils.AddFlipBT(this.rectTransform, toFill);
		}
	}
}
