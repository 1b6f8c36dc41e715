/*
 * Makes other objects track this object's transform. In play mode, whenever the transform has
 * changed, Update sends its world position, local scale and local angles to every FollowItem and
 * then clears hasChanged. Each item applies only the parts it is flagged for, plus a stored
 * offset. Enabling or disabling this component shows or hides followers flagged followActive. The
 * Keep methods register a follower through AddItem and record offsets from the current layout, so
 * its relative placement is kept.
 */
using System.Collections.Generic;
using UnityEngine;
using SLua;

// 用于关联多个物体绑定到此脚本上的物体的transform
[ExecuteInEditMode]
[CustomLuaClass]
public class UIChildTransformMgr : MonoBehaviour
{
    [System.Serializable]
    public class FollowItem
    {
        public GameObject obj;
        public Vector3 posOffset;
        public Vector3 scaleOffset;
        public Vector3 angleOffset;
        public bool followPosition;
        public bool followScale;
        public bool followAngle;
		public bool followActive;

        public void SetActive(bool active)
        {
            if (null != obj && followActive)
            {
                obj.SetActive(active);
            }
        }

        public void SetPosition(Vector3 pos)
        {
            if (null != obj && followPosition)
            {
                // The owner's world position is turned into the follower's parent space. A
                // follower at local x 10 over an owner at parent-space x 0 moves to 15 when the
                // owner reaches 5.
                obj.transform.localPosition = obj.transform.parent.InverseTransformPoint(pos) + posOffset;
            }
        }

        public void SetScale(Vector3 scale)
        {
            if (null != obj && followScale)
            {
                // Scale offsets add rather than multiply: a follower at 1.5 over an owner at 1
                // goes to 2.5 when the owner grows to 2.
                obj.transform.localScale = scale + scaleOffset;
            }
        }

        public void SetAngle(Vector3 angle)
        {
            if (null != obj && followAngle)
            {
                obj.transform.localEulerAngles = angle + angleOffset;
            }
        }
    }

    public FollowItem[] follows;
    // check if a follow obj need to update follow status
    private bool needUpdate = false;

    void Update()
    {
        // Outside play mode nothing is pushed and hasChanged is left set.
        needUpdate = (transform.hasChanged && Application.isPlaying);
        if (needUpdate && follows!= null && follows.Length>0)
        {
            for (int i = 0, imax = follows.Length; i < imax; ++i)
            {
                follows[i].SetPosition(transform.position);
                follows[i].SetScale(transform.localScale);
                follows[i].SetAngle(transform.localEulerAngles);
            }

            transform.hasChanged = false;
        }
    }

    void OnEnable()
    {
        SetFollowsActive(true);
    }

    void OnDisable()
    {
        SetFollowsActive(false);
    }

    void SetFollowsActive(bool active)
    {
        if (follows == null || follows.Length <= 0)
        {
            return;
        }

        for (int i = 0, imax = follows.Length; i < imax; ++i)
        {
            follows[i].SetActive(active);
        }
    }

    private FollowItem AddItem(GameObject obj)
    {
        var item = new FollowItem();
        item.obj = obj;
        if (null == follows)
        {
            follows = new FollowItem[1];
            follows[0] = item;
        }
        else
        {
            var alist = new List<FollowItem>(follows);
			var icount = alist.Count;
			for( var index=0;index<icount;++index)
			{
				// A match by instance ID returns the existing entry and the new item is dropped,
				// so Keep calls on one object combine their flags in a single entry.
				if (alist[index].obj.GetInstanceID() == obj.GetInstanceID())
				{
					item = alist[index];
				}
			}

            if (!alist.Contains(item))
            {
                alist.Add(item);
            }

            follows = alist.ToArray();
        }

        return item;
    }

    public void RemoveItem(GameObject obj)
    {
        // Only the first entry for the object is removed, and the array is rebuilt either way.
        var alist = new List<FollowItem>(follows);
		var icount = alist.Count;
		for( var index=0;index<icount;++index)
		{
			if (alist[index].obj.GetInstanceID() == obj.GetInstanceID())
			{
				alist.RemoveAt(index);
				break;
			}
		}

        follows = alist.ToArray();
    }

    // keep gameObject's position following
    public void KeepPosFollow(GameObject obj)
    {
        var item = AddItem(obj);
		if( null != item )
		{
	        item.followActive = true;
	        item.followPosition = true;
	        // The offset is taken in the follower's parent space, where SetPosition adds it.
	        item.posOffset = obj.transform.localPosition - obj.transform.parent.InverseTransformPoint(transform.position);
		}
    }

    // keep gameObject's scale following
    public void KeepScaleFollow(GameObject obj)
    {
        var item = AddItem(obj);
		if( null != item )
		{
	        item.followActive = true;
	        item.followScale = true;
	        item.scaleOffset = obj.transform.localScale - transform.localScale;
		}
    }

    // keep gameObject's angle following
    public void KeepAngleFollow(GameObject obj)
    {
        var item = AddItem(obj);
        item.followActive = true;
        item.followAngle = true;
        item.angleOffset = obj.transform.localEulerAngles - transform.localEulerAngles;
    }
}
