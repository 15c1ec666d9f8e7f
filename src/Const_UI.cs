//=====================================================
//包含UI的路徑，與標準尺寸
//=====================================================
public static class Const_UI
{
    /// <summary>
    /// Compile-time constants are copied into every caller when that caller is built, so a change
    /// here only reaches code that is compiled again. Together with MASKHEIGHT it gives a 1326 by
    /// 750 size, a width-to-height ratio of 1326 / 750 ≈ 1.768.
    /// </summary>
    public const int MASKWIDTH  = 1326;
    /// <summary>
    /// Any code that scales by this pair keeps the 1326:750 ratio only if both values change
    /// together.
    /// </summary>
    public const int MASKHEIGHT = 750;
   
    /// <summary>
    /// Each constant's text equals its own identifier. INFO refers to most of these constants by
    /// name, and BoxName uses UI_Loading and UI_Net, so a changed value carries over to those rows.
    /// Rows that spell a name as a literal string do not pick up such a change.
    /// </summary>
    public const string UI_Root			= "UI_Root";
    /// <summary>
    /// The INFO rows built from UI_Root through UI_CommonBox have a fifth argument other than -1:
    /// 0, 49, 55, 50, 45 and 70 in turn. Each of them has 0 as its sixth argument. Only the
    /// UI_Login, UI_Lobby and UI_News rows also have a fifth argument other than -1.
    /// </summary>
    public const string UI_Loading		= "UI_Loading";
    public const string UI_Net			= "UI_Net";
    /// <summary>
    /// In INFO, UI_Root and UI_Frame are paired with eCamera.Main among these first six rows.
    /// UI_Loading, UI_Net and UI_CommonBox are paired with eCamera.Box.
    /// </summary>
    public const string UI_Frame		= "UI_Frame";
    public const string UI_Common		= "UI_Common";
    public const string UI_CommonBox	= "UI_CommonBox";
    /// <summary>
    /// The UI_Login row is the only one in INFO with 1 as its sixth argument, with 30 as its fifth.
    /// The UI_Lobby row just after it is the only one with 2, with 20 as its fifth.
    /// </summary>
    public const string UI_Login		= "UI_Login";
    public const string UI_Lobby		= "UI_Lobby";
    /// <summary>
    /// INFO and BoxName both spell "UI_TopMsg" as a literal rather than using this constant, so
    /// changing this value does not reach those rows. In INFO that row is one of ten with 0 as the
    /// sixth argument: the six rows from Root to CommonBox, plus BubbleUp, TopMsg, AchiveMsg and
    /// ChatWindows.
    /// </summary>
    public const string UI_TopMsg		= "UI_TopMsg";

    /// <summary>
    /// Thirteen atlas names, each built as "Panel_" plus a panel name plus "-Atlas". The array is
    /// static but not readonly, so code can replace an element, or the whole array, at run time.
    /// TableSelect comes after UserInfo, so the list is not in alphabetical order and a search over
    /// it cannot rely on sorting.
    /// </summary>
    public static string[] ATLASMAP = 
    {
        "Panel_Activity-Atlas",
        "Panel_ChatWindow-Atlas",
        "Panel_Community-Atlas",
        "Panel_GiftBox-Atlas",
        "Panel_Item-Atlas",
        "Panel_QuickBar-Atlas",
        "Panel_Rank-Atlas",
        "Panel_Select-Atlas",
        "Panel_Setting-Atlas",
        "Panel_Shop-Atlas",
        "Panel_SubMap-Atlas",
        "Panel_UserInfo-Atlas",
        "Panel_TableSelect-Atlas"
        
    };

    /// <summary>
    /// Each row pairs an eUI value with a UI name string, the class type that drives it, a camera
    /// choice and two integers. Most names are "UI_" plus the enum member, but not all: TsGirlsSlot
    /// maps to "UI_TSGirlsSlot", VIPInfo to "UI_VIPINFO" and LittleGameList to "UI_LittleGame". A
    /// name therefore has to be copied from this table, not rebuilt from the enum. Every row typed
    /// TUI_MsgBox uses eCamera.Box, and many rows share that one class while differing only in
    /// name.
    /// </summary>
    public static rUI_Base[] INFO =
    {
        new rUI_Base(eUI.Root,			UI_Root,			typeof(TUI_Root),		eCamera.Main,	0,	0),
        new rUI_Base(eUI.Loading,		UI_Loading,			typeof(TUI_MsgBox),		eCamera.Box,	49,	0),
        new rUI_Base(eUI.Net,			UI_Net,				typeof(TUI_MsgBox),		eCamera.Box,	55,	0),
        new rUI_Base(eUI.Frame,			UI_Frame,			typeof(TUI_Frame),		eCamera.Main,	50,	0),
        new rUI_Base(eUI.Common,		UI_Common,			typeof(TUI_Common),		eCamera.Main,	45,	0),
        new rUI_Base(eUI.CommonBox,		UI_CommonBox,		typeof(TUI_CommonBox),	eCamera.Box,	70,	0),
        new rUI_Base(eUI.HTTP,			"UI_HTTP",			typeof(TUI_HTTP),		eCamera.Main,	-1, 3),
        new rUI_Base(eUI.Download,		"UI_Download",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Remove,		"UI_Remove",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Login,			UI_Login,			typeof(TUI_Login),		eCamera.Main,	30,	1),
        new rUI_Base(eUI.Lobby,			UI_Lobby,			typeof(TUI_Lobby),		eCamera.Main,	20,	2),
        new rUI_Base(eUI.Game,			"UI_Game",			typeof(TUI_Game),		eCamera.Main,	-1, 3),
        new rUI_Base(eUI.UserInfo,		"UI_UserInfo",		typeof(TUI_UserInfo),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Rank,			"UI_Rank",			typeof(TUI_Rank),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Select,		"UI_Select",		typeof(TUI_Select),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.HeroSlot,		"UI_HeroSlot",		typeof(TUI_NewHeroSlot),		eCamera.Main,	-1,	3),
        new rUI_Base(eUI.RaltalioSlot,		"UI_RaltalioSlot",		typeof(TUI_RaltalioSlot),	eCamera.Main,	-1,	3),
        new rUI_Base(eUI.FruitSlot,		"UI_FruitSlot",		typeof(TUI_FruitSlot),		eCamera.Main,	-1,	3),
        new rUI_Base(eUI.QuitTip,		"UI_QuitTip",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Setting,		"UI_Setting",		typeof(TUI_Setting),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.GiftBox,		"UI_GiftBox",		typeof(TUI_GiftBox),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Community,		"UI_Community",		typeof(TUI_Community),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Watch,			"UI_Watch",			typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Shop,			"UI_Shop",			typeof(TUI_Shop),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Item,			"UI_Item",			typeof(TUI_Item),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.UseItem,		"UI_UseItem",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Purchase,		"UI_Purchase",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Msg,			"UI_Msg",			typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.HaveBtnMsg,	"UI_HaveBtnMsg",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.ThreeBtnMsg,	"UI_ThreeBtnMsg",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.WelcomeMsg,	"UI_WelcomeMsg",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.OneBtnMsg,		"UI_OneBtnMsg",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.SubMap,		"UI_SubMap",		typeof(TUI_SubMap),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.SlotInfo,		"UI_SlotInfo",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.SlotSetting,	"UI_SlotSetting",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.SlotClearing,	"UI_SlotClearing",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.SlotDataInfo,	"UI_SlotDataInfo",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.BubbleUp,		"UI_BubbleUp",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	0),
        new rUI_Base(eUI.TopMsg,		"UI_TopMsg",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	0),
        new rUI_Base(eUI.AchiveMsg,		"UI_AchiveMsg",		typeof(TUI_MsgBox),		eCamera.Box,	-1,	0),
        new rUI_Base(eUI.LoginPrize,	"UI_LoginPrize",	typeof(TUI_LoginPrize),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Activity,		"UI_Activity",		typeof(TUI_Activity),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.ItemList,		"UI_ItemList",		typeof(TUI_ItemList),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.GetAchPrize,	"UI_GetAchPrize",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.Contract,		"UI_Contract",		typeof(TUI_Contract),	eCamera.Box,	-1,	3),
        new rUI_Base(eUI.ChangeName,	"UI_ChangeName",	typeof(TUI_MsgBox),		eCamera.Box,	-1,	3),
        new rUI_Base(eUI.BlackJack,     "UI_BlackJack",     typeof(TUI_BlackJack),  eCamera.Main,   -1, 3),
        new rUI_Base(eUI.Baccarat,      "UI_Baccarat",      typeof(TUI_Baccarat),   eCamera.Main,   -1, 3),
        new rUI_Base(eUI.BoardGameClearing,      "UI_BoardGameClearing",      typeof(TUI_MsgBox),   eCamera.Box,   -1, 3),
        new rUI_Base(eUI.Card,          "UI_Card",          typeof(TUI_Card),       eCamera.Box,    -1, 3),
        new rUI_Base(eUI.GetLuck,		"UI_GetLuck",		typeof(TUI_MsgBox),		eCamera.Box,	-1, 3),
        new rUI_Base(eUI.SicBo,			"UI_SicBo",			typeof(TUI_SicBo),		eCamera.Main,	-1, 3),
        new rUI_Base(eUI.NiuNiu,		"UI_NiuNiu",		typeof(TUI_NiuNiu),		eCamera.Main,	-1, 3),
        new rUI_Base(eUI.PhoneAuth,		"UI_PhoneAuth",		typeof(TUI_PhoneAuth),	eCamera.Box,	-1, 3),
        new rUI_Base(eUI.Photo,         "UI_Photo",         typeof(TUI_Photo),      eCamera.Box,    -1, 3),
        new rUI_Base(eUI.SlotAuto,      "UI_SlotAuto",      typeof(TUI_SlotAuto),   eCamera.Box,    -1, 3),
        new rUI_Base(eUI.MyCard,        "UI_MyCard",        typeof(TUI_MyCard),     eCamera.Box,    -1, 3),
        new rUI_Base(eUI.News,          "UI_News",          typeof(TUI_News),       eCamera.Box,    3, 3),
        new rUI_Base(eUI.AbandonGame,   "UI_AbandonGame",   typeof(TUI_MsgBox),     eCamera.Box,    -1, 3),
        new rUI_Base(eUI.OceanSlot,		"UI_OceanSlot",     typeof(TUI_OceanSlot),  eCamera.Main,   -1, 3),
        new rUI_Base(eUI.ChatWindows,   "UI_ChatWindows",   typeof(TUI_ChatWindows),eCamera.Box,    -1, 0),
        new rUI_Base(eUI.TsGirlsSlot,   "UI_TSGirlsSlot",   typeof(TUI_TSGirlsSlot), eCamera.Main,  -1, 3),
        new rUI_Base(eUI.StorePoint,    "UI_StorePoint",    typeof(TUI_StorePoint), eCamera.Box,    -1, 3),
        new rUI_Base(eUI.FlowerSlot,    "UI_FlowerSlot",    typeof(TUI_FlowerSlot), eCamera.Main,   -1, 3),
        new rUI_Base(eUI.TableSelect,   "UI_TableSelect",   typeof(TUI_TableSelect), eCamera.Box,   -1, 3),
        new rUI_Base(eUI.Scratch, "UI_Scratch", typeof(TUI_Scratch), eCamera.Main, -1, 3),
        new rUI_Base(eUI.ScratchSelect, "UI_ScratchSelect", typeof(TUI_ScratchSelect), eCamera.Box, -1, 3),
        new rUI_Base(eUI.TreasureSlot, "UI_TreasureSlot", typeof(TUI_TreasureSlot), eCamera.Main, -1, 3),
        new rUI_Base(eUI.WebView, "UI_WebView", typeof(TUI_WebView), eCamera.Box, -1, 3),
        new rUI_Base(eUI.BuyMsg, "UI_BuyMsg", typeof(TUI_MsgBox), eCamera.Box, -1, 3),
        new rUI_Base(eUI.MythSlot, "UI_MythSlot", typeof(TUI_MythSlot), eCamera.Main, -1, 3),
        new rUI_Base(eUI.RedDog, "UI_RedDog", typeof(TUI_RedDog), eCamera.Main, -1, 3),
        new rUI_Base(eUI.Bingo, "UI_Bingo", typeof(TUI_Bingo), eCamera.Main, -1, 3),
        new rUI_Base(eUI.BingoSelect, "UI_BingoSelect", typeof(TUI_BingoSelect), eCamera.Box, -1, 3),
        new rUI_Base(eUI.SanGoSlot, "UI_SanGoSlot", typeof(TUI_SanGoSlot), eCamera.Main, -1, 3),
        new rUI_Base(eUI.SouthSlot, "UI_SouthSlot", typeof(TUI_SouthSlot), eCamera.Main, -1, 3),
        new rUI_Base(eUI.VIPInfo, "UI_VIPINFO", typeof(TUI_VIPInfo), eCamera.Box, -1, 3),
        new rUI_Base(eUI.Roule, "UI_Roule", typeof(TUI_Roule), eCamera.Box, -1, 3),
        new rUI_Base(eUI.PushDots, "UI_PushDots", typeof(TUI_PushDots), eCamera.Main, -1, 3),
        new rUI_Base(eUI.JokerSlot, "UI_JokerSlot", typeof(TUI_JokerSlot), eCamera.Main, -1, 3),
        new rUI_Base(eUI.Mahjong, "UI_Mahjong", typeof(TUI_Mahjong), eCamera.Main, -1, 3),
        new rUI_Base(eUI.MahjongSelect, "UI_MahjongSelect", typeof(TUI_MahjongSelect), eCamera.Box, -1, 3),
        new rUI_Base(eUI.HulaSlot, "UI_HulaSlot", typeof(TUI_HulaSlot), eCamera.Main, -1, 3),
        new rUI_Base(eUI.SportGame, "UI_SportGame", typeof(TUI_SportGame), eCamera.Box, -1, 3),
        new rUI_Base(eUI.SkySonSlot, "UI_SkySonSlot", typeof(TUI_SkySonSlot), eCamera.Main, -1, 3),
        new rUI_Base(eUI.Language, "UI_Language", typeof(TUI_Language), eCamera.Box, -1, 3),
        new rUI_Base(eUI.HorseRace, "UI_HorseRace", typeof(TUI_HorseRace), eCamera.Main, -1, 3),
        new rUI_Base(eUI.HorseRaceSelect, "UI_HorseRaceSelect", typeof(TUI_HorseRaceSelect), eCamera.Box, -1, 3),
        new rUI_Base(eUI.AskGod, "UI_AskGod", typeof(TUI_AskGod), eCamera.Main, -1, 3),
        new rUI_Base(eUI.LittleGameList, "UI_LittleGame", typeof(TUI_LittleGameList), eCamera.Box, -1, 3),
        new rUI_Base(eUI.Basketball, "UI_Basketball", typeof(TUI_Basketball), eCamera.Main, -1, 3),
        new rUI_Base(eUI.MowCowSlot,    "UI_MowCowSlot",    typeof(TUI_MowCowSLot), eCamera.Main, 	-1,	3),
        new rUI_Base(eUI.VIPDetail,    "UI_VIPDetail",    typeof(TUI_VIPDetail), eCamera.Box, 	-1,	3),
        new rUI_Base(eUI.Verification,  "UI_Verification",  typeof(TUI_MsgBox), eCamera.Box,    -1, 3),
        new rUI_Base(eUI.TransferList,  "UI_TransferList",  typeof(TUI_TransferList), eCamera.Box,    -1, 3),
        new rUI_Base(eUI.ShopList,  "UI_ShopList",  typeof(TUI_ShopList), eCamera.Box,    -1, 3),
    };
 

    /// <summary>
    /// Row 0 is a header naming the columns: access path type, UI name, resource name and actual
    /// path. Data therefore starts at row index 1, and GetLength(0) returns 29, counting the header
    /// plus 28 entries. Column 0 is either "Streaming" or "Documents". All eleven Streaming rows
    /// use "Lobby/UIs/Panels/", and nine of them load the same "Panel_MessageBox" resource under
    /// different UI names. UI_SlotInfo is the one row whose path column is string.Empty. As a
    /// rectangular array, every row must give exactly four strings, or the file does not compile.
    /// </summary>
    public static string[,] BoxName =
    {
        { "存取路徑類型", "UI名稱", "資源名稱", "實際路徑" },
        { "Streaming", UI_Loading, "Panel_Loading", "Lobby/UIs/Panels/" },
        { "Streaming", UI_Net, "Panel_Net", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_Msg", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_QuitTip", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Documents", "UI_UseItem", "Panel_UseItem", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_Purchase", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_Download", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_Remove", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_HaveBtnMsg", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_ThreeBtnMsg", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_WelcomeMsg", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Streaming", "UI_OneBtnMsg", "Panel_MessageBox", "Lobby/UIs/Panels/" },
        { "Documents", "UI_SlotInfo", "Panel_Info", string.Empty },
        { "Documents", "UI_SlotSetting", "Panel_SlotSetting", "Lobby/UIs/Panels/" },
        { "Documents", "UI_SlotClearing", "Panel_SlotClearing", "Lobby/UIs/Panels/" },
        { "Documents", "UI_SlotDataInfo", "Panel_SlotDataInfo", "Lobby/UIs/Panels/" },
        { "Documents", "UI_BubbleUp", "Panel_BubbleUp", "Lobby/UIs/Panels/" },
        { "Documents", "UI_TopMsg", "Panel_TopMessage", "Lobby/UIs/Panels/" },
        { "Documents", "UI_AchiveMsg", "Panel_AchiveMessage", "Lobby/UIs/Panels/" },
        { "Documents", "UI_GetAchPrize", "Panel_GetAchPrize", "Lobby/UIs/Panels/" },
        { "Documents", "UI_ChatWindow", "Panel_ChatWindow", "Lobby/UIs/Panels/" },
        { "Documents", "UI_ChangeName", "Panel_ChangeName", "Lobby/UIs/Panels/" },
        { "Documents", "UI_Watch", "Panel_Watch", "Lobby/UIs/Panels/" },
        { "Documents", "UI_BoardGameClearing", "Panel_BoardGameClearing", "Lobby/UIs/Panels/" },
        { "Documents", "UI_GetLuck", "Panel_GetLuck", "Lobby/UIs/Panels/" },
        { "Documents", "UI_AbandonGame", "Panel_AbandonGame", "Lobby/UIs/Panels/" },
        { "Documents", "UI_BuyMsg", "Panel_BuyMessage", "Lobby/UIs/Panels/" },
        { "Documents", "UI_Verification", "Panel_Verification", "Lobby/UIs/Panels/" },
    };
}
