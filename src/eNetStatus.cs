/// <summary>
/// 網路狀態 (TNetMgr.Status), valued as Const_Net's NET_* codes: the slots take 1 (NET_NORMAL) as
/// connected and answering, and TNetMgr starts at 1.
/// </summary>
public static class eNetStatus
{
    public const int ReadyConnect = 0;   // NET_NONE
    public const int Standby = 1;        // NET_NORMAL
    public const int Login = 2;          // NET_RUNLOGIN
    public const int WaitConnect = 3;    // NET_CONNECTING
    public const int WaitProtocol = 4;   // NET_WAITRCV
    public const int WaitRelogin = 5;    // NET_TIMEOUT
    /// <summary>連線成功: connected and answering (the standby state)</summary>
    public const int EVENT_CONNECT_SUCESS = Standby;
}
