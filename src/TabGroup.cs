/*
 * Turns the active children of this object into a tab bar. Each child's TButton click, unless
 * preCheckEvent vetoes it, sets curIdx. Setting curIdx marks the matching TabBtn selected,
 * optionally shows the page with the same number, and fires onTabBtn. Indices are 1-based and
 * count only the children that were active at Init.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

[SLua.CustomLuaClass]
public class TabGroup : MonoBehaviour {

	public GameObject[] pages = new GameObject[0];

	public Action<int> onTabBtn;
	// 预判断，返回是否可切换
	public Func<int, bool> preCheckEvent;

	public bool ctrlPage = false;
	bool isInit = false;

	List<TabBtn> childRefs;

	public int curIdx {
		get {
			return _index;
		}
		set {
			// Accepts 1 to childCount; out-of-range values are ignored without any selection.
			if(value<1 || value>transform.childCount) {
				return;
			}
			_index = value;
			SelectFunc(_index);
		}
	}

	int _index;

	void Awake() {
		Init();
	}

	/// <summary>
	/// Rebuilds after the children change; RemoveAllListeners in Init keeps clicks from firing
	/// twice.
	/// </summary>
	public void ReInit() {
		isInit = false;
		Init();
	}

	public void Init() {
		if(!isInit) {
			isInit = true;
		} else {
			return;
		}
		childRefs = new List<TabBtn>();
		for(int i=1;i<=transform.childCount;i++) {
			var tab = transform.GetChild(i-1).gameObject;
			if(!tab.activeSelf) {
				continue;
			}
			var tabBtn = tab.GetComponent<TabBtn>();
			childRefs.Add(tabBtn);
			var button = tab.GetComponent<TButton>();
			button.onClick.RemoveAllListeners();
			// Captured per tab, this is its 1-based position among active children: with children
			// A active, B inactive and C active, C gets 2.
			int tabIndex = childRefs.Count;
			button.onClick.AddListener(()=>{
				// 预判断不通过，不允许切换
				if(preCheckEvent!=null && !preCheckEvent(tabIndex)) {
					return;
				}
				curIdx = tabIndex;
			});
		}
		// Runs SelectFunc, so onTabBtn fires here if it is already set.
		curIdx = 1;
	}

	/// <summary>
	/// Changes only the selection visuals and the stored index, with no range check, no page
	/// switching and no onTabBtn call.
	/// </summary>
	public void ShowItem(int index) {
		Init();
		for(var i=1;i<=childRefs.Count;i++) {
			childRefs[i-1].SetSelect(i==index);
		}
		_index = index;
	}

	public TabBtn GetTabBtn(int index) {
		Init();
		return childRefs[index-1];
	}

	void SelectFunc(int idx) {
		Init();
		for(var i=1;i<=childRefs.Count;i++) {
			if(ctrlPage) {
				// When ctrlPage is set, pages needs at least one entry per active tab.
				pages[i-1].gameObject.SetActive(i==idx);
			}
			childRefs[i-1].SetSelect(i==idx);
		}
		if(onTabBtn!=null) {
			onTabBtn(idx);
		}
	}
}
