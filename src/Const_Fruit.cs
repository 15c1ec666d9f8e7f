/*
 * Holds the data of the fruit slot machine. rDiamondYube, owned by TFruitInfo, holds cycle counts
 * with two jackpot values and their counts, and TFruitJPInfo repeats those jackpot fields and adds
 * GetJPMoney. Const_Fruit holds the prize name keys and the state enums.
 */
using UnityEngine;

public class rDiamondYube
{
    public int TotalCycle;     //當前累計遊戲總手數
    public int Cycle;          //可玩手數
    public double Bell_JP;
    public byte Bell_Count;
    public double SmallFlower_JP;
    public byte SmallFlower_Count;
}

public struct rExchengRateData
{
    public int RegId;                 //遊戲ID
    public ushort ExchengRate;			//順利兌換點數
    public ushort Level;			//獎勵等級

    public rExchengRateData(int iRegId, ushort iExchengRate, ushort iLevel)
    {
        RegId = iRegId;
        ExchengRate = iExchengRate;
        Level = iLevel;
    }
}

//============================================
//Slot剩下的資料
//============================================
public class TFruitSlotInfo : TBaseSlotInfo
{
    public int Rush;
    public TFruitSlotInfo()
    {
    }
}

public class TFruitInfo : TBaseInfo
{
    /// <summary>
    /// Allocated in the constructor, so a new TFruitInfo holds a zeroed rDiamondYube rather than
    /// null.
    /// </summary>
    public rDiamondYube DiamondYube;

    public TFruitInfo()
    {
        DiamondYube = new rDiamondYube();
    }
}


public class TFruitJPInfo
{
    public int GetJPMoney;
    public double Bell_JP;
    public byte Bell_Count;
    public double SmallFlower_JP;
    public byte SmallFlower_Count;
}

//=============================================
// 遊戲動作終止使用的最基礎資料
//=============================================
public class TFruitSlotAutoStop : TBaseSlotAutoStop
{
    public bool QuickStop;
}

public static class Const_Fruit 
{
    /// <summary>
    /// Index 0 is unused and entries run 1–23. The keys are not strictly ascending: 12 and 13 are
    /// swapped, and 14 jumps to 50030. Take values by index and never compute them from it.
    /// </summary>
    public static string[] mFruitRrizeItemName = new string[] 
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
        "50024",//12
        "50023",//13
        "50030",//14

        "50031",//15
        "50032",//16
        "50033",//17
        "50034",//18
        "50035",//19

        "50036",//20
        "50037",//21
        "50038",//22
        "50039",//23
    };

    public const int MAX_SLOT_ExRATE = 6;

    /// <summary>
    /// Values run 0–4 in declaration order, so ESLOT_IDLE, as 0, is what an unassigned field of
    /// this type holds.
    /// </summary>
    public enum SlotStage 
    {
        ESLOT_IDLE,
        ESLOT_START,
        ESLOT_RUNNING,
        ESLOT_GOAL,
        ESLOT_END
    }

    /// <summary>
    /// FGMKind_NormalGame is 0 and thus the default; FGMKind_Rush is 2 here.
    /// </summary>
    public enum SlotGameKind
    {
        FGMKind_NormalGame,//一般遊戲
        FGMKind_RT,
        FGMKind_Rush,
    }
}
