/*
 * Gives Lua the static SetOrder helper and read-write access to the sortingOrder field of
 * SetRendererQueue. The type is registered with MonoBehaviour as its base and no constructor. Each
 * wrapper pushes true before any value, and exceptions become Lua errors.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;

public class Lua_SetRendererQueue : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetOrder_s(IntPtr l)
    {
        try
        {
            GameObject go;
            checkType<GameObject>(l, 1, out go);
            int order;
            checkType(l, 2, out order);
            // The GameObject comes from argument 1 and the order from argument 2, because a static
            // call has no self.
            SetRendererQueue.SetOrder(go, order);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_sortingOrder(IntPtr l)
    {
        try
        {
            SetRendererQueue self = (SetRendererQueue)checkSelf(l);
            pushValue(l, true);
            // A value of -1 here tells Start to leave the renderers alone.
            pushValue(l, self.sortingOrder);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_sortingOrder(IntPtr l)
    {
        try
        {
            SetRendererQueue self = (SetRendererQueue)checkSelf(l);
            int value;
            checkType(l, 2, out value);
            // Only stores the value; renderers change only at Awake and Start (not for -1) or through SetOrder.
            self.sortingOrder = value;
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
        getTypeTable(l, "SetRendererQueue");
        addMember(l, SetOrder_s);
        // Registering the getter and setter pair makes sortingOrder read and write like a plain
        // Lua field.
        addMember(l, "sortingOrder", get_sortingOrder, set_sortingOrder, true);
        createTypeMetatable(l, null, typeof(SetRendererQueue), typeof(MonoBehaviour));
    }
}
