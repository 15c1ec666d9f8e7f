/// <summary>
/// NiuNiu's sub numbers under main 22 (eGameMain.NiuNiu); TProtocolMgr hands each reply's sub to
/// ONiuNiu.Rcv_NiuNiu. A request goes out with the sub of its reply.
/// </summary>
public enum eNiuNiuMessage : byte
{
    Send_Quit = 2,
    Send_Bet = 3,
    Send_Double = 4,
    Send_ContinueBet = 6,
    Send_ClearBet = 7,
    Send_ChangeNote = 8,

    Rcv_Quit = 2,           // 返回
    Rcv_Bet = 3,            // 下注 (Const_NiuNiu.ErrMsg3)
    Rcv_Double = 4,         // 倍率 (ErrMsg4)
    Rcv_Join = 5,           // 進桌 (ErrMsg5)
    Rcv_ContinueBet = 6,    // 續押 (ErrMsg6)
    Rcv_Cancel = 7,         // 取消 (ErrMsg7)
    Rcv_ChangeNote = 8,     // 換鈔 (ErrMsg8)
    Rcv_ReadyGame = 9,      // 開始遊戲
    Rcv_End = 10,           // 結束遊戲
    Rcv_Start = 11,         // 閒家下注
    Rcv_BetInfo = 12,       // 下注訊息
    Rcv_Deal = 13,          // 發牌
    Rcv_OpenCard = 14,      // 開牌
    Rcv_Gain = 15,          // 結算
    Rcv_ShowDouble = 16,    // 等待閒家選倍率
    Rcv_DoubleInfo = 17,    // 加倍
    Rcv_Other = 18,         // 玩家資料
    Rcv_PlayerLeave = 19,   // 玩家離開
    Rcv_Coin = 20,          // 自動刷新賭注
}
