/*
 * Exposes the static helpers of LuaHelper, plus one instance method, to SLua scripts. Each wrapper
 * reads its arguments from the Lua stack by position with checkType and calls the matching
 * LuaHelper member. It then pushes true followed by any result and returns the number of values
 * pushed. Any exception becomes a Lua error through error(l, e) rather than escaping into native
 * code. reg must run against a live Lua state to build the LuaHelper type table, attach every
 * wrapper and the isSimualteWeakNet property, and create the metatable that makes them reachable
 * from scripts.
 */
using System;
using SLua;
using LuaInterface;
using UnityEngine;
public class Lua_LuaHelper : LuaObject
{
    /// <summary>
    /// Runs on an existing LuaHelper object: checkSelf takes the instance from the call's first
    /// slot. That is why it has no _s suffix, unlike the static wrappers below. The
    /// MonoPInvokeCallback attribute on every wrapper lets native Lua code call back into these
    /// managed methods under ahead-of-time compilation.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SingtonInit(IntPtr l)
    {
        try
        {
            LuaHelper self=(LuaHelper)checkSelf(l);
            self.SingtonInit();
            // There is nothing to return besides the leading true success flag, so the count is 1;
            // wrappers that also push a result return 2.
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Two Lua numbers from slots 1 and 2 are read as Single before the call. The Single result
    /// goes back as a Lua number after the true flag, so the count is 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int RandomFloat_s(IntPtr l)
    {
        try
        {
            System.Single a1;
            checkType(l, 1, out a1);
            System.Single a2;
            checkType(l, 2, out a2);
            System.Single a=LuaHelper.RandomFloat(a1,a2);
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
    static public int CloseInput_s(IntPtr l)
    {
        try
        {
            LuaHelper.CloseInput();
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    /// <summary>
    /// Slot 1 must hold a Transform userdata and slot 2 a string. If either has the wrong type,
    /// checkType throws, and the catch turns that into a Lua error for the script.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetLayer_s(IntPtr l)
    {
        try
        {
            UnityEngine.Transform a1;
            checkType(l, 1, out a1);
            System.String a2;
            checkType(l, 2, out a2);
            LuaHelper.SetLayer(a1,a2);
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int UrlPathCombine_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.String a2;
            checkType(l, 2, out a2);
            // Both path parts are read as strings from slots 1 and 2, and the combined string is
            // returned as the single result after the flag. PathCombine_s below has the same
            // shape.
            System.String a=LuaHelper.UrlPathCombine(a1,a2);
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
    static public int OpenInput_s(IntPtr l)
    {
        try
        {
            LuaHelper.OpenInput();
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ReStart_s(IntPtr l)
    {
        try
        {
            LuaHelper.ReStart();
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetMillisecond_s(IntPtr l)
    {
        try
        {
            // The Double result reaches Lua as an ordinary number.
            System.Double a=LuaHelper.GetMillisecond();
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
    static public int PathCombine_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.String a2;
            checkType(l, 2, out a2);
            System.String a=LuaHelper.PathCombine(a1,a2);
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
    static public int GetAllLuaConfigs_s(IntPtr l)
    {
        try
        {
            // The whole string array is pushed as one value, so Lua receives it in a single return
            // slot after the flag; GetAllMediators_s does the same.
            System.String[] a=LuaHelper.GetAllLuaConfigs();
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
    static public int GetAllMediators_s(IntPtr l)
    {
        try
        {
            System.String[] a=LuaHelper.GetAllMediators();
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
    static public int CheckDirectory_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.Boolean a2;
            checkType(l, 2, out a2);
            // Slot 2 is a Boolean passed through to CheckDirectory unchanged. The Boolean result
            // is returned to Lua after the success flag, so a false result is still a successful
            // call.
            System.Boolean a=LuaHelper.CheckDirectory(a1,a2);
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
    static public int GetPathFileName_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.String a=LuaHelper.GetPathFileName(a1);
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
    static public int FileExists_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.Boolean a=LuaHelper.FileExists(a1);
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
    static public int FileDelete_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            // The Boolean result is pushed as a second value, separate from the leading true. A
            // false here comes from FileDelete itself and is not a failed call.
            System.Boolean a=LuaHelper.FileDelete(a1);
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
    static public int DirectoryExists_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.Boolean a=LuaHelper.DirectoryExists(a1);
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
    static public int CopyDirectory_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.String a2;
            checkType(l, 2, out a2);
            // Source and destination are read from slots 1 and 2 in that order, so swapping the
            // Lua arguments swaps the direction of the copy.
            System.Boolean a=LuaHelper.CopyDirectory(a1,a2);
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
    static public int ListenUpdate_s(IntPtr l)
    {
        try
        {
            System.Action a1;
            // checkDelegate converts the Lua function in slot 1 into a System.Action, so LuaHelper
            // receives a C# delegate rather than a raw Lua reference.
            LuaDelegation.checkDelegate(l, 1, out a1);
            LuaHelper.ListenUpdate(a1);
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ListenEsc_s(IntPtr l)
    {
        try
        {
            System.Action a1;
            // Same delegate conversion as in ListenUpdate_s, with the result passed to ListenEsc.
            LuaDelegation.checkDelegate(l, 1, out a1);
            LuaHelper.ListenEsc(a1);
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int ListenEnter_s(IntPtr l)
    {
        try
        {
            System.Action a1;
            // Same delegate conversion as in ListenUpdate_s, with the result passed to
            // ListenEnter.
            LuaDelegation.checkDelegate(l, 1, out a1);
            LuaHelper.ListenEnter(a1);
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int SetBuglyStatus_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            LuaHelper.SetBuglyStatus(a1);
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int GetClipBoardString_s(IntPtr l)
    {
        try
        {
            // Takes no arguments and returns the string after the success flag.
            System.String a=LuaHelper.GetClipBoardString();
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
    static public int ConvertUnicodeToString_s(IntPtr l)
    {
        try
        {
            // The argument is read as Int16, unlike the Int32 operands of the bit helpers below.
            System.Int16 a1;
            checkType(l, 1, out a1);
            System.String a=LuaHelper.ConvertUnicodeToString(a1);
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
    static public int BitSHL_s(IntPtr l)
    {
        try
        {
            // The bit helpers share one shape: each operand is read as Int32 from consecutive
            // slots, and the Int32 result is pushed back after the flag.
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Int32 a2;
            checkType(l, 2, out a2);
            System.Int32 a=LuaHelper.BitSHL(a1,a2);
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
    static public int BitSHR_s(IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Int32 a2;
            checkType(l, 2, out a2);
            System.Int32 a=LuaHelper.BitSHR(a1,a2);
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
    static public int BitOR_s(IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Int32 a2;
            checkType(l, 2, out a2);
            System.Int32 a=LuaHelper.BitOR(a1,a2);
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
    static public int BitXOR_s(IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Int32 a2;
            checkType(l, 2, out a2);
            System.Int32 a=LuaHelper.BitXOR(a1,a2);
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
    static public int BitAND_s(IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            System.Int32 a2;
            checkType(l, 2, out a2);
            System.Int32 a=LuaHelper.BitAND(a1,a2);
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
    static public int BitNOT_s(IntPtr l)
    {
        try
        {
            System.Int32 a1;
            checkType(l, 1, out a1);
            // BitNOT_s is the only bit wrapper with a single operand, read from slot 1.
            System.Int32 a=LuaHelper.BitNOT(a1);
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
    static public int EscapeURL_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            // The string result of EscapeURL is returned after the flag. UnEscapeURL_s below
            // mirrors it with the reverse call.
            System.String a=LuaHelper.EscapeURL(a1);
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
    static public int UnEscapeURL_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            System.String a=LuaHelper.UnEscapeURL(a1);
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
    static public int DebugTime_s(IntPtr l)
    {
        try
        {
            System.String a1;
            checkType(l, 1, out a1);
            // Only the flag is pushed, so the call returns no value to Lua besides success.
            LuaHelper.DebugTime(a1);
            pushValue(l, true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l, e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int get_isSimualteWeakNet(IntPtr l)
    {
        try
        {
            // Getter for the static field: it reads nothing from the stack and returns the flag
            // plus the field's current value.
            pushValue(l,true);
            pushValue(l, LuaHelper.isSimualteWeakNet);
            return 2;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static public int set_isSimualteWeakNet(IntPtr l)
    {
        try
        {
            System.Boolean v;
            // The new value is read from slot 2; slot 1 is left unread by this setter.
            checkType(l,2,out v);
            LuaHelper.isSimualteWeakNet=v;
            pushValue(l,true);
            return 1;
        }
        catch(Exception e)
        {
            return error(l,e);
        }
    }
    /// <summary>
    /// getTypeTable opens the LuaHelper table that each following addMember fills, and
    /// createTypeMetatable finishes that registration, so it has to stay last.
    /// </summary>
    static public void reg(IntPtr l)
    {
        getTypeTable(l,"LuaHelper");
        addMember(l,SingtonInit);
        addMember(l,RandomFloat_s);
        addMember(l,CloseInput_s);
        addMember(l,SetLayer_s);
        addMember(l,UrlPathCombine_s);
        addMember(l,OpenInput_s);
        addMember(l,ReStart_s);
        addMember(l,GetMillisecond_s);
        addMember(l,PathCombine_s);
        addMember(l,GetAllLuaConfigs_s);
        addMember(l,GetAllMediators_s);
        addMember(l,CheckDirectory_s);
        addMember(l,GetPathFileName_s);
        addMember(l,FileExists_s);
        addMember(l,FileDelete_s);
        addMember(l,DirectoryExists_s);
        addMember(l,CopyDirectory_s);
        addMember(l,ListenUpdate_s);
        addMember(l,ListenEsc_s);
        addMember(l,ListenEnter_s);
        addMember(l,SetBuglyStatus_s);
        addMember(l,GetClipBoardString_s);
        addMember(l,ConvertUnicodeToString_s);
        addMember(l,BitSHL_s);
        addMember(l,BitSHR_s);
        addMember(l,BitOR_s);
        addMember(l,BitXOR_s);
        addMember(l,BitAND_s);
        addMember(l,BitNOT_s);
        addMember(l,EscapeURL_s);
        addMember(l,UnEscapeURL_s);
        addMember(l,DebugTime_s);
        // The false argument registers the property as not bound to an instance, matching the
        // static field it wraps.
        addMember(l,"isSimualteWeakNet",get_isSimualteWeakNet,set_isSimualteWeakNet,false);
        // Passing null as the constructor leaves scripts no way to create a LuaHelper by calling
        // the type. MonoBehaviour is named as its parent type.
        createTypeMetatable(l,null, typeof(LuaHelper),typeof(UnityEngine.MonoBehaviour));
    }
}
