/// <summary>
/// Sub numbers of the player data requests (eMessageKind.GRP_PLAYER_DATA).
/// </summary>
public enum GamePlayerData
{
    REV_BANKRUPTCY = 14,
    REV_VIEW_POINT = 15,
}
