/// <summary>
/// The hero machine's main number: its replies are registered at main 37 (TProtocolMgr Rcv_037_*).
/// </summary>
public enum eSlot : byte
{
    MsgKind = 37,
}
