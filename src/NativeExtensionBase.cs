/*
 * Base MonoBehaviour for the Lua-to-native bridge. It gives default answers for calls and values,
 * which subclasses override and fall back to. It also provides a MAC lookup through .NET network
 * interfaces, a one-time SDK initialiser, and a locked action queue that lets native callbacks
 * hand work to Update.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using SLua;


[CustomLuaClass]
public class NativeExtensionBase : MonoBehaviour
{
    protected const int FUNC_TYPE0 = 0;
    protected const int FUNC_TYPE1 = 1;
    protected const int FUNC_TYPE2 = 2;

    private bool isInitSDKs;

    protected const int TYPE_DEFAULT = -1;

    //设备
    protected const int TYPE_DEVICE = 0;

    //手机
    protected const int TYPE_PHONE = 1;

    //平台
    protected const int TYPE_PLATFORM = 2;

    //Facebook
    protected const int TYPE_SOCIAL_FACEBOOK = 3;

    //Google
    protected const int TYPE_SOCIAL_GOOGLE = 4;

    //微信
    protected const int TYPE_SOCIAL_WECHAT = 5;

    //QQ
    protected const int TYPE_SOCIAL_QQ = 6;

    //37平台（海外）
    protected const int TYPE_SOCIAL_37_OVERSEA = 9;

    //37平台
    protected const int TYPE_SOCIAL_37 = 10;

    //37游戏厅
    protected const int TYPE_SOCIAL_37_GAMEROOM = 11;

    //姆指(V8)
    protected const int TYPE_SOCIAL_MUZHI = 12;

    //猫耳
    protected const int TYPE_SOCIAL_MAOER = 13;

    //明朝
    protected const int TYPE_SOCIAL_MC = 15;

    //是否有对应方法
    public virtual object IsFunc(string funcName)
    {
        return false;
    }

    /**
    * Lua调用原生方法统一接口
    */
    public virtual object TryCallNative(string method, params object[] args)
    {
        if (method == "GetMacByNetworkInterface")
        {
            return GetMacByNetworkInterface();
        }
        return null;
    }

    public virtual object GetValueNative(string name)
    {
        // The defaults are sdk_value 0 and sdk_name TYPE_DEFAULT (-1); the plugin overrides
        // sdk_value but leaves sdk_name to this method.
        switch (name)
        {
            case "sdk_value":
                return 0;
            case "sdk_name":
                return TYPE_DEFAULT;
            default:
                return null;
        }
    }

    /**
    * 是否有对应方法
    */
    public virtual bool isFuncNative(string name)
    {
        return false;
    }

    public string GetMacByNetworkInterface()
    {
        // Returns the first interface's address as PhysicalAddress.ToString gives it, or the
        // literal NULL when there are no interfaces or the lookup throws.
        string mac = "NULL";

        NetworkInterface[] interfaces = null;
        try
        {
            interfaces = NetworkInterface.GetAllNetworkInterfaces();
            if (interfaces.Length > 0)
            {
                return interfaces[0].GetPhysicalAddress().ToString();
            }
        }
        catch (Exception)
        {
            return mac;
        }

        return mac;
    }

    public void InitSDKS()
    {
        if (isInitSDKs)
        {
            return;
        }

        // The flag is set before the init calls, so a later call returns early even if one of
        // those calls threw.
        isInitSDKs = true;

        //原生配置
        BuglyHelper.Init();
        IxveViaSDK_LightGame.instance.Init();
        IxveViaSDK_OhayooCash.instance.Init();
    }
    
    private Queue<Action> actionQueue;

    private void Start()
    {
        // The queue exists only after Start, so addCallbackFunc and Update need Start to have run
        // first.
        actionQueue = new Queue<Action>();
    }

    protected void addCallbackFunc(Action action)
    {
        // Native callbacks may come from another thread, so the queue is used under its lock.
        lock (actionQueue)
        {
            actionQueue.Enqueue(action);
        }
    }
    
    private void Update()
    {
        lock (actionQueue)
        {
            // Actions run while the lock is held, so enqueues from other threads wait. An action
            // enqueued from inside an action re-enters the lock and runs in the same pass. An
            // action that throws leaves the rest queued for the next frame.
            while (actionQueue.Count > 0)
            {
                actionQueue.Dequeue().Invoke();
            }
        }
    }
}
