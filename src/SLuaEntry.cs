/*
 * Boots the game's Lua. BeginLua creates a state, registers the C# binding types, installs
 * FindModule as a loader, and requires main.
 */
using System;
using System.IO;
using UnityEngine;
using SLua;

/// <summary>
/// Starts the game's Lua: creates the state, registers the C# bindings, finds modules along the
/// loaded paths and runs the entry module main.
/// </summary>
public class SLuaEntry : MonoBehaviour, ISington
{
    public static SLuaEntry instance
    {
        get
        {
            // The instance comes from SingtonMng.
            return SingtonMng.GetMono<SLuaEntry>();
        }
    }

    public void SingtonInit()
    {
    }

    public void BeginLua()
    {
        var state = new LuaState();
        Lua_BuglyAgent.reg(state.L);
        Lua_BuglyHelper.reg(state.L);
        Lua_ByteDance_Union_LGGameReportHelper.reg(state.L);
        Lua_ByteDance_Union_LightGameSDK.reg(state.L);
        Lua_CameraShot.reg(state.L);
        Lua_CatRole.reg(state.L);
        Lua_ColorAnimation.reg(state.L);
        Lua_FrameAnimation.reg(state.L);
        Lua_LuaHelper.reg(state.L);
        Lua_LuaJson.reg(state.L);
        Lua_NativeExtension.reg(state.L);
        Lua_ScreenMask.reg(state.L);
        Lua_ScreenShotForCamera.reg(state.L);
        Lua_SetRendererQueue.reg(state.L);
        Lua_ShaderAnimation.reg(state.L);
        Lua_ShakeAnimation.reg(state.L);
        Lua_Spine_TrackEntry.reg(state.L);
        Lua_Spine_Unity_SkeletonDataAsset.reg(state.L);
        Lua_TList.reg(state.L);
        Lua_TScroller.reg(state.L);
        Lua_TText.reg(state.L);
        Lua_TTweenAnimation.reg(state.L);
        Lua_TrunkAnimation.reg(state.L);
        Lua_TypewriterEffect.reg(state.L);
        Lua_U3DGray.reg(state.L);
        Lua_UIAutoPath.reg(state.L);
        Lua_UIAutoRoot.reg(state.L);
        Lua_UIChildTransformMgr.reg(state.L);
        // The loader is added before the require, so that main and its own requires can be found.
        state.addLoader(FindModule);
        try
        {
            // A failure in main is logged by message only and does not propagate.
            state.doString("require 'main'");
        }
        catch (Exception e)
        {
            Debug.LogError("Lua main: " + e.Message);
        }
    }

    // Module a.b is the plain Lua source a.b.bytes, the first found along the loaded paths.
    static byte[] FindModule(string name)
    {
        foreach (string dir in AssetBundlePathDefine.loadedPath)
        {
            // For example, name "ui.panel" in dir D gives "D/ui.panel.bytes". The paths are tried
            // in order, and the first match wins.
            string path = dir + "/" + name + ".bytes";
            if (File.Exists(path))
            {
                return File.ReadAllBytes(path);
            }
        }
        // Null means no loaded path holds the module.
        return null;
    }
}
