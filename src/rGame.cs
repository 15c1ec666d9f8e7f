/// <summary>
/// Which games' resource packs are downloaded (Versions/Ver_Game.res); a missing file leaves all false.
/// </summary>
public struct rGame
{
    public bool Lobby;
    public bool BlackJack, Baccarat, Sicbo, NiuNiu, LuckyCard, RedDog, Bingo, PushDots, Mahjong, SportGame, HorseRace;
    public bool HeroSlot, RaltalioSlot, FruitSlot, OceanSlot, TsGirlsSlot, FlowerSlot, TreasureSlot, MythSlot;
    public bool SouthSlot, SanGoSlot, JokerSlot, HulaSlot, SkySonSlot, MowCowSlot;
    public bool LittleGameList, AskGod, Basketball;
}
