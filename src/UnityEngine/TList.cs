/*
 * Lays out a scrolling list of entries identified by id and ordered by score, on top of
 * TScroller's scroll position. Entries live both in datas, whose order defines layout and each
 * entry's index, and in datasMap, keyed by id. The expected order of calls is Init, then AddData
 * for the first batch, which only appends, then InitDone, which sorts, lays out and selects. After
 * that, AddData, RemoveData, UpdateScore and UpdateSize insert in order and re-lay out from the
 * first changed index. HandleChangeData computes positions in a grid col entries wide, sets the
 * content size and calls UpdateCurrentPos, which invokes onRenderFunc for each entry whose
 * UpdatePos reports a change.
 */
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [CustomLuaClass]
    public class TList : TScroller
    {
        /// <summary>
        /// Template that CreateFunc clones. Its rect size along the scroll axis is the default
        /// entry size, its type decides isSelectable, and its animation settings drive
        /// PlayStartAnimation.
        /// </summary>
        public TListItem itemPrefab; //创建对象的预设
        [HideInInspector]
        public bool isSelectable;

        /// <summary>
        /// False from Init until InitDone. While false, AddData only appends entries without
        /// sorting, laying out or scrolling.
        /// </summary>
        private bool isInit = false;
        /// <summary>
        /// Update steps per-entry tweens only during the 0.5 seconds after this time.
        /// </summary>
        private float tweenItemStartTime;

        /// <summary>
        /// Called without a null check wherever shouldRender allows a render, so it must be
        /// assigned before entries are laid out.
        /// </summary>
        public System.Action<TListItem, int> onRenderFunc; //重绘方法
        public System.Action<TListItem, int> onClickFunc;
        public System.Action<int> onSelectFunc; //选中方法
        public System.Action<int> onDeSelectFunc; //取消选中方法
        public System.Action<float> onPositionUpdateFunc;
        public System.Func<int, bool> preCheckSelectEvent; //预check 
        /// <summary>
        /// Receives, on each UpdateCurrentPos, the id of the entry whose centre lies closest to the
        /// centre of the mask.
        /// </summary>
        public System.Action<int> onMainShow;

        public bool isAutoScrollBottom = true; //自动滚动到底部
        public bool isAutoScrollTop = true; //自动滚动到顶部
        [Tooltip("自动到上下的时间")]
        public float autoTime = 0.5f; //自动滚动时间

        /// <summary>
        /// True orders entries by ascending score and false by descending score. Equal scores are
        /// ordered by ascending id either way.
        /// </summary>
        public bool sortClock = true; //是否是逆序
        /// <summary>
        /// Space between rows. Half of it also goes before the first row and after the last one.
        /// </summary>
        public float gap = 15f; //间隔
        [Tooltip("是否在更新data时发生缓动")]
        public bool isUpdateTween = false; //是否有更新动画

        /// <summary>
        /// -1 means no entry is selected.
        /// </summary>
        [HideInInspector]
        public int selectId = -1; //selectId

        // 横向数量
        [Range(1, 10)]
        [Tooltip("横向个数")]
        public int col = 1;
        // 横向间距
        public float colGap = 15f;
        //横向控件大小
        public float colSize = 300f;

        //数据列表
        List<TListDataItem> datas = new List<TListDataItem>();
        /// <summary>
        /// Holds the same entries as datas, keyed by id, so that id lookups do not scan the list.
        /// </summary>
        Dictionary<int, TListDataItem> datasMap = new Dictionary<int, TListDataItem>();

        //预制体对象池
        internal EasyObjectPool<TListItem> prefabPool;
        /// <summary>
        /// Cleared by Init when the prefab has a positive totalDuration, and set again once the
        /// start animation ends. It gates every onRenderFunc call except the ones made during the
        /// start animation.
        /// </summary>
        internal bool shouldRender = true;

        /// <summary>
        /// Factory for the pool. The clone is activated, since the template is hidden in Start, and
        /// parented with worldPositionStays false so it keeps its local layout. Init links the
        /// clone back to this list so its clicks and selections reach it.
        /// </summary>
        TListItem CreateFunc()
        {
            GameObject go = GameObject.Instantiate(this.itemPrefab.gameObject);
            go.SetActive(true);
            go.transform.SetParent(transform, false);
            TListItem item = go.GetComponent<TListItem>();
            item.Init(this);
            return item;
        }

        /// <summary>
        /// Disposal function for the pool. Unity's overloaded bool check skips items that are
        /// already destroyed.
        /// </summary>
        void ClearFunc(TListItem item)
        {
            if (item)
            {
                GameObject.Destroy(item.gameObject);
            }
        }

        /// <summary>
        /// Hides the template so that only the clones made by CreateFunc are shown.
        /// </summary>
        public void Start()
        {
            this.itemPrefab.gameObject.SetActive(false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            for (int i = 0; i < datas.Count; i++)
            {
                datas[i].Destroy();
            }
            datas.Clear();
            datasMap.Clear();
            if (prefabPool != null) {
                prefabPool.Clear();
            }
            onRenderFunc = null;
            onClickFunc = null;
            onSelectFunc = null;
            onDeSelectFunc = null;
            
        }

        protected override void Awake()
        {
            base.Awake();
        }


        /// <summary>
        /// Runs after every scroll change and every layout. It lets each entry update its position,
        /// renders entries that report a change, and tracks the entry nearest the mask centre. For
        /// example, with maskSize 600, an entry at shouldPos 200 with size 200 gives |200 + 100 -
        /// 300| = 0 and wins. Because the comparison is strict, ties go to the earlier entry.
        /// onPositionUpdateFunc receives the last entry's shouldPos minus maskSize, or 0 for an
        /// empty list.
        /// </summary>
        protected override void UpdateCurrentPos()
        {
            base.UpdateCurrentPos();
            int rendIndex = -1;
            float rendSubValue = float.MaxValue;
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].UpdatePos())
                {
                    if (shouldRender)
                    {
                        onRenderFunc(datas[i].item, datas[i].id);
                    }
                }

                float subValue = Mathf.Abs(datas[i].shouldPos + datas[i].size / 2f - this.maskSize / 2f);
                if (subValue < rendSubValue)
                {
                    rendIndex = i;
                    rendSubValue = subValue;
                }
            }

            if(this.onMainShow != null && rendIndex >= 0)
            {
                this.onMainShow(datas[rendIndex].id);
            }

            if (this.onPositionUpdateFunc != null)
            {
                if (datas.Count > 0)
                {
                    TListDataItem data = datas[datas.Count - 1];
                    this.onPositionUpdateFunc(data.shouldPos - maskSize);       
                }
                else
                {
                    this.onPositionUpdateFunc(0f);
                }
            }

        }

        /// <summary>
        /// After the scroller's own update, and only within 0.5 seconds of the last tweened layout,
        /// this advances each entry's tween, repositions it and renders it when its position
        /// changed.
        /// </summary>
        protected override void Update()
        {
            base.Update();
            if (Time.time - tweenItemStartTime > 0.5f)
            {
                return;
            }
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].Update())
                {
                    if (datas[i].UpdatePos())
                    {
                        if (shouldRender)
                        {
                            onRenderFunc(datas[i].item, datas[i].id);
                        }
                    }
                }
            }
        }

        //清理PrefabPool
        public void ClearPool()
        {
            if (prefabPool != null) {
                prefabPool.Clear();
            }
        }

        /// <summary>
        /// Sets the pivots to the top-left corner, so positions are measured down from the top
        /// edge. The pool, and with it isSelectable, is created only on the first call. Later calls
        /// just clear the data and reopen the batch phase for AddData.
        /// </summary>
        public void Init()
        {
            (transform as RectTransform).pivot = new Vector2(0, 1);
            (itemPrefab.transform as RectTransform).pivot = new Vector2(0, 1);

            if (prefabPool == null)
            {
                prefabPool = new EasyObjectPool<TListItem>(CreateFunc, ClearFunc);
                this.isSelectable = this.itemPrefab is TListItemSelectable;
            }
            
            Clear();
            isInit = false;
            if (itemPrefab.totalDuration > 0f)
            {
                shouldRender = false;
            }
        }

        /// <summary>
        /// Closes the batch phase. It sorts the appended entries, lays them all out without
        /// tweening, and selects selectId, or the first entry when no id was preset.
        /// </summary>
        public void InitDone()
        {
            isInit = true;
            if (this.datas.Count == 0)
            {
                return;
            }
            // Sorted ascending by score when sortClock is true and descending otherwise. Equal
            // scores are ordered by id, as InsertDataToList orders them.
            this.datas.Sort((a, b) =>
            {
                if (a.score > b.score)
                {
                    return this.sortClock ? 1 : -1;
                }
                if (a.score < b.score)
                {
                    return this.sortClock ? -1 : 1;
                }
                return a.id.CompareTo(b.id);
            });
            HandleChangeData(0, this.datas.Count, false);

            if (this.selectId == -1 && this.datas.Count > 0)
            {
                this.selectId = this.datas[0].id;
            }
            // selectId is reset before the call because ChildSelect returns early when the id
            // equals the current selection. Resetting makes the preset selection actually apply.
            int selectId = this.selectId;
            this.selectId = -1;
            this.ChildSelect(selectId);
        }
        /// <summary>
        /// Reactivates existing views and resets their start animations to the first frame.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            for (int i = 0; i  < datas.Count; i++)
            {
                if (datas[i].item != null)
                {
                    datas[i].item.gameObject.SetActive(true);
                    datas[i].item.ResetAnim();
                }
            }
        }

        /// <summary>
        /// Ends the locked start-animation state directly, enabling scrolling and rendering without
        /// waiting for the coroutine.
        /// </summary>
        public void FinishStartAnimation()
        {
            isLock = false;
            this.shouldRender = true;
        }

        public void PlayStartAnimation(System.Action callback)
        {
            StartCoroutine(YieldPlayStartAnimation(callback));
        }

        /// <summary>
        /// Locks scrolling and hides the views. If the prefab has start animations, it waits two
        /// end-of-frames. It then starts each view's animation and renders it, ignoring
        /// shouldRender, waiting delayWithIndex after each one, and then waits totalDuration. For
        /// example, 5 views with a delay of 0.1 and a totalDuration of 1 unlock after 0.5 + 1 = 1.5
        /// seconds plus two frames. At the end it unlocks, shows all views, renders them and calls
        /// the callback.
        /// </summary>
        IEnumerator YieldPlayStartAnimation(System.Action callback)
        {
            isLock = true;
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].item != null)
                {
                    datas[i].item.gameObject.SetActive(false);
                }
            }

            
            
            if (itemPrefab.startAnimations.Length > 0) //有item动画则等待2帧
            {
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();
            }
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].item != null)
                {
                    datas[i].item.PlayStartAnim();
                    datas[i].item.gameObject.SetActive(true);
                    onRenderFunc(datas[i].item, datas[i].id);
                    if (itemPrefab.delayWithIndex > 0f)
                    {
                        yield return new WaitForSeconds(itemPrefab.delayWithIndex);
                    }
                }
            }
            if (itemPrefab.totalDuration > 0f)
            {
                yield return new WaitForSeconds(itemPrefab.totalDuration);
            }


            isLock = false;
            this.shouldRender = true;
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].item != null)
                {
                    datas[i].item.gameObject.SetActive(true);
                }
            }
            UpdateAllData();

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Virtual factory, so a subclass can supply its own entry type.
        /// </summary>
        protected virtual TListDataItem CreateItem(int id, int score, float size)
        {
            return new TListDataItem(id, score, size, this);
        }

        public void AddData(int id, int score)
        {
            this.AddData(id, score, -1);
        }

        /// <summary>
        /// A size of -1 means the prefab's rect size along the scroll axis is used. Before
        /// InitDone, a duplicate id is ignored and new entries are appended in call order. After
        /// it, an existing id with a new score is re-sorted through UpdateScore, and one with the
        /// same score is left unchanged.
        /// </summary>
        public void AddData(int id, int score, float size)
        {
            if (size == -1)
            {
                RectTransform tran = itemPrefab.transform as RectTransform;
                size = this.GetRectSize(tran.rect);
            }

            if (!isInit)
            {
                if (!datasMap.ContainsKey(id))
                {
                    TListDataItem data = CreateItem(id, score, size);
                    data.index = datas.Count;
                    datas.Add(data);
                    datasMap.Add(id, data);
                }
                return;
            }
            else
            {
                if (datasMap.ContainsKey(id))
                {
                    if (datasMap[id].score != score)
                    {
                        //如果已经现存了，且分数不等，则更新
                        UpdateScore(id, score);
                    }
                    return;
                }
            }

            TListDataItem dataItem = CreateItem(id, score, size);

            datasMap.Add(id, dataItem);
            int retIndex = InsertDataToList(dataItem);
            // Only entries from the insertion point onward move, so only they are laid out again.
            HandleChangeData(retIndex, datas.Count, true);

            // An entry added as the last one scrolls to the bottom. One added at index 0 first
            // moves currentPos by its size and the gap, so the content already in view does not
            // jump, and then may scroll to the top.
            if (isAutoScrollBottom && retIndex == datas.Count - 1)
            {
                this.ScrollToBottom(true, autoTime);
            }
            else if (retIndex == 0)
            {
                this.currentPos = this.currentPos - size - gap;
                if (this.isAutoScrollTop)
                {
                    ScrollToTop(true, autoTime);
                }
            }


        }

        public void RemoveData(int id)
        {
            if (datasMap.ContainsKey(id))
            {
                TListDataItem item = datasMap[id];
                // The index is read before removal, so the entry that moves into this slot, or the
                // one before it, becomes the new selection. The removed id is let go first, so the
                // selection stays cleared (-1) when the list is empty or the new one is vetoed.
                int index = item.index;
                item.Clear();
                datas.Remove(item);
                datasMap.Remove(id);
                if (this.selectId == id)
                {
                    this.selectId = -1;
                    if (index < datas.Count)
                    {
                        this.ChildSelect(datas[index].id);
                    }
                    else if (index - 1 >= 0)
                    {
                        this.ChildSelect(datas[index - 1].id);
                    }
                    else
                    {
                        this.ChildSelect(-1);
                    }
                }
                HandleChangeData(index, datas.Count, true);
            }
        }

        /// <summary>
        /// Resets the selection and the scroll position and drops all entries. It does not lay out
        /// again or change the content size.
        /// </summary>
        public void Clear()
        {
            selectId = -1;
            currentPos = 0;
            for (int i = 0; i < datas.Count; i++)
            {
                datas[i].Clear();
            }
            datasMap.Clear();
            datas.Clear();
        }

        /// <summary>
        /// Walks the id map, so entries are visited in dictionary order rather than list order.
        /// Only entries that have a view and pass JudgeShouldShow are rendered.
        /// </summary>
        public void UpdateAllData()
        {
            var enumerator = datasMap.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var pair = enumerator.Current;
                TListDataItem item = pair.Value;
                if (item.item != null)
                {
                    if (item.JudgeShouldShow(item.shouldPos))
                    {
                        if (shouldRender)
                        {
                            onRenderFunc(item.item, item.id);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Re-renders a single entry under the same rules as UpdateAllData. An unknown id is
        /// ignored.
        /// </summary>
        public void UpdateData(int id)
        {
            if (datasMap.ContainsKey(id))
            {
                TListDataItem item = datasMap[id];
                if (item.item != null)
                {
                    if (item.JudgeShouldShow(item.shouldPos))
                    {
                        if (shouldRender)
                        {
                            onRenderFunc(item.item, item.id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The new size moves every later entry, so layout is redone from this entry's index.
        /// </summary>
        public void UpdateSize(int id, int size)
        {
            if (datasMap.ContainsKey(id))
            {
                TListDataItem item = datasMap[id];
                item.size = size;
                if (item.item != null)
                {
                    if (item.JudgeShouldShow(item.shouldPos))
                    {
                        item.UpdateSize();
                        if (shouldRender)
                        {
                            onRenderFunc(item.item, item.id);
                        }
                    }
                }

                HandleChangeData(item.index, datas.Count);
            }
        }

        /// <summary>
        /// Re-sorts one entry by removing it and inserting it again. Layout restarts at the smaller
        /// of the old and new index, because every entry between them shifts. For example, a move
        /// from index 5 to index 2, or from 2 to 5, re-lays out from index 2.
        /// </summary>
        public void UpdateScore(int id, int score)
        {
            if (datasMap.ContainsKey(id))
            {
                TListDataItem item = datasMap[id];
                if (item.score != score)
                {
                    int minIndex = item.index;
                    datas.Remove(item);
                    item.score = score;
                    InsertDataToList(item);
                    minIndex = Mathf.Min(minIndex, item.index);
                    HandleChangeData(minIndex, datas.Count);
                }
                return;
            }
        }

        /// <summary>
        /// Inserts before the first entry that must follow the new one, which is one with a higher
        /// score (or a lower score when descending), or one with an equal score and a larger id. If
        /// none is found, the entry is appended. For example, with ascending order and entries (id
        /// 1, score 10), (id 5, score 20), (id 7, score 30), inserting id 3 with score 20 lands at
        /// index 1. Only the inserted entry's index is set here; later entries get theirs in
        /// HandleChangeData.
        /// </summary>
        protected int InsertDataToList(TListDataItem data)
        {
            int index = -1;
            for (int i = 0; i < datas.Count; i++)
            {
                if (this.sortClock ? datas[i].score > data.score : datas[i].score < data.score)
                {
                    datas.Insert(i, data);
                    index = i;
                    break;
                }
                if (datas[i].score == data.score && datas[i].id > data.id)
                {
                    datas.Insert(i, data);
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                datas.Add(data);
                index = datas.Count - 1;
            }

            data.index = index;
            return index;
        }

        /// <summary>
        /// Recomputes index and positions for entries from..end-1. Entries before from must already
        /// hold their positions. A row starts below the first entry of the previous row, so that
        /// entry's size sets the row height. For example, with col 1, gap 15 and sizes of 100,
        /// positions are 7.5, 122.5 and 237.5, and the content size is 237.5 + 100 + 7.5 = 345.
        /// </summary>
        protected void HandleChangeData(int from = 0, int end = 0, bool tween = true)
        {
            if (datas.Count == 0)
            {
                return;
            }
            tween = tween && isUpdateTween;
            tween = false;

            #region
            for (int i = from; i < end; i++)
            {
                datas[i].index = i;

                int rowIndex = i / col;
                int colIndex = i % col;

                if (rowIndex == 0)
                {
                    datas[i].pos = gap / 2f;

                }
                else
                {
                    int topColIndex = (rowIndex - 1) * col;
                    datas[i].pos = datas[topColIndex].pos + datas[topColIndex].size + gap;
                }

                // Cross-axis offset of the column. For example, with colSize 300 and colGap 15,
                // column 1 sits at 315 + 7.5 = 322.5.
                datas[i].inversePos = colIndex * (colSize + colGap) + colGap / 2f;

                if (tween)
                {
                    datas[i].TweenToPos(datas[i].pos);
                }
                else
                {
                    datas[i].showPos = datas[i].pos;
                }
            }

            if (tween)
            {
                this.tweenItemStartTime = Time.time;
            }

            #endregion
            this.SetContentSize(datas[datas.Count - 1].pos + datas[datas.Count - 1].size + gap / 2f);
            UpdateCurrentPos();
        }


        /// <summary>
        /// The scroll target -pos + gap/2 puts the entry's leading edge half a gap from the mask
        /// edge. The first entry, at pos gap/2, maps to 0. ScrollToPos then clamps the target to
        /// the scroll range.
        /// </summary>
        public void ScrollToIndex(int index, float time = 0.5f)
        {
            index = Mathf.Clamp(index, 0, datas.Count - 1);
            if (datas.Count == 0)
            {
                return;
            }
            TListDataItem data = datas[index];
            ScrollToPos(-data.pos + gap / 2f, time);
        }

        /// <summary>
        /// With autoCheck set, this scrolls only when the last entry's shouldPos exceeds maskSize
        /// by less than the entry's own size.
        /// </summary>
        public void ScrollToBottom(bool autoCheck, float time = 0.5f)
        {
            if (datas.Count == 0)
            {
                return;
            }
            TListDataItem data = datas[datas.Count - 1];
            if (autoCheck)
            {
                if (data.shouldPos - maskSize < data.size)
                {
                    ScrollToIndex(datas.Count - 1, time);
                }
            }
            else
            {
                ScrollToIndex(datas.Count - 1, time);
            }
        }

        /// <summary>
        /// With autoCheck set, this scrolls only when the first entry's shouldPos plus twice its
        /// size is above 0.
        /// </summary>
        public void ScrollToTop(bool autoCheck, float time = 0.5f)
        {
            if (datas.Count == 0)
            {
                return;
            }
            TListDataItem data = datas[0];
            if (autoCheck)
            {
                if (data.shouldPos + data.size * 2f > 0f)
                {
                    ScrollToIndex(0, time);
                }
            }
            else
            {
                ScrollToIndex(0, time);
            }

        }

        /// <summary>
        /// preCheckSelectEvent can veto any change, including a deselect with -1. An id that is not
        /// in the map deselects the current entry and sets selectId to -1.
        /// </summary>
        public void ChildSelect(int id)
        {
            if (this.preCheckSelectEvent != null)
            {
                if (!this.preCheckSelectEvent(id))
                {
                    return;
                }
            }

            // The veto callback runs before this check, so it is also asked about repeated ids and
            // about lists that are not selectable.
            if ((id == selectId) || (!this.isSelectable))
            {
                return;
            }

            // The casts rely on every view being a TListItemSelectable. This holds whenever
            // isSelectable is true, because all views are clones of the prefab whose type set that
            // flag.
            if (datasMap.ContainsKey(selectId))
            {
                TListDataItem prevItem = datasMap[selectId];
                prevItem.isSelected = false;
                if (prevItem.item != null)
                {
                    (prevItem.item as TListItemSelectable).isSelected = false;
                }
                if (onDeSelectFunc != null)
                {
                    onDeSelectFunc(this.selectId);
                }
                UpdateData(selectId);
            }
            if (datasMap.ContainsKey(id))
            {
                TListDataItem curItem = datasMap[id];
                curItem.isSelected = true;
                if (curItem.item != null)
                {
                    (curItem.item as TListItemSelectable).isSelected = true;
                }
                if (onSelectFunc != null)
                {
                    onSelectFunc(id);
                }
                UpdateData(id);
            }
            selectId = datasMap.ContainsKey(id) ? id : -1;
        }


        /// <summary>
        /// Returns the scroll value that would put the entry's leading edge at the mask edge, with
        /// the index clamped into range, or 0 for an empty list.
        /// </summary>
        public float GetPosWithIndex(int index)
        {
            if (datas.Count == 0)
            {
                return 0;
            }
            index = Mathf.Clamp(index, 0, datas.Count - 1);
            return -this.datas[index].pos;
        }

        /// <summary>
        /// An unknown id returns 0, the same value as the first entry's index.
        /// </summary>
        public int GetIndex(int id)
        {
            for (int i = 0; i < this.datas.Count; i++)
            {
                if (this.datas[i].id == id)
                {
                    return this.datas[i].index;
                }
            }
            return 0;
        }

        /// <summary>
        /// Maps a list position to an id, or returns -1 when the position is past the end.
        /// </summary>
        public int GetIdx(int index)
        {
            if (index < datas.Count)
            {
                return datas[index].id;
            }
            return -1;
        }

        /// <summary>
        /// True only while the entry currently has a view instance. An unknown id returns false.
        /// </summary>
        public bool ItemIsActive(int id)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                if (datas[i].id == id)
                {
                    if (datas[i].item != null)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            return false;
        }

        public TListItem GetItemWithId(int id)
        {
            for (int i = 0; i < this.datas.Count; i++)
            {
                if (this.datas[i].id == id)
                {
                    return datas[i].item;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search over datas, returning null for an unknown id.
        /// </summary>
        protected TListDataItem GetDataItemWithId(int id)
        {
            for (int i = 0; i < this.datas.Count; i++)
            {
                if (this.datas[i].id == id)
                {
                    return this.datas[i];
                }
            }
            return null;
        }

    }

}
