/*
 * Lets a non-UI Renderer join the GUI mask system: a TGUIController receives this component's
 * lifecycle events, and when it raises UpdateMatEvent, its specialMaterial's mat becomes the
 * renderer's shared material.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class TRendererMaskItem : UIBehaviour {

	protected TGUIController ctrl;
	protected TRendererMaskItem() {
		ctrl = new TGUIController(this);
		// Hooked up in the constructor, so events can arrive before Awake has cached the renderer;
		// SetMaterialDirty guards against that.
		ctrl.UpdateMatEvent = () => {
			SetMaterialDirty();
		};
	}

	#region 生命周期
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

	protected override void OnDestroy() {
		base.OnDestroy();
		ctrl.OnDestroy();
	}
	#endregion

	Renderer render;
	protected override void Awake()
	{
		render = GetComponent<Renderer>();
		var sharedMaterial = render.sharedMaterial;
		if(sharedMaterial!=null)
		{
			// The controller gets the renderer's current main texture before base.Awake runs.
			ctrl._mainTex = sharedMaterial.mainTexture;
		}
		base.Awake();
	}

	public void SetMaterialDirty() {
		// 判断有没有跟新材质
		if(render!=null && ctrl.specialMaterial!=null) {
				// Assigning sharedMaterial swaps the material without Unity making a per-renderer
				// copy.
				render.sharedMaterial = ctrl.specialMaterial.mat;
		}
	}

}
