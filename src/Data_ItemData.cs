/// <summary>
/// Holds rItemData records; loading and lookup come entirely from TLoader.
/// </summary>
public class Data_ItemData : TLoader<rItemData>
{
    #region ●初始相關
    public Data_ItemData() { }
    #endregion
}
