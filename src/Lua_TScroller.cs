/*
 * SLua wrappers for TScroller's methods and fields, each bound to one fixed signature. Self comes
 * from stack slot 1, and arguments come from fixed slots after it as Rect, Vector2, float, bool,
 * GameObject or PointerEventData. Each wrapper calls the component, then pushes true and any
 * return value; exceptions are routed to error. reg adds twelve methods and seven properties to
 * the TScroller type table and links that table to UIBehaviour.
 */
using UnityEngine;
/// <summary>
/// SLua binding that exposes TScroller, the drag and pull-to-refresh base of TList, to Lua; TList's
/// binding names it as its parent, so these members are reachable on TList instances.
/// </summary>
public class Lua_TScroller : SLua.LuaObject {
  /// <summary>
  /// MonoPInvokeCallback marks the static method as one that native Lua code calls back into, which
  /// ahead-of-time builds such as IL2CPP need; every wrapper here carries it.
  /// </summary>
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int FinishDragTop(System.IntPtr l) {
    try {
      // No wrapper in this class checks the argument count: extra Lua arguments are ignored, and a
      // missing one fails in checkType and goes to error.
      TScroller self=(TScroller)checkSelf(l);
      self.FinishDragTop();
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int GetFlag(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      var ret=self.GetFlag();
      // Methods with a return value push true and then the result, giving two results; void ones
      // push only true.
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int GetRectSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.Rect a1;
      // Both Rect wrappers read the Rect from slot 2 and differ only in which TScroller method
      // they call.
      checkType(l,2,out a1);
      var ret=self.GetRectSize(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int InverseGetRectSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.Rect a1;
      checkType(l,2,out a1);
      var ret=self.InverseGetRectSize(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int GetVectorSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.Vector2 a1;
      // Only the Vector2 in slot 2 is read; whatever GetVectorSize derives from it is passed back
      // unchanged.
      checkType(l,2,out a1);
      var ret=self.GetVectorSize(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int SetVectorSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.Vector2 a1;
      checkType(l,2,out a1);
      // SetVectorSize takes a Vector2 from slot 2 and a float from slot 3, and its return value is
      // still pushed back to Lua.
      System.Single a2;
      checkType(l,3,out a2);
      var ret=self.SetVectorSize(a1,a2);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int InverseSetVectorSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.Vector2 a1;
      checkType(l,2,out a1);
      System.Single a2;
      checkType(l,3,out a2);
      // The same two-slot layout as SetVectorSize, in the same order.
      var ret=self.InverseSetVectorSize(a1,a2);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int SetContentSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Single a1;
      checkType(l,2,out a1);
      // SetContentSize takes one float and returns nothing, so only the success flag is pushed.
      self.SetContentSize(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int OnBeginDrag(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.EventSystems.PointerEventData a1;
      // Lua must pass a PointerEventData object in slot 2; this and the next two wrappers forward
      // it unchanged to TScroller's drag methods.
      checkType(l,2,out a1);
      self.OnBeginDrag(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int OnDrag(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.EventSystems.PointerEventData a1;
      checkType(l,2,out a1);
      self.OnDrag(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int OnEndDrag(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.EventSystems.PointerEventData a1;
      checkType(l,2,out a1);
      self.OnEndDrag(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int ScrollToPos(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Single a1;
      checkType(l,2,out a1);
      System.Single a2;
      checkType(l,3,out a2);
      // The floats from slots 2 and 3 are passed to ScrollToPos in that order.
      self.ScrollToPos(a1,a2);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_isLock(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      pushValue(l,true);
      // Property getters push true and then the field's current value.
      pushValue(l,self.isLock);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_isLock(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Boolean v;
      // Property setters convert slot 2 to the field's type and assign it directly, with no checks
      // of their own.
      checkType(l,2,out v);
      self.isLock=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_isVertical(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.isVertical);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_isVertical(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Boolean v;
      checkType(l,2,out v);
      self.isVertical=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_topLoading(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.topLoading);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_topLoading(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      UnityEngine.GameObject v;
      // The Lua value must convert to a GameObject for the assignment to happen.
      checkType(l,2,out v);
      self.topLoading=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_dealDragTopHandler(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Action v;
      // The op code picks replacing the delegate, adding to it or removing from it; any other code
      // changes nothing but still returns true.
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      if(op==0) self.dealDragTopHandler=v;
      else if(op==1) self.dealDragTopHandler+=v;
      else if(op==2) self.dealDragTopHandler-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_endDragHandler(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Action v;
      // Same three-way op as dealDragTopHandler.
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      if(op==0) self.endDragHandler=v;
      else if(op==1) self.endDragHandler+=v;
      else if(op==2) self.endDragHandler-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_currentPos(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.currentPos);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_currentPos(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Single v;
      checkType(l,2,out v);
      // The value is written straight to the field; this wrapper applies no clamping or range
      // check.
      self.currentPos=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_maskSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.maskSize);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_maskSize(System.IntPtr l) {
    try {
      TScroller self=(TScroller)checkSelf(l);
      System.Single v;
      checkType(l,2,out v);
      self.maskSize=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  static public void reg(System.IntPtr l) {
    getTypeTable(l,"TScroller");
    // Methods are registered under the wrapper's own method name, so these names are what Lua
    // calls.
    addMember(l,FinishDragTop);
    addMember(l,GetFlag);
    addMember(l,GetRectSize);
    addMember(l,InverseGetRectSize);
    addMember(l,GetVectorSize);
    addMember(l,SetVectorSize);
    addMember(l,InverseSetVectorSize);
    addMember(l,SetContentSize);
    addMember(l,OnBeginDrag);
    addMember(l,OnDrag);
    addMember(l,OnEndDrag);
    addMember(l,ScrollToPos);
    // Properties take the string given, and the last argument marks each as an instance member.
    addMember(l,"isLock",get_isLock,set_isLock,true);
    addMember(l,"isVertical",get_isVertical,set_isVertical,true);
    addMember(l,"topLoading",get_topLoading,set_topLoading,true);
    // A null getter leaves both handlers writable but not readable from Lua.
    addMember(l,"dealDragTopHandler",null,set_dealDragTopHandler,true);
    addMember(l,"endDragHandler",null,set_endDragHandler,true);
    addMember(l,"currentPos",get_currentPos,set_currentPos,true);
    addMember(l,"maskSize",get_maskSize,set_maskSize,true);
    // Naming UIBehaviour as the parent lets Lua reach members registered for it through TScroller
    // objects.
    createTypeMetatable(l,null, typeof(TScroller),typeof(UnityEngine.EventSystems.UIBehaviour));
  }
}
