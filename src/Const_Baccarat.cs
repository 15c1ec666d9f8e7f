/*
 * Gathers the static tables and enums the baccarat table reads: error code strings, bet area
 * names, card point, texture and animation offset tables addressed by card id, and coordinates for
 * chips and cards. The chip start table has six rows: row 0 is a single zero vector, and rows 1–5
 * hold eight vectors each, the first of them zero. Rows 1–5 line up with the BCTBetArea values.
 * Each card recover position sits 360 units left of its deal position, for example -55 to -415 and
 * 375 to 15. All tables are non-readonly static fields, so a write at runtime changes them for
 * every reader.
 */
using UnityEngine;

// Baccarat使用的參數
public static class Const_Baccarat
{
    /// <summary>
    /// Hierarchy path of the bet container, with the same Panel/Container/BetContainer shape as
    /// Const_BlackJack.BetContainer.
    /// </summary>
    public static string BetContaine = "Panel_Baccarat/BCTContainer/BetContainer";     // 下注容器

    // Baccarat錯誤訊息代號
    public static string[] ErrMsg = new string[]
    {
        string.Empty,
        "60077",
        "60078",
        "60081",
        "60086",
        "60087",
        "60082",
        "60088",
        "60089",
        "60084",
        "60090",
        "60085",
        "60091",
        "60092",
    };

    // 下注區域名稱
    public static string[] POKER_BCT_BETAREANAME = new string[]
    {
        string.Empty,
        "TieArea",
        "BankerArea",
        "PlayerArea",
        "BankerPairArea",
        "PlayerPairArea"
    };

    // 撲克牌計算點數表
    public static byte[] POKER_BCT_POINT = new byte[]
    {
        0,1,2,3,4,5,6,7,8,9,10,10,10,10,
        1,2,3,4,5,6,7,8,9,10,10,10,10,
        1,2,3,4,5,6,7,8,9,10,10,10,10,
        1,2,3,4,5,6,7,8,9,10,10,10,10
    };

    /// <summary>
    /// Card id n picks texture name n, so ids 1–13 give S_01–S_13, 14–26 give H_, 27–39 give D_ and
    /// 40–52 give F_. For example, id 14 gives "H_01", and POKER_BCT_POINT[14] gives 1 for the same
    /// card. Slot 0 holds "card_face", where the point table holds 0. Both tables repeat the
    /// blackjack point and texture tables entry for entry, but as separate arrays, so editing one
    /// game's table leaves the other unchanged.
    /// </summary>
    public static string[] POKER_BCT_Texture = new string[]
    {
        "card_face",
        "S_01","S_02","S_03","S_04","S_05","S_06","S_07","S_08","S_09","S_10","S_11","S_12","S_13",
        "H_01","H_02","H_03","H_04","H_05","H_06","H_07","H_08","H_09","H_10","H_11","H_12","H_13",
        "D_01","D_02","D_03","D_04","D_05","D_06","D_07","D_08","D_09","D_10","D_11","D_12","D_13",
        "F_01","F_02","F_03","F_04","F_05","F_06","F_07","F_08","F_09","F_10","F_11","F_12","F_13"
    };

    // 撲克牌動畫貼圖偏移
    public static Vector2[] POKER_BCT_Animation_Offset = new Vector2[]
    {
        new Vector2(0f, 0f),
        new Vector2(-0.55f, 0f), new Vector2(-0.44f, 0f), new Vector2(-0.33f, 0f), new Vector2(-0.22f, 0f), new Vector2(-0.11f, 0f),
        new Vector2(0f, 0f), new Vector2(0.11f, 0f), new Vector2(0.22f, 0f), new Vector2(0.33f, 0f),
        new Vector2(-0.55f, -0.165f), new Vector2(-0.44f, -0.165f), new Vector2(-0.33f, -0.165f), new Vector2(-0.22f, -0.165f), new Vector2(-0.11f, -0.165f),
        new Vector2(0f, -0.165f), new Vector2(0.11f, -0.165f), new Vector2(0.22f, -0.165f), new Vector2(0.33f, -0.165f),
        new Vector2(-0.55f, -0.329f), new Vector2(-0.44f, -0.329f), new Vector2(-0.33f, -0.329f), new Vector2(-0.22f, -0.329f), new Vector2(-0.11f, -0.329f),
        new Vector2(0f, -0.329f), new Vector2(0.11f, -0.329f), new Vector2(0.22f, -0.329f),
        new Vector2(-0.22f, -0.656f), new Vector2(-0.11f, -0.656f), new Vector2(0f, -0.656f), new Vector2(0.11f, -0.656f), new Vector2(0.22f, -0.656f), new Vector2(0.33f, -0.656f),
        new Vector2(-0.55f, -0.819f), new Vector2(-0.44f, -0.819f), new Vector2(-0.33f, -0.819f), new Vector2(-0.22f, -0.819f), new Vector2(-0.11f, -0.819f),
        new Vector2(0f, -0.819f), new Vector2(0.11f, -0.819f),
        new Vector2(0.33f, -0.329f),
        new Vector2(-0.55f, -0.493f), new Vector2(-0.44f, -0.493f), new Vector2(-0.33f, -0.493f), new Vector2(-0.22f, -0.493f), new Vector2(-0.11f, -0.493f),
        new Vector2(0f, -0.493f), new Vector2(0.11f, -0.493f), new Vector2(0.22f, -0.493f), new Vector2(0.33f, -0.493f),
        new Vector2(-0.55f, -0.656f), new Vector2(-0.44f, -0.656f), new Vector2(-0.33f, -0.656f)
    };

    // 各下注區的籌碼起點座標
    public static Vector3[][] POKER_BJ_CHIPMOVE_STARTPOS = new Vector3[][]
    {
        new Vector3[] { new Vector3(0, 0, 0) },
        new Vector3[] { new Vector3(0, 0, 0), new Vector3(40, 85, 0), new Vector3(80, 85, 0), new Vector3(60, 55, 0),
                        new Vector3(0, 25, 0), new Vector3(-60, 55, 0), new Vector3(-80, 85, 0), new Vector3(-40, 85, 0) },
        new Vector3[] { new Vector3(0, 0, 0), new Vector3(270, -40, 0), new Vector3(310, -40, 0), new Vector3(290, -70, 0),
                        new Vector3(230, -100, 0), new Vector3(170, -70, 0), new Vector3(150, -40, 0), new Vector3(190, -40, 0) },
        new Vector3[] { new Vector3(0, 0, 0), new Vector3(-190, -40, 0), new Vector3(-150, -40, 0), new Vector3(-170, -70, 0),
                        new Vector3(-230, -100, 0), new Vector3(-290, -70, 0), new Vector3(-310, -40, 0), new Vector3(-270, -40, 0) },
        new Vector3[] { new Vector3(0, 0, 0), new Vector3(85, -40, 0), new Vector3(90, -70, 0), new Vector3(100, -100, 0),
                        new Vector3(60, -125, 0), new Vector3(20, -100, 0), new Vector3(30, -70, 0), new Vector3(35, -40, 0) },
        new Vector3[] { new Vector3(0, 0, 0), new Vector3(-35, -40, 0), new Vector3(-30, -70, 0), new Vector3(-20, -100, 0),
                        new Vector3(-60, -125, 0), new Vector3(-100, -100, 0), new Vector3(-90, -70, 0), new Vector3(-85, -40, 0) }
    };

    // 籌碼移動目標座標
    public static Vector3[] POKER_BJ_CHIPMOVE_MOVEPOS = new Vector3[]
    {
        new Vector3(0, 250, 0), new Vector3(310, 205, 0), new Vector3(400, 30, 0), new Vector3(400, -150, 0),
        new Vector3(0, -250, 0), new Vector3(-400, -150, 0), new Vector3(-400, 30, 0), new Vector3(-310, 205, 0)
    };

    /// <summary>
    /// 發牌目標參考位置
    /// </summary>
    public static Vector3[] POKER_BCT_DEALSTARTPOS = new Vector3[] { new Vector3(-55, 110, 0), new Vector3(375, 110, 0) };

    /// <summary>
    /// 撤牌目標參考位置
    /// </summary>
    public static Vector3[] POKER_BCT_CARDRECOVERPOS = new Vector3[] { new Vector3(-415, 110, 0), new Vector3(15, 110, 0) };

    // 下注區域
    public enum BCTBetArea
    {
        /// <summary>
        /// Values start at 1 and match the indices of POKER_BCT_BETAREANAME, so
        /// (int)AreaKind_BetMoneyBanker = 2 selects "BankerArea". Slot 0 of that table has no area.
        /// </summary>
        AreaKind_BetMoneyDraw = 1,                                      // 和
        AreaKind_BetMoneyBanker = 2,                                    // 莊
        AreaKind_BetMoneyPlayer = 3,                                    // 閒
        AreaKind_BetMoneyBankerPair = 4,                                // 莊對
        AreaKind_BetMoneyPlayerPair = 5,                                // 閒對
    }

    // 牌桌遊戲狀態判定區 Baccarat
    public enum BCTStage
    {
        /// <summary>
        /// Every member has an explicit value, so adding or reordering members never shifts the
        /// numbers of the others. Anything that stores or exchanges these stages as integers relies
        /// on the numbers staying fixed.
        /// </summary>
        BCTActKind_None = 0,
        BCTActKind_ReadyGame = 1,
        BCTActKind_Shuffle = 2,
        BCTActKind_BeginWager = 3,
        BCTActKind_DealAll = 4,
        BCTActKind_Open = 5,
        BCTActKind_Player_MeCard = 6,
        BCTActKind_Banker_MeCard = 7,
        BCTActKind_Player_Hit = 8,
        BCTActKind_Banker_Hit = 9,
        BCTActKind_EndGame = 10,
        BCTActKind_ClearBet = 11,
        BCTActKind_BetTop = 12,
        BCTActKind_Continue = 13,
        BCTActKind_ExchangeCoin = 14,
    }

    // 路單結果
    public enum BCTTrend
    {
        /// <summary>
        /// Numbered 0–12 with explicit values. TRKind_None is the 0 value, which is also what an
        /// unset BCTTrend field holds.
        /// </summary>
        TRKind_None = 0,
        TRKind_DrawGame = 1,
        TRKind_DrawGameBD = 2,
        TRKind_DrawGamePD = 3,
        TRKind_DrawGameBPD = 4,
        TRKind_BankerWin = 5,
        TRKind_PlayerWin = 6,
        TRKind_BankerDouble = 7,
        TRKind_BankerPDouble = 8,
        TRKind_BankerBPDouble = 9,
        TRKind_PlayerDouble = 10,
        TRKind_PlayerBDouble = 11,
        TRKind_PlayerBPDouble = 12,
    }
}
