using UnityEngine;

// The horse race table's records: the widgets of its parts and the data of one race.

/// <summary>One bet cell: its widgets, its id and the money on it.</summary>
public class rHorseRaceBetData
{
    public int ID;
    public int BetMoney;
    public UISprite Confirm;
    public UILabel Rate;
    public UILabel Lbl_BetMoney;
}

/// <summary>A horse's score and name on the bet table.</summary>
public class rHorseData
{
    public OUINum Score;
    public UILabel HorseName;
}

/// <summary>The bonus card and its numbers, one a horse.</summary>
public class rHorseRaceBonusCard
{
    public GameObject Panel_BonusCard;
    public UISprite[] BonusNum = new UISprite[Const_HorseRace.Max_HorseCount];
}

/// <summary>The medals of the first and second horse.</summary>
public class rHorseRaceTopRank
{
    public GameObject Panel_TopRank;
    public UISprite TopRank;
    public UISprite SecondRank;
}

/// <summary>The winning horse shown on the balance table: one model a horse, and their textures.</summary>
public class rHorseRaceBalanceData
{
    public GameObject[] HorseNumber = new GameObject[Const_HorseRace.Max_HorseCount];
    public Texture[] HorseTex = new Texture[Const_HorseRace.Max_HorseCount];
    public Material BoyMat;
    public Material HorseMat;
    public Animation HorseRotAni;
}

/// <summary>One win line of the balance table (single or double win).</summary>
public class rBalanceWin
{
    public UILabel Score;
    public UILabel Rate;
    public UILabel BetMoney;
    public OUINum GetMoney;
}

/// <summary>The balance table.</summary>
public class rBalanceData
{
    public GameObject BonusCard;
    public UISprite[] BonusNumber = new UISprite[Const_HorseRace.Max_HorseCount];
    public rBalanceWin SingleWin = new rBalanceWin();
    public rBalanceWin DoubleWin = new rBalanceWin();
    public OUINum TotalMoney;
    public UILabel HorseName;
    public UILabel HorseNumber;
}

/// <summary>One row of the lottery record: the order of the horses and the three single and double rates.</summary>
public class rLotteryRecode
{
    public GameObject Panel_Index;
    public UISprite[] RankNumber = new UISprite[Const_HorseRace.Max_HorseCount];
    public UISprite[] SingleRate = new UISprite[3];
    public UISprite[] DoubleRate = new UISprite[3];
}

/// <summary>The player's coin counting up to its new value over UseTime seconds.</summary>
public class rHorseRaceUpDateMoneyData
{
    public bool UpdateMoney;
    public float UseTime;
    public float SecMoney;
    public int TotalMoney;
}

/// <summary>A race as the server sends it: the horses, the rates of the bet cells, the time left and, once
/// running, the ranks and the runs of the horses.</summary>
public class rHorseRaceData
{
    public byte[] HorseNum = new byte[Const_HorseRace.Max_HorseCount];
    public float[] Rate = new float[Const_HorseRace.Max_BetSelect];
    public float OverTime;
    public byte[] HorseRank = new byte[Const_HorseRace.Max_HorseCount];
    public ushort[] HorseRunID = new ushort[Const_HorseRace.Max_HorseCount];
}

/// <summary>The running order (horse ids by rank) and its widgets.</summary>
public class rHorseRaceRankData
{
    public int[] Rank = new int[Const_HorseRace.Max_HorseCount];
    public UISprite[] RankNumber = new UISprite[Const_HorseRace.Max_HorseCount];
    public UISprite[] RankBack = new UISprite[Const_HorseRace.Max_HorseCount];
    public GameObject RankBase;
}

/// <summary>The race as saved near its end for the replay, by rank.</summary>
public class rHorseRaceRePlayData
{
    public bool SaveReplay;
    public int[] ID = new int[Const_HorseRace.Max_HorseCount];
    public float[] HorseSpeed = new float[Const_HorseRace.Max_HorseCount];
    public float[] HorseTime = new float[Const_HorseRace.Max_HorseCount];
    public int[] Rank = new int[Const_HorseRace.Max_HorseCount];
}

/// <summary>Joining a race that is already running, and when it ends.</summary>
public class rHorseRaceHalfwayData
{
    public bool IsHalfway;
    public float TrueTime;
}

/// <summary>An object's starting position and rotation.</summary>
public class rHorseRaceObjInitData
{
    public float InitPosX, InitPosY, InitPosZ;
    public float InitRotX, InitRotY, InitRotZ;
}
