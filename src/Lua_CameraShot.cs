/*
 * Binds the CameraShot component for Lua: one method, the instance field cameraForRender and the
 * static field instance. Each is exposed through a wrapper that pushes a success flag first and
 * turns exceptions into Lua errors.
 */
using SLua;
using LuaInterface;
using System;
using UnityEngine;
public class Lua_CameraShot : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetScreenTexture(IntPtr l) {
		try {
			CameraShot self=(CameraShot)checkSelf(l);
			System.Action p0;
			// LuaDelegation converts the value in slot 2 into an Action, so Lua can pass a
			// function; the string is read from slot 3.
			LuaDelegation.checkDelegate(l,2,out p0);
			System.String p1;
			checkType(l,3,out p1);
			self.GetScreenTexture(p0,p1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_cameraForRender(IntPtr l) {
		try {
			CameraShot self=(CameraShot)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.cameraForRender);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_cameraForRender(IntPtr l) {
		try {
			CameraShot self=(CameraShot)checkSelf(l);
			UnityEngine.Camera v;
			checkType(l,2,out v);
			self.cameraForRender=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_instance(IntPtr l) {
		try {
			pushValue(l,true);
			// The static getter reads no receiver and pushes the current shared instance.
			pushValue(l,CameraShot.instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_instance(IntPtr l) {
		try {
			CameraShot v;
			// Although no receiver is checked, the new value is still read from slot 2, as in the
			// instance setter.
			checkType(l,2,out v);
			CameraShot.instance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CameraShot");
		addMember(l,GetScreenTexture);
		// The last argument is true for the instance field cameraForRender and false for the
		// static field instance.
		addMember(l,"cameraForRender",get_cameraForRender,set_cameraForRender,true);
		addMember(l,"instance",get_instance,set_instance,false);
		// A null constructor means Lua cannot create CameraShot directly; its metatable is linked
		// under MonoBehaviour's.
		createTypeMetatable(l,null, typeof(CameraShot),typeof(UnityEngine.MonoBehaviour));
	}
}
