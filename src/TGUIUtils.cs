/*
 * Helpers that destroy Unity objects; Destroy_ReferGameObject destroys each non-null entry of a
 * ReferGameObjects' monos array, then marks the holder destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TGUIUtils
{

    /// <summary>
    /// 销毁引用对象
    /// </summary>
    public static void Destroy_ReferGameObject(ReferGameObjects referObjs)
    {
        if (referObjs.isDestroyed)
        {
            return;
        }
        if (referObjs.monos == null)
        {
            return;
        }

        for (int i = 0; i < referObjs.monos.Length; i++)
        {
            if (referObjs.monos[i] == null)
            {
                continue;
            }
            Destroy_Object(referObjs.monos[i]);
        }
        // The flag and the cleared array make later calls return early, so no entry is destroyed
        // twice.
        referObjs.isDestroyed = true;
        referObjs.monos = null;
    }

    /// <summary>
    /// 销毁内建对象
    /// </summary>
    public static void Destroy_Object(UnityEngine.Object obj)
    {
        // Unity defers the actual destruction to the end of the current frame.
        UnityEngine.Object.Destroy(obj);
    }
}
