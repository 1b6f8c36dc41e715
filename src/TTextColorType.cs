/// <summary>
/// How TText colours its glyphs: the plain colour, or the top/bottom gradient.
/// </summary>
public enum TTextColorType
{
    Normal,
    Gradient
}
