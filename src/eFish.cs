/// <summary>
/// Horse race requests (sub numbers under eMahjongFish.Game_Fish); the server answers each under the
/// same number (Rcv_040_004 bet result, 013 clear bet, 014 continue bet).
/// </summary>
public enum eFish
{
    Fish_Horse_SinglePutBet = 4,
    Fish_Horse_CancelBet = 13,
    Fish_Horse_ContinuePutBet = 14
}
