/// <summary>
/// 幸運字效
/// </summary>

public class Data_LuckEffect : TLoader<rLuckEffect>
{
    #region ●初始相關
    /// <summary>
    /// Has no lookups of its own. Rows are reached through the TLoader base.
    /// </summary>
    public Data_LuckEffect() { }
    #endregion
}
