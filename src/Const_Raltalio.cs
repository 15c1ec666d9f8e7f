/*
 * Holds the data of the Raltalio slot machine in the same layout as the fruit machine.
 * rRaltalioYube, owned by TRaltalioInfo, holds cycle counts and two jackpot values, and
 * TRaltalioJPInfo repeats those values and adds GetJPMoney. Const_Raltalio holds the prize name
 * keys in flat and grouped form, plus the state enums.
 */
using UnityEngine;

public class rRaltalioYube
{
    public int TotalCycle;     //當前累計遊戲總手數
    public int Cycle;          //可玩手數
    public double Rainbow7JP;
    public double RainbowBarJP;
}

//中國王
//============================================
//Slot剩下的資料
//============================================
public class TRaltalioSlotInfo : TBaseSlotInfo
{
    public int RTCount;
    public TRaltalioSlotInfo()
    {
    }
}

public class TRaltalioInfo : TBaseInfo
{
    /// <summary>
    /// Allocated in the constructor, so a new TRaltalioInfo never starts with a null RaltalioYube.
    /// </summary>
    public rRaltalioYube RaltalioYube;

    public TRaltalioInfo()
    {
        RaltalioYube = new rRaltalioYube();
    }
}

public class TRaltalioJPInfo
{
    public int GetJPMoney;
    public double Rainbow7JP;
    public double RainbowBarJP;
}

//=============================================
// 中國王遊戲動作終止使用的最基礎資料
//=============================================
public class TRaltalioSlotAutoStop : TBaseSlotAutoStop
{
    public bool QuickStop;
}

public static class Const_Raltalio
{
    /// <summary>
    /// Index 0 is unused; entries 1–18 are consecutive keys from 50012 to 50029.
    /// </summary>
    public static string[] mRaltalioRrizeItemName = new string[] 
    {
        string.Empty,//No used
        "50012",//1
        "50013",//2
        "50014",//3
        "50015",//4

        "50016",//5
        "50017",//6
        "50018",//7
        "50019",//8
        "50020",//9

        "50021",//10
        "50022",//11
        "50023",//12
        "50024",//13
        "50025",//14

        "50026",//15
        "50027",//16
        "50028",//17
        "50029",//18
    };

    /// <summary>
    /// Three rows of lengths 14, 6 and 11, each with an empty entry 0. Rows 0 and 1 repeat the flat
    /// list above: row 1 index k equals mRaltalioRrizeItemName[13 + k], e.g. [1][2] is 50026, entry
    /// 15 there. Row 2 adds 50030–50039, which the flat list lacks.
    /// </summary>
    public static string[][] mPrizeItemName = new string[][]
    {
        new string[] { string.Empty, "50012", "50013", "50014", "50015", "50016", "50017", "50018", "50019", "50020", "50021", "50022", "50023", "50024" },
        new string[] { string.Empty, "50025", "50026", "50027", "50028", "50029" },
        new string[] { string.Empty, "50030", "50031", "50032", "50033", "50034", "50035", "50036", "50037", "50038", "50039" }
    };


    /// <summary>
    /// Values 0–4; ESLOT_II_IDLE is 0 and so the default.
    /// </summary>
    public enum SlotStage
    {
        ESLOT_II_IDLE,
        ESLOT_II_START,
        ESLOT_II_RUNNING,
        ESLOT_II_GOAL,
        ESLOT_II_END
    }

    /// <summary>
    /// FGMKind_Rush is 3 here but 2 in Const_Fruit.SlotGameKind, so the two enums can't be
    /// converted into each other by number.
    /// </summary>
    public enum SlotGameKind
    {
        FGMKind_NormalGame,//一般遊戲
        FGMKind_Special,//Bonus
        FGMKind_SuperSB,//Super Bonus
        FGMKind_Rush,
    }
}
