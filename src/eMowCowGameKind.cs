/// <summary>
/// The Mow Cow machine's game modes, numbered as eFlowerGameKind's modes of the same names.
/// </summary>
public enum eMowCowGameKind
{
    FGMKind_None = 0,
    FGMKind_JaCinBonus = 4,
    FGMKind_BigBonusJC = 5
}
