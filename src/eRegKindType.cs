/// <summary>
/// A game's room kind (rGameCountryData.RegKind); 0 is none. Classic and Manual rooms take the experience
/// tables in the experience show mode.
/// </summary>
public enum eRegKindType
{
    Classic = 3,
    Manual = 4
}
