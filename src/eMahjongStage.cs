/// <summary>
/// A mahjong round's stages in the order they come; a tile may be thrown up to PlayerAction.
/// </summary>
public enum eMahjongStage
{
    None = 0,
    MoveSeat, Dice, PairCard, PairCardAgain, ChangeFlower, PlayerAction, ShowCard, SmallSubtotal, TotalSubtotal
}
