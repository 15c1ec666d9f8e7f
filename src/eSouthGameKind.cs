/// <summary>
/// The South machine's game modes as the server sends them, numbered as eFlowerGameKind.
/// </summary>
public enum eSouthGameKind
{
    FGMKind_None = 0,
    FGMKind_JaCinBonus = 4,
    FGMKind_BigBonusJC = 5
}
