/*
 * Declares record layouts and loaders for a horse name table and a horse racing speed table, plus
 * an enum of eight horse variants. It also declares a mahjong scoring record and its loader. The
 * loaders add nothing to TLoader, and the structs only describe row fields, with constructors that
 * set them to zero or empty values.
 */
using System;

//陣列初始位置是0
public struct rHorseNamePercentage
{
    //百分比
    public const int PERCENT = 10000;

    public UInt16 ID;
    public byte Kind;
    public string A1;
    public string A2;
    public UInt16 AP;
    public string A3;
    public string A4;
    public UInt16 BP;
    public string B1;
    public string B2;
    public UInt16 CP1;
    public string C1;
    public UInt16 CP2;
    public string C2;
    public UInt16 CP3;
    public string C3;
    //馬名
    public string HorseName;
    //評分
    public UInt16 Rating;

    /// <summary>
    /// bInit is not read. Calling this constructor gives empty strings, where
    /// default(rHorseNamePercentage) leaves the string fields null.
    /// </summary>
    public rHorseNamePercentage(bool bInit)
    {
        ID = 0;
        Kind = 0;
        A1 = string.Empty;
        A2 = string.Empty;
        AP = 0;
        A3 = string.Empty;
        A4 = string.Empty;
        BP = 0;
        B1 = string.Empty;
        B2 = string.Empty;
        CP1 = 0;
        C1 = string.Empty;
        CP2 = 0;
        C2 = string.Empty;
        CP3 = 0;
        C3 = string.Empty;
        HorseName = string.Empty;
        Rating = 0;
    }
}

//陣列初始位置是0
public struct rHorseRacingSpeed
{
    //第一組動畫
    public const byte FIRSTANI = 0;
    //第二組動畫
    public const byte SECONDANI = 1;
    //第三組動畫
    public const byte THIRDANI = 2;
    
    //四種馬匹的個別時間說明
    public static string[] STRTIMEEXP = new string[4]
    {
        "4000;20000;3000;4000;10000;3000;7000;60000;7000;3000;17000;4000",
        "4000;20000;3000;6000;9000;5000;6000;59000;6000;3000;17000;4000",
        "4000;20000;3000;8500;9000;7000;5000;59000;4500;3000;17000;4000",
        "4000;21000;3000;4000;10000;3000;7000;59000;7000;3000;17000;4000"
    };

    public UInt16 ID;
    //速度組別
    public byte Kind;
    //跑馬秒數 (動畫 1)
    public UInt16 RacingTime1;
    //跑馬秒數 (動畫 2)
    public UInt16 RacingTime2;
    //跑馬秒數 (動畫 3)
    public UInt16 RacingTime3;
    //標題名稱
    public string DetailName;
    //各段速度 (每段 Const_HorseRace.ChangeTime 秒)
    public UInt16 Speed1ST, Speed2nd, Speed3rd, Speed4th, Speed5th, Speed6th, Speed7th, Speed8th, Speed9th, Speed10th, Speed11th, Speed12th, Speed13th, Speed14th, Speed15th, Speed16th, Speed17th, Speed18th, Speed19th, Speed20th;

    /// <summary>
    /// Sets ID, Kind, the three racing times and an empty DetailName; bInit is not read.
    /// </summary>
    public rHorseRacingSpeed(bool bInit)
    {
        ID = 0;
        Kind = 0;
        RacingTime1 = 0;
        RacingTime2 = 0;
        RacingTime3 = 0;
        DetailName = string.Empty;
    }
}

public class Data_HorseNamePercentage : TLoader<rHorseNamePercentage>
{
    #region ●初始相關
    public Data_HorseNamePercentage() { }
    #endregion
}

public class Data_HorseRacingSpeed : TLoader<rHorseRacingSpeed>
{
    #region ●初始相關
    public Data_HorseRacingSpeed() { }
    #endregion
}

/// <summary>
/// NORMAL_SPEED values run 1 to 4 and LIGHTING_SPEED values run 5 to 8 in the same colour order. A
/// colour's LIGHTING value is therefore its NORMAL value plus 4; for example, BLACK is 1 and 5.
/// </summary>
public enum eHorseRacing
{
    NONE = 0,
    NORMAL_SPEED_BLACK = 1,
    NORMAL_SPEED_WHITE,
    NORMAL_SPEED_BROWN,
    NORMAL_SPEED_DARKBROWN,
    LIGHTING_SPEED_BLACK,
    LIGHTING_SPEED_WHITE,
    LIGHTING_SPEED_BROWN,
    LIGHTING_SPEED_DARKBROWN,
}

public struct rMahjongScoringData
{
    /// <summary>
    /// Named Combination codes. The first four fit in a byte, while the last two need ushort,
    /// matching Combination's type.
    /// </summary>
    public struct rComBination
    {
        //【24】 Selfmop
        public readonly static byte SELFMOP = 24;
        //【25】 Bullmop
        public readonly static byte BULLMOP = 25;
        //【26】 Killmop
        public readonly static byte KILLMOP = 26;
        //【27】 Thiefmop
        public readonly static byte THIEFMOP = 27;
        //【276】Biggie
        public readonly static ushort BIGGIE = 276;
        //【277】Isport
        public readonly static ushort ISPORT = 277;
    }

    public ushort ID;
    //組合類別
    public byte Kind;
    //牌型
    public ushort Combination;
    //倍率
    public byte Per;
    //積分
    public byte Mark;
    //牌型名稱 (GameString 編號)
    public ushort NAME;

    /// <summary>
    /// bInit is not read; the constructor zeroes all six fields.
    /// </summary>
    public rMahjongScoringData(bool bInit)
    {
        ID = 0;
        Kind = 0;
        Combination = 0;
        Per = 0;
        Mark = 0;
        NAME = 0;
    }
}

public class Data_Mahjong : TLoader<rMahjongScoringData>
{
    #region ●初始相關
    public Data_Mahjong() { }
    #endregion
}
