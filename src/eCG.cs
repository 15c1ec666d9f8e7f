/// <summary>
/// Message numbers of the Fruit slot: its replies are registered at main 16 (Rcv_016_*), the
/// table-entry reply at sub 10 (Rcv_016_010, DoInto).
/// </summary>
public static class eCG
{
    public enum GAME_MAINTYPE : byte
    {
        SLOT_ID = 16,    // Const_Net.PRO_FRUIT
    }

    public enum GAME_SUBTYPE : byte
    {
        SLOT_JOINROOM = 10,
    }
}
