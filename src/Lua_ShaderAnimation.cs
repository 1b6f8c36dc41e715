/*
 * Makes ShaderAnimation, a TTweenAnimation that drives a material property, scriptable from Lua.
 * reg registers Awake plus getter and setter pairs for the material, the mode, the property name
 * and three pairs of from and to values, with TTweenAnimation as base and no constructor. Every
 * wrapper takes the component as argument 1 and any new value as argument 2, pushes true first,
 * and turns exceptions into Lua errors. The setters only store fields. The tween reads them on
 * each progress update and each frame, so changes show on the next one.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;

public class Lua_ShaderAnimation : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Awake(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            // Awake runs the base Awake and then, if mat is still null, takes the material of the
            // Renderer on the same object; a mat set beforehand is kept. Calling it again also
            // repeats the base Awake.
            self.Awake();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_mat(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.mat);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_mat(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            Material value;
            checkType<Material>(l, 2, out value);
            // The Step modes skip their per-frame writes while mat is null.
            self.mat = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_animationType(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            // The mode crosses to Lua as its integer value: Step1 is 0, Step2 is 1 and Step3 is 2,
            // then Float 3, Vector 4 and Color 5.
            pushEnum(l, (int)self.animationType);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_animationType(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            ShaderAnimationType value;
            // Step modes write each frame from the stored progress, and the other three only when
            // the tween reports progress. Step2 and Step3 ignore shaderName and always set their
            // own fixed property names.
            checkEnum<ShaderAnimationType>(l, 2, out value);
            self.animationType = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_shaderName(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.shaderName);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_shaderName(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            string value;
            checkType(l, 2, out value);
            // shaderName defaults to _Fade and names the property written in the Step1, Float,
            // Vector and Color modes.
            self.shaderName = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_fromF(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            // Getters return the stored field, not the value last written to the material.
            pushValue(l, true);
            pushValue(l, self.fromF);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_fromF(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            float value;
            checkType(l, 2, out value);
            // fromF and toF feed Float mode, where progress 0.25 with 0 and 8 gives 0*0.75+8*0.25
            // = 2. They also feed the angle modes: Step2 sets _U to 360 minus the blend, so 0 to
            // 90 at half progress gives 315, while Step3 sets _Radians to the plain blend.
            self.fromF = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_toF(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.toF);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_toF(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            float value;
            checkType(l, 2, out value);
            self.toF = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_fromV(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.fromV);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_fromV(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            Vector3 value;
            checkType(l, 2, out value);
            // fromV and toV feed only Vector mode. There the x and y components blend linearly
            // with progress, while the z component is built from the reciprocals of both z values
            // instead.
            self.fromV = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_toV(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.toV);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_toV(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            Vector3 value;
            checkType(l, 2, out value);
            self.toV = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_fromC(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.fromC);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_fromC(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            Color value;
            checkType(l, 2, out value);
            // fromC is used only by Color mode. Step1 ignores it and writes toC with its alpha
            // scaled by progress, so toC.a 0.8 at half progress gives alpha 0.4.
            self.fromC = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_toC(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.toC);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_toC(IntPtr l)
    {
        try
        {
            ShaderAnimation self = (ShaderAnimation)checkSelf(l);
            Color value;
            checkType(l, 2, out value);
            // toC serves both Color mode, as the end of the blend, and Step1, as the full-strength
            // color.
            self.toC = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "ShaderAnimation");
        addMember(l, Awake);
        addMember(l, "mat", get_mat, set_mat, true);
        addMember(l, "animationType", get_animationType, set_animationType, true);
        addMember(l, "shaderName", get_shaderName, set_shaderName, true);
        addMember(l, "fromF", get_fromF, set_fromF, true);
        addMember(l, "toF", get_toF, set_toF, true);
        addMember(l, "fromV", get_fromV, set_fromV, true);
        addMember(l, "toV", get_toV, set_toV, true);
        addMember(l, "fromC", get_fromC, set_fromC, true);
        addMember(l, "toC", get_toC, set_toC, true);
        // The TTweenAnimation base lets Lua reach the inherited tween members through this type.
        createTypeMetatable(l, null, typeof(ShaderAnimation), typeof(TTweenAnimation));
    }
}
