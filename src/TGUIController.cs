/*
 * Keeps a UI element's special material in step with its settings: alpha texture, gray level, SDF
 * flag, self mask and the nearest parent TPixelMask. Each change runs RemoveMaterial then
 * AddMaterial. AddMaterial asks TEffectUtils for a matching GUIMaterialData, raises UpdateMatEvent
 * when it differs and registers it with the mask. The owning component forwards its lifecycle
 * calls here. In edit mode a disable releases the material and the next enable takes one again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class TGUIController
{
	UIBehaviour obj;

	Texture2D alphaTex = null;
	Texture2D selfMaskTex = null;
	public GUIMaterialData specialMaterial;
	public TPixelMask mask;
	public Texture _mainTex;
	/// <summary>
	/// Must be set before AddMaterial runs, since it is invoked whenever the material changes.
	/// </summary>
	public Action UpdateMatEvent;
	bool isSDF = false;
	bool isNeedCheckOnEnable = true;
	/// <summary>
	/// An edit-mode disable released a material, so the next enable takes one again.
	/// </summary>
	bool isMaterialReleased = false;
	/// <summary>
	/// Holds -1 until ChangeGray sets a different value.
	/// </summary>
	int gray = -1;
	public TGUIController(UIBehaviour obj)
	{
		this.obj = obj;
	}

	public void AddMaterial()
	{
		GUIMaterialData data = TEffectUtils.GetGraphicMaterial(obj.gameObject,alphaTex,mask,gray,_mainTex,isSDF,selfMaskTex);
		if (data != specialMaterial ){
            specialMaterial = data;
			UpdateMatEvent();
		}

		if (mask != null)
		{
			mask.HandleMat(data);
		}
		
		
	}

	public void RemoveMaterial()
	{
		TEffectUtils.ClearMaterial(obj.gameObject,specialMaterial);
		if(mask != null)
		{
			mask.RemoveMat(specialMaterial);
		}
		specialMaterial = null;
	}

    public void ChangeGray(int gray)
    {
        if(gray != this.gray)
        {
            RemoveMaterial();
            this.gray = gray;
            AddMaterial();
        }
    }

    public void SetSDF (bool v)
    {
        if(isSDF != v)
        {
            RemoveMaterial();
            isSDF = v;
            AddMaterial();
        }
    }

    /// <summary>
    /// The texture is only stored and takes effect at the next AddMaterial.
    /// </summary>
    public void ChangeSelfMask(Texture2D value)
    {
        selfMaskTex = value;
    }

    public void ChangeAlphaTex(Texture2D value, Texture2D oldValue)
    {
        // A null old value forces a rebuild; Awake relies on this by passing null.
        if (value != oldValue || oldValue == null)
        {
			RemoveMaterial();
			alphaTex = value;
			AddMaterial ();
		}

    }

	public void UpdateParent()
	{
		Transform parent = obj.transform.parent;
		if (parent != null)
		{
			// The search starts at the parent, so a mask on this object itself is not picked.
			TPixelMask parentMask = parent.GetComponentInParent<TPixelMask>();
			if (parentMask != mask){
				RemoveMaterial();
				mask = parentMask;
				AddMaterial ();
			}
		}
	}

	public void Awake(Texture2D value)
	{
        ChangeAlphaTex(value, null);
		isNeedCheckOnEnable = true;
	}
	public void OnEnable()
	{
		if (isNeedCheckOnEnable)
		{
			UpdateParent();
			if (isMaterialReleased && specialMaterial == null)
			{
				AddMaterial();
			}
		}
		isMaterialReleased = false;
		isNeedCheckOnEnable = false;
		
	}
	
	public void OnDisable()
	{
        if(!Application.isPlaying)
        {
            isMaterialReleased = specialMaterial != null;
            RemoveMaterial();
			// Clearing the mask lets the next enable's UpdateParent see a change and register the
			// material again.
			mask = null;
			isNeedCheckOnEnable = true;
        }
		
	}
	
	public void OnTransformParentChanged()
	{
        if (obj.IsActive())
        {	
			UpdateParent();
		}
		else
		{
			isNeedCheckOnEnable = true;
		}
		
	}
	
	public void OnDestroy()
	{
        RemoveMaterial();
	}

}
/// <summary>
/// The material record returned by TEffectUtils; AddMaterial compares it by reference.
/// </summary>
public class GUIMaterialData
{
    public string id;
    public Material mat;
    public List<GameObject> children = new List<GameObject>();
}
