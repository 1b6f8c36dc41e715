/*
 * Runs the game's start-up component on the repository's own data and checks the SDK glue, phone
 * bridge, notch handling, debug console and device tweaks, calling them from C# and from Lua. The
 * constructor points Application.dataPath at the folder holding Game.sln and persistentDataPath at
 * a new temporary folder, and records every log message. Dispose undoes those and resets the
 * statics the start touches, including a private static channel field on AppConfig reached by
 * reflection. StartGame loads a first scene holding only Begin and steps a given number of frames;
 * the asserts then read the log, the Bugly records and LuaState.main.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using ByteDance.Union;
using SLua;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start (Begin on the shipped StreamingAssets), the phone bridge and the SDK glue, on the frame loop and through Lua.
[Collection("Engine")]
public class StartTests : IDisposable
{
    /// <summary>
    /// A new folder name per instance, so unpacked files from one test do not reach another.
    /// </summary>
    readonly string temp = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
    readonly string[] paths = { Application.dataPath, Application.persistentDataPath };
    /// <summary>
    /// Guarded by a lock in OnLog; messages are kept in arrival order.
    /// </summary>
    readonly List<string> log = new List<string>();

    public StartTests()
    {
        FrameLoop.Reset();
        // Walks up from the test binary's folder to the one holding Game.sln, which then becomes
        // dataPath so the shipped StreamingAssets are found.
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.sln"))) root = Path.GetDirectoryName(root);
        // Forward slashes, matching the form these paths take in Unity.
        Application.dataPath = root.Replace('\\', '/');
        Application.persistentDataPath = temp.Replace('\\', '/');
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string condition, string stackTrace, LogType type) { lock (log) log.Add(condition); }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        FrameLoop.Reset();
        FrameLoop.firstScene = null;
        Application.dataPath = paths[0];
        Application.persistentDataPath = paths[1];
        Screen.width = 720; Screen.height = 1280;
        NotchAdjust.isNotch = false;
        AppConfig.instance = null;
        // channel is a private static field, so reflection sets it back to null.
        typeof(AppConfig).GetField("channel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        AndroidJavaObject.host = null;
        AudioListener.pause = false;
        FringeAjust.equip = null;
        if (Directory.Exists(temp)) Directory.Delete(temp, true);
    }

    /// <summary>
    /// Turns the chunk's result into a string, so Lua booleans come back as "True" or "False".
    /// </summary>
    static string Lua(string chunk) { return Convert.ToString(LuaState.main.doString(chunk)); }

    /// <summary>
    /// Begin is added only when the first scene loads, then the given frames run.
    /// </summary>
    static void StartGame(int frames)
    {
        FrameLoop.firstScene = () => new GameObject("Begin").AddComponent<Begin>();
        FrameLoop.LoadFirstScene();
        FrameLoop.Run(frames);
    }

    [Fact]
    public void BeginStartsOnTheShippedDataThroughTheSdksToLuaMain()
    {
        // After five frames the log and records show the resolution, splash, crash reporter and
        // cash SDK set up, and Lua's main module loaded.
        StartGame(5);

        Assert.Equal(Application.version, AppConfig.instance.version);
        Assert.Contains("SetResoulution:(720.0, 1280.0)", log);
        Assert.Contains(log, l => l.Contains("first_splash"));
        Assert.Contains("Bugly: Init the bugly sdk", log);
        Assert.Contains("SetAppChannel(default)", BuglyAgent.records);
        Assert.Contains("OhayooCash Init", log);
        Assert.Equal("True", Lua("return package.loaded.main == true"));
        // At the default 720 x 1280 the notch stays off.
        Assert.False(NotchAdjust.isNotch);
    }

    [Fact]
    public void AnOlderUnpackedConfigIsClearedAndTheGameRestartsOnce()
    {
        // An unpacked config from an older version, placed where the start looks for it.
        Directory.CreateDirectory(AssetBundlePathDefine.deCompressPath);
        // File named by SlothALG's hex encoding of "appconfig" plus .ab, inside the unpack folder.
        string old = Path.Combine(AssetBundlePathDefine.deCompressPath, SlothALG.EncodeHexString("appconfig") + ".ab");
        File.WriteAllText(old, "{\"appconfig\": {\"version\": \"0.9\"}}");

        // Eight frames, three more than a plain start, so the restart can finish.
        StartGame(8);

        Assert.False(File.Exists(old));
        Assert.Equal("1.0.0", AppConfig.instance.version);
        // Across the restart the resolution line is logged once.
        Assert.Single(log, l => l.StartsWith("SetResoulution:"));
        Assert.Equal("True", Lua("return package.loaded.main == true"));
    }

    [Fact]
    public void AScreenTallerThanTwoToOneSetsTheNotchAndTheAdjustersMove()
    {
        // 2340 / 1080 ≈ 2.17, above two to one, so the start sets the notch.
        Screen.width = 1080; Screen.height = 2340;
        StartGame(5);
        Assert.True(NotchAdjust.isNotch);

        GameObject go = new GameObject("panel", typeof(RectTransform));
        go.SetActive(false);
        RectTransform rt = (RectTransform)go.transform;
        Vector2 size = rt.sizeDelta;
        go.AddComponent<NotchAdjustPos>();
        go.AddComponent<NotchAdjustSizeOffset>().offset = new Vector2(10, 20);
        go.SetActive(true);
        // Enabling a second time does not apply the offsets again: the size grows by (10, 20) once
        // and the position moves 60 once.
        go.SetActive(false);
        go.SetActive(true);
        GameObject bar = new GameObject("bar", typeof(RectTransform));
        bar.SetActive(false);
        // direct -1 pulls the top edge down, giving offsetMax (0, -60).
        bar.AddComponent<NoNotchAdjust>().direct = -1;
        bar.SetActive(true);

        Assert.Equal(new Vector2(0, 60), rt.anchoredPosition);
        Assert.Equal(size + new Vector2(10, 20), rt.sizeDelta);
        Assert.Equal(new Vector2(0, -60), ((RectTransform)bar.transform).offsetMax);
        // AddComponent through the constructor's type list still sizes the rect to notchBg at
        // once.
        RectTransform bg = (RectTransform)new GameObject("bg", typeof(RectTransform), typeof(NotchAdjustSize)).transform;
        Assert.Equal(NotchAdjust.notchBg, bg.sizeDelta);
    }

    [Fact]
    public void NativeBridgeAnswersLuaAndBringsJavaCallbacksToTheMainThread()
    {
        // Starts the main Lua state the bridge answers.
        SLuaEntry.instance.BeginLua();
        NativeExtension bridge = NativeExtension.instance;
        FrameLoop.Step();

        // With no phone host set, the values read 1, 0 and -1, Login is not a function, and the
        // free disk size is 0.
        Assert.Equal("1 0 -1 false 0", Lua(@"local N = NativeExtension
            return N.GetValue('sdk_value') .. ' ' .. N.GetValue('social_type') .. ' ' .. N.GetValue('sdk_name') .. ' ' .. tostring(N.IsFunc('Login')) .. ' ' .. N.TryCall('GetDiskFreeSizeMB')"));
        // Passing a string where a callback is needed raises a cast error, which pcall catches.
        Assert.Contains("cast", Lua("return select(2, pcall(NativeExtension.TryCall, 'Logout', 'not a function'))"));
        // The success callback runs once with nil at the call and once with the token from
        // LoginCallback; the error callback gets "denied".
        LuaState.main.doString(@"
            NativeExtension.TryCall('Login', function(m) logins = (logins or '') .. '[' .. tostring(m) .. ']' end, function(m) failed = m end)");
        ((NativeExtensionPlugin)bridge).LoginCallback("token");
        ((NativeExtensionPlugin)bridge).ErrorCallback("denied");
        Assert.Equal("[nil][token]", Lua("return logins"));
        Assert.Equal("denied", Lua("return failed"));

        var calls = new List<string>();
        AndroidJavaProxy listener = null;
        // Intercepts each Java call: records class.method(argument count), keeps the movie
        // listener passed as third argument, and answers getDeviceId with "dev-" plus its first
        // argument.
        AndroidJavaObject.host = (o, m, a) =>
        {
            calls.Add(o.className + "." + m + "(" + a.Length + ")");
            if (m == "playMovie") listener = (AndroidJavaProxy)a[2];
            return m == "getDeviceId" ? "dev-" + a[0] : null;
        };
        Assert.Equal("dev-cb3", NativeExtension.TryCall("GetDeviceId"));
        NativeExtension.TryCall("PlayMovie", "intro.mp4", true, false);
        // Starting a movie pauses all audio.
        Assert.True(AudioListener.pause);
        // The listener fires on another thread; audio stays paused until the next main-thread
        // frame runs the queued callback.
        var java = new Thread(() => listener.Invoke("callback", new object[] { "done" }));
        java.Start();
        java.Join();
        Assert.True(AudioListener.pause);
        FrameLoop.Step();
        Assert.False(AudioListener.pause);
        Assert.Contains("com.ixvevia.ane.NAPI.playMovie(3)", calls);
    }

    [Fact]
    public void LightGameGlueReachesTheSdkAndAnswersLuaThroughItsCallbacks()
    {
        SLuaEntry.instance.BeginLua();
        LuaFunction got = (LuaFunction)LuaState.main.doString("answers = {} return function(s) answers[#answers + 1] = s end");
        Action<string> toLua = s => got.call(s);
        IxveViaSDK_LightGame glue = IxveViaSDK_LightGame.instance;
        glue.Init();

        glue.Login(toLua);
        glue.RealNameVerified(toLua);
        glue.GetDeviceRealNameVerifiedInfo(toLua);
        // With no callback set, the anti-addiction result is only cached, readable through
        // GetAntiAddInfo.
        glue.onAntiAddictionInfoCallBack = null;
        glue.LightGameSDK.antiAddictionCallback.onTriggerAntiAddiction(new LGAntiAddictionGlobalResult { Errno = 2, ErrMsg = "early" });
        Assert.Contains("early", glue.GetAntiAddInfo());
        glue.onAntiAddictionInfoCallBack = toLua;
        // With a callback set, the result is cached with exit 1 from ExitApp and also sent to Lua
        // as answer 4.
        glue.LightGameSDK.antiAddictionCallback.onTriggerAntiAddiction(new LGAntiAddictionGlobalResult { Errno = 3, ErrMsg = "late", ExitApp = true });
        string cached = glue.GetAntiAddInfo();
        // Replaces the cached info and is forwarded to Lua as answer 5.
        glue.OnAntiAddictionInfo("ios-info");
        glue.LoadAwardVideo("slot", "p1", "coin", 5, "", ad => ad.Play(toLua, "shop"), (m, c) => toLua("load error"));
        // Without reward verification the second ad's callbacks lack RewardVerify, so answer 13 is
        // nil and joins as empty.
        LGRewardVideoAd.rewardVerify = false;
        glue.LoadAwardVideo("slot", "p1", "coin", 5, "", ad => ad.Play(toLua, "shop"), (m, c) => toLua("load error"));
        LGRewardVideoAd.rewardVerify = true;

        Assert.Equal("ios-info", glue.GetAntiAddInfo());
        Assert.Contains("\"exit\":\"1\"", cached);
        LuaTable a = (LuaTable)LuaState.main["answers"];
        // Answers 1 to 3 come from login, real-name check and device info, in that order.
        Assert.Contains("\"NickName\":\"Player\"", (string)a[1]);
        Assert.Contains("\"isAdult\":\"1\"", (string)a[2]);
        Assert.Contains("\"isRealNameVerified\":\"1\"", (string)a[3]);
        Assert.Equal(cached, a[4]);
        Assert.Equal("ios-info", a[5]);
        Assert.Equal("OnShow,Complete,RewardVerify,Close", string.Join(",", a[6], a[7], a[8], a[9]));
        Assert.Equal("OnShow,Complete,Close,", string.Join(",", a[10], a[11], a[12], a[13]));

        // Report reads the cmd field and passes the rest of the JSON to the matching log event.
        LGLogManager.events.Clear();
        glue.Report("{\"cmd\":\"login\",\"register_type\":\"phone\"}");
        glue.Report("{\"cmd\":\"purchase\",\"item_type\":\"gem\",\"item_name\":\"pack\",\"item_id\":\"g1\",\"item_amount\":2,\"pay_channel\":\"ali\",\"price\":6.5}");
        glue.Report("{\"cmd\":\"level_up\",\"level\":3}");
        // The price 6.5 reaches the purchase event as 6, and level_up goes to OnEventV3 with its
        // remaining fields.
        Assert.Equal(new[] { "OnEventLogin(phone,True)", "OnEventPurchase(gem,pack,g1,2,ali,$,True,6)", "OnEventV3(level_up,{\"level\":3})" }, LGLogManager.events);
    }

    [Fact]
    public void LuaReachesBuglyAndTheSdkThroughTheirBindings()
    {
        var extras = new List<string>();
        // Records each Java call as class.method:first=second argument.
        AndroidJavaObject.host = (o, m, a) => { extras.Add(o.className + "." + m + ":" + a[0] + "=" + a[1]); return null; };
        BuglyAgent.records.Clear();
        LGLogManager.events.Clear();
        SLuaEntry.instance.BeginLua();
        LuaState.main.doString(@"
            BuglyAgent.SetUserId('u1')
            BuglyAgent.PrintLog(0, 'from {0}', 'lua')
            BuglyAgent.RegisterLogCallback(function(c, s, t) seen = c .. t end)
            BuglyHelper.SetExtra('stage', '3')
            local sdk = ByteDance.Union.LightGameSDK()
            visitor = sdk:IsVisitor()
            ByteDance.Union.LGGameReportHelper.OnEventUpdateLevel(7)");
        // Calling the stored callback from C# reaches the Lua function, which joins the condition
        // with the type's number, LogType.Error being 0.
        BuglyAgent.logCallback("boom", "", LogType.Error);

        // RegisterLogCallback adds no record, and PrintLog's level 0 shows as LogInfo.
        Assert.Equal(new[] { "SetUserId(u1)", "PrintLog(LogInfo,from {0},lua)" }, BuglyAgent.records);
        Assert.Equal("boom0", Lua("return seen"));
        Assert.Equal(new[] { "com.peldavex.warx.GameApplication.addBuglyExtra:stage=3" }, extras);
        Assert.Equal("False", Lua("return visitor"));
        Assert.Equal(new[] { "OnEventUpdateLevel(7)" }, LGLogManager.events);
    }

    [Fact]
    public void GmConsoleOpensOnALongPressInTheCornerAndRunsItsWidgetsLua()
    {
        SLuaEntry.instance.BeginLua();
        GameObject gm = new GameObject("GM");
        gm.SetActive(false);
        GMPlugin plugin = gm.AddComponent<GMPlugin>();
        // Lua chunk run when the console opens.
        plugin.alg = new TextAsset("opened = true");
        GameObject canvas = new GameObject("Canvas");
        canvas.transform.SetParent(gm.transform);
        plugin.input = new GameObject("input").AddComponent<InputField>();
        plugin.input.transform.SetParent(canvas.transform);
        gm.SetActive(true);
        FrameLoop.Step();
        // The console canvas starts hidden.
        Assert.False(canvas.activeSelf);

        // A press held near the top-right corner for 40 frames opens the console.
        Input.mousePosition = new Vector3(700, 1250);
        Input.mouseDown[0] = true;
        FrameLoop.Run(40);
        Assert.True(canvas.activeSelf);
        // Chunks run inside gm_plugin, so the globals they set land in that table.
        Assert.Equal("True", Lua("return gm_plugin.opened"));

        plugin.input.text = "typed = 1 + 1";
        plugin.Btn_DoLua();
        Button button = new GameObject("btn").AddComponent<Button>();
        button.gameObject.AddComponent<GMPluginBtnAction>().lua = "pressed = 'yes'";
        GameObject widgets = new GameObject("widgets", typeof(InputField), typeof(Dropdown), typeof(Toggle));
        widgets.SetActive(false);
        GMPluginInputAction ia = widgets.AddComponent<GMPluginInputAction>();
        ia.luaInit = "inputs = 0"; ia.lua = "inputs = inputs + 1";
        GMPluginDropdown dd = widgets.AddComponent<GMPluginDropdown>();
        dd.luaInit = "hasDropdown = gm_plugin_dropdown ~= nil"; dd.lua = "chosen = true";
        GMPluginToggleAction ta = widgets.AddComponent<GMPluginToggleAction>();
        ta.luaInit = "toggled = 'init'"; ta.lua = "toggled = value";
        widgets.SetActive(true);
        FrameLoop.Step();
        button.onClick.Invoke();
        widgets.GetComponent<InputField>().text = "9";
        widgets.GetComponent<Dropdown>().value = 2;
        widgets.GetComponent<Toggle>().isOn = true;

        // typed is 2 from the input box, pressed comes from the button, inputs is 1 after one
        // change past its initial 0, and the dropdown and toggle handlers each ran.
        Assert.Equal("2 yes 1 true true true", Lua("return table.concat({tostring(gm_plugin.typed), gm_plugin.pressed, gm_plugin.inputs, tostring(gm_plugin.hasDropdown), tostring(gm_plugin.chosen), tostring(gm_plugin.toggled)}, ' ')"));
    }

    [Fact]
    public void FringeAjustRunsTheMatchingDeviceActionAndShowVersionTextShowsTheVersion()
    {
        SLuaEntry.instance.BeginLua();
        LuaState.main["user_equip_type"] = "ipad";
        GameObject go = new GameObject("fringe");
        go.SetActive(false);
        FringeAjust fa = go.AddComponent<FringeAjust>();
        fa.target = go.transform;
        // Only the entry whose equipName matches user_equip_type runs, with arg bound to target;
        // the phone entry's global stays nil.
        fa.configs = new[]
        {
            new FringeAjust.FringeConfig { equipName = "phone", luacmd = " = nil wrong = true" },
            new FringeAjust.FringeConfig { equipName = "ipad", luacmd = " = arg fringed = arg" },
        };
        go.SetActive(true);
        Assert.Same(go.transform, LuaState.main["fringed"]);
        Assert.Null(LuaState.main["wrong"]);
        // Running the configs also leaves the screen in portrait.
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);

        AppConfig.instance = ScriptableObject.CreateInstance<AppConfig>();
        AppConfig.instance.version = "1.0.345";
        ShowVersionText svt = new GameObject("ver").AddComponent<ShowVersionText>();
        svt.label = svt.gameObject.AddComponent<TText>();
        FrameLoop.Step();
        // Version 1.0.345 is shown as v1.0.0(345), the last part becoming the bracketed number.
        Assert.Equal("v1.0.0(345)", svt.label.text);
    }
}
