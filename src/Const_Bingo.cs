/*
 * Defines the bingo card model and its loaders. A card is 25 cells, each a number plus a hit flag.
 * rUI_Bingo decodes a table-state packet, and Data_Bingo turns a table row of 25 numbers into such
 * a card. Data_BingoBonusRate maps a ball count to a rate row ID, and maps a value to a level
 * using the ascending bounds in Const_Bingo.DiskLevel. Const_Bingo also keeps the size limits, the
 * message string codes and the stage enum.
 */
using UnityEngine;

public struct rBingoGrid
{
    public int Number;
    public bool IsHit;

    public void Clear()
    {
        this.Number = 0;
        this.IsHit = false;
    }
}

public struct rBingoCard
{
    public int ID;
    public rBingoGrid[] Grid;

    /// <summary>
    /// The bool argument is never read; calling this constructor is what allocates the 25 cells. A
    /// default(rBingoCard) keeps Grid null, so calling Clear on it throws NullReferenceException.
    /// </summary>
    public rBingoCard(bool vBool)
    {
        this.ID   = 0;
        this.Grid = new rBingoGrid[25];
        for (int i = 0; i < this.Grid.Length; i++)
        {
            this.Grid[i].Clear();
        }
    }

    public void Clear()
    {
        this.ID = 0;
        for (int i = 0; i < this.Grid.Length; i++)
        {
            this.Grid[i].Clear();
        }
    }
}

public struct rUI_Bingo
{
    public int TableID;
    public int SingleCard;
    public int Status;
    public int Sec;

    //玩家投注資訊
    public int BuyCount;
    public int[] Card;

    //本局Bingo求號碼碼球資料
    public int Count;
    public rBingoBall[] Ball;

    //封包初始化
    public rUI_Bingo(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        // Fields are read in wire order, and each read advances the buffer. The order is: a table
        // ID byte, an int, status and seconds as bytes, then a byte count followed by that many
        // shorts, then a byte count followed by index/number byte pairs. Reordering these reads
        // misaligns every later field.
        TableID = vMsg.ReadByte();
        SingleCard = vMsg.ReadInt();
        Status = vMsg.ReadByte();
        Sec = vMsg.ReadByte();

        //玩家投注資訊
        BuyCount = vMsg.ReadByte();
        Card = new int[this.BuyCount];
        if (this.BuyCount > 0)
        {
            for (int i = 0; i < this.BuyCount; i++)
            {
                this.Card[i] = vMsg.ReadShort();
            }
        }

        //本局Bingo求號碼碼球資料
        Count = vMsg.ReadByte();
        Ball = new rBingoBall[Count];
        for (int i = 0; i < Count; i++) // 讀取卡片資訊
        {
            this.Ball[i].Index = vMsg.ReadByte(); //命中序列
            this.Ball[i].Number = vMsg.ReadByte(); //區域碼
        }
    }
}

//將資料表的Table轉成自訂結構
public class Data_Bingo : TLoader<rBingoData>
{
    public rBingoCard GetTableByID(int vID)
    {
        rBingoCard RetTable = new rBingoCard(true);
        rBingoData vData = GetDataByKey(vID);

        RetTable.ID = vData.ID;
        //1行
        RetTable.Grid[0].Number = vData.Num1;
        RetTable.Grid[1].Number = vData.Num6;
        RetTable.Grid[2].Number = vData.Num11;
        RetTable.Grid[3].Number = vData.Num16;
        RetTable.Grid[4].Number = vData.Num21;
        //2行
        RetTable.Grid[5].Number = vData.Num2;
        RetTable.Grid[6].Number = vData.Num7;
        RetTable.Grid[7].Number = vData.Num12;
        RetTable.Grid[8].Number = vData.Num17;
        RetTable.Grid[9].Number = vData.Num22;
        //3行
        RetTable.Grid[10].Number = vData.Num3;
        RetTable.Grid[11].Number = vData.Num8;
        RetTable.Grid[12].Number = vData.Num13;
        RetTable.Grid[13].Number = vData.Num18;
        RetTable.Grid[14].Number = vData.Num23;
        //4行
        RetTable.Grid[15].Number = vData.Num4;
        RetTable.Grid[16].Number = vData.Num9;
        RetTable.Grid[17].Number = vData.Num14;
        RetTable.Grid[18].Number = vData.Num19;
        RetTable.Grid[19].Number = vData.Num24;
        //5行
        RetTable.Grid[20].Number = vData.Num5;
        RetTable.Grid[21].Number = vData.Num10;
        RetTable.Grid[22].Number = vData.Num15;
        RetTable.Grid[23].Number = vData.Num20;
        RetTable.Grid[24].Number = vData.Num25;

        return RetTable;
    }
}

/// <summary>
/// 賓果用資料轉換
/// </summary>
public class Data_BingoBonusRate : TLoader<rBingoBonusRate>
{
    rBingoBonusRate mRateData = new rBingoBonusRate();
    /// <summary>
    /// 依球數取得對應的資料ID
    /// </summary>
    public ushort GetDataIDByBallNum(byte vBallNum)
    {
        // Walks the rows by position, not by key, and returns the ID of the first row whose balls
        // value reaches vBallNum, so the rows must rise in balls. If no row qualifies it returns
        // 0. mRateData is overwritten on every step and keeps the last row read.
        for (int i = 0; i < this.Count; i++)
        { 
            //可能會存在資料庫不連續(ID不連續)
            //但表格實際上是連續資料 因此透過Index讀取
            this.mRateData = this.GetDataByIndex(i);

            if (this.mRateData.balls >= vBallNum)
            {
                return this.mRateData.ID;
            }
        }
        return 0;
    }

    public byte GetRateLevel(int vDisk)
    {
        // Each DiskLevel bound is an inclusive upper limit. With {10,30,50,75,100}, vDisk 10 gives
        // level 1, 11 gives 2 and 100 gives 5. Anything above 100 gives 6 once the loop ends.
        byte Level = 1;
        for (int i = 0; i < Const_Bingo.DiskLevel.Length; i++)
        { 
            if (i == 0)
            {
                if (vDisk <= Const_Bingo.DiskLevel[i])
                {
                    return Level;
                }
                Level++;
            }
            else 
            {
                if (vDisk <= Const_Bingo.DiskLevel[i])
                {
                    return Level;
                }
                Level++;
            }
        }
        return Level;
    }
}

/// <summary>
/// 賓果用參數
/// </summary>
public static class Const_Bingo
{
    public const byte MaxBallCnt = 9;
    public const int MaxBuySec = 30;
    public const int MaxPeople = 20;
    public const int MaxBall = 30;

    // 訊息字串代號
    public const string Str_001 = "50902";
    public const string Str_002 = "50903";
    public const string Str_003 = "50904";
    public const string Str_004 = "50905";
    public const string Str_005 = "50906";
    public const string Str_006 = "50907";
    public const string Str_007 = "60123";
    public const string Str_008 = "60124";
    public const string Str_009 = "60093";
    public const string Str_010 = "60125";
    public const string Str_011 = "60126";
    public const string Str_012 = "60127";
    public const string Str_013 = "60128";
    public const string Str_014 = "60129";
    public const string Str_015 = "60130";
    public const string Str_016 = "60131";
    public const string Str_017 = "60118";
    public const string Str_018 = "60132";
    public const string Str_019 = "60117";
    public const string Str_020 = "60122";
    public const string Str_021 = "60097";

    // 倍率等級的分界
    public static int[] DiskLevel = new int[] { 10, 30, 50, 75, 100 };

    public enum Stage
    {
        None = 0,
        BuyCard = 1,
        StartUp = 2,
        Bingo = 3,
        Quit = 4,
    }
}
