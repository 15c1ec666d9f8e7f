using UnityEngine;

/// <summary>
/// 玩家中獎或發生錯誤時資訊
/// J - Jpy 頭獎
/// B - Big 大獎 RedPanel
/// M - Mid 中獎 OrangePanel
/// S - Small 小獎 YellowPanel
/// P - Pic 圖案獎 GreenPanel
/// X - System error 系統錯誤 RedPanel
/// </summary>    
public struct rSlotPrizeData
{
    public int PlayerID;            //中獎的玩家
    public byte GameType;            //中獎的機台
    public byte RegID;               // DataBase賺水機台ID (DB_Machine 的srNo)
    public byte TableID;            //機台IP(Server配合使用)
    public byte Kind;
    public int Coin;                //獎金
    public byte Count;              //中獎連次數 
    /// <summary>
    /// A ushort, so the wave count is limited to 65535.
    /// </summary>
    public ushort Cycle;            //中獎連波數
    public double RecTime;          //中獎時間
    /// <summary>
    /// Default construction leaves this null; only the bool constructor allocates it.
    /// </summary>
    public byte[] Yube;             //(代號字串 自收) 

    public rSlotPrizeData(bool vNew)
    {
        PlayerID = 0;
        GameType = 0;
        RegID = 0;
        TableID = 0;
        Kind = 0;
        Coin = 0;
        Count = 0;
        Cycle = 0;
        RecTime = 0;
        Yube = new byte[8];
    }
}

/// <summary>
/// 中獎記錄
/// </summary>
public struct rSlotPrizeRecord
{
    /// <summary>
    /// All fields are preformatted strings for display only, including Money.
    /// </summary>
    public string Date; //獎金日期
    public string Machine;  //中獎的機台(名子)
    public string PrizeItem;    //獎金名目  
    public string Money;    //獎金

    public rSlotPrizeRecord(string vDate, string vMachine, string vPrizeItem, string vMoney)
    {
        Date = vDate;
        Machine = vMachine;
        PrizeItem = vPrizeItem;
        Money = vMoney;
    }
}
