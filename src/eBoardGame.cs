/// <summary>
/// Sub numbers under CG.GameMessageType.BoardGameMsg (main 20). The dice table's entry reply,
/// Rcv_020_010, runs OSicBo.DoInto (as 18/10 and 19/10 for BlackJack and Baccarat).
/// </summary>
public enum eBoardGame : byte
{
    Action_SicBo = 10,
}
