  /*
   * Manifest of bundles and Lua files inside AppConfig. abs, md5 and sizes share indexes, and so
   * do luas, luaMd5s and luaSizes.
   */
  using System;
  using System.Collections.Generic;
  [System.Serializable]
  [SLua.CustomLuaClass]
  public class AppConfigABDepends {
      public List<string> abs=new List<string>();
      public List<string> md5=new List<string>();
      public List<int> sizes=new List<int>();
      public List<AppConfigABDependsItem> info=new List<AppConfigABDependsItem>();
      
      public List<string> luas=new List<string>();
      public List<string> luaMd5s=new List<string>();
      public List<int> luaSizes=new List<int>();
  }
