/// <summary>
/// The Mow Cow machine's game modes as the server sends them, numbered as eFlowerGameKind.
/// </summary>
public enum eMowCowGameKind
{
    FGMKind_General = 1,
    FGMKind_BigBonus = 3,
    FGMKind_JaCinBonus = 4,
    FGMKind_BigBonusJC = 5
}
