/// <summary>
/// 【API第四次-前置規劃】
/// </summary>
public class Data_Level : TLoader<rLevel>
{
    #region ●初始相關
    /// <summary>
    /// Has no lookups of its own. Rows are reached through the TLoader base.
    /// </summary>
    public Data_Level() { }
    #endregion
}
