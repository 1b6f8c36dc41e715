/*
 * Each frame places this RectTransform at the target's local position plus offset, so both should
 * share a parent space.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class FollowGameObject : MonoBehaviour
{
    public RectTransform target;
    public Vector3 offset;
    RectTransform rt;

    void Awake()
    {
        rt = (RectTransform)transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (target)
        {
            rt.localPosition = target.localPosition + offset;
        }
    }
}
