/// <summary>
/// Resource packs and games, valued as the game numbers of Const_Game (GetGameName names each);
/// the slot titles (Prince ... BeastParty) are the same numbers under the names the prize records use.
/// </summary>
public enum eResData
{
    NONE = 0,
    LOBBY = 1, DATA = 2,
    BLACKJACK = 10, BACCARAT = 11, SICBO = 12, NIUNIU = 13, LUCKYCARD = 14, REDDOG = 15, BINGO = 16,
    PUSHDOTS = 17, MAHJONG = 18, SPORTGAME = 19, HORSERACE = 20,
    HEROSLOT = 110, GIBOWSLOT = 111, FRUITSLOT = 112, OCEANSLOT = 113, TSGSSLOT = 114, FLOWERSLOT = 115,
    TREASURESLOT = 116, MYTHSLOT = 117, SOUTHSLOT = 118, SANGOSLOT = 119, JOKERSLOT = 120, HULASLOT = 121,
    SKYSONSLOT = 122, MOWCOWSLOT = 123,
    LITTLEGAMELIST = 201, ASKGOD = 202, BASKETBALL = 203,
    GAME_ASKGOD = ASKGOD, GAME_BASKETBALL = BASKETBALL,
    Prince = HEROSLOT, Raltalio = GIBOWSLOT, Fruit = FRUITSLOT, Gold210 = OCEANSLOT, TSG = TSGSSLOT,
    FaFa = FLOWERSLOT, Seashell = TREASURESLOT, Myth = MYTHSLOT, GoldDigger = SOUTHSLOT, SanGo = SANGOSLOT,
    Beasts10 = JOKERSLOT, Hula = HULASLOT, Tiger = SKYSONSLOT, BeastParty = MOWCOWSLOT
}
