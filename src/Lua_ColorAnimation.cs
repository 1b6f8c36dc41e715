/*
 * Binds ColorAnimation for Lua: a ClearCache method plus getter and setter pairs for the from, to
 * and sprite fields. Getters push the flag and the field value and return 2. Setters read the new
 * value from slot 2, assign it and return 1. Exceptions become Lua errors through error.
 */
using SLua;
using LuaInterface;
using System;
using UnityEngine;
using UnityEngine.UI;
public class Lua_ColorAnimation : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ClearCache(IntPtr l) {
		try {
			ColorAnimation self=(ColorAnimation)checkSelf(l);
			// Takes no arguments beyond the receiver.
			self.ClearCache();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_from(IntPtr l) {
		try {
			ColorAnimation self=(ColorAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.from);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_from(IntPtr l) {
		try {
			ColorAnimation self=(ColorAnimation)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.from=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_to(IntPtr l) {
		try {
			ColorAnimation self=(ColorAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.to);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_to(IntPtr l) {
		try {
			ColorAnimation self=(ColorAnimation)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.to=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sprite(IntPtr l) {
		try {
			ColorAnimation self=(ColorAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sprite);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sprite(IntPtr l) {
		try {
			ColorAnimation self=(ColorAnimation)checkSelf(l);
			UnityEngine.UI.Graphic[] v;
			// checkArray builds a Graphic array from the value in slot 2, and the field is
			// replaced by that array rather than merged with the old one.
			checkArray(l,2,out v);
			self.sprite=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"ColorAnimation");
		addMember(l,ClearCache);
		// The true flag registers from, to and sprite as instance members.
		addMember(l,"from",get_from,set_from,true);
		addMember(l,"to",get_to,set_to,true);
		addMember(l,"sprite",get_sprite,set_sprite,true);
		// The parent type is TTweenAnimation rather than MonoBehaviour, and the null constructor
		// keeps Lua from creating the component directly.
		createTypeMetatable(l,null, typeof(ColorAnimation),typeof(TTweenAnimation));
	}
}
