namespace LanmeLor.Network
{
    /// <summary>
    /// Baccarat's requests under PackageKind.Game; each has the sub of the reply that TProtocolMgr
    /// registers for it (Rcv_019_sub).
    /// </summary>
    public enum ActionCode : byte
    {
        GM_BCT_Bet = 4,         // Rcv_BetResult
        GM_BCT_Quit = 8,        // Rcv_Quit
        GM_BCT_ProceedD = 11,   // Rcv_OpenCard
        GM_BCT_ClrBET = 13,     // Rcv_ClearBet_Mine
        GM_BCT_ContBet = 14,    // Rcv_ContinueBet_Mine
        GM_BCT_Capit = 17,      // Rcv_ChangeCoin
    }
}
