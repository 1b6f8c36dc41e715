/*
 * Exposes a TText component to Lua through SLua: each static function here is a Lua-callable entry
 * that takes the Lua state pointer, reads the target object and its arguments off the Lua stack,
 * calls the matching TText member and pushes the results back. Every entry pushes true first as a
 * success flag and returns the number of values it pushed. A call with no C# result therefore
 * hands Lua just true, and a getter or a call with a result hands Lua true plus the value. Any
 * exception raised while reading arguments or calling into TText is caught and passed to error
 * instead. reg binds all entries to Lua names in the TText type table and links that table under
 * UnityEngine.UI.Text.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Derives from LuaObject for the stack helpers every entry uses (checkSelf, checkType, checkEnum,
/// pushValue, pushEnum, error) and keeps no state of its own, so all state read or written lives on
/// TText.
/// </summary>
public class Lua_TText : LuaObject {
	/// <summary>
	/// The attribute marks the static method as a native-callable LuaCSFunction, which
	/// ahead-of-time platforms need for callbacks handed to the Lua runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ChangeGray(IntPtr l) {
		try {
			// checkSelf reads the receiver at stack index 1; if it is not a TText the cast throws
			// and the catch below turns that into a Lua error like any bad argument.
			TText self=(TText)checkSelf(l);
			System.Int32 a1;
			// Arguments start at index 2 because index 1 holds the object, so a Lua call
			// text:ChangeGray(1) puts 1 at index 2 here.
			checkType(l,2,out a1);
			self.ChangeGray(a1);
            // ChangeGray has no C# result, so only the success flag is pushed and the count
            // returned is 1.
            pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			// error reports the exception to Lua, and its return value becomes this function's
			// result count.
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLocalLanguage(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			// No checkType call follows checkSelf, so any extra values Lua passes after the object
			// are never read.
			self.SetLocalLanguage();
            pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TweenInt(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Int32 a1;
			// The stack order fixes the parameter order: text:TweenInt(0, 100, 1.5) puts 0 at
			// index 2, 100 at index 3 and 1.5 at index 4, giving TweenInt(0, 100, 1.5f).
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			self.TweenInt(a1,a2,a3);
            pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TweenIntWithFormat(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.String a1;
			// The string comes first, at index 2, ahead of the two ints and the float, so Lua must
			// pass the format before the numbers.
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			System.Single a4;
			checkType(l,5,out a4);
			self.TweenIntWithFormat(a1,a2,a3,a4);
            pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ApplyLine(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.UI.VertexHelper a1;
			// Lua has to supply a helper, a number, a Color and a number in that order; a
			// mismatched value at any index stops the call before ApplyLine runs.
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			UnityEngine.Color a3;
			checkType(l,4,out a3);
			System.Single a4;
			checkType(l,5,out a4);
			self.ApplyLine(a1,a2,a3,a4);
            pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTextHeight(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// The float result is kept so that it can be pushed after the flag.
			System.Single ret=self.GetTextHeight(a1);
			pushValue(l,true);
			pushValue(l,ret);
			// Two values were pushed, so Lua receives the pair (true, height).
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTextSize(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			// Both floats and the string go straight through; the Vector2 result is pushed to Lua
			// as one value, not as separate x and y.
			UnityEngine.Vector2 ret=self.GetTextSize(a1,a2,a3);
			pushValue(l,true);
			pushValue(l,ret);
			// The count is 2 for the flag plus the size.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_getValueFunc(IntPtr l) {
		try {
			// getValueFunc is a static field, so no checkSelf is done and whatever sits at index 1
			// is ignored.
			pushValue(l,true);
			pushValue(l,TText.getValueFunc);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_getValueFunc(IntPtr l) {
		try {
			LuaFunction v;
			// The new value is read from index 2 even though no instance is used, leaving index 1
			// unread.
			checkType(l,2,out v);
			// The field is static, so this replaces the one function shared by every TText, not
			// just the one Lua called through.
			TText.getValueFunc=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_colorType(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			// The enum reaches Lua as its int value through pushEnum, so Lua code sees a number
			// rather than a name.
			pushEnum(l,(int)self.colorType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_colorType(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			TTextColorType v;
			// checkEnum turns the value at index 2 back into TTextColorType, the inverse of the
			// int pushed by the getter.
			checkEnum(l,2,out v);
			self.colorType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isUnderLine(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			// Property getters all follow this shape: the flag, then the field's current value,
			// for a count of 2.
			pushValue(l,self.isUnderLine);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isUnderLine(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			// Property setters all follow this shape: the object at index 1, the new value at
			// index 2, and only the flag pushed back.
			checkType(l,2,out v);
			self.isUnderLine=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isStrickLine(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isStrickLine);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isStrickLine(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isStrickLine=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isTailCut(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isTailCut);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isTailCut(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isTailCut=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isWrapTailCut(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isWrapTailCut);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isWrapTailCut(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isWrapTailCut=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_strickLineColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			// The Color is pushed as one value, and set_strickLineColor reads it back with the
			// matching checkType overload.
			pushValue(l,self.strickLineColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_strickLineColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.strickLineColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isShadow(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isShadow);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isShadow(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isShadow=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_shadowDistance(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.shadowDistance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_shadowDistance(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Vector2 v;
			// The Vector2 read from Lua is stored whole in shadowDistance.
			checkType(l,2,out v);
			self.shadowDistance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_shadowColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.shadowColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_shadowColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.shadowColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isOutLine(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isOutLine);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isOutLine(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isOutLine=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_outLineDistance(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.outLineDistance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_outLineDistance(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			// outLineDistance is a Vector2 like shadowDistance and is read and stored the same
			// way.
			self.outLineDistance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_outLineColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.outLineColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_outLineColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.outLineColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gradientTopColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gradientTopColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gradientTopColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			// The top and bottom gradient colors are separate fields, each with its own getter and
			// setter pair.
			self.gradientTopColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_gradientBottomColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.gradientBottomColor);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_gradientBottomColor(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.gradientBottomColor=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isUseMultiLanguage(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isUseMultiLanguage);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isUseMultiLanguage(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isUseMultiLanguage=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_languageKey(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.languageKey);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_languageKey(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.String v;
			// The key string is stored as given; nothing here looks it up or checks it.
			checkType(l,2,out v);
			self.languageKey=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_fontStyleID(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			// fontStyleID and colorStyleID are plain ints, passed through without any range check.
			pushValue(l,self.fontStyleID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_fontStyleID(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.fontStyleID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_colorStyleID(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.colorStyleID);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_colorStyleID(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.colorStyleID=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isRevert(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isRevert);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isRevert(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isRevert=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_xGap(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.xGap);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_xGap(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// xGap is an int, so the Lua number at index 2 is read by the Int32 overload of
			// checkType.
			self.xGap=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_sdfFont(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.sdfFont);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_sdfFont(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			SDFFont v;
			// The SDFFont object from index 2 is assigned directly to sdfFont.
			checkType(l,2,out v);
			self.sdfFont=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_forceDynamic(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.forceDynamic);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_forceDynamic(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.forceDynamic=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_material(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.material);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_material(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			UnityEngine.Material v;
			// material is assigned through the TText member, so whatever that member does on
			// assignment runs here.
			checkType(l,2,out v);
			self.material=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mainTexture(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			// mainTexture has only a getter; reg registers a null setter for it, so Lua cannot
			// assign it.
			pushValue(l,self.mainTexture);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_text(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.text);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_text(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			// The string from index 2 goes through the TText text member.
			self.text=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_preferredWidth(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			// preferredWidth and preferredHeight are read-only from Lua: reg passes null setters
			// for both, and the getters push the value TText reports when called.
			pushValue(l,self.preferredWidth);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_preferredHeight(IntPtr l) {
		try {
			TText self=(TText)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.preferredHeight);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Binds every entry above to a Lua name; the addMember calls must sit between getTypeTable and
	/// createTypeMetatable so they fill the table that is open.
	/// </summary>
	static public void reg(IntPtr l) {
		// Opens the type table named TText that the following calls add members to.
		getTypeTable(l,"TText");
		// Methods are registered by passing the function alone, so each is exposed under its C#
		// name, for example ChangeGray.
		addMember(l,ChangeGray);
		addMember(l,SetLocalLanguage);
		addMember(l,TweenInt);
		addMember(l,TweenIntWithFormat);
		addMember(l,ApplyLine);
		addMember(l,GetTextHeight);
		addMember(l,GetTextSize);
		// The final argument is false only here, matching getValueFunc being the only static
		// field; every other property passes true and reads through an instance via checkSelf.
		addMember(l,"getValueFunc",get_getValueFunc,set_getValueFunc,false);
		// Properties pass an explicit Lua name plus a getter and a setter, so text.colorType runs
		// get_colorType and an assignment runs set_colorType.
		addMember(l,"colorType",get_colorType,set_colorType,true);
		addMember(l,"isUnderLine",get_isUnderLine,set_isUnderLine,true);
		addMember(l,"isStrickLine",get_isStrickLine,set_isStrickLine,true);
		addMember(l,"isTailCut",get_isTailCut,set_isTailCut,true);
		addMember(l,"isWrapTailCut",get_isWrapTailCut,set_isWrapTailCut,true);
		addMember(l,"strickLineColor",get_strickLineColor,set_strickLineColor,true);
		addMember(l,"isShadow",get_isShadow,set_isShadow,true);
		addMember(l,"shadowDistance",get_shadowDistance,set_shadowDistance,true);
		addMember(l,"shadowColor",get_shadowColor,set_shadowColor,true);
		addMember(l,"isOutLine",get_isOutLine,set_isOutLine,true);
		addMember(l,"outLineDistance",get_outLineDistance,set_outLineDistance,true);
		addMember(l,"outLineColor",get_outLineColor,set_outLineColor,true);
		addMember(l,"gradientTopColor",get_gradientTopColor,set_gradientTopColor,true);
		addMember(l,"gradientBottomColor",get_gradientBottomColor,set_gradientBottomColor,true);
		addMember(l,"isUseMultiLanguage",get_isUseMultiLanguage,set_isUseMultiLanguage,true);
		addMember(l,"languageKey",get_languageKey,set_languageKey,true);
		addMember(l,"fontStyleID",get_fontStyleID,set_fontStyleID,true);
		addMember(l,"colorStyleID",get_colorStyleID,set_colorStyleID,true);
		addMember(l,"isRevert",get_isRevert,set_isRevert,true);
		addMember(l,"xGap",get_xGap,set_xGap,true);
		addMember(l,"sdfFont",get_sdfFont,set_sdfFont,true);
		addMember(l,"forceDynamic",get_forceDynamic,set_forceDynamic,true);
		addMember(l,"material",get_material,set_material,true);
		// A null setter makes mainTexture read-only from Lua, and preferredWidth and
		// preferredHeight below are registered the same way.
		addMember(l,"mainTexture",get_mainTexture,null,true);
		addMember(l,"text",get_text,set_text,true);
		addMember(l,"preferredWidth",get_preferredWidth,null,true);
		addMember(l,"preferredHeight",get_preferredHeight,null,true);
		// Finishes the TText type with no constructor function (null) and UnityEngine.UI.Text as
		// its base type, matching TText being usable where a Text is expected.
		createTypeMetatable(l,null, typeof(TText),typeof(UnityEngine.UI.Text));
	}
}
