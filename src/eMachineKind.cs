/// <summary>
/// The slot machines' game numbers (as Const_Common.GAMESET and RoleMgr.GameKind hold them).
/// </summary>
public enum eMachineKind
{
    HEROSLOT = 110,
    GIBOWSLOT = 111,
    FRUITSLOT = 112,
    OCEANSLOT = 113,
    TSGIRLSLOT = 114,
}
