/*
 * Holds a player's bet money, bet kind, winnings and total bet. Every constructor argument is
 * optional and defaults to zero.
 */
using UnityEngine;

public class rRedDogPlayerBetData
{
	public int Money = 0;
	public byte BetKind = 0;
	public int WinMoney;
	public int TotalBetMoney;

	public rRedDogPlayerBetData(int vMoney = 0,byte vBetKind = 0,int vWinMoney = 0,int vTotalMoney = 0)
	{
		Money = vMoney;
		BetKind = vBetKind;
		WinMoney = vWinMoney;
		TotalBetMoney = vTotalMoney;
	}

}
