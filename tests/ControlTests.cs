/*
 * Drives the game's UI controls without a real EventSystem: each test builds objects under a fresh
 * canvas, calls pointer handlers directly with a shared event, and advances time with
 * FrameLoop.Step or Run so tweens, delays and Start run. The frame loop is reset before and after
 * every test, and the tests belong to the same collection as the asset tests so they never run
 * alongside them. Components are usually added while their object is inactive so fields can be set
 * before Awake and OnEnable run on activation. Lua scripts reach components through the generated
 * reg bindings on a new LuaState per test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Buttons, tabs, sliders, the guide mask and the renderer helpers: pointer handlers called as Unity's EventSystem would, lifecycle on the frame loop, Lua through the bindings.
[Collection("Engine")]
public class ControlTests : IDisposable
{
    /// <summary>
    /// A new canvas per test; UI parents objects here when no parent is given.
    /// </summary>
    readonly Transform canvas;
    /// <summary>
    /// Reused for every handler call whose position does not matter.
    /// </summary>
    static readonly PointerEventData press = new PointerEventData();

    public ControlTests()
    {
        FrameLoop.Reset();
        canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
    }

    public void Dispose() { FrameLoop.Reset(); }

    // A UI object; one under the canvas starts inactive, so fields can be set before Awake as a prefab would.
    GameObject UI(string name, Transform parent = null, float w = 100, float h = 100)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        // An object given an explicit parent starts active, so it wakes as soon as its parent
        // does.
        go.SetActive(parent != null);
        go.transform.SetParent(parent ?? canvas, false);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        return go;
    }

    /// <summary>
    /// Compares within 1e-4 world units, since tweened scales and computed pivots are not exact.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual); }

    /// <summary>
    /// Press scales up to 1.1 over headTime, release or exit returns to 1 over tailTime, and five
    /// frames cover the 0.1 s times.
    /// </summary>
    [Fact]
    public void ButtonScaleTweensOnPressAndReleaseAndSnapsBackWhenDisabled()
    {
        GameObject go = UI("btn");
        TButton btn = go.AddComponent<TButton>();
        ButtonScale bs = go.AddComponent<ButtonScale>();
        bs.headTime = bs.tailTime = 0.1f;
        go.SetActive(true);
        bs.OnPointerDown(press);
        FrameLoop.Run(2);
        Vector3 mid = go.transform.localScale;
        // After two frames the tween is under way but not finished, so the value lies strictly
        // between the ends.
        Assert.True(mid.x > 1f && mid.x < 1.1f, mid.ToString());
        FrameLoop.Run(3);
        Near(Vector3.one * 1.1f, go.transform.localScale);
        bs.OnPointerUp(press);
        FrameLoop.Run(5);
        Near(Vector3.one, go.transform.localScale);
        bs.OnPointerDown(press);
        FrameLoop.Step();
        bs.OnPointerExit(press);
        FrameLoop.Run(5);
        Near(Vector3.one, go.transform.localScale);
        // Disabled mid-press: back to from at once, and the running tween no longer moves it.
        bs.OnPointerDown(press);
        FrameLoop.Step();
        btn.interactable = false;
        FrameLoop.Run(5);
        Near(Vector3.one, go.transform.localScale);
        // Pressing while not interactable must not start a tween at all.
        bs.OnPointerDown(press);
        FrameLoop.Run(5);
        Near(Vector3.one, go.transform.localScale);
        // A zero headTime jumps straight to to.
        btn.interactable = true;
        bs.headTime = 0f;
        bs.OnPointerDown(press);
        FrameLoop.Step();
        Near(Vector3.one * 1.1f, go.transform.localScale);
    }

    /// <summary>
    /// The switch adds its own TButton, fetched here, and follows its interactable state as well as
    /// presses.
    /// </summary>
    [Fact]
    public void ButtonColorSwitchFollowsPressReleaseAndInteractable()
    {
        GameObject go = UI("btn");
        Image img = go.AddComponent<Image>();
        ButtonColorSwitch cs = go.AddComponent<ButtonColorSwitch>();
        cs.target = img;
        cs.normal = Color.white;
        cs.down = Color.gray;
        cs.disable = Color.black;
        TButton btn = go.GetComponent<TButton>();
        // Saved non-interactable, as a prefab's serialized field.
        typeof(Selectable).GetField("m_Interactable", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(btn, false);
        go.SetActive(true);
        Assert.Equal(Color.black, img.color);
        btn.interactable = true;
        Assert.Equal(Color.white, img.color);
        cs.OnPointerDown(press);
        Assert.Equal(Color.gray, img.color);
        cs.OnPointerUp(press);
        Assert.Equal(Color.white, img.color);
        btn.interactable = false;
        Assert.Equal(Color.black, img.color);
        cs.OnPointerDown(press);
        // While disabled a press keeps the disabled colour.
        Assert.Equal(Color.black, img.color);
    }

    /// <summary>
    /// Three separate sprites so Assert.Same can tell which state is shown.
    /// </summary>
    [Fact]
    public void ButtonImageSwitchFollowsPressReleaseAndInteractable()
    {
        Texture2D tex = new Texture2D(4, 4);
        Func<Sprite> sprite = () => Sprite.Create(tex, new Rect(0, 0, 4, 4), Vector2.zero);
        GameObject go = UI("btn");
        ButtonImageSwitch sw = go.AddComponent<ButtonImageSwitch>();
        sw.image = go.AddComponent<TImage>();
        sw.normal = sprite(); sw.down = sprite(); sw.disable = sprite();
        go.SetActive(true);
        Assert.Same(sw.normal, sw.image.sprite);
        sw.OnPointerDown(press);
        Assert.Same(sw.down, sw.image.sprite);
        sw.OnPointerUp(press);
        Assert.Same(sw.normal, sw.image.sprite);
        go.GetComponent<TButton>().interactable = false;
        Assert.Same(sw.disable, sw.image.sprite);
        sw.OnPointerDown(press);
        Assert.Same(sw.disable, sw.image.sprite);
    }

    /// <summary>
    /// normal, down and disable are indices into the style manager's colour list.
    /// </summary>
    [Fact]
    public void ButtonTextColorSwitchFollowsPressReleaseAndInteractable()
    {
        TTextStyleManager mgr = new GameObject("styles").AddComponent<TTextStyleManager>();
        // Slot 0 is left empty, so indices 1, 2 and 3 map to red, green and blue.
        mgr.colors = new List<TTextStyleColor> { null };
        foreach (Color c in new[] { Color.red, Color.green, Color.blue })
        {
            TTextStyleColor sc = UI("style", canvas).AddComponent<TTextStyleColor>();
            sc.color = c;
            mgr.colors.Add(sc);
        }
        GameObject go = UI("btn");
        TText label = UI("label", go.transform).AddComponent<TText>();
        ButtonTextColorSwitch ts = go.AddComponent<ButtonTextColorSwitch>();
        ts.target = label;
        ts.normal = 1; ts.down = 2; ts.disable = 3;
        go.SetActive(true);
        Assert.Equal(Color.red, label.color);
        ts.OnPointerDown(press);
        Assert.Equal(Color.green, label.color);
        // Leaving while pressed restores the normal colour, just as a release would.
        ts.OnPointerExit(press);
        Assert.Equal(Color.red, label.color);
        go.GetComponent<TButton>().interactable = false;
        Assert.Equal(Color.blue, label.color);
        // A release while disabled keeps the disabled colour.
        ts.OnPointerUp(press);
        Assert.Equal(Color.blue, label.color);
    }

    /// <summary>
    /// curIdx counts from 1: clicking the second button selects tab 2 and shows pages[1].
    /// </summary>
    [Fact]
    public void TabGroupSwitchesTabsAndPagesUnlessThePreCheckRefuses()
    {
        GameObject go = UI("tabs");
        TabGroup tg = go.AddComponent<TabGroup>();
        tg.ctrlPage = true;
        tg.pages = new GameObject[3];
        TButton[] btns = new TButton[3];
        for (int i = 0; i < 3; i++)
        {
            tg.pages[i] = UI("page" + i, canvas);
            GameObject tab = UI("tab" + i, go.transform);
            btns[i] = tab.AddComponent<TButton>();
            TabBtn tb = tab.AddComponent<TabBtn>();
            tb.selectState = UI("on", tab.transform);
            tb.unSelectState = UI("off", tab.transform);
        }
        List<int> chosen = new List<int>();
        // onTabBtn receives every change, including the first tab chosen on enable.
        tg.onTabBtn = chosen.Add;
        // Refuses tab 3 when it is chosen by a click.
        tg.preCheckEvent = i => i != 3;
        go.SetActive(true);
        btns[1].OnPointerClick(press);
        Assert.Equal(2, tg.curIdx);
        Assert.True(tg.pages[1].activeSelf);
        Assert.False(tg.pages[0].activeSelf);
        Assert.True(tg.GetTabBtn(2).selectState.activeSelf);
        Assert.False(tg.GetTabBtn(1).selectState.activeSelf);
        // The chosen tab's button is off, and the pre-check refuses tab 3.
        btns[1].OnPointerClick(press);
        btns[2].OnPointerClick(press);
        Assert.Equal(2, tg.curIdx);
        // Setting curIdx directly does not go through the pre-check, so tab 3 is accepted and its
        // page shown.
        tg.curIdx = 3;
        Assert.True(tg.pages[2].activeSelf);
        // 1 from enabling, 2 from the click, 3 from the direct set; the repeated and refused
        // clicks add nothing.
        Assert.Equal(new[] { 1, 2, 3 }, chosen.ToArray());
    }

    /// <summary>
    /// A hold-and-release button: each Lua callback appends its name to a log, and the trace shows
    /// which pointer events raise which events.
    /// </summary>
    [Fact]
    public void YayaButtonReportsPressDoneSlideOffAndCancel()
    {
        GameObject go = UI("yaya");
        YayaButton b = go.AddComponent<YayaButton>();
        go.SetActive(true);
        LuaState s = new LuaState();
        s.doString("log = ''");
        Func<string, Action<YayaButton>> cb = n =>
        {
            LuaFunction f = (LuaFunction)s.doString("return function(b) log = log .. '" + n + ",' end");
            return y => f.call(y);
        };
        b.StartEvent = cb("start"); b.CancelingEvent = cb("canceling"); b.RestartEvent = cb("restart");
        b.CancelEvent = cb("cancel"); b.DoneEvent = cb("done");
        bool clicked = false;
        b.onClick.AddListener(() => clicked = true);
        b.OnPointerDown(press); b.OnPointerUp(press); b.OnPointerClick(press);
        // Slide off, back on, off again, then release while off: start, canceling, restart,
        // canceling, cancel.
        b.OnPointerDown(press); b.OnPointerExit(press); b.OnPointerEnter(press); b.OnPointerExit(press); b.OnPointerUp(press);
        // An enter after the release starts nothing.
        b.OnPointerEnter(press);
        Assert.Equal("start,done,start,canceling,restart,canceling,cancel,", s["log"]);
        // onClick stays silent even though a click event followed the first completed press.
        Assert.False(clicked);
    }

    /// <summary>
    /// The follower tracks the value after a frame, and destroying a slider or toggle removes the
    /// listeners added to them.
    /// </summary>
    [Fact]
    public void TSliderMovesItsFollowerAndSlidersAndTogglesDropListenersOnDestroy()
    {
        GameObject go = UI("slider", null, 200, 20);
        TSlider sl = go.AddComponent<TSlider>();
        sl.follow = (RectTransform)UI("follow", go.transform).transform;
        sl.mask = (RectTransform)UI("mask", go.transform).transform;
        sl.maxValue = 10;
        sl.value = 5;
        go.SetActive(true);
        FrameLoop.Step();
        // Value 5 of 10 puts the follower at x 50 once a frame has run.
        Assert.Equal(50f, sl.follow.anchoredPosition.x, 3);
        TToggle tg = UI("toggle", canvas).AddComponent<TToggle>();
        int calls = 0;
        sl.onValueChanged.AddListener(v => calls++);
        tg.onValueChanged.AddListener(v => calls++);
        UnityEngine.Object.Destroy(go);
        UnityEngine.Object.Destroy(tg.gameObject);
        // Destruction completes on the frame step, after which invoking the events must reach no
        // listener.
        FrameLoop.Step();
        sl.onValueChanged.Invoke(1f);
        tg.onValueChanged.Invoke(true);
        Assert.Equal(0, calls);
    }

    /// <summary>
    /// The buttons step by 4 within the range 2 to 10 and the slider is kept in line with the
    /// value.
    /// </summary>
    [Fact]
    public void UISliderInputStepsWithItsButtonsAndSliderInsideItsBounds()
    {
        GameObject go = UI("input");
        UISliderInput si = go.AddComponent<UISliderInput>();
        si.slider = UI("s", go.transform).AddComponent<Slider>();
        si.moreButton = UI("more", go.transform).AddComponent<Button>();
        si.lessButton = UI("less", go.transform).AddComponent<Button>();
        si.addValue = si.subValue = 4;
        go.SetActive(true);
        List<int> seen = new List<int>();
        si.SetRange(2, 10);
        // Attached after SetRange, so setting up the range is not reported.
        si.funcValueChanged = seen.Add;
        si.moreButton.OnPointerClick(press);
        si.moreButton.OnPointerClick(press);
        // The third press would reach 14 and is held at the upper bound 10.
        si.moreButton.OnPointerClick(press);
        Assert.Equal(10, si.value);
        Assert.Equal(10f, si.slider.value);
        si.slider.value = 4.4f;
        // A slider value of 4.4 becomes the whole value 4.
        Assert.Equal(4, si.value);
        // 4 - 4 = 0 is held at the lower bound 2.
        si.lessButton.OnPointerClick(press);
        Assert.Equal(2, si.value);
        Assert.Equal(2f, si.slider.value);
        // Each change is reported (twice when the slider echoes it back), never outside the bounds.
        Assert.Equal(new[] { 6, 10, 4, 2 }, seen.Distinct());
        si.SetValue(7);
        Assert.Equal(7f, si.slider.value);
        // SetValue moves the slider without reporting, so the last report is still 2.
        Assert.Equal(2, seen[seen.Count - 1]);
    }

    /// <summary>
    /// The end-drag delta passes through unchanged; InputBlockCD calls blockDown after blockCD
    /// seconds without a mouse press and restarts the wait on each press.
    /// </summary>
    [Fact]
    public void TScrollEventPassesTheDragDeltaAndInputBlockCDFiresAfterQuietCoolDowns()
    {
        TScrollEvent se = new GameObject("scroll").AddComponent<TScrollEvent>();
        Vector2 got = Vector2.zero;
        se.onEndDrag = d => got = d;
        se.OnEndDrag(new PointerEventData { delta = new Vector2(-30, 4) });
        Assert.Equal(new Vector2(-30, 4), got);

        InputBlockCD cd = new GameObject("cd").AddComponent<InputBlockCD>();
        int blocks = 0;
        cd.blockCD = 0.45f;
        cd.blockDown = () => blocks++;
        cd.startCD();
        // The first block fires within 14 frames of startCD.
        FrameLoop.Run(14);
        Assert.Equal(1, blocks);
        FrameLoop.Run(10);
        // A press restarts the cool-down, so 14 more frames are not enough and the block comes on
        // the next one.
        Input.mouseDown[0] = true;
        FrameLoop.Run(14);
        Assert.Equal(1, blocks);
        FrameLoop.Step();
        Assert.Equal(2, blocks);
        cd.stopCD();
        // After stopCD no more blocks fire, however many frames pass.
        FrameLoop.Run(30);
        Assert.Equal(2, blocks);
    }

    /// <summary>
    /// Until shown, the mask button ignores raycasts and the mask uses its disabled colour and the
    /// ScreenMask shader.
    /// </summary>
    [Fact]
    public void ScreenMaskLetsPressesThroughItsAreasAndCallsBackOnceThroughLua()
    {
        GameObject go = UI("mask", null, Screen.width, Screen.height);
        ScreenMask sm = go.AddComponent<ScreenMask>();
        GameObject bgo = UI("maskBtn", go.transform);
        sm.maskBtn = bgo.AddComponent<TButton>();
        sm.maskBtn.targetGraphic = bgo.AddComponent<Image>();
        go.SetActive(true);
        Assert.False(sm.maskBtn.raycastTarget);
        Assert.Equal(sm.disableColor, sm.color);
        Assert.Equal("Unlit/ScreenMask", sm.material.shader.name);
        LuaState s = new LuaState();
        Lua_ScreenMask.reg(s.L);
        s["mask"] = sm;
        s["W"] = Screen.width; s["H"] = Screen.height;
        // One area x 100..200, y 300..400, packed as (right, top, W - left, H - bottom).
        s.doString(@"done, clicks = 0, 0
            mask.screenClick = function() clicks = clicks + 1 end
            mask:Show({{x = 200, y = 400, z = W - 100, w = H - 300}}, function() done = done + 1 end)");
        Assert.True(sm.maskBtn.raycastTarget);
        Assert.Equal(sm.enableColor, sm.color);
        // One area sets elem_num to 1 and passes the packed vector unchanged to the shader.
        Assert.Equal(1f, sm.material.GetFloat("elem_num"));
        Assert.Equal(new Vector4(200, 400, Screen.width - 100, Screen.height - 300), sm.material.GetVector("elem"));
        // x 50 lies outside the area, so the mask button keeps taking presses.
        sm.OnPointerDown(new PointerEventData { position = new Vector2(50, 350) });
        Assert.True(sm.maskBtn.raycastTarget);
        // x 150 lies inside 100 to 200, so the press passes through and the button stops catching
        // raycasts.
        sm.OnPointerDown(new PointerEventData { position = new Vector2(150, 350) });
        Assert.False(sm.maskBtn.raycastTarget);
        sm.OnPointerClick(press);
        sm.OnPointerClick(press);
        // Of the two clicks, only the first calls the done callback and screenClick.
        Assert.Equal(1, Convert.ToInt32(s["done"]));
        Assert.Equal(1, Convert.ToInt32(s["clicks"]));
        s.doString("mask:Hide() mask:ShowFullMask()");
        Assert.False(sm.maskBtn.raycastTarget);
        Assert.Equal(sm.enableColor, sm.color);
        Assert.True(sm.raycastTarget); // the full mask takes the presses
        // Hide after Show returns everything to the hidden state, including the raycast taken by
        // the full mask.
        s.doString("mask:Show({{x = 1, y = 1, z = 1, w = 1}}, nil) mask:Hide()");
        Assert.False(sm.raycastTarget);
        Assert.False(sm.maskBtn.raycastTarget);
        Assert.Equal(sm.disableColor, sm.color);
    }

    /// <summary>
    /// Awake runs inside AddComponent, before 30 is assigned, so the inactive child b takes the
    /// starting order of 100; Start applies 30 a frame later.
    /// </summary>
    [Fact]
    public void SetRendererQueueSortsItsRenderersUnlessMinusOneAndSetOrderFromLua()
    {
        GameObject root = new GameObject("fx");
        GameObject a = new GameObject("a", typeof(MeshRenderer)), b = new GameObject("b", typeof(MeshRenderer));
        a.transform.SetParent(root.transform);
        b.transform.SetParent(root.transform);
        b.SetActive(false);
        root.AddComponent<SetRendererQueue>().sortingOrder = 30;
        Assert.Equal(100, b.GetComponent<Renderer>().sortingOrder);
        // -1 leaves the orders as they were, at Awake and at Start.
        GameObject kept = new GameObject("kept", typeof(MeshRenderer));
        kept.GetComponent<Renderer>().sortingOrder = 11;
        kept.SetActive(false);
        // Set while inactive, so Awake on activation and Start on the next frame both see -1.
        kept.AddComponent<SetRendererQueue>().sortingOrder = -1;
        kept.SetActive(true);
        FrameLoop.Step();
        Assert.Equal(30, a.GetComponent<Renderer>().sortingOrder);
        Assert.Equal(11, kept.GetComponent<Renderer>().sortingOrder);
        LuaState s = new LuaState();
        Lua_SetRendererQueue.reg(s.L);
        s["fx"] = root;
        // SetOrder reaches inactive children too, so b moves to 7 as well.
        s.doString("SetRendererQueue.SetOrder(fx, 7)");
        Assert.Equal(7, a.GetComponent<Renderer>().sortingOrder);
        Assert.Equal(7, b.GetComponent<Renderer>().sortingOrder);
    }

    /// <summary>
    /// Each helper is checked through the state it leaves on renderers, materials and transforms.
    /// </summary>
    [Fact]
    public void RendererHelpersSetMaterialsQuadsAndPivots()
    {
        // TRendererMaskGroup under a TPixelMask: each child renderer gets the masked material.
        GameObject pm = UI("pixelMask");
        pm.AddComponent<TPixelMask>();
        pm.SetActive(true);
        GameObject group = new GameObject("group");
        group.transform.SetParent(pm.transform);
        MeshRenderer r = new GameObject("r", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
        r.transform.SetParent(group.transform);
        Texture2D tex = new Texture2D(2, 2);
        r.sharedMaterial = new Material(Shader.Find("Particles/Additive")) { mainTexture = tex };
        group.AddComponent<TRendererMaskGroup>();
        // The group adds a mask item to every child renderer when it is added.
        Assert.NotNull(r.GetComponent<TRendererMaskItem>());
        Assert.True(r.sharedMaterial.IsKeywordEnabled("_MASK"));
        Assert.Same(tex, r.sharedMaterial.mainTexture);

        // TParticleMask: the shared unit quad and mask material, its order, scaled to the rect and again when it is resized.
        GameObject q = UI("quad", null, 40, 30);
        TParticleMask tpm = q.AddComponent<TParticleMask>();
        tpm.renderQueue = 12;
        q.SetActive(true);
        MeshRenderer qr = q.GetComponent<MeshRenderer>();
        Assert.Equal("UI/ParticleMask", qr.sharedMaterial.shader.name);
        Assert.Equal(12, qr.sortingOrder);
        // Two triangles over the four corners of the unit quad.
        Assert.Equal(new[] { 0, 3, 1, 1, 3, 2 }, q.GetComponent<MeshFilter>().mesh.triangles);
        Near(new Vector3(40, 30, 1), q.transform.localScale);
        ((RectTransform)q.transform).sizeDelta = new Vector2(50, 20);
        // Resizing the rect rescales the quad at once, without a frame step.
        Near(new Vector3(50, 20, 1), q.transform.localScale);

        // U3DGray through its binding.
        GameObject g = new GameObject("gray", typeof(MeshRenderer));
        g.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
        U3DGray gray = g.AddComponent<U3DGray>();
        LuaState s = new LuaState();
        Lua_U3DGray.reg(s.L);
        s["g"] = gray;
        s.doString("g:SetGray(true)");
        // The keyword is set on the renderer's own material instance.
        Assert.True(gray.mr.material.IsKeywordEnabled("_GRAY"));
        s.doString("g:SetGray(false)");
        Assert.False(gray.mr.material.IsKeywordEnabled("_GRAY"));

        // MaterialSwitcher swaps the child renderer's material.
        MaterialSwitcher ms = new GameObject("switch").AddComponent<MaterialSwitcher>();
        GameObject child = new GameObject("child", typeof(MeshRenderer));
        child.transform.SetParent(ms.transform);
        ms.mats = new List<Material> { new Material(Shader.Find("A")), new Material(Shader.Find("B")) };
        // SwitchMat returns the chosen material and gives it to the child renderer.
        Assert.Same(ms.mats[1], ms.SwitchMat(1));
        Assert.Same(ms.mats[1], child.GetComponent<Renderer>().sharedMaterial);

        // ParticlePivotAdjust scales the pivot with the object's world scale.
        GameObject p = new GameObject("ps", typeof(ParticleSystemRenderer));
        p.GetComponent<ParticleSystemRenderer>().pivot = new Vector3(0, 1, 0.5f);
        p.transform.localScale = new Vector3(2, 2, 2);
        p.AddComponent<ParticlePivotAdjust>();
        FrameLoop.Step();
        // Each component of the pivot is multiplied by the scale of 2 after a frame.
        Near(new Vector3(0, 2, 1), p.GetComponent<ParticleSystemRenderer>().pivot);
    }

    /// <summary>
    /// The box stretches over a 400 x 300 parent; onChange is attached after activation so the
    /// first layout is not recorded.
    /// </summary>
    [Fact]
    public void DimensionsDispatcherCallsOnChangeOnEachSizeChangeOnly()
    {
        GameObject parent = UI("panel", null, 400, 300);
        RectTransform rt = (RectTransform)UI("box", parent.transform, 0, 0).transform;
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        OnRectTransformDimensionsChangeDispatcher d = rt.gameObject.AddComponent<OnRectTransformDimensionsChangeDispatcher>();
        parent.SetActive(true);
        List<Vector2> sizes = new List<Vector2>();
        d.onChange = () => sizes.Add(rt.rect.size);
        FrameLoop.Run(2);
        // A sizeDelta of 50 widens the stretched box to 450 x 300.
        rt.sizeDelta = new Vector2(50, 0);
        // Moving the box does not change its size, so nothing is recorded.
        rt.anchoredPosition = new Vector2(5, 5);
        FrameLoop.Run(2);
        ((RectTransform)parent.transform).sizeDelta = new Vector2(800, 600);
        // The same sizeDelta again; with the parent at 800 x 600 the box becomes 850 x 600,
        // recorded once.
        rt.sizeDelta = new Vector2(50, 0);
        FrameLoop.Run(2);
        Assert.Equal(new[] { new Vector2(450, 300), new Vector2(850, 600) }, sizes);
    }

    /// <summary>
    /// The copy is made when the holder is enabled, inactive until the delay passes, and destroyed
    /// when the holder is disabled.
    /// </summary>
    [Fact]
    public void EffectReferenceShowsACopyAfterItsDelayOnItsLayerAndDestroysItOnDisable()
    {
        GameObject refer = new GameObject("fx");
        new GameObject("spark").transform.SetParent(refer.transform);
        GameObject holder = new GameObject("holder");
        holder.SetActive(false);
        EffectReference er = holder.AddComponent<EffectReference>();
        er.refer = refer;
        er.delay = 0.1f;
        er.isForceLayer = true;
        er.layerName = "UI";
        int created = 0;
        er.createEvent = () => created++;
        holder.SetActive(true);
        GameObject copy = er._instance;
        Assert.Same(holder.transform, copy.transform.parent);
        Assert.False(copy.activeSelf);
        // Forcing the layer named UI puts the copied child on layer 5.
        Assert.Equal(5, copy.transform.GetChild(0).gameObject.layer);
        // Three frames fall short of the 0.1 s delay; two more reach it.
        FrameLoop.Run(3);
        Assert.False(copy.activeSelf);
        FrameLoop.Run(2);
        Assert.True(copy.activeSelf);
        holder.SetActive(false);
        FrameLoop.Step();
        // The destroyed copy reports false through Unity's null check.
        Assert.False(copy);
        Assert.Null(er._instance);
        // createEvent fired once, when the delayed copy appeared.
        Assert.Equal(1, created);
        // Children hidden while the copy waits for its delay stay hidden when it comes.
        holder.SetActive(true);
        // Called while the new copy is still waiting, so it must stay hidden after the delay.
        er.SetChildrenActive(false);
        FrameLoop.Run(5);
        Assert.False(er._instance.activeSelf);
    }
}
