/// <summary>
/// Response with a result code and an array of rRcvRank entries, one per place.
/// </summary>
public struct rRankPacket
{
    public rResult Result;
    public rRcvRank[] Tops;
}
