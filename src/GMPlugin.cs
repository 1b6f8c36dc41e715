/*
 * Provides a hidden Lua debug panel whose canvas opens when a press is held for over a second in
 * the top-right corner, where both coordinates are at 80% or more of the screen. Opening runs the
 * alg script. Its buttons then run the typed text as Lua, or wrap it in an Rpc:GM call. Every
 * snippet runs inside the gm_plugin module through SLua's main state, and the static instance lets
 * sibling GM components send their scripts here.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using SLua;

[CustomLuaClass]
public class GMPlugin : MonoBehaviour {
    public static GMPlugin instance;
    GameObject root;
    float downTime = -1;
    public TextAsset alg;
    public InputField input;
    public Text outPut;
    Vector3 downPos;

    void Awake()
    {
        GMPlugin.instance = this;
    }

    void Start () {    
        root = transform.Find("Canvas").gameObject;
        root.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        HandleOpen();

    }

    public void Show()
    {
        root.gameObject.SetActive(true);
        DoString(alg.text);
    }

    public void Hide()
    {
        root.gameObject.SetActive(false);
    }

    public void OutputCallBackHandler(string s)
    {
        outPut.text = s;
    }

    public void Btn_DoLua()
    {
        DoString(input.text);
    }

    public void Btn_DoChat()
    {
        // Backslashes are escaped first, then quotes and line breaks, so the text stays one
        // single-quoted Lua string; escaping backslashes later would double the ones just added.
        string text = (input.text ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        DoString(string.Format("Rpc:GM('{0}')",text));
    }

    public void DoString(string s)
    {
        s = "module('gm_plugin',package.seeall)\r\n" + s;
        if (LuaState.main!=null)
            LuaState.main.doString(s);
    }

	void HandleOpen() {
		if (null != root && !root.activeSelf) {
			//open gm menu主要由检测1秒的触摸按下状态实现
			if (Input.GetMouseButtonDown(0))//手指或鼠标的点击按下
			{
				downTime = Time.time;
				downPos = Input.mousePosition;
			}
			if(downTime>0 && Time.time-downTime>1)
			{
				float width = Screen.width;
				float height = Screen.height;
				//只处理右上角的点击
				if(downPos.x/width>=0.8f && downPos.y/height>=0.8f)
				{
					downTime=-1;
					Show();
				}
			}
			if(Input.GetMouseButtonUp(0))//手指或鼠标的弹起
			{
				downTime=-1;//重置按下时间
			}
		}
	}
}
