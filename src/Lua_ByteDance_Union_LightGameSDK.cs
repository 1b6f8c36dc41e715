/*
 * Exposes the LightGameSDK class to Lua through SLua. Each static wrapper reads its arguments off
 * the Lua stack, calls the matching SDK member and pushes the results back. Every wrapper follows
 * one protocol: a leading true is pushed as a success flag, then any return value, and the
 * returned count covers both. Any exception is handed to error and ends as a Lua error. Instance
 * wrappers take the receiver from slot 1 and arguments from slot 2 on, while wrappers ending in _s
 * are static and read from slot 1. reg must run on a live Lua state before Lua code can reach any
 * of these members.
 */
using SLua;
using LuaInterface;
using System;
using UnityEngine;
using ByteDance.Union;
/// <summary>
/// Holds no state of its own; every wrapper works only on the Lua state passed in l.
/// </summary>
public class Lua_ByteDance_Union_LightGameSDK : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK o;
			o=new ByteDance.Union.LightGameSDK();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckSupDouYinShare(IntPtr l) {
		try {
			// checkSelf gives back the receiver in slot 1; if that value is not a LightGameSDK the
			// cast throws and the catch reports it to Lua.
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			System.Boolean ret=self.CheckSupDouYinShare();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DouYinShare(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.LGDouyinShareDTO p0;
			// Arguments are read in the SDK's parameter order, with the share DTO in slot 2 and
			// the callback object in slot 3; a value that checkType cannot convert throws before
			// the SDK is called.
			checkType(l,2,out p0);
			ByteDance.Union.ILGDouYinShareCallback p1;
			checkType(l,3,out p1);
			self.DouYinShare(p0,p1);
			pushValue(l,true);
			// The SDK method returns nothing here, so only the success flag goes back and the
			// count is 1.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RecordQuickShare(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.LGDouyinShareDTO p0;
			// Three arguments sit in slots 2 to 4: the share DTO, the quick-share callback and the
			// preview callback, in that order.
			checkType(l,2,out p0);
			ByteDance.Union.ILGQuickDouyinShareCallback p1;
			checkType(l,3,out p1);
			ByteDance.Union.ILGDouyinShareVideoPreviewCallback p2;
			checkType(l,4,out p2);
			self.RecordQuickShare(p0,p1,p2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HighQualityVideoShare(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.ILGHighQualityDouyinShareCallback p0;
			// No DTO is taken here; slot 2 is the callback and slot 3 the preview callback.
			checkType(l,2,out p0);
			ByteDance.Union.ILGDouyinShareVideoPreviewCallback p1;
			checkType(l,3,out p1);
			self.HighQualityVideoShare(p0,p1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ShowFloatWindow(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			System.Int32 p0;
			// Slots 2 and 3 are read as 32-bit integers and slot 4 as a string, matching
			// ShowFloatWindow's parameters.
			checkType(l,2,out p0);
			System.Int32 p1;
			checkType(l,3,out p1);
			System.String p2;
			checkType(l,4,out p2);
			self.ShowFloatWindow(p0,p1,p2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DismissFloatWindow(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			self.DismissFloatWindow(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int DestoryFloatWindow(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			self.DestoryFloatWindow(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CheckSupScreenReocrd(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			// The result object is pushed after the flag, so this wrapper returns 2 values.
			ByteDance.Union.LGScreenRecordResult ret=self.CheckSupScreenReocrd();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ScreenRecordOperate(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.LGScreenRecordDTO p0;
			checkType(l,2,out p0);
			ByteDance.Union.ILGScreenRecordCallback p1;
			checkType(l,3,out p1);
			self.ScreenRecordOperate(p0,p1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AIEditorVideoShare(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.LGAIVideoEditorShareDTO p0;
			checkType(l,2,out p0);
			ByteDance.Union.ILGAIVideoEditorShareCallback p1;
			checkType(l,3,out p1);
			self.AIEditorVideoShare(p0,p1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int NormalLogin(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.ILGLoginCallback p0;
			checkType(l,2,out p0);
			self.NormalLogin(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SwitchAccount(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.ILGSwitchAccountCallback p0;
			checkType(l,2,out p0);
			self.SwitchAccount(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int VisitorBindAccount(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.ILGAccountBindCallback p0;
			checkType(l,2,out p0);
			self.VisitorBindAccount(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsVisitor(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			System.Boolean ret=self.IsVisitor();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAntiAddictionGlobalCallback(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.ILGAntiAddictionGlobalCallback p0;
			checkType(l,2,out p0);
			self.SetAntiAddictionGlobalCallback(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RealNameVerified(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.ILGRealNameVerifiedCallback p0;
			checkType(l,2,out p0);
			self.RealNameVerified(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetDeviceRealNameVerifiedInfo(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			ByteDance.Union.ILGDeviceRealNameVerifiedInfoCallback p0;
			checkType(l,2,out p0);
			self.GetDeviceRealNameVerifiedInfo(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int QueryPaySupport(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			System.Int64 p0;
			// Slot 2 is read as a 64-bit integer, then the callback is read from slot 3.
			checkType(l,2,out p0);
			ByteDance.Union.ILGPaySupportCallback p1;
			checkType(l,3,out p1);
			self.QueryPaySupport(p0,p1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Pay(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			System.String p0;
			checkType(l,2,out p0);
			ByteDance.Union.ILGPayCallback p1;
			checkType(l,3,out p1);
			self.Pay(p0,p1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetADManager(IntPtr l) {
		try {
			ByteDance.Union.LightGameSDK self=(ByteDance.Union.LightGameSDK)checkSelf(l);
			// The ad manager object returned by the SDK is pushed after the flag.
			ByteDance.Union.LGAdManager ret=self.GetADManager();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetActivity_s(IntPtr l) {
		try {
			// As a static wrapper it has no receiver and reads no arguments; only the Android
			// object returned by the SDK is pushed after the flag.
			UnityEngine.AndroidJavaObject o=ByteDance.Union.LightGameSDK.GetActivity();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetApplicationContext_s(IntPtr l) {
		try {
			UnityEngine.AndroidJavaObject p0;
			// Being static, the Android object argument sits in slot 1 rather than slot 2.
			checkType(l,1,out p0);
			UnityEngine.AndroidJavaObject o=ByteDance.Union.LightGameSDK.GetApplicationContext(p0);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init_s(IntPtr l) {
		try {
			ByteDance.Union.LightGameConfig p0;
			// The config is read from slot 1 because Init is static and takes no receiver.
			checkType(l,1,out p0);
			ByteDance.Union.LightGameSDK.Init(p0);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestPermissionIfNecessary_s(IntPtr l) {
		try {
			// Reads no arguments at all; only the flag is returned.
			ByteDance.Union.LightGameSDK.RequestPermissionIfNecessary();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int BuildSign_s(IntPtr l) {
		try {
			System.String p0;
			// Twelve arguments are taken from slots 1 to 12 in order. All of them are strings
			// except slot 8, a 64-bit integer, and slot 9, a 32-bit integer. The first slot that
			// fails to convert aborts the call before BuildSign runs.
			checkType(l,1,out p0);
			System.String p1;
			checkType(l,2,out p1);
			System.String p2;
			checkType(l,3,out p2);
			System.String p3;
			checkType(l,4,out p3);
			System.String p4;
			checkType(l,5,out p4);
			System.String p5;
			checkType(l,6,out p5);
			System.String p6;
			checkType(l,7,out p6);
			System.Int64 p7;
			checkType(l,8,out p7);
			System.Int32 p8;
			checkType(l,9,out p8);
			System.String p9;
			checkType(l,10,out p9);
			System.String p10;
			checkType(l,11,out p10);
			System.String p11;
			checkType(l,12,out p11);
			// The string result follows the flag, giving a count of 2.
			System.String ret=ByteDance.Union.LightGameSDK.BuildSign(p0,p1,p2,p3,p4,p5,p6,p7,p8,p9,p10,p11);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Order matters: getTypeTable opens the table for the type name, the addMember calls fill it,
	/// and createTypeMetatable completes the registration.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"ByteDance.Union.LightGameSDK");
		addMember(l,CheckSupDouYinShare);
		addMember(l,DouYinShare);
		addMember(l,RecordQuickShare);
		addMember(l,HighQualityVideoShare);
		addMember(l,ShowFloatWindow);
		addMember(l,DismissFloatWindow);
		addMember(l,DestoryFloatWindow);
		addMember(l,CheckSupScreenReocrd);
		addMember(l,ScreenRecordOperate);
		addMember(l,AIEditorVideoShare);
		addMember(l,NormalLogin);
		addMember(l,SwitchAccount);
		addMember(l,VisitorBindAccount);
		addMember(l,IsVisitor);
		addMember(l,SetAntiAddictionGlobalCallback);
		addMember(l,RealNameVerified);
		addMember(l,GetDeviceRealNameVerifiedInfo);
		addMember(l,QueryPaySupport);
		addMember(l,Pay);
		addMember(l,GetADManager);
		// These static wrappers go through the same addMember overload; their _s suffix is what
		// marks them as static rather than instance members.
		addMember(l,GetActivity_s);
		addMember(l,GetApplicationContext_s);
		addMember(l,Init_s);
		addMember(l,RequestPermissionIfNecessary_s);
		addMember(l,BuildSign_s);
		// Passing constructor lets Lua create new SDK objects; no parent type is given.
		createTypeMetatable(l,constructor, typeof(ByteDance.Union.LightGameSDK));
	}
}
