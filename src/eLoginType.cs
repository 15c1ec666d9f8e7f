/// <summary>
/// How the player signs in; sent to the server as the actual channel number (a byte).
/// </summary>
public enum eLoginType
{
    Guest = 0,
    COMMON,
    FACEBOOK,
    GFIRST
}
