/// <summary>
/// Main kinds of the achievement checks (TAchievementMgr.CheckReachAchievement): the shop's card
/// draw.
/// </summary>
public enum eAchievementKind
{
    ShopRaffle = 6,
}
