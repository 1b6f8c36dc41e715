/*
 * On startup, resets and restarts if the bundled config version no longer matches the installed
 * app. Otherwise it loads a splash and runs Init, which starts the SDKs and Lua. Init also starts
 * YieldShowFix, which shows a repair button on the splash after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Begin : MonoBehaviour
{
    GameObject firstSplash;
    void Start()
    {
        AtlasRelative.Init();
        AppConfig.Init();
        // Versions split at the last dot. For local 1.2.3 and native 1.2.5 the prefixes match and
        // 3 < 5, so a reset follows; 1.3.9 against 1.2.9 resets on the prefix. Both versions need
        // a dot and a numeric tail, or Substring or int.Parse throws.
        if (AppConfig.instance)
        {
            string localVersion = AppConfig.instance.version;
            string nativeVersion = Application.version;
            string localLast = localVersion.Substring(localVersion.LastIndexOf(".") + 1);
            string nativeLast = nativeVersion.Substring(nativeVersion.LastIndexOf(".") + 1);
            int localNumber = int.Parse(localLast);
            int nativeNumber = int.Parse(nativeLast);
            string localPrefix = localVersion.Substring(0, localVersion.LastIndexOf("."));
            string nativePrefix = nativeVersion.Substring(0, nativeVersion.LastIndexOf("."));
            if ((localPrefix != nativePrefix) || (localNumber < nativeNumber))
            {
                LuaHelper.CheckDirectory(AssetBundlePathDefine.deCompressPath, true);
                LuaHelper.ReStart();
                return;
            }
        }
        // Set Screen resolution
        Vector2 resolution = new Vector2(900, 1600);
        // The ratio is clamped to at least 1: 1080x1920 gives 1.2 and so 900x1600, while 720x1280
        // keeps its own size.
        float ratio = Mathf.Min(Screen.width / resolution.x, Screen.height / resolution.y);
        ratio = Mathf.Max(1, ratio);
        resolution.x = Screen.width / ratio;
        resolution.y = Screen.height / ratio;

        Debug.Log("SetResoulution:" + resolution);
        // Anything taller than 2:1, such as 1080x2340 at 2.17, counts as a notched screen.
        if (Screen.height * 1.0f / Screen.width > 2f)
        {
            // 判断异形屏
            NotchAdjust.isNotch = true;
        }
        // The failure callback still starts Init, so startup goes on without a splash.
        Loader.LoadAsset("first_splash", (o) =>
        {
            firstSplash = Instantiate(o) as GameObject;
            firstSplash.name = "first_splash";
            firstSplash.gameObject.SetActive(true);
            StartCoroutine(Init());
        }, () =>
        {
            StartCoroutine(Init());
        });
    }


    IEnumerator Init()
    {
        // Two end-of-frame waits let the splash render before the full-screen request and SDK
        // setup.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        IxveViaSDK.instance.FullScreenRequest();

        TText.getValueFunc = null;
        StartCoroutine(YieldShowFix());
        NativeExtension.instance.InitSDKS();

        SLuaEntry.instance.BeginLua();
    }


    IEnumerator YieldShowFix()
    {
        if (!firstSplash)
        {
            yield break;
        }
        TButton fixBtn = (TButton)firstSplash.GetComponent<ReferGameObjects>().Get("btn_fix");
        fixBtn.gameObject.SetActive(false);
        yield return new WaitForSeconds(5);
        // Checked again after the wait because the splash may have been destroyed meanwhile. A
        // click passes the download, decompression and sql_master paths to CheckDirectory, then
        // restarts.
        if (fixBtn)
        {
            fixBtn.gameObject.SetActive(true);
            fixBtn.onClick.AddListener(() =>
            {
                LuaHelper.CheckDirectory(AssetBundlePathDefine.downloadTmpPath, true);
                LuaHelper.CheckDirectory(AssetBundlePathDefine.deCompressPath, true);
                LuaHelper.CheckDirectory(Application.persistentDataPath + "/sql_master", true);
                LuaHelper.ReStart();
            });
        }
    }
}
