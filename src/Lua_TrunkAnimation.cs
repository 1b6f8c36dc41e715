/*
 * Lua bindings for TrunkAnimation, following the same pattern: cast slot 1, call the component,
 * push true and any result, and route exceptions to error. It covers the lifecycle calls, playing
 * and stopping, shaking, and two fields. reg registers these functions as one Lua type whose
 * parent is TweenAnimationMono.
 */
using SLua;
using LuaInterface;
using System;
using UnityEngine;
/// <summary>
/// Exposes the base of every frame, tween and shake animation to Lua; the animation bindings name it
/// as their parent, so these members are reachable on all of them.
/// </summary>
public class Lua_TrunkAnimation : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Awake(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			// Lua can invoke the lifecycle methods directly, outside Unity's own calls.
			self.Awake();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnEnable(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			self.OnEnable();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnDestroy(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			self.OnDestroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Play(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			self.Play();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Stop(IntPtr l) {
		try {
			// With argc 1 Stop() is called; with argc 2 slot 2 is read as a STOPACTION enum; any
			// other count returns false and a message.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				TrunkAnimation self=(TrunkAnimation)checkSelf(l);
				self.Stop();
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				TrunkAnimation self=(TrunkAnimation)checkSelf(l);
				TrunkAnimation.STOPACTION a1;
				checkEnum(l,2,out a1);
				self.Stop(a1);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int YieldPlay(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			// Whatever YieldPlay returns is pushed after the flag, so Lua receives two values.
			var ret=self.YieldPlay();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlayShake(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			System.Single a1;
			// The two floats come from slots 2 and 3 in order, and they are passed as PlayShake's
			// first and second arguments.
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			self.PlayShake(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StopShake(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			self.StopShake();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_repeatCout(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.repeatCout);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_repeatCout(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			System.Int32 v;
			// repeatCout is read as an Int32.
			checkType(l,2,out v);
			self.repeatCout=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isAutoPlay(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isAutoPlay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isAutoPlay(IntPtr l) {
		try {
			TrunkAnimation self=(TrunkAnimation)checkSelf(l);
			System.Boolean v;
			// isAutoPlay is read from slot 2 as a Lua boolean.
			checkType(l,2,out v);
			self.isAutoPlay=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"TrunkAnimation");
		addMember(l,Awake);
		addMember(l,OnEnable);
		addMember(l,OnDestroy);
		addMember(l,Play);
		addMember(l,Stop);
		addMember(l,YieldPlay);
		addMember(l,PlayShake);
		addMember(l,StopShake);
		addMember(l,"repeatCout",get_repeatCout,set_repeatCout,true);
		addMember(l,"isAutoPlay",get_isAutoPlay,set_isAutoPlay,true);
		// TweenAnimationMono is the parent, so its members are reachable from TrunkAnimation
		// objects in Lua.
		createTypeMetatable(l,null, typeof(TrunkAnimation),typeof(TweenAnimationMono));
	}
}
