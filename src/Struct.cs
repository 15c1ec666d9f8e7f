using UnityEngine;

#region BlackJack

/// <summary>
///  這一局，若是考慮到其他玩家下注齊全與否
///  玩家重新封包返回後，僅用於恢復個人資料用
/// </summary>
public class rJoinTablePlayer_BJ : rJoinTablePlayer
{
    /// <summary>
    /// Only this seat index is added over rJoinTablePlayer; it is used to restore the player's own
    /// state after reconnecting.
    /// </summary>
    public byte GameSeatIdx;            // 玩家當下遊戲座位順位
}

/// <summary>
/// BlackJack相關封包資料
/// </summary>
public class rCardData
{
    #region 進行區資料

    /// <summary>
    /// Two decks: 0 is the banker with up to 11 cards, and 1 is the player with up to 5. Point,
    /// CardType, CardNum, BetMoney and WinMoney all share this two-entry indexing.
    /// </summary>
    public byte[][] Cards;          // 牌資料
    public byte[] Point;            // 點數資料 

    #endregion

    #region 確認資料

    public byte[] CardType;         // 判定配牌 結果
    public byte[] CardNum;          // 目前擁有的牌數

    #endregion

    #region 狀態記錄

    /// <summary>
    /// Starts at 1, the player deck, because that is the deck that acts first.
    /// </summary>
    public byte NowActionDeck;
    public Const_BlackJack.BJCommandKind CommandKind;         // 即將進行操作指令

    #endregion

    #region 結算區資料

    // 這一局下注資料
    public int[] BetMoney;

    // 這一局贏得的金額
    public int[] WinMoney;

    // 結算過程會用到的參數
    public byte IsInsure;                                       // 是否購買保險
    public int InsureMoney;                                     // 保險使用金額
    public int BeforeMoney;                                     // 結算前金額
    public byte WinCount;                                       // 贏的結果數
    #endregion
    #region Class Function
    /// <summary>
    /// Class函式
    /// </summary>
    public rCardData()                                          // 初始化
    {
        this.Cards = new byte[2][];                             // 初始化      
        this.Cards[0] = new byte[11];                           // index 0 表示莊家(最大有11張牌的可能)
        this.Cards[1] = new byte[5];                            // index 1 表示玩家(最大有五張牌的可能)
        this.Point = new byte[2];                               // 初始化
        this.CardType = new byte[2];                            // 初始化
        this.CardNum = new byte[2];                             // 初始化

        this.NowActionDeck = 1;                                 // 目前進行牌組
        this.CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_None;             // 初始化

        this.BetMoney = new int[2];                             // 初始化
        this.WinMoney = new int[2];                             // 初始化

        // 結算過程會用到的參數
        this.IsInsure = 0;                                      // 默認為 0 代表 不買保險
        this.InsureMoney = 0;                                   // 保險金額 預設為 零
        this.BeforeMoney = 0;                                   // 結算前金額
        this.WinCount = 0;                                      // 贏的結果數
    }

    #endregion
}
#endregion

#region BaccaratStruct

/// <summary>
/// Baccarat相關封包資料
/// </summary>
public class rBCData
{
    // 結算前金額
    public int TotalMoney;

    #region Class Function

    /// <summary>
    /// Class函式
    /// </summary>
    public rBCData()                                          // 初始化
    {
    }

    #endregion
}

#endregion
