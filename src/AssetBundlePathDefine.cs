using UnityEngine;

/// <summary>
/// Where bundles are looked for: downloaded updates first, the package's StreamingAssets last.
/// </summary>
public static class AssetBundlePathDefine
{
    public static string deCompressPath
    {
        get { return Application.persistentDataPath + "/decompress"; }
    }

    public static string downloadTmpPath
    {
        get { return Application.persistentDataPath + "/download_tmp"; }
    }

    public static string[] loadedPath
    {
        get { return new string[] { deCompressPath, Application.streamingAssetsPath }; }
    }
}
