/// <summary>
/// TLittleGameMgr.Status as the server sends it (the small games compare it with 0, 2 and 3).
/// </summary>
public enum eLittleGameStatus : byte
{
    None = 0,
    Repeat = 2,         // 繼續進行中
    WaitGetScore = 3,   // 等待領分
}
