/*
 * Keeps a one-axis scroll position for a UI rect and turns drags into movement with an elastic
 * edge. On release, the position either tweens back inside its range or coasts at the last drag
 * speed. currentPos runs from 0 at the start down to -(totalSize - maskSize). Each change is
 * followed by a call to the virtual UpdateCurrentPos, which subclasses use to place their content.
 * Pulling past the start can show topLoading and hand control to dealDragTopHandler until
 * FinishDragTop is called.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [RequireComponent(typeof(TPixelMask))]
    [CustomLuaClass]
    public class TScroller : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        [HideInInspector]
        public bool isLock = false;
        public bool isVertical = true; //是否是垂直滚动
        /// <summary>
        /// Content length, set through SetContentSize. addMaskSize, which is totalSize minus
        /// maskSize, is how far the content can scroll.
        /// </summary>
        protected float totalSize = 100f; //总大小

        public GameObject topLoading;
        public System.Action dealDragTopHandler;
        public System.Action endDragHandler;
        
        [HideInInspector]
        public float currentPos = 0; //当前滚动的值
        [HideInInspector]
        public float maskSize = 0f; //遮罩大小
        /// <summary>
        /// Set to 20% of maskSize. Drag resistance past an edge reaches full stop at this distance,
        /// and topLoading appears at half of it.
        /// </summary>
        protected float tweenSize = 20f; //缓动差值
        protected float dragSpeed = 1f; //拖动速度
        
        /// <summary>
        /// Set while dealDragTopHandler's work is pending. It blocks drags, release handling and
        /// ScrollToPos until FinishDragTop clears it.
        /// </summary>
        private bool isTopLoading = false;
        
        private bool isStartDrag = false;
        /// <summary>
        /// Lets LateUpdate shift currentPos by the change in mask size. For example, a mask growing
        /// from 600 to 700 at -300 moves the position to -200, before clamping.
        /// </summary>
        private float prevMaskSize = -1f;


        private bool _isInit = false; //大小是否已经初始化
        protected float addMaskSize;  //总和的遮罩大小-遮罩大小

        public void FinishDragTop()
        {
            this.isTopLoading = false;
        }

        /// <summary>
        /// Vertical gives 1 and horizontal gives -1, so that swiping up or swiping left both lower
        /// currentPos in OnDrag.
        /// </summary>
        public int GetFlag() //获取操作方向
        {
            return this.isVertical ? 1 : -1;
        }

        public float GetRectSize(Rect r)
        {
            return this.isVertical ? Mathf.Abs(r.height) : Mathf.Abs(r.width);
        }

        public float InverseGetRectSize(Rect r)
        {
            return this.isVertical ? Mathf.Abs(r.width) : Mathf.Abs(r.height);
        }

        public float GetVectorSize(Vector2 v)
        {
            return this.isVertical ? v.y : v.x;
        }

        public Vector2 SetVectorSize(Vector2 v, float h)
        {
            if (this.isVertical)
            {
                v.y = h;
            }
            else
            {
                v.x = h;
            }
            return v;
        }

        /// <summary>
        /// Writes the cross axis. In horizontal mode the value is stored negated in y.
        /// </summary>
        public Vector2 InverseSetVectorSize(Vector2 v, float h)
        {
            if (this.isVertical)
            {
                v.x = h;
            }
            else
            {
                v.y = -h;
            }
            return v;
        }

        /// <summary>
        /// Recomputes the mask-dependent values once after a dimension change or a SetContentSize
        /// call. A currentPos of exactly 0 is left at the start rather than shifted.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (!_isInit)
            {
                RectTransform tran = this.transform as RectTransform;
                maskSize = GetRectSize(tran.rect); //获取到该物体的大小
                if (prevMaskSize < 0f)
                {
                    prevMaskSize = maskSize;
                }
                tweenSize = maskSize * 0.2f;
                addMaskSize = totalSize - maskSize;

                float subSize = maskSize - prevMaskSize;
                if (currentPos != 0)
                {
                    currentPos = Mathf.Clamp(currentPos + subSize, Mathf.Min(0, -addMaskSize), 0);
                }
                prevMaskSize = maskSize;

                UpdateCurrentPos();
                _isInit = true;
            }
        }
        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            _isInit = false;
        }
        /// <summary>
        /// Updates the sizes at once and flags LateUpdate to re-clamp and re-render on the next
        /// frame.
        /// </summary>
        public virtual void SetContentSize(float size)
        {
            this.totalSize = size;
            RectTransform tran = this.transform as RectTransform;
            maskSize = GetRectSize(tran.rect); //获取到该物体的大小
            tweenSize = maskSize * 0.2f;
            addMaskSize = totalSize - maskSize;
            _isInit = false;
        }
        Vector2 ScreenToLocal(PointerEventData eventData)
        {
            Vector2 localPos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(this.transform as RectTransform, eventData.position, eventData.pressEventCamera, out localPos);
            return localPos;
        }

        Vector2 dragStartPos = Vector2.zero;
        float dir = 1f;
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            // A drag begun while locked starts nothing, so a later unlock does not resume the last
            // one.
            isStartDrag = false;
            if (this.isLock)
            {
                return;
            }
            isTween = false;
            isAcc = false;
            isStartDrag = true;
            dragStartPos = ScreenToLocal(eventData);
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!isStartDrag) //说明开始拖动就在mask以外
            {
                return;
            }
            if (this.isLock)
            {
                return;
            }

            if (this.isTopLoading) {
                return;
            }

            Vector2 localPos = ScreenToLocal(eventData);
            Vector2 subLocalPos = (localPos - dragStartPos);

            float curSpeed = GetVectorSize(subLocalPos) / Time.deltaTime;
            curSpeed = Mathf.Abs(curSpeed);
            // Smoothed speed, moving 30% toward this frame's speed, which coasting uses after
            // release.
            speed = Mathf.Lerp(speed, curSpeed, 0.3f);
            dragStartPos = localPos;

            float subValue;

            subValue = -GetVectorSize(subLocalPos) * GetFlag();


            if (subValue == 0f)
            {
                dir = 0f;
            }
            else
            {
                dir = subValue / Mathf.Abs(subValue);
            }

            // Overshoot past the edge in the direction of the drag, capped at tweenSize. The drag
            // is scaled by (1 - overshoot / tweenSize)². For example, with tweenSize 120 and an
            // overshoot of 60 the factor is 0.25, so a 10-unit drag moves 2.5. At the cap the drag
            // no longer moves the content.
            float effectSubSize = 0;

            if (currentPos > 0f && subValue > 0)
            {
                effectSubSize = Mathf.Abs(currentPos);
            }
            else if (-currentPos > Mathf.Max(0, addMaskSize) && subValue < 0)
            {
                effectSubSize = -currentPos - Mathf.Max(0, addMaskSize);
            }

            effectSubSize = Mathf.Min(effectSubSize, tweenSize);

            float effectEaseFactor = Mathf.Pow(1f - effectSubSize / tweenSize, 2);

            if (topLoading != null) {
                this.topLoading.gameObject.SetActive(false);
            }

            // topLoading is visible only while the content is pulled at least half of tweenSize
            // past the start.
            if (currentPos >= tweenSize*0.5f &&  topLoading !=null) {
                this.topLoading.gameObject.SetActive(true);
            }

            currentPos += subValue * dragSpeed * effectEaseFactor;

            UpdateCurrentPos();
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (!isStartDrag) //说明开始拖动就在mask以外
            {
                return;
            }
            if (this.isLock)
            {
                return;
            }

            // Releasing with topLoading visible hides it. When a handler is set, it starts the
            // top-loading state, which skips the bounce back.
            if (this.topLoading != null && this.topLoading.gameObject.activeSelf) {
                this.topLoading.gameObject.SetActive(false);
                if (this.dealDragTopHandler != null) {
                    isTopLoading = true;
                    this.dealDragTopHandler();
                }
            }

            if (this.isTopLoading) {
                return;
            }


            float outValue = 0f;

            // Past the start, the position tweens back to 0. Past the end, it tweens to the last
            // valid value, both over 0.4 seconds. Inside the range, the content coasts.
            if (currentPos > 0f)
            {
                outValue = 0f;
                Tween(outValue, 0.4f);
            }
            else if (-currentPos > addMaskSize)
            {
                outValue = Mathf.Min(0, -addMaskSize);
                Tween(outValue, 0.4f);
            }
            else
            {
                if (eventData != null)
                {
                    Acc();
                }
            }

            if(this.endDragHandler!=null){
                Debug.Log(outValue);
                this.endDragHandler();
            }
        }


        /// <summary>
        /// Cancels any tween or coasting and clamps the target to the scroll range. A time of 0 or
        /// less jumps there immediately.
        /// </summary>
        public void ScrollToPos(float pos, float time = 0.5f)
        {
            if (this.isTopLoading) {
                return;
            }
            isAcc = false;
            isTween = false;

            pos = Mathf.Clamp(pos, Mathf.Min(0, -addMaskSize), 0);

            if (time > 0f)
            {
                Tween(pos, time);
            }
            else
            {
                this.currentPos = pos;
                UpdateCurrentPos();
            }
        }

        /// <summary>
        /// Hook called after each change of currentPos. The base class does nothing.
        /// </summary>
        protected virtual void UpdateCurrentPos()
        {

        }

        void Acc()
        {
            this.isAcc = true;
        }

        bool isTween;
        float tweenStartTime;
        float tweenTotalTime;
        float toPos;
        void Tween(float to, float t)
        {
            isTween = true;
            toPos = to;
            this.tweenStartTime = Time.time;
            this.tweenTotalTime = t;
        }

        bool isAcc;
        float speed;
        /// <summary>
        /// The tween lerps from the current value, not from the start value, so movement eases out
        /// and lands on toPos once progress reaches 1. Coasting loses 4000 units per second of
        /// speed and stops at 0 or at the first frame that would leave the range, clamped to the
        /// edge.
        /// </summary>
        protected virtual void Update()
        {
            if (isTween)
            {
                float progress = Time.time - tweenStartTime;
                progress /= tweenTotalTime;
                if (progress >= 1f)
                {
                    isTween = false;
                    progress = 1f;
                }
                this.currentPos = Mathf.Lerp(currentPos, toPos, progress);
                UpdateCurrentPos();
            }
            else
            {
                if (isAcc)
                {
                    speed -= Time.deltaTime * 4000;
                    if (speed <= 0)
                    {
                        speed = 0;
                        isAcc = false;
                    }
                    currentPos += speed * Time.deltaTime * dir;
                    float clampValue = Mathf.Clamp(currentPos, Mathf.Min(0, -addMaskSize), 0f);
                    if (currentPos != clampValue)
                    {
                        currentPos = clampValue;
                        isAcc = false;
                    }
                    UpdateCurrentPos();
                }
            }
        }
    }
}
