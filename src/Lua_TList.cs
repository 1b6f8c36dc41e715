/*
 * Exposes the TList component to Lua scripts through SLua. Each static method is a native-callable
 * entry point that takes the TList instance from stack slot 1 and reads any further arguments from
 * slots 2 and up. It then forwards to the matching TList member and pushes the results back. Every
 * entry point pushes true first as a success flag and returns how many values it pushed.
 * Exceptions are turned into a Lua error by error. reg must run against a Lua state before scripts
 * can use any of this; it builds the TList type table, attaches the methods and properties, and
 * ties the metatable to TScroller as the base type.
 */
using UnityEngine;
/// <summary>
/// Inherits checkSelf, checkType, pushValue, error, addMember and the other stack helpers from
/// SLua.LuaObject. The class holds no state of its own, so every call works only on the Lua stack
/// and the TList instance found in it.
/// </summary>
public class Lua_TList : SLua.LuaObject {
  /// <summary>
  /// The MonoPInvokeCallback attribute lets this static method be handed to native Lua as a
  /// LuaCSFunction; every entry point below carries it for the same reason.
  /// </summary>
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int Start(System.IntPtr l) {
    try {
      // checkSelf reads stack slot 1, so Lua must call with colon syntax, e.g. list:Start(). The
      // cast throws if slot 1 holds something other than a TList, and the catch below turns that
      // into a Lua error.
      TList self=(TList)checkSelf(l);
      self.Start();
      // Methods with no C# return value still push true, so Lua receives one value and the return
      // count is 1.
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      // Any exception from argument checks or from TList itself ends here; error reports it to Lua
      // instead of letting it cross the native boundary.
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int ClearPool(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      // Same shape as Start: no arguments beyond self and one success value back.
      self.ClearPool();
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int Init(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      self.Init();
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int InitDone(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      self.InitDone();
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int FinishStartAnimation(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      // Takes only self; nothing here checks whether PlayStartAnimation ran first, so any required
      // ordering is left to TList.
      self.FinishStartAnimation();
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int PlayStartAnimation(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Action a1;
      // The Action is built from the Lua value in slot 2 by LuaDelegation.checkDelegate. Its
      // operation code is discarded here, unlike in the field setters further down, so a1 is
      // passed straight to PlayStartAnimation whatever that code was.
      SLua.LuaDelegation.checkDelegate(l,2,out a1);
      self.PlayStartAnimation(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int AddData(System.IntPtr l) {
    try {
      // The overload is chosen by raw stack size, self included. obj:AddData(5, 2) gives argc 3
      // and the two-int form; obj:AddData(5, 2, 0.5) gives argc 4 and the form with a Single third
      // argument.
      int argc = LuaInterface.LuaDLL.lua_gettop(l);
      if(argc==3){
        TList self=(TList)checkSelf(l);
        System.Int32 a1;
        checkType(l,2,out a1);
        System.Int32 a2;
        checkType(l,3,out a2);
        // Both integers are forwarded in stack order, slot 2 first, with no conversion beyond the
        // Int32 read.
        self.AddData(a1,a2);
        pushValue(l,true);
        return 1;
      }
      else if(argc==4){
        TList self=(TList)checkSelf(l);
        System.Int32 a1;
        checkType(l,2,out a1);
        System.Int32 a2;
        checkType(l,3,out a2);
        System.Single a3;
        checkType(l,4,out a3);
        // Slot 4 is read as Single, so a Lua number there reaches TList as a float, e.g. 0.5 stays
        // 0.5.
        self.AddData(a1,a2,a3);
        pushValue(l,true);
        return 1;
      }
      // Any other count reaches here, e.g. a call with only self (argc 1) or with four extra
      // arguments (argc 5). The result is false plus a message as two values rather than a thrown
      // error, so Lua callers must check the first value.
      pushValue(l,false);
      LuaInterface.LuaDLL.lua_pushstring(l,"No matched override function to call");
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int RemoveData(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      // checkType for Int32 throws when slot 2 can't be read as an integer, and the catch converts
      // that into a Lua error before RemoveData runs.
      checkType(l,2,out a1);
      self.RemoveData(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int Clear(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      self.Clear();
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int UpdateAllData(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      self.UpdateAllData();
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int UpdateData(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      // Only the single Int32 from slot 2 is passed; UpdateAllData above is the variant with no
      // argument.
      self.UpdateData(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int UpdateSize(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      System.Int32 a2;
      checkType(l,3,out a2);
      // Both slots 2 and 3 are required, and their order passes straight through to
      // TList.UpdateSize.
      self.UpdateSize(a1,a2);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int UpdateScore(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      System.Int32 a2;
      checkType(l,3,out a2);
      self.UpdateScore(a1,a2);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int ScrollToIndex(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      System.Single a2;
      checkType(l,3,out a2);
      // Slot 2 is read as Int32 and slot 3 as Single, so a call like list:ScrollToIndex(4, 0.3)
      // passes 4 and 0.3f.
      self.ScrollToIndex(a1,a2);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int ScrollToBottom(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Boolean a1;
      checkType(l,2,out a1);
      System.Single a2;
      checkType(l,3,out a2);
      // ScrollToBottom and ScrollToTop share the same (Boolean, Single) argument layout, read from
      // slots 2 and 3.
      self.ScrollToBottom(a1,a2);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int ScrollToTop(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Boolean a1;
      checkType(l,2,out a1);
      System.Single a2;
      checkType(l,3,out a2);
      self.ScrollToTop(a1,a2);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int ChildSelect(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      self.ChildSelect(a1);
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int GetPosWithIndex(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      // Value-returning methods push true and then the result, so the stack holds two values and
      // the count is 2.
      var ret=self.GetPosWithIndex(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int GetIndex(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      // Same two-value pattern as GetPosWithIndex, with one Int32 argument from slot 2.
      var ret=self.GetIndex(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int GetIdx(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      var ret=self.GetIdx(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int ItemIsActive(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      // pushValue's overload is picked from the static type of ret, so the Lua type scripts see
      // follows ItemIsActive's C# return type.
      var ret=self.ItemIsActive(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int GetItemWithId(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 a1;
      checkType(l,2,out a1);
      // The returned TListItem goes to Lua through pushValue like any other result, after the true
      // flag.
      var ret=self.GetItemWithId(a1);
      pushValue(l,true);
      pushValue(l,ret);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_itemPrefab(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      // Property getters follow the method pattern: true, then the field value, two values in all.
      pushValue(l,self.itemPrefab);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_itemPrefab(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      TListItem v;
      // The generic checkType<TListItem> reads slot 2 as a TListItem object; a value of another
      // type throws and ends in the catch.
      checkType<TListItem>(l,2,out v);
      self.itemPrefab=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_onRenderFunc(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Action<TListItem,System.Int32> v;
      // checkDelegate returns an operation code along with the delegate: 0 replaces the field, 1
      // adds v with +=, and 2 removes it with -=. One setter therefore lets Lua set, append or
      // detach handlers.
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      // With op 1 and a handler already present, both stay attached and the multicast delegate
      // calls each in turn when TList invokes it.
      if(op==0) self.onRenderFunc=v;
      else if(op==1) self.onRenderFunc+=v;
      else if(op==2) self.onRenderFunc-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_onClickFunc(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Action<TListItem,System.Int32> v;
      // onClickFunc has the same Action<TListItem, Int32> signature as onRenderFunc, so one Lua
      // function shape fits both; the op codes behave the same way.
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      if(op==0) self.onClickFunc=v;
      else if(op==1) self.onClickFunc+=v;
      else if(op==2) self.onClickFunc-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_onSelectFunc(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Action<System.Int32> v;
      // Action<Int32> handler; the three op codes behave as in set_onRenderFunc.
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      if(op==0) self.onSelectFunc=v;
      else if(op==1) self.onSelectFunc+=v;
      else if(op==2) self.onSelectFunc-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_onDeSelectFunc(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Action<System.Int32> v;
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      if(op==0) self.onDeSelectFunc=v;
      else if(op==1) self.onDeSelectFunc+=v;
      else if(op==2) self.onDeSelectFunc-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_onPositionUpdateFunc(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Action<System.Single> v;
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      if(op==0) self.onPositionUpdateFunc=v;
      else if(op==1) self.onPositionUpdateFunc+=v;
      else if(op==2) self.onPositionUpdateFunc-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_preCheckSelectEvent(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Func<System.Int32,System.Boolean> v;
      // preCheckSelectEvent is a Func returning Boolean. If op 1 makes it multicast, invoking it
      // yields only the last handler's result under C# delegate rules.
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      if(op==0) self.preCheckSelectEvent=v;
      else if(op==1) self.preCheckSelectEvent+=v;
      else if(op==2) self.preCheckSelectEvent-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_onMainShow(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Action<System.Int32> v;
      int op=SLua.LuaDelegation.checkDelegate(l,2,out v);
      // Same op-code handling as the other callback setters, for an Action<Int32>.
      if(op==0) self.onMainShow=v;
      else if(op==1) self.onMainShow+=v;
      else if(op==2) self.onMainShow-=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_isAutoScrollBottom(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      // The bool is pushed after the success flag, so the getter returns two values like the
      // others.
      pushValue(l,self.isAutoScrollBottom);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_isAutoScrollBottom(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Boolean v;
      // Slot 2 must be readable as Boolean, or checkType throws.
      checkType(l,2,out v);
      self.isAutoScrollBottom=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_isAutoScrollTop(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.isAutoScrollTop);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_isAutoScrollTop(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Boolean v;
      checkType(l,2,out v);
      self.isAutoScrollTop=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_autoTime(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.autoTime);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_autoTime(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Single v;
      checkType(l,2,out v);
      // autoTime is a Single, so a Lua number is narrowed to float on the way in.
      self.autoTime=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_isUpdateTween(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.isUpdateTween);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_isUpdateTween(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Boolean v;
      checkType(l,2,out v);
      // Stores the Boolean directly; nothing else in TList is called from this wrapper.
      self.isUpdateTween=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_sortClock(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.sortClock);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_sortClock(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Boolean v;
      checkType(l,2,out v);
      // Same direct Boolean assignment as the other flag setters.
      self.sortClock=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_gap(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.gap);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_gap(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Single v;
      checkType(l,2,out v);
      // gap is a Single set straight from slot 2; this wrapper triggers no relayout.
      self.gap=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_selectId(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.selectId);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_selectId(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 v;
      checkType(l,2,out v);
      // Writing selectId here assigns the field directly; this wrapper does not call ChildSelect
      // or any selection callback.
      self.selectId=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_col(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.col);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_col(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Int32 v;
      checkType(l,2,out v);
      // The integer is stored as given, and this wrapper does no range check, so zero or negative
      // values reach TList unchanged.
      self.col=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_colGap(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.colGap);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_colGap(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Single v;
      checkType(l,2,out v);
      // colGap and colSize are Singles, read and stored the same way as gap.
      self.colGap=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_colSize(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.colSize);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_colSize(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Single v;
      checkType(l,2,out v);
      self.colSize=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int get_isSelectable(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      pushValue(l,true);
      pushValue(l,self.isSelectable);
      return 2;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  static public int set_isSelectable(System.IntPtr l) {
    try {
      TList self=(TList)checkSelf(l);
      System.Boolean v;
      checkType(l,2,out v);
      // Plain Boolean assignment, read from slot 2 like the other flags.
      self.isSelectable=v;
      pushValue(l,true);
      return 1;
    }
    catch(System.Exception e) {
      return error(l,e);
    }
  }
  /// <summary>
  /// Must be called for a Lua state before scripts use TList. getTypeTable opens the table that
  /// each addMember below fills, and createTypeMetatable completes it.
  /// </summary>
  static public void reg(System.IntPtr l) {
    getTypeTable(l,"TList");
    // Methods are registered by delegate alone, while the properties below pass their names as
    // strings.
    addMember(l,Start);
    addMember(l,ClearPool);
    addMember(l,Init);
    addMember(l,InitDone);
    addMember(l,FinishStartAnimation);
    addMember(l,PlayStartAnimation);
    addMember(l,AddData);
    addMember(l,RemoveData);
    addMember(l,Clear);
    addMember(l,UpdateAllData);
    addMember(l,UpdateData);
    addMember(l,UpdateSize);
    addMember(l,UpdateScore);
    addMember(l,ScrollToIndex);
    addMember(l,ScrollToBottom);
    addMember(l,ScrollToTop);
    addMember(l,ChildSelect);
    addMember(l,GetPosWithIndex);
    addMember(l,GetIndex);
    addMember(l,GetIdx);
    addMember(l,ItemIsActive);
    addMember(l,GetItemWithId);
    // Each property passes a name, a getter, a setter and a final flag that is true for every
    // entry here.
    addMember(l,"itemPrefab",get_itemPrefab,set_itemPrefab,true);
    // Callback fields get a null getter, so from Lua they can be assigned or combined but not read
    // back.
    addMember(l,"onRenderFunc",null,set_onRenderFunc,true);
    addMember(l,"onClickFunc",null,set_onClickFunc,true);
    addMember(l,"onSelectFunc",null,set_onSelectFunc,true);
    addMember(l,"onDeSelectFunc",null,set_onDeSelectFunc,true);
    addMember(l,"onPositionUpdateFunc",null,set_onPositionUpdateFunc,true);
    addMember(l,"preCheckSelectEvent",null,set_preCheckSelectEvent,true);
    addMember(l,"onMainShow",null,set_onMainShow,true);
    addMember(l,"isAutoScrollBottom",get_isAutoScrollBottom,set_isAutoScrollBottom,true);
    addMember(l,"isAutoScrollTop",get_isAutoScrollTop,set_isAutoScrollTop,true);
    addMember(l,"autoTime",get_autoTime,set_autoTime,true);
    addMember(l,"isUpdateTween",get_isUpdateTween,set_isUpdateTween,true);
    addMember(l,"sortClock",get_sortClock,set_sortClock,true);
    addMember(l,"gap",get_gap,set_gap,true);
    addMember(l,"selectId",get_selectId,set_selectId,true);
    addMember(l,"col",get_col,set_col,true);
    addMember(l,"colGap",get_colGap,set_colGap,true);
    addMember(l,"colSize",get_colSize,set_colSize,true);
    addMember(l,"isSelectable",get_isSelectable,set_isSelectable,true);
    // Passing typeof(TScroller) as the base type links this metatable to TScroller's, so lookups
    // for members not listed here can continue there.
    createTypeMetatable(l,null, typeof(TList),typeof(TScroller));
  }
}
