/// <summary>
/// Messages of game 110 (Hero slot): its replies are registered at main 37 (Rcv_037_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGE_PRO_SLOTMACHINE : byte
{
    MDM_GAME_SLOTMACHINE = 37,    // Const_Net.PRO_HERO
    SUB_C_GET_POLLTIME = 3,
}
