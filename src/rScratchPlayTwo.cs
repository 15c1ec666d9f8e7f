// 玩法二：玩家擁有兩個數字區塊，兩個區塊各有與伺服器傳送代碼、金額
// 數字與現金只需依代碼來比對，若代碼為0時代表不存在，呈現數字為【-】
public struct rScratchPlayTwo
{
	public byte lotteryCount;
	public rScratchPlayTwoInfo[] info;

	/// <summary>
	/// info gets vCount entries, and each entry's money starts at zero.
	/// </summary>
	public rScratchPlayTwo(byte vCount)
	{
		lotteryCount = vCount;
		info = new rScratchPlayTwoInfo[vCount];
	}
}

/// <summary>
/// Holds only one entry's money.
/// </summary>
public struct rScratchPlayTwoInfo
{
	public int money;

	public rScratchPlayTwoInfo(int vMoney)
	{
		money = vMoney;
	}
}
