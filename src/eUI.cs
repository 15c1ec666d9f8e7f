/// <summary>
/// The screens, in the order of Const_UI.INFO; None (0) means no screen.
/// </summary>
public enum eUI
{
    None = 0,
    /// <summary>
    /// No value is given after None, so each name is one more than the one before it: Root is 1,
    /// Lobby 11 and Game 12. Moving or inserting a name renumbers every screen after it.
    /// </summary>
    Root, Loading, Net, Frame, Common, CommonBox, HTTP, Download, Remove, Login, Lobby, Game, UserInfo, Rank,
    Select, HeroSlot, RaltalioSlot, FruitSlot, QuitTip, Setting, GiftBox, Community, Watch, Shop, Item, UseItem,
    Purchase, Msg, HaveBtnMsg, ThreeBtnMsg, WelcomeMsg, OneBtnMsg, SubMap, SlotInfo, SlotSetting, SlotClearing,
    SlotDataInfo, BubbleUp, TopMsg, AchiveMsg, LoginPrize, Activity, ItemList, GetAchPrize, Contract, ChangeName,
    BlackJack, Baccarat, BoardGameClearing, Card, GetLuck, SicBo, NiuNiu, PhoneAuth, Photo, SlotAuto, MyCard,
    News, AbandonGame, OceanSlot, ChatWindows, TsGirlsSlot, StorePoint, FlowerSlot, TableSelect, Scratch,
    ScratchSelect, TreasureSlot, WebView, BuyMsg, MythSlot, RedDog, Bingo, BingoSelect, SanGoSlot, SouthSlot,
    VIPInfo, Roule, PushDots, JokerSlot, Mahjong, MahjongSelect, HulaSlot, SportGame, SkySonSlot, Language,
    HorseRace, HorseRaceSelect, AskGod, LittleGameList, Basketball, MowCowSlot, VIPDetail, Verification,
    /// <summary>
    /// ShopList is the last name, at 96. A screen added after it leaves every earlier value as it
    /// is.
    /// </summary>
    TransferList, ShopList
}
