/*
 * Single-instance component that also runs in edit mode; its Awake only calls the base Awake.
 */
using UnityEngine;

[DisallowMultipleComponent]
[ExecuteInEditMode]
public class SlothAnim : ReferGameObjects {

	void Awake() {
		base.Awake();
	}
}
