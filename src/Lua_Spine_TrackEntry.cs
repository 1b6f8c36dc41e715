/*
 * Exposes Spine.TrackEntry to Lua through SLua. Each static function is a native callback that
 * reads its target from the Lua stack, forwards to the matching TrackEntry member and pushes the
 * results back. Every callback pushes true first, then any result, and returns how many values it
 * pushed. Any exception is turned into a Lua error through error(l,e) instead. reg opens the type
 * table, adds every method and property accessor, and closes the table with createTypeMetatable,
 * which also binds the constructor; properties registered with a null setter are read-only from
 * Lua.
 */
using System;
using SLua;
using LuaInterface;
using Object = UnityEngine.Object;
using Spine;
/// <summary>
/// Inherits the stack helpers (checkSelf, checkType, checkEnum, pushValue, pushEnum, error,
/// addMember) from LuaObject. Every function here is static and keeps no state of its own, and the
/// Lua state pointer l is passed in on each call.
/// </summary>
public class Lua_Spine_TrackEntry : LuaObject {
	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback so it can be handed to native
	/// code under ahead-of-time compilation, where managed methods need this marking to be called
	/// back from native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Spine.TrackEntry o;
			// Uses the parameterless constructor, so any arguments Lua passes are not read and the
			// entry starts with whatever TrackEntry sets by default.
			o=new Spine.TrackEntry();
			pushValue(l,true);
			pushValue(l,o);
			// Two results: the success flag and the new object, matching the values pushed just
			// above.
			return 2;
		}
		catch(Exception e) {
			// Catching here keeps a managed exception from unwinding through the native Lua call;
			// error(l,e) reports it to Lua and supplies the return count.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Reset(IntPtr l) {
		try {
			// checkSelf reads the receiver from the first stack slot, and the cast throws if that
			// value is not a TrackEntry, which the catch below turns into a Lua error.
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			self.Reset();
			pushValue(l,true);
			// Methods with no return value push only the success flag, so the count is 1.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ResetRotationDirections(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			// Same pattern as Reset: the receiver is the only value read from the stack, and only
			// the success flag is returned.
			self.ResetRotationDirections();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AllowImmediateQueue(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			// Any Lua arguments after the receiver are not read.
			self.AllowImmediateQueue();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TrackIndex(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			// Getters return 2: true, then the property value. TrackIndex is registered in reg
			// with a null setter, so Lua cannot assign it.
			pushValue(l,self.TrackIndex);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Animation(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			// Pushes the entry's Animation reference through pushValue; like TrackIndex it has no
			// setter registered.
			pushValue(l,self.Animation);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Loop(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Loop);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Loop(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			bool v;
			// Setters take the new value from stack index 2, because index 1 holds the receiver.
			// If checkType throws, the assignment below never runs and the property keeps its old
			// value.
			checkType(l,2,out v);
			self.Loop=v;
			pushValue(l,true);
			// Setters return only the success flag, so a Lua assignment gets no value back.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Delay(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Delay);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Delay(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			// The same float pattern repeats for TrackTime, TrackEnd, AnimationStart,
			// AnimationEnd, AnimationLast, TimeScale, Alpha, the three thresholds, MixTime and
			// MixDuration. None of these setters checks range, so whatever float is read is
			// assigned directly to the property.
			checkType(l,2,out v);
			self.Delay=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TrackTime(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TrackTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TrackTime(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.TrackTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TrackEnd(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TrackEnd);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TrackEnd(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.TrackEnd=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AnimationStart(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AnimationStart);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AnimationStart(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.AnimationStart=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AnimationEnd(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AnimationEnd);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AnimationEnd(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.AnimationEnd=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AnimationLast(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AnimationLast);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AnimationLast(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.AnimationLast=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AnimationTime(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			// AnimationTime has only a getter; reg passes null as its setter.
			pushValue(l,self.AnimationTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TimeScale(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.TimeScale);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TimeScale(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			// TimeScale is passed straight through as well, with no check on zero or negative
			// values.
			self.TimeScale=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Alpha(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Alpha);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Alpha(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.Alpha=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_EventThreshold(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.EventThreshold);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_EventThreshold(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.EventThreshold=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AttachmentThreshold(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.AttachmentThreshold);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_AttachmentThreshold(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.AttachmentThreshold=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DrawOrderThreshold(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.DrawOrderThreshold);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_DrawOrderThreshold(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.DrawOrderThreshold=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Next(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			// Next pushes another TrackEntry reference; like MixingFrom and MixingTo, it is
			// read-only from Lua.
			pushValue(l,self.Next);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsComplete(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			// IsComplete is exposed as a read-only bool.
			pushValue(l,self.IsComplete);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MixTime(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MixTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MixTime(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.MixTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MixDuration(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MixDuration);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MixDuration(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			float v;
			checkType(l,2,out v);
			self.MixDuration=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MixBlend(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			// The enum is pushed as its integer value through pushEnum, so Lua code sees a number.
			// set_MixBlend reads the same kind of value back with checkEnum.
			pushEnum(l,(int)self.MixBlend);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_MixBlend(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			Spine.MixBlend v;
			// checkEnum converts the value at index 2 into Spine.MixBlend. If that value cannot be
			// read, it throws and the error is reported through the catch.
			checkEnum(l,2,out v);
			self.MixBlend=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MixingFrom(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			// MixingFrom and MixingTo push TrackEntry references as they stand and have no
			// setters.
			pushValue(l,self.MixingFrom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MixingTo(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MixingTo);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_HoldPrevious(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.HoldPrevious);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_HoldPrevious(IntPtr l) {
		try {
			Spine.TrackEntry self=(Spine.TrackEntry)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			// Same bool setter pattern as Loop.
			self.HoldPrevious=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// This is not a Lua callback, so it has no MonoPInvokeCallback attribute. It runs on the
	/// managed side to register the type with the Lua state l.
	/// </summary>
	static public void reg(IntPtr l) {
		// getTypeTable must come first, because each addMember below adds to the table it opened
		// for the name Spine.TrackEntry.
		getTypeTable(l,"Spine.TrackEntry");
		// Methods are registered by delegate with no name string; only the property registrations
		// below pass an explicit Lua name.
		addMember(l,Reset);
		addMember(l,ResetRotationDirections);
		addMember(l,AllowImmediateQueue);
		// Each property passes its Lua name, its getter, and either its setter or null for
		// read-only, with the same trailing true on every line.
		addMember(l,"TrackIndex",get_TrackIndex,null,true);
		addMember(l,"Animation",get_Animation,null,true);
		addMember(l,"Loop",get_Loop,set_Loop,true);
		addMember(l,"Delay",get_Delay,set_Delay,true);
		addMember(l,"TrackTime",get_TrackTime,set_TrackTime,true);
		addMember(l,"TrackEnd",get_TrackEnd,set_TrackEnd,true);
		addMember(l,"AnimationStart",get_AnimationStart,set_AnimationStart,true);
		addMember(l,"AnimationEnd",get_AnimationEnd,set_AnimationEnd,true);
		addMember(l,"AnimationLast",get_AnimationLast,set_AnimationLast,true);
		addMember(l,"AnimationTime",get_AnimationTime,null,true);
		addMember(l,"TimeScale",get_TimeScale,set_TimeScale,true);
		addMember(l,"Alpha",get_Alpha,set_Alpha,true);
		addMember(l,"EventThreshold",get_EventThreshold,set_EventThreshold,true);
		addMember(l,"AttachmentThreshold",get_AttachmentThreshold,set_AttachmentThreshold,true);
		addMember(l,"DrawOrderThreshold",get_DrawOrderThreshold,set_DrawOrderThreshold,true);
		addMember(l,"Next",get_Next,null,true);
		addMember(l,"IsComplete",get_IsComplete,null,true);
		addMember(l,"MixTime",get_MixTime,set_MixTime,true);
		addMember(l,"MixDuration",get_MixDuration,set_MixDuration,true);
		addMember(l,"MixBlend",get_MixBlend,set_MixBlend,true);
		addMember(l,"MixingFrom",get_MixingFrom,null,true);
		addMember(l,"MixingTo",get_MixingTo,null,true);
		addMember(l,"HoldPrevious",get_HoldPrevious,set_HoldPrevious,true);
		// Must be called last, after all members are added. It finishes the type table for
		// Spine.TrackEntry and binds constructor to it.
		createTypeMetatable(l,constructor, typeof(Spine.TrackEntry));
	}
}
