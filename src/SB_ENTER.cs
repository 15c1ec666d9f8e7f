/// <summary>
/// Entry of game kind 13 (sub 21 of its main number, as OUIGameInfo sends it; Rcv_022_021).
/// </summary>
public enum SB_ENTER : byte
{
    OBSERVE = 21,
}
