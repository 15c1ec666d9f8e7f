/// <summary>
/// Messages of game 118 (South slot, Const_Game.GAME_SOUTH): its replies are registered at main 32 (Rcv_032_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGPR_PRO_JOKER : byte
{
    MDM_GAME_JOKER = 32,    // Const_Net.PRO_SOUTH
    SUB_C_GET_POLLTIME = 3,
}
