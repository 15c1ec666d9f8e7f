/*
 * Push-dots table settings: table ID, the player's own per-round bets, minimum and maximum chip
 * values, and the per-round bet cap.
 */
using UnityEngine;

//推筒子的資料結構
public struct rUI_PushDotsData
{
	public ushort TableID;
	//桌子編號
	public int[] Money;
	//自己每局下注金額
	public ushort MinChip;
	//最小的整數籌碼值
	public ushort MaxChip;
	//最大的整數籌碼值
	public int MaxBet;

	//個人一局最大投注值
	public rUI_PushDotsData(ushort vTableID,int[] vMoney,ushort vMinChip,ushort vMaxChip,int vMaxBet)
	{
		TableID = vTableID;
		Money = new int[vMoney.Length];
		// Money refers to the caller's array itself, so later changes made through either
		// reference are seen by both.
		Money = vMoney;
		MinChip = vMinChip;
		MaxChip = vMaxChip;
		MaxBet = vMaxBet;
	}
}
