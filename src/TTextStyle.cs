/*
 * Text style and color templates are TText components placed in the scene, and a singleton manager
 * keeps them in two lists indexed by id. On request, the manager copies one template's settings
 * onto a target TText and marks that target for redraw. TTextStyle copies shadow, outline, font
 * and size settings; TTextStyleColor copies the color type, base color and gradient colors. Each
 * template, every frame, shows its game object's name as its text and turns off wrapping. The
 * static calls do nothing until a manager has run Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class TTextStyle : TText
{
    public bool isApplyColor = false;
    public virtual void ApplyStyle(TText t)
    {
        t.isShadow = this.isShadow;
        t.shadowDistance = this.shadowDistance;
        t.shadowColor = this.shadowColor;
        t.isOutLine = this.isOutLine;
        t.outLineDistance = this.outLineDistance;
        t.outLineColor = this.outLineColor;
        t.font = this.font;
        t.sdfFont = this.sdfFont;
        t.fontStyle = this.fontStyle;
        t.fontSize = this.fontSize;
    }
    void Update()
    {
        ApplyStyle(this);
        text = this.gameObject.name;
        verticalOverflow = VerticalWrapMode.Overflow;
        horizontalOverflow = HorizontalWrapMode.Overflow;
    }
}

public class TTextStyleColor : TText
{
    public void ApplyStyle(TText t)
    {
        t.colorType = this.colorType;
        t.color = this.color;
        t.gradientTopColor = this.gradientTopColor;
        t.gradientBottomColor = this.gradientBottomColor;
    }
    void Update()
    {
        ApplyStyle(this);
        text = this.gameObject.name;
        verticalOverflow = VerticalWrapMode.Overflow;
        horizontalOverflow = HorizontalWrapMode.Overflow;
    }
}
/// <summary>
/// 字体的 格式、位置、颜色
/// </summary>
[SLua.CustomLuaClass]
public class TTextStyleManager : MonoBehaviour
{
    /// <summary>
    /// 格式：位置和描边
    /// </summary>
    public List<TTextStyle> styles;

    /// <summary>
    /// 颜色
    /// </summary>
    public List<TTextStyleColor> colors;

    static TTextStyleManager _instance;
    public static TTextStyleManager instance
    {
        get
        {
            return _instance;
        }
    }
    public static void SetStyle(int id, TText com)
    {
        if (!instance)
            return;

        // Valid ids run from 1 to Count minus 1, so slot 0 is never read; with 5 entries, ids 1 to
        // 4 apply, while 0 or 5 log and leave the target unchanged.
        if (id < 1 || id >= instance.styles.Count || instance.styles[id] == null)
        {
            Debug.LogFormat("没有这个Text Style {0}了，请修改代码重新设置。", id);
            return;
        }

        instance.styles[id].ApplyStyle(com);
        // Records which style id the target now carries.
        com.fontStyleID = id;
        // Marks the graphic dirty so the copied font and effect settings are rebuilt on screen.
        com.SetAllDirty();
    }
    public static void SetColor(int id, TText com)
    {
        if (!instance)
            return;

        if (id < 1 || id >= instance.colors.Count || instance.colors[id] == null)
        {
            // Unlike SetStyle, a bad color id is logged as an error.
            Debug.LogErrorFormat("没有这个Color Style {0}了，请修改代码重新设置。", id);
            return;
        }
        instance.colors[id].ApplyStyle(com);
        com.SetAllDirty();
    }

    /// <summary>
    /// Falls back to white when no manager exists or the id is outside 1 to Count minus 1.
    /// </summary>
    public static Color GetColor(int id)
    {
        if (!instance)
            return Color.white;

        if (id < 1 || id >= instance.colors.Count || instance.colors[id] == null)
        {
            Debug.LogFormat("没有这个Color Style {0}了", id);
            return Color.white;
        }
        return instance.colors[id].color;
    }

    public static Color GetStyleColor(int id)
    {
        return GetColor(id);
    }


    void Awake()
    {
        // The last manager to wake becomes the one used by all static calls.
        _instance = this;
    }

    void OnDestroy()
    {
        // Clearing the reference makes later static calls return early instead of using a
        // destroyed object.
        _instance = null;
    }
}
