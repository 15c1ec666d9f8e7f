/// <summary>
/// Holds a player's bets as two 29-entry arrays, BetKind and Money, plus total and win sums.
/// </summary>
public class rPlayerBetData
{
    public byte[] BetKind;
    public int[] Money;
    public int TotalMoney;
    public int WinMoney;
    public rPlayerBetData()
    {
        BetKind = new byte[29];
        Money = new int[29];
    }
}
