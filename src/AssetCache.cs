/*
 * Holds one named Unity asset with a reference count, a completion flag, and success and error
 * callbacks.
 */
using System;

class AssetCache
{
    public string name;
    public UnityEngine.Object asset;
    public int refCount;
    public bool isFinish;
    public Action<UnityEngine.Object> comp;
    public Action error;
}
