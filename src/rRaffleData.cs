/// <summary>
/// Raffle entry with a data version byte, an item ID and a RaffleTime byte.
/// </summary>
public struct rRaffleData
{
    public byte DataVer;
    public int ItemID;
    public byte RaffleTime;
}
