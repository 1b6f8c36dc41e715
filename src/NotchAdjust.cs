/*
 * Base for components that adjust their RectTransform for a notched screen: on enable it caches
 * the RectTransform and calls the overridable Adjust at most once.
 */
using UnityEngine;

[SLua.CustomLuaClass]
public abstract class NotchAdjust : MonoBehaviour
{
    public static bool isNotch
    {
        get
        {
            return _isNotch;
        }
        set
        {
            _isNotch = value;
        }
    }

    public static float notchWidth = 60;
    
    public static Vector2 notchBg = new Vector2(825f, 1650f);
    
    private bool isAdjusted = false;

    protected RectTransform rt;

    protected virtual void OnEnable()
    {
        // This leaves isAdjusted false, so a later enable after isNotch turns true still adjusts.
        if (!isNotch)
        {
            return;
        }

        if (isAdjusted)
        {
            return;
        }

        rt = (RectTransform) this.transform;
        Adjust();

        isAdjusted = true;
    }
    
    private static bool _isNotch = false;

    public virtual void Adjust()
    {

    }
}
