/// <summary>
/// The protocol's main numbers of the games (the client handles mahjong's as Rcv_034_*).
/// </summary>
public enum eGameType
{
    Mahjong = 34
}
