/*
 * Shows a click effect: each left-button press that lands on the canvas plane places a pooled copy
 * of follow there for half a second, then hides it and returns it to the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MouseEffect : MonoBehaviour {
    public RectTransform follow;
    private Canvas _canvas;
    public Canvas canvas {
        get{
            if(_canvas == null) {
                _canvas = GetComponentInParent<Canvas>();
            }
            return _canvas;
        }
    }

    private EasyObjectPool<GameObject> pool;

    void Awake() {
        // New copies are cloned under follow's parent with a reset transform, so they use the
        // original's layout space.
        pool = new EasyObjectPool<GameObject>(() => {
            var o = GameObject.Instantiate(follow.gameObject);
            o.transform.SetParent(follow.parent);
            o.transform.localScale = Vector3.one;
            o.transform.rotation = Quaternion.identity;
            o.transform.localPosition = Vector3.zero;
            return o;
        }, null);
    }

    // Update is called once per frame
    void Update() {
        if(Input.GetMouseButtonDown(0)) {
            Vector2 mousePos;
            // Nothing is shown when the press does not hit the canvas plane.
            if(RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, Input.mousePosition, canvas.worldCamera, out mousePos))
                StartCoroutine(ShowOne(mousePos));
        }
    }

    IEnumerator ShowOne(Vector2 pos) {
        var o = pool.Get();
        o.gameObject.SetActive(true);
        ((RectTransform)o.transform).anchoredPosition = pos;
        yield return new WaitForSeconds(0.5f);
        o.gameObject.SetActive(false);
        pool.PushBack(o);
    }
}
