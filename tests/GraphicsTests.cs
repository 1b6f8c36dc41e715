/*
 * Drives the UI graphic components through the frame loop and checks the meshes, materials and
 * raycasts they produce: TText's effects and layouts, the SDF font path, rich-text emoji images,
 * link clicks, the image variants and their shader textures, a pixel mask, hit shapes, swipes, the
 * road ribbon and the puzzle fill. For each fact, xUnit builds a new instance, whose constructor
 * resets the frame loop and makes a fresh canvas at the origin. Add hangs sized RectTransform
 * children under that canvas. Mesh steps one frame before reading the renderer's vertices, so a
 * change a fact makes only shows in the mesh after that step.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SLua;
using UIComponent;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The graphics family on the frame loop: components under a canvas, their meshes and materials read after the frame's canvas update.
[Collection("Engine")]
public class GraphicsTests : System.IDisposable
{
    /// <summary>
    /// Default parent for Add. A new canvas is made for every fact, so no fact sees another's
    /// objects.
    /// </summary>
    readonly Transform canvas;

    public GraphicsTests()
    {
        FrameLoop.Reset();
        canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
    }

    public void Dispose() { FrameLoop.Reset(); }

    // A w x h UI object centred on its parent (the canvas at the origin, so local and screen points agree).
    T Add<T>(float w, float h, Transform parent = null, bool active = true) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name, typeof(RectTransform));
        go.transform.SetParent(parent ?? canvas, false);
        ((RectTransform)go.transform).sizeDelta = new Vector2(w, h);
        // The active state is set before the component is added, so a caller that passes false can
        // configure the component before it first wakes.
        go.SetActive(active);
        return go.AddComponent<T>();
    }

    T Label<T>(string text, float w, float h) where T : Text
    {
        T t = Add<T>(w, h);
        t.font = new Font("stand-in");
        t.fontSize = 20;
        t.text = text;
        return t;
    }

    /// <summary>
    /// Steps one frame first, so a fact always reads the mesh rebuilt after its latest change.
    /// </summary>
    static List<UIVertex> Mesh(Graphic g) { FrameLoop.Step(); return g.canvasRenderer.vertices; }
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }
    /// <summary>
    /// Reaches non-public fields by name, as with selfMask below. It fails if the field does not
    /// exist.
    /// </summary>
    static void Set(object o, string field, object value) { o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value); }

    static Sprite MakeSprite(Texture2D alpha)
    {
        // An 8×8 sprite with its pivot at (4,4), carrying the given alpha split texture. A null
        // alpha is allowed, as the puzzle fact uses.
        Sprite s = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(4, 4));
        s.associatedAlphaSplitTexture = alpha;
        return s;
    }

    [Fact]
    public void TText_OutlineShadowAndGradientWorkOnTheGlyphQuads()
    {
        TText t = Label<TText>("ab", 200, 20);
        // Two glyphs at six vertices each, two triangles per quad.
        Assert.Equal(12, Mesh(t).Count);
        t.isOutLine = true;
        t.isShadow = true;
        t.colorType = TTextColorType.Gradient;
        t.gradientTopColor = Color.red;
        t.gradientBottomColor = Color.blue;
        t.SetVerticesDirty();
        List<UIVertex> m = Mesh(t);
        // 120 = 12 glyph vertices × 5 (four outline copies plus the text) × 2, because the shadow
        // repeats that whole set first.
        Assert.Equal(12 * 5 * 2, m.Count);
        Assert.Equal((Color32)Color.black, m[0].color);
        // The shadow half comes first, black and offset by (1,-1) from the matching vertex of the
        // second half.
        Near(m[60].position + new Vector3(1, -1), m[0].position);
        Assert.Equal((Color32)t.outLineColor, m[60].color);
        // The plain glyph quads come last, from 108. The gradient's top colour is on a quad's
        // first vertex and its bottom colour on the third.
        Assert.Equal((Color32)Color.red, m[108].color);
        Assert.Equal((Color32)Color.blue, m[110].color);
    }

    [Fact]
    public void TText_UnderlineAndStrikeLinesRunUnderEachRowAndTheGradientBlendsEachRow()
    {
        TText t = Label<TText>("abcdefgh", 40, 40);
        t.isUnderLine = true;
        t.isStrickLine = true;
        t.strickLineColor = Color.green;
        t.colorType = TTextColorType.Gradient;
        t.gradientTopColor = Color.red;
        t.gradientBottomColor = Color.blue;
        List<UIVertex> m = Mesh(t);
        // Eight glyphs fill two rows of four in the 40-wide rect: 48 vertices, then one underline
        // quad per row (12) and one strike quad per row (12).
        Assert.Equal(48 + 12 + 12, m.Count);
        Near(new Vector3(-20, -1), m[48].position);
        Near(new Vector3(20, 0), m[53].position);
        // Each row's underline sits just below that row's baseline: 0 for the first row and -20
        // for the second, with rows 20 high.
        Near(new Vector3(-20, -21), m[54].position);
        Near(new Vector3(-20, 11), m[60].position);
        Assert.Equal((Color32)Color.green, m[60].color);
        Assert.Equal((Color32)Color.blue, m[2].color);
        // Vertex 24 starts the second row and is red again, so the gradient restarts on each row
        // rather than spanning the whole block.
        Assert.Equal((Color32)Color.red, m[24].color);
        // The underline takes the gradient's bottom colour, while the strike line takes
        // strickLineColor.
        Assert.Equal((Color32)Color.blue, m[48].color);
    }

    [Fact]
    public void TText_RevertPutsTheGlyphsInColumnsInsideTheRect()
    {
        TText t = Label<TText>("abcdef", 10, 40);
        t.verticalOverflow = VerticalWrapMode.Overflow;
        t.isRevert = true;
        t.xGap = 10;
        List<UIVertex> m = Mesh(t);
        Assert.Equal(-20f, m.Min(v => v.position.y));
        // Columns hold two 20-high glyphs in the 40-high rect and run right to left: the third
        // glyph starts the second column at x -15, and the fifth starts the third at -25.
        Near(new Vector3(-15, 20), m[12].position);
        Near(new Vector3(-25, 20), m[24].position);
    }

    [Fact]
    public void TText_TailCutEndsAnOverlongLineWithDots()
    {
        TText t = Label<TText>("abcdefghijklmnop", 100, 20);
        t.horizontalOverflow = HorizontalWrapMode.Overflow;
        t.isTailCut = true;
        t.isUnderLine = true;
        List<UIVertex> m = Mesh(t);
        // Seven glyphs fit the 100 width before the three dots. A single underline quad follows.
        Assert.Equal(7 * 6 + 3 * 6 + 6, m.Count);
        Assert.Equal(50f, m.Max(v => v.position.x));
        // In the six-vertex stream the first and last vertex of a quad coincide, so the dots'
        // first quad starts at vertex 42.
        Assert.Equal(m[42].position, m[47].position);
        Near(new Vector3(-50, -11), m[60].position);
        // The underline spans the full rect width, from -50 to 50.
        Near(new Vector3(50, -10), m[65].position);
    }

    [Fact]
    public void TText_WrapTailCutEndsTheLastShownRowWithDotsInsideTheRect()
    {
        TText t = Label<TText>("abcdefghijkl", 40, 40);
        t.isWrapTailCut = true;
        List<UIVertex> m = Mesh(t);
        // Four glyph quads plus three dot quads. The dots start at vertex 24 and sit on the bottom
        // row, ending at y -20, without passing x 20.
        Assert.Equal(4 * 6 + 3 * 6, m.Count);
        Assert.Equal(m[24].position, m[29].position);
        Assert.True(m.Max(v => v.position.x) <= 20f);
        Assert.Equal(-20f, m.Skip(24).Min(v => v.position.y));
    }

    [Fact]
    public void TText_TweenIntCountsOverItsDuration()
    {
        TText t = Label<TText>("", 100, 20);
        t.TweenIntWithFormat("x{0}", 0, 100, 1f);
        FrameLoop.Run(16);
        // Sixteen frames bring the tween half-way through its one second, so the text reads x50.
        // Thirty more pass the end and it settles on x100.
        Assert.Equal("x50", t.text);
        FrameLoop.Run(30);
        Assert.Equal("x100", t.text);
        // A zero duration sets the final text at once, with no frame stepped.
        t.TweenInt(0, 7, 0f);
        Assert.Equal("7", t.text);
    }

    [Fact]
    public void TText_GreyModeSwitchesTheMaterial()
    {
        TText t = Label<TText>("a", 100, 20);
        Mesh(t);
        Assert.Same(TEffectUtils.DefaultGraphicMaterial, t.canvasRenderer.material);
        t.ChangeGray(1);
        Mesh(t);
        Assert.True(t.canvasRenderer.material.IsKeywordEnabled("_GRAY"));
        t.ChangeGray(0);
        Mesh(t);
        Assert.False(t.canvasRenderer.material.IsKeywordEnabled("_GRAY"));
    }

    [Fact]
    public void LuaTText_BindingSetsAndReadsOptionsAndLanguageKeyTakesTextFromGetValueFunc()
    {
        TText t = Label<TText>("", 200, 20);
        LuaState lua = new LuaState();
        Lua_TText.reg(lua.L);
        lua["t"] = t;
        lua.doString(@"TText.getValueFunc = function(k) return 'T:' .. k end
            t.isUseMultiLanguage = true; t.languageKey = 'hi'
            t.isOutLine = true; t.outLineColor = {r = 1, g = 0, b = 0, a = 1}; t.colorType = 1");
        // getValueFunc is static on TText, so the finally clears it to keep it from reaching later
        // facts.
        try
        {
            // 120 = four glyphs of "T:hi" × 6 vertices × 5 for the outline. The language key
            // therefore replaced the text with getValueFunc('hi') before the mesh was built.
            Assert.Equal(4 * 6 * 5, Mesh(t).Count);
            Assert.Equal("T:hi", lua.doString("return t.text"));
            // The Lua number 1 becomes the enum's Gradient value, and the table becomes a Color.
            Assert.Equal(TTextColorType.Gradient, t.colorType);
            Assert.Equal(Color.red, t.outLineColor);
            Assert.Equal(true, lua.doString("return t.outLineColor.r == 1 and t.isOutLine"));
            lua.doString("t.text = 'abc'; t:ChangeGray(1)");
            Assert.Equal("abc", t.text);
            Assert.True(t.material.IsKeywordEnabled("_GRAY"));
        }
        finally { TText.getValueFunc = null; }
    }

    [Fact]
    public void TTextStyleManager_AppliesStylesAndColoursByIdAndLogsUnknownIds()
    {
        TTextStyleManager mgr = new GameObject("styles").AddComponent<TTextStyleManager>();
        TTextStyle style = Add<TTextStyle>(100, 20);
        style.fontSize = 30;
        style.isOutLine = true;
        TTextStyleColor colour = Add<TTextStyleColor>(100, 20);
        colour.colorType = TTextColorType.Gradient;
        colour.gradientTopColor = Color.cyan;
        mgr.styles = new List<TTextStyle> { null, style };
        mgr.colors = new List<TTextStyleColor> { null, colour };
        TText t = Label<TText>("a", 100, 20);
        TTextStyleManager.SetStyle(1, t);
        TTextStyleManager.SetColor(1, t);
        Assert.Equal(30, t.fontSize);
        Assert.True(t.isOutLine);
        // SetStyle also records the style id on the label.
        Assert.Equal(1, t.fontStyleID);
        Assert.Equal(TTextColorType.Gradient, t.colorType);
        Assert.Equal(Color.cyan, t.gradientTopColor);
        List<string> errors = new List<string>();
        Application.LogCallback log = (msg, st, type) => { if (type == LogType.Error) errors.Add(msg); };
        Application.logMessageReceived += log;
        TTextStyleManager.SetColor(5, t);
        Application.logMessageReceived -= log;
        // An id with no colour entry logs exactly that one error and nothing more.
        Assert.Equal(new[] { "没有这个Color Style 5了，请修改代码重新设置。" }, errors);
    }

    static SDFFont MakeSdfFont(string chars = "ab2?")
    {
        SDFFont f = ScriptableObject.CreateInstance<SDFFont>();
        f.pointSize = 40;
        f.lineHeight = 40;
        f.texture = new Texture2D(8, 8);
        // Every glyph is 40 high with an advance of 20 at point size 40, so at font size 20 each
        // one advances 10 and each line is 20 high.
        f.charInfos = chars.Select(c => new SDFCharInfo { id = c, uv = new Rect(0, 0, 0.1f, 0.1f), vert = new Rect(0, -40, 20, 40), advance = 20 }).ToArray();
        return f;
    }

    [Fact]
    public void SDFFont_MeasuresAndLaysOutWithColourTagsAndWrapping()
    {
        SDFFont f = MakeSdfFont();
        // Spaces pass the check even though the font has no space glyph. "abc" fails because 'c'
        // is missing.
        Assert.True(f.CheckCouldSDF("ab ba"));
        Assert.False(f.CheckCouldSDF("abc"));
        SDFGenerateInfo info = new SDFGenerateInfo { fontSize = 20, rect = new Rect(-25, -50, 50, 100), hWrap = true, lineSpace = 1, top = Color.white, bottom = Color.white };
        // The font has no space glyph: spaces are measured once, by their fixed width.
        Assert.Equal(new Vector2(55, 20), f.GetPreferredSize("ab ab", info));
        // Each width here is the glyph run plus 5: "a" alone gives 15, and "ab ab" gives 40 + 10 +
        // 5. An empty colour pair adds nothing.
        Assert.Equal(new Vector2(15, 20), f.GetPreferredSize("<color=></color>a", info));
        // Six glyphs of 10 overflow the 50-wide rect, so the text wraps to a second row of 20.
        Assert.Equal(new Vector2(55, 40), f.GetPreferredSize("ababab", info));
        Assert.Equal(new Vector2(45, 40), f.GetPreferredSize("abab\na", info));
        // A tag pair inside a pair that is not a colour stays as text, 16 glyphs on one line.
        info.hWrap = false;
        Assert.Equal(new Vector2(165, 20), MakeSdfFont("<>/ab").GetPreferredSize("<a><b>ab</b></a>", info));
        info.hWrap = true;
        VertexHelper vh = new VertexHelper();
        float pw = 0, ph = 0;
        f.Generate(vh, "<color=red>ab</color> aba", info, ref pw, ref ph);
        List<UIVertex> m = new List<UIVertex>();
        vh.GetUIVertexStream(m);
        // Six quads, one per character of "ab aba", including the space.
        Assert.Equal(6 * 6, m.Count);
        Assert.All(m.Take(12), v => Assert.Equal((Color32)Color.red, v.color));
        Assert.Equal((Color32)Color.white, m[18].color);
        // The final 'a' wrapped to the left edge (-25) of the second row, which spans y 10 to 30
        // below the first row's 30 to 50.
        Assert.Equal(new Rect(-25, 10, 10, 20), TEffectUtils.GetRect(m.Skip(30).ToList()));
        Assert.Equal(40f, ph);
    }

    [Fact]
    public void TText_WithAnSdfFontDrawsThroughItAndPlainlyWhenAGlyphIsMissing()
    {
        TText t = Label<TText>("", 50, 100);
        t.sdfFont = MakeSdfFont();
        t.text = "ab ab";
        List<UIVertex> m = Mesh(t);
        Assert.Equal(5 * 6, m.Count);
        Assert.Equal(0.2f, m[0].normal.z);
        // The third quad (the space) starts at x -5 on the rect's top edge, 50.
        Near(new Vector3(-5, 50), m[12].position);
        Assert.Same(TEffectUtils.DefaultSDFGraphicMaterial, t.canvasRenderer.material);
        // Matches the measurement of the same text in the previous fact.
        Assert.Equal(55f, t.preferredWidth);
        // Set before the label first wakes.
        TText z = Add<TText>(50, 100, null, false);
        z.font = t.font;
        z.sdfFont = t.sdfFont;
        z.text = "aZ";
        z.gameObject.SetActive(true);
        // 'Z' is not in the SDF font, so both glyphs are drawn by the regular font with the
        // default material.
        Assert.Equal(2 * 6, Mesh(z).Count);
        Assert.Same(TEffectUtils.DefaultGraphicMaterial, z.canvasRenderer.material);
    }

    [Fact]
    public void RichText_PlacesATImageOnEachEmojiMarkerInItsPicturesShapeAndGivesOldPicturesBack()
    {
        // The picture's bundle, as Loader finds it: a 30x10 PNG in the package's StreamingAssets.
        string data = Application.dataPath, ab = SlothALG.EncodeHexString("d83dde00") + ".ab";
        // streamingAssetsPath follows dataPath, so the bundle file lands in the temp folder and
        // the recursive delete in finally removes it.
        Application.dataPath = Path.Combine(Path.GetTempPath(), "ui-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.streamingAssetsPath);
        File.WriteAllText(Path.Combine(Application.streamingAssetsPath, ab), "{\"d83dde00\":\"" + System.Convert.ToBase64String(new Texture2D(30, 10).EncodeToPNG()) + "\"}");
        AppConfig.instance = ScriptableObject.CreateInstance<AppConfig>();
        // Lists the bundle by name with one info entry whose dependency is index 0.
        AppConfig.instance.depends = new AppConfigABDepends { abs = { ab }, md5 = { "" }, info = { new AppConfigABDependsItem { depend = { 0 } } } };
        AtlasRelative.instance = ScriptableObject.CreateInstance<AtlasRelative>();
        try
        {
            RichText t = Add<RichText>(200, 20);
            t.font = new Font("stand-in");
            t.fontSize = 20;
            t.richText = EmojiDecoder.instance.EncodeEmoji("a\U0001F600b");
            FrameLoop.Run(2);
            TImage img = Assert.Single(t.images);
            Assert.Equal("d83dde00", img.spriteName);
            // The image first takes a square the size of the font, 20×20.
            Assert.Equal(new Vector2(20, 20), img.rectTransform.sizeDelta);
            // The label spans -100 to 100. 'a' takes 10, so the 20-wide slot for the picture runs
            // from -90 to -70, centred at -80.
            Near(new Vector2(-80, 0), img.rectTransform.anchoredPosition);
            // The marker in the text is replaced by an ideographic space that reserves the
            // picture's slot.
            Assert.Equal("a\u3000b", t.text);
            FrameLoop.Run(5);
            Assert.Equal(30, img.sprite.texture.width);
            // Once the 30×10 picture has loaded, its width stays 20 and its height follows the 3:1
            // shape: 20/3.
            Near(new Vector2(20, 20 / 3f), img.rectTransform.sizeDelta);
            // Another picture gives the first back: its bundle is unloaded.
            t.richText = EmojiDecoder.instance.EncodeEmoji("a\U0001F601b");
            FrameLoop.Run(2);
            Assert.False(AssetBundleManager.instance.abMap.ContainsKey(ab));
            // A marker with more parts than name and offset still names its picture.
            t.richText = "a\u2259d83dde00,2,x\u2259b";
            FrameLoop.Run(2);
            Assert.Equal("d83dde00", Assert.Single(t.images).spriteName);
        }
        finally
        {
            Directory.Delete(Application.dataPath, true);
            Application.dataPath = data;
            AppConfig.instance = null;
        }
    }

    [Fact]
    public void UrlText_ClickOnTheLinkWordsCallsBackWithItsKey()
    {
        UrlText u = Label<UrlText>("go <url=K1>here</url>!", 200, 20);
        List<string> got = new List<string>();
        u.OnClick = k => got.Add(k);
        // "go here!" gives eight quads. The url tags draw nothing.
        Assert.Equal(8 * 6, Mesh(u).Count);
        IPointerClickHandler h = u;
        h.OnPointerClick(new PointerEventData { position = new Vector2(-90, 0) });
        // Glyphs are 10 wide from -100. "go" covers -100 to -80, so the click at -90 gets no
        // callback, while "here" covers -70 to -30, so the click at -50 hits the link.
        h.OnPointerClick(new PointerEventData { position = new Vector2(-50, 0) });
        Assert.Equal(new[] { "K1" }, got);
        Assert.Equal("go <url=K1>here</url>!", u.text);
    }

    [Fact]
    public void TXImage_AlphaSplitSelfMaskFlipAndGrey()
    {
        Texture2D alpha = new Texture2D(8, 8), selfMask = new Texture2D(8, 8);
        TXImage img = Add<TXImage>(100, 50, null, false);
        img.sprite = MakeSprite(alpha);
        // Set while the object is inactive, so the field is in place when the image wakes.
        Set(img, "selfMask", selfMask);
        img.flipLR = true;
        img.gameObject.SetActive(true);
        List<UIVertex> m = Mesh(img);
        Material mat = img.canvasRenderer.material;
        Assert.Same(alpha, mat.GetTexture("_AlphaTex"));
        Assert.Same(selfMask, mat.GetTexture("_SelfMaskTex"));
        // Flipping left to right puts the first vertex at the right-bottom corner of the 100×50
        // rect.
        Near(new Vector3(50, -25), m[0].position);
        Assert.Equal(Vector2.zero, m[0].uv1);
        img.ChangeGray(1);
        Mesh(img);
        Assert.True(img.canvasRenderer.material.IsKeywordEnabled("_GRAY"));
    }

    [Fact]
    public void TRawImage_AlphaTexGivesASharedMaterial()
    {
        Texture2D alpha = new Texture2D(8, 8);
        TRawImage a = Add<TRawImage>(10, 10), b = Add<TRawImage>(20, 20);
        a.texture = b.texture = new Texture2D(8, 8);
        a.alphaTex = b.alphaTex = alpha;
        Assert.Equal(6, Mesh(a).Count);
        Assert.Same(alpha, a.canvasRenderer.material.GetTexture("_AlphaTex"));
        // Two images with the same alpha texture end up on one material instance.
        Assert.Same(a.canvasRenderer.material, b.canvasRenderer.material);
        // In the editor a disable lets the material go, and the enable after it takes it again.
        Application.isPlaying = false;
        try
        {
            a.gameObject.SetActive(false);
            a.gameObject.SetActive(true);
        }
        finally { Application.isPlaying = true; }
        Mesh(a);
        Assert.Same(alpha, a.canvasRenderer.material.GetTexture("_AlphaTex"));
    }

    [Fact]
    public void TPixelMask_ClipsItsChildrensMaterialsAndRaycasts()
    {
        TPixelMask mask = Add<TPixelMask>(100, 100);
        mask.texture = new Texture2D(4, 4);
        TXImage child = Add<TXImage>(300, 300, mask.transform);
        // The mask draws no mesh of its own.
        Assert.Empty(Mesh(mask));
        Material mat = child.canvasRenderer.material;
        Assert.True(mat.IsKeywordEnabled("_MASK"));
        Assert.Same(mask.texture, mat.GetTexture("_ClipTex"));
        // The child's material carries the mask's rect in canvas space: 100×100 centred at the
        // origin.
        Assert.Equal(new Vector4(-50, -50, 100, 100), mat.GetVector("_InnerRect"));
        Assert.True(child.Raycast(new Vector2(40, 0), null));
        // The child is 300 wide, but x 120 lies outside the mask's ±50, so the raycast fails.
        Assert.False(child.Raycast(new Vector2(120, 0), null));
    }

    [Fact]
    public void TGUICHittest_TakesRaycastsOnlyInsideItsQuad()
    {
        TGUICHittest h = Add<TGUICHittest>(200, 200);
        h.a = new Vector2(0, -100);
        h.b = new Vector2(100, 0);
        h.c = new Vector2(0, 100);
        h.d = new Vector2(-100, 0);
        Assert.Empty(Mesh(h));
        Assert.True(h.Raycast(new Vector2(20, 20), null));
        // The quad is a diamond, |x| + |y| ≤ 100: (20,20) sums to 40 and is inside, while (60,60)
        // sums to 120 and is outside, though still inside the 200×200 rect.
        Assert.False(h.Raycast(new Vector2(60, 60), null));
    }

    [Fact]
    public void TSwipGraphic_ReportsTheDirectionOfALongEnoughDrag()
    {
        TSwipGraphic s = Add<TSwipGraphic>(100, 100);
        List<Vector2> got = new List<Vector2>();
        s.swipAction = d => got.Add(d);
        System.Action<Vector2, Vector2> drag = (from, to) =>
        {
            s.OnBeginDrag(new PointerEventData { position = from });
            s.OnEndDrag(new PointerEventData { position = to });
        };
        // One short of a tenth of the screen width, so no swipe is reported.
        drag(Vector2.zero, new Vector2(Screen.width / 10f - 1, 0));
        // Past the threshold leftwards. The small vertical drift is ignored, and the direction
        // comes back as a unit vector, (-1,0).
        drag(Vector2.zero, new Vector2(-Screen.width / 10f - 1, 5));
        s.direction = RectTransform.Axis.Vertical;
        drag(Vector2.zero, new Vector2(0, Screen.height / 10f + 1));
        Assert.Equal(new[] { new Vector2(-1, 0), new Vector2(0, 1) }, got);
    }

    [Fact]
    public void MapRoadBezier_BuildsARibbonAlongTheCurve()
    {
        MapRoadBezier road = Add<MapRoadBezier>(100, 100);
        road.p2 = new Vector3(100, 0);
        road.p3 = new Vector3(200, 0);
        road.p4 = new Vector3(300, 0);
        road.smoothDelta = 0.25f;
        road.gapDelta = 100;
        List<UIVertex> m = Mesh(road);
        // smoothDelta 0.25 splits the straight 0–300 curve into four steps, each a quad of two
        // triangles: 4 × 2 × 3.
        Assert.Equal(4 * 2 * 3, m.Count);
        Near(new Vector3(0, -10), m[0].position);
        Near(new Vector3(0, 10), m[1].position);
        Near(new Vector3(75, -10), m[2].position);
        // The second sample is 300 × 0.25 = 75 along the curve, and its u is 75 / gapDelta 100 =
        // 0.75.
        Near(new Vector2(0.75f, 0), m[2].uv0);
        // The ribbon is 20 wide, ±10 across the curve, up to its end at x 300.
        Near(new Vector3(300, 10), m[m.Count - 3].position);
    }

    [Fact]
    public void PuzzleComponent_FillGivesEachPieceItsSliceOfThePicture()
    {
        PuzzleComponent pc = Add<PuzzleComponent>(200, 100);
        TImage picture = Add<TImage>(200, 100, pc.transform);
        picture.SetSprite(MakeSprite(null));
        pc.o_image = picture;
        PuzzleImage piece = Add<PuzzleImage>(100, 50, pc.transform);
        piece.rectTransform.anchoredPosition = new Vector2(50, 25);
        pc.Fill();
        Assert.Same(picture.sprite.texture, piece.material.GetTexture("_PuzzleTex"));
        // Scale = picture size / piece size: 200/100 and 100/50 give 2. Offset = piece position /
        // picture size: 50/200 and 25/100 give 0.25.
        Assert.Equal(new Vector4(0.25f, 0.25f, 2, 2), piece.material.GetVector("_UVOffset"));
    }
}
