/// <summary>
/// Received gift row that links the receiver, sender and memo IDs to an item and its count, valid
/// between a start time and an end time that are both kept as doubles.
/// </summary>
public struct rRcvGift
{
    public int RowID;
    public int PlayerID;            /// <summary>收禮者 </summary>
    public int SendID;              /// <summary>送禮者/summary>
    public int MemoID;              /// <summary>發言單編號</summary>
    public int ItemID;              /// <summary>物品編號</summary>
    public int ItemNum;             /// <summary>物品數量</summary>
    public double StartTime;        /// <summary>開始時間</summary>
    public double EndTime;          /// <summary>結束時間</summary>
}
