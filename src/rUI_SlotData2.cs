using System;

/// <summary>
/// Same listing as rUI_SlotData but with the seat count, 5 or 8, instead of the game type.
/// </summary>
public struct rUI_SlotData2
{
    public bool IsActivity;  /// <summary>有無進場玩家 0無人 1有人</summary>
    public byte Country;    /// <summary>地區編號 ( 0.台內 1.台外 2.港台)</summary>
    public ushort RegID;  /// <summary>店編號</summary>
    public ushort TableID;    /// <summary>桌編號</summary>
    public Int32 CoinRate;   /// <summary>規費基準水</summary>
    public ushort ExchengRate; /// <summary>匯率 0.98，0.895...</summary>
    public Int32 SmallMoney;   /// <summary>過關額度</summary>
    public string Introduction;    /// <summary>介紹</summary>
    public byte Seat;    /// <summary>座位數 5 or 8</summary>
}
