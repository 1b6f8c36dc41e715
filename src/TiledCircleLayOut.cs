/*
 * Places active direct children along an arc of a circle whose centre lies toCenter·radius away
 * from the local origin. ReLayout runs on OnEnable, also in edit mode, and spreads the children
 * evenly to both sides of the middle one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;

[ExecuteInEditMode,DisallowMultipleComponent]
public class TiledCircleLayOut : MonoBehaviour
{
    public Vector2 toCenter = new Vector2(0f, 1f);
    public float radius = 200f;
    public float offset=20f;
    public void ReLayout()
    {
        // Angle step in radians: offset 20 and radius 200 give 0.05 rad between neighbours.
        float rotate = offset / (radius * 2);
        Vector2 pos = toCenter.normalized * radius;
        Vector3 axis=Vector3.right;
        if (toCenter.x == 0f)
            axis = toCenter.y > 0f ? Vector3.right : Vector3.left;
        else
            axis = toCenter.x > 0f ? Vector3.down : Vector3.up;

        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            if(transform.GetChild(i).gameObject.activeSelf)
            list.Add(transform.GetChild(i));
        }
        for (int i = 0; i < list.Count; i++)
        {
            Transform tran = list[i];
            // Factors are symmetric around zero: for three children they are 1, 0, -1, and only
            // the middle child of an odd count gets 0.
            float factor = (list.Count - 1) / 2.0f - i;
            if (Math.Abs(factor) < 0.0001f)
            {
                var posOffset = (toCenter * -1f).normalized;
                // pos is toCenter.normalized·radius, so this places the middle child at the local
                // origin.
                tran.localPosition = pos + posOffset * radius;
            }
            else
            {
                // Positive factors turn toward axis and negative ones away from it; RotateTowards
                // stops once it reaches axis.
                Vector3 rotated = Vector3.RotateTowards(-1 * toCenter, axis, rotate * factor, 0);
                Vector2 direction=new Vector2(rotated.x,rotated.y).normalized;
                tran.localPosition = pos + direction * radius;
            }
        }
    }

    void OnEnable()
    {
        ReLayout();
    }

    void Update()
    {
    }
}
