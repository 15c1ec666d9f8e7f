using UnityEngine;

// NiuNiu使用的參數
public static class Const_NiuNiu
{
    // NiuNiu錯誤訊息代號: one table a request, indexed by the server's code (0 success). The codes are
    // the table games' (Const_Baccarat.ErrMsg).
    public static string[] ErrMsg3 = { string.Empty, "60077", "60078", "60081", "60086", "60087", "60082", "60088", "60089", "60084" };  // 下注
    public static string[] ErrMsg4 = { string.Empty, "60077", "60078", "60081", "60086", "60087", "60082", "60088", "60089", "60084" };  // 倍率
    public static string[] ErrMsg5 = { string.Empty, "60077", "60097", "60093", "60001", "60095" };                                    // 進桌
    public static string[] ErrMsg6 = { string.Empty, "60077", "60078", "60081", "60086", "60087", "60082" };                           // 續押
    public static string[] ErrMsg7 = { string.Empty, "60077", "60078", "60081", "60086", "60087", "60082", "60088" };                  // 取消
    public static string[] ErrMsg8 = { string.Empty, "60077", "60078", "60081", "60086", "60087", "60085" };                           // 換鈔

    #region Key定義
    public static string BetContainer = "Panel_NiuNiu/InfoContainer/BetContainer";     // 下注容器 (+ language)
    public static string DoubleMsgBox = "Panel_NiuNiu/Container/DoubleMsgBox";         // 倍率視窗 (+ language)
    #endregion

    #region 輔助定義參數
    /// <summary>
    /// The panel (direction) of the local player's seat; the banker is direction 0, the five seats 1 to 5.
    /// </summary>
    public static byte FIX_PlayerDir = 3;

    /// <summary>
    /// Card id to texture name (as Const_BlackJack.POKER_BJ_Texture); index 0 is the face-down texture.
    /// </summary>
    public static string[] POKER_Texture = Const_BlackJack.POKER_BJ_Texture;

    /// <summary>
    /// A card's weight when hands of equal points are compared: rank first (K highest), then suit
    /// (spade, heart, diamond, club). Indexed by card id 1 to 52 (S 1-13, H 14-26, D 27-39, F 40-52).
    /// </summary>
    public static byte[] POKER_WEIGHT = BuildWeight();

    public static Vector2 POKER_ORISIZE = new Vector2(76, 104);     // 撲克牌原始大小
    public static Vector2 POKER_BIGSIZE = new Vector2(96, 132);     // 開牌時大小
    public static float POKER_Scale = 0.8f;                         // 別家的牌的縮放

    // 五張牌的相對位置
    public static Vector3[] POKER_FIVECARDSPOS = { new Vector3(-60, 0, 0), new Vector3(-30, 0, 0), new Vector3(0, 0, 0), new Vector3(30, 0, 0), new Vector3(60, 0, 0) };

    // 方向: 0 莊家, 1-5 閒家 (左下起順時針)
    public static Vector3[] POKER_CARDMOVEPOS = { new Vector3(0, 200, 0), new Vector3(-420, -60, 0), new Vector3(-230, -200, 0), new Vector3(0, -230, 0), new Vector3(230, -200, 0), new Vector3(420, -60, 0) };
    public static Vector3[] POKER_DEALSTARTPOS = { new Vector3(0, 320, 0), new Vector3(-420, 60, 0), new Vector3(-230, -80, 0), new Vector3(0, -110, 0), new Vector3(230, -80, 0), new Vector3(420, 60, 0) };
    public static Vector3 POKER_DEALCARDPOS = new Vector3(0, -120, 0);     // 發牌移動
    public static Vector3 POKER_BACKCARDPOS = new Vector3(0, 120, 0);      // 收牌移動
    public static Vector3[] POKER_CHIPMOVE_STARTPOS = { Vector3.zero, new Vector3(-330, -20, 0), new Vector3(-180, -120, 0), new Vector3(0, -140, 0), new Vector3(180, -120, 0), new Vector3(330, -20, 0) };
    public static Vector3[] POKER_CHIPMOVE_PLAYERPOS = { Vector3.zero, new Vector3(-420, -120, 0), new Vector3(-230, -260, 0), new Vector3(0, -290, 0), new Vector3(230, -260, 0), new Vector3(420, -120, 0) };
    public static Vector3[] POKER__CHIPMOVE_BANKPOS = { Vector3.zero, new Vector3(0, 200, 0), new Vector3(0, 200, 0), new Vector3(0, 200, 0), new Vector3(0, 200, 0), new Vector3(0, 200, 0) };

    private static byte[] BuildWeight()
    {
        byte[] vWeight = new byte[53];
        for (int i = 1; i <= 52; i++)
            vWeight[i] = (byte)(((i - 1) % 13) * 4 + 4 - (i - 1) / 13);
        return vWeight;
    }
    #endregion

    public enum ENiuStage
    {
        ENNStage_ReadyGame = 1,     // 等待遊戲開始(倒數準備)
        ENNStage_BeginWager,        // 開始下注
        ENNStage_DealCard,          // 發牌
        ENNStage_DouBleBet,         // 閒家選倍率
        ENNStage_CombSelect,        // 選牌組合
        ENNStage_OpenCard,          // 開牌
        ENNStage_WinLost,           // 結算
        ENNStage_Total,             // 總計
        ENNStage_End,               // 一局結束
    }

    /// <summary>
    /// A hand's kind as the server sends it, weakest first: no niu, niu 1 to 6, niu 7 to 9, niu niu, five
    /// small cards.
    /// </summary>
    public enum ENiuCardType
    {
        ENNCompareKind_None = 0,
        ENNCompareKind_Nothing,
        ENNCompareKind_Small,
        ENNCompareKind_Big,
        ENNCompareKind_NN,
        ENNCompareKind_Five,
    }
}
