/// <summary>
/// Sub numbers under main 41: the requests go out with the sub of their reply
/// (Rcv_041_002 LittleGameMgr.Rcv_Quit, Rcv_041_006 Rcv_DoChangeCoin).
/// </summary>
public enum eTableCommand : byte
{
    QuitGame = 2,
    ChangeCoin = 6,
}
