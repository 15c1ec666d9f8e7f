/// <summary>
/// Holds weekly and monthly ranking clear times, two weekly long totals, two payment ints named for
/// Google and Apple, and a byte array.
/// </summary>
public struct rProperty
{
    public double WeekClearTime;            /// <summary>榜單一週清空時間</summary>
    public long Week_MaxGmoney;             
    public long Week_GmoneyIncome;
    public double MonthClearTime;           /// <summary>榜單一月清空時間 ( 先前一月 : 4月29日 -> 4/30 - 5月1日間會清空)</summary>
    public int GooglePay;
    public int ApplePay;
    public byte[] Yube;
}
