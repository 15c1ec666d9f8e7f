/// <summary>
/// Messages of game 113 (Ocean slot): its replies are registered at main 21 (Rcv_021_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGSLOT_OCEANMANIA : byte
{
    MDM_GAME_OCEANMANIA = 21,    // Const_Net.PRO_OCEAN
    SUB_C_GET_POLLTIME = 3,
}
