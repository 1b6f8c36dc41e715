/*
 * Scrolls the first 15 children down in a loop. Call sites start it at normal or four-times speed,
 * then slow it to half speed until it stops. Init must run first: it places the items and stores
 * the callback that Stop invokes. Each public method sets at most one of the three mode flags, and
 * Update acts on whichever is set.
 */
using System;
using SLua;
using UnityEngine;

[CustomLuaClass]
public class OneYuanAnim : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(normalPlay){
            HandleMove(moveStep);
            return;
        }
        
        if(fastPlay){
            HandleMove(moveStep * 4);
            return;
        }

        if(slowDown){
            // moveStep / 2 is integer division, so the default 10 gives 5.
            HandleMove(moveStep / 2);

            var timestamp = GetTimestamp();
            var sixty = transform.GetChild(7) as RectTransform;
            
            // Stops once at least 3 whole-second ticks have passed since Slow and child 7 is
            // within 1 unit of −420. That is where Init put it, and all items move together, so
            // the strip halts in its starting layout.
            if(timestamp - this.timeStamp >= 3 && Mathf.Abs(sixty.anchoredPosition.y + 420) <= 1){
                this.Stop();
            }
        }
    }

    /// <summary>
    /// Movement is per frame, so speed depends on frame rate. An item that would reach -900 or
    /// below wraps 900 up, keeping its overshoot. Init spaces the items 60 apart (0 to -840), so 15
    /// items fill the 900 cycle.
    /// </summary>
    void HandleMove(int step){
            for(int i = 1; i <= 15; i++){
                var item = transform.GetChild(i -1) as RectTransform;
                var pos = item.anchoredPosition;
                if(pos.y - step <= -900){
                    item.anchoredPosition = new UnityEngine.Vector2(pos.x, pos.y - step + 900);
                } else {
                    item.anchoredPosition = new UnityEngine.Vector2(pos.x, pos.y - step);
                }
            }
    }

    public int moveStep = 10;

    bool slowDown = false;

    bool normalPlay = false;

    bool fastPlay = false;

    public void StartAnim(){
       this.normalPlay = true;
       this.fastPlay = false;
       this.slowDown = false;
    }
    public void StartAnimFast(){
        this.fastPlay = true;
        this.normalPlay = false;
        this.slowDown = false;
    }

    long timeStamp = 0;

    public void Slow(){
       this.fastPlay = false;
       this.normalPlay = false;
       this.slowDown = true;
       this.timeStamp = GetTimestamp();
    }
    public void Stop(){
        this.slowDown = false;
        this.normalPlay = false;
        this.fastPlay = false;

        this.timeStamp = 0;

        if(this.callback != null)
        this.callback();
    }

    Action callback;

    public void Init(Action func){
        this.slowDown = false;
        this.normalPlay = false;
        this.fastPlay = false;
        this.timeStamp = 0;
        this.callback = func;
        for(int i = 1; i <= 15; i++){
            var item = transform.GetChild(i -1) as RectTransform;
            item.anchoredPosition = new UnityEngine.Vector2(0, -60 * (i-1));
        }
    }

    public static long GetTimestamp() 
    {
        // Whole seconds since the Unix epoch in UTC. The fraction is dropped, so a 3-second
        // difference can span just over 2 s of real time.
        var ts = DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1);
        return (long)ts.TotalSeconds;
    }
}
