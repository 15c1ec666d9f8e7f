/// <summary>
/// Mow Cow backgrounds: day is 0 and night is 1.
/// </summary>
public enum eMowCowBG
{
    FGMBG_Day,
    FGMBG_Night
}
