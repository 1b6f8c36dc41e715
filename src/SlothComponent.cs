/*
 * Lua-exposed, single-instance component that also runs in edit mode; its Awake does nothing.
 */
using UnityEngine;

[SLua.CustomLuaClass]
[DisallowMultipleComponent]
[ExecuteInEditMode]
public class SlothComponent : ReferGameObjects
{

	void Awake()
	{

	}
}
