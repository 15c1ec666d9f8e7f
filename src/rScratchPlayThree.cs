// 玩法三：玩家具有雙重號碼，即組成為(數字1)-(數字2)
// 資料傳輸架構  Count 一個byte(筆數) +　Info 筆數(依筆數跑回圈) 
public struct rScratchPlayThree
{
	public byte Count;
	public rScratchPlayThreeInfo[] Info;

	/// <summary>
	/// Info starts with vCount zeroed entries for the caller to fill.
	/// </summary>
	public rScratchPlayThree(byte vCount)
	{
		Count = vCount;
		Info = new rScratchPlayThreeInfo[vCount];
	}
}

/// <summary>
/// One double number, NumberA-NumberB, with its money.
/// </summary>
public struct rScratchPlayThreeInfo
{
	public ushort NumberA;
	public ushort NumberB;
	public int Money;

	public rScratchPlayThreeInfo(ushort vNumA, ushort vNumB, int vMoney)
	{
		NumberA = vNumA;
		NumberB = vNumB;
		Money = vMoney;
	}
}
