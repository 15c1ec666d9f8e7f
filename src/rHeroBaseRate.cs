/// <summary>
/// One row of the hero machine's base rate table: a prize and its rate.
/// </summary>
public struct rHeroBaseRate
{
    public byte Prize;
    public byte Rate;
}
