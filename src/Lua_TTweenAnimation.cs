/*
 * Lua bindings for TTweenAnimation, in the SLua style: each static function takes the Lua state,
 * casts slot 1 to the component, calls it or reads or writes one field, and returns how many
 * values it pushed. A call that works pushes true first, followed by any result. A thrown
 * exception goes back through error. reg builds the Lua type table from these functions, and it
 * must run on a live state before Lua code can use the type.
 */
using SLua;
using LuaInterface;
using System;
using UnityEngine;
/// <summary>
/// Exposes the tween settings and Play/Stop to Lua; the base type is FrameAnimation, so inherited
/// frame members resolve there. Play(0) plays from the start.
/// </summary>
public class Lua_TTweenAnimation : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnDestroy(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			self.OnDestroy();
			// Methods with no result push only the success flag, so they return 1.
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
			// argc includes self, so 1 selects Stop() and 2 selects Stop with an int from slot 2.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				TTweenAnimation self=(TTweenAnimation)checkSelf(l);
				self.Stop();
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				TTweenAnimation self=(TTweenAnimation)checkSelf(l);
				System.Int32 a1;
				checkType(l,2,out a1);
				self.Stop(a1);
				pushValue(l,true);
				return 1;
			}
			// Any other argument count is answered with false and a message rather than an
			// exception.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OnEnable(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			self.OnEnable();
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
			// As with Stop, argc 1 calls Play() and argc 2 reads slot 2 as a float; for example,
			// obj:Play(0.5) arrives with argc 2.
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				TTweenAnimation self=(TTweenAnimation)checkSelf(l);
				self.Play();
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				TTweenAnimation self=(TTweenAnimation)checkSelf(l);
				System.Single a1;
				checkType(l,2,out a1);
				self.Play(a1);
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
	static public int get_delay(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			pushValue(l,true);
			// Getters return 2: the flag, then the field's value.
			pushValue(l,self.delay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_delay(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			System.Single v;
			// Setters read the new value from slot 2, because slot 1 holds the component.
			checkType(l,2,out v);
			self.delay=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_animationCurve(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.animationCurve);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_animationCurve(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			UnityEngine.AnimationCurve v;
			checkType(l,2,out v);
			self.animationCurve=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_duration(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.duration);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_duration(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.duration=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_startValue(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.startValue);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_startValue(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.startValue=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_tweenType(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			pushValue(l,true);
			// The enum crosses to Lua as its integer value.
			pushEnum(l,(int)self.tweenType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_tweenType(IntPtr l) {
		try {
			TTweenAnimation self=(TTweenAnimation)checkSelf(l);
			TTweenAnimation.TweenPlayType v;
			// checkEnum turns the Lua number back into a TweenPlayType.
			checkEnum(l,2,out v);
			self.tweenType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"TTweenAnimation");
		addMember(l,OnDestroy);
		addMember(l,Stop);
		addMember(l,OnEnable);
		addMember(l,Play);
		// Each field is registered with its getter and setter pair; the final true marks it as an
		// instance member.
		addMember(l,"delay",get_delay,set_delay,true);
		addMember(l,"animationCurve",get_animationCurve,set_animationCurve,true);
		addMember(l,"duration",get_duration,set_duration,true);
		addMember(l,"startValue",get_startValue,set_startValue,true);
		addMember(l,"tweenType",get_tweenType,set_tweenType,true);
		// FrameAnimation is given as the parent, so members not found here are looked up through
		// its bindings.
		createTypeMetatable(l,null, typeof(TTweenAnimation),typeof(FrameAnimation));
	}
}
