/// <summary>
/// A player's action as the server reports it, numbered as the action codes the client sends (1 eat,
/// 2 pung, 3 kong, 4 ready, 5 win, 6 throw), then drawing a tile and changing a flower.
/// </summary>
public enum eMahjongActKind
{
    Eat = 1, Bump, Bar, Listen, Hu, Drop, GetTile, ChangeFlower
}
