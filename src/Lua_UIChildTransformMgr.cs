/*
 * Binds UIChildTransformMgr for Lua. Four methods each take a GameObject from argument 2 and pass
 * it to the component. The follows property exposes the component's FollowItem array for reading
 * and wholesale replacement. Every call reports success with a leading true and turns exceptions
 * into Lua errors.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_UIChildTransformMgr : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int RemoveItem(IntPtr l)
    {
        try
        {
            UIChildTransformMgr self = (UIChildTransformMgr)checkSelf(l);
            UnityEngine.GameObject go;
            // The GameObject is converted at index 2. A value of another type fails here and
            // surfaces through the catch as a Lua error.
            checkType<UnityEngine.GameObject>(l, 2, out go);
            self.RemoveItem(go);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    /// <summary>
    /// KeepPosFollow, KeepScaleFollow and KeepAngleFollow share one shape and differ only in the
    /// component method they call. A change to one binding usually has to be made in all three.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int KeepPosFollow(IntPtr l)
    {
        try
        {
            UIChildTransformMgr self = (UIChildTransformMgr)checkSelf(l);
            UnityEngine.GameObject go;
            checkType<UnityEngine.GameObject>(l, 2, out go);
            self.KeepPosFollow(go);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int KeepScaleFollow(IntPtr l)
    {
        try
        {
            UIChildTransformMgr self = (UIChildTransformMgr)checkSelf(l);
            UnityEngine.GameObject go;
            checkType<UnityEngine.GameObject>(l, 2, out go);
            self.KeepScaleFollow(go);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int KeepAngleFollow(IntPtr l)
    {
        try
        {
            UIChildTransformMgr self = (UIChildTransformMgr)checkSelf(l);
            UnityEngine.GameObject go;
            checkType<UnityEngine.GameObject>(l, 2, out go);
            self.KeepAngleFollow(go);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_follows(IntPtr l)
    {
        try
        {
            UIChildTransformMgr self = (UIChildTransformMgr)checkSelf(l);
            pushValue(l, true);
            // The array is pushed after the success flag. How Lua sees its FollowItem elements
            // depends on how that nested type is bound.
            pushValue(l, self.follows);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_follows(IntPtr l)
    {
        try
        {
            UIChildTransformMgr self = (UIChildTransformMgr)checkSelf(l);
            UIChildTransformMgr.FollowItem[] value;
            // The Lua value at index 2 is converted to a FollowItem array that replaces follows as
            // a whole; it is not merged with the existing items.
            checkArray<UIChildTransformMgr.FollowItem>(l, 2, out value);
            self.follows = value;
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
        getTypeTable(l, "UIChildTransformMgr");
        addMember(l, RemoveItem);
        addMember(l, KeepPosFollow);
        addMember(l, KeepScaleFollow);
        addMember(l, KeepAngleFollow);
        addMember(l, "follows", get_follows, set_follows, true);
        // Registered with MonoBehaviour as parent, so base-class members resolve on these objects
        // as well.
        createTypeMetatable(l, null, typeof(UIChildTransformMgr), typeof(UnityEngine.MonoBehaviour));
    }
}
