/*
 * Plays a list of strings on a TText, one string per frame; the frame count is the list size.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
[RequireComponent(typeof(TText))]
public class TextAnimation : FrameAnimation
{
	public TText text;

	public List<string> texts = new List<string>();

    protected override void LoadFrame()
    {
        length = texts.Count;
    }

	protected override void PlayInterval()
	{
		text.text=texts[currentFrame];
	}
}
