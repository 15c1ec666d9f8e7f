/// <summary>
/// A received prize kind. None to Bonus share their numbers with eResultKind (the result widgets'
/// indexes); JP is the jackpot kind that TJPMgr hands to Bingo (10).
/// </summary>
public enum ePrizeKind
{
    None = 0,
    Win = 1,
    RePlay = 2,
    End = 3,
    Bonus = 4,
    JP = 10
}
