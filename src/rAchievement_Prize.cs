/// <summary>
/// One prize of an achievement: the item it gives and how many.
/// </summary>
public struct rAchievement_Prize
{
    public ushort ItemID;
    public ushort ItemNum;
}
