namespace CG
{
    /// <summary>
    /// Main numbers of the game messages. The dice table's requests and replies go under main 20
    /// (TProtocolMgr registers Rcv_020_*).
    /// </summary>
    public enum GameMessageType : byte
    {
        BoardGameMsg = 20,
    }
}
