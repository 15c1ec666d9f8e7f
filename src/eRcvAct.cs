/// <summary>
/// Horse race requests (sub numbers under eMahjongFish.Game_Fish, main 40); each goes out with the sub of
/// its reply: Rcv_040_008 Rcv_Quit, Rcv_040_017 DoSetCoinData, Rcv_040_019 SetLotteryRecord.
/// </summary>
public enum eRcvAct
{
    Leave = 8,
    ChangeCoin = 17,
    GetLotteryRecord = 19
}
