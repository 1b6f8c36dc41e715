/*
 * Polls the left mouse button each frame. onMouseDown fires on every frame the button is held.
 * While isUnclickWait is true, unclickCallback fires once after unclickTime seconds without a new
 * press, counted from the last press or from OnEnable.
 */
using UnityEngine;
using System;
using SLua;


[CustomLuaClass]
public class MouseEvent : MonoBehaviour{

    public int unclickTime = 10;

    public Action onMouseDown;
    public Action unclickCallback;
    public bool isUnclickWait = false;
    private float startWaitTime = 0;

    private void OnEnable()
    {
        startWaitTime = Time.time;
    }

    // Update is called once per frame
    void Update () {
		if (Input.GetMouseButton(0))
        {
            if (onMouseDown != null)
            {
                onMouseDown();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            startWaitTime = Time.time;
        }
        if (isUnclickWait == false)
        {
            return;
        }
        if (startWaitTime < Time.time - unclickTime)
        {
            if (unclickCallback != null)
            {
                unclickCallback();
                unclickCallback = null;
            }
        }
    }
}
