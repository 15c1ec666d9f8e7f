/// <summary>
/// The South machine's game modes as the server sends them; the codes are the indexes of
/// Const_South.DebugModeString (2 JaCin bonus, 4 big bonus into JaCin; the debug window steps
/// them 1 to 5).
/// </summary>
public enum eSouthGameKind
{
    FGMKind_None = 0,
    FGMKind_JaCinBonus = 2,
    FGMKind_BigBonusJC = 4
}
