/// <summary>
/// Sub numbers of the TSGirls slot's requests under rMessageHeader.TSGS; each pairs with the reply
/// of the same sub (Rcv_023_004 quit, 005 start, 006 stop, 007 coin change, 009 keep).
/// </summary>
public enum rMessageBodyTSGS : byte
{
    Quit = 4,
    Start = 5,
    Stop = 6,
    Change = 7,
    Notcontinued = 9,
}
