/*
 * Gathers the fixed values for the ocean slot game: fish states, picture kinds 1 to 9, layout
 * numbers, animation and object names, UI paths, a message format, display strings and the
 * 25-member SlotStage enum. The path strings end in a slash, so a child name can be appended
 * directly.
 */
using UnityEngine;

public static class Const_Ocean {
	//====================
	public const int Fish_Idle = 0;
	public const int Fish_Link = 1;

	public const int OC_PicKind_Wild = 1;
	public const int OC_PicKind_Mermaid = 2;
	public const int OC_PicKind_Shark = 3;
	public const int OC_PicKind_Dolphin = 4;
	public const int OC_PicKind_Hippocampal = 5;
	public const int OC_PicKind_SeaTurtle = 6;
	public const int OC_PicKind_Jellyfish = 7;
	public const int OC_PicKind_Clownfish = 8;
	public const int OC_PicKind_starfish = 9;


	public const float HideFish_Y = 300f;
	public const float HideFish_OffSet = 150f;
	public const string Twirl_Name = "Panel_Twirl";
	public const string BoxSpriteName = "database_";
	/// <summary>
	/// Declared as a byte, so it must stay within 0 to 255.
	/// </summary>
	public const byte MaxFishCnt = 20;

	public const int MaxLine = 9;
	public const int SingleMoney = 1;

	// =====================================
	// CoM
	// =====================================

	public const string GPipeAnimName = "OC_GoodPipe";
	public const string BPipeAnimName = "Take 002";

	// =====================================
	// Path
	// =====================================
	public const string Path_PlOC_Slot = "Panel_OceanSlot/SlotContainer/";
	public const string Path_PlOC_Info = "Panel_OceanSlot/InfoContainer/";
	public const string Path_ItemSlot = "Item_OceanSlot/";


	// =====================================
	// Msg Event
	// =====================================
	public const string DoInToMsg = "BonusCnt : {0} GameMode : {1} BetMultiple : {2} Cycle : {3}";
	// =====================================
	// Msg String
	// =====================================
	public const string Str001 = "海洋彩金";
	public const string Str002 = "Bonus＊";
	public const string Str003 = "Not Enter Slot";
	public const string Str004 = "\n\n[FFFF00]金幣可兌換代幣不足";
	public const string Str005 = "商城";
	public const string Str006 = "請先停止自動轉";
	public const string Str007 = "停止運轉才可離開";

	public const string Str008 = "";
	public const string Str009 = "";
	public const string Str010 = "";
	public const string Str011 = "";
	public const string Str012 = "";
	public const string Str013 = "";
	public const string Str014 = "";
	public const string Str015 = "";
	public const string Str016 = "";
	public const string Str017 = "";
	public const string Str018 = "";
	public const string Str019 = "";
	public const string Str020 = "";
	public const string Str021 = "";
	public const string Str022 = "";
	public const string Str023 = "";
	public const string Str024 = "";
	public const string Str025 = "";
	public const string Str026 = "";
	public const string Str027 = "";
	public const string Str028 = "";
	public const string Str029 = "";
	public const string Str030 = "";

	// =====================================
	// Vary Define
	// =====================================
	public enum SlotStage {
		/// <summary>
		/// Each member after Ocean_None counts up by one, so Ocean_END is 15 and Ocean_Stop is 24;
		/// inserting a stage shifts every later value.
		/// </summary>
		Ocean_None = 0,
		Ocean_IDLE,
		Ocean_START,
		Ocean_WaitStart,
		Ocean_Paradice,
		Ocean_Pipe,
		Ocean_RUNNING,
		Ocean_GOAL,
		Ocean_TWIRL,
		Ocean_LINK,
		Ocean_ChanceEff,
        Ocean_ChanceEnd,
        Ocean_WaitChoose,
        Ocean_WaitPrize,
        Ocean_RcvPrize,
		Ocean_END,
		Ocean_WaitBonus,
		Ocean_Rush,
		Ocena_RushFail,
		OCean_BonusEff,
		Ocean_RcvBonus,
		Ocean_DelayByAnim,
		Ocean_DelayByTime,
        Ocean_Keep,
        Ocean_Stop,
    }
}
