/// <summary>
/// Holds rLuckyCardComment records; loading and lookup come entirely from TLoader.
/// </summary>
public class Data_LuckyCardComment : TLoader<rLuckyCardComment>
{
    #region ●初始相關
    public Data_LuckyCardComment() { }
    #endregion
}
