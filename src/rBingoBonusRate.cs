/// <summary>
/// One row of the bingo bonus rate table, found by how many balls (balls) a win took.
/// </summary>
public struct rBingoBonusRate
{
    public ushort ID;
    public int balls;
}
