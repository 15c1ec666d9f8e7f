/// <summary>
/// Prize kinds of the Treasure slot's prize message (Rcv_026_013); 13 is its jackpot (彩金), as in
/// OTreasureSlot.CheckBarStopPic.
/// </summary>
public enum KindPrize : byte
{
    Lottory = 13,
}
