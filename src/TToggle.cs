/*
 * Toggle whose value-changed listeners are all removed when it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class TToggle : Toggle
{
    protected override void OnDestroy ()
	{
		base.OnDestroy ();
		this.onValueChanged.RemoveAllListeners();
	}
}
