/// <summary>
/// Constants of the web server's packets.
/// </summary>
public static class Const_Packet
{
    /// <summary>
    /// rResult.Result values (the message tables are indexed by them).
    /// </summary>
    public static class ePacketResult
    {
        public const int OK = 0;
    }
}
