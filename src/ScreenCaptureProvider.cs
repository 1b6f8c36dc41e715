  /*
   * Copies each rendered frame into the render textures requested through GetScreenTexture.
   * Requests and callbacks are static, so every instance shares them.
   */
  using System;
  using System.Collections.Generic;
  using UnityEngine;
  public class ScreenCaptureProvider : MonoBehaviour {
      static Action allCB=null;
      static List<RenderTexture> rts=new List<RenderTexture>();

      public static void GetScreenTexture(RenderTexture rt,Action cb)
      {
          rts.Add(rt);
          if(cb!=null)
              allCB+=cb;
      }

      void Start () {
      }
      void OnRenderImage(RenderTexture src,RenderTexture dest)
      {
          // After the frame is passed through, each queued texture gets a copy. The queue and
          // callbacks are then cleared, so each request is served once.
          Graphics.Blit(src,dest);
          for(var i=0;i<rts.Count;i++)
          {
              Graphics.Blit(dest,rts[i]);
          }
          rts.Clear();
          if(allCB!=null)
              allCB();
          allCB=null;
      }
  }
