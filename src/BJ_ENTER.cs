/// <summary>
/// Entry of a table game (sub 18 of its main number, as OUIGameInfo sends it).
/// </summary>
public enum BJ_ENTER : byte
{
    ENTER_ROOM = 18,
}
