/*
 * Top of the bridge chain that NativeExtension.instance creates. It answers Login and Logout from
 * Lua with functions that it stores or calls at once, and it overrides sdk_value. LoginCallback,
 * ErrorCallback and PayCallback each pass a message on to the matching stored Lua function.
 */
using SLua;
using UnityEngine;

public class NativeExtensionPlugin : NativeExtension
{
    private LuaFunction loginCallback;
    private LuaFunction payCallback;
    private LuaFunction errorCallback;

    public override object GetValueNative(string name)
    {
        switch (name)
        {
            // For example, sdk_value gives 1 here, social_type gives 0, and sdk_name falls to the
            // base and gives -1.
            case "sdk_value":
                return 1;
            case "social_type":
                return 0;
            default:
                return base.GetValueNative(name);
        }
    }

    /**
     * 是否有对应方法
     */
    public override bool isFuncNative(string name)
    {
        return base.isFuncNative(name);
    }

    /**
     * Lua调用原生方法统一接口
     */
    public override object TryCallNative(string method, params object[] args)
    {
        switch (method)
        {
            case "Login":
                // Both arguments must be LuaFunction, or the cast throws; the first also runs at once.
                Login((LuaFunction) args[0], (LuaFunction) args[1]);
                return null;
            // Logout calls its first argument at once and stores nothing; a null or non-function
            // argument throws.
            case "Logout":
                ((LuaFunction) args[0]).call();
                return null;
            case "Pay":
                return null;
            default:
                return base.TryCallNative(method, args);
        }
    }

    public void LoginCallback(string msg)
    {
        Debug.Log("LoginCallback ->" + msg);
        // Login must have stored a function first, since this field starts null; the message
        // becomes the single Lua argument.
        loginCallback.call(msg);
    }

    public void ErrorCallback(string msg)
    {
        Debug.Log("ErrorCallback ->" + msg);
        errorCallback.call(msg);
    }

    public void PayCallback(string msg)
    {
        Debug.Log("PayCallback ->" + msg);
        payCallback.call(msg);
    }

    /// <summary>
    /// The login callback runs at once with no message; both functions are kept for the native
    /// LoginCallback and ErrorCallback.
    /// </summary>
    private void Login(LuaFunction loginCallback, LuaFunction errorCallback)
    {
        this.loginCallback = loginCallback;
        this.errorCallback = errorCallback;
        if (loginCallback != null)
        {
            loginCallback.call();
        }
    }

    private void Pay(string productIdentifier, string price, string serverID,
        string roleID, string roleName, string roleLevel, string numOfCoins, string outOrderID, string extendParam,
        LuaFunction payCallback)
    {
    }
}
