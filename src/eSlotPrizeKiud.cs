/// <summary>
/// A slot record's prize kind as the server sends it (a byte; 0 is no record).
/// </summary>
public enum eSlotPrizeKiud
{
    G = 1,
    R = 2
}
