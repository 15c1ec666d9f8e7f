public struct rHeroStopdown
{
    public int BarID;

    /// <summary>
    /// 中線什麼圖
    /// </summary>
    public eHeroPic Pic;
    public int Line;

    public rHeroStopdown(int vBarID, eHeroPic vPic, int vLine)
    {
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
    }
}

/// <summary>
/// Working values for one roll of the hero machine; Clear puts every field back to NONE or zero.
/// </summary>
public struct rHeroRand
{
    public eHeroPrize Prize;
    public eHeroPic Pic;
    public byte Rate;
    public byte Line;
    public int Order;

    public void Clear()
    {
        Prize = eHeroPrize.NONE;
        Pic = eHeroPic.NONE;
        Rate = 0;
        Line = 0;
        Order = 0;
    }
}

public struct rHeroPrize
{
    public byte Prize;
    public byte Rate;

    public rHeroPrize(byte vPrize, byte vRate)
    {
        Prize = vPrize;
        Rate = vRate;
    }
}

/// <summary>
/// Saved counters: cycle, money and count.
/// </summary>
public struct rHeroSave
{
    public ushort Cycle;
    public int Money;
    public ushort Count;

    public rHeroSave(ushort vCycle, int vMoney, ushort vCount)
    {
        Cycle = vCycle;
        Money = vMoney;
        Count = vCount;
    }
}
public struct rHeroAngle
{
    public int ID;      //BAR位置
    public string Mat;
    public eHeroPic Kind;    //種類 
    public UnityEngine.Vector3 Angle;   //角度

    public rHeroAngle(int vID, string vMat, eHeroPic vKind, UnityEngine.Vector3 vAngle)
    {
        ID = vID;
        Mat = vMat;
        Kind = vKind;
        Angle = vAngle;
    }
}

/// <summary>
/// Whole save state for the hero machine. The nested objects and the 9 prize-record slots are
/// created up front, so they are never null.
/// </summary>
public class rHeroYuBe
{
    public rHeroInOut HeroInOut;
    public rHeroBonusAry HeroBonusAry;
    public byte SaveMode;
    /// <summary>
    /// Score in the bonus pool, with bonus counts below it kept as bytes, so they stay from 0 to
    /// 255.
    /// </summary>
    public int BonusLord;        //獎勵池分數
    public byte BonusCount;       //獎勵次數     
    public byte NowBonus;         //進入獎勵次數
    public byte BonusEnding;
    public rPrizeRecord[] PrizeRecord;

    public rHeroYuBe()
    {
        HeroInOut = new rHeroInOut();
        HeroBonusAry = new rHeroBonusAry();
        PrizeRecord = new rPrizeRecord[9];
    }
}

public class rHeroBonusAry
{
    public int[] HeroBonusAry;

    public rHeroBonusAry()
    {
        // Ten bonus values.
        HeroBonusAry = new int[10];
    }
}

/// <summary>
/// 遊戲與伺服器溝通的Data
/// </summary>
//=====================================================
//HeroLsd2最終狀態是由Server決定的
//=====================================================
public class THeroSlotInfo : TBaseSlotInfo
{
    public int TotalCycle;
    public ushort BB;				//BB次數
    public ushort SB;				//SB次數

    public THeroSlotInfo()
    {
    }
}

public class THeroInfo : TBaseInfo
{
    public rHeroYuBe HeroYube;

    public THeroInfo()
    {
        HeroYube = new rHeroYuBe();
    }
}


public class THeroSlotAutoStop : TBaseSlotAutoStop
{
    public THeroSlotAutoStop()
    {
    }
}

public static class Const_Hero
{
    public static int MAX_CLEAR = 10;

    /// <summary>
    /// Rising thresholds of GetChangePortent: ANY7 up to the first, HERO up to the second.
    /// </summary>
    public static int[] HEROCHANGEPORTENTPROB = new int[] { 33, 66 };

    /// <summary>
    /// Rows of HEROPROTOCOLERRMSG: replies 037 003 (system) and 037 004 (quit table).
    /// </summary>
    public const int ERR_SYSTEM = 0;
    public const int ERR_QUITTABLE = 1;

    /// <summary>
    /// String-table IDs of the error messages, [row, code from the server]; one column for each
    /// byte value. No code has a text of its own yet.
    /// </summary>
    public static string[,] HEROPROTOCOLERRMSG = new string[2, 256];
}
