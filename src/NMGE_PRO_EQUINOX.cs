/// <summary>
/// Messages of game 117 (Myth slot): its replies are registered at main 27 (Rcv_027_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGE_PRO_EQUINOX : byte
{
    MDM_GAME_EQUINOX = 27,    // Const_Net.PRO_MYTH
    SUB_C_GET_POLLTIME = 3,
}
