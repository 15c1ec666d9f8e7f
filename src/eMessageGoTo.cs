/// <summary>
/// Main numbers the messages go to; the Myth slot's replies are registered at main 27 (Rcv_027_*).
/// </summary>
public enum eMessageGoTo : byte
{
    Center = 27,    // Const_Net.PRO_MYTH
    /// <summary>The lobby's requests (main 14, the replies Rcv_014_*).</summary>
    Lobby = 14,
}
