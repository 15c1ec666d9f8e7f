/*
 * Declares shared enumerations that name states, kinds, pictures and prizes for the UI, downloads
 * and several games. Most start at 0 and count up by one, so inserting a member in the middle
 * renumbers every member after it.
 */
using UnityEngine;

public enum eAudio{
    None = 0,
    Music,
    Sound
}
public enum eBone
{
	Common,
	RestALL,
	Orginal
}

public enum eBoxUI
{
	None = 0,
	Loading,
	Net,
	Msg,
	QuitTip,
	UseItem,
	Purchase,
	Download,
	Remove,
	HaveBtnMsg,
	ThreeBtnMsg,
	WelcomeMsg,
	OneBtnMsg,
	SlotInfo,
	SlotSetting,
	SlotClearing,
	SlotDataInfo,
	BubbleUp,
	TopMsg,
	AchiveMsg,
	GetAchPrize,
	ChatWindow,
	ChangeName,
	Watch,
	BoardGameClearing,
    GetLuck,
    AbandonGame,
    BuyMsg,
    Verification
}

public enum eBundleKind {
	None = 0,
	Effect,
	Mats,
	Audio,
	Items,
	Words
}

public enum eCamera
{
	None = 0,
	Main,
    Box
}

public enum eChatStage
{
	None = 0,
	Show,
	FadeOut
}

public enum eChatShowKind
{
	None = 0,
	Common,
	System,
	Both,
	Private,
	Muted,
	CycleSystem
}

public enum eFlowerGameKind
{
	FGMKind_None = 0,
	FGMKind_General,        //===一般局===//
	FGMKind_BonusReady,     //===免費局前的一般局===//
	FGMKind_BigBonus,       //===免費局===//
	FGMKind_JaCinBonus,     //===財神大發財免費局===//
	FGMKind_BigBonusJC,     //===財神大發財免費局是花會的免費局===//
	FGMKind_FreeSpin
}

/// <summary>
/// Three numbering runs restart at 0 inside this one type: NONE, LFLOWER and eLED_BIRD_ONETWO all
/// equal 0, and RFLOWER and eLED_BIRD_THREEFOUR both equal 1, so converting a value back to a name
/// cannot tell which run it came from.
/// </summary>
public enum eFlowerLED {
	NONE,
	LFLOWER = 0,RFLOWER,STAR,TREE,SEVEN,END,BIRD,CAT,BONUS,
	eLED_BIRD_ONETWO = 0,eLED_BIRD_THREEFOUR,eLED_FLOWER_LEAF_FIVE,eLED_FLOWER_LEAF_SIX,eLED_FLOWER_LEAF_HALF_FIVE,
	eLED_FLOWER_LEAF_HALF_SIX,eLED_FLOWER_LEAF_HALF_SEVEN,eLED_FLOWER_LEAF_FIVE_1,eLED_FLOWER_LEAF_FIVE_2
}

public enum eFlowerPic
{
	NONE,
	TFLOWER,MFLOWER,DFLOWER,ANYFLOWER,REPLAY,MELON,BELL,FLOWER,
	/// <summary>
	/// UNLIMIT is 99 here and in the other picture, prize, mode and scene types, well past the last
	/// ordinary member, which is 8 in this type.
	/// </summary>
	UNLIMIT = 99
}

public enum eFlowerPrize
{
	NONE,
	MELON,FLOWER2,FLOWER1,BELL,REPLAY,Bar,ZERO,BIGBONUS,REGUBONUS,JACREPLAY,
	UNLIMIT = 99
}

public enum eFlowerStatus {
	NONE,
	BET,STARTUP,STOPDOWN1,STOPDOWN2,STOPDOWN3,BALANCE,IDLE
}

public enum eFriend
{
	NONE,
	FRIEND,
	CONFIRM,
	INVITE
}

public enum eHTTP
{
	NONE = 0,
	UPDATE,
	DOWNLOAD,
	OVER,
	ERROR
}

public enum HttpDownloadState
{
	None,
	Connecting,
	Connected,
	Reading,
	HasRead,
	Done,
	Error
}

public enum eHeroEnding{
	NONE,
	HERODEAD,WUDEDEAD,CRAZYHERODEAD,CRAZYWUDEDEAD,LORD
}

public enum eHeroMode
{
	NONE,
	MODEA,MODEB,HEAVEN,PORTENT,ANY7,HERO,CRAZYBONUS,BIGBONUS,SUPERBONUS,
	UNLIMIT = 99
}

public enum eHeroMovieStage {
	None,Stage1,Stage2,Stage3,Stage4,Stage5
}

public enum eHeroPic
{
	NONE,
	RED7,BLUE7,ANY7,HERO,REPLAY,MELON,BELL,FLOWER,
	UNLIMIT = 99
}

public enum eHeroPrize
{
	NONE,
	REPLAY,BELL,FLOWER1,FLOWER2,MELON,ANY7,HERO,BONUSGRAY,BONUSBELL,
	UNLIMIT = 99
}

public enum eHeroScene
{
	NONE,
	STREET,DOOR,ISLAND,PREANY7,ENDING,
	UNLIMIT = 99
}

/// <summary>
/// Counts from Bet at 1 to Off at 7; eHeroStatus uses the same first seven positions under other
/// names, but the two are separate types and must be cast to be compared.
/// </summary>
public enum eHeroSlotStage
{
	None = 0,
	Bet,
	StartUp,
	StopBar1,
	StopBar2,
	StopBar3,
	Balance,
	Off
}

public enum eHeroStatus
{
	NONE,
	BET,STARTUP,STOPDOWN1,STOPDOWN2,STOPDOWN3,BALANCE
}

public enum eHorizontal
{
	NONE,
	LFFT_R,LEFT,MIDDLE,RIGHT,RIGHT_L 
}

public enum eDirection
{
	NONE = 0,
	Horizontal,
	Vertical
}

public enum Samples
{
	None = 0,
	Samples2,
	Samples4,
	Samples8,
	Samples16,
	Samples32,
	RotatedDisc
}

public enum TFlowerMovie {
	FNone = 0,
	FLeftFlower,
	FRightFlower,
	FSuperBurst
}

public enum eAskGodAudioKind
{
	None = 0,
	Start,
	Switch,
	Bua1,
	Bua2,
	Win,
	Lose,
	GetMoney
}


public enum eBasketballAudioKind
{
	None = 0,
	Start,
	Switch,
	Hit1,
	Hit2,
	Win,
	Lose,
	GetMoney
}

public enum eBasketballPrizeKind
{
	None = 0,
	Win,
	Replay,
	End,
	Bonus,
	GameOver
}
