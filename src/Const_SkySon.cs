/*
 * Static lookup tables for a three-reel game: the picture and rotation of each of the 21 stops on
 * every reel, five win lines over cells 1–9, material and LED animation names, a few fixed angles,
 * and a set of stop indices. Most tables leave index 0 empty or zero, so real entries start at 1.
 * MAX_BAR and MAX_BARPIC give the reel and stop counts that the arrays are sized for. Every field
 * is public static and not readonly, so any code can replace or edit it at runtime, and every
 * reader then sees the change.
 */
using UnityEngine;

/// <summary>
/// Index 0 rows and entries in SKYSONBARLIST and the other 1-based tables are blank padding. The
/// four rows of RandomCombination are orderings of 1, 2, 3, and none of them starts with 1. The X
/// angles in ConfirmYiPos match stops 3, 5 and 6 of SKYSONBARLIST. Those in ConfirmCherryPos match
/// stops 11, 15 and 12. Editing the reel angles therefore means editing these tables too.
/// LedShineAniName holds 15 names after its empty slot, not sorted by suffix, so reordering it
/// changes which name each index yields.
/// </summary>
public class Const_SkySon
{
	/// <summary>
	/// Reel rows of SKYSONBARLIST run from 1 to MAX_BAR. That array's first dimension is 4 because
	/// row 0 holds only NONE entries with zero angles.
	/// </summary>
	public static int MAX_BAR = 3;
	/// <summary>
	/// Stops sit 360/21 ≈ 17.1429 degrees apart in the Angle column. Stop 1 is X 270, stop 6 is
	/// 355.7145, and stop 7 wraps to 12.8573. From stop 12 on, the table writes (x, 180, 180),
	/// which under Unity's Euler order is the same rotation as X = 180 − x. So stop 12 at (81.4281,
	/// 180, 180) equals X ≈ 98.57. Stop 21 at (287.1429, 180, 180) equals X ≈ −107.14, i.e. 252.86,
	/// one step before stop 1's 270. Reel rows 1–3 all reuse this angle column.
	/// </summary>
	public static int MAX_BARPIC = 21;
	public static float SEC_FLICKER = 0.1f;
	/// <summary>
	/// Const_South declares MAX_BAR, MAX_BARPIC, SEC_FLICKER, MAX_BET and MAX_CLEAR with these same
	/// values. The classes share no fields, though, so a change here does not reach Const_South.
	/// </summary>
	public static int MAX_BET = 3;
	public static int MAX_CLEAR = 10;

	/// <summary>
	/// Each row after 0 names three cells, one from each of the groups 1–3, 4–6 and 7–9. Rows 1–3
	/// take the same position in every group (1,4,7 / 2,5,8 / 3,6,9). Row 4 runs 1,5,9 and row 5
	/// runs 3,5,7, so both pass through cell 5. Column 0 is always 0, so the cells are read from
	/// columns 1–3.
	/// </summary>
	public static int[,] SKYSONLINE = new int[,]
	{
		{0,0,0,0},
		{0,1,4,7},
		{0,2,5,8},
		{0,3,6,9},
		{0,1,5,9},
		{0,3,5,7},
	};

	/// <summary>
	/// Picture n (1–8) has its name ending in h at index n and its name ending in b at n + 8. For
	/// picture 3, that is "SkySon_p_03h" at 3 and "SkySon_p_03b" at 11. SKYSONBARLIST uses the
	/// suffix-free names and pairs each Kind with one picture number throughout: RED7 01, DRAGON
	/// 02, TIGER 03, BELL 04, SKYSON 05, CHERRY 06, WATERMELON 07, REPLAY 08.
	/// </summary>
	public static string[] SKYSONBARMAT = new string[] 
	{
		string.Empty,
		"SkySon_p_01h",
		"SkySon_p_02h",
		"SkySon_p_03h",
		"SkySon_p_04h",
		"SkySon_p_05h",
		"SkySon_p_06h",
		"SkySon_p_07h",
		"SkySon_p_08h",

		"SkySon_p_01b",
		"SkySon_p_02b",
		"SkySon_p_03b",
		"SkySon_p_04b",
		"SkySon_p_05b",
		"SkySon_p_06b",
		"SkySon_p_07b",
		"SkySon_p_08b",
	};

	//面板滾輪圖示
	public static rSkySonAngle[,] SKYSONBARLIST = new rSkySonAngle[,]  
	{
		{
			new rSkySonAngle(0, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(1, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(2, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(3, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(4, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(5, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(6, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(7, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(8, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(9, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(10, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(11, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(12, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(13, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(14, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(15, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(16, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(17, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(18, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(19, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(20, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle(21, string.Empty, eSkySonPic.NONE, new Vector3(0.0000f, 0.0000f, 0.0000f)),
		},
		{	
			new rSkySonAngle( 0, string.Empty,      eSkySonPic.NONE,       new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle( 1, "SkySon_p_02",     eSkySonPic.DRAGON,     new Vector3(270.0000f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 2, "SkySon_p_04",     eSkySonPic.BELL,       new Vector3(287.1429f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 3, "SkySon_p_08",     eSkySonPic.REPLAY,     new Vector3(304.2858f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 4, "SkySon_p_07",     eSkySonPic.WATERMELON, new Vector3(321.4287f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 5, "SkySon_p_03",     eSkySonPic.TIGER,	   new Vector3(338.5716f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 6, "SkySon_p_02",     eSkySonPic.DRAGON,	   new Vector3(355.7145f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 7, "SkySon_p_04",     eSkySonPic.BELL,	   new Vector3( 12.8573f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 8, "SkySon_p_08",     eSkySonPic.REPLAY,     new Vector3( 30.0002f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 9, "SkySon_p_07",     eSkySonPic.WATERMELON, new Vector3( 47.1431f,   0.0000f, 0.0000f)),
			new rSkySonAngle(10, "SkySon_p_06",     eSkySonPic.CHERRY,	   new Vector3( 64.2851f,   0.0000f, 0.0000f)),
			new rSkySonAngle(11, "SkySon_p_05",     eSkySonPic.SKYSON,	   new Vector3( 81.4281f,   0.0000f, 0.0000f)),
			new rSkySonAngle(12, "SkySon_p_04",     eSkySonPic.BELL,	   new Vector3( 81.4281f, 180.0000f, 180.0000f)),
			new rSkySonAngle(13, "SkySon_p_08",     eSkySonPic.REPLAY,     new Vector3( 64.2851f, 180.0000f, 180.0000f)),
			new rSkySonAngle(14, "SkySon_p_07",     eSkySonPic.WATERMELON, new Vector3( 47.1431f, 180.0000f, 180.0000f)),
			new rSkySonAngle(15, "SkySon_p_01",     eSkySonPic.RED7,	   new Vector3( 30.0002f, 180.0000f, 180.0000f)),
			new rSkySonAngle(16, "SkySon_p_02",     eSkySonPic.DRAGON,	   new Vector3( 12.8573f, 180.0000f, 180.0000f)),
			new rSkySonAngle(17, "SkySon_p_04",     eSkySonPic.BELL,	   new Vector3(355.7145f, 180.0000f, 180.0000f)),
			new rSkySonAngle(18, "SkySon_p_08",     eSkySonPic.REPLAY,     new Vector3(338.5716f, 180.0000f, 180.0000f)),
			new rSkySonAngle(19, "SkySon_p_07",     eSkySonPic.WATERMELON, new Vector3(321.4287f, 180.0000f, 180.0000f)),
			new rSkySonAngle(20, "SkySon_p_03",     eSkySonPic.TIGER,	   new Vector3(304.2858f, 180.0000f, 180.0000f)),
			new rSkySonAngle(21, "SkySon_p_01",     eSkySonPic.RED7,       new Vector3(287.1429f, 180.0000f, 180.0000f)),
		 },
		 {
			new rSkySonAngle( 0, string.Empty,      eSkySonPic.NONE,       new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle( 1, "SkySon_p_03",	 eSkySonPic.TIGER,	   new Vector3(270.0000f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 2, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3(287.1429f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 3, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3(304.2858f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 4, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3(321.4287f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 5, "SkySon_p_05",	 eSkySonPic.SKYSON,	   new Vector3(338.5716f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 6, "SkySon_p_07",	 eSkySonPic.WATERMELON, new Vector3(355.7145f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 7, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3( 12.8573f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 8, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3( 30.0002f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 9, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3( 47.1431f,   0.0000f, 0.0000f)),
			new rSkySonAngle(10, "SkySon_p_02",	 eSkySonPic.DRAGON,	   new Vector3( 64.2851f,   0.0000f, 0.0000f)),
			new rSkySonAngle(11, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3( 81.4281f,   0.0000f, 0.0000f)),
			new rSkySonAngle(12, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3( 81.4281f, 180.0000f, 180.0000f)),
			new rSkySonAngle(13, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3( 64.2851f, 180.0000f, 180.0000f)),
			new rSkySonAngle(14, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3( 47.1431f, 180.0000f, 180.0000f)),
			new rSkySonAngle(15, "SkySon_p_01",	 eSkySonPic.RED7,	   new Vector3( 30.0002f, 180.0000f, 180.0000f)),
			new rSkySonAngle(16, "SkySon_p_07",	 eSkySonPic.WATERMELON, new Vector3( 12.8573f, 180.0000f, 180.0000f)),
			new rSkySonAngle(17, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3(355.7145f, 180.0000f, 180.0000f)),
			new rSkySonAngle(18, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3(338.5716f, 180.0000f, 180.0000f)),
			new rSkySonAngle(19, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3(321.4287f, 180.0000f, 180.0000f)),
			new rSkySonAngle(20, "SkySon_p_02",	 eSkySonPic.DRAGON,	   new Vector3(304.2858f, 180.0000f, 180.0000f)),
			new rSkySonAngle(21, "SkySon_p_01",	 eSkySonPic.RED7,	   new Vector3(287.1429f, 180.0000f, 180.0000f)),
		 },
		 {
		    new rSkySonAngle( 0, string.Empty,      eSkySonPic.NONE,       new Vector3(0.0000f, 0.0000f, 0.0000f)),
			new rSkySonAngle( 1, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3(270.0000f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 2, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3(287.1429f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 3, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3(304.2858f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 4, "SkySon_p_03",	 eSkySonPic.TIGER,	   new Vector3(321.4287f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 5, "SkySon_p_07",	 eSkySonPic.WATERMELON, new Vector3(338.5716f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 6, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3(355.7145f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 7, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3( 12.8573f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 8, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3( 30.0002f,   0.0000f, 0.0000f)),
			new rSkySonAngle( 9, "SkySon_p_03",	 eSkySonPic.TIGER,	   new Vector3( 47.1431f,   0.0000f, 0.0000f)),
			new rSkySonAngle(10, "SkySon_p_07",	 eSkySonPic.WATERMELON, new Vector3( 64.2851f,   0.0000f, 0.0000f)),
			new rSkySonAngle(11, "SkySon_p_06",	 eSkySonPic.CHERRY,	   new Vector3( 81.4281f,   0.0000f, 0.0000f)),
			new rSkySonAngle(12, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3( 81.4281f, 180.0000f, 180.0000f)),
			new rSkySonAngle(13, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3( 64.2851f, 180.0000f, 180.0000f)),
			new rSkySonAngle(14, "SkySon_p_03",	 eSkySonPic.TIGER,	   new Vector3( 47.1431f, 180.0000f, 180.0000f)),
			new rSkySonAngle(15, "SkySon_p_01",	 eSkySonPic.RED7,	   new Vector3( 30.0002f, 180.0000f, 180.0000f)),
			new rSkySonAngle(16, "SkySon_p_05",	 eSkySonPic.SKYSON,	   new Vector3( 12.8573f, 180.0000f, 180.0000f)),
			new rSkySonAngle(17, "SkySon_p_08",	 eSkySonPic.REPLAY,     new Vector3(355.7145f, 180.0000f, 180.0000f)),
			new rSkySonAngle(18, "SkySon_p_04",	 eSkySonPic.BELL,	   new Vector3(338.5716f, 180.0000f, 180.0000f)),
			new rSkySonAngle(19, "SkySon_p_03",	 eSkySonPic.TIGER,	   new Vector3(321.4287f, 180.0000f, 180.0000f)),
			new rSkySonAngle(20, "SkySon_p_07",	 eSkySonPic.WATERMELON, new Vector3(304.2858f, 180.0000f, 180.0000f)),
			new rSkySonAngle(21, "SkySon_p_01",	 eSkySonPic.RED7,	   new Vector3(287.1429f, 180.0000f, 180.0000f)),
		 }
	};

	//水平擬判項目
	public static int[][] RandomCombination = new int[][] 
	{
		new int[] { 2, 1, 3 },
		new int[] { 2, 3, 1 },
		new int[] { 3, 2, 1 },
		new int[] { 3, 1, 2 },
	};

	//--LED燈動畫清單
	public static string[] LedShineAniName = new string[]
	{ 
		string.Empty,
		"TG_A03_02",
		"TG_A03_03",
		"TG_A03_04",
		"TG_A03_05",
		"TG_A03_08",
		"TG_A03_1",
		"TG_A03_12",
		"TG_A03_09",
		"TG_A03_14",
		"TG_A03_10",
		"TG_A03_11",
		"TG_A03_07",
		"TG_A03_13",
		"TG_A03_06",
		"TG_A03_15",
	};

	//--依奕亮燈位置 
	public static Vector3[] ConfirmYiPos = new Vector3[]
	{
		new Vector3( 0.0000f,   0.0000f,   0.0000f),
		new Vector3(304.2858f,  0.0000f,   0.0000f),
		new Vector3(338.5716f,  0.0000f,   0.0000f),
		new Vector3(355.7145f,  0.0000f,   0.0000f),
	};

	//--櫻桃亮燈位置
	public static Vector3[] ConfirmCherryPos = new Vector3[]
	{
		new Vector3( 0.0000f,   0.0000f,   0.0000f),
		new Vector3(81.4281f,   0.0000f,   0.0000f),
		new Vector3(30.0002f, 180.0000f, 180.0000f),
		new Vector3(81.4281f, 180.0000f, 180.0000f),
	};


	/// <summary>
	/// Three pairs of neighbouring stop indices, 1–2, 6–7 and 16–17, all inside 1..MAX_BARPIC.
	/// Unlike most tables here it has no padding slot, so its own indices are 0–5. On reel row 2 of
	/// SKYSONBARLIST, these stops hold TIGER, REPLAY, WATERMELON, REPLAY, WATERMELON, REPLAY.
	/// </summary>
	public static int[] BarIIRandomIndex = new int[] { 1, 2, 6, 7, 16, 17 };
}
