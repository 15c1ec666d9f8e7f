/// <summary>
/// The sport game's requests: its main is Const_Net.PRO_SPORTGAME (replies Rcv_039_*); a bet goes out
/// with the sub of its reply, Rcv_039_005.
/// </summary>
public enum ENe
{
    RoomProID = Const_Net.PRO_SPORTGAME,
    Bet = 5
}
