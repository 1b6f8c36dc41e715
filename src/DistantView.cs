/*
 * Each LateUpdate, after Update movement, sets this anchored x to the followed one's times
 * scaleOffset and keeps y; x -200 with 0.5 gives -100.
 */
using UnityEngine;

public class DistantView : MonoBehaviour
{

    public GameObject follow;
    public float scaleOffset;
    void Start()
    {

    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (follow != null)
        {
            RectTransform rect = (RectTransform)transform;
            RectTransform followRect = (RectTransform)follow.transform;
            Vector2 pos = rect.anchoredPosition;
            pos.x = followRect.anchoredPosition.x * scaleOffset;
            rect.anchoredPosition = pos;
        }
    }
}
