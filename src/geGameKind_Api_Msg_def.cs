/// <summary>
/// NiuNiu's main number: its replies are registered at main 22 (TProtocolMgr Rcv_022_*).
/// </summary>
public enum geGameKind_Api_Msg_def : byte
{
    MsgKind = 22,
}
