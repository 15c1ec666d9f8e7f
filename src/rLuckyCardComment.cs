/// <summary>
/// One row of the scratch card comment table; the strings are string-table keys, Price is shown as it is.
/// </summary>
public struct rLuckyCardComment
{
    public byte CardIndex;
    public string CardName;
    public string CardCount;
    public string Name;
    public string Price;
    public string LotteryCount;
}
