/// <summary>
/// The hero machine's "into scene" sub number, answered by Rcv_037_010 (DoInto).
/// </summary>
public enum SlotApi_IntoScene : byte
{
    MsgKind = 10,
}
