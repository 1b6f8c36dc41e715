/*
 * Downloads url to the path in to, resuming across attempts through a ".tmp" file beside it. Init
 * must run first: it sets the temp path, probes the server for the full length and reads how many
 * bytes the temp file already holds. BeginLoad then starts a background thread that requests the
 * remaining range, appends 16 KB chunks and renames the temp file once its size reaches totalSize.
 * Update, on the main thread, polls the shared status, curSize and totalSize fields to report
 * progress, fire the success callback, or retry up to five times with a one-second delay before
 * firing err.
 */
using UnityEngine;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using System;
using System.IO;
using System.Net;
using SLua;

[CustomLuaClass]
public class HTTPBreakPointLoader : MonoBehaviour
{
    [HideInInspector]
    public string url;

    [HideInInspector]
    public string to;
    public Action<float> progress;
    public Action suc;
    public Action err;
    public Action<int, int> retryEvent;

    [HideInInspector]
    public long curSize = 0;

    /// <summary>
    /// Stays -1 when the length is unknown; ContentLength itself is -1 when the server sends none.
    /// </summary>
    [HideInInspector]
    public long totalSize = -1;

    string tmpPath;

    /// <summary>
    /// Both timeouts are in milliseconds, as HttpWebRequest expects.
    /// </summary>
    int ReadWriteTimeout = 2000;//超时等待时间  
    int Timeout = 5000;//超时时间  

    public void Init()
    {
        status = DownLoadStatus.None;

        retryCount = 0;

        tmpPath = to + ".tmp";

        // Any failure is only logged, leaving totalSize and curSize as they were.
        try
        {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.ReadWriteTimeout = ReadWriteTimeout;
            request.Timeout = Timeout;

            // The response is used only for its length; its body is closed unread.
            var response = request.GetResponse();

            var stream = response.GetResponseStream();

            totalSize = response.ContentLength;

            stream.Close();

            request.Abort();
            response.Close();

            FileStream sw = null;
            if (File.Exists(tmpPath))
            {
                // OpenWrite keeps the existing bytes, so its Length is what earlier attempts
                // saved.
                sw = File.OpenWrite(tmpPath);
                curSize = sw.Length;
                sw.Close();
            }
            else
            {
                
                curSize = 0;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            return;
        }
    }

    /// <summary>
    /// Also renames the temp file when it already holds the full length, e.g. totalSize 1000 with
    /// 1000 bytes saved, so no download thread is needed.
    /// </summary>
    public bool CheckFinish()
    {
        if (File.Exists(to))
        {
            return true;
        }
        else if (curSize == totalSize)
        {
            File.Move(tmpPath, to);

            return true;
        }
        else
        {
            return false;
        }


    }

    Thread downloadThread;

    /// <summary>
    /// Each call starts a new thread; DelayLoad calls it again for each retry.
    /// </summary>
    public void BeginLoad()
    {
        downloadThread = new Thread(new ThreadStart(ThreadHandler));
        downloadThread.Start();
    }

    enum DownLoadStatus
    {
        None,
        DownLoading,
        Retry,
        Finish,
        Error,
    }

    DownLoadStatus status = DownLoadStatus.None;

    int retryCount = 0;

    /// <summary>
    /// Cleared by OnDisable or F12 and checked once per chunk; each pass of ThreadHandler sets it
    /// back to true.
    /// </summary>
    bool working = true;
    void ThreadHandler()
    {
        status = DownLoadStatus.DownLoading;
        working = true;
        FileStream sw = null;
        long seek = 0;
        try
        {
            if (File.Exists(tmpPath))
            {
                sw = File.OpenWrite(tmpPath);
                seek = sw.Length;
                // From position 0, seeking by the file length lands at its end, so new bytes are
                // appended.
                sw.Seek(seek, SeekOrigin.Current);
            }
            else
            {
                LuaHelper.CheckDirectory(Path.GetDirectoryName(to), false);
                sw = new FileStream(tmpPath, FileMode.Create);
            }
        }
        catch (Exception e)
        {
            // A .tmp that can't be opened fails this pass, which Update retries.
            status = DownLoadStatus.Error;
            Debug.LogError("下载出错：" + e.Message);
            return;
        }


        HttpWebRequest request = null;

        WebResponse response = null;

        Stream stream = null;


        try
        {
            request = WebRequest.Create(url) as HttpWebRequest;
            request.ReadWriteTimeout = ReadWriteTimeout;

            request.Timeout = Timeout;

            if (seek > 0)
            {
                // Asks only for the bytes from seek onward, e.g. 4096 bytes saved means a request
                // for bytes 4096 to the end.
                request.AddRange(seek);
            }

            response = request.GetResponse();
            // When Init could not read the length, this response gives it: the bytes from seek on.
            if (totalSize < 0)
            {
                totalSize = seek + response.ContentLength;
            }

            stream = response.GetResponseStream();
            // Progress restarts from the bytes already on disk.
            curSize = seek;

            int count = 1024 * 16;
            byte[] tmpBuffer = new byte[count];

            while (working)
            {

                // Completion comes only from matching the length Init (or the first response) read;
                // a stream that ends short falls through to Error.
                if (curSize == totalSize)
                {
                    sw.Flush();
                    sw.Close();
                    sw = null;
                    File.Move(tmpPath, to);
                    status = DownLoadStatus.Finish;
                    break;
                }



                int length = stream.Read(tmpBuffer, 0, count);

                // A read of 0 means the stream has ended.
                if (length <= 0)
                {
                    break;
                }

                sw.Write(tmpBuffer, 0, length);
                curSize += length;

            }

            // A loop stopped by working going false also ends here as Error, so Update retries it.
            if (status != DownLoadStatus.Finish)
            {
                status = DownLoadStatus.Error;
            }
        }
        catch (Exception e)
        {
            status = DownLoadStatus.Error;
            Debug.LogError("下载出错：" + e.Message);
        }
        finally
        {
            // Closing the file keeps the partial bytes in the temp file for the next resume.
            if (sw != null)
            {
                sw.Flush();
                sw.Close();
                sw = null;
            }

            if (stream != null)
            {
                stream.Close();
            }
            if (response != null)
            {
                response.Close();
            }
            if (request != null)
            {
                request.Abort();
            }
        }



    }

    public void OnDisable()
    {
        working = false;
    }
    /// <summary>
    /// Runs on the main thread, so every callback fires there, not on the download thread.
    /// </summary>
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F12))
        {
            working = false;
        }
        switch (status)
        {
            case DownLoadStatus.DownLoading:
                if (progress != null)
                {
                    // Fraction done, e.g. 512 KB of 2 MB gives 0.25.
                    progress(curSize * 1.0f / totalSize);
                }
                break;
            case DownLoadStatus.Finish:
                if (suc != null)
                {
                    suc();
                }

                // Resetting to None makes suc fire only once.
                status = DownLoadStatus.None;
                break;

            case DownLoadStatus.Error:

                // retryCount is reset only by Init, so five retries cover the whole download.
                if (retryCount < 5)
                {

                    retryCount++;
                    // Setting DownLoading before the one-second wait keeps this branch from firing
                    // again on every frame of that wait.
                    status = DownLoadStatus.DownLoading;
                    StartCoroutine(DelayLoad());
                    if (retryEvent != null)
                    {
                        retryEvent(retryCount, 5);
                    }
                }
                else
                {
                    if (err != null)
                    {
                        err();
                    }
                    status = DownLoadStatus.None;
                }
                break;
            case DownLoadStatus.Retry:
                {
                    break;
                }

        }
    }

    /// <summary>
    /// The restarted thread resumes from whatever the temp file holds by then.
    /// </summary>
    IEnumerator DelayLoad()
    {
        yield return new WaitForSeconds(1.0f);
        BeginLoad();
    }
}
