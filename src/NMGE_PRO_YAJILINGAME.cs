/// <summary>
/// Messages of game 114 (TSGirls slot): its replies are registered at main 23 (Rcv_023_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGE_PRO_YAJILINGAME : byte
{
    MDM_GAME_YAJILINGAME = 23,    // Const_Net.PRO_TSGirls
    SUB_C_GET_POLLTIME = 3,
}
