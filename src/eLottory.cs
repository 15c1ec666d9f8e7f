/// <summary>
/// The Bonus2 lottery value from the server, 1-based; 0 is none.
/// </summary>
public enum eLottory : byte
{
    NONE = 0,
}
