/*
 * Saves the frame a dedicated camera renders off-screen as a PNG. GetScreenTexture waits two frame
 * ends before storing the path and callback. The next OnRenderObject then writes the file, invokes
 * the callback and clears it. Only one request is held at a time, since a later one overwrites the
 * path and callback.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System;
using SLua;

[CustomLuaClass]
public class CameraShot : MonoBehaviour
{
    private RenderTexture rt;

    public Camera cameraForRender;

    public static CameraShot instance;
    Action callback;
    string path;
    public void GetScreenTexture(Action cb, string _path)
    {
        StartCoroutine(LaterRender(cb, _path));
    }

    IEnumerator LaterRender(Action cb, string _path)
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        path = _path;
        callback = cb;
    }

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Start must run before any capture, since the render texture is created here at screen
        // size.
        rt = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32);
        cameraForRender.targetTexture = rt;
        cameraForRender.forceIntoRenderTexture = true;
    }

    private void CaptureScreen(string _path = null)
    {
        Debug.Log("rt :" + (rt == null));

        Texture2D imageOverview = new Texture2D(rt.width, rt.height, TextureFormat.RGB24, false);

        RenderTexture.active = rt;

        // ReadPixels reads from RenderTexture.active, hence the switch to rt and back to null.
        imageOverview.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        imageOverview.Apply();

        RenderTexture.active = null;
        if(_path == null)
            _path = Application.dataPath + "/Screenshot.png";

        byte[] bytes = imageOverview.EncodeToPNG();
        Destroy(imageOverview);

        // Now, write it all out.
        System.IO.File.WriteAllBytes(_path, bytes);

        Debug.Log(string.Format("截屏了一张图片:\u00A0{0}", _path));
    }

    void OnRenderObject()
    {
        if (callback != null)
        {
            CaptureScreen(path);
            callback();
            callback = null;
        }
    }
}
