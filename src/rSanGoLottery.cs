//產生號碼的結構
public struct rSanGoLottery
{
	//前五碼
	public int Rate;
	//中獎球號
	public byte[] Lottery;

	/// <summary>
	/// aBool is never read. This constructor sets Rate to zero and gives Lottery fifteen zeroed
	/// entries.
	/// </summary>
	public rSanGoLottery(bool aBool)
	{
		Rate = 0;
		Lottery = new byte[15];
	}
}
