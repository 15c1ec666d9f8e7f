/// <summary>
/// Holds rEffortPic records; loading and lookup come entirely from TLoader.
/// </summary>
public class Data_EffortPic : TLoader<rEffortPic>
{
    #region ●初始相關
    public Data_EffortPic() { }
    #endregion
}
