/*
 * Static lookup tables for a second three-reel game laid out like Const_SkySon. They cover 21
 * stops per reel at the same rotation angles, the same five win lines over cells 1–9, material and
 * panel animation names, debug labels, and per-reel lists of stop indices. The reels use seven
 * picture kinds instead of eight, so the material table is shorter. The stop-index arrays and
 * SOUTHBARLIST describe the same reels and have to be edited together. As in Const_SkySon, every
 * field is public static and writable.
 */
using UnityEngine;

/// <summary>
/// SOUTHBARLIST (rows 1–3, stops 1–21) pairs each Kind with one picture number: SOUTH 01, BLUE7 02,
/// RED7 03, REPLAY 04, BELL 05, MELON 06, CHERRY 07. Its Angle column repeats Const_SkySon's,
/// including the (x, 180, 180) form from stop 12 on, where x there means 180 − x. PrizeAnimation
/// keeps index 0 empty and holds its five names at 1–5.
/// </summary>
public class Const_South
{
	/// <summary>
	/// Reel rows of SOUTHBARLIST run from 1 to MAX_BAR. Row 0 is all NONE with zero angles, which
	/// is why the first dimension is 4.
	/// </summary>
	public static int MAX_BAR = 3;
	/// <summary>
	/// Highest valid stop index. Each reel row has 22 entries so that stops count from 1, and the
	/// three SOUTHJCAIN arrays below reach exactly this value.
	/// </summary>
	public static int MAX_BARPIC = 21;
	public static float SEC_FLICKER = 0.1f;
	/// <summary>
	/// Twice SEC_FLICKER. Only this class declares a second flicker value.
	/// </summary>
	public static float SEC_FLICKER2 = 0.2f;
	public static int MAX_CLEAR = 10;

	/// <summary>
	/// Holds the same number as MAX_BAR but is a separate field, so changing one leaves the other
	/// as is.
	/// </summary>
	public static int MAX_BET = 3;

	public static string PATH_UI = "Panel_SouthSlot/UI";

	/// <summary>
	/// Same contents as Const_SkySon.SKYSONLINE. Rows 1–5 each name one cell from each of the
	/// groups 1–3, 4–6 and 7–9; for example, row 4 is 1, 5, 9. Row 0 and column 0 are zeros. The
	/// two are separate arrays, so editing one does not change the other.
	/// </summary>
	public static int[,] SOUTHLINE = new int[,]
	{
		{0,0,0,0},
		{0,1,4,7},
		{0,2,5,8},
		{0,3,6,9},
		{0,1,5,9},
		{0,3,5,7},
	};

	/// <summary>
	/// Seven entries at indices 0–6. Indexing with a value outside that range throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string[] DebugString = new string[]
	{
		"沒中獎",
		"青再連線",
		"西瓜連線",
		"小花連線",
		"銅鐘連線",
		"南國(RB)南國七(RB)",
		"藍七(BB)紅七(BB)"
    };

	/// <summary>
	/// Six entries at indices 0–5, with "none" at index 0. It is one entry shorter than
	/// DebugString, so an index valid for one is not always valid for the other.
	/// </summary>
	public static string[] DebugModeString = new string[]
	{
		"none",
		"一般模式",
		"JaCinBonus",
		"BigBonus",
		"BB模式進JaCin",
		"Bonus準備"
	};

	//面板燈號動畫
	public static string[] PrizeAnimation = new string[]
	{
		string.Empty,
		"N_09_A1",//單獎(小獎小於一定額度)
		"N_09_A2",//單獎(小獎剛好10-20)
		"N_09_A3",//單獎(小獎剛好大於20)
		"N_09_A4",//連線(小於50)
		"N_09_A5",//連線(大於50)
	};

	/// <summary>
	/// Picture n (1–7) has its h name at index n and its b name at n + 7. Picture 4 is
	/// "South_p_04h" at 4 and "South_p_04b" at 11. The offset is 7 here but 8 in
	/// Const_SkySon.SKYSONBARMAT, so it differs between the two games.
	/// </summary>
	public static string[] SOUTHBARMAT = new string[] 
	{
		string.Empty,
		"South_p_01h",
		"South_p_02h",
		"South_p_03h",
		"South_p_04h",
		"South_p_05h",
		"South_p_06h",
		"South_p_07h",
		"South_p_01b",
		"South_p_02b",
		"South_p_03b",
		"South_p_04b",
		"South_p_05b",
		"South_p_06b",
		"South_p_07b",
	};

	/// <summary>
	/// Every stop on reel row 1 of SOUTHBARLIST whose Kind is REPLAY, in ascending order, and no
	/// others. Changing the symbols on that reel means rebuilding this list to match.
	/// </summary>
	public static int[] SOUTHJCAINBARI = new int[]
	{
		2, 5, 8, 12, 15, 19
	};

	/// <summary>
	/// Every REPLAY stop on reel row 2. It has five entries while the row 1 list has six, so code
	/// reading these must use each array's own Length.
	/// </summary>
	public static int[] SOUTHJCAINBARII = new int[] 
	{
		5, 10, 14, 18, 21, 
	};

	/// <summary>
	/// Every REPLAY stop on reel row 3. They are spaced four apart except the last gap, which is
	/// five.
	/// </summary>
	public static int[] SOUTHJCAINBARIII = new int[] 
	{
		4, 8, 12, 16, 21,
	};

	//面板滾輪圖示
	public static rSouthAngle[,] SOUTHBARLIST = new rSouthAngle[,] 
	{
		{
			new rSouthAngle(0, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(1, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(2, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(3, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(4, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(5, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(6, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(7, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(8, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(9, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(10, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(11, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(12, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(13, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(14, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(15, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(16, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(17, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(18, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(19, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(20, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle(21, string.Empty,		eSouthPic.NONE,  new Vector3(0.0000f, 0.0000f, 0.0000f)),
		},
		{	
			new rSouthAngle( 0, string.Empty,		eSouthPic.NONE,       new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle( 1, "South_p_06",		eSouthPic.MELON,	   new Vector3(270.0000f,   0.0000f, 0.0000f)),
			new rSouthAngle( 2, "South_p_04",		eSouthPic.REPLAY,     new Vector3(287.1429f,   0.0000f, 0.0000f)),
			new rSouthAngle( 3, "South_p_07",		eSouthPic.CHERRY,	   new Vector3(304.2858f,   0.0000f, 0.0000f)),
			new rSouthAngle( 4, "South_p_06",		eSouthPic.MELON,	   new Vector3(321.4287f,   0.0000f, 0.0000f)),
			new rSouthAngle( 5, "South_p_04",		eSouthPic.REPLAY,	   new Vector3(338.5716f,   0.0000f, 0.0000f)),
			new rSouthAngle( 6, "South_p_05",		eSouthPic.BELL,	   new Vector3(355.7145f,   0.0000f, 0.0000f)),
			new rSouthAngle( 7, "South_p_01",		eSouthPic.SOUTH,	   new Vector3( 12.8573f,   0.0000f, 0.0000f)),
			new rSouthAngle( 8, "South_p_04",		eSouthPic.REPLAY,     new Vector3( 30.0002f,   0.0000f, 0.0000f)),
			new rSouthAngle( 9, "South_p_05",		eSouthPic.BELL,       new Vector3( 47.1431f,   0.0000f, 0.0000f)),
			new rSouthAngle(10, "South_p_06",		eSouthPic.MELON,      new Vector3( 64.2851f,   0.0000f, 0.0000f)),
			new rSouthAngle(11, "South_p_01",		eSouthPic.SOUTH,	   new Vector3( 81.4281f,   0.0000f, 0.0000f)),
			new rSouthAngle(12, "South_p_04",		eSouthPic.REPLAY,	   new Vector3( 81.4281f, 180.0000f, 180.0000f)),
			new rSouthAngle(13, "South_p_07",		eSouthPic.CHERRY,	   new Vector3( 64.2851f, 180.0000f, 180.0000f)),
			new rSouthAngle(14, "South_p_03",		eSouthPic.RED7,	   new Vector3( 47.1431f, 180.0000f, 180.0000f)),
			new rSouthAngle(15, "South_p_04",		eSouthPic.REPLAY,	   new Vector3( 30.0002f, 180.0000f, 180.0000f)),
			new rSouthAngle(16, "South_p_05",		eSouthPic.BELL,	   new Vector3( 12.8573f, 180.0000f, 180.0000f)),
			new rSouthAngle(17, "South_p_06",		eSouthPic.MELON,      new Vector3(355.7145f, 180.0000f, 180.0000f)),
			new rSouthAngle(18, "South_p_03",		eSouthPic.RED7,       new Vector3(338.5716f, 180.0000f, 180.0000f)),
			new rSouthAngle(19, "South_p_04",		eSouthPic.REPLAY,	   new Vector3(321.4287f, 180.0000f, 180.0000f)),
			new rSouthAngle(20, "South_p_02",		eSouthPic.BLUE7,	   new Vector3(304.2858f, 180.0000f, 180.0000f)),
			new rSouthAngle(21, "South_p_05",		eSouthPic.BELL,       new Vector3(287.1429f, 180.0000f, 180.0000f)),
		 },
		 {
			new rSouthAngle( 0, string.Empty,       eSouthPic.NONE,       new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle( 1, "South_p_06",		eSouthPic.MELON,	   new Vector3(270.0000f,   0.0000f, 0.0000f)),
			new rSouthAngle( 2, "South_p_02",		eSouthPic.BLUE7,	   new Vector3(287.1429f,   0.0000f, 0.0000f)),
			new rSouthAngle( 3, "South_p_07",		eSouthPic.CHERRY,	   new Vector3(304.2858f,   0.0000f, 0.0000f)),
			new rSouthAngle( 4, "South_p_05",		eSouthPic.BELL,	   new Vector3(321.4287f,   0.0000f, 0.0000f)),
			new rSouthAngle( 5, "South_p_04",		eSouthPic.REPLAY,     new Vector3(338.5716f,   0.0000f, 0.0000f)),
			new rSouthAngle( 6, "South_p_01",		eSouthPic.SOUTH,	   new Vector3(355.7145f,   0.0000f, 0.0000f)),
			new rSouthAngle( 7, "South_p_05",		eSouthPic.BELL,	   new Vector3( 12.8573f,   0.0000f, 0.0000f)),
			new rSouthAngle( 8, "South_p_07",		eSouthPic.CHERRY,	   new Vector3( 30.0002f,   0.0000f, 0.0000f)),
			new rSouthAngle( 9, "South_p_02",		eSouthPic.BLUE7,	   new Vector3( 47.1431f,   0.0000f, 0.0000f)),
			new rSouthAngle(10, "South_p_04",		eSouthPic.REPLAY,	   new Vector3( 64.2851f,   0.0000f, 0.0000f)),
			new rSouthAngle(11, "South_p_06",		eSouthPic.MELON,	   new Vector3( 81.4281f,   0.0000f, 0.0000f)),
			new rSouthAngle(12, "South_p_05",		eSouthPic.BELL,	   new Vector3( 81.4281f, 180.0000f, 180.0000f)),
			new rSouthAngle(13, "South_p_07",		eSouthPic.CHERRY,	   new Vector3( 64.2851f, 180.0000f, 180.0000f)),
			new rSouthAngle(14, "South_p_04",		eSouthPic.REPLAY,	   new Vector3( 47.1431f, 180.0000f, 180.0000f)),
			new rSouthAngle(15, "South_p_01",		eSouthPic.SOUTH,	   new Vector3( 30.0002f, 180.0000f, 180.0000f)),
			new rSouthAngle(16, "South_p_06",		eSouthPic.MELON,	   new Vector3( 12.8573f, 180.0000f, 180.0000f)),
			new rSouthAngle(17, "South_p_05",		eSouthPic.BELL,	   new Vector3(355.7145f, 180.0000f, 180.0000f)),
			new rSouthAngle(18, "South_p_04",		eSouthPic.REPLAY,	   new Vector3(338.5716f, 180.0000f, 180.0000f)),
			new rSouthAngle(19, "South_p_03",		eSouthPic.RED7,	   new Vector3(321.4287f, 180.0000f, 180.0000f)),
			new rSouthAngle(20, "South_p_05",		eSouthPic.BELL,	   new Vector3(304.2858f, 180.0000f, 180.0000f)),
			new rSouthAngle(21, "South_p_04",		eSouthPic.REPLAY,	   new Vector3(287.1429f, 180.0000f, 180.0000f)),
		 },
		 {
			new rSouthAngle( 0,string.Empty,        eSouthPic.NONE,       new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle( 1, "South_p_05",		eSouthPic.BELL,	   new Vector3(270.0000f, 0.0000f, 0.0000f)),
			new rSouthAngle( 2, "South_p_07",		eSouthPic.CHERRY,	   new Vector3(287.1429f, 0.0000f, 0.0000f)),
			new rSouthAngle( 3, "South_p_06",		eSouthPic.MELON,	   new Vector3(304.2858f, 0.0000f, 0.0000f)),
			new rSouthAngle( 4, "South_p_04",		eSouthPic.REPLAY,	   new Vector3(321.4287f, 0.0000f, 0.0000f)),
			new rSouthAngle( 5, "South_p_05",		eSouthPic.BELL,	   new Vector3(338.5716f, 0.0000f, 0.0000f)),
			new rSouthAngle( 6, "South_p_02",		eSouthPic.BLUE7,	   new Vector3(355.7145f, 0.0000f, 0.0000f)),
			new rSouthAngle( 7, "South_p_06",		eSouthPic.MELON,	   new Vector3( 12.8573f, 0.0000f, 0.0000f)),
			new rSouthAngle( 8, "South_p_04",		eSouthPic.REPLAY,     new Vector3( 30.0002f, 0.0000f, 0.0000f)),
			new rSouthAngle( 9, "South_p_05",		eSouthPic.BELL,	   new Vector3( 47.1431f, 0.0000f, 0.0000f)),
			new rSouthAngle(10, "South_p_07",		eSouthPic.CHERRY,	   new Vector3( 64.2851f, 0.0000f, 0.0000f)),
			new rSouthAngle(11, "South_p_06",		eSouthPic.MELON,	   new Vector3( 81.4281f, 0.0000f, 0.0000f)),
			new rSouthAngle(12, "South_p_04",		eSouthPic.REPLAY,	   new Vector3( 81.4281f, 180.0000f, 180.0000f)),
			new rSouthAngle(13, "South_p_05",		eSouthPic.BELL,	   new Vector3( 64.2851f, 180.0000f, 180.0000f)),
			new rSouthAngle(14, "South_p_02",		eSouthPic.BLUE7,	   new Vector3( 47.1431f, 180.0000f, 180.0000f)),
			new rSouthAngle(15, "South_p_06",		eSouthPic.MELON,	   new Vector3( 30.0002f, 180.0000f, 180.0000f)),
			new rSouthAngle(16, "South_p_04",		eSouthPic.REPLAY,	   new Vector3( 12.8573f, 180.0000f, 180.0000f)),
			new rSouthAngle(17, "South_p_05",		eSouthPic.BELL,	   new Vector3(355.7145f, 180.0000f, 180.0000f)),
			new rSouthAngle(18, "South_p_01",		eSouthPic.SOUTH,       new Vector3(338.5716f, 180.0000f, 180.0000f)),
			new rSouthAngle(19, "South_p_07",		eSouthPic.CHERRY,	   new Vector3(321.4287f, 180.0000f, 180.0000f)),
			new rSouthAngle(20, "South_p_03",		eSouthPic.RED7,	   new Vector3(304.2858f, 180.0000f, 180.0000f)),
			new rSouthAngle(21, "South_p_04",		eSouthPic.REPLAY,	   new Vector3(287.1429f, 180.0000f, 180.0000f)),
		 }
	};
}
