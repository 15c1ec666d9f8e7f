/// <summary>
/// One row of a ranking board as sent to the client.
/// </summary>
public struct rRcvRank
{
    public int Rank;                /// <summary>排名</summary>
    public string RankName;         /// <summary>稱號</summary>
    public int PlayerID;            /// <summary>玩家ID</summary>
    public string NickName;         /// <summary>玩家名稱</summary>
    public int Lv;                  /// <summary>玩家等級</summary>
    public int Value;               /// <summary>玩家該排行榜的數值</summary>
    public ushort IconID;           /// <summary>玩家頭像編號</summary>
    public string FBID;             /// <summary>FB的識別ID ( 目前遊戲登入時暫存的，沒有綁定需求)</summary>
    /// <summary>
    /// 1 means the rank rose and 2 means it fell.
    /// </summary>
    public byte RankStatus;         /// <summary>名次變動狀態 1上升 2下降</summary>
}
