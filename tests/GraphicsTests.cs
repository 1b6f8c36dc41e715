using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The graphics family on the frame loop: components under a canvas, their meshes and materials read after the frame's canvas update.
[Collection("Engine")]
public class GraphicsTests : System.IDisposable
{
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

    static List<UIVertex> Mesh(Graphic g) { FrameLoop.Step(); return g.canvasRenderer.vertices; }
    static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }
    static void Set(object o, string field, object value) { o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value); }

    static Sprite MakeSprite(Texture2D alpha)
    {
        Sprite s = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(4, 4));
        s.associatedAlphaSplitTexture = alpha;
        return s;
    }

    static SDFFont MakeSdfFont()
    {
        SDFFont f = ScriptableObject.CreateInstance<SDFFont>();
        f.pointSize = 40;
        f.lineHeight = 40;
        f.texture = new Texture2D(8, 8);
        f.charInfos = "ab2?".Select(c => new SDFCharInfo { id = c, uv = new Rect(0, 0, 0.1f, 0.1f), vert = new Rect(0, -40, 20, 40), advance = 20 }).ToArray();
        return f;
    }

    [Fact]
    public void SDFFont_MeasuresAndLaysOutWithColourTagsAndWrapping()
    {
        SDFFont f = MakeSdfFont();
        Assert.True(f.CheckCouldSDF("ab ba"));
        Assert.False(f.CheckCouldSDF("abc"));
        SDFGenerateInfo info = new SDFGenerateInfo { fontSize = 20, rect = new Rect(-25, -50, 50, 100), hWrap = true, lineSpace = 1, top = Color.white, bottom = Color.white };
        // The font has no space glyph: spaces are measured once, by their fixed width.
        Assert.Equal(new Vector2(55, 20), f.GetPreferredSize("ab ab", info));
        Assert.Equal(new Vector2(15, 20), f.GetPreferredSize("<color=></color>a", info));
        VertexHelper vh = new VertexHelper();
        float pw = 0, ph = 0;
        f.Generate(vh, "<color=red>ab</color> aba", info, ref pw, ref ph);
        List<UIVertex> m = new List<UIVertex>();
        vh.GetUIVertexStream(m);
        Assert.Equal(6 * 6, m.Count);
        Assert.All(m.Take(12), v => Assert.Equal((Color32)Color.red, v.color));
        Assert.Equal((Color32)Color.white, m[18].color);
        Assert.Equal(new Rect(-25, 10, 10, 20), TEffectUtils.GetRect(m.Skip(30).ToList()));
        Assert.Equal(40f, ph);
    }

    [Fact]
    public void TXImage_AlphaSplitSelfMaskFlipAndGrey()
    {
        Texture2D alpha = new Texture2D(8, 8), selfMask = new Texture2D(8, 8);
        TXImage img = Add<TXImage>(100, 50, null, false);
        img.sprite = MakeSprite(alpha);
        Set(img, "selfMask", selfMask);
        img.flipLR = true;
        img.gameObject.SetActive(true);
        List<UIVertex> m = Mesh(img);
        Material mat = img.canvasRenderer.material;
        Assert.Same(alpha, mat.GetTexture("_AlphaTex"));
        Assert.Same(selfMask, mat.GetTexture("_SelfMaskTex"));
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
        Assert.Same(a.canvasRenderer.material, b.canvasRenderer.material);
    }

    [Fact]
    public void TPixelMask_ClipsItsChildrensMaterialsAndRaycasts()
    {
        TPixelMask mask = Add<TPixelMask>(100, 100);
        mask.texture = new Texture2D(4, 4);
        TXImage child = Add<TXImage>(300, 300, mask.transform);
        Assert.Empty(Mesh(mask));
        Material mat = child.canvasRenderer.material;
        Assert.True(mat.IsKeywordEnabled("_MASK"));
        Assert.Same(mask.texture, mat.GetTexture("_ClipTex"));
        Assert.Equal(new Vector4(-50, -50, 100, 100), mat.GetVector("_InnerRect"));
        Assert.True(child.Raycast(new Vector2(40, 0), null));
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
        drag(Vector2.zero, new Vector2(Screen.width / 10f - 1, 0));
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
        Assert.Equal(4 * 2 * 3, m.Count);
        Near(new Vector3(0, -10), m[0].position);
        Near(new Vector3(0, 10), m[1].position);
        Near(new Vector3(75, -10), m[2].position);
        Near(new Vector2(0.75f, 0), m[2].uv0);
        Near(new Vector3(300, 10), m[m.Count - 3].position);
    }
}
