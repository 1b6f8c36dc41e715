/*
 * Binds UIAutoPath for Lua, exposing one method and three read-write fields. Each function fetches
 * the component from stack index 1. Setters convert argument 2 to the field's C# type before
 * assigning it. Success is signalled with a leading true, and any failed conversion or cast
 * becomes a Lua error via error(). reg registers everything as instance members and parents the
 * type to MonoBehaviour.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_UIAutoPath : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetParent(IntPtr l)
    {
        try
        {
            UIAutoPath self = (UIAutoPath)checkSelf(l);
            // Only the instance is read from the stack, and Lua gets back just the success flag.
            self.SetParent();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_uiRoot(IntPtr l)
    {
        try
        {
            UIAutoPath self = (UIAutoPath)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.uiRoot);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_uiRoot(IntPtr l)
    {
        try
        {
            UIAutoPath self = (UIAutoPath)checkSelf(l);
            string value;
            // The value at index 2 is converted to a string and replaces uiRoot directly.
            checkType(l, 2, out value);
            self.uiRoot = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_uiLayer(IntPtr l)
    {
        try
        {
            UIAutoPath self = (UIAutoPath)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.uiLayer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_uiLayer(IntPtr l)
    {
        try
        {
            UIAutoPath self = (UIAutoPath)checkSelf(l);
            float value;
            // uiLayer is read as a float, so a Lua number with a fractional part is accepted as
            // is.
            checkType(l, 2, out value);
            self.uiLayer = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_bSet(IntPtr l)
    {
        try
        {
            UIAutoPath self = (UIAutoPath)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.bSet);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_bSet(IntPtr l)
    {
        try
        {
            UIAutoPath self = (UIAutoPath)checkSelf(l);
            bool value;
            // The value at index 2 is converted to a bool before it overwrites bSet.
            checkType(l, 2, out value);
            self.bSet = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// The string names given here are the keys Lua scripts must index. The true on each property
    /// makes it an instance member, resolved through checkSelf.
    /// </summary>
    public static void reg(IntPtr l)
    {
        getTypeTable(l, "UIAutoPath");
        addMember(l, SetParent);
        addMember(l, "uiRoot", get_uiRoot, set_uiRoot, true);
        addMember(l, "uiLayer", get_uiLayer, set_uiLayer, true);
        addMember(l, "bSet", get_bSet, set_bSet, true);
        createTypeMetatable(l, null, typeof(UIAutoPath), typeof(UnityEngine.MonoBehaviour));
    }
}
