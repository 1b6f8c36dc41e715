/*
 * Plays a list of sprites on an Image, one per frame, resizing the Image to each sprite and
 * matching its pivot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
[RequireComponent(typeof(Image))]
public class ImageAnimation : FrameAnimation
{
    public Image image;
	public Atlas atlas = null;
	
    public string prevName="";
	public List<Sprite> sprites=new List<Sprite>();

    protected override void LoadFrame()
    {
        length = sprites.Count;
    }
	
	protected override void PlayInterval()
	{
        image.sprite = sprites[currentFrame];
        image.SetNativeSize();
        // A sprite pivot is in pixels, and dividing by the rect size gives the 0..1 pivot. For
        // example, (32,16) in a 64x64 sprite gives (0.5,0.25).
        Vector2 pivot = image.sprite.pivot;
        pivot.x /= image.sprite.rect.width;
        pivot.y /= image.sprite.rect.height;
        image.rectTransform.pivot = pivot;
	}
}
