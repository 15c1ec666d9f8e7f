/// <summary>
/// 遊戲編號: the game numbers of Const_Common.GAMESET.
/// </summary>
public enum eGame
{
    /// <summary>
    /// Table and card games take 10 to 19, and the slot machines run 110 to 122 without gaps.
    /// </summary>
    LOBBY = 1,
    BlackJack = 10, Baccarat = 11, SicBo = 12, NiuNiu = 13, Scratch = 14, Bingo = 16, Mahjong = 18, SportGame = 19,
    HeroSlot = 110, RaltalioSlot = 111, FruitSlot = 112, OceanSlot = 113, TSGirlsSlot = 114, FlowerSlot = 115,
    TreasureSlot = 116, MythSlot = 117, SouthSlot = 118, SanGoSlot = 119, JokerSlot = 120, HulaSlot = 121,
    SkySonSlot = 122,
    /// <summary>
    /// This is the same number that eGameKind.Basketball and eResData.BASKETBALL hold.
    /// </summary>
    Basketball = 203,
}
