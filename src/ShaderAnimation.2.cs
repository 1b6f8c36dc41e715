using UnityEngine;
using SLua;

[CustomLuaClass]
public class ShaderAnimation : TTweenAnimation
{
	public Material mat;
	public string shaderName = "";
	public ShaderAnimationType animationType = ShaderAnimationType.Float;
	public float fromF = 0;
	public float toF = 1;
	public Vector3 fromV = Vector3.zero;
	public Vector3 toV = Vector3.one;
	public Color fromC = Color.white;
	public Color toC = Color.black;

    public override void Awake()
    {
        base.Awake();
    }

	/// <summary>
	/// mat is written directly, so every user of that material sees the change.
	/// </summary>
	protected override void TweenPlayIntervarl(float value)
	{
		switch(animationType)
		{
		case ShaderAnimationType.Float:
			mat.SetFloat(shaderName,fromF*(1-value)+toF*value);
			break;
		case ShaderAnimationType.Vector:
			{
				// Vector mode blends the reciprocals of z; zero z values divide by zero.
				float offbase =1/toV.z;
				float offest =1/fromV.z;
				float vz=offest-(offest-offbase)*value;
				// At value 0 the z term is 1/0 and becomes infinity.
				var tov=new Vector3(toV.x,toV.y,1/(vz*(value)));
				mat.SetVector(shaderName,Vector3.Lerp(fromV,tov,value));
				break;
			}
		case ShaderAnimationType.Color:
			mat.SetColor(shaderName,Color.Lerp(fromC,toC,value));
			break;
		}
	}
}
