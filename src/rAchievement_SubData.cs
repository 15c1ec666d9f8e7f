/// <summary>
/// Holds one sub kind's achievements as an array of saved rows.
/// </summary>
public struct rAchievement_SubData
{
    public rAchievementData_Save[] Data;
}
