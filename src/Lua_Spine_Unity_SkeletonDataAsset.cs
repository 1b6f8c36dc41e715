/*
 * Exposes Spine.Unity.SkeletonDataAsset to Lua through SLua. Each static callback reads its
 * arguments off the Lua stack, calls the matching constructor, method or field, and pushes a
 * success flag followed by any result. The int each callback returns is the number of values it
 * left on the stack. Getters and queries return true plus a value, while setters and void calls
 * return true alone. An exception thrown inside a callback is caught and handed to
 * LuaObject.error. reg binds the callbacks to member names in the type table and links
 * ScriptableObject as the parent type.
 */
using System;
using UnityEngine;
using SLua;
using LuaInterface;
using System.Collections.Generic;
public class Lua_Spine_Unity_SkeletonDataAsset : LuaObject {
	/// <summary>
	/// Constructor callback: it reads no arguments and returns two values, true and the new asset.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset o = new Spine.Unity.SkeletonDataAsset();
			// The leading true marks success for the Lua caller, and the object follows as the
			// second value.
			LuaObject.pushValue(l,true);
			LuaObject.pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			// The exception goes to error, and whatever count error returns becomes this
			// callback's result count.
			return LuaObject.error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Clear(IntPtr l) {
		try {
			// For every instance callback here, stack index 1 holds the asset itself, so method
			// and setter arguments start at index 2.
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			self.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetAnimationStateData(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			var ret=self.GetAnimationStateData();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSkeletonData(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			System.Boolean a1;
			// The boolean for GetSkeletonData sits at stack index 2, right after the instance.
			checkType(l,2,out a1);
			var ret=self.GetSkeletonData(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int FillStateData(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			// This is a void call, so only the true flag is pushed and the count is 1.
			self.FillStateData();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CreateRuntimeInstance_s(IntPtr l) {
		try {
			// argc, the current stack height, is passed to each matchType test together with the
			// expected argument types.
			int argc = LuaDLL.lua_gettop(l);
			// The overloads are tried in order: first a single AtlasAssetBase in position 2, then
			// an array of them. The first one whose four types match, starting at stack position
			// 1, is called. The method is static, so there is no self and argument 1 is the
			// TextAsset.
			if(matchType(l,argc,1,typeof(UnityEngine.TextAsset),typeof(Spine.Unity.AtlasAssetBase),typeof(System.Boolean),typeof(System.Single))){
				UnityEngine.TextAsset a1;
				checkType<UnityEngine.TextAsset>(l,1,out a1);
				Spine.Unity.AtlasAssetBase a2;
				checkType<Spine.Unity.AtlasAssetBase>(l,2,out a2);
				System.Boolean a3;
				checkType(l,3,out a3);
				System.Single a4;
				checkType(l,4,out a4);
				var ret=Spine.Unity.SkeletonDataAsset.CreateRuntimeInstance(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			else if(matchType(l,argc,1,typeof(UnityEngine.TextAsset),typeof(Spine.Unity.AtlasAssetBase[]),typeof(System.Boolean),typeof(System.Single))){
				UnityEngine.TextAsset a1;
				checkType<UnityEngine.TextAsset>(l,1,out a1);
				Spine.Unity.AtlasAssetBase[] a2;
				// checkArray turns the Lua value in position 2 into the AtlasAssetBase array that
				// the second overload expects.
				checkArray(l,2,out a2);
				System.Boolean a3;
				checkType(l,3,out a3);
				System.Single a4;
				checkType(l,4,out a4);
				var ret=Spine.Unity.SkeletonDataAsset.CreateRuntimeInstance(a1,a2,a3,a4);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// If neither signature matches, the result is false plus a message string rather than
			// a raised error, so the Lua caller must check the first returned value.
			pushValue(l, false);
			LuaDLL.lua_pushstring(l, "No matched override function to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_atlasAssets(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			// The array field is pushed after the flag, and set_atlasAssets reads the same shape
			// back with checkArray.
			pushValue(l,self.atlasAssets);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_atlasAssets(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			Spine.Unity.AtlasAssetBase[] v;
			// Assigning replaces the field reference as a whole. Elements are not merged with the
			// previous array.
			checkArray(l,2,out v);
			self.atlasAssets=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_scale(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.scale);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_scale(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			System.Single v;
			// For example, a Lua assignment of 0.01 to scale reaches this setter with the asset at
			// index 1 and 0.01 at index 2. The field then receives 0.01 and the callback returns
			// 1.
			checkType(l,2,out v);
			self.scale=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skeletonJSON(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.skeletonJSON);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skeletonJSON(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			UnityEngine.TextAsset v;
			checkType<UnityEngine.TextAsset>(l,2,out v);
			self.skeletonJSON=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_skeletonDataModifiers(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.skeletonDataModifiers);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_skeletonDataModifiers(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			System.Collections.Generic.List<Spine.Unity.SkeletonDataModifierAsset> v;
			// Unlike the array-typed fields, this one is read with checkType as a List of
			// SkeletonDataModifierAsset.
			checkType<System.Collections.Generic.List<Spine.Unity.SkeletonDataModifierAsset>>(l,2,out v);
			self.skeletonDataModifiers=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fromAnimation(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fromAnimation);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fromAnimation(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			System.String[] v;
			// fromAnimation, toAnimation and duration are all read with checkArray. They are
			// separate fields, and setting one does not touch the others.
			checkArray(l,2,out v);
			self.fromAnimation=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_toAnimation(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.toAnimation);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_toAnimation(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			System.String[] v;
			checkArray(l,2,out v);
			self.toAnimation=v;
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
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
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
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			System.Single[] v;
			// duration is a float array, unlike the string arrays used for fromAnimation and
			// toAnimation.
			checkArray(l,2,out v);
			self.duration=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_defaultMix(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.defaultMix);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_defaultMix(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// defaultMix is a single float read from index 2, just like scale.
			self.defaultMix=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_controller(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.controller);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_controller(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			UnityEngine.RuntimeAnimatorController v;
			checkType<UnityEngine.RuntimeAnimatorController>(l,2,out v);
			self.controller=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsLoaded(IntPtr l) {
		try {
			Spine.Unity.SkeletonDataAsset self=(Spine.Unity.SkeletonDataAsset)checkSelf(l);
			pushValue(l,true);
			// IsLoaded has a getter only. reg registers it with a null setter, so Lua code cannot
			// assign it.
			pushValue(l,self.IsLoaded);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	static public void reg(IntPtr l) {
		// Opens the type table under the full Spine type name. Every addMember call below adds to
		// this table.
		getTypeTable(l,"Spine.Unity.SkeletonDataAsset");
		// Methods are registered by callback alone, so the name Lua uses comes from the callback
		// itself.
		addMember(l,Clear);
		addMember(l,GetAnimationStateData);
		addMember(l,GetSkeletonData);
		addMember(l,FillStateData);
		addMember(l,CreateRuntimeInstance_s);
		// Each field is registered with its name, getter and setter, so Lua reads and writes it as
		// a property.
		addMember(l,"atlasAssets",get_atlasAssets,set_atlasAssets,true);
		addMember(l,"scale",get_scale,set_scale,true);
		addMember(l,"skeletonJSON",get_skeletonJSON,set_skeletonJSON,true);
		addMember(l,"skeletonDataModifiers",get_skeletonDataModifiers,set_skeletonDataModifiers,true);
		addMember(l,"fromAnimation",get_fromAnimation,set_fromAnimation,true);
		addMember(l,"toAnimation",get_toAnimation,set_toAnimation,true);
		addMember(l,"duration",get_duration,set_duration,true);
		addMember(l,"defaultMix",get_defaultMix,set_defaultMix,true);
		addMember(l,"controller",get_controller,set_controller,true);
		addMember(l,"IsLoaded",get_IsLoaded,null,true);
		// Finishes registration by building the metatable, with constructor as the creation
		// callback and ScriptableObject as the parent type.
		createTypeMetatable(l,constructor, typeof(Spine.Unity.SkeletonDataAsset),typeof(UnityEngine.ScriptableObject));
	}
}
