/// <summary>
/// Holds rLuckyCardPrize records; loading and lookup come entirely from TLoader.
/// </summary>
public class Data_LuckyCardPrize : TLoader<rLuckyCardPrize>
{
    #region ●初始相關
    public Data_LuckyCardPrize() { }
    #endregion
}
