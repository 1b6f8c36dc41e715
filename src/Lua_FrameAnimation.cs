/*
 * SLua wrappers that let Lua call FrameAnimation's methods and read or write its fields. Each
 * wrapper takes self from stack slot 1 and converts any argument from the slots after it. It calls
 * the component, then returns the number of values it pushed, the first of which is true on
 * success; exceptions go to error instead. Overloads are chosen by argument count. reg registers
 * every wrapper under the FrameAnimation type.
 */
using SLua;
using LuaInterface;
using System;
using UnityEngine;
/// <summary>
/// Exposes FrameAnimation to Lua; the base type is TrunkAnimation, so inherited members resolve there.
/// A number passed to Stop picks Stop(int), as C# picks it for a number.
/// </summary>
public class Lua_FrameAnimation : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Play(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			// The count includes self, so 1 means Play() and 2 means Play with one number read as
			// a float. Lua must call with the colon form, or self is missing.
			if(argc==1){
				FrameAnimation self=(FrameAnimation)checkSelf(l);
				self.Play();
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				FrameAnimation self=(FrameAnimation)checkSelf(l);
				System.Single a1;
				checkType(l,2,out a1);
				self.Play(a1);
				pushValue(l,true);
				return 1;
			}
			// No overload matched, for example with two extra arguments: the call gives false and
			// a message as its two results instead of raising.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			// Failures from checkSelf, checkType or the method itself, such as a non-number
			// argument, are handed to error, whose return becomes the count of results.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Stop(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				FrameAnimation self=(FrameAnimation)checkSelf(l);
				self.Stop();
				pushValue(l,true);
				return 1;
			}
			else if(argc==2){
				FrameAnimation self=(FrameAnimation)checkSelf(l);
				// Here the argument is read as an Int32, unlike Play, which reads a float.
				System.Int32 a1;
				checkType(l,2,out a1);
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
			int argc = LuaDLL.lua_gettop(l);
			if(argc==1){
				FrameAnimation self=(FrameAnimation)checkSelf(l);
				// YieldPlay returns a value, so both branches push it after true and report two
				// results.
				var ret=self.YieldPlay();
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(argc==2){
				FrameAnimation self=(FrameAnimation)checkSelf(l);
				System.Int32 a1;
				checkType(l,2,out a1);
				var ret=self.YieldPlay(a1);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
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
	static public int ShowFrame(IntPtr l) {
		try {
			// No count check here: arguments after the first number are ignored, and a missing one
			// fails in checkType.
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.ShowFrame(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReloadFrame(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			self.ReloadFrame();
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
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			// Calls the component's own OnDestroy method; nothing here destroys the GameObject.
			self.OnDestroy();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fps(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			pushValue(l,true);
			// Getters push true and then the value, giving two results.
			pushValue(l,self.fps);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fps(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Single v;
			// Setters read the new value from slot 2; if the Lua value has the wrong type,
			// checkType throws before the assignment, so the field keeps its old value.
			checkType(l,2,out v);
			self.fps=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isClock(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isClock);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isClock(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isClock=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isLoop(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isLoop);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isLoop(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isLoop=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fframe(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fframe);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fframe(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.fframe=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_intervalCallBack(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Action<FrameAnimation> v;
			// The op code from checkDelegate picks assignment, adding to or removing from the
			// delegate; any other code leaves it unchanged but still reports true.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.intervalCallBack=v;
			else if(op==1) self.intervalCallBack+=v;
			else if(op==2) self.intervalCallBack-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_finishedCallBack(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Action<FrameAnimation> v;
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.finishedCallBack=v;
			else if(op==1) self.finishedCallBack+=v;
			else if(op==2) self.finishedCallBack-=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_length(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.length);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_length(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.length=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_currentFrame(IntPtr l) {
		try {
			FrameAnimation self=(FrameAnimation)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.currentFrame);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"FrameAnimation");
		// addMember without a name registers the wrapper under its own method name, so renaming a
		// wrapper renames it in Lua.
		addMember(l,Play);
		addMember(l,Stop);
		addMember(l,YieldPlay);
		addMember(l,ShowFrame);
		addMember(l,ReloadFrame);
		addMember(l,OnDestroy);
		addMember(l,"fps",get_fps,set_fps,true);
		addMember(l,"isClock",get_isClock,set_isClock,true);
		addMember(l,"isLoop",get_isLoop,set_isLoop,true);
		addMember(l,"fframe",get_fframe,set_fframe,true);
		// A null getter means the two callbacks can be set from Lua but never read back.
		addMember(l,"intervalCallBack",null,set_intervalCallBack,true);
		addMember(l,"finishedCallBack",null,set_finishedCallBack,true);
		addMember(l,"length",get_length,set_length,true);
		// A null setter makes currentFrame read-only from Lua.
		addMember(l,"currentFrame",get_currentFrame,null,true);
		// The true passed with each property marks it as an instance member.
		createTypeMetatable(l,null, typeof(FrameAnimation),typeof(TrunkAnimation));
	}
}
