/// <summary>
/// Lobby requests under rProtocol.LOBBY (main 14), as OUIGameInfo and OUITableInfo send them.
/// </summary>
public enum LOBBY : byte
{
    TABLE_INFO = 4,             // Rcv_014_004 Rcv_TableInfo
    INTO_TABLE = 5,             // Rcv_014_005 EnterSlot
    GUEST_LOBBY_GOPLAY = 6,     // Rcv_014_006 EnterSlot
    EXPERIENCE_INTO_TABLE = 19, // Rcv_014_019 Rcv_TableInfo (experience)
}
