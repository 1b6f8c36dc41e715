/*
 * Lerps the renderer's material color from `from` to `to` with the tween value.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class MatColorAnimation : TTweenAnimation
{
	public Color from = Color.white;
	public Color to = Color.white;

	/// <summary>
	/// Found on this GameObject at first use unless one is assigned.
	/// </summary>
	Renderer _render;
	public Renderer render
	{
		get
		{
			if(_render == null)
			{
				_render = GetComponent<Renderer>();
			}
			return _render;
		}
		set
		{
			_render = value;
		}
	}

	protected override void TweenPlayInterval(float value)
	{
		render.material.color = Color.Lerp(from,to,value);
	}
}
