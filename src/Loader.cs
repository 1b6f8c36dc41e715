  /*
   * Loads Unity assets, asset bundles, text, bytes and textures, either blocking or through
   * callbacks, and unloads bundles again. The blocking loaders read local files directly and poll
   * WWW for URLs. LoadAsset keeps a reference-counted AssetCache per name. The first request loads
   * the bundle through AssetBundleManager and then the asset in a YieldHelper coroutine. Later
   * requests share the result or queue their callbacks, and UnLoadAssetWithName unloads the bundle
   * when the count reaches zero. Group loading does not use this cache.
   */
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using UnityEngine;
  using UnityEngine.Networking;
  using Object = UnityEngine.Object;
  [SLua.CustomLuaClass]
  public class Loader : MonoBehaviour, ISington
  {
      /// <summary>
      /// Keyed by asset name. It is created only in SingtonInit, so the static load and unload
      /// methods need the singleton initialized first.
      /// </summary>
      private Dictionary<string,AssetCache> assetMap;

      [SLua.DoNotToLua]
      public static T BlockLoadAsset<T>(string assetName) where T:Object
      {
          var ret = default(T);
          var hash = SlothALG.EncodeHexString(assetName);
          var abName = hash + ".ab";
          var paths = AssetBundlePathDefine.loadedPath;
          for (var i = 0; i < paths.Length; i++)
          {
              var path = paths[i];
              var p = Path.Combine(path, abName);
              // A path is tried when the file exists there, and the last path is always tried.
              // Example: with paths A and B and the bundle only in B, A is skipped and B is
              // loaded. If LoadFromFile returns null, the loop moves on to the next path.
              if (File.Exists(p) || i == paths.Length - 1)
              {
                  var ab = AssetBundle.LoadFromFile(p);
                  if (ab != null)
                  {
                      ret = ab.LoadAsset<T>(assetName);
                      // Unload(false) frees the bundle but keeps the asset already loaded from it.
                      ab.Unload(false);
                      break;
                  }
              }
          }

          return ret;
      }

      [SLua.DoNotToLua]
      public static T BlockLoadAssetWithPath<T>(string path,string assetName) where T:Object
      {
          var ret=default(T);
          if (File.Exists(path))
          {
              var ab = AssetBundle.LoadFromFile(path);
              if (ab != null)
              {
                  ret = ab.LoadAsset<T>(assetName);
                  ab.Unload(false);
              }
          }
          return ret;
      }

      public static string BlockLoadText(string path)
      {
          if (path.Contains("://"))
          {
              using(WWW www=new WWW(path))
              {
                  while (true)
                  {
                      if (!string.IsNullOrEmpty(www.error))
                      {
                          Debug.LogError(www.error);
                          return null;
                      }
                      if (www.isDone && string.IsNullOrEmpty(www.error))
                          break;
                  }
                  return www.text;
              }
          }
          else
          {
              // A missing local file gives null, the same as a failed download.
              if (File.Exists(path))
                  return File.ReadAllText(path);
          }
          return null;
      }

      public static byte[] BlockLoadBytes(string path)
      {
          if (path.Contains("://"))
          {
              using(WWW www=new WWW(path))
              {
                  while (true)
                  {
                      if (!string.IsNullOrEmpty(www.error))
                      {
                          Debug.LogError(www.error);
                          return null;
                      }
                      if (www.isDone && string.IsNullOrEmpty(www.error))
                          break;
                  }
                  return www.bytes;
              }
          }
          else
          {
              // Unlike BlockLoadText, this reads a local path without first checking that it
              // exists.
              return File.ReadAllBytes(path);
          }
      }

      public static Texture2D BlockLoadTexture(string path)
      {
          if (path.Contains("://"))
          {
              using(WWW www=new WWW(path))
              {
                  while (true)
                  {
                      // Download errors return null without logging, unlike the text and byte
                      // loaders.
                      if (!string.IsNullOrEmpty(www.error))
                          return null;
                      if (www.isDone && string.IsNullOrEmpty(www.error))
                          break;
                  }
                  return www.texture;
              }
          }
          else
          {
              if (File.Exists(path))
              {
                  // LoadImage replaces the 1x1 placeholder size with the image's own size.
                  var tex = new Texture2D(1,1);
                  tex.LoadImage(File.ReadAllBytes(path));
                  return tex;
              }
              else
              {
                  return null;
              }
          }
      }

      public static void UnLoadAssetBundle(string abFileName)
      {
          if(SingtonMng.Contains<AssetBundleManager>())
          {
              // Nothing happens when no AssetBundleManager is registered. Otherwise the file name
              // is mapped with GetHexABName before the bundle is unloaded.
              var hex = AssetBundleManager.GetHexABName(abFileName);
              AssetBundleManager.instance.UnLoadAB(hex);
          }
      }

      public static void UnLoadAsset(Object asset)
      {
          UnLoadAssetWithName(asset.name);
      }

      public static void UnLoadAssetWithName(string assetName)
      {
          if(!SingtonMng.Contains<Loader>())
          {
              return;
          }
          {
              var aMap=instance.assetMap;
              // Each LoadAsset call adds one reference, and the bundle is unloaded only when the
              // count drops to zero. A name that is not in the map skips the count and is unloaded
              // at once.
              if(aMap.ContainsKey(assetName))
              {
                  var cache=aMap[assetName];
                  cache.refCount--;
                  if(cache.refCount!=0)
                  {
                      return;
                  }
              }
              aMap.Remove(assetName);
              // An asset packed in an atlas lives in the atlas's bundle, so that bundle is the one
              // unloaded.
              var atAb=AtlasRelative.instance.GetAtlasName(assetName);
              if(atAb!=null)
              {
                  assetName=atAb;
              }
              UnLoadAssetBundle(assetName+".ab");
          }
      }

      static bool IsHttp(string v)
      {
          return v.StartsWith("http://") || v.StartsWith("https://");
      }

      public static void LoadAsset(string name,Action<Object> comp,Action error)
      {
          LoadAsset(name,comp,error,null);
      }

      /// <summary>
      /// A request for a name already in the map adds a reference. It then gets the finished asset
      /// at once, or joins the pending comp and error delegates. A new name gets a cache entry with
      /// refCount 1 before loading starts, so requests that arrive during the load share that
      /// entry.
      /// </summary>
      public static void LoadAsset(string name,Action<Object> comp,Action error,Type t)
      {
          AssetCache cache=null;
          var aMap = instance.assetMap;
          if (aMap.ContainsKey(name))
          {
              cache =aMap[name];
              cache.refCount++;
              if (cache.isFinish)
              {
                  comp(cache.asset);
              }
              else
              {
                  cache.comp += comp;
                  cache.error += error;
              }
          }
          else
          {
              aMap.Add(name,new AssetCache(){
                  name=name,
                  refCount=1,
                  isFinish=false,
                  comp = comp,
                  error=error,
                  asset=null,
              });
              {
                  // A Sprite requested with an http or https name is downloaded and built from a
                  // texture instead of read from a bundle.
                  if (t == typeof(Sprite) && IsHttp(name))
                  {
                      // The callbacks capture this entry, so they update it even after the map
                      // changes.
                      cache=aMap[name];
                      YieldHelper.instance.StartCoroutine(
                          YieldLoadWebSprite(name,(obj)=>{LoadSuc(obj,cache);},()=>{LoadErr(cache);})
                      );
                  }
                  else
                  {
                      var atAb=AtlasRelative.instance.GetAtlasName(name);
                      var fn=name+".ab";
                      // Uses the same atlas mapping as UnLoadAssetWithName, so load and unload
                      // address the same bundle.
                      if(atAb!=null)
                      {
                          fn=atAb+".ab";
                      }
                      cache=aMap[name];
                      LoadAssetBundle(fn,(ab)=>{
                          YieldHelper.instance.StartCoroutine(
                              YieldLoadAsset(ab.ab,fn,name,(obj)=>{LoadSuc(obj,cache);},()=>{LoadErr(cache);},t)
                          );
                      },()=>{LoadErr(cache);});
                  }
              }
          }
      }

      /// <summary>
      /// The delegates are cleared after the call, so later requests see isFinish and receive the
      /// asset directly.
      /// </summary>
      static void LoadSuc(Object obj,AssetCache cache)
      {
          cache.isFinish=true;
          cache.asset=obj;
          if (cache.comp!=null)
          {
              cache.comp(obj);
          }
          cache.comp = null;
          cache.error = null;
      }

      static void LoadErr(AssetCache cache)
      {
          if (cache.error != null)
          {
              cache.error();
          }
          cache.comp = null;
          cache.error = null;
          // Removing the entry lets the next LoadAsset for this name start a fresh load.
          instance.assetMap.Remove(cache.name);
      }

      static IEnumerator YieldLoadWebSprite(string path,Action<Object> comp,Action error)
      {
          using (var www = new UnityEngine.WWW(path))
          {
              yield return www;
              if(!string.IsNullOrEmpty(www.error) || www.texture==null)
              {
                  Debug.LogError(www.error);
                  error();
              }
              else
              {
                  var tex = www.texture;
                  // The sprite covers the whole texture, with its pivot at the centre.
                  var sprite= Sprite.Create(www.texture, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f,0.5f));
                  comp(sprite);
              }
          }
      }

      static IEnumerator YieldLoadAsset(AssetBundle ab,string key,string name,Action<Object> comp,Action error,Type t=null)
      {
          if(t==null)
          {
              t=typeof(Object);
          }
          {
              var abr=ab.LoadAssetAsync(name,t);
              // The bundle stays locked while the async load runs. If UnLockAB returns false, the
              // coroutine ends without calling either callback.
              AssetBundleManager.instance.LockAB(key);
              yield return abr;
              if (AssetBundleManager.instance.UnLockAB(key))
              {
                  if(abr.asset!=null && comp!=null)
                  {
                      // Loaded GameObjects are deactivated before comp receives them.
                      if (abr.asset.GetType() == typeof(GameObject))
                      {
                          (abr.asset as GameObject).SetActive(false);
                      }
                      comp(abr.asset);
                  }
                  else if(error!=null)
                  {
                      error();
                  }
              }
              else
              {
                  yield break;
              }
          }
      }

      public static void LoadAssetGroup(string [] name, Action<Object[]> comp,Action error)
      {
          // Each name maps straight to name.ab, without the atlas lookup or the reference cache
          // that LoadAsset uses.
          var fileNames = new String[name.Length];
          for(int i = 0; i < fileNames.Length; i++)
          {
              fileNames[i] = name[i]+".ab";
          }
          LoadAssetBundleGroup(fileNames,(rst)=>{
              YieldHelper.instance.StartCoroutine(YieldLoadAssetGroup(rst,name,fileNames,comp,error));
          },error);
      }

      static IEnumerator YieldLoadAssetGroup(ABCache[] abs,string[] name,string [] keys,Action<Object[]> comp,Action error)
      {
          var objs = new Object[abs.Length];
          for(var i=0;i<abs.Length;i++)
          {
              // Assets load one after another, and objs keeps the order of the names.
              var abr = abs[i].ab.LoadAssetAsync(name[i]);
              AssetBundleManager.instance.LockAB(keys[i]);
              yield return abr;
              if (AssetBundleManager.instance.UnLockAB(keys[i]))
              {
                  if (abr.asset!=null)
                  {
                      objs[i] = abr.asset;
                  }
                  else if(error!=null)
                  {
                      // The first missing asset calls error and stops the load. If error is null,
                      // that slot stays null and loading continues.
                      error();
                      yield break;
                  }
              }
              else
              {
                  yield break;
              }
          }
          comp(objs);
      }

      public static void LoadAssetBundle(string abFileName,Action<ABCache> comp,Action error)
      {
          AssetBundleManager.instance.LoadAB(abFileName, comp,error);
      }

      public static void LoadAssetBundleGroup(string[] abFileName,Action<ABCache[]> comp,Action error)
      {
          // Completion is counted across both callbacks, so whichever arrives last reports once:
          // comp if no bundle failed, error otherwise. Example: with three files and the second
          // failing, error is called once, when the third callback arrives. An empty array calls
          // neither.
          ABCache[] rst=new ABCache[abFileName.Length];
          var count=0;
          var isError = false;
          for(var i=0;i<abFileName.Length;i++)
          {
              // A copy per iteration, so each callback writes to its own slot.
              var index=i;
              AssetBundleManager.instance.LoadAB(abFileName[i],(ab)=>{
                  rst[index]=ab;
                  count++;
                  if(count==abFileName.Length)
                  {
                      if(!isError && comp!=null)
                      {
                          comp(rst);
                      }
                      else if(isError && error!=null)
                      {
                          error();
                      }
                  }
              },()=>{
                  count++;
                  isError=true;
                  if(count==abFileName.Length)
                  {
                      if(error!=null)
                      {
                          error();
                      }
                  }
              });
          }
      }

      [SLua.DoNotToLua]
      public static Loader instance
      {
          get
          {
              return SingtonMng.GetMono<Loader>();
          }
      }

      [SLua.DoNotToLua]
      public void SingtonInit()
      {
          assetMap=new Dictionary<string, AssetCache>();
      }
  }
