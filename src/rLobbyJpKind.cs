public class rLobbyJpKind
{
}
