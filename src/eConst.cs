/// <summary>
/// The Treasure slot's limits: bet places (TUI_TreasureSlot.mBetArray holds 9), light colours
/// (Const_Treasure.PrizeColor holds 6) and the most bets on one place.
/// </summary>
public enum eConst
{
    _MAX_TREASUREKIND = 9,
    _MAX_LIGHT = 6,
    _MAX_BETLIMITE = 99,
}
