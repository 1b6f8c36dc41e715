/*
 * Exposes UIAutoRoot to Lua, mixing instance members with static ones. Instance members take the
 * component from stack index 1; static members never call checkSelf and work on the class-wide
 * fields. GetLayerById passes a UIAutoPath to the component and returns the Transform it yields.
 * GetInstance_s forwards a GameObject to the static GetInstance. Both string arrays and instance
 * are writable from Lua, so a script assignment replaces the shared value that every C# reader
 * then sees.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_UIAutoRoot : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetLayerById(IntPtr l)
    {
        try
        {
            UIAutoRoot self = (UIAutoRoot)checkSelf(l);
            UIAutoPath path;
            // The path comes from index 2. The Transform result is pushed after the success flag,
            // so Lua receives two values.
            checkType<UIAutoPath>(l, 2, out path);
            UnityEngine.Transform layer = self.GetLayerById(path);
            pushValue(l, true);
            pushValue(l, layer);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// The _s suffix marks this as a static binding. No instance is read, and the GameObject is
    /// taken from index 1. Lua receives only the success flag; any return value of GetInstance is
    /// not pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetInstance_s(IntPtr l)
    {
        try
        {
            UnityEngine.GameObject go;
            checkType<UnityEngine.GameObject>(l, 1, out go);
            UIAutoRoot.GetInstance(go);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// This is a static getter: nothing is read from the stack, and the class-wide array is pushed
    /// directly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_UIR_DEFINE(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, UIAutoRoot.UIR_DEFINE);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_UIR_DEFINE(IntPtr l)
    {
        try
        {
            string[] value;
            // For static setters the new value sits at index 2. The Lua value is converted to a
            // string array, which replaces UIR_DEFINE as a whole rather than updating single
            // entries.
            checkArray<string>(l, 2, out value);
            UIAutoRoot.UIR_DEFINE = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_UIR_PATH_DEFINE(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, UIAutoRoot.UIR_PATH_DEFINE);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_UIR_PATH_DEFINE(IntPtr l)
    {
        try
        {
            string[] value;
            // The same rule applies to UIR_PATH_DEFINE: the converted array replaces the field
            // entirely.
            checkArray<string>(l, 2, out value);
            UIAutoRoot.UIR_PATH_DEFINE = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_instance(IntPtr l)
    {
        try
        {
            pushValue(l, true);
            pushValue(l, UIAutoRoot.instance);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_instance(IntPtr l)
    {
        try
        {
            UIAutoRoot value;
            // Assigning from Lua swaps the class-wide reference, so every later read of
            // UIAutoRoot.instance in C# sees the new value.
            checkType<UIAutoRoot>(l, 2, out value);
            UIAutoRoot.instance = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_blurEffect(IntPtr l)
    {
        try
        {
            UIAutoRoot self = (UIAutoRoot)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.blurEffect);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_blurEffect(IntPtr l)
    {
        try
        {
            UIAutoRoot self = (UIAutoRoot)checkSelf(l);
            GaussianBlur value;
            // Argument 2 must convert to GaussianBlur, or the call ends in a Lua error.
            checkType<GaussianBlur>(l, 2, out value);
            self.blurEffect = value;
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
        getTypeTable(l, "UIAutoRoot");
        addMember(l, GetLayerById);
        addMember(l, GetInstance_s);
        // false registers these as static members on the type table. This matches their getters
        // and setters, which never read an instance; blurEffect uses true because its accessors
        // do.
        addMember(l, "UIR_DEFINE", get_UIR_DEFINE, set_UIR_DEFINE, false);
        addMember(l, "UIR_PATH_DEFINE", get_UIR_PATH_DEFINE, set_UIR_PATH_DEFINE, false);
        addMember(l, "instance", get_instance, set_instance, false);
        addMember(l, "blurEffect", get_blurEffect, set_blurEffect, true);
        createTypeMetatable(l, null, typeof(UIAutoRoot), typeof(UnityEngine.MonoBehaviour));
    }
}
