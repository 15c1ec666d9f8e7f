/// <summary>
/// Entry check sent to a table game's main number (sub 1, as OUIGameInfo sends it).
/// </summary>
public enum CL_ENTER : byte
{
    ENTERGAME_CHECK = 1,
}
