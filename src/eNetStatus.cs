/// <summary>
/// 網路狀態 (TNetMgr.Status). The manager starts at 1, ready to connect.
/// </summary>
public static class eNetStatus
{
    public const int ReadyConnect = 1;
    public const int WaitConnect = 2;
    public const int Login = 3;
    public const int Standby = 4;
    public const int WaitProtocol = 5;
    public const int WaitRelogin = 6;
    /// <summary>連線成功: connected and answering (the standby state)</summary>
    public const int EVENT_CONNECT_SUCESS = Standby;
}
