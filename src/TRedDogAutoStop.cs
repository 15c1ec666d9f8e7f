/// <summary>
/// Adds auto-play flags for opening, doubling and the first bet, all starting false, plus two int
/// counters starting at zero, to TBaseSlotAutoStop.
/// </summary>
public class TRedDogAutoStop : TBaseSlotAutoStop
{
	/// <summary>
	/// 自動加倍相關參數
	/// </summary>
    public bool bAutoOpen = false;
    public int mAutoDouble;
    public bool bAutoDouble = false;
    public bool bCanDouble = false;

    /// <summary>
    /// 自動次數
    /// </summary>
    public int mAutoCount;
    public bool bFirstBet = false;

	public TRedDogAutoStop()
	{
	}
}
