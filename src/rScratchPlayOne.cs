// 玩法一：玩家具有兩個區塊，可以獲得數字與現金，若玩家數字區塊能取得指定數字的幸運號碼，則會中獎
// 資料傳輸架構 OtherNum 一個byte(此局相應數字) + NumCount 一個byte(玩家擁有之數字) + Info 擁有的數字個數(依個數做跑回圈，因區塊1與2所需顯示數量相同，可用相同Info數量來判斷)
public struct rScratchPlayOne
{
	public byte OtherNum;
	public byte NumCount;
    public rScratchPlayOneInfo[] Info;

    /// <summary>
    /// Info gets one default entry per owned number; a zero count gives an empty array.
    /// </summary>
    public rScratchPlayOne(byte vOtherNum,byte vNumCount)
    {
        OtherNum = vOtherNum;
        NumCount = vNumCount;
        Info = new rScratchPlayOneInfo[vNumCount];
    }
}

/// <summary>
/// Pairs one owned number with the money shown beside it.
/// </summary>
public struct rScratchPlayOneInfo
{
	public byte myNum;
	public int lotteryMoney;

    public rScratchPlayOneInfo(byte vNum,int vMoney)
    {
		myNum = vNum;
		lotteryMoney = vMoney;
    }
}
