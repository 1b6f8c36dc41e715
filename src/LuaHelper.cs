/*
 * Static helpers for the Lua scripts, plus one MonoBehaviour instance whose Update drives the Lua
 * listeners. The Listen methods store a callback in a static slot and fetch the LuaHelper through
 * SingtonMng. Each frame Update calls the stored update callback, then the Escape and Return
 * handlers on key presses. The other members are stateless wrappers over Unity, System.IO and
 * System.Uri that convert nothing beyond what each call shows.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Helpers the Lua scripts call: files and paths, bits, URLs, input and the per-frame listeners.
/// </summary>
public class LuaHelper : MonoBehaviour, ISington
{
    public static bool isSimualteWeakNet;
    /// <summary>
    /// One slot per listener: a later Listen call replaces the earlier callback, and passing null
    /// switches that listener off.
    /// </summary>
    static Action updateFunc;
    static Action escFunc;
    static Action enterFunc;

    public void SingtonInit()
    {
    }

    /// <summary>
    /// The update callback runs first, then Escape, then Return; if both keys go down in one frame
    /// both handlers run in that order, and a handler that throws stops the rest for that frame.
    /// </summary>
    void Update()
    {
        if (updateFunc != null)
        {
            updateFunc();
        }
        if (escFunc != null && Input.GetKeyDown(KeyCode.Escape))
        {
            escFunc();
        }
        if (enterFunc != null && Input.GetKeyDown(KeyCode.Return))
        {
            enterFunc();
        }
    }

    public static void ListenUpdate(Action f)
    {
        updateFunc = f;
        // The result is dropped: the call is there so that a LuaHelper exists whose Update can
        // call the stored listener.
        SingtonMng.GetMono<LuaHelper>();
    }

    public static void ListenEsc(Action f)
    {
        escFunc = f;
        SingtonMng.GetMono<LuaHelper>();
    }

    public static void ListenEnter(Action f)
    {
        enterFunc = f;
        SingtonMng.GetMono<LuaHelper>();
    }

    public static float RandomFloat(float a, float b)
    {
        return UnityEngine.Random.Range(a, b);
    }

    public static void CloseInput()
    {
        if (EventSystem.current)
        {
            EventSystem.current.enabled = false;
        }
    }

    public static void OpenInput()
    {
        if (EventSystem.current)
        {
            EventSystem.current.enabled = true;
        }
    }

    public static void SetLayer(Transform t, string layerName)
    {
        // Depth-first over the whole hierarchy: the object itself, then each child and all of its
        // children, all set to the same layer.
        t.gameObject.layer = LayerMask.NameToLayer(layerName);
        for (int i = 0; i < t.childCount; i++)
        {
            SetLayer(t.GetChild(i), layerName);
        }
    }

    public static string UrlPathCombine(string a, string b)
    {
        return a.TrimEnd('/') + "/" + b.TrimStart('/');
    }

    public static string PathCombine(string a, string b)
    {
        // Unlike UrlPathCombine, a rooted b replaces a entirely, and the separator is the
        // platform's.
        return Path.Combine(a, b);
    }

    /// <summary>
    /// Drops every singleton and loads the first scene again.
    /// </summary>
    public static void ReStart()
    {
        SingtonMng.Destroy();
        // Without a mode, LoadScene replaces every open scene with build index 0.
        SceneManager.LoadScene(0);
    }

    public static double GetMillisecond()
    {
        // Unix epoch milliseconds, returned as a double because that is what Lua receives.
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public static string[] GetAllLuaConfigs()
    {
        return AppConfig.instance.allLuaConfig;
    }

    public static string[] GetAllMediators()
    {
        return AppConfig.instance.allMediators;
    }

    /// <summary>
    /// Makes sure the folder exists; with clear, empties it first.
    /// </summary>
    public static bool CheckDirectory(string path, bool clear)
    {
        try
        {
            if (clear && Directory.Exists(path))
            {
                // The recursive delete removes all files and subfolders, so the folder is created
                // again empty.
                Directory.Delete(path, true);
            }
            // CreateDirectory also succeeds when the folder already exists, and it creates any
            // missing parent folders.
            Directory.CreateDirectory(path);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }

    public static string GetPathFileName(string path)
    {
        return Path.GetFileName(path);
    }

    public static bool FileExists(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// Returns false only when the file is missing; an exception from File.Delete itself, such as
    /// for a locked file, is not caught.
    /// </summary>
    public static bool FileDelete(string path)
    {
        if (!File.Exists(path))
        {
            return false;
        }
        File.Delete(path);
        return true;
    }

    public static bool DirectoryExists(string path)
    {
        return Directory.Exists(path);
    }

    /// <summary>
    /// Merges from into to: files are copied with overwrite, and subfolders are copied recursively.
    /// Files already in to that are not in from are kept. It returns false only when the source is
    /// missing, and copy errors throw.
    /// </summary>
    public static bool CopyDirectory(string from, string to)
    {
        if (!Directory.Exists(from))
        {
            return false;
        }
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from))
        {
            File.Copy(f, Path.Combine(to, Path.GetFileName(f)), true);
        }
        foreach (var d in Directory.GetDirectories(from))
        {
            CopyDirectory(d, Path.Combine(to, Path.GetFileName(d)));
        }
        return true;
    }

    public static void SetBuglyStatus(string status)
    {
        BuglyAgent.AddSceneData("status", status);
    }

    public static string GetClipBoardString()
    {
        return GUIUtility.systemCopyBuffer;
    }

    /// <summary>
    /// The UTF-16 code unit arrives as Int16, so units from 0x8000 up are negative.
    /// </summary>
    public static string ConvertUnicodeToString(short code)
    {
        // The double cast keeps the bits: -1 becomes 0xFFFF and -32768 becomes 0x8000, so the
        // result is the character at that code unit.
        return ((char)(ushort)code).ToString();
    }

    /// <summary>
    /// C# masks a shift count to its low five bits, so BitSHL(1, 33) gives 2; BitSHR is arithmetic
    /// and keeps the sign, so BitSHR(-8, 1) gives -4.
    /// </summary>
    public static int BitSHL(int a, int b) { return a << b; }
    public static int BitSHR(int a, int b) { return a >> b; }
    public static int BitOR(int a, int b) { return a | b; }
    public static int BitXOR(int a, int b) { return a ^ b; }
    public static int BitAND(int a, int b) { return a & b; }
    public static int BitNOT(int a) { return ~a; }

    public static string EscapeURL(string s)
    {
        // Percent-encodes every character outside the unreserved set, so a space becomes %20;
        // UnEscapeURL reverses this but leaves + as +.
        return Uri.EscapeDataString(s);
    }

    public static string UnEscapeURL(string s)
    {
        return Uri.UnescapeDataString(s);
    }

    public static void DebugTime(string tag)
    {
        Debug.Log(tag + ":" + GetMillisecond());
    }
}
