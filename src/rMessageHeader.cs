/// <summary>
/// Main numbers of the slot messages; the TSGirls slot's replies are registered at main 23
/// (Rcv_023_*).
/// </summary>
public struct rMessageHeader
{
    public const byte TSGS = 23;    // Const_Net.PRO_TSGirls
}
