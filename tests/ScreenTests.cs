/*
 * Tests the game's screen-adaptation components, UI layer root and followers, capture helpers,
 * lightmap restore, Spine controllers, sound triggers and scene reload on a stepped frame loop.
 * Each test sets Screen.width and Screen.height itself, builds objects inactive so fields can be
 * set before Awake runs, then steps FrameLoop and asserts sizes, scales, pixels or playback state.
 * The constructor and Dispose reset the loop and restore the screen size, notch flag, UI root
 * singleton and global lightmaps, so one test's static state does not reach the next. Sharing the
 * "Engine" xUnit collection keeps these tests from running in parallel with others that touch the
 * same statics.
 */
using System.IO;
using Spine;
using Spine.Unity;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Screen adaptation, UI layers, captures, lightmaps, Spine and sound on the frame loop, with the Screen set by each test.
[Collection("Engine")]
public class ScreenTests : System.IDisposable
{
    /// <summary>
    /// Captured at construction so Dispose can put the screen size back after a test overwrote it.
    /// </summary>
    readonly int width = Screen.width, height = Screen.height;
    /// <summary>
    /// Per-instance temporary folder for the PNG files the capture tests write; Dispose deletes it
    /// recursively.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("screen-tests").FullName;

    /// <summary>
    /// Every test starts from a freshly reset frame loop.
    /// </summary>
    public ScreenTests() { FrameLoop.Reset(); }

    public void Dispose()
    {
        // Reset again on the way out, then the statics below are restored, since later tests read
        // them.
        FrameLoop.Reset();
        Screen.width = width; Screen.height = height;
        // isNotch and UIAutoRoot.instance are static, so a value left here would change how the
        // next test's panels are sized and parented.
        NotchAdjust.isNotch = false;
        UIAutoRoot.instance = null;
        // The lightmap test writes LightmapSettings.lightmaps globally; an empty array clears it.
        LightmapSettings.lightmaps = new LightmapData[0];
        Directory.Delete(dir, true);
    }

    // A screen-filling root of the set Screen size, and a child of the given size under it carrying T, set before its Awake.
    static T OnScreen<T>(int w, int h, Vector2 size, System.Action<T> set = null) where T : Component
    {
        // Set before anything is created, since the components under test take their ratios from
        // the screen.
        Screen.width = w; Screen.height = h;
        RectTransform root = (RectTransform)new GameObject("Canvas", typeof(RectTransform)).transform;
        root.sizeDelta = new Vector2(w, h);
        GameObject go = new GameObject(typeof(T).Name, typeof(RectTransform));
        go.transform.SetParent(root, false);
        ((RectTransform)go.transform).sizeDelta = size;
        // While the object is inactive, AddComponent does not run Awake, so set can fill fields
        // first; SetActive(true) then wakes T with those values.
        go.SetActive(false);
        T t = go.AddComponent<T>();
        set?.Invoke(t);
        go.SetActive(true);
        return t;
    }

    /// <summary>
    /// Compares within a distance of 0.001, because the scales and positions come out of float
    /// division.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }

    /// <summary>
    /// A camera with the given clear colour; with a target it renders into that texture instead of
    /// the screen.
    /// </summary>
    static Camera MakeCamera(Color background, RenderTexture target = null)
    {
        Camera cam = new GameObject("Camera").AddComponent<Camera>();
        cam.backgroundColor = background;
        cam.targetTexture = target;
        return cam;
    }

    [Fact]
    public void RatioAdjustKeepsTheChosenSideOfItsParentAndGrowsOnNotchedScreens()
    {
        System.Action<RatioAdjust> portrait = r => r.supposeRatio = new Vector2(9, 16);
        RatioAdjust byHeight = OnScreen(1080, 2400, Vector2.zero, portrait);
        // 2400 * 9 / 16 = 1350: the height of the 1080 x 2400 root is kept and the width follows
        // 9:16, coming out wider than the screen.
        Assert.Equal(new Vector2(1350, 2400), ((RectTransform)byHeight.transform).sizeDelta);

        // Static flag read when the next RatioAdjust wakes; Dispose sets it back to false.
        NotchAdjust.isNotch = true;
        RatioAdjust notched = OnScreen(1080, 1920, Vector2.zero, portrait);
        // 1080 x 1920 is exactly 9:16, so the width stays 1080; the height grows by notchWidth and
        // the rect moves up by a quarter of notchWidth.
        Assert.Equal(new Vector2(1080, 1920 + NotchAdjust.notchWidth), ((RectTransform)notched.transform).sizeDelta);
        Assert.Equal(NotchAdjust.notchWidth / 4, ((RectTransform)notched.transform).anchoredPosition.y);
    }

    [Fact]
    public void RatioFixSizesToOneSideOfItsParentWithTheImageAspect()
    {
        RatioFix byHeight = OnScreen<RatioFix>(1080, 1920, Vector2.zero, r => r.gameObject.AddComponent<TImage>().sprite = Sprite.Create(new Texture2D(400, 300), new Rect(0, 0, 400, 300), Vector2.zero));
        // With the default solution the height is kept: 1920 * 400 / 300 = 2560 wide, from the
        // sprite's 400 x 300 aspect.
        Assert.Equal(new Vector2(2560, 1920), ((RectTransform)byHeight.transform).rect.size);
        RectTransform follower = (RectTransform)new GameObject("Follower", typeof(RectTransform)).transform;
        // Width solution with an explicit 9:16 aspect instead of an image, plus a follower to
        // scale.
        RatioFix byWidth = OnScreen<RatioFix>(1080, 2400, Vector2.zero, r => { r.solution = RatioFix.MatchSolution.Width; r.aspectRatio = new Vector2(9, 16); r.scaleFollowObj = follower; });
        Assert.Equal(new Vector2(1080, 1920), ((RectTransform)byWidth.transform).rect.size);
        // 1080 / 9 = 1920 / 16 = 120, so the follower takes that factor in x and y while z stays
        // 1.
        Assert.Equal(new Vector3(120, 120, 1), follower.localScale);
    }

    [Fact]
    public void RatioAdjustHeightFollowsTheScreenAspect()
    {
        // Height 2.0 times the width lies 0.2222 / 0.4222 of the way from 16:9 (100) to 2.2 (150).
        RectTransform r = (RectTransform)OnScreen<RatioAdjustHeight>(1080, 2160, new Vector2(300, 10)).transform;
        // Only the height is interpolated; the width set on the rect is left as it was.
        Assert.Equal(300f, r.sizeDelta.x);
        Assert.Equal(100f + 50f * (2f - 16f / 9f) / (2.2f - 16f / 9f), r.sizeDelta.y, 3);
    }

    [Fact]
    public void RatioAdjustScaleMatchesThePictureToTheScreen()
    {
        System.Action<RatioAdjustScale> match = r => { r.supposeRatio = new Vector2(9, 16); r.adjustType = RatioAdjustScale.AdjustType.Match; };
        // Match takes the larger side ratio so the picture covers the screen: 2400 / 960 = 2.5
        // beats 1080 / 540 = 2, and 1440 / 540 ≈ 2.667 beats 1920 / 960 = 2.
        Near(new Vector3(2.5f, 2.5f, 2.5f), OnScreen(1080, 2400, new Vector2(540, 960), match).transform.localScale);
        Near(Vector3.one * 1440 / 540, OnScreen(1440, 1920, new Vector2(540, 960), match).transform.localScale);
    }

    [Fact]
    public void RatioAdjustScaleSelfScalesByTheScreenAspect()
    {
        // Aspect 2100 / 1000 = 2.1 lies (2.1 - 1.6) / (2.2 - 1.6) = 5/6 of the way between the y
        // bounds, which maps 5/6 of the way from 1 to 1.6 in z: 1.5 on every axis.
        Near(Vector3.one * 1.5f, OnScreen<RatioAdjustScaleSelf>(1000, 2100, Vector2.zero, r => { r.ratioMin = new Vector3(1, 1.6f, 1); r.ratioMax = new Vector3(1, 2.2f, 1.6f); }).transform.localScale);
    }

    // The root with its layer paths, built before its Awake reads them.
    static UIAutoRoot MakeUIRoot()
    {
        // Sized to the screen so each stretched layer below inherits the screen rect.
        GameObject root = new GameObject("UIRoot", typeof(RectTransform));
        ((RectTransform)root.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        root.SetActive(false);
        // Paths are slash-separated; parent.Find reuses a node an earlier path already made, so
        // shared prefixes such as LayerTop are created once.
        foreach (string path in UIAutoRoot.UIR_PATH_DEFINE)
        {
            Transform parent = root.transform;
            foreach (string part in path.Split('/'))
            {
                RectTransform t = (RectTransform)(parent.Find(part) ?? new GameObject(part, typeof(RectTransform)).transform);
                t.SetParent(parent, false);
                // Stretches each node over its parent, so every layer spans the whole root.
                t.anchorMin = Vector2.zero; t.anchorMax = Vector2.one; t.sizeDelta = Vector2.zero;
                parent = t;
            }
        }
        UIAutoRoot r = root.AddComponent<UIAutoRoot>();
        root.SetActive(true);
        return r;
    }

    /// <summary>
    /// A panel named after its order, asking for a layer by name; both fields are set while
    /// inactive so UIAutoPath sees them when it wakes.
    /// </summary>
    static UIAutoPath Panel(string layer, float order)
    {
        GameObject go = new GameObject("Panel" + order, typeof(RectTransform));
        go.SetActive(false);
        UIAutoPath p = go.AddComponent<UIAutoPath>();
        p.uiRoot = layer; p.uiLayer = order;
        go.SetActive(true);
        return p;
    }

    [Fact]
    public void UIAutoPathPutsPanelsUnderTheirLayerInOrderAndWaitsForTheRoot()
    {
        Screen.width = 1080; Screen.height = 2400;
        // Created before any root exists, so it stays unparented; the RatioAdjust on it is checked
        // once it lands.
        UIAutoPath early = Panel("PopupUI", 300);
        early.gameObject.AddComponent<RatioAdjust>().supposeRatio = new Vector2(9, 16);
        Assert.Null(early.transform.parent);
        UIAutoRoot root = MakeUIRoot();
        UIAutoPath top = Panel("PopupUI", 200), low = Panel("PopupUI", 100), basic = Panel("BasicUI", 100);
        Transform popup = root.transform.Find("LayerTop/PopupUI");
        // Order numbers, not creation order, set the siblings: order 100 sits first although it
        // was made after 200.
        Assert.Equal(new[] { low.transform, top.transform }, new[] { popup.GetChild(0), popup.GetChild(1) });
        Assert.Equal(root.transform.Find("LayerBottom/BasicUI"), basic.transform.parent);
        // The extra frames let the early panel find the root; with order 300 it goes after the 100
        // and 200 panels, at index 2.
        FrameLoop.Run(5);
        Assert.True(early.bSet);
        Assert.Equal(2, early.transform.GetSiblingIndex());
        Assert.Equal(new Vector2(1350, 2400), ((RectTransform)early.transform).sizeDelta);
    }

    [Fact]
    public void UIAutoPathGoesUnderTheNotchAdjustOnNotchedScreens()
    {
        Screen.width = 1080; Screen.height = 2400;
        NotchAdjust.isNotch = true;
        UIAutoRoot root = MakeUIRoot();
        UIAutoPath p = Panel("TipsUI", 1);
        // On notched screens the TipsUI layer holds an Adjust child whose top edge is pulled down
        // by notchWidth, and the panel is placed under that child.
        Transform adjust = root.transform.Find("LayerTop/TipsUI/Adjust");
        Assert.Equal(adjust, p.transform.parent);
        Assert.Equal(new Vector2(0, -NotchAdjust.notchWidth), ((RectTransform)adjust).offsetMax);
    }

    [Fact]
    public void UILayersAndFollowersThroughTheirLuaBindings()
    {
        UIAutoRoot root = MakeUIRoot();
        UIAutoPath p = Panel("BasicUI", 1);
        UIChildTransformMgr mgr = new GameObject("Target").AddComponent<UIChildTransformMgr>();
        LuaState lua = new LuaState();
        // Each binding must be registered on this state before the script can name its type.
        Lua_UIAutoRoot.reg(lua.L); Lua_UIAutoPath.reg(lua.L); Lua_UIChildTransformMgr.reg(lua.L);
        lua["go"] = root.gameObject; lua["p"] = p; lua["m"] = mgr; lua["f"] = new GameObject("F");
        // Clears the singleton, has GetInstance(go) set it again from the root, then moves the
        // panel to TipsUI by changing its fields and calling SetParent from Lua.
        lua.doString("UIAutoRoot.instance = nil; UIAutoRoot.GetInstance(go); p.uiRoot = 'TipsUI'; p.uiLayer = 9; p:SetParent()");
        Assert.Equal(root.transform.Find("LayerTop/TipsUI"), p.transform.parent);
        // GetLayerById hands back the same layer transform the panel now sits under.
        Assert.Equal(p.transform.parent, lua.doString("return UIAutoRoot.instance:GetLayerById(p)"));
        lua.doString("m:KeepScaleFollow(f); m:KeepAngleFollow(f)");
        // Scale and angle follows on one object count as a single entry in follows.
        Assert.Equal(true, lua.doString("return #m.follows == 1"));
        // After RemoveItem the list is empty, so that one entry held both kinds of follow.
        lua.doString("m:RemoveItem(f)");
        Assert.Empty(mgr.follows);
    }

    [Fact]
    public void UIChildTransformMgrFollowersKeepTheirOffsetsUntilRemoved()
    {
        UIChildTransformMgr mgr = new GameObject("Target", typeof(RectTransform)).AddComponent<UIChildTransformMgr>();
        Transform parent = new GameObject("Canvas").transform;
        parent.localScale = Vector3.one * 0.5f;
        GameObject a = new GameObject("A"), b = new GameObject("B");
        a.transform.SetParent(parent); b.transform.SetParent(parent);
        a.transform.position = new Vector3(1, 2, 0);
        b.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        // Offsets are taken against the manager's state when each follow is registered.
        mgr.KeepPosFollow(a);
        mgr.KeepScaleFollow(b);
        mgr.KeepAngleFollow(b);
        mgr.transform.localScale = Vector3.one * 2;
        mgr.transform.localEulerAngles = new Vector3(0, 0, 90);
        FrameLoop.Step();
        // b's scale was 0.5 above the manager's 1, so with the manager at 2 it becomes 2.5: the
        // difference is kept, not the ratio.
        Near(Vector3.one * 2.5f, b.transform.localScale);
        Near(new Vector3(0, 0, 90), b.transform.localEulerAngles);
        // A UI manager moved by anchoredPosition alone.
        ((RectTransform)mgr.transform).anchoredPosition = new Vector2(5, 0);
        FrameLoop.Step();
        // a was at (1, 2, 0) with the manager at the origin; moving the manager 5 along x by
        // anchoredPosition alone carries a to (6, 2, 0).
        Near(new Vector3(6, 2, 0), a.transform.position);
        mgr.RemoveItem(a);
        mgr.transform.position = Vector3.zero;
        FrameLoop.Step();
        Near(new Vector3(6, 2, 0), a.transform.position);
        // Disabling the manager leaves the removed a active, while b, still registered, ends
        // inactive.
        mgr.enabled = false;
        Assert.True(a.activeSelf);
        Assert.False(b.activeSelf);
    }

    /// <summary>
    /// ReadPixels reads from RenderTexture.active, so the target is made active for the copy and
    /// active is cleared again so later rendering is not redirected.
    /// </summary>
    static Color[] Read(RenderTexture rt)
    {
        Texture2D t = new Texture2D(rt.width, rt.height);
        RenderTexture.active = rt;
        t.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        RenderTexture.active = null;
        return t.GetPixels();
    }

    /// <summary>
    /// LoadImage resizes the 1 x 1 texture to the file's size; the assert fails the test if the
    /// bytes do not decode.
    /// </summary>
    static Texture2D Png(string path)
    {
        Texture2D png = new Texture2D(1, 1);
        Assert.True(png.LoadImage(File.ReadAllBytes(path)));
        return png;
    }

    [Fact]
    public void GaussianBlurRendersItsCameraIntoThePopupBackground()
    {
        Screen.width = 64; Screen.height = 32;
        RenderTexture background = new RenderTexture(Screen.width, Screen.height, 0);
        Camera cam = MakeCamera(Color.red, background);
        cam.gameObject.AddComponent<GaussianBlur>();
        FrameLoop.Step();
        // Blurring a flat red frame leaves it flat, so every pixel of the target must be exactly
        // red.
        Assert.All(Read(background), c => Assert.Equal(Color.red, c));
    }

    [Fact]
    public void CameraShotSavesItsCameraToPngAfterTheRequest()
    {
        Screen.width = 48; Screen.height = 32;
        CameraShot shot = new GameObject("Shot").AddComponent<CameraShot>();
        shot.cameraForRender = MakeCamera(Color.green);
        // This first step wakes the component, so CameraShot.instance exists before Lua calls it.
        FrameLoop.Step();
        int called = 0;
        string path = Path.Combine(dir, "shot.png");
        LuaState lua = new LuaState();
        Lua_CameraShot.reg(lua.L);
        lua["path"] = path;
        lua["count"] = (System.Action)(() => called++);
        lua.doString("CameraShot.instance:GetScreenTexture(count, path)");
        // Two frames after the request no file exists yet; by five frames the callback has run
        // once and the file holds a 48 x 32 green image.
        FrameLoop.Run(2);
        Assert.False(File.Exists(path));
        FrameLoop.Run(3);
        Assert.Equal(1, called);
        Texture2D png = Png(path);
        Assert.Equal((48, 32), (png.width, png.height));
        Assert.Equal(Color.green, png.GetPixel(10, 10));
    }

    [Fact]
    public void ScreenShotForCameraCapturesTheScreenOrACameraAtTheScreenSize()
    {
        Screen.width = 40; Screen.height = 20;
        MakeCamera(Color.blue);
        FrameLoop.Step();
        // After one frame the screen capture is 40 x 20, and its top-right pixel (39, 19) shows
        // the blue clear colour.
        Texture2D screen = ScreenShotForCamera.CaptureScreen(false, null);
        Assert.Equal((40, 20), (screen.width, screen.height));
        Assert.Equal(Color.blue, screen.GetPixel(39, 19));

        string path = Path.Combine(dir, "cam.png");
        Camera cam = MakeCamera(Color.red);
        // Disabled, yet CaptureCamera still renders it, and afterwards its targetTexture is back
        // to null.
        cam.enabled = false;
        LuaState lua = new LuaState();
        Lua_ScreenShotForCamera.reg(lua.L);
        lua["cam"] = cam; lua["path"] = path;
        Texture2D shot = (Texture2D)lua.doString("return ScreenShotForCamera.CaptureCamera(cam, true, path)");
        Assert.Equal(Color.red, shot.GetPixel(0, 0));
        Assert.Null(cam.targetTexture);
        Assert.Equal(Color.red, Png(path).GetPixel(5, 5));
    }

    [Fact]
    public void ScreenCaptureProviderCopiesTheFrameToTheQueuedTexturesOnce()
    {
        Screen.width = 16; Screen.height = 16;
        Camera cam = MakeCamera(Color.yellow);
        cam.gameObject.AddComponent<ScreenCaptureProvider>();
        // An 8 x 8 target smaller than the 16 x 16 screen; the yellow frame fills it whole.
        RenderTexture rt = new RenderTexture(8, 8, 0);
        int called = 0;
        // Queues the target with a callback; the copy happens on the next frame the provider's
        // camera renders.
        ScreenCaptureProvider.GetScreenTexture(rt, () => called++);
        FrameLoop.Step();
        cam.backgroundColor = Color.cyan; // later frames leave the capture as it was
        FrameLoop.Step();
        Assert.Equal(1, called);
        Assert.All(Read(rt), c => Assert.Equal(Color.yellow, c));
    }

    [Fact]
    public void LightMapCollectRestoresTheSavedLightmapAtStart()
    {
        Texture2D lightmap = new Texture2D(4, 4);
        LightmapSettings.lightmaps = new[] { new LightmapData { lightmapColor = lightmap } };
        LightMapCollect collect = new GameObject("Prefab").AddComponent<LightMapCollect>();
        MeshRenderer r = new GameObject("Mesh").AddComponent<MeshRenderer>();
        r.transform.SetParent(collect.transform);
        r.sharedMaterial = new Material(Shader.Find("Lit"));
        r.lightmapIndex = 0;
        r.lightmapScaleOffset = new Vector4(0.5f, 0.5f, 0.25f, 0);
        collect.NormalColor = Color.white; collect.DarkColor = Color.gray;
        // Collect stores each child renderer's lightmap index and scale-offset; the index is then
        // set to -1 so the values checked below can only come from what was stored.
        collect.Collect();
        r.lightmapIndex = -1;
        // The component's start runs on this frame and applies the stored lightmap through a
        // property block.
        FrameLoop.Step();
        collect.SetDarkMode(true);
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        r.GetPropertyBlock(block);
        Assert.Same(lightmap, block.GetTexture("unity_Lightmap"));
        Assert.Equal(new Vector4(0.5f, 0.5f, 0.25f, 0), block.GetVector("unity_LightmapST"));
        // Dark mode writes DarkColor into _MainColor on the same property block.
        Assert.Equal(Color.gray, block.GetColor("_MainColor"));
        Assert.True(r.sharedMaterial.IsKeywordEnabled("LIGHTMAP_ON"));
    }

    static SkeletonGraphic MakeCat(Transform parent)
    {
        // Minimal skeleton data: idle lasts 1 s through two rotate keys on bone b, and jump lasts
        // 0.5 s through one slot colour key.
        string json = "{\"animations\":{\"idle\":{\"bones\":{\"b\":{\"rotate\":[{\"time\":0},{\"time\":1}]}}},\"jump\":{\"slots\":{\"s\":{\"color\":[{\"time\":0.5}]}}}}}";
        GameObject go = new GameObject("cat", typeof(RectTransform));
        go.SetActive(false);
        go.transform.SetParent(parent);
        SkeletonGraphic g = go.AddComponent<SkeletonGraphic>();
        // Built at runtime from the JSON with no atlas at scale 0.01, while inactive, so the
        // graphic initializes with this asset on activation.
        g.skeletonDataAsset = SkeletonDataAsset.CreateRuntimeInstance(new TextAsset(json), (AtlasAssetBase)null, true, 0.01f);
        go.SetActive(true);
        return g;
    }

    [Fact]
    public void SpineCtrlPlaysNamedAnimationsLoopingOrNot()
    {
        SpineCtrl ctrl = new GameObject("Role").AddComponent<SpineCtrl>();
        ctrl.spine = MakeCat(ctrl.transform);
        TrackEntry idle = ctrl.PlayAnim("idle", true);
        Assert.Equal(MixBlend.Setup, idle.MixBlend);
        // Frames are 1/30 s, so 45 frames are 1.5 s; idle loops its 1 s, so its animation time
        // reads 0.5.
        FrameLoop.Run(45);
        Assert.Equal(0.5f, idle.AnimationTime, 3);
        ctrl.SetTimeScale(2);
        TrackEntry jump = ctrl.PlayAnim("jump", false);
        // Time scale 2 makes 9 frames 0.6 s of jump, past its 0.5 s end, so it completes and its
        // non-looping time holds at 0.5.
        FrameLoop.Run(9);
        Assert.True(jump.IsComplete);
        Assert.Equal(0.5f, jump.AnimationTime);
        ctrl.ClearAnim();
        // ClearAnim leaves an empty animation on track 0 rather than no entry.
        Assert.Equal("<empty>", ctrl.spine.AnimationState.GetCurrent(0).Animation.Name);
    }

    [Fact]
    public void CatRolePausesColoursAndGreysItsSkeleton()
    {
        CatRole role = new GameObject("RoleUI").AddComponent<CatRole>();
        SkeletonGraphic cat = MakeCat(role.transform);
        TrackEntry e = cat.AnimationState.SetAnimation(0, "idle", true);
        LuaState lua = new LuaState();
        Lua_CatRole.reg(lua.L);
        lua["role"] = role;
        lua.doString("role:SetPause(true)");
        // While paused the entry does not advance; after unpausing, 3 frames add 3/30 = 0.1 s.
        FrameLoop.Run(10);
        Assert.Equal(0f, e.TrackTime);
        // SetColor takes a Lua table with r, g, b and a fields.
        lua.doString("role:SetPause(false); role:SetColor({r = 1, g = 0, b = 0, a = 1}); role:SetGray(true)");
        FrameLoop.Run(3);
        Assert.Equal(0.1f, e.TrackTime, 4);
        Assert.Equal(Color.red, cat.color);
        // Grey is switched by the _GRAY keyword on the graphic's material, and turned off the same
        // way.
        Assert.True(cat.material.IsKeywordEnabled("_GRAY"));
        lua.doString("role:SetGray(false)");
        Assert.False(cat.material.IsKeywordEnabled("_GRAY"));
    }

    [Fact]
    public void SpineBindingsSetDataAssetMixesAndTrackEntriesFromLua()
    {
        SkeletonGraphic cat = MakeCat(null);
        LuaState lua = new LuaState();
        Lua_Spine_Unity_SkeletonDataAsset.reg(lua.L); Lua_Spine_TrackEntry.reg(lua.L);
        lua["json"] = cat.skeletonDataAsset.skeletonJSON;
        lua["atlas"] = ScriptableObject.CreateInstance<AtlasAssetBase>();
        // The Lua-made asset is not loaded yet and keeps scale 0.01; its arrays give idle to jump
        // a 0.25 s mix and every other pair 0.1.
        SkeletonDataAsset asset = (SkeletonDataAsset)lua.doString(@"local a = Spine.Unity.SkeletonDataAsset.CreateRuntimeInstance(json, atlas, false, 0.01)
            a.fromAnimation = {'idle'}; a.toAnimation = {'jump'}; a.duration = {0.25}; a.defaultMix = 0.1
            assert(not a.IsLoaded and math.abs(a.scale - 0.01) < 1e-6); return a");
        cat.skeletonDataAsset = asset;
        // Rebuilds the graphic from the new asset so its mix settings take effect.
        cat.Initialize(true);
        cat.AnimationState.SetAnimation(0, "idle", true);
        lua["e"] = cat.AnimationState.SetAnimation(0, "jump", false);
        // Setting jump over idle picks the 0.25 s pair mix and keeps idle as MixingFrom on track
        // 0.
        Assert.Equal(true, lua.doString("return e.MixDuration == 0.25 and e.MixingFrom.Animation ~= nil and e.TrackIndex == 0 and not e.IsComplete"));
        // MixBlend given as 3 from Lua arrives as MixBlend.Add, as the next assert checks.
        lua.doString("e.Loop = true; e.TimeScale = 3; e.MixBlend = 3; e.MixTime = 0.5");
        TrackEntry entry = (TrackEntry)lua["e"];
        Assert.True(entry.Loop);
        Assert.Equal((MixBlend.Add, 0.5f), (entry.mixBlend, entry.mixTime));
        FrameLoop.Run(3);
        // TimeScale 3 over 3 frames of 1/30 s gives 0.3 s; the mix time, already past the 0.25 s
        // duration, ends the mix so MixingFrom is gone.
        Assert.Equal(0.3f, entry.TrackTime, 4);
        Assert.Equal(true, lua.doString("return math.abs(e.AnimationTime - 0.3) < 1e-4 and e.MixingFrom == nil"));
    }

    // An AudioManager with the clips click (0.5 s) and locked, a source template and the effect volume at half.
    static AudioManager MakeAudio()
    {
        // Template object the manager's sources are made from.
        AudioSourcePrefab template = new GameObject("Source").AddComponent<AudioSourcePrefab>();
        GameObject go = new GameObject("Audio");
        go.SetActive(false);
        AudioManager m = go.AddComponent<AudioManager>();
        m.clips = go.AddComponent<AudioClipPrefab>();
        // 22050 samples at 44100 Hz make the 0.5 s click, 44100 samples the 1 s locked.
        m.clips.audioClips = new[] { AudioClip.Create("click", 22050, 1, 44100, false), AudioClip.Create("locked", 44100, 1, 44100, false) };
        m.volumeController = go.AddComponent<AudioVolumeController>();
        m.volumeController.effectVolume = 0.5f;
        m.sourcePrefab = template;
        go.SetActive(true);
        return m;
    }

    /// <summary>
    /// One entry per AudioSource under the manager, clip@volume while playing and "stopped"
    /// otherwise; finished sources no longer show up.
    /// </summary>
    static string[] Playing(AudioManager m)
    {
        return System.Array.ConvertAll(m.GetComponentsInChildren<AudioSource>(), a => a.isPlaying ? a.clip.name + "@" + a.volume : "stopped");
    }

    [Fact]
    public void PlaySoundPlaysItsClipThroughAudioManagerAsItsTriggerSays()
    {
        Button parent = new GameObject("Parent").AddComponent<Button>();
        int parentClicks = 0;
        parent.onClick.AddListener(() => parentClicks++);
        GameObject go = new GameObject("Button");
        go.transform.SetParent(parent.transform);
        Button btn = go.AddComponent<Button>();
        PlaySound click = go.AddComponent<PlaySound>();
        click.audioClip = "click"; click.audioClipDisabled = "locked"; click.volume = 0.8f;
        PlaySound icon = new GameObject("Icon").AddComponent<PlaySound>();
        icon.transform.SetParent(parent.transform);
        // No AudioManager exists yet, so these clicks play nothing; across both, the parent
        // button's onClick fires once.
        icon.OnPointerClick(new PointerEventData());
        click.OnPointerClick(new PointerEventData());
        Assert.Equal(1, parentClicks);

        AudioManager audio = MakeAudio();
        click.OnPointerClick(new PointerEventData());
        click.OnPointerDown(new PointerEventData());
        // Volume 0.8 times effectVolume 0.5 gives 0.4, and only the click sounds, since the
        // default trigger ignores pointer down.
        Assert.Equal(new[] { "click@0.4" }, Playing(audio));
        // 16 frames are about 0.53 s, past the 0.5 s clip, and the finished source is gone.
        FrameLoop.Run(16);
        Assert.Empty(Playing(audio));
        btn.interactable = false;
        click.OnPointerClick(new PointerEventData());
        // A non-interactable button plays audioClipDisabled instead, at the same 0.4.
        Assert.Equal(new[] { "locked@0.4" }, Playing(audio));
        FrameLoop.Run(31);
        click.trigger = PlaySound.Trigger.OnDown;
        // After 31 frames the 1 s locked clip is done; with the OnDown trigger, pointer down now
        // plays click.
        click.OnPointerDown(new PointerEventData());

        GameObject panel = new GameObject("Panel");
        panel.SetActive(false);
        PlaySound onEnable = panel.AddComponent<PlaySound>(), onDisable = panel.AddComponent<PlaySound>();
        onEnable.trigger = PlaySound.Trigger.OnEnable; onEnable.audioClip = "click";
        onDisable.trigger = PlaySound.Trigger.OnDisable; onDisable.audioClip = "locked";
        panel.SetActive(true);
        panel.SetActive(false);
        // The OnDown click stays at 0.4, while the enable and disable sounds play at 0.5, the
        // effect volume alone.
        Assert.Equal(new[] { "click@0.4", "click@0.5", "locked@0.5" }, Playing(audio));
    }

    [Fact]
    public void ReloadSceneOnKeyDownReloadsTheSceneOnItsKey()
    {
        System.Action old = FrameLoop.firstScene;
        int loads = 0;
        FrameLoop.firstScene = () => { loads++; new GameObject("Scene").AddComponent<ReloadSceneOnKeyDown>(); };
        FrameLoop.LoadFirstScene();
        GameObject first = GameObject.Find("Scene");
        FrameLoop.Step();
        // R pressed on this frame makes the component load the first scene again, which removes
        // the first Scene object.
        Input.keysDown.Add(KeyCode.R);
        FrameLoop.Step();
        // Restored before the asserts so a failing assert cannot leave this test's scene loader
        // installed.
        FrameLoop.firstScene = old;
        Assert.Equal(2, loads);
        Assert.False(first);
        Assert.True(GameObject.Find("Scene"));
    }
}
