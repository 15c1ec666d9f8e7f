/// <summary>
/// Main number of the small games' messages (TProtocolMgr registers Rcv_041_*).
/// </summary>
public enum eProtocol_Basketball : byte
{
    Message = 41,
}
