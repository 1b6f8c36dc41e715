/*
 * Pans and zooms a map RectTransform inside its canvas, driven by a single state value. Pointer
 * and drag handlers move the map with the finger and keep a smoothed velocity. On release, Update
 * either coasts the map along that velocity (Tween) or eases it back inside the padding band
 * (Back). Two-finger touches read in Update switch to Scale and zoom around the pinch midpoint,
 * and while Scale is active every pointer handler returns early. Goto and FocusTo start scripted
 * moves that Update plays frame by frame, and every position write goes through SafeSetMapPos,
 * which clamps the map and raises onMapChange.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;

[CustomLuaClass]
public class MapInputManager : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IDragHandler, IBeginDragHandler, IEndDragHandler {
    /// <summary>
    /// Only one state is active at a time: Down means pressed but not yet dragged, Tween is the
    /// coast after release, Back is the ease into the padding band, and Goto and Focus are the
    /// scripted moves.
    /// </summary>
    private enum InputStatus {
        None,
        Down,
        Move,
        Tween,
        Scale,
        Back,
        Goto,
        Focus
    }

    public System.Action onMapChange;
    public Canvas canvas;
    /// <summary>
    /// Inset, in position units, that the map eases back to after reaching an edge. The drag itself
    /// is clamped with zero padding, so padding only acts once a drag ends or a coast hits an edge.
    /// </summary>
    public Vector2 padding = new Vector2(1, 1);
    /// <summary>
    /// Lowest and highest zoom; ScaleWithPosition can still raise the result above the low end so
    /// the map covers the canvas.
    /// </summary>
    public Vector2 scaleRange = new Vector2(1, 5);
    /// <summary>
    /// Compared in canvas units with the press position; a release within this distance counts as a
    /// click.
    /// </summary>
    public float dragThreshold = 5;
    private Vector2 moveSpeed = Vector2.zero;
    private float moveAcc = 4000;
    public float currentScale = 1;
    /// <summary>
    /// How far the map sits outside the padding band when a Back ease starts; Update shrinks it to
    /// zero and applies each frame's change to the position.
    /// </summary>
    private Vector2 overPadding = Vector2.zero;

    public AnimationCurve moveCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    private RectTransform rt;
    private RectTransform canvasRt;
    private InputStatus curInputStatus;

    public System.Action<Vector2> onClickEvent;
    public System.Action<Vector2> onHold;
    public System.Action<Vector2> onHoldCancel;
    public System.Action onBeginDrag;
    public System.Action onEndDrag;
    private System.Action onGotoFinish;
    public bool lockX, lockY, lockScale;

    private Vector2 moveDir;
    private float moveSpeedV;

    private void Awake() {
        if(canvas == null)
            canvas = GetComponentInParent<Canvas>();
        rt = (RectTransform)transform;
        canvasRt = (RectTransform)canvas.transform;
        // Screen diagonal in pixels, used to normalise pinch distance so zoom speed does not
        // depend on resolution.
        screenSize = new Vector2(Screen.width, Screen.height).magnitude;
    }

    void OnEnable() {
        // Re-enabling drops any unfinished coast, ease or scripted move.
        curInputStatus = InputStatus.None;
    }

    #region drag operation
    Vector2 startRtPos;
    Vector2 startMousePos;
    Vector2 prevMousePos;
    float touchStartDistance = -1;

    //down up
    public void OnPointerDown(PointerEventData eventData) {
        if(curInputStatus == InputStatus.Scale) return;

        //handle move status 
        if(curInputStatus == InputStatus.Move) {
            // A press that arrives while a drag is still in Move reports that drag's end first.
            if(onEndDrag != null) onEndDrag();
        }

        Vector2 mousePos = eventData.position;
        // Setting Down also stops any Tween, Back, Goto or Focus in progress, because Update only
        // plays those states.
        curInputStatus = InputStatus.Down;
        startRtPos = rt.anchoredPosition;
        startMousePos = ScreenPosToCanvasPos(mousePos);
        prevMousePos = startMousePos;
        // onHold gets the pressed point in map-local coordinates.
        if(onHold != null) onHold(ScreenPosToMapPos(mousePos));
    }

    public void OnPointerUp(PointerEventData eventData) {
        if(curInputStatus == InputStatus.Scale) return;
        if(curInputStatus == InputStatus.Down) {
            Vector2 mousePos = eventData.position;
            // Only a press that stayed Down (no drag began) and moved at most dragThreshold
            // becomes a click; after a drag the state is Move and nothing happens here.
            if(Vector2.Distance(ScreenPosToCanvasPos(mousePos), startMousePos) <= dragThreshold) {
                moveSpeed = Vector2.zero;
                curInputStatus = InputStatus.None;
                if(onClickEvent != null) onClickEvent(ScreenPosToMapPos(mousePos));
            }
        }
    }

    #region Move
    public void OnBeginDrag(PointerEventData eventData) {
        if(curInputStatus == InputStatus.Scale) return;
        if(onBeginDrag != null) onBeginDrag();
        curInputStatus = InputStatus.Move;
        // Offsets are measured from where the drag began rather than where the finger went down,
        // so the distance moved before the EventSystem started the drag does not make the map
        // jump.
        startRtPos = rt.anchoredPosition;
        startMousePos = ScreenPosToCanvasPos(eventData.position);
        prevMousePos = startMousePos;
    }

    public void OnDrag(PointerEventData eventData) {
        if(curInputStatus == InputStatus.Scale) return;
        if(curInputStatus == InputStatus.Move) {
            Vector2 mousePos = eventData.position;
            Vector2 p = ScreenPosToCanvasPos(mousePos);
            // The position is start plus total offset rather than a per-frame sum, so clamping at
            // an edge builds no drift and the map follows the finger again once it comes back.
            Vector2 dis = p - startMousePos;

            var moveDis = p - prevMousePos;
            prevMousePos = p;
            // The per-frame velocity is scaled by 0.8 and blended 30% into the running value, so a
            // single jittery frame changes the release speed only partly.
            var moveSpeedTemp = moveDis / Time.deltaTime * 0.8f;
            moveSpeed = Vector2.Lerp(moveSpeed, moveSpeedTemp, 0.3f);

            if(lockX) {
                moveSpeed.x = 0;
                dis.x = 0;
            }
            if(lockY) {
                moveSpeed.y = 0;
                dis.y = 0;
            }
            SafeSetMapPos(startRtPos + dis);
        }
    }

    public void OnEndDrag(PointerEventData eventData) {
        if(curInputStatus == InputStatus.Scale) return;
        if(curInputStatus == InputStatus.Move) {
            if(onEndDrag != null) onEndDrag();
            //move end speed
            moveSpeedV = moveSpeed.magnitude;
            moveDir = moveSpeed.normalized;
            overPadding = Vector2.zero;
            //back padding
            var r = rt.anchoredPosition;
            var safeStop = GetSafeMapPaddingPos(r, padding);
            // Example: map 2000 wide at scale 1, canvas 1000, padding 1, dragged to the edge x =
            // 0. The band is [-999, -1], so overPadding.x = 1 and Back moves the map 1 unit in.
            // Inside the band the map coasts instead.
            if((r.x != safeStop.x && !lockX) || (r.y != safeStop.y && !lockY)) {
                curInputStatus = InputStatus.Back;
                overPadding = r - safeStop;
                paddingBackTime = Time.time;
            } else
                curInputStatus = InputStatus.Tween;
        }
    }

    public void OnPointerExit(PointerEventData eventData) {
        if(curInputStatus == InputStatus.Scale) return;
        // Leaving the map before a drag starts cancels the pending click.
        if(curInputStatus == InputStatus.Down) {
            curInputStatus = InputStatus.None;
        }
    }
    #endregion
    #endregion

    #region tween
    float paddingBackTime;

    void Update() {
        TouchInput();
        //goto
        if(curInputStatus == InputStatus.Goto) {
            gotoLerp += Time.deltaTime;
            // Progress is elapsed time over total time, reshaped by moveCurve. The move ends once
            // the curve's output reaches 1, which the default curve does at t = 1.
            float t = gotoLerp / gotoLerpTotal;
            t = moveCurve.Evaluate(t);
            Vector2 p = gotoStartRtPos * (1 - t) + gotoEndRtPos * t;
            p = SafeSetMapPos(p);
            if(t >= 1) {
                t = 1;
            }
            if(t >= 1) {
                curInputStatus = InputStatus.None;
                if(onGotoFinish != null) onGotoFinish();
            }
        }
        //Tween
        else if(curInputStatus == InputStatus.Tween) {
            // Speed drops by moveAcc each second: a release at 2000 units/s coasts for 0.5 s.
            moveSpeedV -= moveAcc * Time.deltaTime;
            if(moveSpeedV <= 0) {
                curInputStatus = InputStatus.None;
                return;
            }

            var r = rt.anchoredPosition + moveDir * moveSpeedV * Time.deltaTime;
            var safeStop = SafeSetMapPos(r);
            // A clamped result means the coast hit an edge. The unclamped r is then tested against
            // the padded band to choose between easing back (Back) and stopping.
            if(r != safeStop) {
                safeStop = GetSafeMapPaddingPos(r, padding);
                if(r != safeStop) {
                    curInputStatus = InputStatus.Back;
                    overPadding = rt.anchoredPosition - safeStop;
                    paddingBackTime = Time.time;
                } else
                    curInputStatus = InputStatus.None;
            }
        }
        //Back
        else if(curInputStatus == InputStatus.Back) {
            var prevOverPadding = overPadding;
            // Time since the ease began, capped at 1 s, is used as the lerp fraction each frame.
            // With overPadding 1, a frame at 0.25 s leaves 0.75 and moves the map 0.25 back; at 1
            // s it reaches zero and the state returns to None.
            var deltaTime = (Time.time - paddingBackTime);
            if(deltaTime >= 1) {
                deltaTime = 1;
                curInputStatus = InputStatus.None;
            }
            overPadding = Vector2.Lerp(overPadding, Vector2.zero, deltaTime);
            var overPaddingChange = overPadding - prevOverPadding;
            SafeSetMapPos(rt.anchoredPosition + overPaddingChange);
        }
        //focusTo
        else if(curInputStatus == InputStatus.Focus) {
            // Here gotoEndRtPos holds a map-local point, not a position. The target is recomputed
            // each frame from the current scale. After tweenTm the map stays pinned to the target
            // every frame until another input changes the state.
            Vector2 v = canvasRt.rect.size * 0.5f - gotoEndRtPos * currentScale;
            var deltaTime = (Time.time - focusStartTm);
            if(deltaTime < tweenTm) {
                v = Vector2.Lerp(gotoStartRtPos, v, Mathf.Clamp01(deltaTime / tweenTm));
            }
            SafeSetMapPos(v);
        }
    }
    #endregion

    #region scale
    void WinInput() {
        //scale for pc
        float scroll = Input.mouseScrollDelta.y;
        if(scroll != 0) {
            ScaleWithPosition(Input.mousePosition, currentScale + scroll * 0.1f);
        }
    }

    void TouchInput() {
        //touch
        if(Input.touchCount == 2) {
            var t1 = Input.GetTouch(0);
            var t2 = Input.GetTouch(1);
            // A one-finger drag that the second finger turns into a pinch ends here.
            if(curInputStatus == InputStatus.Move && onEndDrag != null) onEndDrag();
            curInputStatus = InputStatus.Scale;
            if(t1.phase == TouchPhase.Began || t2.phase == TouchPhase.Began) {
                touchStartDistance = Vector2.Distance(t1.position, t2.position);
                startScaleFocusPos = t1.position + t2.position;
                startScaleFocusPos /= 2;
                touchStartScale = currentScale;
            }
            if(t1.phase == TouchPhase.Moved || t2.phase == TouchPhase.Moved) {
                float distance = (Vector2.Distance(t1.position, t2.position) - touchStartDistance) / screenSize * 2f;
                ScaleWithPosition(startScaleFocusPos, touchStartScale + distance);
            }
            if(t1.phase == TouchPhase.Ended || t2.phase == TouchPhase.Ended || t1.phase == TouchPhase.Canceled || t2.phase == TouchPhase.Canceled) {
                // Lifting or cancelling either finger ends the pinch, and the pointer handlers
                // work again on the next press.
                curInputStatus = InputStatus.None;
            }
        }
    }

    void ScaleWithPosition(Vector3 pos, float scale) {
        if(lockScale) return;
        scale = Mathf.Clamp(scale, scaleRange.x, scaleRange.y);
        var r = rt.sizeDelta;
        var c = canvasRt.sizeDelta;
        // After the range clamp, the scale is raised to the lowest value at which the map minus
        // its padding still covers the canvas on both axes. Example: canvas 1000×600, map
        // 2000×1000 and padding 1 give minima 600/998 ≈ 0.60 and 1000/1998 ≈ 0.50.
        scale = Mathf.Max(scale,
            c.y / (r.y - padding.y * 2f),
            c.x / (r.x - padding.x * 2f));

        currentScale = scale;
        // The map-local point under pos is read before localScale changes. Shifting the position
        // by that point times the scale change then keeps the point under pos.
        Vector2 mouseMapPos = ScreenPosToMapPos(pos);
        var curScale = rt.localScale;
        float diffScale = scale - curScale.x;
        rt.localScale = Vector3.one * scale;
        SafeSetMapPos(rt.anchoredPosition - mouseMapPos * diffScale);
    }
    #endregion

    #region safe pos

    public Vector2 SafeSetMapPos(Vector2 pos) {
        // Clamps with zero padding so the scaled map covers the canvas, then keeps both
        // coordinates at or below 0, and returns the position actually applied.
        pos = GetSafeMapPaddingPos(pos, Vector2.zero);
        pos.x = Mathf.Min(0, pos.x);
        pos.y = Mathf.Min(0, pos.y);
        rt.anchoredPosition = pos;
        if(onMapChange != null) onMapChange();
        return pos;
    }

    Vector2 GetSafeMapPaddingPos(Vector2 pos, Vector2 padding) {
        Vector2 size = rt.sizeDelta;
        Vector2 viewArea = canvasRt.sizeDelta;
        size.x *= rt.localScale.x;
        size.y *= rt.localScale.y;
        // The allowed range per axis is [view − scaled size + padding, −padding]. Example: map
        // 2000 at scale 1, view 1000 and padding 0 give [−1000, 0].
        pos.x = Mathf.Clamp(pos.x, viewArea.x - size.x + padding.x, -padding.x);
        pos.y = Mathf.Clamp(pos.y, viewArea.y - size.y + padding.y, -padding.y);
        return pos;
    }

    Vector2 ScreenPosToCanvasPos(Vector3 pos) {
        Vector2 localPos;
        // Converts into the canvas's local space through the canvas camera; drag and click
        // distances are measured in these units.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRt, pos, canvas.worldCamera, out localPos);
        return localPos;
    }

    Vector2 ScreenPosToMapPos(Vector3 pos) {
        Vector2 localPos;
        // Like ScreenPosToCanvasPos but into the map's own local space, which scales with the map;
        // callbacks and the Goto/FocusTo targets use these coordinates.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, pos, canvas.worldCamera, out localPos);
        return localPos;
    }
    #endregion

    #region Those settings
    public void SetDragable(bool able) {
        // Only switches panning on or off; zoom stays under lockScale.
        lockX = !able;
        lockY = !able;
    }

    public void SetGotoFinish(System.Action action) {
        onGotoFinish = action;
    }

    public void Goto(Vector2 pos, int factor) {
        rt = (RectTransform)transform;
        curInputStatus = InputStatus.Goto;
        gotoStartRtPos = rt.anchoredPosition;
        // The target puts the map-local point pos at the screen centre: the offset from pos to the
        // centre's map point, times the scale, is added to the current position.
        gotoEndRtPos = gotoStartRtPos + (ScreenPosToMapPos(new Vector2(Screen.width, Screen.height) * 0.5f) - pos) * currentScale;
        var distance = (gotoEndRtPos - gotoStartRtPos).magnitude / 10000;
        gotoLerp = 0;
        // Duration is 1 / ((sin(distance / 10000) + 1) × factor). With factor 2, a zero-length
        // move takes 0.5 s and a 5000-unit move about 0.34 s.
        gotoLerpTotal = 1 / ((Mathf.Sin(distance) + 1) * factor);
    }

    public void MoveTo(Vector2 pos) {
        gotoStartRtPos = rt.anchoredPosition;
        // Instant form of the Goto offset, aimed at screen point (0, 0), the bottom-left corner;
        // the state is left unchanged.
        gotoEndRtPos = gotoStartRtPos + (ScreenPosToMapPos(new Vector2(0f, 0f)) - pos) * currentScale;

        SafeSetMapPos(gotoEndRtPos);
    }

    Vector2 gotoStartRtPos;
    Vector2 gotoEndRtPos;
    float gotoLerp;
    float gotoLerpTotal;

    /// <summary>
    /// focus to screenpos
    /// </summary>
    /// <param name="screenpos">屏幕内的位置</param>
    /// <param name="tweenTime">渐进时长，不大于0时直接跳转</param>
    public void FocusTo(Vector2 screenpos, float tweenTime) {
        rt = (RectTransform)transform;
        // Any running state is cancelled first; a zero or negative tweenTime jumps straight to the
        // target.
        curInputStatus = InputStatus.None;
        if(0f >= tweenTime) {
            var v = canvasRt.rect.size * 0.5f - ScreenPosToMapPos(screenpos) * currentScale;
            SafeSetMapPos(v);
        } else {
            gotoStartRtPos = rt.anchoredPosition;
            // Stores the map-local point; Update turns it into a position every frame.
            gotoEndRtPos = ScreenPosToMapPos(screenpos);
            focusStartTm = Time.time;
            tweenTm = tweenTime;
            curInputStatus = InputStatus.Focus;
        }
    }

    Vector2 startScaleFocusPos;
    float touchStartScale;

    float screenSize;

    float focusStartTm;
    float tweenTm;
    #endregion
}
