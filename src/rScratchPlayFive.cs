// 玩法五： 玩家具有區塊①號碼(可抽中現金)，及幸運牌號碼(區塊②，伺服器會告知幸運號碼數量)，
// 當玩家號碼判斷為幸運號碼，玩家具有中獎機會
// 資料傳輸架構 LuckyNumCount 一個byte(伺服器發的幸運號碼個數) + LukyNum LuckyNumCount(包含個數之字串型態) + PlayerNum 一個byte(區塊①號碼個數)+　Info PlayerNum(依PlayerNum個數做跑回圈)
public struct rScratchPlayFive
{
    // 幸運號碼資訊
	public byte LuckyNumCount;
	/// <summary>
	/// The constructor sizes this to LuckyNumCount; the entries stay zero until they are filled.
	/// </summary>
	public byte[] LuckyNum;

    // 區塊①資訊
	public byte PlayerNumCount;
	public rScratchPlayFiveInfo[] Info;

    /// <summary>
    /// Both array sizes come from the byte counts, so a count of zero gives an empty array rather
    /// than null.
    /// </summary>
    public rScratchPlayFive(byte vLuckyNumCount,byte vPlayerNumCount)
    {
		LuckyNumCount = vLuckyNumCount;
		LuckyNum = new byte[LuckyNumCount];
		PlayerNumCount = vPlayerNumCount;
        Info = new rScratchPlayFiveInfo[vPlayerNumCount];
    }
}

/// <summary>
/// One block-one entry: a player number and the money paired with it.
/// </summary>
public struct rScratchPlayFiveInfo
{
	public byte PlayerNum;
	public int Money;

    public rScratchPlayFiveInfo(byte vPlayerNum,int vMoney)
    {
		PlayerNum = vPlayerNum;
		Money = vMoney;
    }
}
