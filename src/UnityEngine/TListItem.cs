/*
 * Provides the pooled view for a TList entry. Each view holds a link to its list, set by
 * TList.CreateFunc, plus the start animations that the list plays and resets. The clickable
 * variant forwards pointer clicks, or calls from code, to the list's onClickFunc. The selectable
 * variant instead asks the list to select its id, unless the list is locked.
 */
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;


namespace UnityEngine
{
    [CustomLuaClass]
    public class TListItem : ReferGameObjects
    {
        [HideInInspector]
        public int id;
        protected TList parent;
        /// <summary>
        /// Pause that TList waits after starting this view's animation, which staggers the views.
        /// </summary>
        public float delayWithIndex = 0f; //逐个出现时间
        /// <summary>
        /// A positive value makes TList.Init turn rendering off until the start animation ends.
        /// TList then waits this long after the last view starts.
        /// </summary>
        public float totalDuration = -1f; //最长时间

        public TTweenAnimation[] startAnimations = new TTweenAnimation[0];
        public void Init(TList parent)
        {
            this.parent = parent;
        }

        public void ResetAnim()
        {
            for (int i = 0; i < startAnimations.Length; i++)
            {
                startAnimations[i].Stop(TTweenAnimation.STOPACTION.RESET);
            }
        }

        public void PlayStartAnim()
        {
            for (int i = 0; i < startAnimations.Length; i++)
            {
                startAnimations[i].Play();
            }
        }
    }

    [CustomLuaClass]
    public class TListItemClickable : TListItem, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (parent != null)
            {
                if (parent.onClickFunc != null)
                {
                    parent.onClickFunc(this, id);
                }
            }
        }

        /// <summary>
        /// Gives the same result as a pointer click, for callers without pointer event data.
        /// </summary>
        public void ClickHandler()
        {
            if (parent != null)
            {
                if (parent.onClickFunc != null)
                {
                    parent.onClickFunc(this, id);
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
        }

        public void OnPointerUp(PointerEventData eventData)
        {
        }
    }

    [CustomLuaClass]
    public class TListItemSelectable : TListItemClickable
    {
        [HideInInspector]
        public bool isSelected;
        /// <summary>
        /// Replaces the click callback: a selectable view reports only through the list's select
        /// and deselect callbacks.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (!parent.isLock)
            {
                parent.ChildSelect(id);
            }
        }
    }

}
