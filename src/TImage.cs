using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An Image that loads its sprite by name through Loader and sizes itself to a box.
/// </summary>
public class TImage : Image
{
    string _spriteName;
    Vector2 ratioBox;
    /// <summary>
    /// Setting the same name again does not reload. The previous name is given back to Loader, and
    /// a load that finishes after the name changed is dropped.
    /// </summary>
    public string spriteName
    {
        get { return _spriteName; }
        set
        {
            if (value == _spriteName)
                return;
            if (!string.IsNullOrEmpty(_spriteName))
                Loader.UnLoadAssetWithName(_spriteName);
            _spriteName = value;
            Loader.LoadAsset(value, (o) =>
            {
                if (this != null && _spriteName == value)
                    SetSprite(o as Sprite);
            }, null, typeof(Sprite));
        }
    }

    /// <summary>
    /// Once SetRatioSize has given a box, each sprite set is fitted into it, so a sprite that
    /// arrives after SetRatioSize still takes its own shape.
    /// </summary>
    public void SetSprite(Sprite sprite)
    {
        this.sprite = sprite;
        if (ratioBox != Vector2.zero)
            SetRatioSize(ratioBox.x, ratioBox.y);
    }

    /// <summary>
    /// The largest size inside w by h with the sprite's aspect, or w by h without a sprite.
    /// </summary>
    public void SetRatioSize(float w, float h)
    {
        ratioBox = new Vector2(w, h);
        Vector2 size = new Vector2(w, h);
        if (sprite != null)
        {
            size = sprite.rect.size * Mathf.Min(w / sprite.rect.width, h / sprite.rect.height);
        }
        rectTransform.sizeDelta = size;
    }
}
