/// <summary>
/// One row of the market table: a pack (ObjID times ObjNum) for its price (RequireObj times RequireNum).
/// StatusKind: 0 off, 1 on, 2 on from OpenTime to CloseTime (OLE dates).
/// </summary>
public class rMarket
{
    public int ID;
    public int Kind;
    public int Version;
    public byte StatusKind;
    public double OpenTime;
    public double CloseTime;
    public ushort ObjID;
    public byte ObjNum;
    public int RequireObj;
    public int RequireNum;
    public int IAPObj;
    public string RequireStr;
    public string Explanation;
    public string Icon;
    public string Mat;
    public string Bags;
    public string Seals;
}
