/// <summary>
/// Messages of game 115 (Flower slot): its replies are registered at main 24 (Rcv_024_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGE_PRO_HANAMI : byte
{
    MDM_GAME_HANAMI = 24,    // Const_Net.PRO_FLOWER
    SUB_C_GET_POLLTIME = 3,
}
