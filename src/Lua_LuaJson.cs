/*
 * Exposes LuaJson to SLua scripts through a constructor and static wrappers that turn strings into
 * LuaTable values and back, or into plain objects. Each wrapper reads its argument from slot 1,
 * calls LuaJson, pushes true and the result, and reports exceptions as Lua errors. reg builds the
 * LuaJson type table and its metatable.
 */
using System;
using SLua;
using LuaInterface;
using UnityEngine;
public class Lua_LuaJson : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int constructor(IntPtr l)
    {
        try
        {
            // A new LuaJson is built on every call and returned to Lua after the success flag.
            LuaJson o;
            o=new LuaJson();
            pushValue(l,true);
            pushValue(l,o);
            return 2;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int UnEscape_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.String a=LuaJson.UnEscape(a1);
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
    static public int decode_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            // The decoded LuaTable is pushed as a single result. encode_s below takes a LuaTable
            // and returns a string.
            SLua.LuaTable a=LuaJson.decode(a1);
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
    static public int encode_s(IntPtr l)
    {
        try
        {
            SLua.LuaTable a1;
            checkType(l, 1, out a1);
            System.String a=LuaJson.encode(a1);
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
    static public int ParseTable_s(IntPtr l)
    {
        try
        {
            SLua.LuaTable a1;
            checkType(l, 1, out a1);
            System.Object a=LuaJson.ParseTable(a1);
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
    static public int ParseValue_s(IntPtr l)
    {
        try
        {
            // The argument is declared as Object, so slot 1 accepts any Lua value and the
            // conversion is left to ParseValue.
            System.Object a1;
            checkType(l, 1, out a1);
            System.Object a=LuaJson.ParseValue(a1);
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
        getTypeTable(l,"LuaJson");
        addMember(l,UnEscape_s);
        addMember(l,decode_s);
        addMember(l,encode_s);
        addMember(l,ParseTable_s);
        addMember(l,ParseValue_s);
        // Unlike the LuaHelper registration, a constructor is passed here, so scripts can create
        // LuaJson instances. No parent type is named.
        createTypeMetatable(l,constructor, typeof(LuaJson));
    }
}
