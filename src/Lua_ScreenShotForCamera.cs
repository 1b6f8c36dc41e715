/*
 * Binds the static screenshot helpers of ScreenShotForCamera to Lua, along with a constructor,
 * since the class is plain and not a component. The static wrappers have no self, so their
 * arguments start at index 1. Each wrapper pushes true, and the capture wrappers also push the
 * resulting texture.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;

public class Lua_ScreenShotForCamera : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int constructor(IntPtr l)
    {
        try
        {
            ScreenShotForCamera instance = new ScreenShotForCamera();
            pushValue(l, true);
            pushValue(l, instance);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CaptureScreenInner_s(IntPtr l)
    {
        try
        {
            string fileName;
            // The PNG is written to this file.
            checkType(l, 1, out fileName);
            ScreenShotForCamera.CaptureScreenInner(fileName);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CaptureScreen_s(IntPtr l)
    {
        try
        {
            bool createPic;
            // When createPic is true, the PNG is written only if fileName is non-empty; write
            // errors are logged, not raised.
            checkType(l, 1, out createPic);
            string fileName;
            checkType(l, 2, out fileName);
            Texture2D texture = ScreenShotForCamera.CaptureScreen(createPic, fileName);
            pushValue(l, true);
            pushValue(l, texture);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int CaptureCamera_s(IntPtr l)
    {
        try
        {
            Camera camera;
            // The camera renders once into a temporary target sized to the screen. Its own target
            // texture and the active render texture are put back afterwards.
            checkType<Camera>(l, 1, out camera);
            bool createPic;
            checkType(l, 2, out createPic);
            string fileName;
            checkType(l, 3, out fileName);
            Texture2D texture = ScreenShotForCamera.CaptureCamera(camera, createPic, fileName);
            pushValue(l, true);
            pushValue(l, texture);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    public static void reg(IntPtr l)
    {
        getTypeTable(l, "ScreenShotForCamera");
        addMember(l, CaptureScreenInner_s);
        addMember(l, CaptureScreen_s);
        addMember(l, CaptureCamera_s);
        // Unlike the component bindings, this one passes a constructor so Lua can create an
        // instance.
        createTypeMetatable(l, constructor, typeof(ScreenShotForCamera));
    }
}
