/// <summary>
/// Messages of the Myth slot (game 117): its replies are registered at main 27; the table-info
/// request pairs with the reply Rcv_027_005 (table info), as Rcv_027_009 also sends it (27, 5).
/// </summary>
public enum NMGPR_GAME_MYTH : byte
{
    MDM_GAME_MYTH = 27,    // Const_Net.PRO_MYTH
    SUB_C_GET_ICON_POLL = 5,
}
