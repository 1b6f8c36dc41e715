/*
 * Forwards Unity's RectTransform size-change notification to the onChange callback when one is
 * set.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class OnRectTransformDimensionsChangeDispatcher: UIBehaviour {
    public Action onChange;
    protected override void OnRectTransformDimensionsChange()
    {
        if (onChange != null)
            onChange();
    }
}
