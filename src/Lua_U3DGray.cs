/*
 * Lets Lua call SetGray on a U3DGray component and read or replace its mr field. It uses the same
 * pattern as the other bindings: a leading true on success, and error() for any exception.
 */
using System;
using LuaInterface;
using SLua;

public class Lua_U3DGray : LuaObject
{
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int SetGray(IntPtr l)
    {
        try
        {
            U3DGray self = (U3DGray)checkSelf(l);
            bool gray;
            // The flag at index 2 is converted to a bool and forwarded unchanged.
            checkType(l, 2, out gray);
            self.SetGray(gray);
            pushValue(l, true);
            return 1;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int get_mr(IntPtr l)
    {
        try
        {
            U3DGray self = (U3DGray)checkSelf(l);
            pushValue(l, true);
            pushValue(l, self.mr);
            return 2;
        }
        catch (Exception e)
        {
            return error(l, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int set_mr(IntPtr l)
    {
        try
        {
            U3DGray self = (U3DGray)checkSelf(l);
            UnityEngine.MeshRenderer value;
            // Argument 2 must convert to a MeshRenderer before mr is replaced. A mismatch throws
            // and becomes a Lua error.
            checkType<UnityEngine.MeshRenderer>(l, 2, out value);
            self.mr = value;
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
        getTypeTable(l, "U3DGray");
        addMember(l, SetGray);
        addMember(l, "mr", get_mr, set_mr, true);
        // Chaining to MonoBehaviour lets base-class members resolve on U3DGray objects from Lua.
        createTypeMetatable(l, null, typeof(U3DGray), typeof(UnityEngine.MonoBehaviour));
    }
}
