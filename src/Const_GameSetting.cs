/*
 * Holds two separate code sets, game-setting actions 0 to 2 and guide kinds 0 to 4, and each set
 * starts at 0 for none.
 */
using UnityEngine;

public static class Const_GameSetting {
	public const int GAMESETTING_NONE = 0;
	public const int GAMESETTING_SETTING = 1;
	public const int GAMESETTING_REMOVE = 2;
	public const int GUIDE_NONE = 0;
	public const int GUIDE_EXP = 1;
	public const int GUIDE_VIP = 2;
	public const int GUIDE_MONTH = 3;
	public const int GUIDE_MAINBTN = 4;
}
