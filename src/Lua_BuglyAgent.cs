/*
 * Exposes the static BuglyAgent API to Lua scripts through SLua. Each _s function reads its
 * arguments from the Lua stack by position, calls the matching BuglyAgent method, and pushes true
 * as a success flag. The get_ functions push true followed by a property value. Any exception
 * thrown while arguments are read or while the call runs is caught and passed to
 * SLua.LuaObject.error, so it does not escape into Lua. reg builds the BuglyAgent type table for a
 * Lua state, binding every function here and installing constructor for creating instances.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class Lua_BuglyAgent : SLua.LuaObject
{
	/// <summary>
	/// Runs when Lua constructs a BuglyAgent. It returns 2 because it pushes the success flag and
	/// then the new object, and Lua receives both.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			BuglyAgent o = new BuglyAgent();
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Static calls carry no self, so the two integers come from slots 1 and 2. The function
	/// returns 1 because only the success flag is pushed; any result of the call is discarded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ConfigCrashReporter_s(IntPtr l)
	{
		try
		{
			int a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			int a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			BuglyAgent.ConfigCrashReporter(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Slot 1 is read as a string and forwarded unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int InitWithAppId_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			BuglyAgent.InitWithAppId(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Takes no arguments from the stack, so any values Lua passes are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int EnableExceptionHandler_s(IntPtr l)
	{
		try
		{
			BuglyAgent.EnableExceptionHandler();
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// checkDelegate wraps the Lua function in slot 1 as a LogCallbackDelegate, so C# code can call
	/// back into Lua through it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RegisterLogCallback_s(IntPtr l)
	{
		try
		{
			BuglyAgent.LogCallbackDelegate a1;
			SLua.LuaDelegation.checkDelegate(l, 1, out a1);
			BuglyAgent.RegisterLogCallback(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// The Lua function in slot 1 is wrapped as a Func. When invoked, it must yield a Dictionary
	/// mapping strings to strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetLogCallbackExtrasHandler_s(IntPtr l)
	{
		try
		{
			System.Func<System.Collections.Generic.Dictionary<System.String, System.String>> a1;
			SLua.LuaDelegation.checkDelegate(l, 1, out a1);
			BuglyAgent.SetLogCallbackExtrasHandler(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Chooses an overload by argument count from lua_gettop. For example, (exception, message)
	/// gives 2 and takes the first branch, which needs slot 1 to hold an Exception object. Three
	/// strings give 3 and take the second branch. Any other count, such as 1 or 4, pushes false and
	/// a message and returns 2 instead of raising an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReportException_s(IntPtr l)
	{
		try
		{
			int argc = LuaDLL.lua_gettop(l);
			if (argc == 2)
			{
				System.Exception a1;
				SLua.LuaObject.checkType(l, 1, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 2, out a2);
				BuglyAgent.ReportException(a1, a2);
				SLua.LuaObject.pushValue(l, true);
				return 1;
			}
			else if (argc == 3)
			{
				string a1;
				SLua.LuaObject.checkType(l, 1, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 2, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 3, out a3);
				BuglyAgent.ReportException(a1, a2, a3);
				SLua.LuaObject.pushValue(l, true);
				return 1;
			}
			else
			{
				SLua.LuaObject.pushValue(l, false);
				LuaDLL.lua_pushstring(l, "No matched override function to call");
				return 2;
			}
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Mirrors RegisterLogCallback_s: slot 1 is converted to a LogCallbackDelegate before it is
	/// passed on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UnregisterLogCallback_s(IntPtr l)
	{
		try
		{
			BuglyAgent.LogCallbackDelegate a1;
			SLua.LuaDelegation.checkDelegate(l, 1, out a1);
			BuglyAgent.UnregisterLogCallback(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetUserId_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			BuglyAgent.SetUserId(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// The single argument in slot 1 is read as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetScene_s(IntPtr l)
	{
		try
		{
			int a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			BuglyAgent.SetScene(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Two strings are read from slots 1 and 2, in the order AddSceneData expects them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int AddSceneData_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			BuglyAgent.AddSceneData(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Slot 1 is read as a bool. ConfigAutoQuitApplication_s below follows the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ConfigDebugMode_s(IntPtr l)
	{
		try
		{
			bool a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			BuglyAgent.ConfigDebugMode(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ConfigAutoQuitApplication_s(IntPtr l)
	{
		try
		{
			bool a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			BuglyAgent.ConfigAutoQuitApplication(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// checkEnum, not checkType, reads slot 1 as a LogSeverity value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ConfigAutoReportLogLevel_s(IntPtr l)
	{
		try
		{
			LogSeverity a1;
			SLua.LuaObject.checkEnum(l, 1, out a1);
			BuglyAgent.ConfigAutoReportLogLevel(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Reads three strings and then a 64-bit integer from slots 1 to 4, matching the parameter
	/// order of ConfigDefault.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ConfigDefault_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 3, out a3);
			System.Int64 a4;
			SLua.LuaObject.checkType(l, 4, out a4);
			BuglyAgent.ConfigDefault(a1, a2, a3, a4);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// checkParams collects the arguments from slot 3 onward into an object array. This lets Lua
	/// pass a variable number of trailing values after the two strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int DebugLog_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			System.Object[] a3;
			SLua.LuaObject.checkParams(l, 3, out a3);
			BuglyAgent.DebugLog(a1, a2, a3);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Same layout as DebugLog_s, except that slot 1 is a LogSeverity read with checkEnum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int PrintLog_s(IntPtr l)
	{
		try
		{
			LogSeverity a1;
			SLua.LuaObject.checkEnum(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			System.Object[] a3;
			SLua.LuaObject.checkParams(l, 3, out a3);
			BuglyAgent.PrintLog(a1, a2, a3);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetAppChannel_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			BuglyAgent.SetAppChannel(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// The getters push true and then the value, and return 2. reg registers them with a null
	/// setter, so they cannot be assigned from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PluginVersion(IntPtr l)
	{
		try
		{
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, BuglyAgent.PluginVersion);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IsInitialized(IntPtr l)
	{
		try
		{
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, BuglyAgent.IsInitialized);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_AutoQuitApplicationAfterReport(IntPtr l)
	{
		try
		{
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, BuglyAgent.AutoQuitApplicationAfterReport);
			return 2;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// getTypeTable must come first, because it opens the table that the addMember calls fill.
	/// createTypeMetatable must come last, because it finishes that table with constructor and the
	/// C# type.
	/// </summary>
	public static void reg(IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l, "BuglyAgent");
		SLua.LuaObject.addMember(l, ConfigCrashReporter_s);
		SLua.LuaObject.addMember(l, InitWithAppId_s);
		SLua.LuaObject.addMember(l, EnableExceptionHandler_s);
		SLua.LuaObject.addMember(l, RegisterLogCallback_s);
		SLua.LuaObject.addMember(l, SetLogCallbackExtrasHandler_s);
		SLua.LuaObject.addMember(l, ReportException_s);
		SLua.LuaObject.addMember(l, UnregisterLogCallback_s);
		SLua.LuaObject.addMember(l, SetUserId_s);
		SLua.LuaObject.addMember(l, SetScene_s);
		SLua.LuaObject.addMember(l, AddSceneData_s);
		SLua.LuaObject.addMember(l, ConfigDebugMode_s);
		SLua.LuaObject.addMember(l, ConfigAutoQuitApplication_s);
		SLua.LuaObject.addMember(l, ConfigAutoReportLogLevel_s);
		SLua.LuaObject.addMember(l, ConfigDefault_s);
		SLua.LuaObject.addMember(l, DebugLog_s);
		SLua.LuaObject.addMember(l, PrintLog_s);
		SLua.LuaObject.addMember(l, SetAppChannel_s);
		// The named overload adds a property rather than a function. It takes a getter, a null
		// setter, and false, which marks the property as static rather than per instance.
		SLua.LuaObject.addMember(l, "PluginVersion", get_PluginVersion, null, false);
		SLua.LuaObject.addMember(l, "IsInitialized", get_IsInitialized, null, false);
		SLua.LuaObject.addMember(l, "AutoQuitApplicationAfterReport", get_AutoQuitApplicationAfterReport, null, false);
		SLua.LuaObject.createTypeMetatable(l, constructor, typeof(BuglyAgent));
	}
}
