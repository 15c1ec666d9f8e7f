/// <summary>
/// Constants of the San Go machine (OSanGoSlot and its bonus stages): 15 cells of 5 reels by 3
/// rows, numbered row by row (0 to 4 the top row), and 20 paylines.
/// </summary>
public static class Const_SanGo
{
    public const int _MAX_WHEEL = 15;           //格數 (rSanGoLottery.Lottery)
    public const int _MAX_LINE = 20;            //線數
    public const int _MAX_Kind = 11;            //圖案種類 0 到 10 (10 = 百搭)
    public const int _MAX_BONUS1ARROW = 5;      //Bonus1 箭數

    /// <summary>
    /// Bet unit per line for each bet multiple (1 or 2); entry 0 is unused.
    /// </summary>
    public static int[] BetMoney = new int[] { 0, 10, 20 };

    /// <summary>
    /// The five cells of each payline, read left to right.
    /// </summary>
    public static int[,] SangoWheel = new int[,]
    {
        { 0,  1,  2,  3,  4 },
        { 5,  6,  7,  8,  9 },
        { 10, 11, 12, 13, 14 },
        { 0,  6, 12,  8,  4 },
        { 10, 6,  2,  8, 14 },
        { 0,  1,  7, 13, 14 },
        { 10, 11, 7,  3,  4 },
        { 5,  1,  2,  3,  9 },
        { 5, 11, 12, 13,  9 },
        { 0,  6,  7,  8,  4 },
        { 10, 6,  7,  8, 14 },
        { 5,  1,  7,  3,  9 },
        { 5, 11,  7, 13,  9 },
        { 0,  6,  2,  8,  4 },
        { 10, 6, 12,  8, 14 },
        { 5,  6,  2,  8,  9 },
        { 5,  6, 12,  8,  9 },
        { 0,  1, 12,  3,  4 },
        { 10, 11, 2, 13, 14 },
        { 0, 11,  2, 13,  4 },
    };

    /// <summary>
    /// Error texts (string-table IDs) of a start reply, by status; the same table as the treasure
    /// slot's, whose start reply carries the same codes.
    /// </summary>
    public static string[] ErrorString = Const_Treasure.ErrorString;

    /// <summary>
    /// Prize record names by kind: the three bonus rounds, then the string-table ID of the lottery
    /// prize (the same one DoSanGoRecord shows).
    /// </summary>
    public static string[] GetSanGoPrizeName = new string[] { string.Empty, "Bonus3", "Bonus4", "Bonus5", "50351" };

    /// <summary>
    /// Sprite of the Bonus1 prize, by prize index 2 to 7.
    /// </summary>
    public static string[] BonusOnePrize = new string[]
    {
        string.Empty, string.Empty,
        "bonus1_prize_02", "bonus1_prize_03", "bonus1_prize_04", "bonus1_prize_05", "bonus1_prize_06", "bonus1_prize_07",
    };

    /// <summary>
    /// Area the Bonus3 target moves in, by direction: X, XX, Y, YY (see eTargetPosition).
    /// </summary>
    public static int[][] TargetPosition = new int[][]
    {
        new int[] { -120, -30, 40, 120 },
        new int[] { -30, 60, 0, 80 },
    };

    // Bonus1 stage shown by the debug panel: stage over, stage running.
    public static string[] DebugString = new string[] { "停止", "運行中" };
}
