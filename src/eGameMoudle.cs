/// <summary>
/// Main numbers of the game messages; the Joker slot's replies are registered at main 38
/// (Rcv_038_*).
/// </summary>
public enum eGameMoudle : byte
{
    IntoScene = 38,    // Const_Net.PRO_JOKER
    /// <summary>The lobby's requests (replies Rcv_014_*).</summary>
    GameMain = 14,
}
