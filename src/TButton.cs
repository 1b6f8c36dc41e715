using System;
using UnityEngine.UI;

/// <summary>
/// The game's button: tells its listeners when interactable or the warning state changes, and turns
/// hit-testing on its target graphic on and off.
/// </summary>
public class TButton : Button
{
    public Action<bool> interactableChanged;
    public Action<bool> warningChanged;

    bool lastInteractable = true;
    bool _warning;

    public bool warning
    {
        get { return _warning; }
        set
        {
            if (_warning == value)
                return;
            _warning = value;
            if (warningChanged != null)
                warningChanged(value);
        }
    }

    /// <summary>
    /// Forwarded to the target graphic; without one the button takes no hits.
    /// </summary>
    public bool raycastTarget
    {
        get { return targetGraphic != null && targetGraphic.raycastTarget; }
        set
        {
            if (targetGraphic != null)
                targetGraphic.raycastTarget = value;
        }
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        base.DoStateTransition(state, instant);
        if (lastInteractable == interactable)
            return;
        lastInteractable = interactable;
        if (interactableChanged != null)
            interactableChanged(lastInteractable);
    }
}
