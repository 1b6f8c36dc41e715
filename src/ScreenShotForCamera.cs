/*
 * Captures the screen, or a single camera, into a Texture2D the size of the screen and can save it
 * as a PNG. The screen variants copy from whatever render target is active when they are called.
 * CaptureCamera renders into a temporary target, copies it, then restores the camera and the
 * active target. CreatePicture does the encoding and writing for all three.
 */
using UnityEngine;
using System;
using System.IO;

public class ScreenShotForCamera
{
    public static void CaptureScreenInner(string fileName)
    {
        Texture2D screenshotTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
        if (screenshotTexture != null)
        {
            // ReadPixels copies from the render target active at the time of the call; Apply then
            // uploads the copied pixels to the texture.
            screenshotTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            screenshotTexture.Apply();

            CreatePicture(screenshotTexture, fileName);
        }
    }
    public static Texture2D CaptureScreen(bool createPic, string fileName) {
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        if (texture != null) {    
            texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            texture.Apply();
            if (createPic == true) {
                CreatePicture(texture, fileName);
            }
        }
        return texture;
    }
    public static Texture2D CaptureCamera(Camera camera, bool createPic, string fileName) {
        // Depth 0 gives the temporary target no depth buffer.
        RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 0);  
        var oldTarget = camera.targetTexture;
		camera.targetTexture = renderTexture;  
        camera.Render();
		var oldActive = RenderTexture.active;
		RenderTexture.active = renderTexture;
		Texture2D texture = new Texture2D(renderTexture.width, renderTexture.height, TextureFormat.RGB24, false);
		texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);  
		texture.Apply();
        RenderTexture.active = oldActive;
        camera.targetTexture = oldTarget;
        UnityEngine.Object.Destroy(renderTexture);
        if (createPic == true) {
            CreatePicture(texture, fileName);
        }
        return texture;
    }
 
    /// <summary>
    /// Encodes the texture to the file fileName, then destroys it.
    /// </summary>
    private static void CreatePicture(Texture2D texture, string fileName) {
        byte[] bytes = texture.EncodeToPNG();
        UnityEngine.Object.Destroy(texture);
        // A null or empty fileName still encodes the PNG but skips the write.
        if ((fileName != null) && (fileName.Length > 0)) {
            try {
                File.WriteAllBytes(fileName, bytes);
            } catch (Exception e) {
                Debug.Log("failed to write bytes2: " + e.Message);
            }
        }
    }
}
