/// <summary>
/// One row of the activity table. RankCycle: 1 once (StartTime to EndTime, OLE dates), 2 weekly (WeekStart
/// to WeekEnd, Monday 1 ... Sunday 7, at the hours and minutes given), 3 daily (at the hours and minutes).
/// </summary>
public struct rActivity
{
    public byte ActNum;
    public byte GameKind;
    public string Name;
    public string PicName;
    public string Detail;
    public byte IsShow;
    public int ClubNum;
    public byte RankCycle;
    public double StartTime;
    public double EndTime;
    public int WeekStart;
    public int WeekEnd;
    public int StartHour;
    public int StartMin;
    public int EndHour;
    public int EndMin;
    public int RankLeftMin;
}
