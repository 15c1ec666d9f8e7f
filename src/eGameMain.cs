/// <summary>
/// Main numbers of the card games' messages. NiuNiu's replies are registered at main 22 (TProtocolMgr Rcv_022_*).
/// </summary>
public enum eGameMain : byte
{
    NiuNiu = 22,
    /// <summary>Sub number: the lobby asks for its game list (answered by Rcv_014_002).</summary>
    GetMap = 2,
}
