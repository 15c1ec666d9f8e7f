/// <summary>
/// RedDog's requests (sub numbers under eModule.eMd_GameRedDog): entering the scene goes out with the sub
/// of its reply, Rcv_031_010 (ORedDog.Rcv_RedDog case 10, DoInto).
/// </summary>
public enum eReqCommand
{
    eReq_RedDog_IntoScene = 10
}
