/// <summary>
/// Main numbers of message groups: the player data requests go under 252, as the "show me the
/// money" request (252, 13) does.
/// </summary>
public enum eMessageKind
{
    GRP_PLAYER_DATA = 252,
}
