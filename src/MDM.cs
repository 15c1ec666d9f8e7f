/// <summary>
/// Main numbers of the lobby messages; the table-info replies are registered at main 14
/// (Rcv_014_004), as OUIGameInfo.Send_TableInfo sends them (14, 4).
/// </summary>
public enum MDM : byte
{
    GMAE = 14,    // Const_Net.PRO_MAP
}
