namespace LanmeLor.Network
{
    /// <summary>
    /// Main numbers of the packets. Baccarat's replies are registered at main 19 (TProtocolMgr Rcv_019_*).
    /// </summary>
    public enum PackageKind : byte
    {
        Game = 19,
    }
}
