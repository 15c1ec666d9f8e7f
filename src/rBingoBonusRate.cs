/// <summary>
/// One row of the bingo bonus rate table, found by how many balls (balls) a win took: the rates for each
/// disk level (10, 30, 50, 75, 100, 200).
/// </summary>
public struct rBingoBonusRate
{
    public ushort ID;
    public int balls;
    public byte disk10, disk30, disk50, disk75, disk100, disk200;
}
