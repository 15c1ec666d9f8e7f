/*
 * Holds a player's achievement counters as one value type, grouped by game in the same order as
 * the per-game MU_ codes in Const_Game. Each field's width is chosen per counter.
 */
using UnityEngine;

public struct TEffortProperty1 {

	public ushort GoodFriendNum;
	public ushort InviteFriendNum;
	public uint MaxGMoney;
	// 狂歡英雄祭壇(Hero_)
	public uint Hero_Play;
	public uint Hero_Win;
	/// <summary>
	/// Hero_Bonus and the other byte counters hold 0 to 255, and in C#'s default unchecked
	/// arithmetic adding 1 to 255 gives 0.
	/// </summary>
	public byte Hero_Bonus;
	public ushort Hero_WinWuDe;
	public ushort Hero_WinCrazyWuDe;
	public ushort Hero_LoseWuDe;
	public ushort Hero_LoseCrazyWuDe;
	// 水果賽場(Fruit1_)
	public uint Fruit1_Play;
	public uint Fruit1_Win;
	public ushort Fruit1_Fruit;
	public ushort Fruit1_BAR;
	public ushort Fruit1_Seven;
	public byte Fruit1_Diamond;
	public byte Fruit1_RT;
	public byte Fruit1_Rush;
	// 綠水果 (Fruit2_)
	public uint Fruit2_Play;
	public uint Fruit2_Win;
	public ushort Fruit2_Fruit;
	public ushort Fruit2_BAR;
	public ushort Fruit2_Seven;
	public byte Fruit2_Diamond;
	public byte Fruit2_Specail;
	public byte Fruit2_SuperSpecail;
	public byte Fruit2_Rush;

	public ushort ShowMeMoneyCount;
	public ushort BankruptCount;

	// 21點
	public int BJ_Play;
	public int BJ_WinCount;
	public int BJ_AddWinMoney;
	public byte BJ_Bomb;
	public byte BJ_BlackJack;
	public byte BJ_FiveCards;
	public byte BJ_Three7;
	public byte BJ_AccWin;
	// 開頭看頭
	public ushort HeadCount;
	// 百家樂
	public ushort Baccarat_Count;
	public byte Baccarat_BetBanker;
	public byte Baccarat_BetPlayer;
	public byte Baccarat_BetPair;
	public byte Baccarat_BetSame;
	public ushort Baccarat_WinMoneyCount;
	public int Baccarat_WinMoney;
	public byte Baccarat_AccCount;
	public byte Baccarat_LoseCount;
	// 骰寶
	public ushort SicBo_Count;
	public int SicBo_WinMoney;
	public byte SicBo_Special;
	public byte SicBo_Leopard;
	public ushort SicBo_WinCount;

	/// <summary>
	/// Yube is the only reference field: it is null in a default struct until assigned, and copying
	/// the struct copies the reference, not the bytes.
	/// </summary>
	public byte[] Yube;
}
