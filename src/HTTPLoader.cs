/*
 * Fetches a resource by trying a list of hosts in turn, and hands the caller text, bytes, an
 * AssetBundle or a written file. The requests use WWW coroutines run on YieldHelper. LoadGroup
 * builds a closure that moves to the next host each time a load fails. Each host gets up to
 * retryCount attempts, while a watchdog coroutine started alongside stops the load after timeout
 * milliseconds and also moves on. The caller's error runs once every host has failed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using System.IO;

[CustomLuaClass]
public class HTTPLoader
{
    public static int retryCount = 3;
    /// <summary>
    /// Milliseconds, turned into seconds for WaitForSeconds; 8000 gives one 8 s window per host
    /// that covers all of its retries, not each attempt.
    /// </summary>
    public static int timeout = 8000;

    public static void LoadString(string[] hosts, string api, WWWForm form, Action<string> rst, Action error)
    {
        LoadGroup<string>(hosts, api, form, rst, error, (www) => { return www.text; });
    }

    public static void LoadBytes(string[] hosts, string api, Action<byte[]> rst, Action error)
    {
        LoadGroup<byte[]>(hosts, api, null, rst, error, (www) => { return www.bytes; });

    }

    public static void LoadAssetBundle(string[] hosts, string api, Action<AssetBundle> rst, Action error)
    {
        LoadGroup<AssetBundle>(hosts, api, null, rst, error, (www) => { return www.assetBundle; });
    }
    public static void DownloadTo(string[] hosts, string api ,string to, Action suc, Action error)
    {
        // Because suc runs inside the try, an exception it throws is also logged and reported
        // through error.
        HTTPLoader.LoadBytes(hosts, api, data =>
        {
            try
            {
                LuaHelper.CheckDirectory(Path.GetDirectoryName(to), false);
                File.WriteAllBytes(to, data);
                suc();
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogWarning(ex.ToString() + " | " + hosts[0] + "/" + api);
                error();
            }
        }, error);
    }

    private static void LoadGroup<T>(string[] hosts, string api, WWWForm form, Action<T> rst, Action error, Func<WWW, T> handleWWW)
    {
        if (hosts == null || hosts.Length == 0)
        {
            error();
        }
        else
        {
            // Starts at -1 so the first loadErr call tries hosts[0]; with two hosts the calls try
            // index 0, then 1, and the third call reaches error.
            var index = -1;
            Action<WWW> loadSuc = null;
            Action loadErr = null;
            loadSuc = (www) =>
            {
                if (rst != null)
                {
                    rst(handleWWW(www));
                }
            };
            loadErr = () =>
            {
                if (++index < hosts.Length)
                {
                    var url = hosts[index];
                    if (api != null)
                    {
                        url = LuaHelper.UrlPathCombine(url, api);
                    }
                    Load(url, form, loadSuc, loadErr);
                }
                else
                {
                    if (error != null)
                    {
                        error();
                    }
                }
            };
            // The first host is tried by calling the failure path directly.
            loadErr();
        }
    }
    private static Coroutine Load(string url, WWWForm form, Action<WWW> rst, Action error)
    {
        var c = YieldLoad(url, form, rst, error);
        YieldHelper.instance.StartCoroutine(YieldLoadTimeCount(c, error));
        return YieldHelper.instance.StartCoroutine(c);
    }

    private static IEnumerator YieldLoadTimeCount(IEnumerator loadThread, Action error)
    {
        yield return new WaitForSeconds(timeout/1000.0f);
        // While a request is pending, Current is that WWW; once YieldLoad has finished, its
        // trailing yield return null leaves Current null, so a completed load is not cancelled.
        if(loadThread != null && loadThread.Current != null)
        {
            if(error != null)
            {
                error();
            }
            YieldHelper.instance.StopCoroutine(loadThread);
            // The request still pending is let go with the load.
            var www = loadThread.Current as WWW;
            if (www != null) www.Dispose();
        }
        yield break;
    }

    private static IEnumerator YieldLoad(string url, WWWForm form, Action<WWW> rst, Action error)
    {
        for(int i = 1;i <= retryCount; ++ i)
        {
            WWW www;
            if (form != null) www = new WWW(url, form); else www = new WWW(url);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                UnityEngine.Debug.LogWarning(www.error + " | " + url);
                www.Dispose();
                // Failed attempts retry at once; only the last one reports error.
                if(i == retryCount && error != null)
                {
                    error();
                }
            }
            else
            {
                if(rst != null)
                {
                    rst(www);
                }
                // The WWW is disposed right after rst, so handleWWW must read text, bytes or
                // assetBundle synchronously inside it.
                www.Dispose();
                break;
            }
        }
        yield return null;
    }
}
