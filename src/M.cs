/// <summary>
/// Sub numbers of the messages, by group; the table-info request pairs with the reply
/// Rcv_014_004 (TProtocolMgr.Rcv_TableInfo).
/// </summary>
public static class M
{
    public enum Common : byte
    {
        GAME_TABLE_INFO = 4,
    }
}
