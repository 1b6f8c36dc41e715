/*
 * Exposes the TypewriterEffect component to Lua through SLua. Each static function takes the
 * component from stack index 1 and passes any further arguments to the matching method or field.
 * On success it pushes a leading true; any exception is reported through error instead. reg fills
 * the type table with six methods and four properties: onFinish is write-only, and isActive and
 * mLabel are read-only. It then chains the metatable to MonoBehaviour so that base-class members
 * also resolve. These functions are only reachable from Lua after reg has run.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_TypewriterEffect : LuaObject
{
    /// <summary>
    /// Each binding returns the number of values it pushed. Here that is 1, the success flag alone,
    /// because OnDestroy has no result. If the object at index 1 is not a TypewriterEffect, the
    /// cast throws and the catch turns that into a Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int OnDestroy(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            self.OnDestroy();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetFullText(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            string text;
            // Arguments start at index 2 because index 1 holds the instance.
            checkType(l, 2, out text);
            self.SetFullText(text);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetFullTextWithTime(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            string text;
            checkType(l, 2, out text);
            float time;
            // time is read from index 3 as a float. It and text are passed through with no range
            // or null check here.
            checkType(l, 3, out time);
            self.SetFullTextWithTime(text, time);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ResetToBeginning(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            self.ResetToBeginning();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Restart(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            self.Restart();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Finish(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            self.Finish();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// Getters push the true flag first and the field value second, so they return 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_charsPerSecond(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.charsPerSecond);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_charsPerSecond(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            int value;
            // The Lua value at index 2 is converted to an int before it is assigned.
            checkType(l, 2, out value);
            self.charsPerSecond = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_onFinish(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            Action callback;
            // checkDelegate turns argument 2 into an Action and returns an operation code. 0
            // replaces the handler, 1 adds callback to it and 2 removes it. Any other code leaves
            // onFinish untouched but still reports success.
            int op = LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0)
            {
                self.onFinish = callback;
            }
            else if (op == 1)
            {
                self.onFinish += callback;
            }
            else if (op == 2)
            {
                self.onFinish -= callback;
            }
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_isActive(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.isActive);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_mLabel(IntPtr l)
    {
        try
        {
            TypewriterEffect self = (TypewriterEffect)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.mLabel);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        // getTypeTable leaves the TypewriterEffect table on the stack for each addMember call that
        // follows. For that reason it must come first, and createTypeMetatable must come last.
        getTypeTable(l, "TypewriterEffect");
        addMember(l, OnDestroy);
        addMember(l, SetFullText);
        addMember(l, SetFullTextWithTime);
        addMember(l, ResetToBeginning);
        addMember(l, Restart);
        addMember(l, Finish);
        // The trailing true makes each property an instance member. A null getter or setter leaves
        // that direction unavailable, which makes onFinish write-only and isActive and mLabel
        // read-only.
        addMember(l, "charsPerSecond", get_charsPerSecond, set_charsPerSecond, true);
        addMember(l, "onFinish", null, set_onFinish, true);
        addMember(l, "isActive", get_isActive, null, true);
        addMember(l, "mLabel", get_mLabel, null, true);
        // No constructor function is supplied. Naming MonoBehaviour as the parent lets lookups
        // that miss here fall through to the base type's bindings.
        createTypeMetatable(l, null, typeof(TypewriterEffect), typeof(UnityEngine.MonoBehaviour));
    }
}
