/// <summary>
/// The hero machine's statistics: total and current cycles, SB and BB counts.
/// </summary>
public class rHeroInOut
{
    public int TotalCycle;
    public int Cycle;
    public ushort SB;
    public ushort BB;
}
