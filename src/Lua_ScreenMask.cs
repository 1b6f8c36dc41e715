/*
 * Exposes a ScreenMask overlay to Lua through SLua. reg builds the ScreenMask type table, adds the
 * methods and the field accessors, and links the type to Image as its base with no Lua
 * constructor, so instances come from existing objects. Every wrapper reads the target from the
 * first Lua argument with checkSelf and any further arguments from index 2 on. It then calls the
 * component and pushes true ahead of any result; the returned count includes that flag. Any
 * exception is turned into a Lua error by error, so nothing is thrown back across the native
 * callback.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;

public class Lua_ScreenMask : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Hide(IntPtr l)
    {
        try
        {
            // Hide does nothing when maskBtn is unset. Otherwise it fades the overlay to
            // disableColor and stops both the overlay and maskBtn from taking raycasts.
            ScreenMask self = (ScreenMask)checkSelf(l);
            self.Hide();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ShowFullMask(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            self.ShowFullMask();
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int Show(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            Vector4[] areas;
            // Argument 2 is the array of areas. An empty array makes Show fall back to the full
            // mask, and in that case the function at argument 3 is not stored.
            checkArray<Vector4>(l, 2, out areas);
            Action fun;
            // The callback runs once, on the first click on the overlay after Show, and is then
            // cleared.
            LuaDelegation.checkDelegate(l, 3, out fun);
            self.Show(areas, fun);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int OnPointerClick(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            PointerEventData eventData;
            // Calling OnPointerClick or OnPointerDown from Lua needs a PointerEventData. In
            // OnPointerDown, its position decides whether maskBtn keeps taking raycasts.
            checkType<PointerEventData>(l, 2, out eventData);
            self.OnPointerClick(eventData);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int OnPointerDown(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            PointerEventData eventData;
            checkType<PointerEventData>(l, 2, out eventData);
            self.OnPointerDown(eventData);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_maskBtn(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            // Getters push two values: the success flag and then the field.
            pushValue(l, true);
            pushValue(l, self.maskBtn);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_maskBtn(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            TButton value;
            checkType<TButton>(l, 2, out value);
            // Setting maskBtn to null makes Hide and Show return without doing anything.
            self.maskBtn = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_enableColor(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.enableColor);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_enableColor(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            Color value;
            // Colors from Lua are read at argument 2. Show and ShowFullMask apply enableColor and
            // Hide applies disableColor, so a change shows only on the next such call.
            checkType(l, 2, out value);
            self.enableColor = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_disableColor(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.disableColor);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_disableColor(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            Color value;
            checkType(l, 2, out value);
            self.disableColor = value;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_screenClick(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            Action handler;
            // checkDelegate reports how Lua wrote the field: 0 replaces the handler list, 1 adds a
            // handler and 2 removes one. Any other value leaves screenClick unchanged but still
            // reports success.
            int op = LuaDelegation.checkDelegate(l, 2, out handler);
            if (op == 0)
                self.screenClick = handler;
            else if (op == 1)
                self.screenClick += handler;
            else if (op == 2)
                self.screenClick -= handler;
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_material(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.material);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_material(IntPtr l)
    {
        try
        {
            ScreenMask self = (ScreenMask)checkSelf(l);
            Material value;
            checkType<Material>(l, 2, out value);
            self.material = value;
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
        getTypeTable(l, "ScreenMask");
        addMember(l, Hide);
        addMember(l, ShowFullMask);
        addMember(l, Show);
        addMember(l, OnPointerClick);
        addMember(l, OnPointerDown);
        addMember(l, "maskBtn", get_maskBtn, set_maskBtn, true);
        addMember(l, "enableColor", get_enableColor, set_enableColor, true);
        addMember(l, "disableColor", get_disableColor, set_disableColor, true);
        // screenClick is write-only from Lua. No getter is registered, so only assigning, adding
        // and removing go through set_screenClick.
        addMember(l, "screenClick", null, set_screenClick, true);
        addMember(l, "material", get_material, set_material, true);
        // The null constructor leaves Lua unable to create a ScreenMask, and the Image base lets
        // member lookups reach the Image bindings.
        createTypeMetatable(l, null, typeof(ScreenMask), typeof(UnityEngine.UI.Image));
    }
}
