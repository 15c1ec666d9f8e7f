/*
 * Plain data holders for a three-dice betting table: chip counts, bet totals, dice results,
 * payouts, and references to sprites, labels and GameObjects for the stage, dice and history
 * displays. Every per-kind array created here has 29 entries, so an index that is valid in one is
 * valid in the others.
 */
using UnityEngine;

public class rSB_BCData
{
    public byte BC_1K;
    public byte BC_5K;
    public byte BC_10K;
    public byte BC_50K;
    public byte BC_100K;
    public int TotalMoney;
}

public class rSB_BetData
{
    public int[] Money;
    public int TotalMoney;
    public rSB_BetData()
    {
        // Entries start at zero, one for each index from 0 to 28.
        Money = new int[29];
    }
}

public class rSB_Stage_Obj
{
    public GameObject Stage;
    public GameObject ReadyGame;
    public GameObject BeginWager;
    public GameObject Shake;
    public GameObject OpenDice;
    public GameObject Alpha;
}
public class rDiceData
{
    public byte DicePoint;
    public byte[] DiceInfo;
    public rDiceData()
    {
        // There is one byte per die, and DicePoint is stored separately rather than computed from
        // them here.
        DiceInfo = new byte[3];
    }
}
public class rSicBoPrizeMoney
{
    public byte SeatIdx;
    public int WinMoney;
    public int GMoney;
}
public class rTempCoinAry
{
    public rBetCoinAry[] BetCoinAry;
    public int TotalMoney;
    public rTempCoinAry()
    {
        BetCoinAry = new rBetCoinAry[29];
        // Each slot gets its own rBetCoinAry, so TotalMoney can be written without a null check.
        for (int i = 0; i < 29; i++) BetCoinAry[i] = new rBetCoinAry();
    }
}
public class rBetCoinAry
{
    public int TotalMoney;
}
public class rSicBoRedressMoney
{
    public byte SeatIdx;
    public int GMoney;
}
public class rBetMoney
{
    public byte BetKind;
    public int BetMoney;
}
public class rGapBetMoneyAry
{
    public byte SeatIdx;
    public rBetCoinAry[] BetData;
    public rGapBetMoneyAry()
    {
        BetData = new rBetCoinAry[29];
        // BetData is filled the same way, so every entry is non-null from construction.
        for (int i = 0; i < 29; i++) BetData[i] = new rBetCoinAry();
    }
}
public class rWinMoney
{
    public byte SeatIdx;
    public int NowMoney;
}
public class rOpenDice
{
    public UISprite[] Dice_3D;
    public UISprite[] Dice_2D;
    public UISprite[] point;
    public UISprite BigSmall;
    public GameObject Obj_Dice_2D;
    public GameObject Obj_Dice_3D;
    public GameObject Obj_Point;
    public GameObject Obj_DiceCup_Top;
    public rOpenDice()
    {
        // Only the arrays are created here, and every sprite slot stays null until it is assigned.
        Dice_3D = new UISprite[3];
        Dice_2D = new UISprite[3];
        point = new UISprite[2];
    }
}
public class rHistory_OpenDice
{
    public GameObject Item;
    public UISprite[] Dice_2D;
    public UILabel point;
    public UILabel BigSmall;
    public rHistory_OpenDice()
    {
        Dice_2D = new UISprite[3];
    }
}

public class rHistoryLabel
{
    public UILabel[] HistoryLabel;
    public rHistoryLabel()
    {
        // The five label slots stay null until they are assigned.
        HistoryLabel = new UILabel[5];
    }
}
