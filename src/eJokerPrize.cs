/// <summary>
/// Joker prizes as the server sends them, numbered as eFlowerPrize's prizes in the same places (GRAPE where
/// MELON is, CHERRY where FLOWER1 is, JOKER where Bar is).
/// </summary>
public enum eJokerPrize
{
    NONE = 0,
    GRAPE = 1, CHERRY = 3, BELL = 4, REPLAY = 5, JOKER = 6, BIGBONUS = 8, REGUBONUS = 9
}
