/*
 * Binds BuglyHelper for Lua through SLua, in the same pattern as the BuglyAgent binding.
 * SetExtra_s forwards two strings, two read-only static properties return app identifier strings,
 * and reg builds the type table with constructor.
 */
using System;
using LuaInterface;

public class Lua_BuglyHelper : SLua.LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			BuglyHelper o = new BuglyHelper();
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetExtra_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			BuglyHelper.SetExtra(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Pushes the string literal written here rather than reading from BuglyHelper, so changing
	/// what Lua sees means editing this literal. The Android getter below works the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BuglyAppIDForiOS(IntPtr l)
	{
		try
		{
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, "YOUR_BUGLY_IOS_APP_ID");
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_BuglyAppIDForAndroid(IntPtr l)
	{
		try
		{
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, "YOUR_BUGLY_ANDROID_APP_ID");
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	public static void reg(IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l, "BuglyHelper");
		SLua.LuaObject.addMember(l, SetExtra_s);
		SLua.LuaObject.addMember(l, "BuglyAppIDForiOS", get_BuglyAppIDForiOS, null, false);
		SLua.LuaObject.addMember(l, "BuglyAppIDForAndroid", get_BuglyAppIDForAndroid, null, false);
		SLua.LuaObject.createTypeMetatable(l, constructor, typeof(BuglyHelper));
	}
}
