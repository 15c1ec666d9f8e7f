/// <summary>
/// Treasure game kinds: FGMKind_None is 0, and the next two follow as 1 and 2.
/// </summary>
public enum eTreasureGameKind
{
    FGMKind_None = 0,
    FGMKind_General,
    FGMKind_JPMode
}
