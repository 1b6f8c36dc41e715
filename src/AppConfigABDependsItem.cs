  /*
   * Serializable, Lua-exposed holder of one integer list, stored per entry in
   * AppConfigABDepends.info.
   */
  using System;
  using System.Collections.Generic;
  [System.Serializable]
  [SLua.CustomLuaClass]
  public class AppConfigABDependsItem {
      public List<int> depend=new List<int>();
  }
