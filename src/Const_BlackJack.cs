/*
 * Holds the blackjack table's static data: error code strings looked up by index, UI hierarchy
 * paths, title-word names, card point and texture tables addressed by card id, and per-seat
 * coordinates for dealing, recovering cards and moving chips. The six-entry position tables are
 * seat-indexed, with 0 the banker and 5 the local player. Each recover position is its deal
 * position moved 280 units left, for example 120 to -160 and 500 to 220. The code "60093" sits at
 * two indices of ErrMsg, so a code does not map back to a single index.
 */
using UnityEngine;

// BlackJack使用的參數
public static class Const_BlackJack
{
    // BlackJack錯誤訊息代號
    public static string[] ErrMsg = new string[] 
    {
        string.Empty,               // 正常
        "60108",                    // 下注金額不足，無法參加這一局!!
        "60078",                    // 請在下注時段才可以下注!!
        "60109",                    // 該下注區域無法下注!!
        "60079",                    // 下注金額最少需$1!!
        "60103",                    // 無法再分牌!!
        "60093",                    // 沒有足夠的點數!!
        "60110",                    // 需要搭配加倍才可分牌
        "60111",                    // 老虎機的金額不足
        "60112",                    // 只能在開局遊戲中操作
        "60086",                    // 撲克牌張數異常
        "60093",                    // 沒有足夠的點數!!
        "60085",                    // 禁止切換房間!!
        "60091",                    // 沒有下注
        "60099",                    // 請保留部分可下注的區域
    };


    #region Key定義

    /// <summary>
    /// Three sibling nodes under the same BJContainer parent, written as slash-separated hierarchy
    /// paths.
    /// </summary>
    public static string InsuranceMsgBox  = "Panel_BlackJack/BJContainer/InsuranceMsgBox";
    public static string BetContainer     = "Panel_BlackJack/BJContainer/BetContainer";        // 下注容器
    public static string CommandContainer = "Panel_BlackJack/BJContainer/CommandContainer";    // 操作容器

    // 階段標題字的圖名 (+ language), as ONiuNiu's "Start"/"Wager" and the table's "WaitStart"
    public static string SHOWWORD_START   = "Start";      // 準備開始
    public static string SHOWWORD_WAGER   = "Wager";      // 開始下注
    public static string SHOWWORD_HITCARD = "HitCard";    // 要牌
    public static string SHOWWORD_COMPARE = "Compare";    // 比牌

    #endregion

    #region 輔助定義參數

    // 棋牌類牌桌和撲克牌所相關的參數
    // BlackJack
    public static byte[] POKER_BJ_POINT = new byte[]    // 撲克牌計算點數表
    {                                                   // (10 以上都視同10計算)
        0,1,2,3,4,5,6,7,8,9,10,10,10,10,               // Spade       1-13
        1,2,3,4,5,6,7,8,9,10,10,10,10,                 // Heart       14-26
        1,2,3,4,5,6,7,8,9,10,10,10,10,                 // Diamonds    27-39
        1,2,3,4,5,6,7,8,9,10,10,10,10                  // Flower      40-52
    };

    /// <summary>
    /// Indexed by the same card id as POKER_BJ_POINT. Id 27 gives "D_01" and a point of 1; id 13
    /// gives "S_13" and a point of 10. Slot 0 holds "card_face", where the point table holds 0.
    /// </summary>
    public static string[] POKER_BJ_Texture = new string[]
    {
        "card_face",
        "S_01","S_02","S_03","S_04","S_05","S_06","S_07","S_08","S_09","S_10","S_11","S_12","S_13",
        "H_01","H_02","H_03","H_04","H_05","H_06","H_07","H_08","H_09","H_10","H_11","H_12","H_13",
        "D_01","D_02","D_03","D_04","D_05","D_06","D_07","D_08","D_09","D_10","D_11","D_12","D_13",
        "F_01","F_02","F_03","F_04","F_05","F_06","F_07","F_08","F_09","F_10","F_11","F_12","F_13"
    };
    /// <summary>
    /// 發牌目標參考位置
    /// </summary>
    public static Vector3[] POKER_BJ_DEALSTARTPOS = new Vector3[6] 
    {  
        new Vector3( 120f,  15, 0),   //banker
        new Vector3(-260, 150, 0),   //player1
        new Vector3( -80, 240, 0),   //player2
        new Vector3( 120, 310, 0),   //player3
        new Vector3( 320, 240, 0),   //player4
        new Vector3( 500, 150, 0),   //self
    };

    /// <summary>
    /// 撤牌目標參考位置
    /// </summary>
    public static Vector3[] POKER_BJ_CARDRECOVERPOS = new Vector3[6] 
    { 
        new Vector3(-160,  15, 0), 
        new Vector3(-540, 150, 0),
        new Vector3(-360, 240, 0),
        new Vector3(-160, 310, 0),
        new Vector3(  40, 240, 0),
        new Vector3( 220, 150, 0)
    };
    /// <summary>
    /// 發牌時牌點在手牌中位置參考位置
    /// </summary>
    public static Vector3[] POKER_BJ_CARDMOVEPOS = new Vector3[5] { new Vector3(-30, 0, 0), new Vector3(0, 0, 0), new Vector3(30, 0, 0), new Vector3(-15, -30, 0), new Vector3(15, -30, 0) };

    /// <summary>
    /// 分牌時牌點在手牌中位置參考位置
    /// </summary>
    public static Vector3[] POKER_BJ_CARDMOVEPOS_SPLIT = new Vector3[5] { new Vector3(-20, 0, 0), new Vector3(0, 0, 0), new Vector3(20, 0, 0), new Vector3(-10, -25, 0), new Vector3(10, -25, 0) };

    /// <summary>
    /// Lines up with BJCardType values: entries 2, 3 and 4 name BJCardType_BlackJack, _777 and
    /// _FiveLevel. None, TwoValue and Burst (0, 1 and 5) map to empty strings. Entries 6 and 7 have
    /// no BJCardType member.
    /// </summary>
    public static string[] POKER_BJ_CARDTYPENAME = new string[]     // 撲克牌牌型名稱表
    {
        string.Empty,
        string.Empty,
        "BlackJack",
        "777",
        "Level5",
        string.Empty,
        string.Empty,
        string.Empty
    };

    // 籌碼移動起點座標
    public static Vector3[] POKER_BJ_CHIPMOVE_STARTPOS = new Vector3[6] { new Vector3(0, 0, 0),new Vector3(-65,  65,0),        // 籌碼下注天使點方新
                                                     new Vector3(  5,  50, 0), new Vector3(  0,  75, 0),        // 籌碼下注會有一點亂度
                                                     new Vector3( -5,  50, 0), new Vector3( 65,  65, 0) };      // 籌碼下注會有一點亂度

    // 西側贏可以用右移也可以用左移 東側贏得下注區只能使用左移不能右移
    public static Vector3[] POKER_BJ_CHIPMOVE_BANKPOS = new Vector3[6] {  new Vector3(   0,    0, 0), new Vector3(-380, 130, 0), new Vector3(-200, 230, 0), 
                                                 new Vector3(   0,  300, 0), new Vector3( 200, 230, 0), new Vector3( 380, 130, 0) };
    /// <summary>
    /// Index 0 of both the bank and player target tables is a zero vector, matching the banker's
    /// zero slot in the start table. Player targets for seats 1–5 all drop 80 units straight down.
    /// Bank targets mirror around x = 0, with seat 1 at (-380,130) and seat 5 at (380,130).
    /// </summary>
    public static Vector3[] POKER_BJ_CHIPMOVE_PLAYERPOS = new Vector3[6] {  new Vector3(   0,    0, 0), new Vector3(   0,  -80, 0), new Vector3(   0,  -80, 0),       // 我方贏會有籌碼累積現象 所以略為下移0號為例外因為不移動
                                                  new Vector3(   0,  -80, 0), new Vector3(   0,  -80, 0), new Vector3(   0,  -80, 0) }; 
  

    // 牌桌遊戲狀態判定區 BlackJack
    public enum BJStage
    {
        /// <summary>
        /// Explicit values 0–13 keep each stage number fixed however the members are reordered.
        /// BJActKind_None is 0, the value any unset BJStage field holds.
        /// </summary>
        BJActKind_None = 0,                                             // 等待遊戲開始狀態(無進行中)
        BJActKind_ReadyGame = 1,                                        // 等待遊戲開始狀態(倒數準備)          
        BJActKind_BeginWager = 2,                                       // 開始下注
        BJActKind_DealAll = 3,                                          // 開始發牌(開局)
        BJActKind_Insure = 4,                                           // 開始詢問保險狀態

        BJActKind_Player_Open = 5,                                      // 開始為闇牌    
        BJActKind_Player_Hit = 6,                                       // 開始要牌     
        BJActKind_Player_GiveUp = 7,                                    // 開始認輸      

        BJActKind_Banker_Open = 8,                                      // 莊家開牌(輪到玩家)
        BJActKind_Banker_Hit = 9,                                       // 莊家開牌(輪到玩家)

        BJActKind_EndGame = 10,                                         // 一局遊戲結束

        BJActKind_Split = 11,                                           // 進行分牌動作

        BJActKind_DoubleBet = 12,                                       // 進行加倍下注

        BJActKind_ExChangeCoin = 13,                                    // 切換房間
    }

    public enum BJCommandKind                                           // BlackJack操作定義
    {
        /// <summary>
        /// BJCommandKind_None, value 0, is the enum default, and rCardData's constructor also sets
        /// it explicitly.
        /// </summary>
        BJCommandKind_None = 0,                                         // 無操作
        BJCommandKind_GiveUp = 1,                                       // 放棄
        BJCommandKind_Hit = 2,                                          // 要牌
        BJCommandKind_Double = 3,                                       // 翻倍
        BJCommandKind_Split = 4,                                        // 分牌
    }

    public enum BJCardType                                              // BlackJack牌型
    {
        /// <summary>
        /// Values 2–4 pick the non-empty names in POKER_BJ_CARDTYPENAME. Burst is 5 and maps to an
        /// empty name.
        /// </summary>
        BJCardType_None = 0,                                            // 無法判定
        BJCardType_TwoValue = 1,                                        // 兩點牌型
        BJCardType_BlackJack = 2,                                       // BlackJack
        BJCardType_777 = 3,                                             // 777
        BJCardType_FiveLevel = 4,                                       // 5關臨場
        BJCardType_Burst = 5,                                           // 爆牌
    }

    #endregion
}
