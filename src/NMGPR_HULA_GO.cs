/// <summary>
/// Messages of game 121 (Hula slot): its replies are registered at main 35 (Rcv_035_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGPR_HULA_GO : byte
{
    MDM_GAME_HULA_GO = 35,    // Const_Net.PRO_HULA
    SUB_C_GET_POLLTIME = 3,
}
