/// <summary>
/// Messages of game 112 (Fruit slot): its replies are registered at main 16 (Rcv_016_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGPR_THUNDERGODMAN : byte
{
    MDM_GAME_THUNDERGODMAN = 16,    // Const_Net.PRO_FRUIT
    SUB_C_GET_POLLTIME = 3,
}
