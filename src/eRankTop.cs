/// <summary>
/// The rank screen's podium: ranks 1 to 3 (OUIRankDataList fills three places).
/// </summary>
public enum eRankTop
{
    Max = 3,
}
