/// <summary>
/// How the lobby updates a jackpot number: show it at once, or let it count up.
/// </summary>
public enum rLobbyJpKind
{
    Show,
    Jump
}
