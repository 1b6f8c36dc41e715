/*
 * Gives static code a persistent MonoBehaviour, created through SingtonMng on first use, on which
 * to start and stop coroutines.
 */
using System.Collections;

public class YieldHelper : UnityEngine.MonoBehaviour,ISington
{
    public static YieldHelper instance
    {
        get
        {
            return SingtonMng.GetMono<YieldHelper>();
        }
    }
    public static UnityEngine.Coroutine StartYield(IEnumerator func)
    {
        return instance.StartCoroutine(func);
    }

    public static void StopYield(UnityEngine.Coroutine c)
    {
        instance.StopCoroutine(c);
    }

    public void SingtonInit()
    {
    }
}
