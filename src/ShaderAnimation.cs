using UnityEngine;

/// <summary>
/// 透明度渐变阶段定义
/// </summary>
public enum ShaderAnimationType
{
    /// <summary>
    /// Step1 fades alpha, Step2 drives _U and Step3 drives _Radians.
    /// </summary>
    Step1 = 0,
    Step2 = 1,
    Step3 = 2,
    /// <summary>
    /// Float, Vector and Color tween the shaderName property from the from to the to value.
    /// </summary>
    Float,
    Vector,
    Color
}


[SLua.CustomLuaClass]
public class ShaderAnimation : TTweenAnimation
{
    public Material mat;
    public ShaderAnimationType animationType;
    public string shaderName = "_Fade";
    public float fromF;
    public float toF;
    public Vector3 fromV;
    public Vector3 toV;
    public Color fromC;
    public Color toC;

    void Update()
    {
        base.Update();
        UpdateUV();
    }

    public override void Awake()
    {
        base.Awake();
        // Renderer.material makes a per-instance copy; this throws if there is no Renderer and mat
        // is unset.
        if (mat == null) mat = gameObject.GetComponent<Renderer>().material;
    }

	/// <summary>
	/// Keeps the progress for the Step modes (applied in Update). mat is written directly, so
	/// every user of that material sees the change.
	/// </summary>
	protected override void TweenPlayInterval(float value)
	{
		_currentPercent = value;
		switch(animationType)
		{
		case ShaderAnimationType.Float:
			mat.SetFloat(shaderName,fromF*(1-value)+toF*value);
			break;
		case ShaderAnimationType.Vector:
			{
				// Vector mode blends the reciprocals of z; zero z values divide by zero.
				float offbase =1/toV.z;
				float offset =1/fromV.z;
				float vz=offset-(offset-offbase)*value;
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

    void UpdateUV()
    {
        switch (animationType)
        {
            case ShaderAnimationType.Step1: //透明变换2D
                {
                    // Alpha scales from 0 to toC.a with the tween progress; fromC is unused here.
                    if (mat != null)
                        mat.SetColor(shaderName, new Color(toC.r, toC.g, toC.b, toC.a * _currentPercent));
                } break;
            case ShaderAnimationType.Step2: //3D变换U角度
                {
                    UpdateUAngle();
                } break;
            case ShaderAnimationType.Step3: //3D变换V角度
                {
                    UpdateVAngle();
                } break;
            default:
                break;
        }
    }

    void UpdateUAngle()
    {
        // The value is mirrored: progress toward toF of 90 writes 270.
        if (mat != null)
            mat.SetFloat("_U", 360 - Mathf.Lerp(fromF, toF, _currentPercent));
    }

    void UpdateVAngle()
    {
        if (mat != null)
            mat.SetFloat("_Radians", Mathf.Lerp(fromF, toF, _currentPercent));
    }
}
