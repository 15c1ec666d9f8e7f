using System;

/// <summary>
/// One electronic or table game seat listing; GameType 0 to 2 are electronic games and 3 to 7 table
/// games.
/// </summary>
public struct rUI_SlotData
{
    /// <summary>
    /// A bool here: true means a player is seated.
    /// </summary>
    public bool IsActivity;  /// <summary>有無進場玩家 0無人 1有人</summary>
    public byte Country;    /// <summary>地區編號 ( 0.台內 1.台外 2.港台)</summary>
    public ushort RegID;  /// <summary>店編號</summary>
    public ushort TableID;    /// <summary>桌編號</summary>
    public Int32 CoinRate;   /// <summary>規費基準水</summary>
    /// <summary>
    /// Held as a ushort, so a rate such as 0.98 must be scaled to a whole number.
    /// </summary>
    public ushort ExchengRate; /// <summary>匯率 0.98，0.895...</summary>
    public Int32 SmallMoney;   /// <summary>過關額度</summary>
    public string Introduction;    /// <summary>介紹</summary>
    public byte GameType;    /// <summary>電子 0 1 2 桌遊 3 4 5 6 7</summary>
}
