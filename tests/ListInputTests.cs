using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The scroll list and the input handlers, started as the engine starts them: lifecycle on the frame loop, handler calls, Input state, Lua.
[Collection("Engine")]
public class ListInputTests : System.IDisposable
{
    public ListInputTests() { FrameLoop.Reset(); }
    public void Dispose() { FrameLoop.Reset(); }

    // An inactive object with T added, so fields can be set before Awake/OnEnable run on SetActive(true).
    static T Make<T>(Transform parent = null, bool rect = false) where T : Component
    {
        GameObject go = rect ? new GameObject(typeof(T).Name, typeof(RectTransform)) : new GameObject(typeof(T).Name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }
    static void Near(Vector3 e, Vector3 a) { Assert.True(Vector3.Distance(e, a) < 1e-2f, e + " != " + a); }

    [Fact]
    public void ReferGameObjectsGetAndDestroy_VariedChildrenClonesTheTemplate()
    {
        VariedChildren list = Make<VariedChildren>();
        ReferGameObjects cbase = Make<ReferGameObjects>(list.transform);
        GameObject label = new GameObject("label");
        label.transform.SetParent(cbase.transform, false);
        cbase.names = new[] { "label" };
        cbase.monos = new Object[] { label };
        list.cbase = cbase;
        cbase.gameObject.SetActive(true);
        list.gameObject.SetActive(true);
        Assert.Same(label, cbase.Get("label"));
        Assert.Null(cbase.Get("none"));

        list.SetCount(3);
        Assert.False(cbase.gameObject.activeSelf);
        Assert.Equal(4, list.transform.childCount);
        ReferGameObjects second = list.GetItem(1);
        Assert.True(second.gameObject.activeSelf);
        Assert.Same(second.transform.GetChild(0).gameObject, second.Get("label"));
        list.SetCount(1);
        Assert.False(second.gameObject.activeSelf);
        Assert.True(list.GetItem(0).gameObject.activeSelf);
        list.SetCount(0);
        Assert.False(list.gameObject.activeSelf);

        GameObject cloneLabel = (GameObject)second.Get("label");
        TGUIUtils.Destroy_ReferGameObject(second);
        FrameLoop.Step();
        Assert.False(cloneLabel);
        Assert.True(second.isDestroyed);
        Assert.Null(second.monos);
    }

    [Fact]
    public void TiledCircleLayOutPlacesActiveChildrenOnTheArc()
    {
        TiledCircleLayOut arc = Make<TiledCircleLayOut>();
        Transform[] c = new Transform[4];
        for (int i = 0; i < 4; i++) { c[i] = new GameObject("c" + i).transform; c[i].SetParent(arc.transform, false); }
        c[3].gameObject.SetActive(false);
        arc.gameObject.SetActive(true);
        // radius 200, offset 20: 0.05 rad between neighbours, the middle one at the origin.
        Near(new Vector3(200f * Mathf.Sin(0.05f), 200f - 200f * Mathf.Cos(0.05f)), c[0].localPosition);
        Near(Vector3.zero, c[1].localPosition);
        Near(new Vector3(-200f * Mathf.Sin(0.05f), 200f - 200f * Mathf.Cos(0.05f)), c[2].localPosition);
    }

    [Fact]
    public void FollowGameObjectFollowsTheTargetWithItsOffset()
    {
        FollowGameObject f = Make<FollowGameObject>(null, true);
        f.target = (RectTransform)new GameObject("t", typeof(RectTransform)).transform;
        f.offset = new Vector3(5, 0, 0);
        f.gameObject.SetActive(true);
        f.target.localPosition = new Vector3(10, 20, 0);
        FrameLoop.Step();
        Near(new Vector3(15, 20, 0), f.transform.localPosition);
    }

    [Fact]
    public void FaceToCameraTurnsWithTheMainCamera()
    {
        Camera cam = new GameObject("cam", typeof(Camera)).GetComponent<Camera>();
        cam.tag = "MainCamera";
        FaceToCamera face = Make<FaceToCamera>();
        face.forceMainCamera = true;
        face.gameObject.SetActive(true);
        cam.transform.eulerAngles = new Vector3(30, 45, 0);
        FrameLoop.Step();
        Assert.Same(cam, face.toCamera);
        Near(new Vector3(30, 45, 0), face.transform.eulerAngles);
    }

    [Fact]
    public void DistantViewMovesScaledOnX()
    {
        DistantView view = Make<DistantView>(null, true);
        view.follow = new GameObject("near", typeof(RectTransform));
        view.scaleOffset = 0.5f;
        view.gameObject.SetActive(true);
        ((RectTransform)view.transform).anchoredPosition = new Vector2(0, 7);
        ((RectTransform)view.follow.transform).anchoredPosition = new Vector2(-300, 40);
        FrameLoop.Step();
        Near(new Vector2(-150, 7), ((RectTransform)view.transform).anchoredPosition);
    }

    [Fact]
    public void TDCardHelperShowsFrontOrBackByTheAngle()
    {
        TDCardHelper card = Make<TDCardHelper>();
        card.front = new GameObject("front");
        card.back = new GameObject("back");
        card.gameObject.SetActive(true);
        card.transform.localEulerAngles = new Vector3(0, 120, 0);
        FrameLoop.Step();
        Assert.True(card.back.activeSelf && !card.front.activeSelf);
        card.transform.localEulerAngles = new Vector3(0, 300, 0);
        FrameLoop.Step();
        Assert.True(card.front.activeSelf && !card.back.activeSelf);
    }

    [Fact]
    public void MouseEventReportsHeldPressAndIdleWait()
    {
        MouseEvent me = Make<MouseEvent>();
        int held = 0, idle = 0;
        me.onMouseDown = () => held++;
        me.unclickCallback = () => idle++;
        me.unclickTime = 1;
        me.isUnclickWait = true;
        me.gameObject.SetActive(true);
        Input.mouseHeld[0] = true;
        FrameLoop.Run(2);
        Input.mouseHeld[0] = false;
        Assert.Equal(2, held);
        FrameLoop.Run(20);
        Input.mouseDown[0] = true; // a press restarts the idle wait
        FrameLoop.Run(25);
        Assert.Equal(0, idle);
        FrameLoop.Run(10);
        Assert.Equal(1, idle);
        FrameLoop.Run(40);
        Assert.Equal(1, idle);
    }

    [Fact]
    public void MouseEffectShowsAPooledRippleThatHidesAgain()
    {
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        GameObject ripple = new GameObject("ripple", typeof(RectTransform));
        ripple.transform.SetParent(canvas.transform, false);
        ripple.SetActive(false);
        MouseEffect fx = Make<MouseEffect>(canvas.transform, true);
        fx.follow = (RectTransform)ripple.transform;
        fx.gameObject.SetActive(true);
        Input.mousePosition = new Vector3(30, 40);
        Input.mouseDown[0] = true;
        FrameLoop.Step();
        RectTransform shown = (RectTransform)canvas.transform.GetChild(2);
        Assert.True(shown.gameObject.activeSelf);
        Near(new Vector2(30, 40), shown.anchoredPosition);
        FrameLoop.Run(16);
        Assert.False(shown.gameObject.activeSelf);
        Input.mousePosition = new Vector3(-10, 5);
        Input.mouseDown[0] = true;
        FrameLoop.Step();
        Assert.Equal(3, canvas.transform.childCount);
        Assert.True(shown.gameObject.activeSelf);
        Near(new Vector2(-10, 5), shown.anchoredPosition);
    }

    [Fact]
    public void ModelClickHandlerCallsBackWithTheClickedModel()
    {
        ModelClickHandler h = new GameObject("cam", typeof(Camera)).AddComponent<ModelClickHandler>();
        GameObject model = new GameObject("model", typeof(BoxCollider));
        model.transform.position = new Vector3(0, 0, 10);
        List<GameObject> hits = new List<GameObject>();
        h.onClick = hits.Add;
        FrameLoop.Step();
        Input.mousePosition = new Vector3(Screen.width / 2 + 10, Screen.height / 2);
        Input.mouseDown[0] = true;
        FrameLoop.Step();
        Input.mousePosition = new Vector3(10, 10);
        Input.mouseDown[0] = true;
        FrameLoop.Step();
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2);
        Input.mouseDown[0] = true;
        Input.touchList.Add(new Touch { phase = TouchPhase.Began, tapCount = 2 });
        FrameLoop.Step();
        Assert.Equal(new[] { model }, hits);
    }
}
