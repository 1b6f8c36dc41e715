/*
 * Sizes this RectTransform against its parent: it fills the parent's height or width and derives
 * the other side from aspectRatio, or it stretches to fill both. When aspectRatio has a zero
 * component, Awake reads it from a TImage sprite or a TRawImage texture. Sizing runs in Awake or
 * OnEnable, and every frame when alwaysUpdate is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(RectTransform)), ExecuteInEditMode]
public class RatioFix : UIBehaviour
{
    
    /// <summary>
    /// Width and Height are bit values, so Both equals 3, and any other value falls to the final
    /// branch.
    /// </summary>
    public enum MatchSolution 
    {
        Width  = 0x01,
        Height = 0x02,
        Both = Width|Height
    }

    private static Vector2 heightMin = new Vector2(0.5f,0f);
    private static Vector2 heightMax = new Vector2(0.5f,1f);

    private static Vector2 widthMin = new Vector2(0f,0.5f);
    private static Vector2 widthMax = new Vector2(1f,0.5f);

    public MatchSolution solution = MatchSolution.Height;
    public Vector2 aspectRatio;
    RectTransform rectSelf;
    RectTransform rectParent;
    public bool calculateInAwake;
    public bool alwaysUpdate;
    bool aspectReady = false;

    public RectTransform scaleFollowObj;

    protected override void Awake()
    {
        rectSelf = transform as RectTransform;
        rectParent = transform.parent as RectTransform;

        // With a graphic present, Awake returns here without the calculateInAwake step. If no
        // sprite or texture was found, aspectReady stays false and only the side matching the
        // parent is set.
        if(0 == aspectRatio.x || 0 == aspectRatio.y)
        {
            var graphic = GetComponent<UnityEngine.UI.Graphic>();
            if( null != graphic)
            {
                var image = graphic as TImage;
                var rawImage = graphic as TRawImage;

                if (null != image && null != image.sprite)
                {
                    var w = image.sprite.rect.width;
                    var h = image.sprite.rect.height;
                    aspectRatio = new Vector2(w, h);
                    aspectReady = true;
                }
                else if(null != rawImage && null != rawImage.texture)
                {
                    aspectRatio = new Vector2(rawImage.texture.width, rawImage.texture.height);
                    aspectReady = true;
                }
                return;
            }
        }

        aspectReady = true;

        if (calculateInAwake) UpdateView();
    }

    protected override void OnEnable()
    {
        // Without calculateInAwake, sizing happens each time the object is enabled.
        if (!calculateInAwake) UpdateView();
    }

    
    void UpdateView()
    {
        if (null == rectParent)
        {
            Debug.LogWarning(name + "'s parent don't has Component RectTransform,Failed to update view!");
            return;
        }

        var rect = rectParent.rect;
        if ( solution == MatchSolution.Height )
        {
            rectSelf.anchorMin = heightMin;
            rectSelf.anchorMax = heightMax;

            rectSelf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rect.height);
            if (aspectReady)
            {
                // For example, a parent 1080 high with aspectRatio 16 by 9 gives a width of 1920.
                var width = rect.height * aspectRatio.x / aspectRatio.y;
                rectSelf.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width);
            }
        }
        else if (solution == MatchSolution.Width)
        {
            rectSelf.anchorMin = widthMin;
            rectSelf.anchorMax = widthMax;

            rectSelf.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rect.width);
            if (aspectReady)
            {
                var height = rect.width * aspectRatio.y / aspectRatio.x;
                rectSelf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, height);
            }
        }
        else if(solution == MatchSolution.Both)
        {
            rectSelf.anchorMin = Vector2.zero;
            rectSelf.anchorMax = Vector2.one;
            rectSelf.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rect.height);
            rectSelf.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rect.width);
        }
        else
        {
            // Anchors collapse to the parent's centre and the position is zeroed, leaving the size
            // unchanged.
            rectSelf.anchorMin = 0.5f*Vector2.one;
            rectSelf.anchorMax = 0.5f*Vector2.one;
            rectSelf.anchoredPosition = Vector3.zero;
        }

        if (null != scaleFollowObj)
        {
            // The follower's scale is this rect's size over aspectRatio, so a width of 1920 with
            // aspectRatio.x of 1280 gives an x scale of 1.5.
            var customScaleX = rectSelf.rect.width / aspectRatio.x;
            var customScaleY = rectSelf.rect.height / aspectRatio.y;
            scaleFollowObj.localScale = new Vector3(customScaleX, customScaleY, 1);
        }
    }

    void Update()
    {
        if(alwaysUpdate)
        {
            // The references are read again each frame, so a new parent is picked up before
            // resizing.
            rectSelf = transform as RectTransform;
            rectParent = transform.parent as RectTransform;
            UpdateView();
        }
    }

}
