/*
 * Turns a left click or single tap on a collider into a callback: each frame it raycasts from the
 * Camera on this object and passes the hit collider's GameObject to onClick.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using SLua;

[CustomLuaClass]
public class ModelClickHandler : MonoBehaviour
{
    public Action<GameObject> onClick;

    private Camera camera;

    void Start()
    {
        camera = GetComponent<Camera>();
    }

    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit, 100000))
        {
            // With no touches the click fires at once; one touch must have a tap count of 1 in its
            // Began phase; two or more touches fire nothing.
            if (Input.touchCount == 0 && onClick != null)
            {
                onClick(hit.collider.gameObject);
            }
            else if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        if (Input.GetTouch(0).tapCount == 1 && onClick != null)
                        {
                            onClick(hit.collider.gameObject);
                        }
                    }
                }
            }
        }
    }
}
