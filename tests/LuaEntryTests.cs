/*
 * Starts the Lua entry against throwaway data folders and checks how scripts are found, how a
 * missing main script is logged, and the LuaHelper and LuaJson bindings called from Lua. The
 * constructor points Application.dataPath and persistentDataPath at a new temp folder and records
 * every log message. Dispose unhooks the log, puts back the paths captured before the redirect and
 * deletes the folder, so no test sees another's files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SLua;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LuaEntryTests : IDisposable
{
    /// <summary>
    /// A new Guid for each instance gives every test its own folder.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "lua-entry-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Field initializers run before the constructor body, so these are the paths as they were
    /// before it redirects them.
    /// </summary>
    readonly string[] paths = { Application.dataPath, Application.persistentDataPath };
    readonly List<string> log = new List<string>();

    public LuaEntryTests()
    {
        FrameLoop.Reset();
        Application.dataPath = Path.Combine(root, "data");
        Application.persistentDataPath = Path.Combine(root, "persistent");
        // The folder is created so tests can write scripts there.
        Directory.CreateDirectory(Application.streamingAssetsPath);
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string condition, string stackTrace, LogType type) { log.Add(type + ": " + condition); }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        FrameLoop.Reset();
        Application.dataPath = paths[0];
        Application.persistentDataPath = paths[1];
        Directory.Delete(root, true);
    }

    [Fact]
    public void BeginLuaRunsMainFoundAlongTheLoadedPaths()
    {
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "main.bytes"), "require 'game.boot'");
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, "game.boot.bytes"), "booted = 'shipped'");
        Directory.CreateDirectory(AssetBundlePathDefine.deCompressPath);
        // The same module also sits in the decompress folder, and the test expects that copy to
        // win over the shipped one.
        File.WriteAllText(Path.Combine(AssetBundlePathDefine.deCompressPath, "game.boot.bytes"), "booted = 'downloaded'");

        SLuaEntry.instance.BeginLua();

        Assert.Equal("downloaded", LuaState.main["booted"]);
        // The bound types show up in Lua as tables.
        Assert.Equal("table table table", LuaState.main.doString("return type(TText) .. ' ' .. type(ScreenMask) .. ' ' .. type(Spine.TrackEntry)"));
    }

    [Fact]
    public void MissingMainIsReportedInTheLog()
    {
        SLuaEntry.instance.BeginLua();

        // The missing main is logged as an error, yet the state still runs code.
        Assert.Contains(log, l => l.StartsWith("Error: Lua main:"));
        Assert.Equal(2, Convert.ToInt32(LuaState.main.doString("return 1 + 1")));
    }

    [Fact]
    public void LuaCallsLuaHelperThroughItsBinding()
    {
        SLuaEntry.instance.BeginLua();
        Directory.CreateDirectory(Path.Combine(root, "a", "b"));
        File.WriteAllText(Path.Combine(root, "a", "b", "f.txt"), "x");
        // Backslashes are turned into forward slashes so the path can go into Lua strings
        // unchanged.
        LuaState.main["root"] = root.Replace('\\', '/');
        LuaState.main.doString(@"
            local H = LuaHelper
            ticks = 0
            H.ListenUpdate(function() ticks = ticks + 1 end)
            assert(H.BitOR(H.BitSHL(1, 4), 3) == 19 and H.BitSHR(-16, 2) == -4 and H.BitAND(6, 3) == 2 and H.BitNOT(0) == -1, 'bits')
            assert(H.CopyDirectory(root .. '/a', root .. '/c') and H.FileExists(H.PathCombine(root .. '/c/b', 'f.txt')), 'copy')
            assert(H.CheckDirectory(root .. '/a', true) and H.DirectoryExists(root .. '/a') and not H.DirectoryExists(root .. '/a/b'), 'clear')
            assert(H.FileDelete(root .. '/c/b/f.txt') and not H.FileDelete(root .. '/c/b/f.txt'), 'delete')
            assert(H.GetPathFileName('a/b/c.txt') == 'c.txt' and H.UrlPathCombine('http://h/', '/api/login') == 'http://h/api/login', 'names')
            assert(H.EscapeURL('a b&c=你') == 'a%20b%26c%3D%E4%BD%A0' and H.UnEscapeURL('a%20b%26c%3D%E4%BD%A0') == 'a b&c=你', 'url')
            assert(H.ConvertUnicodeToString(-24679) == '龙', 'unicode')
            local ok, msg = pcall(H.BitAND, 'x', 1)
            assert(not ok and msg:find('expected'), 'wrong argument')
            assert(H.BitXOR(6, 3) == 5, 'goes on')");
        // The ListenUpdate callback runs once per frame: 3 frames give 3 ticks.
        FrameLoop.Run(3);
        Assert.Equal(3, Convert.ToInt32(LuaState.main["ticks"]));
    }

    [Fact]
    public void LuaJsonDecodesEncodesAndReportsBadJson()
    {
        SLuaEntry.instance.BeginLua();
        LuaState.main.doString(@"
            local t = LuaJson.decode('{""a"":[1,2],""b"":""x""}')
            assert(tostring(t.a[1]) == '1' and t.a[2] == 2 and #t.a == 2 and t.b == 'x')
            local back = LuaJson.decode(LuaJson.encode({n = {1, 2.5, {c = true}}, s = '中'}))
            assert(back.n[2] == 2.5 and back.n[3].c == true and back.s == '中')
            local ok, err = pcall(LuaJson.decode, '{bad')
            assert(not ok and type(err) == 'string')");
    }
}
