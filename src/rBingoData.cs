/// <summary>
/// One row of the bingo card table: a card's 25 numbers, column by column (Num1 to Num5 the first column).
/// </summary>
public struct rBingoData
{
    public int ID;
    public int Num1, Num2, Num3, Num4, Num5, Num6, Num7, Num8, Num9, Num10, Num11, Num12, Num13;
    public int Num14, Num15, Num16, Num17, Num18, Num19, Num20, Num21, Num22, Num23, Num24, Num25;
}
