/*
 * Drives the scroll lists and input components through the test engine's frame loop, fake Input
 * state and Lua, and checks what each one produces. Each test builds its objects inactive through
 * Make, sets their fields, then activates them so Awake/OnEnable see those fields. FrameLoop.Step
 * and Run then advance frames so Update, tweens and timers move on; 15 frames make 0.5 s here. The
 * list tests build through MakeList, and the Lua ones also through Lua, which starts the Lua entry
 * and exposes the list as a global. Being in the Engine collection keeps these tests from running
 * in parallel with others in it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The scroll list and the input handlers, started as the engine starts them: lifecycle on the frame loop, handler calls, Input state, Lua.
[Collection("Engine")]
public class ListInputTests : System.IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this constructor and Dispose reset the frame
    /// loop around every test and none inherits another's callbacks or time.
    /// </summary>
    public ListInputTests() { FrameLoop.Reset(); }
    public void Dispose() { FrameLoop.Reset(); }

    // An inactive object with T added, so fields can be set before Awake/OnEnable run on SetActive(true).
    static T Make<T>(Transform parent = null, bool rect = false) where T : Component
    {
        // The RectTransform has to be asked for when the object is created; the UI components and
        // the casts of transform to RectTransform below depend on it.
        GameObject go = rect ? new GameObject(typeof(T).Name, typeof(RectTransform)) : new GameObject(typeof(T).Name);
        // The object is deactivated before AddComponent, so the component's Awake/OnEnable wait
        // for the caller's SetActive(true).
        go.SetActive(false);
        // With worldPositionStays false, the child keeps the local position and scale it was
        // created with instead of compensating for the parent.
        if (parent != null) go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }
    /// <summary>
    /// A 0.01 distance absorbs float error from trig and tweens, and the message prints both
    /// vectors when it fails.
    /// </summary>
    static void Near(Vector3 e, Vector3 a) { Assert.True(Vector3.Distance(e, a) < 1e-2f, e + " != " + a); }

    [Fact]
    public void ReferGameObjectsGetAndDestroy_VariedChildrenClonesTheTemplate()
    {
        VariedChildren list = Make<VariedChildren>();
        ReferGameObjects cbase = Make<ReferGameObjects>(list.transform);
        GameObject label = new GameObject("label");
        label.transform.SetParent(cbase.transform, false);
        // names and monos are parallel arrays: Get("label") returns the object at the same index,
        // and an unknown name returns null.
        cbase.names = new[] { "label" };
        cbase.monos = new Object[] { label };
        list.cbase = cbase;
        cbase.gameObject.SetActive(true);
        list.gameObject.SetActive(true);
        Assert.Same(label, cbase.Get("label"));
        Assert.Null(cbase.Get("none"));

        // SetCount(3) hides the template and adds three clones, so the children are the template
        // plus 3, making 4.
        list.SetCount(3);
        Assert.False(cbase.gameObject.activeSelf);
        Assert.Equal(4, list.transform.childCount);
        ReferGameObjects second = list.GetItem(1);
        Assert.True(second.gameObject.activeSelf);
        // A clone's Get returns the label cloned with it, not the template's label.
        Assert.Same(second.transform.GetChild(0).gameObject, second.Get("label"));
        // Shrinking to 1 hides the extra clones, and the first stays shown.
        list.SetCount(1);
        Assert.False(second.gameObject.activeSelf);
        Assert.True(list.GetItem(0).gameObject.activeSelf);
        // A count of zero hides the whole list object.
        list.SetCount(0);
        Assert.False(list.gameObject.activeSelf);

        GameObject cloneLabel = (GameObject)second.Get("label");
        // Destroy_ReferGameObject takes the referenced label down with the clone and clears monos.
        TGUIUtils.Destroy_ReferGameObject(second);
        FrameLoop.Step();
        // A destroyed Unity object compares false, and destruction only lands once the frame has
        // been stepped.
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
        // Only active children are laid out, so the three left are spread with c[1] in the middle.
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
        // The target moves after activation, so the follow has to track it each frame: 10 + 5 = 15
        // on x, and 20 on y.
        f.target.localPosition = new Vector3(10, 20, 0);
        FrameLoop.Step();
        Near(new Vector3(15, 20, 0), f.transform.localPosition);
    }

    [Fact]
    public void FaceToCameraTurnsWithTheMainCamera()
    {
        Camera cam = new GameObject("cam", typeof(Camera)).GetComponent<Camera>();
        // The tag lets Camera.main find this camera, and forceMainCamera makes it the toCamera.
        cam.tag = "MainCamera";
        FaceToCamera face = Make<FaceToCamera>();
        face.forceMainCamera = true;
        face.gameObject.SetActive(true);
        cam.transform.eulerAngles = new Vector3(30, 45, 0);
        FrameLoop.Step();
        Assert.Same(cam, face.toCamera);
        // After one frame the object's rotation has copied the camera's Euler angles.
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
        // A yaw of 120 shows the back and 300 shows the front; the check runs per frame, so each
        // change is seen only after a Step.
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
        // onMouseDown fires once for every frame the button is held, so 2 held frames give 2.
        me.onMouseDown = () => held++;
        me.unclickCallback = () => idle++;
        me.unclickTime = 1;
        me.isUnclickWait = true;
        me.gameObject.SetActive(true);
        Input.mouseHeld[0] = true;
        FrameLoop.Run(2);
        Input.mouseHeld[0] = false;
        Assert.Equal(2, held);
        // 20 idle frames are about 0.67 s, still under unclickTime 1.
        FrameLoop.Run(20);
        Input.mouseDown[0] = true; // a press restarts the idle wait
        // 25 frames after the press is about 0.83 s, so the restarted wait has not run out.
        FrameLoop.Run(25);
        Assert.Equal(0, idle);
        FrameLoop.Run(10);
        // 35 frames after the press is about 1.17 s, so the callback fires once; the 40 frames
        // after that show it does not repeat while idle.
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
        // The canvas children are the ripple template (0), the effect (1) and the ripple copy the
        // press made (2).
        RectTransform shown = (RectTransform)canvas.transform.GetChild(2);
        Assert.True(shown.gameObject.activeSelf);
        Near(new Vector2(30, 40), shown.anchoredPosition);
        // 16 frames (about 0.53 s) and the copy is hidden again.
        FrameLoop.Run(16);
        Assert.False(shown.gameObject.activeSelf);
        Input.mousePosition = new Vector3(-10, 5);
        Input.mouseDown[0] = true;
        FrameLoop.Step();
        // The second press reuses the same copy, so no third ripple object is created.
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
        // One frame first lets the handler start before any input arrives.
        FrameLoop.Step();
        // The screen is 720 × 1280, so 10 px right of centre still lands on the unit box 10 ahead
        // of the camera.
        Input.mousePosition = new Vector3(Screen.width / 2 + 10, Screen.height / 2);
        Input.mouseDown[0] = true;
        FrameLoop.Step();
        // Nothing is under (10, 10), and the test expects no callback for the miss.
        Input.mousePosition = new Vector3(10, 10);
        Input.mouseDown[0] = true;
        FrameLoop.Step();
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2);
        Input.mouseDown[0] = true;
        // A press paired with a touch whose tapCount is 2 is expected to add no callback.
        Input.touchList.Add(new Touch { phase = TouchPhase.Began, tapCount = 2 });
        FrameLoop.Step();
        Assert.Equal(new[] { model }, hits);
    }

    // A list of w x h under an overlay canvas at the origin, its row template (100 high, anchored top-left) inside it.
    static L MakeList<L, R>(out R prefab, float w = 300, float h = 400) where L : TList where R : TListItem
    {
        // Each call creates its own canvas, so lists from different calls do not share a parent.
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        // The list is created inactive so itemPrefab is set before its Awake/OnEnable.
        L list = Make<L>(canvas.transform, true);
        ((RectTransform)list.transform).sizeDelta = new Vector2(w, h);
        prefab = new GameObject("row", typeof(RectTransform)).AddComponent<R>();
        RectTransform rt = (RectTransform)prefab.transform;
        // The template lives inside the list as its first child, which the childCount checks
        // count.
        rt.SetParent(list.transform, false);
        // With top-left anchors, a row's anchoredPosition.y is its negative distance from the
        // list's top.
        rt.anchorMin = rt.anchorMax = new Vector2(0, 1);
        rt.sizeDelta = new Vector2(w, 100);
        list.itemPrefab = prefab;
        // Activating and then stepping once lets the list start before the test calls Init.
        list.gameObject.SetActive(true);
        FrameLoop.Step();
        return list;
    }
    /// <summary>
    /// Only position is set; the handlers under test read nothing else from the event.
    /// </summary>
    static PointerEventData At(float x, float y) { return new PointerEventData { position = new Vector2(x, y) }; }

    static SLua.LuaState Lua(TList list)
    {
        // Starting the entry with no main script only logs an error, and the state stays usable.
        SLuaEntry.instance.BeginLua();
        SLua.LuaState.main["list"] = list;
        return SLua.LuaState.main;
    }

    [Fact]
    public void TListFromLuaSortsBindsScrollsAndRecycles()
    {
        TListItem prefab;
        TList list = MakeList<TList, TListItem>(out prefab);
        SLua.LuaState lua = Lua(list);
        // AddData takes an id, a score and a size; the rows are ordered by ascending score.
        lua.doString(@"
            rendered = ''
            list.onRenderFunc = function(item, id) rendered = rendered .. id .. ',' end
            list:Init()
            for i, s in ipairs({50, 10, 40, 30, 20, 90, 80, 70, 60, 100}) do list:AddData(i, s, 100) end
            list:InitDone()");
        // Rows 115 apart (size 100, gap 15) in a 400 mask: the four lowest scores are bound and rendered.
        Assert.Equal("2,5,4,3,", lua["rendered"]);
        // GetIdx maps a position to an id: scores 10, 20, 30 … belong to ids 2, 5, 4 …
        Assert.Equal(new[] { 2, 5, 4, 3, 1, 9, 8, 7, 6, 10 }, Enumerable.Range(0, 10).Select(list.GetIdx));
        // Id 5 is at index 1: a half gap of 7.5 plus 115 puts its top at 122.5.
        Assert.Equal(-122.5f, ((RectTransform)list.GetItemWithId(5).transform).anchoredPosition.y, 3);
        // Id 1 is at index 4, whose top is 7.5 + 4 × 115 = 467.5, below the 400 mask.
        Assert.False(list.ItemIsActive(1));

        lua.doString("rendered = ''");
        list.OnBeginDrag(At(0, 0));
        list.OnDrag(At(0, 200));
        // Dragged up by 200: row 0 went back to the pool and rows 4 and 5 came in, one on the pooled row.
        Assert.False(list.ItemIsActive(2));
        Assert.Equal("1,9,", lua["rendered"]);
        // The template plus five row objects: four from the start and one new, because the pooled
        // row was reused.
        Assert.Equal(6, list.transform.childCount);
        list.OnEndDrag(At(0, 200));
        FrameLoop.Run(20);
        // The fling carried it on and stopped inside the content (1150 long, 750 of scroll).
        Assert.InRange(list.currentPos, -750f, -300f);
        float stopped = list.currentPos;
        FrameLoop.Step();
        // Once the fling ends, another frame leaves the position where it stopped.
        Assert.Equal(stopped, list.currentPos);

        // ScrollToTop with no animation resets the view; id 5 is removed and id 2 grows to 200.
        lua.doString(@"
            list:ScrollToTop(false, 0)
            list:RemoveData(5)
            list:UpdateSize(2, 200)
            list:ScrollToIndex(3, 0.2)");
        Assert.True(list.ItemIsActive(4));
        // Id 4 now follows the 200-high row: 7.5 + 200 + 15 = 222.5.
        Assert.Equal(-222.5f, ((RectTransform)list.GetItemWithId(4).transform).anchoredPosition.y, 3);
        Assert.Equal(200f, ((RectTransform)list.GetItemWithId(2).transform).sizeDelta.y);
        FrameLoop.Run(10);
        // Index 3 (id 1, at 7.5 + 200 + 15 + 2 * 115) now sits half a gap under the mask top.
        Assert.Equal(-452.5f + 7.5f, list.currentPos, 3);
        Assert.Equal(-7.5f, ((RectTransform)list.GetItemWithId(1).transform).anchoredPosition.y, 3);
        lua.doString("list:ScrollToBottom(false, 0)");
        Assert.Equal(400f - 1135f, list.currentPos, 3); // the content's end at the mask's bottom
        Assert.True(list.ItemIsActive(10));
        lua.doString("list.isAutoScrollTop = false; list:AddData(11, 0, 100)");
        // Id 10 starts at 1027.5 in the content, 292.5 below the view top at scroll 735, and both
        // shift by 115, leaving −292.5.
        FrameLoop.Step();
        // A row added on top moves the rest down by its size and gap, and the view with them.
        Assert.Equal(-292.5f, ((RectTransform)list.GetItemWithId(10).transform).anchoredPosition.y, 3);
    }

    [Fact]
    public void TListItemsRelayClickAndSelection()
    {
        TListItemSelectable srow;
        TList list = MakeList<TList, TListItemSelectable>(out srow);
        List<string> log = new List<string>();
        // An empty render callback is still set, because the list calls it for each bound row.
        list.onRenderFunc = (item, id) => { };
        list.onSelectFunc = id => log.Add("select " + id);
        list.onDeSelectFunc = id => log.Add("deselect " + id);
        list.Init();
        list.AddData(1, 1);
        list.AddData(2, 2);
        list.InitDone();
        TListItemSelectable row1 = (TListItemSelectable)list.GetItemWithId(1), row2 = (TListItemSelectable)list.GetItemWithId(2);
        // The log's first entry is the selection of id 1 made before any click, and the click
        // moves it from 1 to 2.
        row2.OnPointerClick(At(0, 0));
        Assert.Equal(new[] { "select 1", "deselect 1", "select 2" }, log);
        Assert.True(row2.isSelected && !row1.isSelected);
        // The veto returns false for id 1, so clicking row 1 leaves id 2 selected.
        list.preCheckSelectEvent = id => id != 1;
        row1.OnPointerClick(At(0, 0));
        Assert.Equal(2, list.selectId);
        // ChildSelect(−1) clears the selection.
        list.ChildSelect(-1);
        row2.OnPointerClick(At(0, 0)); // a row deselected by -1 can be selected again
        Assert.True(row2.isSelected);
        list.RemoveData(2); // the row that would take the selection, 1, is vetoed
        Assert.Equal(-1, list.selectId);

        TListItemClickable crow;
        TList clicks = MakeList<TList, TListItemClickable>(out crow);
        List<int> clicked = new List<int>();
        clicks.onRenderFunc = (item, id) => { };
        clicks.onClickFunc = (item, id) => clicked.Add(id);
        clicks.Init();
        Assert.Equal(0f, clicks.GetPosWithIndex(0)); // no rows yet
        clicks.AddData(7, 1);
        clicks.InitDone();
        TListItemClickable row = (TListItemClickable)clicks.GetItemWithId(7);
        // The press, release and click make a single callback rather than one per event, and
        // calling ClickHandler directly makes the second; both carry data id 7.
        row.OnPointerDown(At(0, 0));
        row.OnPointerUp(At(0, 0));
        row.OnPointerClick(At(0, 0));
        row.ClickHandler();
        Assert.Equal(new[] { 7, 7 }, clicked);
    }

    [Fact]
    public void TListPullToRefreshFromLuaCallsBackAndWaitsForFinish()
    {
        TListItem prefab;
        TList list = MakeList<TList, TListItem>(out prefab);
        // The loading indicator starts hidden so the test can see the pull show it.
        list.topLoading = new GameObject("loading");
        list.topLoading.SetActive(false);
        SLua.LuaState lua = Lua(list);
        lua.doString(@"
            refresh, ended = 0, 0
            list.dealDragTopHandler = function() refresh = refresh + 1 end
            list.endDragHandler = function() ended = ended + 1 end
            list.onRenderFunc = function() end
            list:Init(); for i = 1, 10 do list:AddData(i, i) end list:InitDone()");
        list.OnBeginDrag(At(0, 200));
        // Moving down 100 from the press pulls the view past its top to 100.
        list.OnDrag(At(0, 100));
        list.OnDrag(At(0, 90)); // past tweenSize (0.2 of the mask) the pull stops
        // The value is read back through Lua, so it arrives as a double.
        Assert.Equal(100.0, lua.doString("return list.currentPos"));
        Assert.True(list.topLoading.activeSelf);
        // Releasing calls the refresh handler once and hides the indicator again.
        list.OnEndDrag(At(0, 90));
        Assert.Equal(1, System.Convert.ToInt32(lua["refresh"]));
        Assert.False(list.topLoading.activeSelf);
        lua.doString("list:ScrollToPos(-200, 0)"); // blocked until FinishDragTop
        Assert.Equal(100f, list.currentPos);
        lua.doString("list:FinishDragTop()");
        list.OnBeginDrag(At(0, 0));
        // A plain drag after FinishDragTop reaches endDragHandler.
        list.OnEndDrag(At(0, 0));
        Assert.Equal(1, System.Convert.ToInt32(lua["ended"]));
        // In 15 frames (0.5 s) the list springs back to the top.
        FrameLoop.Run(15);
        Assert.Equal(0f, list.currentPos);
        lua.doString("list:ScrollToPos(-200, 0.3)");
        // 10 frames (about 0.33 s) outlast the 0.3 s tween, so the position is exactly −200.
        FrameLoop.Run(10);
        Assert.Equal(-200f, list.currentPos);
    }

    [Fact]
    public void TListPlaysTheRowsEntryTweensOneAfterAnother()
    {
        TListItem prefab;
        TList list = MakeList<TList, TListItem>(out prefab);
        ScaleAnimation scale = prefab.gameObject.AddComponent<ScaleAnimation>();
        scale.duration = 0.3f;
        // Each row plays the scale tween, and its start is delayed by 0.1 s per index.
        prefab.startAnimations = new TTweenAnimation[] { scale };
        prefab.delayWithIndex = 0.1f;
        prefab.totalDuration = 0.3f;
        SLua.LuaState lua = Lua(list);
        lua.doString(@"
            rendered = ''
            list.onRenderFunc = function(item, id) rendered = rendered .. id end
            list:Init()
            for i = 1, 3 do list:AddData(i, i) end
            list:InitDone()
            list:PlayStartAnimation(function() done = true end)");
        Assert.Equal("", lua["rendered"]);
        // The list stays locked while the entry animation runs.
        Assert.Equal(true, lua.doString("return list.isLock"));
        Transform row3 = list.GetItemWithId(3).transform;
        Assert.False(row3.gameObject.activeSelf);
        // 5 frames (about 0.17 s) have passed the 0 and 0.1 s starts of rows 1 and 2, but not row
        // 3's 0.2 s.
        FrameLoop.Run(5);
        Assert.Equal("12", lua["rendered"]);
        FrameLoop.Run(3);
        Assert.Equal("123", lua["rendered"]);
        // Row 3 has just begun, so its scale is mid-tween.
        Assert.InRange(row3.localScale.x, 0.5f, 0.99f);
        Assert.Null(lua["done"]);
        FrameLoop.Run(15);
        Assert.Equal(true, lua["done"]);
        Assert.Equal(false, lua.doString("return list.isLock"));
        Assert.Equal(1f, row3.localScale.x, 3);
        // When the animation ends, every row is rendered again, which appends "123".
        Assert.Equal("123123", lua["rendered"]);
    }

    [Fact]
    public void TCircleListBendsTheRowsAlongItsArc()
    {
        TListItem prefab;
        TCircleList list = MakeList<TCircleList, TListItem>(out prefab);
        list.onRenderFunc = (item, id) => { };
        list.Init();
        for (int i = 1; i <= 3; i++) list.AddData(i, i);
        list.InitDone();
        // Radius max(400/2, 300*2) = 600; a row's centre 200 from the list's middle sits furthest right.
        foreach (int id in new[] { 1, 2, 3 })
        {
            // For id 1, top is 7.5 and its centre, at 57.5, is 142.5 from the middle, so x = 600 −
            // √(600² − 142.5²) ≈ 17.2.
            float top = 7.5f + (id - 1) * 115f, deep = Mathf.Abs(200f - top - 50f);
            Vector2 p = ((RectTransform)list.GetItemWithId(id).transform).anchoredPosition;
            Assert.Equal(600f - Mathf.Sqrt(600f * 600f - deep * deep), p.x, 3);
            Assert.Equal(-top, p.y, 3);
        }
    }

    [Fact]
    public void DragHandlerRelaysDragsAndClicksOnlyWithoutDrag()
    {
        DragHandler h = new GameObject("drag").AddComponent<DragHandler>();
        List<string> log = new List<string>();
        h.onBeginDrag = e => log.Add("begin");
        h.onDrag = e => log.Add("drag " + e.position.x);
        h.onEndDrag = e => log.Add("end");
        h.onClick = () => log.Add("click");
        // A drag before any press is ignored and logs nothing.
        h.OnDrag(At(1, 0)); // no press yet
        h.OnPointerDown(At(0, 0));
        h.OnBeginDrag(At(0, 0));
        h.OnDrag(At(5, 0));
        h.OnEndDrag(At(5, 0));
        h.OnPointerUp(At(5, 0));
        // A click that ends a drag is not reported.
        h.OnPointerClick(At(5, 0));
        h.OnPointerDown(At(0, 0));
        h.OnPointerUp(At(0, 0));
        // A press and release with no drag reports a single click.
        h.OnPointerClick(At(0, 0));
        Assert.Equal(new[] { "begin", "drag 5", "end", "click" }, log);
    }

    // An overlay canvas covering the screen (720 x 1280), its centre at the screen's.
    static RectTransform ScreenCanvas()
    {
        RectTransform c = (RectTransform)new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
        // The canvas has the screen's size, so its local x runs from −360 to 360 and y from −640
        // to 640.
        c.sizeDelta = new Vector2(Screen.width, Screen.height);
        c.anchoredPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
        return c;
    }

    [Fact]
    public void GameObjectDragHandlerDragsAndKeepsTheObjectOnScreen()
    {
        RectTransform canvas = ScreenCanvas();
        GameObjectDragHandler h = Make<GameObjectDragHandler>(canvas, true);
        RectTransform rt = (RectTransform)h.transform;
        // A pivot at zero puts the 100 × 100 box's bottom-left at anchoredPosition, so x is kept
        // within −360 to 260 and y within −640 to 540.
        rt.pivot = Vector2.zero;
        rt.anchoredPosition = new Vector2(-500, 0);
        int moved = 0;
        h.onPosChanged = () => moved++;
        h.gameObject.SetActive(true);
        FrameLoop.Step();
        Assert.Equal(new Vector2(-360, 0), rt.anchoredPosition); // Start clamps it in
        h.OnBeginDrag(At(100, 100));
        h.OnDrag(At(150, 80));
        // The drag moves by the pointer delta: (50, −20) from (−360, 0).
        Assert.Equal(new Vector2(-310, -20), rt.anchoredPosition);
        h.OnDrag(At(1000, 2000));
        Assert.Equal(new Vector2(260, 540), rt.anchoredPosition); // the 100 x 100 box stays inside
        // moved counts the onPosChanged calls over Start and the two drags.
        Assert.Equal(3, moved);
    }

    [Fact]
    public void MapInputManagerDragsFlingsSpringsBackZoomsAndMoves()
    {
        RectTransform canvas = ScreenCanvas();
        MapInputManager map = Make<MapInputManager>(canvas, true);
        RectTransform rt = (RectTransform)map.transform;
        // With anchors and pivot at the canvas's bottom-left (−360, −640), the map's origin is at
        // (−860, −1140) in canvas space.
        rt.anchorMin = rt.anchorMax = rt.pivot = Vector2.zero;
        rt.sizeDelta = new Vector2(2000, 3000);
        rt.anchoredPosition = new Vector2(-500, -500);
        map.padding = new Vector2(50, 50);
        Vector2 clicked = Vector2.zero;
        map.onClickEvent = p => clicked = p;
        map.gameObject.SetActive(true);
        map.OnPointerDown(At(100, 200));
        map.OnPointerUp(At(102, 200));
        // The 2 px move still counts as a click, reported at the release: screen (102, 200) is
        // (−258, −440) on the canvas, and adding 860 and 1140 gives map (602, 700).
        Near(new Vector2(602, 700), clicked);

        map.OnPointerDown(At(400, 600));
        map.OnBeginDrag(At(400, 600));
        map.OnDrag(At(300, 600));
        // Dragging left by 100 moves the map by −100 on x, and y stays the same.
        Assert.Equal(new Vector2(-600, -500), rt.anchoredPosition);
        map.OnEndDrag(At(300, 600));
        FrameLoop.Run(15);
        Assert.InRange(rt.anchoredPosition.x, -700f, -610f); // the fling ran on and stopped
        Assert.Equal(-500f, rt.anchoredPosition.y);

        map.OnPointerDown(At(300, 600));
        map.OnBeginDrag(At(300, 600));
        map.OnDrag(At(900, 600));
        map.OnEndDrag(At(900, 600));
        FrameLoop.Run(35);
        Assert.Equal(-50f, rt.anchoredPosition.x, 3); // flung into the edge, it sprang back to the padding

        // Pinch: fingers 100 apart, then 300: scale 1 + 200 / |screen| * 2, the midpoint kept in place.
        Vector2 mid = new Vector2(350, 600), before;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, mid, null, out before);
        Input.touchList.Add(new Touch { position = new Vector2(300, 600), phase = TouchPhase.Began });
        Input.touchList.Add(new Touch { position = new Vector2(400, 600), phase = TouchPhase.Began });
        // The first frame with two touches records their start distance of 100.
        FrameLoop.Step();
        Input.touchList[0] = new Touch { position = new Vector2(200, 600), phase = TouchPhase.Moved };
        Input.touchList[1] = new Touch { position = new Vector2(500, 600), phase = TouchPhase.Moved };
        // The frame with the touches moved applies the pinch.
        FrameLoop.Step();
        Assert.Equal(1f + 200f / new Vector2(Screen.width, Screen.height).magnitude * 2f, map.currentScale, 4);
        Vector2 after;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, mid, null, out after);
        Assert.True(Vector2.Distance(before, after) < 0.01f, before + " " + after);
        Input.touchList[1] = new Touch { position = new Vector2(500, 600), phase = TouchPhase.Canceled };
        FrameLoop.Step();
        // The touches are cleared so the drags that follow are not read as touches.
        Input.touchList.Clear();
        Vector2 pinched = rt.anchoredPosition;
        map.OnBeginDrag(At(300, 600));
        map.OnDrag(At(290, 600));
        Assert.Equal(pinched.x - 10, rt.anchoredPosition.x, 3); // a cancelled pinch leaves the map draggable

        bool arrived = false;
        // The finish callback is registered before Goto so it fires when the move ends.
        map.SetGotoFinish(() => arrived = true);
        map.Goto(new Vector2(800, 1200), 2);
        FrameLoop.Run(20);
        Vector2 centre;
        // (360, 640) is the screen centre, where Goto is expected to have put map point (800,
        // 1200).
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, new Vector2(360, 640), null, out centre);
        Assert.True(arrived);
        Assert.True(Vector2.Distance(new Vector2(800, 1200), centre) < 0.01f, centre.ToString());

        // FocusTo brings the map point under a screen point to the centre, at the zoom the map has.
        Vector2 spot;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, new Vector2(500, 900), null, out spot);
        map.FocusTo(new Vector2(500, 900), 0.3f);
        FrameLoop.Run(12);
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, new Vector2(360, 640), null, out centre);
        Near(spot, centre);
    }

    [Fact]
    public void PointerHandlerReportsPressAtItsWorldPointAndRepeatsALongPress()
    {
        Camera cam = new GameObject("cam", typeof(Camera)).GetComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 640;
        // An orthographic size of 640 on the 720 × 1280 screen covers x from −360 to 360 and y
        // from −640 to 640, so screen (720, 0) maps to world (360, −640).
        cam.transform.position = new Vector3(0, 0, -10);
        PointerHandler h = Make<PointerHandler>(cam.transform);
        // The long press is tied to this button.
        h.longClickButton = new GameObject("btn").AddComponent<UnityEngine.UI.Button>();
        List<string> log = new List<string>();
        h.onPointerDown = p => log.Add("down " + p);
        h.onPointerUp = go => log.Add("up");
        h.onPointerClick = () => log.Add("click");
        h.onLongClick.AddListener(n => log.Add("long " + n));
        h.onLongClickCancel.AddListener(() => log.Add("cancel"));
        h.gameObject.SetActive(true);
        h.OnPointerDown(At(720, 0));
        FrameLoop.Run(15); // held 0.5 s: a repeat every 0.2 s
        h.OnPointerUp(At(720, 0));
        h.OnPointerClick(At(720, 0));
        h.OnPointerDown(At(360, 640));
        // A short press still reports long 0 after the release, followed by cancel.
        h.OnPointerUp(At(360, 640));
        Assert.Equal(new[] { "down " + new Vector3(360, -640, -10), "long 1", "long 2", "up", "cancel", "click",
            "down " + new Vector3(0, 0, -10), "up", "long 0", "cancel" }, log);

        // A listener that disables the button mid-hold: the release still ends the repeats.
        log.Clear();
        // This listener is added after the logging ones, so "long 1" is logged before it disables
        // the button.
        h.onLongClick.AddListener(n => h.longClickButton.interactable = false);
        h.OnPointerDown(At(360, 640));
        FrameLoop.Run(8);
        h.OnPointerUp(At(360, 640));
        FrameLoop.Run(15);
        // After the release, 15 more frames bring no further repeat and no cancel.
        Assert.Equal(new[] { "down " + new Vector3(0, 0, -10), "long 1", "up" }, log);
    }
}
