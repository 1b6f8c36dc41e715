/*
 * While working, calls blockDown whenever blockCD seconds pass without a left mouse press. Each
 * press resets the timer, and so does each firing. startCD resets the timer and starts timing;
 * stopCD pauses it.
 */
using UnityEngine;
using System;
using SLua;

[CustomLuaClass]
public class InputBlockCD : MonoBehaviour {
    public float blockCD;
    public Action blockDown;
    private float blockTime;
    private bool working;

    // Use this for initialization
    void Start()
    {
        blockTime = 0;
    }

    public void startCD()
    {
        working = true;
        blockTime = 0;
    }

    public void stopCD()
    {
        working = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (working)
        {
            blockTime += Time.deltaTime;

            if (Input.GetMouseButtonDown(0))
            {
                blockTime = 0;
            }

            if (blockTime > blockCD)
            {
                blockDown();
                blockTime = 0;
            }
        }

    }
}
