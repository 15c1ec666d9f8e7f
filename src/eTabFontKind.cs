/// <summary>
/// Which colour of a tab's font is set: text (0) or effect (1).
/// </summary>
public enum eTabFontKind
{
    FontColor,
    EffectColor
}
