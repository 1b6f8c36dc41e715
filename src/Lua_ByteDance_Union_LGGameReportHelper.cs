/*
 * Lets Lua scripts report game events through the static methods of LGGameReportHelper. Each _s
 * function reads a fixed sequence of arguments starting at slot 1 and converts each one to its C#
 * parameter type. It forwards them in order, pushes true as the success flag and returns 1;
 * exceptions go to SLua.LuaObject.error. No overloads exist here, so the argument count is never
 * inspected explicitly. reg fills the type table named by the full namespace and then sets
 * constructor for creating instances.
 */
using System;
using LuaInterface;

public class Lua_ByteDance_Union_LGGameReportHelper : SLua.LuaObject
{
	/// <summary>
	/// Returns 2: the success flag and the new instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			ByteDance.Union.LGGameReportHelper o = new ByteDance.Union.LGGameReportHelper();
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
	/// A string in slot 1 and a bool in slot 2. OnEventLogin_s, OnEventAccessAccount_s and
	/// OnEventAccessPaymentChannel_s below take the same pair.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventRegister_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			bool a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			ByteDance.Union.LGGameReportHelper.OnEventRegister(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventLogin_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			bool a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			ByteDance.Union.LGGameReportHelper.OnEventLogin(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Eight positional arguments: strings in slots 1 to 3, an int in 4, strings in 5 and 6, a bool
	/// in 7 and an int in 8. Callers must supply them in exactly this order, because each slot is
	/// converted to a fixed type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventPurchase_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 3, out a3);
			int a4;
			SLua.LuaObject.checkType(l, 4, out a4);
			string a5;
			SLua.LuaObject.checkType(l, 5, out a5);
			string a6;
			SLua.LuaObject.checkType(l, 6, out a6);
			bool a7;
			SLua.LuaObject.checkType(l, 7, out a7);
			int a8;
			SLua.LuaObject.checkType(l, 8, out a8);
			ByteDance.Union.LGGameReportHelper.OnEventPurchase(a1, a2, a3, a4, a5, a6, a7, a8);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventAccessAccount_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			bool a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			ByteDance.Union.LGGameReportHelper.OnEventAccessAccount(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Three strings, an int in slot 4, a bool in slot 5, then a string in slot 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventQuest_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 3, out a3);
			int a4;
			SLua.LuaObject.checkType(l, 4, out a4);
			bool a5;
			SLua.LuaObject.checkType(l, 5, out a5);
			string a6;
			SLua.LuaObject.checkType(l, 6, out a6);
			ByteDance.Union.LGGameReportHelper.OnEventQuest(a1, a2, a3, a4, a5, a6);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Takes a single int from slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventUpdateLevel_s(IntPtr l)
	{
		try
		{
			int a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			ByteDance.Union.LGGameReportHelper.OnEventUpdateLevel(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Takes a single string from slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventCreateGameRole_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			ByteDance.Union.LGGameReportHelper.OnEventCreateGameRole(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// The longest signature here uses nine slots: strings at 1 to 3, 6 and 7, ints at 4 and 9, and
	/// bools at 5 and 8. Adding or reordering a parameter of OnEventCheckOut means renumbering
	/// these slots to match.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventCheckOut_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 3, out a3);
			int a4;
			SLua.LuaObject.checkType(l, 4, out a4);
			bool a5;
			SLua.LuaObject.checkType(l, 5, out a5);
			string a6;
			SLua.LuaObject.checkType(l, 6, out a6);
			string a7;
			SLua.LuaObject.checkType(l, 7, out a7);
			bool a8;
			SLua.LuaObject.checkType(l, 8, out a8);
			int a9;
			SLua.LuaObject.checkType(l, 9, out a9);
			ByteDance.Union.LGGameReportHelper.OnEventCheckOut(a1, a2, a3, a4, a5, a6, a7, a8, a9);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Uses the same five-slot layout as OnEventAddCart_s: three strings, an int, then a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventAddToFavorite_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 3, out a3);
			int a4;
			SLua.LuaObject.checkType(l, 4, out a4);
			bool a5;
			SLua.LuaObject.checkType(l, 5, out a5);
			ByteDance.Union.LGGameReportHelper.OnEventAddToFavorite(a1, a2, a3, a4, a5);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventAccessPaymentChannel_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			bool a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			ByteDance.Union.LGGameReportHelper.OnEventAccessPaymentChannel(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventAddCart_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 3, out a3);
			int a4;
			SLua.LuaObject.checkType(l, 4, out a4);
			bool a5;
			SLua.LuaObject.checkType(l, 5, out a5);
			ByteDance.Union.LGGameReportHelper.OnEventAddCart(a1, a2, a3, a4, a5);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// Takes three strings from slots 1 to 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int OnEventViewContent_s(IntPtr l)
	{
		try
		{
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 3, out a3);
			ByteDance.Union.LGGameReportHelper.OnEventViewContent(a1, a2, a3);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		}
		catch (Exception e)
		{
			return SLua.LuaObject.error(l, e);
		}
	}
	/// <summary>
	/// The table is looked up under the fully qualified type name, so Lua reaches these functions
	/// through that dotted path. createTypeMetatable closes the table and must follow all addMember
	/// calls.
	/// </summary>
	public static void reg(IntPtr l)
	{
		SLua.LuaObject.getTypeTable(l, "ByteDance.Union.LGGameReportHelper");
		SLua.LuaObject.addMember(l, OnEventRegister_s);
		SLua.LuaObject.addMember(l, OnEventLogin_s);
		SLua.LuaObject.addMember(l, OnEventPurchase_s);
		SLua.LuaObject.addMember(l, OnEventAccessAccount_s);
		SLua.LuaObject.addMember(l, OnEventQuest_s);
		SLua.LuaObject.addMember(l, OnEventUpdateLevel_s);
		SLua.LuaObject.addMember(l, OnEventCreateGameRole_s);
		SLua.LuaObject.addMember(l, OnEventCheckOut_s);
		SLua.LuaObject.addMember(l, OnEventAddToFavorite_s);
		SLua.LuaObject.addMember(l, OnEventAccessPaymentChannel_s);
		SLua.LuaObject.addMember(l, OnEventAddCart_s);
		SLua.LuaObject.addMember(l, OnEventViewContent_s);
		SLua.LuaObject.createTypeMetatable(l, constructor, typeof(ByteDance.Union.LGGameReportHelper));
	}
}
