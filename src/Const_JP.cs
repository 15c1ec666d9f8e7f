/*
 * Holds integer codes with the JP_ prefix; the values skip 8, 11, 13 to 18, 23 and 24, and the
 * four HuGaRegJP codes take 19 to 22 in one declaration.
 */
using UnityEngine;

public static class Const_JP {
	public const int JP_DiamondPrize = 1,JP_FUDiamondHide = 2;
	public const int JP_DiamondFruit = 3,JP_DiamondFruitHide = 4;

	public const int JP_HeroPrize = 5;
	public const int JP_OceanPrize = 6;
	public const int JP_TsGirlsPrize = 7;
	public const int JP_TreasutePrize = 9;
	public const int JP_BingoPrize = 10;
	public const int JP_Slot = 12;

	public const int JP_HuGaRegJP_A = 19, JP_HuGaRegJP_1 = 20, JP_HuGaRegJP_2 = 21, JP_HuGaRegJP_3 = 22;

	public const int JP_HorseRace = 25;
	public const int JP_LittleGame = 26;
    public const int JP_Nangoku = 27;

}
