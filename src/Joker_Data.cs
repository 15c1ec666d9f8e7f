/*
 * Holds the data shapes and fixed tables for the Joker reel game, plus one result record sized by
 * the Hula constants. The panel info classes carry an rJokerInOut into the game. rJokerStopdown
 * names where each reel halted. Const_Joker maps every reel number and slot number to a material,
 * a picture kind and an Euler angle through JOKERBARLIST. Reel rows and picture slots start at 1,
 * and index 0 is kept as an empty placeholder, so a reel number and a slot number can index the
 * tables directly.
 */
using UnityEngine;
using System;
/// <summary>
/// One result record holding a prize kind, its rate and a byte array in Lottery.
/// </summary>
public struct rHulaLottery
{
    public byte PrizeKind;
    public Int32 Rate;
    public byte[] Lottery;

    /// <summary>
    /// The bool argument is ignored. new rHulaLottery() or default(rHulaLottery) skips this
    /// constructor and leaves Lottery null, so pass any bool to get the 15-byte array. That length
    /// matches Const_Hula.MAX_WHEEL.
    /// </summary>
    public rHulaLottery(bool aBool)
    {
        PrizeKind = 0;
        Rate = 0;
        Lottery = new byte[15];
    }

}


/// <summary>
/// Adds nothing to TBaseSlotAutoStop, so it behaves exactly like its base and only gives the Joker
/// game its own type.
/// </summary>
public class TJokerSlotAutoStop : TBaseSlotAutoStop
{
    
}

#region 隨Panel Controller帶進來的資訊

/// <summary>
/// panel 資料儲存結構
/// </summary>
public class TJokerInfo : TBaseInfo
{
    /// <summary>
    /// 進入此表演時，帶進來的資訊
    /// </summary>
    public rJokerInOut JokerInOut;

    /// <summary>
    /// Creating the rJokerInOut here means JokerInOut and its PrizeRecord array exist as soon as
    /// the info object does, so callers can fill fields without a null check.
    /// </summary>
    public TJokerInfo()
    {
        JokerInOut = new rJokerInOut();
    }
}

/// <summary>
/// panel 資料儲存結構
/// </summary>
public class TJokerSlotInfo : TBaseSlotInfo
{
    /// <summary>
    /// JokerSlot  帶進來的資訊
    /// </summary>
    public int TotalCycle;

}

/// <summary>
/// Pairs a prize kind with its rate; both values are stored exactly as passed, with no range check.
/// </summary>
public class rJokerPrizeData
{
    public byte PrizeKind;
    public int PrizeRate;

    public rJokerPrizeData(byte vPrizeKind, int vPrizeRate)
    {
        PrizeKind = vPrizeKind;
        PrizeRate = vPrizeRate;
    }

}

/// <summary>
/// JokerSlot 進來的參數
/// </summary>
public class rJokerInOut
{
    public int TotalCycle;
    public Int32 Cycle;
    public UInt16 BB;
    public UInt16 RB;
    public rPrizeRecord[] PrizeRecord;

    /// <summary>
    /// Only the nine-slot array is created; the records in it are not set up here, and TotalCycle,
    /// Cycle, BB and RB start at zero.
    /// </summary>
    public rJokerInOut()
    {
        PrizeRecord = new rPrizeRecord[9];
    }
}
#endregion

/// <summary>
/// One entry of Const_Joker.JOKERBARLIST: the slot number on its reel, the material name, the
/// picture kind and the rotation stored for that slot.
/// </summary>
public struct rJokerAngle
{
    public int ID;                      ///<色盤編號
    public string Mat;                  ///<材質名
    public eJokerPic Kind;              ///<圖案
    /// <summary>
    /// Angles step by 360/21 ≈ 17.1429 degrees, one step per slot (MAX_BARPIC = 21). Slots 1 to 11
    /// count up from 270 through 355.7145 to 81.4281, with Y and Z at 0. Slots 12 to 21 reuse those
    /// X values in reverse with Y and Z at 180. Euler (x, 180, 180) is the same orientation as X =
    /// 180 − x, so slot 12 (81.4281, 180, 180) equals 98.5719. Slot 21 (287.1429, 180, 180) equals
    /// 252.8571, one step short of slot 1 at 270.
    /// </summary>
    public Vector3 Angle;             ///<角度

    public rJokerAngle(int vID, string vMat, eJokerPic vKind, Vector3 vAngle)
    {
        ID = vID;
        Mat = vMat;
        Kind = vKind;
        Angle = vAngle;
    }
}

/// <summary>
/// Records where one reel stopped: its reel number, the picture kind shown there and the slot
/// number on that reel.
/// </summary>
public struct rJokerStopdown
{
    public int BarID;                  //是哪根滑輪
    public eJokerPic Pic;              //是哪個圖騰(那根滑輪所停止到的線)
    public int Line;                  //停止到第幾個圖案預停滑輪中間的的圖

    public rJokerStopdown(int vBarID, eJokerPic vPic, int vLine)
    {
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
    }
}

/// <summary>
/// Shared tables for the Joker reels. JOKERBARLIST has one row per reel, and its row 0 is all
/// empty, so reels 1 to 3 (MAX_BAR) index it directly. Each row has 22 entries, so slots 1 to 21
/// index it directly too. JOKERBARMAT lists seven material numbers twice: with an "h" suffix at 1
/// to 7 and a "b" suffix at 8 to 14. JOKERJCAINBARI, II and III list slot numbers for reels 1, 2
/// and 3, all within 1 to 21. In JOKERLINE, row 0 and column 0 are all zero, and rows 1 to 5 each
/// take one number from 1–3, one from 4–6 and one from 7–9, in that order.
/// </summary>
public class Const_Joker
{
    /// <summary>
    /// Every member is static, so there is nothing to set up here. The fields are not readonly, so
    /// writing to any of them, or to an element of a shared array, changes it for every reader.
    /// </summary>
    public Const_Joker()
    { }

    //滑輪數
    public static int MAX_BAR = 3;
    //滑輪圖案數
    public static int MAX_BARPIC = 21;
    //選線閃爍數
    public static float SEC_FLICKER = 0.1f;
    //清除 閃爍數
    public static int MAX_CLEAR = 10;
    //下注控制數
    public static int MAX_BET = 3;
    //回圖數
    public static int MAX_BBCONUT = 25;
    public static int MAX_RBCOUNT = 8;
    public static int BONUSGETMONEY = 14;

    public static byte COUUT_H = 12;
    public static byte COUNT_L = 13;

    //UI的資料夾
    public static string PATH_UI = "Panel_JokerSlot/UI";
    //每條線組成的數字
    public static int[,] JOKERLINE = new int[,] { 
        { 0 , 0 , 0 ,0 },
        { 0 , 1 , 4 ,7 },
        { 0 , 2 , 5 ,8 },
        { 0 , 3 , 6 ,9 },
        { 0 , 1 , 5 ,9 },
        { 0 , 3 , 5 ,7 }
    };
    //滑輪圖檔路徑
    public static string[] JOKERBARMAT = new string[] { string.Empty,
        "Joker_p_01h",
        "Joker_p_02h",
        "Joker_p_03h",
        "Joker_p_04h",
        "Joker_p_05h",
        "Joker_p_06h",
        "Joker_p_07h",
        "Joker_p_01b", 
        "Joker_p_02b",
        "Joker_p_03b", 
        "Joker_p_04b",
        "Joker_p_05b", 
        "Joker_p_06b",
        "Joker_p_07b"
    };

    //星星出現在滑輪1上的線數
    public static int[] JOKERJCAINBARI = new int[] { 2, 5, 8, 12, 15, 19 };

    //星星出現在滑輪2上的線數
    public static int[] JOKERJCAINBARII = new int[] { 5, 10, 14, 18, 21 };

    //星星出現在滑輪3上的線數
    public static int[] JOKERJCAINBARIII = new int[] { 4, 8, 12, 16, 21 };

    //滑輪參數
    public static rJokerAngle[,] JOKERBARLIST = new rJokerAngle[,]{
        //空白滑輪
        {  
            new rJokerAngle(0,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(1,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(2,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(3,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(4,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(5,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(6,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(7,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(8,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(9,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(10,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(11,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(12,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(13,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(14,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(15,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(16,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(17,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(18,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(19,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(20,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(21,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f))
        },

        //滑輪1
        {  
            new rJokerAngle(0,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(1,"Joker_p_03",eJokerPic.BAR,new Vector3(270f,0f,0f)),
            new rJokerAngle(2,"Joker_p_06",eJokerPic.GRAPE,new Vector3(287.1429f,0f,0f)),
            new rJokerAngle(3,"Joker_p_04",eJokerPic.REPLAY,new Vector3(304.2858f,0f,0f)),
            new rJokerAngle(4,"Joker_p_06",eJokerPic.GRAPE,new Vector3(321.4287f,0f,0f)),
            new rJokerAngle(5,"Joker_p_05",eJokerPic.BELL,new Vector3(338.5716f,0f,0f)),
            new rJokerAngle(6,"Joker_p_02",eJokerPic.RED7,new Vector3(355.7145f,0f,0f)),
            new rJokerAngle(7,"Joker_p_04",eJokerPic.REPLAY,new Vector3(12.8573f,0f,0f)),
            new rJokerAngle(8,"Joker_p_06",eJokerPic.GRAPE,new Vector3(30.0002f,0f,0f)),
            new rJokerAngle(9,"Joker_p_04",eJokerPic.REPLAY,new Vector3(47.1431f,0f,0f)),
            new rJokerAngle(10,"Joker_p_06",eJokerPic.GRAPE,new Vector3(64.2851f,0f,0f)),
            new rJokerAngle(11,"Joker_p_03",eJokerPic.BAR,new Vector3(81.4281f,0f,0f)),
            new rJokerAngle(12,"Joker_p_07",eJokerPic.CHERRY,new Vector3(81.4281f,180f,180f)),
            new rJokerAngle(13,"Joker_p_06",eJokerPic.GRAPE,new Vector3(64.2851f,180f,180f)),
            new rJokerAngle(14,"Joker_p_04",eJokerPic.REPLAY,new Vector3(47.1431f,180f,180f)),
            new rJokerAngle(15,"Joker_p_06",eJokerPic.GRAPE,new Vector3(30.0002f,180f,180f)),
            new rJokerAngle(16,"Joker_p_02",eJokerPic.RED7,new Vector3(12.8573f,180f,180f)),
            new rJokerAngle(17,"Joker_p_01",eJokerPic.JOKER,new Vector3(355.7145f,180f,180f)),
            new rJokerAngle(18,"Joker_p_06",eJokerPic.GRAPE,new Vector3(338.5716f,180f,180f)),
            new rJokerAngle(19,"Joker_p_04",eJokerPic.REPLAY,new Vector3(321.4287f,180f,180f)),
            new rJokerAngle(20,"Joker_p_06",eJokerPic.GRAPE,new Vector3(304.2858f,180f,180f)),
            new rJokerAngle(21,"Joker_p_07",eJokerPic.CHERRY,new Vector3(287.1429f,180f,180f))
        },

        //滑輪2
        {  
            new rJokerAngle(0,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(1,"Joker_p_04",eJokerPic.REPLAY,new Vector3(270f,0f,0f)),
            new rJokerAngle(2,"Joker_p_05",eJokerPic.BELL,new Vector3(287.1429f,0f,0f)),
            new rJokerAngle(3,"Joker_p_06",eJokerPic.GRAPE,new Vector3(304.2858f,0f,0f)),
            new rJokerAngle(4,"Joker_p_07",eJokerPic.CHERRY,new Vector3(321.4287f,0f,0f)),
            new rJokerAngle(5,"Joker_p_04",eJokerPic.REPLAY,new Vector3(338.5716f,0f,0f)),
            new rJokerAngle(6,"Joker_p_02",eJokerPic.RED7,new Vector3(355.7145f,0f,0f)),
            new rJokerAngle(7,"Joker_p_06",eJokerPic.GRAPE,new Vector3(12.8573f,0f,0f)),
            new rJokerAngle(8,"Joker_p_07",eJokerPic.CHERRY,new Vector3(30.0002f,0f,0f)),
            new rJokerAngle(9,"Joker_p_04",eJokerPic.REPLAY,new Vector3(47.1431f,0f,0f)),
            new rJokerAngle(10,"Joker_p_05",eJokerPic.BELL,new Vector3(64.2851f,0f,0f)),
            new rJokerAngle(11,"Joker_p_06",eJokerPic.GRAPE,new Vector3(81.4281f,0f,0f)),
            new rJokerAngle(12,"Joker_p_07",eJokerPic.CHERRY,new Vector3(81.4281f,180f,180f)),
            new rJokerAngle(13,"Joker_p_04",eJokerPic.REPLAY,new Vector3(64.2851f,180f,180f)),
            new rJokerAngle(14,"Joker_p_03",eJokerPic.BAR,new Vector3(47.1431f,180f,180f)),
            new rJokerAngle(15,"Joker_p_06",eJokerPic.GRAPE,new Vector3(30.0002f,180f,180f)),
            new rJokerAngle(16,"Joker_p_07",eJokerPic.CHERRY,new Vector3(12.8573f,180f,180f)),
            new rJokerAngle(17,"Joker_p_01",eJokerPic.JOKER,new Vector3(355.7145f,180f,180f)),
            new rJokerAngle(18,"Joker_p_04",eJokerPic.REPLAY,new Vector3(338.5716f,180f,180f)),
            new rJokerAngle(19,"Joker_p_02",eJokerPic.RED7,new Vector3(321.4287f,180f,180f)),
            new rJokerAngle(20,"Joker_p_06",eJokerPic.GRAPE,new Vector3(304.2858f,180f,180f)),
            new rJokerAngle(21,"Joker_p_07",eJokerPic.CHERRY,new Vector3(287.1429f,180f,180f))
        },

        //滑輪3
        {  
            new rJokerAngle(0,string.Empty,eJokerPic.NONE,new Vector3(0f,0f,0f)),
            new rJokerAngle(1,"Joker_p_06",eJokerPic.GRAPE,new Vector3(270f,0f,0f)),
            new rJokerAngle(2,"Joker_p_01",eJokerPic.JOKER,new Vector3(287.1429f,0f,0f)),
            new rJokerAngle(3,"Joker_p_05",eJokerPic.BELL,new Vector3(304.2858f,0f,0f)),
            new rJokerAngle(4,"Joker_p_04",eJokerPic.REPLAY,new Vector3(321.4287f,0f,0f)),
            new rJokerAngle(5,"Joker_p_06",eJokerPic.GRAPE,new Vector3(338.5716f,0f,0f)),
            new rJokerAngle(6,"Joker_p_02",eJokerPic.RED7,new Vector3(355.7145f,0f,0f)),
            new rJokerAngle(7,"Joker_p_03",eJokerPic.BAR,new Vector3(12.8573f,0f,0f)),
            new rJokerAngle(8,"Joker_p_05",eJokerPic.BELL,new Vector3(30.0002f,0f,0f)),
            new rJokerAngle(9,"Joker_p_04",eJokerPic.REPLAY,new Vector3(47.1431f,0f,0f)),
            new rJokerAngle(10,"Joker_p_06",eJokerPic.GRAPE,new Vector3(64.2851f,0f,0f)),
            new rJokerAngle(11,"Joker_p_01",eJokerPic.JOKER,new Vector3(81.4281f,0f,0f)),
            new rJokerAngle(12,"Joker_p_05",eJokerPic.BELL,new Vector3(81.4281f,180f,180f)),
            new rJokerAngle(13,"Joker_p_04",eJokerPic.REPLAY,new Vector3(64.2851f,180f,180f)),
            new rJokerAngle(14,"Joker_p_06",eJokerPic.GRAPE,new Vector3(47.1431f,180f,180f)),
            new rJokerAngle(15,"Joker_p_01",eJokerPic.JOKER,new Vector3(30.0002f,180f,180f)),
            new rJokerAngle(16,"Joker_p_05",eJokerPic.BELL,new Vector3(12.8573f,180f,180f)),
            new rJokerAngle(17,"Joker_p_04",eJokerPic.REPLAY,new Vector3(355.7145f,180f,180f)),
            new rJokerAngle(18,"Joker_p_06",eJokerPic.GRAPE,new Vector3(338.5716f,180f,180f)),
            new rJokerAngle(19,"Joker_p_01",eJokerPic.JOKER,new Vector3(321.4287f,180f,180f)),
            new rJokerAngle(20,"Joker_p_05",eJokerPic.BELL,new Vector3(304.2858f,180f,180f)),
            new rJokerAngle(21,"Joker_p_04",eJokerPic.REPLAY,new Vector3(287.1429f,180f,180f))
        }
  
  

    };

    /// <summary>
    /// Eight names with "NONE" at index 0, so any index used here must lie in 0 to 7.
    /// </summary>
    public static string[] mPrizeString = new string[] { "NONE",  "大象", "葡萄", "小花", "銅鐘", "小丑",
        "77BAR", "紅七" };
    /// <summary>
    /// Four names with "NONE" at index 0, so valid indexes are 0 to 3.
    /// </summary>
    public static string[] mModeString = new string[] { "NONE", "一般", "RB", "BB" };
}
