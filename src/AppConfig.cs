  /*
   * Holds the app's build configuration as a Unity asset, along with the static helpers that work
   * with it. Init loads the shared instance from its asset bundle through Loader and treats
   * failure as fatal. GetChannel reads a channel name from ver.txt and caches it. VerifyAssets
   * checks files under a folder against the MD5 lists in a config found there. Compare lists the
   * bundles and Lua files that another config has and this one lacks or holds with a different
   * MD5, together with their sizes.
   */
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using UnityEngine;
  [SLua.CustomLuaClass]
  public class AppConfig : ScriptableObject {
      /// <summary>
      /// Set only by Init; it is null before Init runs or if loading failed.
      /// </summary>
      public static AppConfig instance;
      public string[] allMediators;
      public string[] allLuaConfig;
      public AppConfigABDepends depends;
      public string version;
      /// <summary>
      /// Cached by GetChannel after the first read and null until then.
      /// </summary>
      static string channel;
      /// <summary>
      /// Asset name of the config. Its bundle file name is SlothALG.EncodeHexString of this plus
      /// ".ab", built the same way in Loader, VerifyAssets and Compare.
      /// </summary>
      public static string configAssetName = "appconfig";

      public static void Init()
      {
          instance=Loader.BlockLoadAsset<AppConfig>(configAssetName);
          if(instance==null)
          {
              ExceptionHandler.HandleWorseException("Can not read app config, app can not run any more!");
          }
      }

      public static string GetChannel()
      {
          if(channel==null)
          {
              // Runs once per process: ver.txt is decoded as a JSON object, and a missing
              // "channel" key falls back to "default".
              var verInfo=MiniJSON.jsonDecode(Loader.BlockLoadText(Application.streamingAssetsPath+"/ver.txt")) as Hashtable;
              if(verInfo.ContainsKey("channel"))
              {
                  channel=verInfo["channel"] as string;
              }
              else
              {
                  channel="default";
              }
          }
          return channel;
      }

      public static bool VerifyAssets(string path)
      {
          var hash=SlothALG.EncodeHexString(configAssetName);
          var abName=hash+".ab";
          var allFiles=Directory.GetFiles(path,abName,SearchOption.AllDirectories);
          // Verification fails on zero matches and also on several matches in different
          // subfolders.
          if(allFiles.Length!=1)
              return false;
          var cfg=Loader.BlockLoadAssetWithPath<AppConfig>(allFiles[0],configAssetName);
          if(cfg==null)
          {
              return false;
          }
          //verify ab和lua的md5
          {
              var files=Directory.GetFiles(path,"*.ab",SearchOption.AllDirectories);
              foreach(var f in files)
              {
                  var fn=Path.GetFileName(f);
                  var md5=CryptographHelper.Md5Bytes(File.ReadAllBytes(f));
                  // Files not listed in the config are skipped. A listed file must match the MD5
                  // at the same index in the parallel md5 list.
                  var idx=cfg.depends.abs.IndexOf(fn);
                  if(idx!=-1)
                  {
                      var needMd5=cfg.depends.md5[idx];
                      if(md5!=needMd5)
                      {
                          Debug.LogError(string.Format("File:{0} md5 verify failed, the md5 is {1},and needed md5 is {2}"
                              ,fn,needMd5,md5));
                          return false;
                      }
                  }
              }
          }
          {
              // Repeats the check for Lua files, which are stored as .bytes and matched against
              // luas and luaMd5s.
              var files=Directory.GetFiles(path,"*.bytes",SearchOption.AllDirectories);
              foreach(var f in files)
              {
                  var fn=Path.GetFileName(f);
                  var md5=CryptographHelper.Md5Bytes(File.ReadAllBytes(f));
                  var idx=cfg.depends.luas.IndexOf(fn);
                  if(idx!=-1)
                  {
                      var needMd5=cfg.depends.luaMd5s[idx];
                      if(md5!=needMd5)
                      {
                          Debug.LogError(string.Format("File:{0} md5 verify failed, the md5 is {1},and needed md5 is {2}"
                              ,fn,needMd5,md5));
                          return false;
                      }
                  }
              }
          }
          return true;
      }

      /// <summary>
      /// Entries are taken from other, so entries found only in this config are not reported.
      /// Example: this has a.ab with MD5 X, and other has a.ab with MD5 Y and size 500 plus a new
      /// b.ab of size 300. The result is files a.ab, b.ab and the config bundle, sizes 500, 300 and
      /// 10000, and total 10800.
      /// </summary>
      public AppConfigCompareResult Compare(AppConfig other)
      {
          var ret=new AppConfigCompareResult();
          var sizes=new List<int>();
          var files=new List<string>();
          var allMineAB= this.depends.abs;
          var allMineLua=this.depends.luas;
          var allMineLuaMd5=this.depends.luaMd5s;
          var allMineMd5=this.depends.md5;
          var allOtherABs=other.depends.abs;
          var allOtherLuas=other.depends.luas;
          var allOtherLuaMd5=other.depends.luaMd5s;
          var allOtherMd5s=other.depends.md5;
          for(var j=0;j<allOtherABs.Count;j++)
          {
              var abIdx=allMineAB.IndexOf(allOtherABs[j]);
              if (abIdx == -1)
              {
                  files.Add(allOtherABs[j]);
                  sizes.Add(other.depends.sizes[j]);
              }
              else
              {
                  if(allMineMd5[abIdx]!=allOtherMd5s[j])
                  {
                      files.Add(allOtherABs[j]);
                      sizes.Add(other.depends.sizes[j]);
                  }
              }
          }

          for (var j = 0; j < allOtherLuas.Count; j++)
          {
              var luaidx=allMineLua.IndexOf(allOtherLuas[j]);
              if (luaidx == -1)
              {
                  files.Add(allOtherLuas[j]);
                  sizes.Add(other.depends.luaSizes[j]);
              }
              else
              {
                  if(allMineLuaMd5[luaidx]!=allOtherLuaMd5[j])
                  {
                      files.Add(allOtherLuas[j]);
                      sizes.Add(other.depends.luaSizes[j]);
                  }
              }
          }
          // The config bundle is always added, so the result is never empty even when nothing else
          // differs.
          files.Add(SlothALG.EncodeHexString(configAssetName)+".ab");
          sizes.Add(10000);//配置差不多10k
          ret.files = files;
          ret.sizes = sizes;
          // Summed as a long, so many large int sizes cannot overflow the total.
          var total = 0L;
          for(var k=0;k<sizes.Count;k++)
          {
              total+=sizes[k];
          }
          ret.total = total;
          return ret;
      }
  }
