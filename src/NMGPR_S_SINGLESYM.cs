/// <summary>
/// Messages of game 111 (Raltalio slot): its replies are registered at main 15 (Rcv_015_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum NMGPR_S_SINGLESYM : byte
{
    MDM_GAME_SINGLESYM = 15,    // Const_Net.PRO_RALTALIO
    SU_C_GET_POLLTIME = 3,
}
