/// <summary>
/// The San Go machine's game kind as the server sends it (0 the general game, 1 to 3 the bonus games);
/// FGMKind_None is no game yet.
/// </summary>
public enum eSanGoGameKind
{
    FGMKind_None = -1,
    FGMKind_General = 0,
    FGMKind_Bonus1Mode = 1,
    FGMKind_Bonus2Mode = 2,
    FGMKind_Bonus3Mode = 3
}
