/*
 * Tints every Graphic on this object and its children by lerping between two colors with the tween
 * value.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class ColorAnimation : TTweenAnimation
{
	public Color from = new Color(1f,1f,1f,1f);
	public Color to = new Color(1f,1f,1f,1f);

    /// <summary>
    /// This array is filled on first read and kept; ClearCache makes the next read search the
    /// children again.
    /// </summary>
    Graphic[] mSprite = null;
	public Graphic[] sprite
    {
        get
        {
            if (mSprite == null)
            {
                mSprite =this.GetComponentsInChildren<Graphic>();
            }
            return mSprite;
        }
        set
        {
            mSprite = value;
        }
    }

    public void ClearCache()
    {
        mSprite = null;
    }

    protected override void TweenPlayInterval(float value)
	{
		for(int i=0;i<sprite.Length;i++)
		{
			// Null entries in the cached array are skipped.
			if(sprite[i]!=null)
				sprite[i].color = Color.Lerp(from,to,value);
		}
	}
}
