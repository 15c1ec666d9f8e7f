/*
 * Gathers compile-time values shared across the client: numbered codes for games, activities,
 * player fields, objects and items, plus language prefixes, version-file and local file names, and
 * folder paths. Every member is const, so each value is copied into the code that uses it when
 * that code is compiled, and a changed number takes effect only where callers are rebuilt. The
 * separator lines group the numbers, but several groups are not contiguous, so a new value must be
 * checked against every group in the class before it is picked.
 */
using UnityEngine;

public static class Const_Game {

	public const int KEY = 0;

	/// <summary>
	/// Game codes fall in bands: 0 to 3 for modules that are not titles, 10 to 20 for the first run
	/// of titles, then the slot band, then 201 to 203, with GAME_VIDEO alone at 999; the next free
	/// code after each band is 21, 124 and 204.
	/// </summary>
	public const int GAME_NONE = 0;
	public const int GAME_LOBBY = 1;
	public const int GAME_DATA = 2;
	public const int GAME_COIN = 3;
	//===========================================================
	public const int GAME_BLACKJACK = 10;
	public const int GAME_BACCARAT = 11;
	public const int GAME_SICBO = 12;
	public const int GAME_NIUNIU = 13;
	public const int GAME_LUCKYCARD = 14;
	public const int GAME_REDDOG = 15;
	public const int GAME_BINGO = 16;
	public const int GAME_PUSHDOTS = 17;
	public const int GAME_MAHJONG = 18;
	public const int GAME_SPORTGAME = 19;
	public const int GAME_HORSERACE = 20;
	//===========================================================
	public const int GAME_HERO = 110;
	/// <summary>
	/// Slot games take 110 to 123. Item_Hero, Item_Raltalio and Item_Fruit in this class reuse 110 to
	/// 112 for the same titles, so changing either set breaks the match.
	/// </summary>
	public const int GAME_RALTALIO = 111;
	public const int GAME_FRUIT = 112;
	public const int GAME_OCEAN = 113;
	public const int GAME_TSGS = 114;
	public const int GAME_FLOWER = 115;
	public const int GAME_TRRESURE = 116;
	public const int GAME_MYTH = 117;
	public const int GAME_SOUTH = 118;
	public const int GAME_SANGO = 119;
	public const int GAME_JOKER = 120;
	public const int GAME_HULA = 121;
	public const int GAME_SKYSON = 122;
	public const int GAME_MOWCOW = 123;
	public const int GAME_LITTLEGAMELIST = 201;
	public const int GAME_ASKGOD = 202;
	public const int GAME_BASKETBALL = 203;
	//===========================================================

	public const int GAME_VIDEO = 999;

	//===========================================================

	public const int Act_SevenDay = 1;
	/// <summary>
	/// Activity codes run 1, then 6 to 27, then 29 to 31, so 2 to 5 and 28 have no name here; the
	/// three ViewProductToken codes take 29 to 31 in order.
	/// </summary>
	public const int Act_DiaFruitNight = 6;
	public const int Act_FruitNight = 7;
	public const int Act_HeroNight = 8;
	public const int Act_BlackJack = 9;
	public const int Act_ViewProduct = 10;
	public const int Act_OCNight = 11;
	public const int Act_NN = 12;
	public const int Act_TunShih = 13;
	public const int Act_AB = 14;
	public const int Act_FruitWinMoney = 15;
	public const int Act_FruitAllPic = 16;
	public const int Act_FruitSlot5_1 = 17;
	public const int Act_Nangoku = 18;
	public const int Act_Flower = 19;
	public const int Act_BJSpecial = 20;
	public const int Act_OCOM = 21;
	public const int Act_JokerSlot = 22;
	public const int Act_InterfaceMoney = 23;
	public const int Act_Tenz = 24;
	public const int Act_Horese = 25;
	public const int Act_MJ = 26;
	public const int Act_TrunSlot = 27;
	public const int Act_ViewProductToken = 29;
	public const int Act_ViewProductToken1 = 30;
	public const int Act_ViewProductToken2 = 31;

	//===========================================================

	public const int MU_NONE = 0;
	/// <summary>
	/// MU_ values are pairwise distinct across every group in this class. The main run goes 0 to 41
	/// and then skips numbers such as 42, 47, 51, 58 to 61 and 71 to 74, which the per-game groups
	/// below take, so a new MU_ code must be checked against all groups and not just this list.
	/// </summary>
	public const int MU_MANBASE = 1;
	public const int MU_ManID = 2;
	public const int MU_PlayerID = 3;
	public const int MU_GMoney = 4;
	public const int MU_NICKNAME = 5;
	public const int MU_LEVEL = 6;
	public const int MU_EXP = 7;
	public const int MU_VIPLEVEL = 8;
	public const int MU_MoneyPoint = 9;
	public const int MU_MarketingPoint = 10;
	public const int MU_SHOWMONEYTIME = 11;
	public const int MU_ItemData = 12;
	public const int MU_SLOT_OBJMARK = 13;
	public const int MU_Slot_ObjTimeMode = 14;
	public const int MU_Slot_ObjTimeExp = 15;
	public const int MU_Week_MaxGmoney = 16;
	public const int MU_Week_GMoneyInCome = 17;
	public const int MU_SaveTable = 18;
	public const int MU_FBID = 19;
	public const int MU_GoodFriendNum = 20;
	public const int MU_InviteFriendNum = 21;
	public const int MU_MaxGMoney = 22;
	/// <summary>
	/// Shares its name with the TEffortProperty1 struct, whose fields match the per-game MU_ groups
	/// further down by name, as MU_Hero_Play matches Hero_Play.
	/// </summary>
	public const int MU_EffortProperty1 = 23;
	public const int MU_MonthTime = 24;
	public const int MU_KeepLogInKind = 25;
	public const int MU_KeepLogInCount = 26;
	public const int MU_KeepLogInDay = 27;
	public const int MU_HeadID = 28;
	public const int MU_PlayerProperty = 29;
	public const int MU_ViewProduct = 30;
	public const int MU_ShowMeMoneyCount = 31;
	public const int MU_ForeverMark = 32;
	public const int MU_TransferMoney = 33;
	public const int MU_TodayMark = 34;
	public const int MU_StoredValue = 35;
	public const int MU_MonthTime_B = 36;
	public const int MU_OnLineTime = 37;
	public const int MU_ApplePay = 38;
	public const int MU_GooglePay = 39;
	public const int MU_SaveTable2 = 40;
	public const int MU_FirstStoredMark = 41;
	public const int MU_MuteTime = 43;
	public const int MU_BigStoredTime = 44;
	public const int MU_TransferLimitMoney = 45;
	public const int MU_StoredLevel = 46;
	public const int MU_SouthSlotObj = 48;
	public const int MU_SaveTableTime = 49;
	public const int MU_SaveTableTime2 = 50;
	public const int MU_JokerSlot_ObjMark = 52;
	public const int MU_SlotSetMark = 53;
	public const int MU_SlaveData = 54;
	public const int MU_MasterID = 55;
	public const int MU_TransferLimitTime = 56;
	public const int MU_Createtime = 57;
	public const int MU_TenzSlotMark = 62;
	public const int MU_SlotPresonSetReg2 = 63;
	public const int MU_SlotPresonSetReg3 = 64;
	public const int MU_SlotPresonSetReg4 = 65;
	public const int MU_SlotPresonSetReg5 = 66;
	public const int MU_LoginTrunSlotTime = 67;
	public const int MU_ViewProductTokenSource = 68;
	public const int MU_ActLimitCycle = 69;
	public const int MU_CowKing_ObjMark = 70;
	public const int MU_SMoney = 75;


	// 英雄祭壇紀錄
	public const int MU_Hero_Play = 341;
	/// <summary>
	/// The hero codes step by 10 from 341 to 391 and then end on 400, one below the 401 that starts
	/// the next group.
	/// </summary>
	public const int MU_Hero_Win = 351;
	public const int MU_Hero_Bonus = 361;
	public const int MU_Hero_WinWuDe = 371;
	public const int MU_Hero_WinCrazyWuDe = 381;
	public const int MU_Hero_LoseWuDe = 391;
	public const int MU_Hero_LoseCrazyWuDe = 400;

	// 狂歡水果 (MU)    
	public const int MU_Fruit1_Play = 401;
	/// <summary>
	/// This group's values do not share a band: besides 401, 443 to 446 and 488 it holds 42 and 47
	/// from the main run's gaps, so a range check such as 400 to 499 would miss MU_Fruit1_Win and
	/// MU_Fruit1_RT.
	/// </summary>
	public const int MU_Fruit1_Win = 42;
	public const int MU_Fruit1_Fruit = 443;
	public const int MU_Fruit1_BAR = 444;
	public const int MU_Fruit1_Seven = 445;
	public const int MU_Fruit1_Diamond = 446;
	public const int MU_Fruit1_RT = 47;
	public const int MU_Fruit1_Rush = 488;
	// 狂歡綠水果 (MU)
	public const int MU_Fruit2_Play = 491;
	/// <summary>
	/// Mixes 491, 501 and 531 to 571 with 51, taken from the main run's gaps, and with 452, which
	/// sits just past the first fruit group's 443 to 446.
	/// </summary>
	public const int MU_Fruit2_Win = 501;
	public const int MU_Fruit2_Fruit = 51;
	public const int MU_Fruit2_BAR = 452;
	public const int MU_Fruit2_Seven = 531;
	public const int MU_Fruit2_Diamond = 541;
	public const int MU_Fruit2_Specail = 551;
	public const int MU_Fruit2_SuperSpecail = 561;
	public const int MU_Fruit2_Rush = 571;
	// 幸運反應
	public const int MU_EffortMark = 58;
	/// <summary>
	/// MU_EffortMark to MU_LuckHPTime fill 58 to 61 in the main run's gap, while MU_ExtraLuckHP
	/// jumps to 621; LuckHP, LuckHPTime and ExtraLuckHP have same-named fields in TManBaseType.
	/// </summary>
	public const int MU_BankruptCount = 59;
	public const int MU_LuckHP = 60;
	public const int MU_LuckHPTime = 61;
	public const int MU_ExtraLuckHP = 621;
	// 21點
	public const int MU_BJ_Play = 631;
	/// <summary>
	/// The BJ_ codes step by 10 from 631 to 701, one per BJ_ field of TEffortProperty1 and in the
	/// same order.
	/// </summary>
	public const int MU_BJ_WinCount = 641;
	public const int MU_BJ_AddWinMoney = 651;
	public const int MU_BJ_Bomb = 661;
	public const int MU_BJ_BlackJack = 671;
	public const int MU_BJ_FiveCards = 681;
	public const int MU_BJ_Three7 = 691;
	public const int MU_BJ_AccWin = 701;
	// 開頭看頭
	public const int MU_HeadCount = 71;
	// 百家樂
	public const int MU_BaccaratCount = 72;
	/// <summary>
	/// The baccarat codes are 72 to 80 except MU_BaccaratBetPair, which is 751 because 75 already
	/// belongs to MU_SMoney; the Baccarat_ fields of TEffortProperty1 follow the same order.
	/// </summary>
	public const int MU_BaccaratBetBanker = 73;
	public const int MU_BaccaratBetPlayer = 74;
	public const int MU_BaccaratBetPair = 751;
	public const int MU_BaccaratBetSame = 76;
	public const int MU_BaccaratWinMoneyCount = 77;
	public const int MU_BaccaratWinMoney = 78;
	public const int MU_BaccaratAccCount = 79;
	public const int MU_BaccaratLoseMoney = 80;
	// 骰寶
	public const int MU_SicBo_Count = 81;
	/// <summary>
	/// MU_SicBo_WinCount at 85 is the highest MU_ value below 341, so no MU_ code uses 86 to 340.
	/// </summary>
	public const int MU_SicBo_WinMoney = 82;
	public const int MU_SicBo_Special = 83;
	public const int MU_SicBo_Leopard = 84;
	public const int MU_SicBo_WinCount = 85;	

	//===========================================================

	public const string LANG_TW = "TW/";
	/// <summary>
	/// Both language codes end in a slash, so they can prefix a file or folder name with no
	/// separator added.
	/// </summary>
	public const string LANG_EN = "EN/";

	//===========================================================

	public const string FILE_VER_GAME = "Ver_Game.res";
	/// <summary>
	/// Every title code from 10 to 203 has one version file here, as do the lobby and data modules.
	/// Constant names do not always match the text: FILE_VER_GIBOWSLOT holds Ver_RaltalioSlot.res
	/// and FILE_VER_LUCKYCARD holds Ver_Scratch.res, so trace a file on disk by its string.
	/// </summary>
	public const string FILE_VER_DATA = "Ver_Data.res";
	public const string FILE_VER_LOBBY = "Ver_Lobby.res";
	public const string FILE_VER_HEROSLOT = "Ver_HeroSlot.res";
	public const string FILE_VER_GIBOWSLOT = "Ver_RaltalioSlot.res";
	public const string FILE_VER_FRUITSLOT = "Ver_FruitSlot.res";
	public const string FILE_VER_FLOWERSLOT = "Ver_FlowerSlot.res";
	public const string FILE_VER_BLACKJACK = "Ver_BlackJack.res";
	public const string FILE_VER_BACCARAT = "Ver_Baccarat.res";
	public const string FILE_VER_SICBO = "Ver_SicBo.res";
	public const string FILE_VER_OCEANSLOT = "Ver_OceanSlot.res";
	public const string FILE_VER_NIUNIU = "Ver_NiuNiu.res";
	public const string FILE_VER_TSGSSLOT = "Ver_TsGsSlot.res";
	public const string FILE_VER_LUCKYCARD = "Ver_Scratch.res";
	public const string FILE_VER_TREASURESLOT = "Ver_TreasureSlot.res";
	public const string FILE_VER_REDDOG = "Ver_RedDog.res";
	public const string FILE_VER_MYTHSLOT = "Ver_MythSlot.res";
	public const string FILE_VER_BINGO = "Ver_Bingo.res";
	public const string FILE_VER_SANGOSLOT = "Ver_SanGoSlot.res";
	public const string FILE_VER_SOUTHSLOT = "Ver_SouthSlot.res";
	public const string FILE_VER_PUSHDOTS = "Ver_PushDots.res";
	public const string FILE_VER_JOKERSLOT = "Ver_JokerSlot.res";
	public const string FILE_VER_MAHJONG = "Ver_Mahjong.res";
	public const string FILE_VER_HULASLOT = "Ver_HulaSlot.res";
	public const string FILE_VER_SPORTGAME = "Ver_SportGame.res";
	public const string FILE_VER_SKYSONSLOT = "Ver_SkySonSlot.res";
	public const string FILE_VER_HORSERACE = "Ver_HorseRace.res";
	public const string FILE_VER_ASKGOD = "Ver_AskGod.res";
	public const string FILE_VER_LITTLEGAMELIST = "Ver_LittleGameList.res";
	public const string FILE_VER_BASKETBALL = "Ver_Basketball.res";
	public const string FILE_VER_MOWCOWSLOT = "Ver_MowCowSlot.res";

	//===========================================================

	public const string FILE_HTTP = "HTTP.txt";
	/// <summary>
	/// These names carry no folder part; FILE_HTTPD holds HTTPR.txt, so here too the name and the
	/// text differ.
	/// </summary>
	public const string FILE_HTTPD = "HTTPR.txt";
	public const string FILE_ACCOUNT = "Account.txt";
	public const string FILE_LOG = "Log.txt";
	public const string FILE_SAVE = "Save.txt";
	public const string FILE_SETTING = "Setting.txt";
	public const string FILE_PRIZERECORD = "PrizeRecords.txt";
	public const string FILE_EXCHANGECORD = "ExchangeRecord.txt";
	public const string FILE_ChatList = "ChatList.txt";
	public const string FILE_GAMENEWS = "GameNews.txt";
	public const string FILE_NOTIFIID = "NotifiID.txt";
	public const string FILE_NOTIFIRoule = "NotifiRoule.txt";
	public const string FILE_BUNDLECHECK = "BundleCheck.txt";
	public const string FILE_LANGUAGE = "Language.txt";
	public const string FILE_TRANSRECORD = "TransRecord.txt";

	//===========================================================

	// Path
	public const string Path_Resources = "Resources/";
	/// <summary>
	/// Every path here ends in a slash, so concatenating one with a file name, such as Path_Save +
	/// FILE_SAVE giving Save/Save.txt, needs no separator added.
	/// </summary>
	public const string Path_Assets = "Assets/";
	public const string Path_UI = "UI/";
	public const string Path_UploadAssets = "UploadAssets/";
	public const string Path_DownloadAssets = "DownloadAssets/";
	public const string Path_StreamingAssets = "StreamingAssets/";
	public const string Path_Log = "Log/";
	public const string Path_Versions = "Versions/";
	public const string Path_Lobby = "Lobby/";
	/// <summary>
	/// Game folders sit under Games/ and Path_Exchange sits under Lobby/; folder text can differ
	/// from the constant name, as Path_TSGsSlot points to TSGirlsSlot and Path_LuckyCard to
	/// Scratch.
	/// </summary>
	public const string Path_HeroSlot = "Games/HeroSlot/";
	public const string Path_RaltalioSlot = "Games/RaltalioSlot/";
	public const string Path_FruitSlot = "Games/FruitSlot/";
	public const string Path_BlackJack = "Games/BlackJack/";
	public const string Path_Baccarat = "Games/Baccarat/";
	public const string Path_OceanSlot = "Games/OceanSlot/";
	public const string Path_TSGsSlot = "Games/TSGirlsSlot/";
	public const string Path_FlowerSlot = "Games/FlowerSlot/";
	public const string Path_LuckyCard = "Games/Scratch/";
	public const string Path_RedDog = "Games/RedDog/";
	public const string Path_TreasureSlot = "Games/TreasureSlot/";
	public const string Path_MythSlot = "Games/MythSlot/";
	public const string Path_Bingo = "Games/Bingo/";
	public const string Path_Exchange = "Lobby/Exchange/";
	public const string Path_SanGoSlot = "Games/SanGoSlot/";
	public const string Path_SouthSlot = "Games/SouthSlot/";
	public const string Path_Mahjong = "Games/Mahjong/";
	public const string Path_SportGame = "Games/SportGame/";
	public const string Path_MowCowSlot = "Games/MowCowSlot/";

	/// <summary>
	/// The folders from here to Path_Save carry no Games/ prefix, and the three Path_UIs_ entries
	/// nest under UIs/.
	/// </summary>
	public const string Path_Datas = "Datas/";
	public const string Path_Mats = "Mats/";
	public const string Path_Pets = "Pets/";
	public const string Path_Movie_256 = "Movies/Movie_256/";
	public const string Path_Movie_512 = "Movies/Movie_512/";
	public const string Path_Audios = "Audios/";
	public const string Path_UIs = "UIs/";
	public const string Path_UIs_Effects = "UIs/Effects/";
	public const string Path_UIs_Items = "UIs/Items/";
	public const string Path_UIs_Panels = "UIs/Panels/";
	public const string Path_Words = "Words/";
	public const string Path_ScreenShot = "ScreenShot/";
	public const string Path_Save = "Save/";

	/// <summary>
	/// Together with the list above, every title code from 10 to 203 has exactly one Games/ folder,
	/// 28 in all.
	/// </summary>
	public const string Path_SicBo = "Games/SicBo/";

	public const string Path_NiuNiu = "Games/NiuNiu/";
	public const string Path_PushDots = "Games/PushDots/";
	public const string Path_JokerSlot = "Games/JokerSlot/";

	public const string Path_HulaSlot = "Games/HulaSlot/";
	public const string Path_SkySonSlot = "Games/SkySonSlot/";
	public const string Path_HorseRace = "Games/HorseRace/";
	public const string Path_AskGod = "Games/AskGod/";
	public const string Path_LittleGameList = "Games/LittleGameList/";
	public const string Path_Basketball = "Games/Basketball/";

	// Obj
	public const int Obj_GMoney = 41002;
	/// <summary>
	/// Obj_SMoney is one above Obj_GMoney, and both lie far above every game, MU_ and Item_ number
	/// in this class.
	/// </summary>
	public const int Obj_SMoney = 41003;

	// Item
	public const int Item_Common = 0;
	/// <summary>
	/// Item_Common and Item_All take 0 and 1, and Item_EXP and Item_MODE take 998 and 999;
	/// Item_MODE shares 999 with GAME_VIDEO, so the number 999 alone does not tell which set it
	/// came from.
	/// </summary>
	public const int Item_All = 1;
	public const int Item_Hero = 110;
	public const int Item_Raltalio = 111;
	public const int Item_Fruit = 112;
	public const int Item_EXP = 998;
	public const int Item_MODE = 999;
}
