/// <summary>
/// Sub numbers under eProtocolMain.TableSystem (40): entering a horse race table goes out with the sub of
/// its reply, Rcv_040_001 (Rcv_IntoTableInfo), as OUITableGameInfo sends (40, 1).
/// </summary>
public enum eProtocolSub_TableSystem
{
    FourBingoInReq = 1
}
