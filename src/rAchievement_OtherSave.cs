/// <summary>
/// The achievements of one main kind: how many there are, and per sub kind their ten slots.
/// </summary>
public struct rAchievement_OtherSave
{
    public ushort TotalCount;
    public rAchievement_SubData[] SubData;
}
