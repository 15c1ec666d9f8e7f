/// <summary>
/// Messages of game 119 (SanGo slot): its replies are registered at main 28 (Rcv_028_*).
/// The polling request goes out at sub 3, as TUI_Select sends it for game 120 (38, 3).
/// </summary>
public enum N_MDM_GPR_DOUBLEFORTUNE : byte
{
    MDM_GAME_DOUBLEFORTUNE = 28,    // Const_Net.PRO_SANGO
    SU_C_GET_POLLTIME = 3,
}
