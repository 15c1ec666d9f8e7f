using LanmeLor;

public partial class OBlackJack : OBaseTableGame
{
    /// <summary>
    /// 卡牌數量
    /// </summary>
    readonly byte mMaxCardNum = 5;
    /// <summary>
    /// 桌上玩家數量
    /// </summary>
    readonly byte mMaxPlayerNum = 5;
    /// <summary>
    /// 牌堆數量
    /// </summary>
    readonly byte mMaxDeckNum = 2;
    /// <summary>
    /// 發牌速度
    /// </summary>
    readonly float mCardMoveTime = 0.2f;
    /// <summary>
    /// 莊家最大發牌數量
    /// </summary>
    readonly byte mBankMaxCardNum = 11;
    /// <summary>
    /// 籌碼最大下注數量
    /// </summary>
    readonly byte mMaxBetChipNum = 10;

    /// <summary>
    /// 遊戲階段
    /// </summary>
    private Const_BlackJack.BJStage mBJStage = new Const_BlackJack.BJStage();
    /// <summary>
    /// Current table stage, set only by Rcv_GameStage from the server.
    /// </summary>
    public Const_BlackJack.BJStage BJStage {
        get {
            return mBJStage;
        }
    }
    
    /// <summary>
    /// 玩家本次下注資料
    /// </summary>
    private rBCData mBetData;
    /// <summary>
    /// 玩家本次下注資料
    /// </summary>
    public rBCData BetData
    {
        // Bet the local player has confirmed this round. Its TotalMoney is 0 when no bet is
        // placed.
        get
        {
            return mBetData;
        }
    }
    /// <summary>
    /// 玩家上次下注資料
    /// </summary>
    private rBCData mBeforeBetData;
    /// <summary>
    /// 玩家上次下注資料
    /// </summary>
    public rBCData BeforeBetData
    {
        // Last round's bet. Repeat-bet copies it when it is nonzero and affordable.
        get
        {
            return mBeforeBetData;
        }
    }
    /// <summary>
    /// Chips clicked but not yet sent. They are cleared whenever Send_Bet runs.
    /// </summary>
    private rBCData mTempBetData;

    /// <summary>
    /// 遊戲畫面
    /// </summary>
    public TUI_BlackJack UI
    {
        get
        {
            // The UI object is cast to TUI_BlackJack, so mTableUI must be set before this is used.
            return GetUI();
        }
    }

    /// <summary>
    /// 是否該玩家操作階段
    /// </summary>
    public bool CanAction
    {
        get
        {
            // True only while the server has marked the local seat as the acting one.
            return CheckCanAction();
        }
    }
}
