/// <summary>
/// Kinds handed to TAchievementMgr.CheckReachAchievement when a table game ends; the same pair as
/// OBlackJack sends at its game end (5, then 1).
/// </summary>
public enum eAchievementType : byte
{
    Achi_Game_Bet = 1,
    Achi_Game_Play = 5,
}
