/*
 * Bet display state: 21 bet clips, each with a row of 10 sprites, plus 20 seat indices and 20
 * running bet totals.
 */
using UnityEngine;

public class rBetCoin
{
	public GameObject[] BetClip = null;
	public UISprite[][] Sp_Bet  = null;
	public byte[] SeatIdx = null;
	public int[] BetTotalMoney = null;

	public rBetCoin()
	{
		BetClip = new GameObject[21];
		SeatIdx = new byte[20];
		Sp_Bet = new UISprite[21][];

		BetTotalMoney = new int[20];

		for (int i = 0; i < 21; i++)
		{
			Sp_Bet[i] = new UISprite[10];
		}
	}
}
