/// <summary>
/// Entry of game kind 117 under rProtocol.LONGHU4 (main 27), as OUIGameInfo sends it.
/// </summary>
public enum LONG4 : byte
{
    ENTER_ROOM = 9,
    ENTER_CHECK = 10,
}
