/// <summary>
/// Defines the data holders and static tables for the flower slot machine: session counters,
/// per-bar stop results, LED states, and lookup tables for its three bars. TFlowerInfo owns an
/// rFlowerInOut with cycle and bonus counts and a nine-slot prize record. Most Const_Flower tables
/// keep entry or row 0 empty so that bars, positions and lines can be indexed from 1. FLOWERBARLIST
/// is addressed as [bar, position] and gives the material, symbol and rotation of each reel
/// position. In FLOWERLINE, row n lists the three cells of line n, one per bar, taken from 1–3, 4–6
/// and 7–9. Rows 1–3 use the same offset on every bar, and rows 4–5 run corner to corner, so row 4
/// is cells 1, 5 and 9.
/// </summary>
public class TFlowerInfo : TBaseInfo
{
    /// <summary>
    /// Allocated by the constructor, so a new TFlowerInfo starts with a zeroed rFlowerInOut rather
    /// than null.
    /// </summary>
    public rFlowerInOut FlowerInOut;

    public TFlowerInfo()
    {
        FlowerInOut = new rFlowerInOut();
    }
}

public class TFlowerSlotInfo : TBaseSlotInfo
{
	public int            TotalCycle;

    public TFlowerSlotInfo()
	{
	}
}

/// <summary>
/// A class, unlike the rPrizeRecord struct, so passing an rPrizeData around shares one object and a
/// change through any reference is seen by all holders.
/// </summary>
public class rPrizeData
{
    /// <summary>
    /// 獲得什麼獎項
    /// </summary>
    public byte PrizeKind;
    public int PrizeRate;

    public rPrizeData(byte vPrizeKind, int vPrizeRate)
    {
        this.PrizeKind = vPrizeKind;
        this.PrizeRate = vPrizeRate;

    }
}

public class rFlowerInOut
{
	public int            TotalCycle;     //當前累計遊戲總手數
	public int            Cycle;          //可玩手數
	public ushort          BB;				//BB次數
	public ushort          RB;				//RB次數
	public rPrizeRecord[] PrizeRecord;   //遊戲中獎紀錄

	public rFlowerInOut()
	{
		// rPrizeRecord is a struct, so all nine entries exist at once with PrizeKind 0 and
		// OpenLotteryCount 0; there are no null elements to check.
		PrizeRecord = new rPrizeRecord[9];
	}
}

/// <summary>
/// One cell of FLOWERBARLIST, a 4 by 22 table whose row 0 is all NONE and whose column index always
/// equals the ID stored in the cell.
/// </summary>
public struct rFlowerAngle
{
    public int           ID;      //BAR位置
    /// <summary>
    /// Base material name without the h or b ending used in FLOWERBARMAT, e.g. Flower_p_04 here
    /// against Flower_p_04h there; it is empty in column 0 and throughout row 0.
    /// </summary>
    public string        Mat;
    public eFlowerPic    Kind;    //種類 
    /// <summary>
    /// Positions 1–11 step X by 360/21 ≈ 17.1429 degrees from 270, wrapping past 360 to 12.8573 at
    /// position 7. Positions 12–21 are written as (x, 180, 180), the same orientation as (180 − x,
    /// 0, 0). Position 12 at 81.4281 therefore sits at 98.5719, one step after position 11.
    /// Position 21 at 287.1429 sits at 252.8571, one step before 270, which closes the circle.
    /// </summary>
    public UnityEngine.Vector3           Angle;   //角度

    public rFlowerAngle(int vID, string vMat, eFlowerPic vKind, UnityEngine.Vector3 vAngle)
    {
        this.ID = vID;
        this.Mat = vMat;
        this.Kind = vKind;
        this.Angle = vAngle;
    }
}

public struct rFlowerStopdown
{
    /// <summary>
    /// If this is used as the first FLOWERBARLIST index, 1–3 select real bars and 0 selects the
    /// all-NONE row.
    /// </summary>
    public int BarID;
    
    /// <summary>
    /// 中線什麼圖
    /// </summary>
    public eFlowerPic Pic;
    public int Line;

    public rFlowerStopdown(int vBarID, eFlowerPic vPic, int vLine)
    {
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
    }
}

/// <summary>
/// A value type, so every copy carries its own Index, PlayerTime and IsPowerSet.
/// </summary>
public struct rFlowerLEDStatus
{
    public byte Index;
    public float PlayerTime;
    public bool IsPowerSet;
    public rFlowerLEDStatus(byte vIndex, float vPlayerTime, bool vIsPowerSet)
    {
        Index = vIndex;
         PlayerTime = vPlayerTime;
        IsPowerSet = vIsPowerSet;
    }

    /// <summary>
    /// Puts every field back to the value default(rFlowerLEDStatus) has. It acts in place on a
    /// local or an array element, but on a value read through a property or a List indexer it
    /// resets only a copy.
    /// </summary>
    public void Free()
    {
        Index = 0;
        PlayerTime = 0.0f;
        IsPowerSet = false;
    }
}

public class TFlowerSlotAutoStop : TBaseSlotAutoStop
{ 
    public TFlowerSlotAutoStop()
	{}
}

/// <summary>
/// The tables are plain mutable static arrays shared by every caller, so writing into one changes
/// it for the whole game.
/// </summary>
public class Const_Flower
{
    /// <summary>
    /// These match the populated range of FLOWERBARLIST, though its initializer, not these fields,
    /// sets its size of 4 by 22: bars 1–3 plus the empty row 0, and positions 1–21 plus the empty
    /// column 0.
    /// </summary>
    public static int MAX_BAR = 3;
    public static int MAX_BARPIC = 21;

    /**PATH*/
    public static string PATH_SLOTINFO = "Panel_FlowerSlot/InfoContainer/SlotInfo";
    /// <summary>
    /// Scene paths under Panel_FlowerSlot. PATH_UI_F4 spells out PATH_UI in full, so renaming the
    /// UI node means editing both strings.
    /// </summary>
    public static string PATH_UI = "Panel_FlowerSlot/UI";
    public static string PATH_UI_F4 = "Panel_FlowerSlot/UI/F04";

    /**賞金比例表 BONUS動畫參考用*/
    public static int[,] FLOWERLINE = new int[,]
	{
		{ 0, 0, 0, 0 },
		{ 0, 1, 4, 7 },
		{ 0, 2, 5, 8 },
		{ 0, 3, 6, 9 },
		{ 0, 1, 5, 9 },
		{ 0, 3, 5, 7 }
	};

    /// <summary>
    /// Rows 0–2, with row 0 and column 0 all zero so both can be indexed from 1; rows 1 and 2
    /// differ only in column 2, which is 3 in row 1 and 12 in row 2.
    /// </summary>
    public static int[,] FLOWERBIGBONUS = new int[,]
    {
		/*NONE         0*/    { 0,        0,            0,    0 },
		/*BIG          1*/    { 0,        3,            3,    3 },
		/*BIG          2*/    { 0,        3,            12,   3 }
    };

    /// <summary>
    /// This table is FLOWERBIGBONUS with column 3 set to 4 instead of 3 in rows 1 and 2.
    /// </summary>
    public static int[,] FLOWERREGUBONUS = new int[,]
    {
		/*NONE         0*/    { 0,        0,            0,    0 },
		/*REGU         1*/    { 0,        3,            3,    4 },
		/*REGU         2*/    { 0,        3,            12,   4 }
    };

    /// <summary>
    /// Position lists for bars 1, 2 and 3, matching the I, II and III endings. Each listed position
    /// holds REPLAY in the matching FLOWERBARLIST row, e.g. position 5 of bar 2 is the REPLAY at
    /// 338.5716 degrees. The lists have 6, 5 and 5 entries, so loops must use each array's own
    /// Length.
    /// </summary>
    public static int[] FLOWERJCAINBARI = new int[] { 1, 5, 10, 13, 17, 19 };
    public static int[] FLOWERJCAINBARII = new int[] { 5, 9, 14, 17, 21 };
    public static int[] FLOWERJCAINBARIII = new int[] { 1, 6, 10, 14, 18 };

    public static float SEC_FLICKER = 0.1f;

    public static int MAX_CLEAR = 10;
    /// <summary>
    /// Nine durations indexed 0–8; unlike the other tables, entry 0 is a real value, and the
    /// longest, 6.5, is at index 8.
    /// </summary>
    public static float[] mLEDPlayTime = new float[] { 
        2.5f,
        2.5f,
        2.5f,
        2.0f,
        2.5f,
        5.0f,
        1.5f,
        4.0f,
        6.5f
    };
    /// <summary>
    /// Index 0 is empty, 1–7 hold the h forms of Flower_p_01 to Flower_p_07, and 8–14 hold the b
    /// forms. The b form of entry n is therefore at n + 7, e.g. Flower_p_03h at 3 and Flower_p_03b
    /// at 10.
    /// </summary>
    public static string[] FLOWERBARMAT = new string[]
	{
		string.Empty,

		"Flower_p_01h",
		"Flower_p_02h",
		"Flower_p_03h",
		"Flower_p_04h",
		"Flower_p_05h",
		"Flower_p_06h",
		"Flower_p_07h",
		"Flower_p_01b",
		"Flower_p_02b",
		"Flower_p_03b",
		"Flower_p_04b",
		"Flower_p_05b",
		"Flower_p_06b",
		"Flower_p_07b",
	};

    /**圖的角度列表*/
    public static rFlowerAngle[,] FLOWERBARLIST = new rFlowerAngle[,] 
	{
        { 
            //null BAR
		    new rFlowerAngle(0 ,string.Empty ,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)), 

            new rFlowerAngle(1,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(2,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(3,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(4,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(5,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(6,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(7,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(8,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(9,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(10,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(11,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(12,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(13,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(14,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(15,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(16,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(17,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(18,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(19,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(20,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
            new rFlowerAngle(21,string.Empty,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)),
        },

        { 
            //F2 BAR
		    new rFlowerAngle(0 ,string.Empty ,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)), 

            new rFlowerAngle(1,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(270.0f,0.0f,0.0f    )),
            new rFlowerAngle(2,"Flower_p_03", eFlowerPic.TFLOWER,new UnityEngine.Vector3(287.1429f,0.0f,0.0f )),
            new rFlowerAngle(3,"Flower_p_02", eFlowerPic.MFLOWER,new UnityEngine.Vector3(304.2858f,0.0f,0.0f )),
            new rFlowerAngle(4,"Flower_p_01", eFlowerPic.DFLOWER,new UnityEngine.Vector3(321.4287f,0.0f,0.0f )),
            new rFlowerAngle(5,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(338.5716f,0.0f,0.0f )),
            new rFlowerAngle(6,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(355.7145f,0.0f,0.0f   )),
            new rFlowerAngle(7,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(12.8573f,0.0f,0.0f   )),
            new rFlowerAngle(8,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(30.0002f,0.0f,0.0f  )),
            new rFlowerAngle(9,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(47.1431f,0.0f,0.0f   )),
            new rFlowerAngle(10,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(64.2851f,0.0f,0.0f )),
            new rFlowerAngle(11,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(81.4281f,0.0f,0.0f  )),
            new rFlowerAngle(12,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(81.4281f,180,180.0f)),
            new rFlowerAngle(13,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(64.2851f,180,180.0f)),
            new rFlowerAngle(14,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(47.1431f,180,180.0f)),
            new rFlowerAngle(15,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(30.0002f,180,180.0f) ),
            new rFlowerAngle(16,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(12.8573f,180,180.0f)),
            new rFlowerAngle(17,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(355.7145f,180,180.0f)),
            new rFlowerAngle(18,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(338.5716f,180,180.0f)),
            new rFlowerAngle(19,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(321.4287f,180,180.0f)),
            new rFlowerAngle(20,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(304.2858f,180,180.0f) ),
            new rFlowerAngle(21,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(287.1429f,180,180.0f)),
        },

        { 
            //F3 BAR
		    new rFlowerAngle(0 ,string.Empty ,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)), 

            new rFlowerAngle(1,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(270.0f,0.0f,0.0f    )),
            new rFlowerAngle(2,"Flower_p_03", eFlowerPic.TFLOWER,new UnityEngine.Vector3(287.1429f,0.0f,0.0f )),
            new rFlowerAngle(3,"Flower_p_02", eFlowerPic.MFLOWER,new UnityEngine.Vector3(304.2858f,0.0f,0.0f )),
            new rFlowerAngle(4,"Flower_p_01", eFlowerPic.DFLOWER,new UnityEngine.Vector3(321.4287f,0.0f,0.0f )),
            new rFlowerAngle(5,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(338.5716f,0.0f,0.0f )),
            new rFlowerAngle(6,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(355.7145f,0.0f,0.0f   )),
            new rFlowerAngle(7,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(12.8573f,0.0f,0.0f   )),
            new rFlowerAngle(8,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(30.0002f,0.0f,0.0f  )),
            new rFlowerAngle(9,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(47.1431f,0.0f,0.0f   )),
            new rFlowerAngle(10,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(64.2851f,0.0f,0.0f  )),
            new rFlowerAngle(11,"Flower_p_03", eFlowerPic.TFLOWER,new UnityEngine.Vector3(81.4281f,0.0f,0.0f   )),
            new rFlowerAngle(12,"Flower_p_02", eFlowerPic.MFLOWER,new UnityEngine.Vector3(81.4281f,180,180.0f)),
            new rFlowerAngle(13,"Flower_p_01", eFlowerPic.DFLOWER,new UnityEngine.Vector3(64.2851f,180,180.0f)),
            new rFlowerAngle(14,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(47.1431f,180,180.0f)),
            new rFlowerAngle(15,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(30.0002f,180,180.0f) ),
            new rFlowerAngle(16,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(12.8573f,180,180.0f)),
            new rFlowerAngle(17,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(355.7145f,180,180.0f)),
            new rFlowerAngle(18,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(338.5716f,180,180.0f) ),
            new rFlowerAngle(19,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(321.4287f,180,180.0f)),
            new rFlowerAngle(20,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(304.2858f,180,180.0f)),
            new rFlowerAngle(21,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(287.1429f,180,180.0f)),
        },

        { 
		    new rFlowerAngle(0 ,string.Empty ,eFlowerPic.NONE,new UnityEngine.Vector3(0,0,0)), 

            new rFlowerAngle(1,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(270.0f,0.0f,0.0f   )),
            new rFlowerAngle(2,"Flower_p_03", eFlowerPic.TFLOWER,new UnityEngine.Vector3(287.1429f,0.0f,0.0f)),
            new rFlowerAngle(3,"Flower_p_02", eFlowerPic.MFLOWER,new UnityEngine.Vector3(304.2858f,0.0f,0.0f)),
            new rFlowerAngle(4,"Flower_p_01", eFlowerPic.DFLOWER, new UnityEngine.Vector3(321.4287f,0.0f,0.0f)),
            new rFlowerAngle(5,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(338.5716f,0.0f,0.0f   )),
            new rFlowerAngle(6,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(355.7145f,0.0f,0.0f  )),
            new rFlowerAngle(7,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(12.8573f,0.0f,0.0f    )),
            new rFlowerAngle(8,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(30.0002f,0.0f,0.0f   )),
            new rFlowerAngle(9,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(47.1431f,0.0f,0.0f   )),
            new rFlowerAngle(10,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(64.2851f,0.0f,0.0f  )),
            new rFlowerAngle(11,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(81.4281f,0.0f,0.0f   )),
            new rFlowerAngle(12,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(81.4281f,180,180.0f)),
            new rFlowerAngle(13,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(64.2851f,180,180.0f)  ),
            new rFlowerAngle(14,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(47.1431f,180,180.0f)),
            new rFlowerAngle(15,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(30.0002f,180,180.0f) ),
            new rFlowerAngle(16,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(12.8573f,180,180.0f)),
            new rFlowerAngle(17,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(355.7145f,180,180.0f) ),
            new rFlowerAngle(18,"Flower_p_04", eFlowerPic.REPLAY,new UnityEngine.Vector3(338.5716f,180,180.0f)),
            new rFlowerAngle(19,"Flower_p_05", eFlowerPic.MELON,new UnityEngine.Vector3(321.4287f,180,180.0f)),
            new rFlowerAngle(20,"Flower_p_06", eFlowerPic.FLOWER,new UnityEngine.Vector3(304.2858f,180,180.0f)),
            new rFlowerAngle(21,"Flower_p_07", eFlowerPic.BELL,new UnityEngine.Vector3(287.1429f,180,180.0f)),
        }
    };
}
