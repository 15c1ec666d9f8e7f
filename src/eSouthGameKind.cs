/// <summary>
/// The South machine's game modes, numbered as eFlowerGameKind's modes of the same names.
/// </summary>
public enum eSouthGameKind
{
    FGMKind_None = 0,
    FGMKind_JaCinBonus = 4,
    FGMKind_BigBonusJC = 5
}
