/// <summary>
/// The San Go next mode from the server; 0 is no bonus.
/// </summary>
public enum eNext_Mode : byte
{
    NONE = 0,
}
