/// <summary>
/// One row of the exchange (free prize) table; NAME and Detail are string-table keys, image the icon.
/// </summary>
public struct rExchange
{
    public int Serial;
    public int ItemID;
    public int GiftID;
    public byte Ver;
    public string NAME;
    public string Detail;
    public string image;
    public int DemandNum1;
    public int select;
    public byte kind;
    public int LimitNum;
    public ushort LimitLevel;
    public double EndTime;
}
