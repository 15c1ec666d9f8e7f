/// <summary>
/// Pairs a ushort ID with a ushort Rand value.
/// </summary>
public struct rRandData
{
    public ushort ID;
    public ushort Rand;
}
