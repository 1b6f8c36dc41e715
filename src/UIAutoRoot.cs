/*
 * Builds a single UI root that maps each layer name in UIR_DEFINE to the child transform at the
 * same index in UIR_PATH_DEFINE, once, in Awake. GetLayerById looks a layer up by the uiRoot
 * string of a UIAutoPath. On notched screens at runtime it returns an inserted "Adjust" child,
 * inset from the top, instead of the layer itself. childrenMap is created in Awake, so lookups
 * need Awake to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using SLua;

[ExecuteInEditMode]
[CustomLuaClass]
public class UIAutoRoot : MonoBehaviour
{
    //这个顺序一定要和UIAutoPath相同,依次是模糊层(底层截屏),BG层（底层UI），基础层，核心UI层，弹出层，上弹出层，TIPS层，loading层，至上层
    //----层级：  0             1            2         3         4       5         6         7      8
    public static string[] UIR_DEFINE = { "ScreenShot", "BgUI",  "BasicUI",  "MainUI", "PopupUI", "UpPopupUI", "TipsUI", "LoadingUI", "VeryTopUI" };

    private void Awake()
    {
        if (null != instance)
        {
            Debug.LogWarning("ui root must only one");
        }
 
        // A later root only logs a warning and then replaces the static instance.
        instance = this;
        childrenMap = new Dictionary<string, UIAdjust>();
        for (int i = 0; i < UIR_DEFINE.Length; ++i)
        {
            UIAdjust adjust = new UIAdjust();
            // If the path is missing, Find gives null, and the entry is still added with a null
            // Path.
            adjust.Path = transform.Find(UIR_PATH_DEFINE[i]);
            if (NotchAdjust.isNotch && Application.isPlaying && adjust.Path != null && adjust.Adjust == null)
            {
                var go = new GameObject("Adjust");
                go.transform.parent = adjust.Path;
                var adjustRectTransform = go.AddComponent<RectTransform>();
                adjustRectTransform.anchorMin = new Vector2(0,0);
                adjustRectTransform.anchorMax = new Vector2(1, 1);
                adjustRectTransform.pivot = new Vector2(0.5f, 0.5f);
                adjustRectTransform.localPosition = new Vector3(0, 0, 0);
                adjustRectTransform.localScale = new Vector3(1, 1, 1);
                adjustRectTransform.sizeDelta = new Vector2(0, 0);
                // With stretched anchors, a negative top offset lowers the top edge; a notchWidth
                // of 80 leaves 80 units clear.
                adjustRectTransform.offsetMax = new Vector2(0, -NotchAdjust.notchWidth);
                adjust.Adjust = go.transform;
            }
            childrenMap.Add(UIR_DEFINE[i], adjust);
        }
    }

    public Transform GetLayerById(UIAutoPath ui)
    {
        if (childrenMap.ContainsKey(ui.uiRoot))
        {
            if (NotchAdjust.isNotch && Application.isPlaying)
            {
                return childrenMap[ui.uiRoot].Adjust;
            }
            return childrenMap[ui.uiRoot].Path;
        }
        return null;
    }

    public GaussianBlur blurEffect;
    static public UIAutoRoot instance;
    /// <summary>
    /// Entry i must match UIR_DEFINE[i]; both arrays hold nine entries.
    /// </summary>
    static public string[] UIR_PATH_DEFINE = {"LayerScreenShot/ScreenShotUI", "LayerBottom/BgUI", "LayerBottom/BasicUI", "LayerBottom/MainUI", "LayerTop/PopupUI", "LayerTop/UpPopupUI", "LayerTop/TipsUI", "LayerTop/LoadingUI", "LayerTop/VeryTopUI" };

    Dictionary<string, UIAdjust> childrenMap;

    public static void GetInstance(GameObject root)
    {
        instance = root.GetComponent<UIAutoRoot>();
    }
}
