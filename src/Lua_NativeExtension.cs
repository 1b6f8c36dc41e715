using System;
using SLua;
using LuaInterface;
using UnityEngine;
/// <summary>
/// Exposes NativeExtension's static bridge to Lua: TryCall, GetValue and IsFunc, answered by the
/// NativeExtensionPlugin instance. Every wrapper pushes true first and then any result.
/// </summary>
public class Lua_NativeExtension : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int TryCall_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            // Every argument after the method name goes into the params array as it is: a Lua
            // function arrives as a LuaFunction.
            System.Object[] a2;
            checkParams(l, 2, out a2);
            System.Object a=NativeExtension.TryCall(a1,a2);
            pushValue(l, true);
            pushValue(l,a);
            return 2;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetValue_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.Object a=NativeExtension.GetValue(a1);
            pushValue(l, true);
            pushValue(l,a);
            return 2;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int IsFunc_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.Boolean a=NativeExtension.IsFunc(a1);
            pushValue(l, true);
            pushValue(l,a);
            return 2;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    static public void reg(IntPtr l)
    {
        getTypeTable(l,"NativeExtension");
        addMember(l,TryCall_s);
        addMember(l,GetValue_s);
        addMember(l,IsFunc_s);
        createTypeMetatable(l,null, typeof(NativeExtension),typeof(NativeExtensionBase));
    }
}
