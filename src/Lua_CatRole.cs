/*
 * Exposes three CatRole methods to Lua. Each reads one value from slot 2 after the receiver,
 * forwards it to the component and returns only the success flag. reg registers them under
 * MonoBehaviour with no Lua constructor.
 */
using SLua;
using LuaInterface;
using System;
using UnityEngine;
public class Lua_CatRole : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetPause(IntPtr l) {
		try {
			CatRole self=(CatRole)checkSelf(l);
			System.Boolean p0;
			checkType(l,2,out p0);
			self.SetPause(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetColor(IntPtr l) {
		try {
			CatRole self=(CatRole)checkSelf(l);
			UnityEngine.Color p0;
			// checkType converts the Lua value in slot 2 into a UnityEngine.Color before SetColor
			// is called.
			checkType(l,2,out p0);
			self.SetColor(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetGray(IntPtr l) {
		try {
			CatRole self=(CatRole)checkSelf(l);
			System.Boolean p0;
			checkType(l,2,out p0);
			self.SetGray(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CatRole");
		addMember(l,SetPause);
		addMember(l,SetColor);
		addMember(l,SetGray);
		createTypeMetatable(l,null, typeof(CatRole),typeof(UnityEngine.MonoBehaviour));
	}
}
