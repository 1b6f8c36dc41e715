/*
 * Exposes ShakeAnimation to Lua with Play, Stop and read-write shakeRange and shakeRate,
 * registered with TrunkAnimation as base and with no constructor. Each wrapper takes the component
 * as argument 1, pushes true after the call, and reports exceptions as Lua errors.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;

public class Lua_ShakeAnimation : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Play(IntPtr l)
    {
        try
        {
            ShakeAnimation self = (ShakeAnimation)checkSelf(l);
            // Play hands the current shakeRange and shakeRate to PlayShake, so set both before
            // calling it; the defaults are 0.03 and 1.
            self.Play();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Stop(IntPtr l)
    {
        try
        {
            ShakeAnimation self = (ShakeAnimation)checkSelf(l);
            // Stop forwards to StopShake on the base type and takes no arguments.
            self.Stop();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_shakeRange(IntPtr l)
    {
        try
        {
            ShakeAnimation self = (ShakeAnimation)checkSelf(l);
            pushValue(l, true);
            // The getter returns the stored field, which Play reads each time it is called.
            pushValue(l, self.shakeRange);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_shakeRange(IntPtr l)
    {
        try
        {
            ShakeAnimation self = (ShakeAnimation)checkSelf(l);
            float value;
            checkType(l, 2, out value);
            // Setting the range or rate alone changes nothing on screen; the next Play uses the
            // new values.
            self.shakeRange = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_shakeRate(IntPtr l)
    {
        try
        {
            ShakeAnimation self = (ShakeAnimation)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.shakeRate);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_shakeRate(IntPtr l)
    {
        try
        {
            ShakeAnimation self = (ShakeAnimation)checkSelf(l);
            float value;
            checkType(l, 2, out value);
            self.shakeRate = value;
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
        getTypeTable(l, "ShakeAnimation");
        addMember(l, Play);
        addMember(l, Stop);
        // Both fields use the same getter and setter pattern, reading and writing the component
        // field directly.
        addMember(l, "shakeRange", get_shakeRange, set_shakeRange, true);
        addMember(l, "shakeRate", get_shakeRate, set_shakeRate, true);
        createTypeMetatable(l, null, typeof(ShakeAnimation), typeof(TrunkAnimation));
    }
}
