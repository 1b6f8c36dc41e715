/*
 * Swaps the material of the first Renderer found under this object, inactive children included, by
 * index into mats, and remembers that index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 材质切换器
/// </summary>
public class MaterialSwitcher : MonoBehaviour {
    public List<Material> mats;
    private Renderer _render;
    public Renderer render {
        get {
            if(_render == null) {
                _render = GetComponentInChildren<Renderer>(true);
            }
            return _render;
        }
    }
    [HideInInspector]
    public int index;

    public Material SwitchMat(int index) {
        this.index = index;
        // An index outside mats throws.
        render.material = mats[index];
        return mats[index];
    }
}
