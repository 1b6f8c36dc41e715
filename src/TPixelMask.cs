/*
 * Shader-based mask that draws no geometry itself but feeds its texture, rects and fade settings
 * to materials registered by other graphics. HandleMat and RemoveMat reference-count those
 * materials by id in managedMaterials; the first registration sets the clip texture and shader
 * keywords. Every LateUpdate then pushes the clip rect, the local rect, the world-to-local matrix
 * and the fade values to every registered material. GetRect gives this rect in world space,
 * narrowed to ctrl.mask's rect when one is set. A raycast passes only inside this rect, and always
 * passes while the component is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 基于shader的mask
/// 不需要Image按钮
/// </summary>
public class TPixelMask : TRawImage, ICanvasRaycastFilter
{
    /// <summary>
    /// A registered material plus how many HandleMat calls for its id RemoveMat has not yet
    /// matched.
    /// </summary>
    private class MaterialData
    {
        public Material mat;
        public int count;
    }

    /// <summary>
    /// Keyed by GUIMaterialData.id; later HandleMat calls for a known id only raise the count, so
    /// the first material stored for that id is kept.
    /// </summary>
    private Dictionary<string, MaterialData> managedMaterials = new Dictionary<string, MaterialData>();

    /// <summary>
    /// Keywords are chosen only when an id is first registered, so changing fade later switches no
    /// keywords on materials that are already registered, though the values are resent each frame.
    /// </summary>
    [Tooltip("上下左右的fade距离,0-1")]
    public Vector4 fade = new Vector4(0, 0, 0, 0);

    public Vector4 fadePower = new Vector4(0, 0, 0, 0);

    public bool showMaskGraphic = true;

    // 是否使用3dMask
    private bool use3DMask;

    /// <summary>
    /// Reused for the four world corners so GetRect allocates nothing; Unity fills index 0 with the
    /// bottom-left corner and index 2 with the top-right.
    /// </summary>
    Vector3[] buffer = new Vector3[4];

    protected override void OnPopulateMesh(VertexHelper toFill)
    {

        base.OnPopulateMesh(toFill);
        // Clearing after the base fill leaves the mask with no visible mesh of its own.
        toFill.Clear();
    }

    /// <summary>
    /// 内置rect
    /// </summary>
    /// <returns></returns>
    public Rect GetRect()
    {
        rectTransform.GetWorldCorners(buffer);
        var checkRect = new Rect(buffer[0].x, buffer[0].y,
            buffer[2].x - buffer[0].x,
            buffer[2].y - buffer[0].y
        );
        // Intersects with the enclosing mask; e.g. this x range 0..100 and a mask x range 50..200
        // give 50..100.
        if (ctrl.mask != null)
        {
            var maskRect = ctrl.mask.GetRect();
            checkRect.xMin = Mathf.Max(maskRect.xMin, checkRect.xMin);
            checkRect.xMax = Mathf.Min(maskRect.xMax, checkRect.xMax);
            checkRect.yMin = Mathf.Max(maskRect.yMin, checkRect.yMin);
            checkRect.yMax = Mathf.Min(maskRect.yMax, checkRect.yMax);
        }
        return checkRect;
    }

    #region  指定材质操作

    public void HandleMat(GUIMaterialData matData)
    {
        if (matData == null)
        {
            return;
        }

        var mat = matData.mat;
        var matID = matData.id;

        // Only a first registration configures the material; a repeat call just increments its
        // count.
        if (!managedMaterials.ContainsKey(matID))
        {
            mat.SetTexture(ShaderNameIDCache.GetID("_ClipTex"), texture);
            // Exactly one keyword path runs per new material: the 3D mask, the fade mask if any
            // fade component is nonzero, or neither.
            if (use3DMask)
            {
                mat.EnableKeyword("_USE_3DMASK");
                mat.DisableKeyword("_MASK");
                mat.DisableKeyword("_MASK_FADE");
            }
            else if (fade != Vector4.zero)
            {
                mat.EnableKeyword("_MASK_FADE");
                mat.DisableKeyword("_MASK");
                mat.DisableKeyword("_USE_3DMASK");
            }
            else
            {
                mat.DisableKeyword("_USE_3DMASK");
                mat.DisableKeyword("_MASK_FADE");
            }
            var matInfo = new MaterialData();
            matInfo.mat = mat;
            matInfo.count = 1;
            managedMaterials.Add(matID, matInfo);
            transform.hasChanged = true;
        }
        else
        {
            managedMaterials[matID].count += 1;
        }
    }

    public void RemoveMat(GUIMaterialData matData)
    {
        if (matData == null)
        {
            return;
        }

        var matID = matData.id;

        if (!managedMaterials.ContainsKey(matID))
        {
            return;
        }
        managedMaterials[matID].count -= 1;
        // At zero the entry is dropped and no longer receives updates; the material itself is
        // neither destroyed nor reset.
        if (managedMaterials[matID].count == 0)
        {
            managedMaterials.Remove(matID);
        }
    }
    #endregion

    #region Mask操作

    void UpdateRect()
    {
        // With no ctrl.mask, a ±10,000,000 rect means no clipping in practice.
        var rect = Rect.MinMaxRect(-10000000, -10000000, 10000000, 10000000);
        if (ctrl.mask != null)
        {
            rect = ctrl.mask.GetRect();
        }
        // Packed as (xMin, yMin, width, height) in world space, while innerRect uses this
        // transform's local rect; _clipMatrix lets the shader bring world positions into that
        // local space.
        var worldRect = new Vector4(
            rect.xMin, rect.yMin, rect.width, rect.height
        );

        var innerRect = new Vector4(
            rectTransform.rect.xMin, rectTransform.rect.yMin, rectTransform.rect.width, rectTransform.rect.height
        );

        foreach (var item in managedMaterials)
        {
            // Entries whose material was destroyed are skipped but stay in the dictionary.
            if (item.Value.mat != null)
            {
                item.Value.mat.SetMatrix("_clipMatrix", transform.worldToLocalMatrix);
                item.Value.mat.SetVector(ShaderNameIDCache.GetID("_WorldRect"), worldRect);
                item.Value.mat.SetVector(ShaderNameIDCache.GetID("_InnerRect"), innerRect);
                item.Value.mat.SetVector(ShaderNameIDCache.GetID("_Fade"), fade);
                item.Value.mat.SetVector(ShaderNameIDCache.GetID("_FadePower"), fadePower);
            }
        }
    }

    void LateUpdate()
    {
        // Running in LateUpdate picks up any transform or mask movement made during Update that
        // frame.
        UpdateRect();
    }

    #endregion
    /// <summary>
    /// 用于滑动事件的判断，拥有该component的ugui可响应滑动事件
    /// </summary>
    /// <param name="sp">Sp.</param>
    /// <param name="eventCamera">Event camera.</param>
    /// <returns></returns>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        // A disabled mask accepts every hit, so it does not block input.
        if (!isActiveAndEnabled)
            return true;

        return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
    }

}
