/// <summary>
/// Main numbers of the game messages; the South slot's replies are registered at main 32
/// (Rcv_032_*).
/// </summary>
public enum eMsgKind : byte
{
    GAME = 32,    // Const_Net.PRO_SOUTH
}
