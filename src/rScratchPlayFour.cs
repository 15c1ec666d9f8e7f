// 玩法四：玩家具有數個數字，需擁有指定的數個數字才視為中獎
// 資料傳輸架構 LotteryMoney 玩家獲得的現金(會為固定值) +　NeedCount 一個byte(至少需擁有數字幾個才為中獎) + NumCount 一個byte(數字數)
// 玩家資料 Info NumCount(依NumCount筆數來顯示玩家數字)
public struct rScratchPlayFour
{
	public int LotteryMoney;
	public byte NeedCount;
	public byte NumCount;
    public ushort[] Info;

    /// <summary>
    /// Info holds NumCount numbers; a win needs at least NeedCount of them to match.
    /// </summary>
    public rScratchPlayFour(int vLotteryMoney,byte vNeedCount,byte vNumCount)
    {
		LotteryMoney = vLotteryMoney;
		NeedCount = vNeedCount;
		NumCount = vNumCount;
        // Sized from NumCount after it is assigned, so both always agree at construction.
        Info = new ushort[NumCount];
    }
}
