/// <summary>
/// A player's money summary: stored, game and transfer points plus monthly transfer totals.
/// </summary>
public struct rShowMeMoney
{
    public ushort ID;
    public int StoredPoint;         /// <summary>儲值點數</summary>
    public int GamePoints;          /// <summary>遊戲點數</summary>
    public int TransferMoney;       /// <summary>轉帳額度</summary>
    public ushort SaveTableTime;    /// <summary>存桌計時</summary>
    /// <summary>
    /// 0 means tax is charged, 1 means it is not.
    /// </summary>
    public byte Tax;                /// <summary>0繳稅  1不用繳</summary>
    public int MonthMoney;          /// <summary>該月轉帳額度 ( 轉帳昨天 - 上個月後會歸零)</summary>
    public int MonthMoney_B;        /// <summary>上個月轉帳額度</summary>
}
