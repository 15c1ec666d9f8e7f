/// <summary>
/// Prize pool state sent to the client; ConvertedNum counts up toward LimitNum.
/// </summary>
public struct rSendClientData
{
    public byte Ver;            
    public int Serial;
    public ushort Gift_ID;              /// <summary>獎項ID</summary>
    public int ConvertedNum;            /// <summary>獎池目前擁有數量</summary>
    public int LimitNum;                /// <summary>獎池獎牌上限</summary>
    public ushort LimitLevel;           /// <summary>獎池能兌換的玩家等級</summary>
    public int DataIdx;                   /// <summary>當次資料端紀錄 (轉盤和香腸共用)</summary>
    /// <summary>
    /// 0 means no adjustment and 1 means adjust; this records which of the two choices is selected.
    /// </summary>
    public int SelectKind;              /// <summary>公會選定調整類型 0不調整 1調整(用來記錄目前選定的是那一種調整類型 有一個 "調整"字樣的按鈕 兩個可選按鈕)</summary>
    public byte ChangeLimitKind;              /// <summary>公會調整類型 0不調整 1兌換調為滿倍</summary>
}

/// <summary>
/// Reply to a change-data request, carrying only the result code.
/// </summary>
public struct rSendChangeDataPacket
{
    public rResult Result;
}
