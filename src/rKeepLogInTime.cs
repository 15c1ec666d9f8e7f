/// <summary>
/// One row of the login prize period table: a section (Kind), its days (MaxIndex) and its dates (OLE dates).
/// </summary>
public struct rKeepLogInTime
{
    public int Kind;
    public int MaxIndex;
    public double BeginTime;
    public double EndTime;
}
