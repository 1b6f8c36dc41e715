/*
 * A Lua-visible component that SingtonMng creates and owns: on creation it renames its GameObject
 * to the fixed receiver string, and Init only logs.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class IxveViaSDK_OhayooCash : MonoBehaviour, ISington
{
    static string receiver = "SDK_OhayooCash";

    public static IxveViaSDK_OhayooCash instance
    {
        get { return SingtonMng.GetMono<IxveViaSDK_OhayooCash>(); }
    }

    public void SingtonInit()
    {
        gameObject.name = receiver;
    }

    public void Init()
    {
        Debug.Log("OhayooCash Init");
    }
}
