/*
 * Exercises the animation components by stepping a shared frame loop and asserting positions,
 * colours, texts and callbacks at chosen frame counts, several of them driven from Lua through
 * SLua's main state. The constructor resets FrameLoop and the static AnimationTool pause and speed
 * before every test. The Engine collection makes xUnit run this class without parallelism against
 * the other classes in that collection, since they share that static state. Tween builds a ready
 * tween on a fresh object and plays it, and the Near overloads absorb float error, so most checks
 * come down to a value expected at one point of a 1 s linear curve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// Animations on the frame loop: the step is 1/30 s, and a tween's update shows the time reached
// by the update before, so after n frames a 1 s tween shows t = (n - 1) / 30.
[Collection("Engine")]
public class AnimationTests
{
    /// <summary>
    /// Undoes what an earlier test may have left behind: a paused AnimationTool or a timeScale
    /// other than 1 would stop or speed up every tween here.
    /// </summary>
    public AnimationTests()
    {
        FrameLoop.Reset();
        AnimationTool.isPaused = false;
        AnimationTool.timeScale = 1;
    }

    /// <summary>
    /// Equal after rounding both floats to three decimals, so 0.4996 and 0.5004 pass as 0.5 but
    /// 0.033 does not pass as 0.
    /// </summary>
    static void Near(float expected, float actual) { Assert.Equal(expected, actual, 3); }
    /// <summary>
    /// Vectors match when their distance is under 0.001; on failure the message shows both.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

    /// <summary>
    /// Builds the tween on a new object carrying the with components and gives any Renderer a
    /// material with the test shader, so material tweens have something to write to. It sets a
    /// linear curve so the value fraction equals the time fraction, and lets setup set from and to
    /// before Play(0) starts it.
    /// </summary>
    static T Tween<T>(Action<T> setup, params Type[] with) where T : TTweenAnimation
    {
        GameObject o = new GameObject(typeof(T).Name, with);
        Renderer r = o.GetComponent<Renderer>();
        if (r != null) r.material = new Material(Shader.Find("test"));
        T a = o.AddComponent<T>();
        a.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
        setup(a);
        a.Play(0);
        return a;
    }

    [Fact]
    public void FrameAnimationRepeatsRunsBackwardsAndCallsBack()
    {
        // Four texts with repeatCout 1 are expected to take eight intervals: b shows after 2
        // frames, nothing has finished after 8, and the finish comes on frame 9 with d showing.
        TextAnimation a = new GameObject("f", typeof(RectTransform)).AddComponent<TextAnimation>();
        a.text = a.GetComponent<TText>();
        a.texts = new List<string> { "a", "b", "c", "d" };
        a.repeatCout = 1;
        int intervals = 0, finished = 0;
        a.intervalCallBack = f => intervals++;
        a.finishedCallBack = f => finished++;
        a.Play();
        FrameLoop.Run(2);
        Assert.Equal("b", a.text.text);
        FrameLoop.Run(6);
        Assert.Equal(0, finished);
        FrameLoop.Run(1);
        Assert.Equal(1, finished);
        Assert.Equal(8, intervals);
        Assert.Equal("d", a.text.text);

        // With isClock off the texts are expected to run backwards, and fps 15 on the 30 per
        // second loop keeps each text for two frames; this second run finishes on a after 8
        // frames.
        a.isClock = false;
        a.fps = 15;
        a.Play();
        FrameLoop.Run(4);
        Assert.Equal("b", a.text.text);
        FrameLoop.Run(4);
        Assert.Equal(2, finished);
        Assert.Equal("a", a.text.text);

        ImageAnimation img = new GameObject("i", typeof(RectTransform)).AddComponent<ImageAnimation>();
        img.image = img.GetComponent<Image>();
        Texture2D tex = new Texture2D(8, 8);
        // The asserts below expect the second sprite, a 4 by 4 rectangle with pivot (0, 1), to
        // push its size and pivot onto the image's RectTransform when it is shown.
        img.sprites = new List<Sprite> { Sprite.Create(tex, new Rect(0, 0, 4, 8), new Vector2(0.5f, 0)), Sprite.Create(tex, new Rect(4, 0, 4, 4), new Vector2(0, 1)) };
        img.isLoop = true;
        img.Play();
        FrameLoop.Run(2);
        Assert.Same(img.sprites[1], img.image.sprite);
        Assert.Equal(new Vector2(0, 1), img.image.rectTransform.pivot);
        Assert.Equal(new Vector2(4, 4), img.image.rectTransform.sizeDelta);
        // isLoop wraps after the last sprite, so frame 3 is back on the first one.
        FrameLoop.Run(1);
        Assert.Same(img.sprites[0], img.image.sprite);
    }

    [Fact]
    public void TypewriterTypesTagsWholeALoneLessThanAsTextAndFinishesFromLua()
    {
        TypewriterEffect tw = new GameObject("tw", typeof(RectTransform), typeof(TText)).AddComponent<TypewriterEffect>();
        SLuaEntry.instance.BeginLua();
        LuaState lua = LuaState.main;
        lua["tw"] = tw;
        // At 10 characters a second the 30 per second loop adds one character every 3 frames. Tags
        // are not counted and are kept whole, closed around the typed part, so one visible
        // character after 2 frames gives <b>a</b>.
        lua.doString(@"
            tw.charsPerSecond = 10; tw:SetFullText('<b>ab</b><i>cd</i>e')
            tw.onFinish = function() finished = (finished or 0) + 1 end");
        FrameLoop.Run(2);
        Assert.Equal("<b>a</b>", tw.mLabel.text);
        FrameLoop.Run(7);
        Assert.Equal("<b>ab</b><i>c</i>", tw.mLabel.text);
        // Finish from Lua calls onFinish at once, before any further frame runs, and the full text
        // is in place two frames later.
        lua.doString("tw:Finish()");
        Assert.Equal(1, Convert.ToInt32(lua["finished"]));
        FrameLoop.Run(2);
        Assert.Equal("<b>ab</b><i>cd</i>e", tw.mLabel.text);
        Assert.False(tw.isActive);
        Assert.Equal(1, Convert.ToInt32(lua["finished"])); // the fast end sends no second onFinish
        // A lone < is no tag, so it is typed as a character like any other.
        tw.SetFullText("1 < 2 is true");
        tw.ResetToBeginning();
        FrameLoop.Run(10);
        tw.ResetToBeginning(); // mid-run: the old run finishes, and the new one types at 10 a second again
        Assert.Equal(2, Convert.ToInt32(lua["finished"]));
        FrameLoop.Run(10);
        // 10 frames of the new run is a third of a second, about 3 characters; a count under 6
        // shows the reset started over instead of continuing the old run.
        Assert.True(tw.mLabel.text.Length < 6, tw.mLabel.text);
        // 13 characters need 1.3 s, or 39 frames, so the 50 frames of the second run are enough to
        // finish it and fire the third onFinish.
        FrameLoop.Run(40);
        Assert.Equal("1 < 2 is true", tw.mLabel.text);
        Assert.Equal(3, Convert.ToInt32(lua["finished"]));
    }

    [Fact]
    public void EachTweenMovesItsValueFromFromToTo()
    {
        ScaleAnimation scale = Tween<ScaleAnimation>(a => { a.from = Vector3.zero; a.to = Vector3.one * 2; });
        RotateAnimation rotate = Tween<RotateAnimation>(a => a.to = new Vector3(0, 0, 90));
        LineAnimation line = Tween<LineAnimation>(a => { a.from = new Vector3(0, 0, 7); a.to = new Vector3(10, 20, 9); });
        // isLockAxes (1, 0, 0) holds x, so only y moves and the anchored position is (0, 10)
        // rather than (5, 10).
        RTLineAnimation rtLine = Tween<RTLineAnimation>(a => { a.isLockAxes = new Vector3(1, 0, 0); a.to = new Vector3(10, 20, 0); }, typeof(RectTransform));
        FantasyLineAnimation arc = Tween<FantasyLineAnimation>(a =>
        {
            a.to = new Vector3(10, 0, 0);
            a.fantasyCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        });
        FantasyLineAnimation lockedArc = Tween<FantasyLineAnimation>(a =>
        {
            a.to = new Vector3(10, 0, 0);
            a.isLockAxes = new Vector3(0, 1, 1);
            a.fantasyCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        });
        BezierLineAnimation bezier = Tween<BezierLineAnimation>(a => { a.cross = new Vector3(10, 10, 0); a.to = new Vector3(20, 0, 0); });
        MatColorAnimation matColor = Tween<MatColorAnimation>(a => { a.from = Color.black; a.to = Color.white; }, typeof(Renderer));
        MatUVAnimation uv = Tween<MatUVAnimation>(a => a.uSpeed = 2, typeof(Renderer));
        ShaderAnimation shaderFade = Tween<ShaderAnimation>(a => a.toC = Color.red, typeof(Renderer));
        ColorAnimation color = Tween<ColorAnimation>(a => { a.from = Color.black; a.to = Color.white; }, typeof(RectTransform), typeof(Image));
        // 16 frames put every 1 s linear tween at t = 15/30 = 0.5, so each value below is halfway
        // from from to to, with unset from values expected to be zero.
        FrameLoop.Run(16);

        Near(Vector3.one, scale.transform.localScale);
        Near(new Vector3(0, 0, 45), rotate.transform.localEulerAngles);
        Near(new Vector3(5, 10, 0), line.transform.localPosition);
        Assert.Equal(new Vector2(0, 10), ((RectTransform)rtLine.transform).anchoredPosition);
        // The fantasy curve peaks at 1 at t = 0.5, where the test expects the arc at y = 10 while
        // x is halfway.
        Near(new Vector3(5, 10, 0), arc.transform.localPosition);
        // Locking y and z flattens the arc onto the x axis, leaving (5, 0, 0).
        Near(new Vector3(5, 0, 0), lockedArc.transform.localPosition);
        // A quadratic Bezier from the origin through (10, 10) to (20, 0) at t = 0.5 gives 0.25 *
        // (0, 0) + 0.5 * (10, 10) + 0.25 * (20, 0) = (10, 5).
        Near(new Vector3(10, 5, 0), bezier.transform.localPosition);
        Near(0.5f, matColor.GetComponent<Renderer>().material.color.g);
        // uSpeed 2 over half a second moves the texture offset by 2 * 0.5 = 1.
        Near(1f, uv.render.material.GetTextureOffset("_MainTex").x);
        Near(0.5f, shaderFade.mat.GetColor("_Fade").a);
        Near(0.5f, color.GetComponent<Image>().color.g);
    }

    [Fact]
    public void TweenDelayPingPongLoopStartValueAndReset()
    {
        AlphaAnimation a = Tween<AlphaAnimation>(t => { t.delay = 0.5f; t.tweenType = TTweenAnimation.TweenPlayType.PingPong; });
        CanvasGroup group = a.GetComponent<CanvasGroup>();
        Assert.Equal(1f, group.alpha);
        FrameLoop.Run(16);
        // The alpha holds its start value 1 before playing and through the 0.5 s delay of 15
        // frames.
        Assert.Equal(1f, group.alpha);
        FrameLoop.Run(15);
        // 15 frames after the delay the 1 s fade is halfway, at 0.5.
        Near(0.5f, group.alpha);
        FrameLoop.Run(16);
        Near(0f, group.alpha);
        FrameLoop.Run(30);
        Near(0.5f, group.alpha);
        bool done = false;
        a.finishedCallBack = t => done = true;
        // A finishedCallBack set late still catches the end of the ping-pong, which leaves the
        // alpha back at 1.
        FrameLoop.Run(17);
        Assert.True(done);
        Assert.Equal(1f, group.alpha);

        AlphaAnimation loop = Tween<AlphaAnimation>(t => t.isLoop = true);
        AlphaAnimation late = Tween<AlphaAnimation>(t => t.delay = 0.5f);
        // 46 frames reach 45/30 = 1.5 s; the loop wraps that to 0.5 s, giving alpha 1 - 0.5 = 0.5.
        FrameLoop.Run(46);
        Near(0.5f, loop.GetComponent<CanvasGroup>().alpha);
        AnimationTool.isPaused = true;
        // While paused, the frames pass without moving the tween.
        FrameLoop.Run(5);
        Near(0.5f, loop.GetComponent<CanvasGroup>().alpha);
        AnimationTool.isPaused = false;
        AnimationTool.timeScale = 3;
        FrameLoop.Run(2);
        Near(11f / 30, loop.GetComponent<CanvasGroup>().alpha); // held at 16/30, then 0.1 s a frame: 19/30
        TListItem row = new GameObject("row").AddComponent<TListItem>();
        row.startAnimations = new TTweenAnimation[] { loop, late };
        // ResetAnim on the row puts each listed tween back at its start, alpha 1, within three
        // frames.
        row.ResetAnim();
        FrameLoop.Run(3);
        Assert.Equal(1f, loop.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1f, late.GetComponent<CanvasGroup>().alpha);

        // startValue 0.25 is taken as the point on the 1 s tween to start from, so re-enabling
        // shows 1 - 0.25 = 0.75 at once, before any frame runs.
        loop.startValue = 0.25f;
        loop.gameObject.SetActive(false);
        loop.gameObject.SetActive(true);
        Near(0.75f, loop.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void ShakeFromLuaStaysWithinRangeAndStopsAtRest()
    {
        SLuaEntry.instance.BeginLua();
        ShakeAnimation s = new GameObject("s").AddComponent<ShakeAnimation>();
        s.transform.localPosition = new Vector3(1, 2, 3);
        LuaState.main["shake"] = s;
        LuaState.main.doString("shake.shakeRange = 0.5; shake.isAutoPlay = true; shake:Play()");
        // Reading isAutoPlay back through Lua confirms that the fields set from Lua landed on the
        // C# component.
        Assert.Equal(true, LuaState.main.doString("return shake.isAutoPlay"));
        // HashSet relies on Vector3.Equals, an exact comparison, so ten entries mean ten offsets
        // that differ in at least one component.
        HashSet<Vector3> seen = new HashSet<Vector3>();
        for (int i = 0; i < 10; i++)
        {
            FrameLoop.Step();
            Vector3 d = s.transform.localPosition - new Vector3(1, 2, 3);
            // Each offset stays within shakeRange in x and y, and z is never shaken.
            Assert.True(Mathf.Abs(d.x) <= 0.5f && Mathf.Abs(d.y) <= 0.5f && d.z == 0, d.ToString());
            seen.Add(d);
        }
        Assert.Equal(10, seen.Count);
        LuaState.main.doString("shake:Stop()");
        FrameLoop.Run(2);
        // Two frames after Stop the exact start position is back, not just a near one.
        Assert.Equal(new Vector3(1, 2, 3), s.transform.localPosition);
    }

    /// <summary>
    /// An empty component whose only use is to host the coroutine.
    /// </summary>
    class Host : MonoBehaviour { }

    static IEnumerator WaitThen(float time, Action then)
    {
        yield return AnimationTool.Wait(time);
        then();
    }

    [Fact]
    public void AnimationToolHidesShowsScalesAndWaits()
    {
        GameObject o = new GameObject("panel");
        // A 0.5 s hide is 15 frames: after 8 the object is partly faded and still active, and by
        // 20 it is deactivated.
        AnimationTool.HideObjectWithAlpha(o, 0.5f);
        FrameLoop.Run(8);
        float alpha = o.GetComponent<CanvasGroup>().alpha;
        Assert.True(alpha > 0 && alpha < 1 && o.activeSelf);
        FrameLoop.Run(12);
        Assert.False(o.activeSelf);
        // Reactivating shows the alpha back at 1, so the hide does not leave the object
        // transparent.
        o.SetActive(true);
        Assert.Equal(1f, o.GetComponent<CanvasGroup>().alpha);

        AnimationTool.ShowObjectWithAlpha(o, 0.5f);
        // The show sets the alpha to 0 at once, before any frame runs.
        Assert.Equal(0f, o.GetComponent<CanvasGroup>().alpha);
        FrameLoop.Run(20);
        Assert.Equal(1f, o.GetComponent<CanvasGroup>().alpha);

        AnimationTool.Scale(o, 0.5f, 2f);
        FrameLoop.Run(20);
        // Scaling to 2 changes x and y only; z stays 1.
        Assert.Equal(new Vector3(2, 2, 1), o.transform.localScale);

        bool waited = false;
        new GameObject("w").AddComponent<Host>().StartCoroutine(WaitThen(0.5f, () => waited = true));
        // Given the one-frame lag, 15 frames reach only 14/30 s, short of the 0.5 s wait, while 18
        // frames pass it.
        FrameLoop.Run(15);
        Assert.False(waited);
        FrameLoop.Run(3);
        Assert.True(waited);
    }

    [Fact]
    public void AnimGroupPlaysAndRevertsItsAnimationsTogether()
    {
        GameObject o = new GameObject("g");
        AnimGroup g = o.AddComponent<AnimGroup>();
        ScaleAnimation scale = o.AddComponent<ScaleAnimation>();
        AlphaAnimation alpha = o.AddComponent<AlphaAnimation>();
        g.anims = new TTweenAnimation[] { scale, alpha };
        foreach (TTweenAnimation a in g.anims) a.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
        g.Play();
        FrameLoop.Run(16);
        // With the defaults these asserts imply, scale runs from 0.5 to 1 and alpha from 1 to 0,
        // so both are halfway after 16 frames; the next 16 reach the end.
        Near(0.75f * Vector3.one, scale.transform.localScale);
        Near(0.5f, o.GetComponent<CanvasGroup>().alpha);
        FrameLoop.Run(16);
        // Revert runs both back over the same second: the midpoint comes again after 16 frames,
        // and the start values, scale 0.5 and alpha 1, after 32.
        g.Revert();
        FrameLoop.Run(16);
        Near(0.75f * Vector3.one, scale.transform.localScale);
        Near(0.5f, o.GetComponent<CanvasGroup>().alpha);
        FrameLoop.Run(16);
        Near(0.5f * Vector3.one, scale.transform.localScale);
        Assert.Equal(1f, o.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void PopupAnimScalesAndFadesItsPanelIn()
    {
        GameObject o = new GameObject("popup");
        // Adding PopupAnim is enough to start it; no Play is called.
        o.AddComponent<PopupAnim>();
        FrameLoop.Run(5);
        float alpha = o.GetComponent<CanvasGroup>().alpha;
        Assert.True(alpha > 0 && alpha < 1);
        Assert.True(o.transform.localScale.x > 0.5f && o.transform.localScale.x < 1.1f);
        FrameLoop.Run(10);
        // 15 frames, half a second, bring it fully in.
        Assert.Equal(1f, o.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(Vector3.one, o.transform.localScale);
        o.SetActive(false);
        o.SetActive(true); // isAutoPlay: shown again, it plays again
        FrameLoop.Run(5);
        Assert.InRange(o.GetComponent<CanvasGroup>().alpha, 0.1f, 0.9f);
    }

    [Fact]
    public void LuaPlaysAndStopsShaderColorAndValueTweens()
    {
        SLuaEntry.instance.BeginLua();
        LuaState lua = LuaState.main;
        ShaderAnimation shader = new GameObject("m", typeof(Renderer)).AddComponent<ShaderAnimation>();
        shader.GetComponent<Renderer>().material = new Material(Shader.Find("test"));
        ColorAnimation color = new GameObject("c", typeof(RectTransform), typeof(Image)).AddComponent<ColorAnimation>();
        lua["shader"] = shader;
        lua["color"] = color;
        // Awake is called from Lua so the component finds its material before playing, as the next
        // assert checks. The global get_tweenhelper_fn returns a function that stores each value
        // in the Lua global named by the command and the component in target.
        lua.doString(@"
            shader:Awake(); shader.animationType = 3; shader.shaderName = '_Cut'; shader.toF = 8
            function get_tweenhelper_fn(cmd) return function(c, v) _G[cmd] = v; target = c end end");
        Assert.Same(shader.GetComponent<Renderer>().material, shader.mat);
        // The ValueAnimation is expected to route its value through get_tweenhelper_fn('got'), so
        // halfway to 10 Lua holds got = 5 and target = shader.
        ValueAnimation value = Tween<ValueAnimation>(a => { a.luaCmd = "got"; a.component = shader; a.to = 10; });
        shader.animationCurve = color.animationCurve = AnimationCurve.Linear(0, 0, 1, 1);
        // color.from is given as a Lua table with r, g, b and a fields, and is expected to arrive
        // as a Color.
        lua.doString("shader:Play(0); color.from = {r = 0, g = 0, b = 0, a = 1}; color:Play(0)");
        FrameLoop.Run(16);
        // Halfway from 0 to toF 8 gives 4 on the _Cut float.
        Near(4f, shader.mat.GetFloat("_Cut"));
        Near(0.5f, color.GetComponent<Image>().color.g);
        Near(5f, Convert.ToSingle(lua["got"]));
        Assert.Same(shader, lua["target"]);
        lua.doString("shader:Stop(); color:Stop()"); // back at the start, and held there
        FrameLoop.Run(5);
        Near(0f, shader.mat.GetFloat("_Cut"));
        Near(0f, color.GetComponent<Image>().color.g);
        Assert.Equal(false, lua.doString("return color.isAutoPlay")); // through TTweenAnimation and FrameAnimation to TrunkAnimation
    }

    [Fact]
    public void GestureSwipeFromTheLeftEdgeDragsAndFinishesBack()
    {
        RectTransform back = (RectTransform)new GameObject("back", typeof(RectTransform)).transform;
        GestureRecognizer g = new GameObject("view", typeof(RectTransform)).AddComponent<GestureRecognizer>();
        RectTransform rt = (RectTransform)g.transform;
        g.backRt = back;
        bool gone = false;
        g.ViewDisappear = () => gone = true;
        FrameLoop.Step();
        // A press at x = 300 is away from the left edge, so the drag after it leaves the view
        // where it was.
        g.OnPointerDown(new PointerEventData { position = new Vector2(300, 500) });
        g.OnDrag(new PointerEventData { delta = new Vector2(450, 0) });
        Assert.Equal(0, rt.anchoredPosition.x);
        // A press at x = 10 counts as an edge swipe: the view follows the drag by 450, and the
        // back view sits at -75.
        g.OnPointerDown(new PointerEventData { position = new Vector2(10, 500) });
        g.OnDrag(new PointerEventData { delta = new Vector2(450, 0) });
        Assert.Equal(450, rt.anchoredPosition.x);
        Assert.Equal(-75, back.anchoredPosition.x);
        // After release the view is expected to keep moving to 750 over a few frames;
        // ViewDisappear fires only once it arrives, with the back view at 0.
        g.OnPointerUp(new PointerEventData());
        FrameLoop.Run(2);
        Assert.True(rt.anchoredPosition.x > 450 && rt.anchoredPosition.x < 750 && !gone);
        FrameLoop.Run(3);
        Assert.True(gone);
        Assert.Equal(750, rt.anchoredPosition.x);
        Assert.Equal(0, back.anchoredPosition.x);
    }

    [Fact]
    public void OneYuanAnimScrollsFastThenSlowAndStopsWhereTold()
    {
        GameObject o = new GameObject("reel");
        // Fifteen children make up the reel; child 7 is the one followed through the run.
        for (int i = 0; i < 15; i++) new GameObject("n" + i, typeof(RectTransform)).transform.SetParent(o.transform);
        OneYuanAnim reel = o.AddComponent<OneYuanAnim>();
        bool stopped = false;
        reel.Init(() => stopped = true);
        RectTransform sixty = (RectTransform)o.transform.GetChild(7);
        reel.StartAnim();
        FrameLoop.Run(2);
        Assert.Equal(-440, sixty.anchoredPosition.y);
        reel.StartAnimFast();
        FrameLoop.Run(13);
        Assert.Equal(-60, sixty.anchoredPosition.y); // wrapped at -920 to -20: the reel keeps its 60 spacing
        Assert.Equal(-120, ((RectTransform)o.transform.GetChild(8)).anchoredPosition.y);
        reel.Slow();
        // Slow play stops only after 3 s of wall clock (OneYuanAnim.GetTimestamp).
        for (int i = 0; i < 3000 && !stopped; i++)
        {
            // Up to 3000 steps with 2 ms sleeps give at least 6 s of wall clock, enough for the 3
            // s stop.
            FrameLoop.Step();
            System.Threading.Thread.Sleep(2);
        }
        Assert.True(stopped);
        FrameLoop.Run(3);
        // Once stopped, child 7 is expected to rest at -420.
        Assert.Equal(-420, sixty.anchoredPosition.y);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void AnimLayoutGroupsGrowNewChildrenAndSlideMovedOnes(int axis)
    {
        GameObject g = new GameObject("g", typeof(RectTransform));
        if (axis == 0) g.AddComponent<AnimHorizontalLayoutGroup>(); else g.AddComponent<AnimVerticalLayoutGroup>();
        // Horizontal groups lay children out along +x and vertical ones along -y, so dir flips the
        // sign of every expected position.
        float dir = axis == 0 ? 1 : -1;
        Func<RectTransform> child = () =>
        {
            RectTransform rt = (RectTransform)new GameObject("c", typeof(RectTransform)).transform;
            rt.SetParent(g.transform);
            return rt;
        };
        RectTransform a = child(), b = child();
        FrameLoop.Step();
        // Children sit 100 apart, so with b second at 150, a is at 50.
        Assert.Equal(dir * 150, b.anchoredPosition[axis]);
        Assert.Equal(Vector3.one, a.localScale);
        RectTransform c = child();
        c.SetAsFirstSibling();
        // Right after the insert, the new first child is at scale 0 and the others have not moved
        // yet.
        FrameLoop.Step();
        Assert.Equal(Vector3.zero, c.localScale);
        Assert.Equal(dir * 150, b.anchoredPosition[axis]);
        // Three frames later everything is halfway: c at scale 0.5, a at 100 on its way from 50 to
        // 150, and b at 200 on its way from 150 to 250.
        FrameLoop.Run(3);
        Near(0.5f * Vector3.one, c.localScale);
        Near(dir * 100, a.anchoredPosition[axis]);
        Near(dir * 200, b.anchoredPosition[axis]);
        // Three more frames finish both the slide and the growth.
        FrameLoop.Run(3);
        Assert.Equal(Vector3.one, c.localScale);
        Assert.Equal(dir * 250, b.anchoredPosition[axis]);
    }

    [Fact]
    public void SliderComponentAnimatesItsBarThroughALevelToTheValue()
    {
        SliderComponent bar = new GameObject("bar").AddComponent<SliderComponent>();
        bar.slider = new GameObject("s", typeof(RectTransform)).AddComponent<Slider>();
        bar.progressText = new GameObject("t", typeof(RectTransform)).AddComponent<Text>();
        int levels = 0;
        // The bar is expected to pass its top once: 50 after 5 frames, the level callback and a
        // reset to 0 by frame 10, then back up to 50 six frames later.
        bar.LevelUpAnim(50, 0, 100, 1, () => levels++);
        FrameLoop.Run(5);
        Assert.Equal(50, bar.slider.value, 3);
        Assert.Equal("50%", bar.progressText.text);
        FrameLoop.Run(5);
        Assert.Equal(1, levels);
        Assert.Equal(0, bar.slider.value);
        FrameLoop.Run(6);
        Assert.Equal(50, bar.slider.value);
        Assert.Equal("50%", bar.progressText.text);
    }
}
