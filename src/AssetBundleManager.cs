/*
 * Loads Unity AssetBundles asynchronously together with their dependencies and frees them by
 * reference count. LoadAB expands a bundle into its dependency list from the manifest index,
 * queues one pooled ABCache request per entry, and a single draining coroutine starts a limited
 * number of file loads at once. Requests for a bundle already in the map add their callbacks to
 * the existing entry instead of loading it again. UnLoadAB lowers counts at once but defers the
 * real unload to LateUpdate, where a main bundle's release also returns one reference on each of
 * its dependencies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

public class AssetBundleManager : MonoBehaviour, ISington
{
    public static AssetBundleManager instance
    {
        get
        {
            return SingtonMng.GetMono<AssetBundleManager>();
        }
    }

    /// <summary>
    /// Keyed by hex-encoded bundle file name; each key owns the one live ABCache whose refCount
    /// tracks outstanding loads and locks.
    /// </summary>
    public Dictionary<string, ABCache> abMap;

    /// <summary>
    /// Set while YieldLoadingThread runs, so that LoadAB starts at most one draining coroutine.
    /// </summary>
    private bool isLoadingThreadWorking;
    [HideInInspector]
    public int maxLoaderNum = 15;
    /// <summary>
    /// Incremented when a real file load begins and decremented when it finishes; requests merged
    /// into an existing entry never count.
    /// </summary>
    private int currentLoaderNum;
    /// <summary>
    /// Holds one request per dependency per LoadAB call, including duplicates that YieldBundleLoad
    /// later merges and returns to the pool.
    /// </summary>
    private List<ABCache> loadingQueue;
    private ABDependManager dependManager;
    /// <summary>
    /// Names whose refCount was already lowered by UnLoadAB, waiting for the end-of-frame check; a
    /// name can appear more than once.
    /// </summary>
    private List<string> unloadQueue;

    public void SingtonInit()
    {
        SuperObjectPool.Create<ABCache>(() => { return new ABCache(); }, null);
        currentLoaderNum = 0;
        loadingQueue = new List<ABCache>();
        abMap = new Dictionary<string, ABCache>();
        unloadQueue = new List<string>();
    }

    public void OnDestroy()
    {
        foreach (var kvp in abMap)
        {
            if (kvp.Value.ab)
            {
                kvp.Value.ab.Unload(true);
            }
        }
        abMap.Clear();
    }

    /// <summary>
    /// 用于AssetBundle LateUpdate处理
    /// </summary>
    void LateUpdate()
    {
        if (unloadQueue.Count > 0)
        {
            for (int i = 0; i < unloadQueue.Count; i++)
            {
                // Taken off the queue first, so LateCheckUnLoadAB sees only the unloads still to
                // come.
                var abName = unloadQueue[i];
                unloadQueue[i] = null;
                LateCheckUnLoadAB(abName);
            }
            unloadQueue.Clear();
        }
    }

    public void LoadAB(string abFileName, Action<ABCache> complete, Action error)
    {
        if (dependManager == null)
        {
            dependManager = new ABDependManager();
            dependManager.Init();
        }
        // Only the file name part is encoded and the extension is kept, so "ui/main.ab" and
        // "main.ab" give the same key.
        abFileName = GetHexABName(abFileName);
        if (!dependManager.Contains(abFileName))
        {
            Debug.LogErrorFormat("{0}:{1} does not exists in the filelist,please check!",
                abFileName,
                SlothALG.DecodeHexString(Path.GetFileNameWithoutExtension(abFileName)));
            if (error != null)
            {
                error();
            }
            return;
        }

        var depends = dependManager.GetDepends(abFileName);
        int loadedCount = 0;
        bool isError = false;
        // Both callbacks share loadedCount, so the decision is made once, by whichever callback
        // arrives last; with three dependencies where the second fails and the third completes,
        // the third call sees isError and reports a single error.
        var eachOnComplete = new Action(
            () =>
            {
                loadedCount++;
                if (loadedCount == depends.Length)
                {
                    var mainCache = this.abMap[abFileName];
                    // An UnLoadAB of the main bundle made while it was still loading only raised
                    // markDispose. Each one is applied here, by one request, once every dependency
                    // has resolved, and then that request gets neither complete nor error.
                    if (mainCache.markDispose > 0)
                    {
                        mainCache.markDispose--;
                        this.UnLoadAB(abFileName);
                        return;
                    }
                    if (isError)
                    {
                        if (error != null)
                        {
                            error();
                        }
                        this.UnLoadAB(abFileName);
                    }
                    else
                    {
                        if (complete != null)
                        {
                            complete(this.abMap[abFileName]);
                        }

                    }
                }
            });
        // An error arriving last reports the error without checking markDispose.
        var eachOnError = new Action(
            () =>
            {
                loadedCount++;
                isError = true;
                if (loadedCount == depends.Length)
                {
                    if (error != null)
                    {
                        error();
                    }
                    this.UnLoadAB(abFileName);
                }
            });

        for (int i = 0; i < depends.Length; i++)
        {
            var abName = depends[i];
            ABCache data = this.GetABCacheItem(abName, eachOnComplete, eachOnError);
            // A new name stores the fresh request with refCount 1; a known name only gains one
            // reference, and the fresh request is still queued so its callbacks can be merged.
            if (!this.abMap.ContainsKey(abName))
            {
                this.abMap[abName] = data;
            }
            else
            {
                this.abMap[abName].refCount++;
            }
            this.loadingQueue.Add(data);
        }
        // Only the main bundle records its dependency list, which LateCheckUnLoadAB uses to
        // release them.
        this.abMap[abFileName].depends = depends;
        if (!this.isLoadingThreadWorking)
        {
            StartCoroutine(YieldLoadingThread());
        }
    }

    private IEnumerator YieldLoadingThread()
    {
        this.isLoadingThreadWorking = true;
        while (this.loadingQueue.Count > 0)
        {
            // Waits a frame at a time while the limit is reached; below it, queued requests are
            // all started in the same frame.
            while (this.currentLoaderNum >= this.maxLoaderNum)
            {
                yield return new WaitForEndOfFrame();
            }
            var vABInfo = this.loadingQueue[0];
            this.loadingQueue.RemoveAt(0);
            // StartCoroutine runs YieldBundleLoad up to its first yield, so currentLoaderNum is
            // already raised before the limit is checked again.
            StartCoroutine(YieldBundleLoad(vABInfo));
        }
        this.isLoadingThreadWorking = false;
    }

    private IEnumerator YieldBundleLoad(ABCache req)
    {
        if (!abMap.ContainsKey(req.abName))
        {
            this.abMap[req.abName] = req;
        }
        var cacheItem = this.abMap[req.abName];
        // A different mapped entry means this request is a duplicate: it either gets the finished
        // result at once or joins the pending entry's events.
        if (cacheItem != req)
        {
            if (cacheItem.finish)
            {
                if (cacheItem.ab != null)
                {
                    req.completeEvent();
                }
                else
                {
                    req.errorEvent();
                }
                req.completeEvent = null;
                req.errorEvent = null;
                PushBackABCacheItem(req);
                yield break;
            }

            if (req.completeEvent != null)
            {
                cacheItem.completeEvent += req.completeEvent;
            }
            if (req.errorEvent != null)
            {
                cacheItem.errorEvent += req.errorEvent;
            }
            if (cacheItem.depends == null)
            {
                cacheItem.depends = req.depends;
            }
            PushBackABCacheItem(req);
            yield break;
        }
        
        // Counted only after the duplicate check, so merged requests never take a loader slot.
        this.currentLoaderNum++;
        var mPaths = AssetBundlePathDefine.loadedPath;
        for (int i = 0; i < mPaths.Length; ++i)
        {
            var path = Path.Combine(mPaths[i], cacheItem.abName);
            // Paths are tried in order; a path is used only if its file exists, except the last,
            // which is always attempted, and a null bundle moves on to the next path.
            if (File.Exists(path) || i == mPaths.Length - 1)
            {
                //使用LoadFromFileAsync的方式  不需要copy AB Bytes出来，加载更快
                var abcr = AssetBundle.LoadFromFileAsync(path);
                yield return abcr;
                if (abcr.assetBundle != null)
                {
                    cacheItem.ab = abcr.assetBundle;
                    break;
                }
            }
        }

        if (cacheItem.ab == null)
        {
            ExceptionHandler.HandleNormalException(string.Format("{0} can't be loaded and the complete event will not be dispatched!", cacheItem.abName));
        }
        // finish is set before the events fire, so duplicates arriving later take the
        // immediate-result branch.
        cacheItem.finish = true;

        if (cacheItem.ab != null)
        {
            cacheItem.completeEvent();
        }
        else
        {
            cacheItem.errorEvent();
        }
        // Clearing drops the merged callbacks so they run once and the entry keeps no delegates.
        cacheItem.completeEvent = null;
        cacheItem.errorEvent = null;
        this.currentLoaderNum--;
    }

    //deps相关接口
    public void UnLoadAB(string abName)
    {
        if (!abMap.ContainsKey(abName))
        {
            return;
        }
        ABCache cache = abMap[abName];
        // An unload of a bundle still loading only records markDispose; the LoadAB completion
        // applies it once the load finishes.
        if (!cache.finish)
        {
            cache.markDispose++;
            return;
        }
        // Every LoadAB and LockAB adds one reference, so each must be matched by one UnLoadAB or
        // UnLockAB.
        cache.refCount--;
        //AssetBundle接近每帧结束时执行refcount,不要让依赖或主资源提前释放
        unloadQueue.Add(abName);
    }

    /// <summary>
    /// 在帧尾refcount,避免引用'1'的资源被upsert行为提前释放掉
    /// 由于是提前dispose的，所以这里直接操作map并转移抛弃的对象进入缓存，一帧不等待
    /// </summary>
    private void LateCheckUnLoadAB(string abName, bool mainAB = true)
    {
        if (!this.abMap.ContainsKey(abName))
        {
            return;
        }

        var vABInfo = abMap[abName];
        // Read before PushBackABCacheItem clears the field, so the dependency release below still
        // has the list.
        var depends = vABInfo.depends;
        // A bundle unloaded again later in this frame stays until that last unload, which still
        // gives its dependencies their reference back.
        if (vABInfo.refCount == 0 && !unloadQueue.Contains(abName))
        {
            if (vABInfo.ab != null)
            {
                vABInfo.ab.Unload(true);
            }
            this.abMap.Remove(vABInfo.abName);
            PushBackABCacheItem(vABInfo);
        }
        else if (vABInfo.refCount < 0)
        {
            ExceptionHandler.HandleImpossible("AssetBundle UnLoad AB refcout " + abName + " " + vABInfo.refCount);
        }
        //依赖AB自动refCount减1
        if (depends != null && mainAB)
        {
            for (int i = 0, imax = depends.Length; i < imax; ++i)
            {
                //AB 内存资源可能比较大，循环释放主AB依赖，但要防止不停地死循环
                if (abName != depends[i] && this.abMap.ContainsKey(depends[i]))
                {
                    this.abMap[depends[i]].refCount--;
                    LateCheckUnLoadAB(depends[i], false);
                }
            }
        }
    }

    /// <summary>
    /// The name must already be in abMap; Dictionary indexing throws otherwise.
    /// </summary>
    public void LockAB(string fn){
        fn = GetHexABName(fn);
        this.abMap[fn].refCount ++;
    }

    /// <summary>
    /// Checks immediately rather than at frame end, leaves dependencies untouched, and returns
    /// whether the bundle is still mapped.
    /// </summary>
    public bool UnLockAB(string fn){
        fn = GetHexABName(fn);
        this.abMap[fn].refCount -- ;
        LateCheckUnLoadAB(fn, false);
        return this.abMap.ContainsKey(fn);
    }

    public static string GetHexABName(string n){
        var ext = Path.GetExtension(n);
        return SlothALG.EncodeHexString(Path.GetFileNameWithoutExtension(n)) + ext;
    }

    /// <summary>
    /// Every field is reset because pooled instances come back with the previous request's values.
    /// </summary>
    private ABCache GetABCacheItem(string abName, Action completeEvent, Action errorEvent)
    {
        var vABInfo = SuperObjectPool.Get<ABCache>();
        vABInfo.ab = null;
        vABInfo.abName = abName;
        vABInfo.depends = null;
        vABInfo.finish = false;
        vABInfo.refCount = 1;
        vABInfo.completeEvent = completeEvent;
        vABInfo.errorEvent = errorEvent;
        vABInfo.markDispose = 0;
        return vABInfo;
    }

    /// <summary>
    /// References are dropped so pooled items hold neither a bundle nor callbacks; counters are
    /// reset on the next Get.
    /// </summary>
    private void PushBackABCacheItem(ABCache item)
    {
        item.completeEvent = null;
        item.errorEvent = null;
        item.depends = null;
        item.ab = null;
        SuperObjectPool.Push<ABCache>(item);
    }
}

public class ABCache
{
    public string abName;
    public AssetBundle ab;
    public int refCount;
    //以下属性外部都不需要知道
    internal bool finish;
    internal string[] depends;
    internal Action completeEvent;
    internal Action errorEvent;
    internal int markDispose;
}

/// <summary>
/// ab Manifest describer
/// </summary>
class ABDependManager
{
    public bool Contains(string key)
    {
        return indexMap.ContainsKey(key);
    }

    /// <summary>
    /// Returns the dependency names of the given bundle, found through its position in the abs
    /// list.
    /// </summary>
    public string[] GetDepends(string key)
    {
        if (!this.indexMap.ContainsKey(key))
        {
            ExceptionHandler.HandleImpossible(string.Format("{0} not found in the ab filelist,the asset name is {1}", key, SlothALG.DecodeHexString(Path.GetFileNameWithoutExtension(key))));
            return null;
        }
        int index = this.indexMap[key];
        return info[index];
    }

    /// <summary>
    /// Dictionary.Add throws on a repeated bundle name, so the manifest must list each name once.
    /// </summary>
    public void Init()
    {
        var configInst = AppConfig.instance;
        var depends = configInst.depends;
        abs = new string[depends.abs.Count];
        md5 = new string[depends.md5.Count];
        info = new List<string[]>();

        for (int i = 0; i < abs.Length; i++)
        {
            abs[i] = depends.abs[i];
            indexMap.Add(abs[i], i);
        }

        for (int i = 0; i < md5.Length; i++)
        {
            md5[i] = depends.md5[i];
        }

        // Assumes info entries are in the same order as abs, since GetDepends indexes info by a
        // bundle's abs position; dependency ids are turned into names here so lookups need no
        // further mapping.
        for (int i = 0; i < depends.info.Count; i++)
        {
            var item = depends.info[i];
            var itemDependsStr = new string[item.depend.Count];

            for (int j = 0; j < item.depend.Count; j++)
            {
                var depid = item.depend[j];
                itemDependsStr[j] = abs[depid];
            }

            info.Add(itemDependsStr);
        }
    }

    private Dictionary<string, int> indexMap = new Dictionary<string, int>();
    private List<string[]> info;
    private string[] abs;
    private string[] md5;
}
