  /*
   * Output of AppConfig.Compare: files and sizes share indexes, and total is the sum of sizes.
   */
  using System.Collections.Generic;
  [SLua.CustomLuaClass]
  public class AppConfigCompareResult {

      public List<string> files;
      public List<int> sizes;
      public long total;

  }
