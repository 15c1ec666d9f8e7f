namespace SNet
{
    /// <summary>
    /// Main numbers of the server events. The SanGo slot's messages go under main 28
    /// (TProtocolMgr registers Rcv_028_*).
    /// </summary>
    public enum EEventKind : byte
    {
        MiniGame = 28,
    }

    /// <summary>
    /// Sub numbers of the mini game events; entering the scene is answered by Rcv_028_010.
    /// </summary>
    public enum EMiniGameEvent : byte
    {
        C2S_IntoScene = 10,
    }
}
