/// <summary>
/// Per-cycle record of money put in and money paid out, as ints.
/// </summary>
public struct rOceanInOut
{
    public int Cycle;
    public int InPutMoney;
    public int OutPutMoney;
}
