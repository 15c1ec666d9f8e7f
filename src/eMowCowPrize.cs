/// <summary>
/// Mow Cow prizes as the server sends them, numbered as eFlowerPrize's prizes in the same places (the two
/// cherries where the flowers are, BAR where Bar is).
/// </summary>
public enum eMowCowPrize
{
    NONE = 0,
    MELON = 1, CHERRY2 = 2, CHERRY1 = 3, BELL = 4, REPLAY = 5, BAR = 6, BIGBONUS = 8, REGUBONUS = 9
}
