/// <summary>
/// The player's points: real (bought) and fake (given), read in that order.
/// </summary>
public struct rMoneyPonit
{
    public uint Real;
    public uint Fake;
}
