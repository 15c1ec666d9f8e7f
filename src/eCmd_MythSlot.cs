/// <summary>
/// Subs of the Myth slot's replies (main 27) that TUI_MythSlot.Rcv_MythSlot names; each pairs with
/// the request of the same sub that OMythSlot sends (2 quit, 4 coin change, 7 start, 8 stop).
/// </summary>
public enum eCmd_MythSlot : byte
{
    LeaveScene = 2,
    ChangeCoin = 4,
    ActiveInfo = 6,
    Startup = 7,
    Stopdown = 8,
}
