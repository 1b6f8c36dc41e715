/*
 * Scrolls a texture offset on the renderer's material; the offset is the tween value times uSpeed
 * and vSpeed.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
[ExecuteInEditMode]
public class MatUVAnimation : TTweenAnimation
{
	public string propertyName = "_MainTex";
	public float from = 0f;
	public float to = 1f;
	public float uSpeed = 1f;
	public float vSpeed = 0f;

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

	protected override void TweenPlayInterval(float value){
		// With uSpeed 1 and vSpeed 0, the u offset goes from 0 at value 0 to 1 at value 1.
		render.material.SetTextureOffset(propertyName,new Vector2(uSpeed*value,vSpeed*value));
	}
}
