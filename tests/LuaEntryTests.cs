using System;
using System.Collections.Generic;
using System.IO;
using SLua;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LuaEntryTests : IDisposable
{
    readonly string root = Path.Combine(Path.GetTempPath(), "lua-entry-" + Guid.NewGuid().ToString("N"));
    readonly string[] paths = { Application.dataPath, Application.persistentDataPath };
    readonly List<string> log = new List<string>();

    public LuaEntryTests()
    {
        FrameLoop.Reset();
        Application.dataPath = Path.Combine(root, "data");
        Application.persistentDataPath = Path.Combine(root, "persistent");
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
        File.WriteAllText(Path.Combine(AssetBundlePathDefine.deCompressPath, "game.boot.bytes"), "booted = 'downloaded'");

        SLuaEntry.instance.BeginLua();

        Assert.Equal("downloaded", LuaState.main["booted"]);
        Assert.Equal("table table table", LuaState.main.doString("return type(TText) .. ' ' .. type(ScreenMask) .. ' ' .. type(Spine.TrackEntry)"));
    }

    [Fact]
    public void MissingMainIsReportedInTheLog()
    {
        SLuaEntry.instance.BeginLua();

        Assert.Contains(log, l => l.StartsWith("Error: Lua main:") && l.Contains("main"));
        Assert.Equal(2, Convert.ToInt32(LuaState.main.doString("return 1 + 1")));
    }

    [Fact]
    public void LuaCallsLuaHelperThroughItsBinding()
    {
        SLuaEntry.instance.BeginLua();
        string dir = Path.Combine(root, "made").Replace('\\', '/');
        LuaState.main.doString(@"
            ticks = 0
            LuaHelper.ListenUpdate(function() ticks = ticks + 1 end)
            bits = LuaHelper.BitOR(LuaHelper.BitSHL(1, 4), 3)
            made = LuaHelper.CheckDirectory('" + dir + @"', false) and LuaHelper.DirectoryExists('" + dir + @"')
            name = LuaHelper.GetPathFileName('a/b/c.txt')
            url = LuaHelper.UnEscapeURL(LuaHelper.EscapeURL('a b&c'))
            dragon = LuaHelper.ConvertUnicodeToString(-24679)
            ok, msg = pcall(LuaHelper.BitAND, 'x', 1)
            after = LuaHelper.BitXOR(6, 3)");
        FrameLoop.Run(3);

        LuaTable g = (LuaTable)LuaState.main.doString("return { bits = bits, made = made, name = name, url = url, dragon = dragon, ok = ok, msg = msg, after = after, ticks = ticks }");
        Assert.Equal(19, Convert.ToInt32(g["bits"]));
        Assert.Equal(true, g["made"]);
        Assert.Equal("c.txt", g["name"]);
        Assert.Equal("a b&c", g["url"]);
        Assert.Equal("\u9F99", g["dragon"]);
        Assert.Equal(false, g["ok"]);
        Assert.Contains("expected", (string)g["msg"]);
        Assert.Equal(5, Convert.ToInt32(g["after"]));
        Assert.Equal(3, Convert.ToInt32(g["ticks"]));
    }
}
