/// <summary>
/// Sub numbers of the lobby-side requests. CG_SelectTable goes to the mahjong main (34); its reply
/// is Rcv_034_001 (the join result that TUI_MahjongSelect's table list waits for).
/// </summary>
public enum eNetCommand : byte
{
    CG_SelectTable = 1,
    /// <summary>A slot's entry request; under the MowCow main (42) it pairs with the reply Rcv_042_010 (DoInto).</summary>
    CG_SlotIntoScene = 10,
}
