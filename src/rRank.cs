/// <summary>
/// Ranking definition with ID, name, info text, two count requirements and five generic int values.
/// </summary>
public struct rRank
{
    public ushort ID;
    public string Name;
    public string Info;
    public ushort AcivityNum;   /// <summary>送禮物數量</summary>
    public ushort RankNum;      /// <summary>排名需求數量</summary>
    public int Value_1;
    public int Value_2;
    public int Value_3;
    public int Value_4;
    public int Value_5;
}
