/*
 * Runs the betting table of a horse-race game. Init, started from Awake, finds the table's
 * widgets, builds one record per bet cell and per horse row, and wires the click handlers. Player
 * clicks (single cell, row or column all-bet, continue, cancel, auto) are checked locally against
 * game status, the countdown panel, the visible sheet and coin limits, then sent to the server as
 * byte messages. Server replies come back through public methods such as Rcv_BetResult,
 * DoContinueBet and DoCancelBet, which update the cells, the coin and bet labels, and the button
 * states. While betting, the shown coin is derived as mTmpPlayerCoin (base balance) minus
 * mTmpBetCoin (confirmed bets). Update drives four timed effects each frame: the last-round blink,
 * the bet countdown, the bonus-card digit roll and the animated coin count-up after a race.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json.Linq;
using System;
using LanmeLor.Memory;
using System.Collections.Generic;

/// <summary>
/// Awake expects GameInfo.UIMgr to already hold the horse-race UI, because every widget lookup goes
/// through that UI object.
/// </summary>
public class OHorseRaceTable : MonoBehaviour {
    /// <summary>
    /// These bytes select branches in the three button-background setters. DISABLE and GRAY share
    /// the value 1, so for the continue and cancel buttons 1 means gray and not clickable, while
    /// for the auto button 1 means leaving auto mode. Only the auto setter has a branch for 2.
    /// </summary>
    private const byte USE_BUTTON_BACKGROUND_ENABLE = 0;//可以按
    private const byte USE_BUTTON_BACKGROUND_DISABLE = 1;//取消自動押注
    private const byte USE_BUTTON_BACKGROUND_GRAY = 1;//不能按
    private const byte USE_BUTTON_BACKGROUND_AUTO_BET_OV_COIN = 2;//不可以按自動押注

    /// <summary>
    /// Set only as the last step of Init, so IsFinish turns true only after every widget lookup has
    /// run.
    /// </summary>
    private bool mIsFinish = false;
    private bool mCanContinue = false;//可以續押
    private bool mAutoMode = false;//自動模式
    /// <summary>
    /// Filled by CheckBetData. SetButton and DoCancelBet read it to decide whether continue and
    /// auto stay usable in the next round.
    /// </summary>
    private bool mHaveBetData = false;//有押注金額
    /// <summary>
    /// While true, SetShowwLastRound blinks the last-round panel on its half-second timer.
    /// </summary>
    private bool mLastRound = false;//最後一局
    private bool mStartUpdateBonusNum = false;//開始更新獎卡號碼
    /// <summary>
    /// Turned on when the server confirms a bet or a continue, and cleared again in DoNewGame.
    /// </summary>
    private bool mRcv_Result = false;//可以取得押注結果
    /// <summary>
    /// Turned on after a confirmed bet or continue and turned off by DoCancelBet. Exposed read-only
    /// through CanAuto.
    /// </summary>
    private bool mCanAuto = false;//可以自動
    /// <summary>
    /// Step of the last-round blink: 1 to 4 are the show/hide steps and 0 means idle.
    /// </summary>
    private byte mLastRoundKind = 0;//最後一局指令
    /// <summary>
    /// Last value passed to SetAutoBetBackGround. Button_AutoBet ignores clicks while it equals 2,
    /// which is also its starting value.
    /// </summary>
    private byte mAutoKind = 2;//自動按鍵
    private byte[] mBonusNumber = null;//獎卡號碼
    /// <summary>
    /// Rounds left in auto mode. Reset to AutoModeCount when auto mode starts, lowered by one each
    /// bet phase in UpdateBetTime.
    /// </summary>
    private int mAutoCount = Const_HorseRace.AutoModeCount;//自動次數
    /// <summary>
    /// Index of the visible sheet. Betting is only allowed while it is 0, the bet sheet.
    /// </summary>
    private int mLastSheetIndex = 0;//上一個分頁
    /// <summary>
    /// Coin shown in the money label. During betting it is base balance minus bets; after a race
    /// UpdatePlayerCoin animates it toward the new balance.
    /// </summary>
    private int mPlayerCoin = 0;//玩家持有金額
    private int mBetCoin = 0;//下注金額
    /// <summary>
    /// Running sum of confirmed bet amounts for this round; SetBetMoney adds to it and the reset
    /// methods zero it.
    /// </summary>
    private int mTmpBetCoin = 0;//計算用下注金額
    /// <summary>
    /// Base balance with no bets taken off. Money checks for new bets compare against this value,
    /// not against the shown coin.
    /// </summary>
    private int mTmpPlayerCoin = 0;//計算用玩家持有金額
    /// <summary>
    /// JP prize received through GetJpPrize and held until SetBalaceWinData shows it on the balance
    /// table.
    /// </summary>
    private int mTmpPrizeMoney = 0;//計算用JPP獎金金額
    /// <summary>
    /// Bonus-card slot currently rolling in UpdateBonusCard.
    /// </summary>
    private int mUpdateBonusNumIndex = 0;//更新獎卡號碼
    /// <summary>
    /// JP pool value held back while the race is in START status; UpdateJpMoney applies it later.
    /// </summary>
    private int mTmpJpMoney = 0;//計算用JP
    /// <summary>
    /// Per-cell amounts of the last confirmed bet. Their sum is the cost that continue and auto
    /// betting must cover.
    /// </summary>
    private int[] mSaveBetData = null;//儲存下注金額
    /// <summary>
    /// Index of the balance-table horse part currently shown, so SetMat can hide it before showing
    /// the next winner.
    /// </summary>
    private int mLastIndex = 0;//上一個換下馬Mat
    /// <summary>
    /// Blink period of the last-round panel, in seconds.
    /// </summary>
    private float mLastRoundTimer = 0.5f;//最後一局計時器
    /// <summary>
    /// Seconds left to bet. Set to 28 on a new game and cut by the server's elapsed time in
    /// SetBetData.
    /// </summary>
    private float mBetTimer = 28f;//下注時間
    private float mUpdateBonusNumTimer = 1f;//更新獎卡號碼時間
    private float mSendBetDataTimer = Const_HorseRace.SendBetTime;//發送下注數據時間
    private float mRotHorseY = 0f;//馬結算時Y軸轉動
    /// <summary>
    /// Hidden x position of the table panel, computed once by GetMovePosX. Position 0 is the shown
    /// state.
    /// </summary>
    private float mTweenPosX = 0f;
    //UI
    private TUI_HorseRace mUI = null;

    //物件區
    private GameObject mPanel_Table = null;//TableUI
    private GameObject mPanel_BetTable = null;//07分頁1
    private GameObject mPanel_SaveTable = null;//07分頁2
    private GameObject mPanel_CommentTable = null;//07分頁3
    private GameObject mPanel_BalanceTable = null;//結算表
    private GameObject mPanel_LastRound = null;//距離結算
    private GameObject mPanel_BetTime = null;//押注時間
    private GameObject mPanel_RePlay = null;//再玩一局
    private GameObject mPanel_AutoCount = null;//自動模式次數
    private UIButton mBtn_Continue = null;//續押按鍵
    private UIButton mBtn_CancelBet = null;//取消押注按鍵
    private UIButton mBtn_AutoBet = null;//自動押注按鍵
    private UISprite mSp_Continue = null;//續押按鍵
    private UISprite mSp_CancelBet = null;//取消押注按鍵
	private UISprite mSp_AutoBet = null;//自動押注按鍵
    private UISprite mBtn_BetTable = null;//07分頁1按鍵
    private UISprite mBtn_SaveTable = null;//07分頁2按鍵
    private UISprite mBtn_CommentTable = null;//07分頁3按鍵
    private UISprite mTimer1 = null;//倒數計時10位數
    private UISprite mTimer2 = null;//倒數計時個位數
    private UILabel mLbl_PlayerCoin = null;//持有金額
    private UILabel mLbl_BetCoin = null;//下注金額
    private UILabel mLbl_AutoCount = null;//自動次數

    private OUINum mJPNum = null;//JP

    /// <summary>
    /// One record per bet cell. Array index i is the cell's ID; the server numbers the same cell i
    /// + 1.
    /// </summary>
    private rHorseRaceBetData[] mBetData = null;//下注格
    private rHorseData[] mHorseData = null;//馬的評分及名字
    private rHorseRaceBonusCard mBonusCard = null;//獎卡
    private rHorseRaceTopRank mTopRank = null;//獎牌
    private rHorseRaceBalanceData mBalanceHorseData = null;//結算馬匹
    private rHorseNamePercentage mHorseNamePercentage;//馬兒得分暫存
    private rBalanceData mBalanceData = null;//結算資料
    private rLotteryRecode[] mLotteryRecode = null;//開獎紀錄
    private rHorseRaceUpDateMoneyData mUpdateMoneyData;//更新金額處理資料

    private eHorseRaceStatus mNowStatus = eHorseRaceStatus.NONE;//遊戲狀態

    private OUINum mPrizeMoney = null;//JP獎金

    
    /// <summary>
    /// Per-horse highlight sprites for the column all-bet buttons, hidden in Init and on each new
    /// game.
    /// </summary>
    private UISprite[] mVerticalAllBet = null;//縱全壓
    private UISprite[] mHorizontalAllBet = null;//橫全壓

    #region 接口
    public GameObject Panel_Replay
    {
        get { return mPanel_RePlay; }
    }
    public bool IsFinish
    {
        get { return mIsFinish; }
    }
    public bool LastRound
    {
        get { return mLastRound; }
        // Setting goes through SetLastRound, which also re-arms the blink sequence at step 1.
        set { SetLastRound(value); }
    }
    public bool StartUpdateBonusNum
    {
        get { return mStartUpdateBonusNum; }
        set { mStartUpdateBonusNum = value; }
    }
    public bool Rcv_Result
    {
        get { return mRcv_Result; }
    }
    /// <summary>
    /// 可以自動
    /// </summary>
    public bool CanAuto
    {
        get { return mCanAuto; }
    }
    /// <summary>
    /// 自動
    /// </summary>
    public bool AutoMode
    {
        get { return mAutoMode; }
    }
    /// <summary>
    /// 獎卡
    /// </summary>
    public byte[] BonusNumber
    {
        get { return mBonusNumber; }
    }
    /// <summary>
    /// JP金額
    /// </summary>
    public int JPMoney
    {
        // Returns the counter's current value, which can be mid-animation.
        get { return mJPNum.Value; }
        // SetJPMoney animates the counter up from 0, not from its current value.
        set { SetJPMoney(value); }
    }
    /// <summary>
    /// 玩家金額
    /// </summary>
    public int PlayerCoin
    {
        get { return mPlayerCoin; }
        // Writes the field and the money label together.
        set { SetPlayerCoin(value); }
    }
    public int TmpPlayerCoin
    {
        // Changes only the base balance. No label changes until the next bet, reset or cancel
        // recomputes PlayerCoin.
        set { mTmpPlayerCoin = value; }
    }
    /// <summary>
    /// 玩家下注金額
    /// </summary>
    public int BetCoin
    {
        get { return mBetCoin; }
        set { SetBetCoin(value); }
    }
    public int TotalMoney
    {
        // Animates the balance-table total from 0 over two seconds.
        set { SetTotalMoney(value); }
    }
    /// <summary>
    /// 設定JP獎池獎金
    /// </summary>
    public int PrizeMoney
    {
        // Animates the balance-table JP counter from 0 over two seconds.
        set { SetGetPrizeMoney(value); }
    }
    /// <summary>
    /// 自動次數
    /// </summary>
    public int AutoCount
    {
        get { return mAutoCount; }
        set { SetAutoCount(value); }
    }
    /// <summary>
    /// 遊戲狀態
    /// </summary>
    public eHorseRaceStatus NowStatus
    {
        get { return mNowStatus; }
        // SetGameStatus only stores the value; no status change runs any extra logic here.
        set { SetGameStatus(value); }
    }
    public rHorseRaceBalanceData BalanceHorseData
    {
        get { return mBalanceHorseData; }
    }
    /// <summary>
    /// 儲存下注金額
    /// </summary>
    public int[] SaveBetData
    {
        get { return mSaveBetData; }
    }
    /// <summary>
    /// 下注格資料
    /// </summary>
    public rHorseRaceBetData[] BetData
    {
        get { return mBetData; }
    }
    #endregion

    // Use this for initialization
    void Awake()
    {
        //UI
        mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
        // Init has no yield before its final yield break, so StartCoroutine runs it to the end
        // inside Awake. Only the LoadHorseMat coroutines it starts finish later.
        StartCoroutine(Init());
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    IEnumerator Init()
    {
        // Every array is sized from the Const_HorseRace counts, and later loops index them with
        // those same counts.
        mBonusCard = new rHorseRaceBonusCard();
        mTopRank = new rHorseRaceTopRank();
        mBalanceData = new rBalanceData();
        mBalanceHorseData = new rHorseRaceBalanceData();       
        mHorseNamePercentage = new rHorseNamePercentage();
        mUpdateMoneyData = new rHorseRaceUpDateMoneyData();
        mHorseData = new rHorseData[Const_HorseRace.Max_HorseCount];
        mBetData = new rHorseRaceBetData[Const_HorseRace.Max_BetSelect];
        mSaveBetData = new int[Const_HorseRace.Max_BetSelect];
        mVerticalAllBet = new UISprite[Const_HorseRace.Max_HorseCount];
        mHorizontalAllBet = new UISprite[Const_HorseRace.Max_HorseCount];
        mLotteryRecode = new rLotteryRecode[Const_HorseRace.Max_HorseCount];
        mBonusNumber = new byte[Const_HorseRace.Max_HorseCount];

        //--Table UI
        mPanel_Table = mUI.FindChild("Panel_HorseRace/UI_01");
        mPanel_BalanceTable = mUI.FindChild("Panel_HorseRace/UI_02");
        mPanel_LastRound = mUI.FindChild("Panel_HorseRace/UI_07");
        mPanel_BetTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/01");
        mPanel_SaveTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/02");
        mPanel_CommentTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/03");
        mPanel_AutoCount = mUI.FindChild("Panel_HorseRace/BetContainer/Button3/Background2");
        

        //下注選項
        string tName = string.Empty;

        // Cell objects are named B01, B02 and so on, from i + 1 formatted with two digits. Each
        // cell's click handler gets its own index i as the argument.
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            mBetData[i] = new rHorseRaceBetData();
            mSaveBetData[i] = 0;
            mBetData[i].Confirm = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E01/B" + (i + 1).ToString("D2") + "/C02").GetComponent<UISprite>();
            mBetData[i].Confirm.enabled = false;
            mBetData[i].Rate = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E01/B" + (i + 1).ToString("D2") + "/W02").GetComponent<UILabel>();
            mBetData[i].Rate.text = "0.0";
            mBetData[i].Lbl_BetMoney = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E01/B" + (i + 1).ToString("D2") + "/W03").GetComponent<UILabel>();
            mBetData[i].Lbl_BetMoney.text = "0";
            mBetData[i].BetMoney = 0;
            mBetData[i].ID = i;
            // Button_BetSelect receives i, the zero-based cell index, through this boxed argument.
            mUI.OnUIClick(mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E01/B" + (i + 1).ToString("D2")), Button_BetSelect, i);
        }
        //--馬匹評分及名稱
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            mHorseData[i] = new rHorseData();            
            // Horse rows are named Horse0, Horse1 and so on, with no padding. The score counter is
            // added as a new OUINum component here and set up right after.
            mHorseData[i].Score = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/NameContainer/Horse" + i.ToString() + "/Score").AddComponent<OUINum>();
            mHorseData[i].Score.Init("UIH_N4_", eNumKind.ALL, 0);
            mHorseData[i].HorseName = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/NameContainer/Horse" + i.ToString() + "/Name").GetComponent<UILabel>();
            //縱全壓
            mVerticalAllBet[i] = mUI.FindChild("Panel_HorseRace/UI_01/A01/05/E" + (i + 1).ToString("D2") + "/Background1").GetComponent<UISprite>();
            mVerticalAllBet[i].enabled = false;
            //橫全壓
            mHorizontalAllBet[i] = mUI.FindChild("Panel_HorseRace/UI_01/A01/04/D" + (i + 1).ToString("D2") + "/Background1").GetComponent<UISprite>();
            mHorizontalAllBet[i].enabled = false;
            // Each all-bet button passes the horse index i. BetLineAll uses it to pick a cell list
            // from the vertical or horizontal index table.
            mUI.OnUIClick(mUI.FindChild("Panel_HorseRace/UI_01/A01/05/E" + (i + 1).ToString("D2")), Button_VerticalAllBet, i);
            mUI.OnUIClick(mUI.FindChild("Panel_HorseRace/UI_01/A01/04/D" + (i + 1).ToString("D2")), Button_HorizontalAllBet, i);
        }
        //獎卡
        mBonusCard.Panel_BonusCard = mUI.FindChild("Panel_HorseRace/UI_03");
        //數字
        for (int i = 0; i < mBonusCard.BonusNum.Length; i ++)
        {
            // Bonus-card digit sprites are named 01, 02 and so on, one per BonusNum slot.
            mBonusCard.BonusNum[i] = mUI.FindChild("Panel_HorseRace/UI_03/" + (i + 1).ToString("D2")).GetComponent<UISprite>();
        }
        
        //獎牌
        mTopRank.Panel_TopRank = mUI.FindChild("Panel_HorseRace/UI_04");
        mTopRank.TopRank = mUI.FindChild("Panel_HorseRace/UI_04/01/03").GetComponent<UISprite>();
        mTopRank.SecondRank = mUI.FindChild("Panel_HorseRace/UI_04/02/03").GetComponent<UISprite>();
        //下注時間
        mTimer1 = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E02/01").GetComponent<UISprite>();
        mTimer2 = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E02/02").GetComponent<UISprite>();
        mPanel_BetTime = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E02");
        //07分頁選項
        mBtn_BetTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/06/F01/F01_B").GetComponent<UISprite>();
        mBtn_SaveTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/06/F02/F02_B").GetComponent<UISprite>();
        mBtn_CommentTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/06/F03/F03_B").GetComponent<UISprite>();
        //JP
        mJPNum = mUI.FindChild("Panel_HorseRace/UI_01/A01/01/E03/Num").AddComponent<OUINum>();
        // The JP counter uses the same sprite prefix as the other counters and starts at 0.
        mJPNum.Init("UIH_N4_", eNumKind.HIDE, 0);
        //按鍵
        mBtn_Continue = mUI.FindChild("Panel_HorseRace/BetContainer/Button1").GetComponent<UIButton>();
        mBtn_CancelBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button2").GetComponent<UIButton>();
        mBtn_AutoBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button3").GetComponent<UIButton>();
        mSp_CancelBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button2/background").GetComponent<UISprite>();
        mSp_Continue = mUI.FindChild("Panel_HorseRace/BetContainer/Button1/background").GetComponent<UISprite>();
        mSp_AutoBet = mUI.FindChild("Panel_HorseRace/BetContainer/Button3/background").GetComponent<UISprite>();
        mLbl_PlayerCoin = mUI.FindChild("Panel_HorseRace/PlayerInfoContainer/Money/MoneyValue").GetComponent<UILabel>();
        mLbl_BetCoin = mUI.FindChild("Panel_HorseRace/PlayerInfoContainer/BetValue/BetMoney").GetComponent<UILabel>();

        //結算表
        mPrizeMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/BonusCard/BonusMoney").AddComponent<OUINum>();
        mPrizeMoney.Init("UIH_N4_", eNumKind.HIDE, 0);

        //自動次數
        mLbl_AutoCount = mUI.FindChild("Panel_HorseRace/BetContainer/Button3/Background2/AutoTime").GetComponent<UILabel>();

        //結算表奔跑馬
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            // Balance-table horse parts are found by name and hidden. SetMat later shows only the
            // part of the winning index.
            mBalanceHorseData.HorseNumber[i] = mUI.FindChild("Panel_HorseRace/UI_02/A02/A_01/Hores/Bip001/Bip001 Pelvis/Bip001 Spine/H_00" + (i + 1));
            mBalanceHorseData.HorseNumber[i].SetActive(false);
            // Textures load asynchronously into HorseTex[i]. An entry stays unset if its load
            // returns no texture.
            StartCoroutine(LoadHorseMat(i, Const_HorseRace.BanlanceHorseMatName[i]));
        }
        //開獎紀錄
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            mLotteryRecode[i] = new rLotteryRecode();
            // Each result-history row H01… holds one rank sprite per finishing place (names 2-01…)
            // and three digit slots each for the single and double rates.
            mLotteryRecode[i].Panel_Index = mUI.FindChild("Panel_HorseRace/UI_01/A01/02/G02/H0" + (i + 1));
            //訂單號碼
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j ++)
            {
                mLotteryRecode[i].RankNumber[j] = mUI.FindChild("Panel_HorseRace/UI_01/A01/02/G02/H0" + (i + 1) + "/2-0" + (j + 1)).GetComponent<UISprite>();
            }
            //倍率
            for (int j = 0; j < 3; j ++)
            {
                mLotteryRecode[i].DoubleRate[j] = mUI.FindChild("Panel_HorseRace/UI_01/A01/02/G02/H0" + (i + 1) + "/4-0" + (j + 1)).GetComponent<UISprite>();
                mLotteryRecode[i].SingleRate[j] = mUI.FindChild("Panel_HorseRace/UI_01/A01/02/G02/H0" + (i + 1) + "/3-0" + (j + 1)).GetComponent<UISprite>();
            }
        }

        mBalanceData.BonusCard = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/BonusCard");
        mPanel_RePlay = mUI.FindChild("Panel_HorseRace/UI_08");
        //結算獎卡
        for (int i = 0; i < mBalanceData.BonusNumber.Length; i++)
        {
            mBalanceData.BonusNumber[i] = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/BonusCard/0" + (i + 1)).GetComponent<UISprite>();
        }

        mBalanceData.SingleWin.Score = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/Score").GetComponent<UILabel>();
        mBalanceData.SingleWin.Rate = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/Rate").GetComponent<UILabel>();
        mBalanceData.SingleWin.BetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/BetMoney").GetComponent<UILabel>();
        // The win counters are added as OUINum components here but set up only after the
        // exit-button anchoring below.
        mBalanceData.SingleWin.GetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win0/GetMoney").AddComponent<OUINum>();
        mBalanceData.SingleWin.Rate.text = "0";
        mBalanceData.SingleWin.BetMoney.text = "0";
        mBalanceData.DoubleWin.Score = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/Score").GetComponent<UILabel>();
        mBalanceData.DoubleWin.Rate = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/Rate").GetComponent<UILabel>();
        mBalanceData.DoubleWin.BetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/BetMoney").GetComponent<UILabel>();
        mBalanceData.DoubleWin.GetMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/Win1/GetMoney").AddComponent<OUINum>();
        mBalanceData.DoubleWin.Rate.text = "0";
        mBalanceData.DoubleWin.BetMoney.text = "0";
        mBalanceData.TotalMoney = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/TotalMoney").AddComponent<OUINum>();
        mBalanceData.HorseName = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/HorseData/Name").GetComponent<UILabel>();
        mBalanceData.HorseNumber = mUI.FindChild("Panel_HorseRace/UI_02/InfoContainer/HorseData/Number").GetComponent<UILabel>();
        mBalanceHorseData.BoyMat = mUI.FindChild("Panel_HorseRace/UI_02/A02/A_01/Hores/Boy").GetComponent<Renderer>().material;
        mBalanceHorseData.HorseMat = mUI.FindChild("Panel_HorseRace/UI_02/A02/A_01/Hores/Hores").GetComponent<Renderer>().material;
        mBalanceHorseData.HorseRotAni = mUI.FindChild("Panel_HorseRace/UI_02/A02").GetComponent<Animation>();
        mBalanceHorseData.HorseRotAni.Stop();

        // The exit button is anchored to the main camera with fixed pixel offsets on all four
        // sides.
        mUI.FindChild("Panel_HorseRace/Button_Exit").GetComponent<UIWidget>().SetAnchor(GameInfo.GameMgr.MainCamera.transform);
        mUI.FindChild("Panel_HorseRace/Button_Exit").GetComponent<UIWidget>().leftAnchor.absolute = -171;
        mUI.FindChild("Panel_HorseRace/Button_Exit").GetComponent<UIWidget>().rightAnchor.absolute = 26;
        mUI.FindChild("Panel_HorseRace/Button_Exit").GetComponent<UIWidget>().topAnchor.absolute = -6;
        mUI.FindChild("Panel_HorseRace/Button_Exit").GetComponent<UIWidget>().bottomAnchor.absolute = -56;



        // The three balance counters set up here were added above with AddComponent.
        mBalanceData.SingleWin.GetMoney.Init("UIH_N4_", eNumKind.HIDE, 0);
        mBalanceData.DoubleWin.GetMoney.Init("UIH_N4_", eNumKind.HIDE, 0);
        mBalanceData.TotalMoney.Init("UIH_N4_", eNumKind.HIDE, 0);
        

        //--設定注意事項
        SetComment();

        // Clicking the table header slides the table in or out; Button_MoveTable refuses this
        // during BET and END.
        mUI.OnUIClick("Panel_HorseRace/UI_01/A01/07", Button_MoveTable);
        

        //分頁箭頭
        mUI.OnUIClick("Panel_HorseRace/UI_01/A01/06/F01", Button_ChangeSheet, 0);
        mUI.OnUIClick("Panel_HorseRace/UI_01/A01/06/F02", Button_ChangeSheet, 1);
        mUI.OnUIClick("Panel_HorseRace/UI_01/A01/06/F03", Button_ChangeSheet, 2);

        //取消押注
        mUI.OnUIClick(mBtn_CancelBet.gameObject, Button_CancelBet);
        //續押
        mUI.OnUIClick(mBtn_Continue.gameObject, Button_Continue);
        //自動
        mUI.OnUIClick(mBtn_AutoBet.gameObject, Button_AutoBet);
        //設定賠率與JP

        SetPrize(25, GameInfo.JPMgr.HorseRacePrize);

        // Only the bet sheet and its tab stay visible at start, which matches mLastSheetIndex
        // being 0.
        mPanel_RePlay.SetActive(false);
        mPanel_CommentTable.SetActive(false);
        mPanel_BalanceTable.SetActive(false);
        mPanel_SaveTable.SetActive(false);
        mBtn_CommentTable.enabled = false;
        mBtn_SaveTable.enabled = false;
        mBonusCard.Panel_BonusCard.SetActive(false);
        mTopRank.Panel_TopRank.SetActive(false);
        mPanel_LastRound.SetActive(false);
        mPanel_BetTime.SetActive(false);
        mPanel_AutoCount.SetActive(false);
        mBalanceData.BonusCard.SetActive(false);

        // Continue and cancel start gray. Auto starts in state 2, which blocks its clicks until
        // SetButton or DoCancelBet changes it.
        SetContinueBackground(USE_BUTTON_BACKGROUND_GRAY);
        SetCancelBetBackGround(USE_BUTTON_BACKGROUND_GRAY);
        SetAutoBetBackGround(USE_BUTTON_BACKGROUND_AUTO_BET_OV_COIN);

        SetShader();

        // Goes through the property so the balance-table JP counter animates to 0 as well.
        PrizeMoney = 0;
        mTmpPrizeMoney = 0;
        PlayerCoin = 0;
        mTmpPlayerCoin = 0;
        BetCoin = 0;
        // The table starts slid out to the hidden x, so Button_MoveTable's exact position checks
        // match at once.
        mTweenPosX = GetMovePosX();
        mPanel_Table.transform.localPosition = new Vector3(mTweenPosX, mPanel_Table.transform.localPosition.y, 0);
        // Set last so that IsFinish means every lookup above has finished.
        mIsFinish = true;
        yield break;
    }
    /// <summary>
    /// 儲存押注金額總額
    /// </summary>
    /// <returns></returns>
    int GetSaveMoneyTotalValue()
    {
        // Adds up the saved per-cell amounts; for example saved amounts 100, 0 and 50 give 150.
        int zTotalMoney = 0;
        for (int i = 0; i < mSaveBetData.Length; i ++)
        {
            zTotalMoney += mSaveBetData[i];
        }
        return zTotalMoney;
    }
    /// <summary>
    /// 可否顯示續押
    /// </summary>
    /// <returns></returns>
    bool CheckCanShowContinue()
    {
        // Same coin test as CheckContinueBet but without the status check.
        if (mUI.HorseRace == null)
        {
            return false;
        }
        //--檢查金額否足夠
        if (mPlayerCoin < GetSaveMoneyTotalValue())
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 檢查續押條件
    /// </summary>
    /// <returns></returns>
    bool CheckContinueBet()
    {
        // Continue replays the saved bet, so the shown coin must cover its total: with 120 coin
        // and a saved total of 150 this returns false.
        if (mUI.HorseRace == null)
        {
            return false;
        }
        //--檢查狀態
        if (mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
        {
            return false;
        }

        //--檢查金額否足夠
        if (mPlayerCoin < GetSaveMoneyTotalValue())
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 續押
    /// </summary>
    void Button_Continue(object vObject)
    {
        // Checks run in this order: status and coin, then the countdown panel, then the button
        // state.
        if (!CheckContinueBet())
        {
            return;
        }
        if (!mPanel_BetTime.activeSelf)
        {
            GameInfo.BubbleMsgMgr.AddMsg("已過押注時間", "[FFFF00]", 1.0f);
            return;
        }
        // A gray continue button blocks manual clicks, but auto mode still gets through because
        // DoAuto places its bet by calling this handler.
        if (!mBtn_Continue.enabled && !mAutoMode)
        {
            return;
        }
        mUI.HorseRace.PlayAudio(eHorseRaceAudio.ButtonTip);
        ByteArrayBuffer zBuf = new ByteArrayBuffer();

        // The request carries only seat and table; the server replays the saved bet itself and
        // DoContinueBet applies the amounts it returns.
        zBuf.WriteByte(mUI.SeatID);
        zBuf.WriteByte(mUI.TableID);

        GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eFish.Fish_Horse_ContinuePutBet, zBuf);
    }
    /// <summary>
    /// 續押按鍵背景
    /// </summary>
    /// <param name="vKind"></param>
    void SetContinueBackground(byte vKind)
    {
        string tName = string.Empty;
        // Kind 0 enables the button with the normal sprite and kind 1 disables it with the gray
        // one; the sprite name is written after either branch.
        if (vKind == 0)//可以按續押
        {
            tName = "08_01_normal_90";
            mBtn_Continue.enabled = true;
        }
        if (vKind == 1)//不能按續押
        {
            tName = "08_04_gray";
            mBtn_Continue.enabled = false;
        }
        mSp_Continue.spriteName = tName;
    }
    /// <summary>
    /// 取消押注按鍵背景
    /// </summary>
    /// <param name="vKind"></param>
    void SetCancelBetBackGround(byte vKind)
    {
        string tName = string.Empty;
        // Kind 0 makes cancel clickable and kind 1 grays it out. CheckCanCancelBet reads the
        // enabled flag this sets.
        if (vKind == 0)//可以按取消押注
        {
            tName = "09_01_normal";
            mBtn_CancelBet.enabled = true;
        }
        if (vKind == 1)//不可以按取消押注
        {
            tName = "09_04_gray";
            mBtn_CancelBet.enabled = false;
        }
        mSp_CancelBet.spriteName = tName;
    }
    /// <summary>
    /// 自動押注按鍵背景
    /// </summary>
    /// <param name="vKind"></param>
    public void SetAutoBetBackGround(byte vKind)
    {
        string tName = string.Empty;
        if (vKind == 0)//可以按自動押注
        {
            tName = "Stop_02";
            mAutoMode = true;
            mBtn_AutoBet.enabled = false;
            AutoCount = Const_HorseRace.AutoModeCount;
            mPanel_AutoCount.SetActive(true);
            DoAuto();
            SetContinueBackground(USE_BUTTON_BACKGROUND_GRAY);
            SetCancelBetBackGround(USE_BUTTON_BACKGROUND_GRAY);
        }
        // Continue and cancel are re-enabled only when auto mode was actually on, so a repeated
        // exit call leaves their state alone.
        if (vKind == 1)//取消自動押注
        {
            tName = "Stop_01";
            mPanel_AutoCount.SetActive(false);
            mBtn_AutoBet.enabled = true;
            if (mAutoMode)
            {
                SetContinueBackground(USE_BUTTON_BACKGROUND_ENABLE);
                SetCancelBetBackGround(USE_BUTTON_BACKGROUND_ENABLE);
            }
            mAutoMode = false;
        }
        // State 2 turns auto mode off and locks the button. Button_AutoBet checks mAutoKind for
        // this value and ignores clicks.
        if (vKind == 2)//不可以按自動押注
        {
            tName = "Stop_03";
            mAutoMode = false;
            mBtn_AutoBet.enabled = false;
            mPanel_AutoCount.SetActive(false);
        }
        // Recorded after the branches so Button_AutoBet can see the state that was last applied.
        mAutoKind = vKind;
        mSp_AutoBet.spriteName = tName;
    }
    /// <summary>
    /// 可否取消押注
    /// </summary>
    /// <returns></returns>
    bool CheckCanCancelBet()
    {
        // Needs the cancel button enabled and at least one cell holding money.
        if (!mBtn_CancelBet.enabled)
        {
            return false;
        }
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            if (mBetData[i].BetMoney > 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 取消押注
    /// </summary>
    void Button_CancelBet(object vObject)
    {
        // Local bets are not cleared here; the handler only sends the cancel request with seat and
        // table.
        if (!CheckCanCancelBet())
        {
            return;
        }
        if (!mPanel_BetTime.activeSelf)
        {
            GameInfo.BubbleMsgMgr.AddMsg("已過押注時間", "[FFFF00]", 1.0f);
            return;
        }

        mUI.HorseRace.PlayAudio(eHorseRaceAudio.ButtonTip);


        ByteArrayBuffer zBuf = new ByteArrayBuffer();
        zBuf.WriteByte(mUI.SeatID);
        zBuf.WriteByte(mUI.TableID);

        GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eFish.Fish_Horse_CancelBet, zBuf);
    }
    /// <summary>
    /// 自動押按鈕
    /// </summary>
    void Button_AutoBet(object vObject)
    {
        // Uses the betting checks, then the lock state, then the countdown. The sprite toggles
        // between entering and leaving auto mode based on mAutoMode.
        if (!CheckCanBet())
        {
            return;
        }
        if (mAutoKind == USE_BUTTON_BACKGROUND_AUTO_BET_OV_COIN)
        {
            return;
        }
        if (!mPanel_BetTime.activeSelf)
        {
            GameInfo.BubbleMsgMgr.AddMsg("已過押注時間", "[FFFF00]", 1.0f);
            return;
        }

        mUI.HorseRace.PlayAudio(eHorseRaceAudio.ButtonTip);
        if (!mAutoMode)
        {
            SetAutoBetBackGround(USE_BUTTON_BACKGROUND_ENABLE);
        }
        else
        {
            SetAutoBetBackGround(USE_BUTTON_BACKGROUND_DISABLE);
        }
    }
    /// <summary>
    /// 可否押注
    /// </summary>
    /// <returns></returns>
    bool CheckCanBet()
    {
        // Shared by every bet click. All of its conditions must hold before any bet message is
        // built.
        if (mUI.HorseRace == null)
        {
            return false;
        }
        //--檢查狀態
        if (mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
        {
            return false;
        }
        //--檢查時間
        if (!mAutoMode && !mPanel_BetTime.activeSelf)
        {
            return false;
        }
        //--檢查官方查詢視窗
        if (mLastSheetIndex != 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 總押注金額
    /// </summary>
    /// <returns></returns>
    int GetTotalBetMoney()
    {
        // Sum of the amounts held in all cells this round.
        int tTotal = 0;
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            tTotal += mBetData[i].BetMoney;
        }
        return tTotal;
    }
    /// <summary>
    /// 點擊下注格
    /// </summary>
    /// <param name="vObject"></param>
    void Button_BetSelect(object vObject)
    {
        int tIndex = (int)vObject;
        if (!CheckCanBet())
        {
            return;
        }
        // The limit is the base balance, not the shown coin. For example, base 1000 with 950
        // already bet and a 100 chip gives 1050 > 1000, so the bet is refused.
        if (GetTotalBetMoney() + mUI.HorseRace.BetChipKind > mTmpPlayerCoin)
        {
            GameInfo.BubbleMsgMgr.AddMsg("金額不足", "[FFFF00]", 1.0f);
            return;
        }
        else if (mBetData[tIndex].BetMoney + mUI.HorseRace.BetChipKind > mUI.HorseRace.MaxBetMoney)
        {
            if (GameInfo.BubbleMsgMgr.ListCount == 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg("超過押注金額", "[FFFF00]", 1.0f);
            }
            return;
        }

        mUI.HorseRace.PlayAudio(eHorseRaceAudio.Bet);
        ByteArrayBuffer zBuf = new ByteArrayBuffer();

        zBuf.WriteByte(mUI.SeatID);
        zBuf.WriteByte(mUI.TableID);
        // Layout: seat, table, entry count (always 1 here), one-based cell number, then the chip
        // as a ushort. The confirmed amount comes back through Rcv_BetResult.
        zBuf.WriteByte(1);
        zBuf.WriteByte((byte)(tIndex + 1));
        zBuf.WriteUShort((ushort)mUI.HorseRace.BetChipKind);

        GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eFish.Fish_Horse_SinglePutBet, zBuf);
    }
    /// <summary>
    /// 全壓
    /// </summary>
    /// <param name="fIndex"></param>
    void BetLineAll(int fIndex, byte fVerHor)
    {
        // fVerHor 0 takes the cell list from the vertical table and any other value from the
        // horizontal table; fIndex picks the list.
        int tLenght = 0;
        if (fVerHor == 0)
        {
            tLenght = Const_HorseRace.VerticalAllBetIndex[fIndex].Length;
        }
        else
        {
            tLenght = Const_HorseRace.HorizontalAllBetIndex[fIndex].Length;
        }
        int tBetMoney = 0;
        int tLegI = 0;
        // The first pass only counts cells that can still take one more chip without passing the
        // per-cell maximum.
        for (int i = 0; i < tLenght; i ++)
        {
           
            if (fVerHor == 0)
            {
                tLegI = Const_HorseRace.VerticalAllBetIndex[fIndex][i];
            }
            else
            {
                tLegI = Const_HorseRace.HorizontalAllBetIndex[fIndex][i];
            }
            //沒有押注 已最大金額
            if (mBetData[tLegI].BetMoney + mUI.HorseRace.BetChipKind > mUI.HorseRace.MaxBetMoney)
            {
                continue;
            }
            //增加押注數
            tBetMoney++;
        }

        //押注數為0
        if (tBetMoney == 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg("超過押注金額", "[FFFF00]", 1.0f);
            return;
        }
        else if (GetTotalBetMoney() + mUI.HorseRace.BetChipKind * tBetMoney > mTmpPlayerCoin)
        {
            GameInfo.BubbleMsgMgr.AddMsg("金額不足", "[FFFF00]", 1.0f);
            return;
        }
        mUI.HorseRace.PlayAudio(eHorseRaceAudio.Bet);
        ByteArrayBuffer zBuf = new ByteArrayBuffer();
        zBuf.WriteByte(mUI.SeatID);
        zBuf.WriteByte(mUI.TableID);
        // The count byte must match the number of pairs written, so the second loop skips exactly
        // the same capped cells as the first.
        zBuf.WriteByte((byte)tBetMoney);

       

        for (int i = 0; i < tLenght; i ++)
        {
            if (fVerHor == 0)
            {
                tLegI = Const_HorseRace.VerticalAllBetIndex[fIndex][i];
            }
            else
            {
                tLegI = Const_HorseRace.HorizontalAllBetIndex[fIndex][i];
            }
            //沒有押注 已最大金額
            if (mBetData[tLegI].BetMoney + mUI.HorseRace.BetChipKind > mUI.HorseRace.MaxBetMoney)
            {               
                continue;
            }
            // Each entry is a one-based cell number followed by the chip amount, the same format
            // as a single-cell bet.
            zBuf.WriteByte((byte)(tLegI + 1));
            zBuf.WriteUShort((ushort)mUI.HorseRace.BetChipKind);
        }

        GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eFish.Fish_Horse_SinglePutBet, zBuf);
    }
    /// <summary>
    /// 重置儲存金額
    /// </summary>
    void DoResetSaveData()
    {
        // Clears every saved amount, so later continue and auto checks see a total of 0.
        for (int i = 0; i < mSaveBetData.Length; i ++)
        {
            mSaveBetData[i] = 0;
        }
    }
    /// <summary>
    /// 儲存金額
    /// </summary>
    void DoSetSaveData()
    {
        // Copies the current per-cell amounts over the saved ones; after Rcv_BetResult the saved
        // bet equals this round's confirmed totals.
        for (int i = 0; i < mBetData.Length; i ++)
        {
            mSaveBetData[i] = mBetData[i].BetMoney;
        }
    }
    void DoSetSaveData(int vIndex, int vMoney)
    {
        // Adds to one saved cell instead of replacing all of them.
        mSaveBetData[vIndex] += vMoney;
    }
    /// <summary>
    /// 移動下注資訊
    /// </summary>
    /// <param name="vObject"></param>
    void Button_MoveTable(object vObject)
    {
        // Sliding is refused during BET and END; those phases use ShowTable instead.
        if (mUI.HorseRace.NowStatus == eHorseRaceStatus.BET)
        {
            return;
        }
        else if (mUI.HorseRace.NowStatus == eHorseRaceStatus.END)
        {
            return;
        }
        // Exact position tests: mid-tween positions match neither target, so clicks during the
        // 0.3-second slide are ignored.
        if (mPanel_Table.transform.localPosition.x == 0)
        {
            TweenPosition.Begin(mPanel_Table, 0.3f, new Vector3(mTweenPosX, 0f, 0f));
        }
        if (mPanel_Table.transform.localPosition.x == mTweenPosX)
        {
            TweenPosition.Begin(mPanel_Table, 0.3f, new Vector3(0f, 0f, 0f));
        }
    }
    /// <summary>
    /// 顯示下注資訊
    /// </summary>
    /// <param name="vShow">是否顯示</param>
    public void ShowTable(bool vShow)
    {
        // Slides to 0 to show or to the hidden x to hide, without the status checks that
        // Button_MoveTable makes.
        if (vShow)
        {
            TweenPosition.Begin(mPanel_Table, 0.3f, new Vector3(0f, 0f, 0f));
        }
        else
        {
            TweenPosition.Begin(mPanel_Table, 0.3f, new Vector3(mTweenPosX, 0f, 0f));
        }
    }
    /// <summary>
    /// 切換分頁
    /// </summary>
    /// <param name="vObject"></param>
    void Button_ChangeSheet(object vObject)
    {
        int tIndex = (int)vObject;
        // Clicking the tab that is already shown does nothing, which also makes DoNewGame's reset
        // to sheet 0 a no-op when it is already visible.
        if (mLastSheetIndex == tIndex)
        {
            return;
        }
        // The new sheet is shown before the old one is hidden, then the index is stored;
        // CheckCanBet reads it to block betting off the bet sheet.
        SetSheetPanel(tIndex, true);
        SetSheetPanel(mLastSheetIndex, false);
        mLastSheetIndex = tIndex;
    }
    /// <summary>
    /// 關閉此分頁下個物件
    /// </summary>
    /// <param name="vIndex"></param>
    void SetSheetPanel(int vIndex, bool vShow)
    {

        // Indexes outside 0 to 2 change nothing.
        if (vIndex == 0)
        {
            mPanel_BetTable.SetActive(vShow);
            mBtn_BetTable.enabled = vShow;
        }
        else if (vIndex == 1)
        {
            mPanel_SaveTable.SetActive(vShow);
            mBtn_SaveTable.enabled = vShow;
        }
        else if (vIndex == 2)
        {
            mPanel_CommentTable.SetActive(vShow);
            mBtn_CommentTable.enabled = vShow;
        }
    }
    /// <summary>
    /// 縱全壓
    /// </summary>
    /// <param name="vObject"></param>
    void Button_VerticalAllBet(object vObject)
    {
        if (!CheckCanBet())
        {
            return;
        }
        // The boxed argument is the horse index given when the click was wired in Init.
        int tIndex = (int)vObject;

        BetLineAll(tIndex, 0);
    }
    /// <summary>
    /// 橫全壓
    /// </summary>
    /// <param name="vObject"></param>
    void Button_HorizontalAllBet(object vObject)
    {
        if (!CheckCanBet())
        {
            return;
        }
        int tIndex = (int)vObject;

        BetLineAll(tIndex, 1);
    }
    /// <summary>
    /// 設定著色器
    /// </summary>
    void SetShader()
    {
    }

    void Update()
    {
        // Runs the blink, countdown, bonus roll and coin count-up each frame; each one returns
        // early when it has nothing to do.
        SetShowwLastRound();
        UpdateBetTime();
        UpdateBonusCard();
        UpdatePlayerCoin();
    }
    /// <summary>
    /// 重置每格金額顯示
    /// </summary>
    public void DoResetBetData()
    {
        // Clears the cell amounts, their labels and the rate labels, but leaves the coin totals
        // alone.
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            mBetData[i].Lbl_BetMoney.text = "0";
            mBetData[i].BetMoney = 0;
            mBetData[i].Rate.text = "0.0";
        }
    }
    /// <summary>
    /// 重置下注數據與桌面
    /// </summary>
    public void DoNewGame()
    {
        // Returns to the bet sheet, then clears cells and highlights so the next round starts
        // empty.
        Button_ChangeSheet(0);
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            mBetData[i].Lbl_BetMoney.text = "0";
            mBetData[i].BetMoney = 0;
            mBetData[i].Rate.text = "0.0";
        }

        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            mVerticalAllBet[i].enabled = false;
            mHorizontalAllBet[i].enabled = false;
        }

        // SetButton uses mHaveBetData as last set by CheckBetData, so that call must come before
        // this one.
        ResetBonusCard();
        SetButton();
        mPanel_RePlay.SetActive(false);
        mLastRound = false;
        mTmpBetCoin = 0;
        BetCoin = 0;
        // Re-arming the timer at 28 lets UpdateBetTime reopen the countdown panel in the next BET
        // phase.
        mBetTimer = 28f;
        TotalMoney = 0;
        PrizeMoney = 0;
        mRcv_Result = false;
        mTmpPrizeMoney = 0;
        mUpdateBonusNumTimer = 1f;
        mStartUpdateBonusNum = false;
        mUpdateBonusNumIndex = 0;
    }
    /// <summary>
    /// 設定JP
    /// </summary>
    /// <param name="vJP"></param>
    private void SetJPMoney(int vJP)
    {
        if (mJPNum != null)
        {
            // Animates from 0 to the new value over one second.
            mJPNum.NumJumper(0, vJP, 1f);
        }
    }
    /// <summary>
    /// 設定下注格資訊
    /// </summary>
    /// <param name="vTableData"></param>
    public void SetBetData(rHorseRaceData vTableData)
    {
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            // Rates are shown with one decimal place: 12.5 stays "12.5" and 3 becomes "3.0".
            mBetData[i].Rate.text = vTableData.Rate[i].ToString("#0.0");
        }
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            // HorseNum[i] is the one-based horse number for row i; SetHorseData maps it to a data
            // row.
            SetHorseData(i, vTableData.HorseNum[i]);
        }

        if (mUI.HorseRace.NowStatus == eHorseRaceStatus.BET)
        {
            // Subtracts the time already spent in this phase, for a player joining late: 28 minus
            // 20 leaves 8 seconds. If 3 seconds or less remain, the bet UI is hidden.
            mBetTimer -= vTableData.OverTime;
            if (mBetTimer <= 3f)
            {
                mUI.HorseRace.ShowBetContainer(false);
                ShowTable(false);
                mPanel_BetTime.SetActive(false);
            }
            else
            {
                mUI.HorseRace.ShowBetContainer(true);
            }
        }
        if (mUI.HorseRace.NowStatus == eHorseRaceStatus.START)
        {
            // A table update received while the race is running goes to CheckNowRunStatus instead.
            CheckNowRunStatus(vTableData);
        }
    }
    /// <summary>
    /// 檢查現在的Run狀態
    /// </summary>
    /// <param name="vTableData"></param>
    private void CheckNowRunStatus(rHorseRaceData vTableData)
    {
        // Ranks and speed IDs are passed on first so a halfway restart or a normal start uses
        // current data.
        mUI.HorseRace.SetHorseRank(vTableData.HorseRank);
        mUI.HorseRace.SetHorseSpeedID(vTableData.HorseRunID);
        // When the owner reports a halfway join, the race restarts from the elapsed time and the
        // normal start below is skipped.
        if (mUI.HorseRace.IsHalfway)
        {
            //重新啟動遊戲
            mUI.HorseRace.DoHalfwayStart(vTableData.OverTime);
            return;
        }
        // The race is started and balance data prepared only once 5 seconds or less of elapsed
        // time are reported.
        if (vTableData.OverTime <= 5f)
        {
            mUI.HorseRace.DoStart();
            mUI.HorseRace.SetBalanceData();
        }
        
    }
    
    /// <summary>
    /// 設定下注格下注金額
    /// </summary>
    /// <param name="vIndex">第幾格</param>
    /// <param name="vMoeny">下注金額</param>
    private void SetBetMoney(int vIndex, ushort vMoney)
    {
        // Called once per confirmed entry. Base 1000, earlier bets 200 and an entry of 50 give the
        // cell +50, BetCoin 250 and PlayerCoin 750.
        SetCancelBetBackGround(USE_BUTTON_BACKGROUND_ENABLE);
        mBetData[vIndex].BetMoney += vMoney;
        mBetData[vIndex].Lbl_BetMoney.text = mBetData[vIndex].BetMoney.ToString();
        mTmpBetCoin += vMoney;
        BetCoin = mTmpBetCoin;
        PlayerCoin = mTmpPlayerCoin - mTmpBetCoin;
    }
    /// <summary>
    /// 重置下注
    /// </summary>
    private void ResetBet()
    {
        // Clears every cell and restores the shown coin to the base balance; cancel is grayed
        // because nothing is left to cancel.
        for (int i = 0; i < mBetData.Length; i ++)
        {
            mBetData[i].BetMoney = 0;
            mBetData[i].Lbl_BetMoney.text = mBetData[i].BetMoney.ToString();
        }
        PlayerCoin = mTmpPlayerCoin;
        mTmpBetCoin = 0;
        BetCoin = mTmpBetCoin;
        SetCancelBetBackGround(USE_BUTTON_BACKGROUND_GRAY);
    }
    /// <summary>
    /// 取消押注
    /// </summary>
    public void DoCancelBet()
    {
        // Applies a cancel: bets are cleared locally and the coin returns to base. Button states
        // then depend on whether the previous round had bets.
        for (int i = 0; i < mBetData.Length; i ++)
        {
            mBetData[i].BetMoney = 0;
            mBetData[i].Lbl_BetMoney.text = mBetData[i].BetMoney.ToString();
        }
        PlayerCoin = mTmpPlayerCoin;
        mTmpBetCoin = 0;
        BetCoin = mTmpBetCoin;
        // With earlier bets, continue becomes usable and auto is put in state 1, which also leaves
        // auto mode; without them, auto is locked in state 2 and continue grayed.
        if (mHaveBetData)
        {
            SetAutoBetBackGround(USE_BUTTON_BACKGROUND_DISABLE);
            SetContinueBackground(USE_BUTTON_BACKGROUND_ENABLE);
        }
        else
        {
            SetAutoBetBackGround(USE_BUTTON_BACKGROUND_AUTO_BET_OV_COIN);
            SetContinueBackground(USE_BUTTON_BACKGROUND_GRAY);
        }
        SetCancelBetBackGround(USE_BUTTON_BACKGROUND_GRAY);
        mCanAuto = false;
    }
    /// <summary>
    /// 續押
    /// </summary>
    /// <param name="vMoney"></param>
    public void DoContinueBet(ByteArrayBuffer vMsg)
    {
        // Cancel is enabled first, grayed by ResetBet, then enabled again by each SetBetMoney call
        // below.
        SetCancelBetBackGround(USE_BUTTON_BACKGROUND_ENABLE);
        ResetBet();
        SetContinueBackground(USE_BUTTON_BACKGROUND_GRAY);
        mRcv_Result = true;
        // The reply carries exactly one ushort per cell, in cell order, including zero amounts.
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            ushort tBetMoney = vMsg.ReadUShort();
            SetBetMoney(i, tBetMoney);
        }
        mCanAuto = true;
    }
    /// <summary>
    /// 讀取馬匹貼圖
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    IEnumerator LoadHorseMat(int vIndex, string vTexName)
    {
        TResObject zObject = new TResObject();
        // Textures are read from a language-specific folder under the app's persistent data path
        // and loaded through GameInfo.DataMgr.
        string zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/Mats/";
        string zMatName = "Mat_Horse";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(zPath, zMatName, vTexName, zObject));

        Texture tTex = zObject.Obj as Texture;
        // A missing texture leaves that HorseTex slot unchanged; SetMat would then assign whatever
        // that slot holds.
        if (tTex != null)
        {
            mBalanceHorseData.HorseTex[vIndex] = tTex;
        }
        zObject.Dispose(); zObject = null;
    }
    /// <summary>
    /// 設定馬兒資訊
    /// </summary>
    /// <param name="vIndex"></param>
    /// <param name="vHorseNum"></param>
    private void SetHorseData(int vIndex, byte vHorseNum)
    {
        // vHorseNum is one-based, so horse 3 reads data row 2.
        mHorseNamePercentage = GameInfo.DataMgr.Data_HorseNamePercentage.GetDataByIndex(vHorseNum - 1);
        // The score counter animates from 0 to the rating over five seconds.
        mHorseData[vIndex].Score.NumJumper(0, mHorseNamePercentage.Rating, 5f);
        
        mHorseData[vIndex].HorseName.text = mHorseNamePercentage.HorseName;
        // Name and number are also copied into the owner's horse status, which SetBalanceData
        // reads later.
        mUI.HorseRace.HorseStatus[vIndex].HorseName = mHorseNamePercentage.HorseName;
        mUI.HorseRace.HorseStatus[vIndex].HorseNumber = 0;
        mUI.HorseRace.HorseStatus[vIndex].HorseNumber = vHorseNum;
    }
    /// <summary>
    /// 調整換下馬Mat
    /// </summary>
    private void SetMat()
    {
        // Hides the previous winner's part, then shows the part at index Rcv_Top and puts its
        // texture on both the rider and horse materials.
        mBalanceHorseData.HorseNumber[mLastIndex].SetActive(false);
        mBalanceHorseData.HorseNumber[mUI.HorseRace.Rcv_Top].SetActive(true);
        mBalanceHorseData.BoyMat.mainTexture = mBalanceHorseData.HorseTex[mUI.HorseRace.Rcv_Top];
        mBalanceHorseData.HorseMat.mainTexture = mBalanceHorseData.HorseTex[mUI.HorseRace.Rcv_Top];
        mLastIndex = mUI.HorseRace.Rcv_Top;
    }
    /// <summary>
    /// 設定 玩家金額
    /// </summary>
    /// <param name="vCoin"></param>
    private void SetPlayerCoin(int vCoin)
    {
        mPlayerCoin = vCoin;
        mLbl_PlayerCoin.text = mPlayerCoin.ToString();
    }
    /// <summary>
    /// 設定玩家下注金額
    /// </summary>
    /// <param name="vBetCoin"></param>
    private void SetBetCoin(int vBetCoin)
    {
        // Writes the field and the bet label together.
        mBetCoin = vBetCoin;
        mLbl_BetCoin.text = mBetCoin.ToString();
    }
    /// <summary>
    /// 取得下注總數
    /// </summary>
    /// <returns></returns>
    private int GetHaveBetCount()
    {
        // Number of cells holding money; SendBetData sizes its message array with it.
        int tCount = 0;
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            if (mBetData[i].BetMoney > 0)
            {
                tCount++;
            }
        }
        return tCount;
    }
    /// <summary>
    /// 送出下注
    /// </summary>
    public void SendBetData()
    {
        // 取得下注的數量
        int tHaveBetCnt = GetHaveBetCount();
        
        // 實際下注的數量
        rHorseBetData[] zNowBetData = new rHorseBetData[tHaveBetCnt];
        // Packs the cells that hold money into a compact array in cell order, each going into the
        // first empty slot.
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i++)
        {
            if (mBetData[i].BetMoney > 0)
            {
                for (int j = 0; j < zNowBetData.Length; j++)
                {
                    if (zNowBetData[j] == null)
                    {
                        zNowBetData[j] = new rHorseBetData();
                        zNowBetData[j].Money = (ushort)mBetData[i].BetMoney;
                        // The kind sent is the one-based cell number.
                        zNowBetData[j].Kind = (byte)(mBetData[i].ID + 1);
                        break;
                    }
                }
            }
        }

        #region 檢查是否有押注數據
        // The packing above runs even when this check then stops the send, because the status and
        // amount check comes after it.
        if (CheckHaveBetData() == false)
        {
            return;
        }
        #endregion

        ByteArrayBuffer zBuf = new ByteArrayBuffer();

        zBuf.WriteByte(mUI.SeatID);
        zBuf.WriteByte(mUI.TableID);
        // Layout: seat, table, entry count, then a cell number and ushort amount per entry, the
        // same format as the other bet requests.
        zBuf.WriteByte((byte)tHaveBetCnt);

        for (int i = 0; i < zNowBetData.Length; i ++)
        {
            zBuf.WriteByte(zNowBetData[i].Kind);
            zBuf.WriteUShort(zNowBetData[i].Money);
        }

        GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eFish.Fish_Horse_SinglePutBet, zBuf);
    }
    /// <summary>
    /// 設定最後一局
    /// </summary>
    /// <param name="vBool"></param>
    void SetLastRound(bool vBool)
    {
        mLastRound = vBool;
        // Re-arms the blink at step 1 even when set to false; the steps only advance while
        // mLastRound is true.
        mLastRoundKind = 1;
    }
    /// <summary>
    /// 更新即將停止下注時間
    /// </summary>
    void SetShowwLastRound()
    {
        if (!mLastRound)
        {
            return;
        }
        // Steps advance every half second: show, hide, show, hide, so two blinks over two seconds,
        // then step 0 leaves the panel hidden.
        mLastRoundTimer -= Time.deltaTime;
        if (mLastRoundTimer > 0)
        {
            return;
        }
        mLastRoundTimer = 0.5f;
        switch (mLastRoundKind)
        {
            case 1:
                mPanel_LastRound.SetActive(true);
                mLastRoundKind = 2;
                break;
            case 2:
                mPanel_LastRound.SetActive(false);
                mLastRoundKind = 3;
                break;
            case 3:
                mPanel_LastRound.SetActive(true);
                mLastRoundKind = 4;
                break;
            case 4:
                mPanel_LastRound.SetActive(false);
                mLastRoundKind = 0;
                break;
        }
    }
    /// <summary>
    /// 設定結算表顯示
    /// </summary>
    /// <param name="vShow"></param>
    public void ShowBalanceTable(bool vShow)
    {
        if (vShow)
        {
            // Showing the balance table also hides the bonus card and applies the winning horse's
            // model and texture.
            mPanel_BalanceTable.SetActive(true);
            mBonusCard.Panel_BonusCard.SetActive(false);
            SetMat();
        }
        else
        {
            mPanel_BalanceTable.SetActive(false);
        }
    }
    /// <summary>
    /// 下注倒數
    /// </summary>
    void UpdateBetTime()
    {
        if (mUI.HorseRace == null)
        {
            return;
        }
        // The countdown runs only during BET and only while time is left.
        if (mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
        {
            return;
        }
        if (mBetTimer <= 0)
        {
            return;
        }
        // The hidden panel marks the first frame of a new bet phase. Auto betting runs here, once
        // per phase, lowering AutoCount before betting.
        if (!mPanel_BetTime.activeSelf)
        {
            mPanel_BetTime.SetActive(true);
            if (CheckCanAuto())
            {
                AutoCount--;
                DoAuto();
            }
            else if (mAutoMode)
            {
                SetAutoBetBackGround(USE_BUTTON_BACKGROUND_AUTO_BET_OV_COIN);
                SetContinueBackground(USE_BUTTON_BACKGROUND_GRAY);
                SetCancelBetBackGround(USE_BUTTON_BACKGROUND_GRAY);
            }
        }

        // Uses the owner's tick instead of Time.deltaTime.
        mBetTimer -= mUI.HorseRace.RealTick;
        if (mBetTimer > 0)
        {
            // Digits come from whole seconds: 17.4 gives tens 1 and units 7, using the same number
            // sprite prefix as the counters.
            mTimer1.spriteName = "UIH_N4_" + (int)(mBetTimer / 10);
            mTimer2.spriteName = "UIH_N4_" + (int)(mBetTimer % 10);
            // The warning sound is requested on every frame whose whole-second display reads 07.
            if (CheckIsLastTime((int)(mBetTimer / 10), (int)(mBetTimer % 10)))
            {
                mUI.HorseRace.PlayAudio(eHorseRaceAudio.LastTip);
            }
        }
        else
        {
            // Hiding the panel at zero also blocks manual bets and the continue, cancel and auto
            // buttons.
            mPanel_BetTime.SetActive(false);
        }
    }
    /// <summary>
    /// 檢查是否是倒數前7秒
    /// </summary>
    private bool CheckIsLastTime(int vTime1, int vTime2)
    {
        // True only for tens 0 and units 7, that is, a display of 07.
        if (vTime1 != 0)
        {
            return false;
        }
        if (vTime2 != 7)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 更新發送下注數據時間
    /// </summary>
    void UpdateSendBetDta()
    {
        if (!CheckHaveBetData())
        {
            return;
        }
        mSendBetDataTimer -= Time.deltaTime;
        if (mSendBetDataTimer <= 0)
        {
            mSendBetDataTimer = Const_HorseRace.SendBetTime;
            SendBetData();
        }
    }
    /// <summary>
    /// 檢查是否有下下注數據
    /// </summary>
    /// <returns></returns>
    bool CheckHaveBetData()
    {

        // True only during BET with at least one cell holding money.
        if (mUI.HorseRace == null)
        {
            return false;
        }
        if (mUI.HorseRace.NowStatus != eHorseRaceStatus.BET)
        {
            return false;
        }

        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            if (mBetData[i].BetMoney > 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 收到下注結果
    /// </summary>
    public void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        mRcv_Result = true;
        // Layout: a count byte, then for each entry a one-based cell byte and a ushort amount. For
        // example, 2, (3, 100), (5, 50) adds 100 to index 2 and 50 to index 4.
        byte Count = vMsg.ReadByte();
        byte tAkind = 0;
        ushort tMoney = 0;
        for (int i = 0; i < Count; i ++)
        {
            tAkind = vMsg.ReadByte();
            tMoney = vMsg.ReadUShort();
            // Amounts are added to the cells, not replaced, and each one also updates the coin
            // totals in SetBetMoney.
            SetBetMoney((byte)(tAkind - 1), tMoney);
        }
        mCanAuto = true;
        // After the confirmed entries are applied, the saved bet is copied from the cells so
        // continue and auto can replay it.
        DoSetSaveData();
    }
    /// <summary>
    /// 設定總獎金
    /// </summary>
    /// <param name="vMoney"></param>
    private void SetTotalMoney(int vMoney)
    {
        mBalanceData.TotalMoney.NumJumper(0, vMoney, 2f);
    }
    /// <summary>
    /// 設定結算表數據
    /// </summary>
    /// <param name="vTop">獎牌第一</param>
    /// <param name="vTwo">獎牌第二</param>
    public void SetBalanceData(byte vTop, byte vTwo)
    {
        //設定獎牌
        mBalanceData.SingleWin.Score.text = vTop.ToString();
        byte tTmep = 0;
        if (vTop > vTwo)
        {
            tTmep = vTop;
            vTop = vTwo;
            vTwo = tTmep;
        }
        mBalanceData.DoubleWin.Score.text = vTop.ToString() + " - " + vTwo.ToString();

        //獎金最大馬
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            if (mUI.HorseRace.HorseStatus[i].Rcv_Rank == 1)
            {
                mBalanceData.HorseNumber.text = (i + 1).ToString();
                mBalanceData.HorseName.text = mUI.HorseRace.HorseStatus[i].HorseName;
                break;
            }
        }
    }
    /// <summary>
    /// 收到結算表獎金數據
    /// </summary>
    /// <param name="vMsg"></param>
    /// <returns></returns>
    public IEnumerator SetBalaceWinData(ByteArrayBuffer vMsg)
    {
        // Fields are read in this fixed order. Rates come in tenths (35 shows 3.5). Win amounts
        // are divided by 10 with integer truncation, so 1234 becomes 123.
        int tPlayerCoin = vMsg.ReadInt();
        float tWin1Rate = vMsg.ReadUShort() / 10f;
        ushort tWin1Coin = vMsg.ReadUShort();
        int tWin1Money = vMsg.ReadInt() / 10;
        float tWin2Rate = vMsg.ReadUShort() / 10f;
        ushort tWin2Coin = vMsg.ReadUShort();
        int tWin2Money = vMsg.ReadInt() / 10;

        bool tGetMoney = false;
        mBalanceData.SingleWin.Rate.text = tWin1Rate.ToString("#0.0");
        mBalanceData.SingleWin.BetMoney.text = tWin1Coin.ToString();
        mBalanceData.DoubleWin.Rate.text = tWin2Rate.ToString("#0.0");
        mBalanceData.DoubleWin.BetMoney.text = tWin2Coin.ToString();
        mBalanceData.SingleWin.GetMoney.NumJumper(0, tWin1Money, 2f);
        mBalanceData.DoubleWin.GetMoney.NumJumper(0, tWin2Money, 2f);

        // The money sound plays up to three times, once per stage, when either line or the JP
        // prize paid out.
        if (tWin1Money > 0 || tWin2Money > 0 || mTmpPrizeMoney > 0)
        {
            mUI.HorseRace.PlayAudio(eHorseRaceAudio.UpdateMoney);
            tGetMoney = true;
        }
        // The JP counter starts its two-second animation, and the total is computed two seconds
        // later from the counter's current value.
        PrizeMoney = mTmpPrizeMoney;
        yield return new WaitForSeconds(2);
        TotalMoney = tWin1Money + tWin2Money + mPrizeMoney.Value;
        
        if (tGetMoney)
        {
            mUI.HorseRace.PlayAudio(eHorseRaceAudio.UpdateMoney);
        }
        yield return new WaitForSeconds(2);


        // The coin count-up starts only if the owner allows the balance. The base balance is set
        // to the new coin at the end so later bets start from it.
        if (mUI.HorseRace.CheckCanBalance())
        {
            SetUpdateMoneyData(Const_HorseRace.UpdatePlayerCoinTime, tPlayerCoin);
        }


        if (tGetMoney)
        {
            mUI.HorseRace.PlayAudio(eHorseRaceAudio.UpdateMoney);
        }
    
        if (mUI.HorseRace.CheckCanBalance())
        {
            mTmpPlayerCoin = tPlayerCoin;
        }
    }
    /// <summary>
    /// 設定更新玩家金額條件
    /// </summary>
    /// <param name="vTime"></param>
    /// <param name="vTrueMoney"></param>
    void SetUpdateMoneyData(float vTime, int vTrueMoney)
    {
        mUpdateMoneyData.UpdateMoney = true;
        mUpdateMoneyData.UseTime = vTime;
        // Rate per second from the shown coin to the target: going from 1000 to 1600 over 2
        // seconds gives 300 per second.
        mUpdateMoneyData.SecMoney = (vTrueMoney - PlayerCoin) / vTime;
        mUpdateMoneyData.TotalMoney = vTrueMoney;
    }
    /// <summary>
    /// 更新玩家金額
    /// </summary>
    void UpdatePlayerCoin()
    {
        // 如果沒有接收到更新玩家金額的訊息 就返回
        if (!mUpdateMoneyData.UpdateMoney)
        {
            return;
        }
        // 如果不能顯示結算表 就返回
        if (!mUI.HorseRace.CheckCanBalance())
        {
            return;
        }
        mUpdateMoneyData.UseTime -= Time.deltaTime;
        // When time runs out or the target is reached, the shown coin snaps to the exact total. A
        // target below the current coin also snaps at once.
        if (mUpdateMoneyData.UseTime <= 0 || PlayerCoin >= mUpdateMoneyData.TotalMoney)
        {
            // 如果剩下的時間結束 或者 玩家金額大於或等於總額 就把 玩家金額設置成 總額
            mUpdateMoneyData.UpdateMoney = false;
            PlayerCoin = mUpdateMoneyData.TotalMoney;
        }
        else 
        {
            // 每秒更新的金額量 X Time.deltaTime 每桢的時間 
            PlayerCoin += (int)(mUpdateMoneyData.SecMoney * Time.deltaTime);
        }
    }
    /// <summary>
    /// 設定馬匹獎卡號碼
    /// </summary>
    /// <param name="vNumber"></param>
    public void SetHorseCardNum(byte[] vNumber)
    {
        // A first byte of 0 means no bonus card this round, and only the balance card is hidden.
        if (vNumber[0] > 0)
        {
            mBalanceData.BonusCard.SetActive(true);
            mBonusCard.Panel_BonusCard.SetActive(true);
            // The numbers are copied for UpdateBonusCard's roll. The balance-table digits use a
            // different sprite prefix for the first, second and later positions.
            for (int i = 0; i < vNumber.Length; i ++)
            {
                mBonusNumber[i] = vNumber[i];
            }
            string tName = string.Empty;
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
            {
                if (i == 0)
                {
                    tName = "UIH_N2_" + vNumber[i];
                }
                else if (i == 1)
                {
                    tName = "UIH_N3_" + vNumber[i];
                }
                else
                {
                    tName = "UIH_N4_" + vNumber[i];
                }
                mBalanceData.BonusNumber[i].spriteName = tName;
            }
        }
        else
        {
            mBalanceData.BonusCard.SetActive(false);
        }
    }
    /// <summary>
    /// 重置獎卡號碼
    /// </summary>
    private void ResetBonusCard()
    {
        // Sets every slot to digit 0, with the same three per-position prefixes as the other digit
        // displays.
        string tName = string.Empty;
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            if (i == 0)
            {
                tName = "UIH_N2_0";
            }
            else if (i == 1)
            {
                tName = "UIH_N3_0";
            }
            else
            {
                tName = "UIH_N4_0";
            }
            mBonusCard.BonusNum[i].spriteName = tName;
        }
    }
    /// <summary>
    /// 使用自動押注
    /// </summary>
    public void DoAuto()
    {

        //先取消押注再押注
        ResetBet();
        // 確認取消押注按鈕
        Button_CancelBet(null);

        // 將取消押注按鈕變成可以用狀態
        SetCancelBetBackGround(USE_BUTTON_BACKGROUND_ENABLE);
        // 確認續押按鈕
        Button_Continue(null);
        
    }
    /// <summary>
    /// 檢查可否顯示自動模式
    /// </summary>
    /// <returns></returns>
    bool CheckCanShowAuto()
    {
        //--自動模式
        if (mAutoMode)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 檢查可否使用自動注入
    /// </summary>
    /// <returns></returns>
    bool CheckCanAuto()
    {
        //--檢查是否自動模式
        if (!mAutoMode)
        {
            return false;
        }
        

        //--檢查次數
        if (AutoCount <= 0)
        {
            mPanel_AutoCount.SetActive(false);
            SetAutoBetBackGround(USE_BUTTON_BACKGROUND_DISABLE);
            return false;
        }

        //--檢查狀態
        if (mNowStatus != eHorseRaceStatus.BET)
        {
            return false;
        }

        //--檢查儲存金額是否為0
        if (GetSaveMoneyTotalValue() <= 0)
        {
            return false;
        }

        //--檢查金額否足夠
        if (mPlayerCoin < GetSaveMoneyTotalValue())
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 設定遊戲狀態
    /// </summary>
    /// <param name="vStatus"></param>
    private void SetGameStatus(eHorseRaceStatus vStatus)
    {
        mNowStatus = vStatus;
        switch (mNowStatus)
        {
            case eHorseRaceStatus.NONE:
                break;
            case eHorseRaceStatus.READY:
                break;
            case eHorseRaceStatus.BET:
                break;
            case eHorseRaceStatus.START:
                break;
            case eHorseRaceStatus.END:
                break;
        }
    }
    /// <summary>
    /// 設定按鈕反灰 與 押注按鈕反灰
    /// </summary>
    void SetButton()
    {
        //--Continue & CancelBet
        if (mAutoMode)
        {
            SetContinueBackground(USE_BUTTON_BACKGROUND_GRAY);
            SetCancelBetBackGround(USE_BUTTON_BACKGROUND_ENABLE);
        }
        else
        {
            if (mHaveBetData)
            {
                SetContinueBackground(USE_BUTTON_BACKGROUND_ENABLE);
                SetAutoBetBackGround(USE_BUTTON_BACKGROUND_DISABLE);
            }
            else
            {
                SetContinueBackground(USE_BUTTON_BACKGROUND_GRAY);
                SetAutoBetBackGround(USE_BUTTON_BACKGROUND_AUTO_BET_OV_COIN);
            }
            SetCancelBetBackGround(USE_BUTTON_BACKGROUND_GRAY);
        }
    }
    /// <summary>
    /// 設定JP彩金數據
    /// </summary>
    /// <param name="vKind"></param>
    /// <param name="vJP"></param>
    public void SetPrize(byte vKind, ulong vJP)
    {
        // Only kind 25 is handled. While the race is in START, the value is kept for
        // UpdateJpMoney; otherwise the counter animates from its current value over one second.
        if (vKind != 25)
        {
            return;
        }

        if (mUI.HorseRace != null && mUI.HorseRace.NowStatus == eHorseRaceStatus.START)
        {
            mTmpJpMoney = (int)vJP;
            return;
        }

        mJPNum.NumJumper(mJPNum.Value, (int)vJP, 1f);
    }
    /// <summary>
    /// 收到JP獎金訊息
    /// </summary>
    /// <param name="vMsg"></param>
    public void GetJpPrize(ByteArrayBuffer vMsg)
    {
        // Kind and amount are read before the kind check, so the message is always fully consumed.
        byte tKind = vMsg.ReadByte();
        int tMoney = vMsg.ReadInt();

        if (tKind != 25)
        {
            return;
        }

        // Held until SetBalaceWinData shows it on the balance table and counts it into the total.
        mTmpPrizeMoney = tMoney;
    }
    /// <summary>
    /// 設定結算表JP數值
    /// </summary>
    /// <param name="vPrizeMoney"></param>
    private void SetGetPrizeMoney(int vPrizeMoney)
    {
        // Does nothing if called before Init has created the counter.
        if (mPrizeMoney == null)
        {
            return;
        }
        mPrizeMoney.NumJumper(0, vPrizeMoney, 2f);
    }
    /// <summary>
    /// 設定開獎紀錄
    /// </summary>
    public void SetLotteryRecord(ByteArrayBuffer vMsg)
    {
        // For each history row: one rank byte per finishing place, then the two rates as ushorts.
        // A row with either rate equal to 0 is hidden after being filled.
        byte[] tData = new byte[Const_HorseRace.Max_HorseCount];
        ushort tRate1 = 0, tRate2 = 0;
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i ++)
        {
            // Rows are shown again before filling, so a row hidden by an earlier record can
            // reappear.
            if (mLotteryRecode[i].Panel_Index.activeSelf == false)
            {
                mLotteryRecode[i].Panel_Index.SetActive(true);
            }
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j ++)
            {
                tData[j] = vMsg.ReadByte();
                mLotteryRecode[i].RankNumber[j].spriteName = GetRankNumberName(j, tData[j]);
            }
            tRate1 = vMsg.ReadUShort();
            tRate2 = vMsg.ReadUShort();
            SetLotteryRate(i, tRate1, tRate2);

            if (tRate1 == 0 || tRate2 == 0)
            {
                mLotteryRecode[i].Panel_Index.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 設定單雙倍率
    /// </summary>
    private void SetLotteryRate(int vIndex ,ushort vRate1, ushort vRate2)
    {
        // The layout depends on the digit count. Two digits hide the first slot: 45 shows 4 and 5.
        // Any other count fills all three slots: 123 shows 1, 2, 3 and 7 shows 0, 0, 7.
        int tIndex1 = vRate1.ToString().Length;
        int tIndex2 = vRate2.ToString().Length;
        int tRate1 = vRate1;
        int tRate2 = vRate2;
        if (tIndex1 == 2)
        {
            mLotteryRecode[vIndex].SingleRate[0].enabled = false;
            mLotteryRecode[vIndex].SingleRate[1].spriteName = "UIH_N2_" + (vRate1 / 10).ToString();
            mLotteryRecode[vIndex].SingleRate[2].spriteName = "UIH_N2_" + (vRate1 % 10).ToString();
        }
        else
        {
            mLotteryRecode[vIndex].SingleRate[0].enabled = true;
            tRate1 = vRate1 / 100;
            mLotteryRecode[vIndex].SingleRate[0].spriteName = "UIH_N2_" + tRate1.ToString();
            tRate1 = (vRate1 % 100) / 10;
            mLotteryRecode[vIndex].SingleRate[1].spriteName = "UIH_N2_" + tRate1.ToString();
            tRate1 = vRate1 % 10;
            mLotteryRecode[vIndex].SingleRate[2].spriteName = "UIH_N2_" + tRate1.ToString();
        }

        // The double rate follows the same digit rules as the single rate but uses its own sprite
        // prefix.
        if (tIndex2 == 2)
        {
            mLotteryRecode[vIndex].DoubleRate[0].enabled = false;
            mLotteryRecode[vIndex].DoubleRate[1].spriteName = "UIH_N3_" + (vRate2 / 10).ToString();
            mLotteryRecode[vIndex].DoubleRate[2].spriteName = "UIH_N3_" + (vRate2 % 10).ToString();
        }
        else
        {
            mLotteryRecode[vIndex].DoubleRate[0].enabled = true;
            tRate2 =  vRate2 / 100;
            mLotteryRecode[vIndex].DoubleRate[0].spriteName = "UIH_N3_" + tRate2.ToString();
            tRate2 = (vRate2 % 100) / 10;
            mLotteryRecode[vIndex].DoubleRate[1].spriteName = "UIH_N3_" + tRate2.ToString();
            tRate2 = vRate2 % 10;
            mLotteryRecode[vIndex].DoubleRate[2].spriteName = "UIH_N3_" + tRate2.ToString();
        }
    }
    /// <summary>
    /// 取得鎖碼材質名稱
    /// </summary>
    /// <param name="vRankIndex"></param>
    /// <param name="vHorseNumber"></param>
    /// <returns></returns>
    private string GetRankNumberName(int vRankIndex, byte vHorseNumber)
    {
        string tName = string.Empty;
        // Position 0 and position 1 each get their own prefix, and every later position uses the
        // third one, as in the bonus-card digits.
        if (vRankIndex == 0)
        {
            tName = "UIH_N2_" + vHorseNumber.ToString();
        }
        else if (vRankIndex == 1)
        {
            tName = "UIH_N3_" + vHorseNumber.ToString();
        }
        else
        {
            tName = "UIH_N4_" + vHorseNumber.ToString();
        }
        return tName;
    }
    /// <summary>
    /// 取得獎卡背景名稱
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    private string GetSpriteName(int vIndex)
    {
        // Returns only the per-position prefix; callers append the digit.
        string tName = string.Empty;
        if (vIndex == 0)
        {
            tName = "UIH_N2_";
        }
        else if (vIndex == 1)
        {
            tName = "UIH_N3_";
        }
        else
        {
            tName = "UIH_N4_";
        }
        return tName;
    }
    /// <summary>
    /// 設定獎卡背景
    /// </summary>
    public void SetBonusCardBackground()
    {
        string tName = string.Empty;
        // Tables 1 and 4, 2 and 5, and 3 and 6 share a background sprite.
        switch (mUI.TableID)
        {
            case 1:
            case 4:
                tName = "UIH_21";
                break;
            case 2:
            case 5:
                tName = "UIH_26";
                break;
            case 3:
            case 6:
                tName = "UIH_25";
                break;
        }
        mUI.FindChild("Panel_HorseRace/UI_03/BACK").GetComponent<UISprite>().spriteName = tName;
    }
    /// <summary>
    /// 更新獎卡號碼
    /// </summary>
    void UpdateBonusCard()
    {
        if (!mStartUpdateBonusNum)
        {
            return;
        }
        // Rolling stops for good once the index passes 6, until DoNewGame resets it.
        if (mUpdateBonusNumIndex > 6)
        {
            return;
        }
        mUpdateBonusNumTimer -= Time.deltaTime;
        // Each second the current slot gets its real number and the index moves on. In between,
        // the slot shows a random digit from 1 to 6 every frame, because the upper bound of
        // Random.Range for ints is exclusive.
        if (mUpdateBonusNumTimer <= 0)
        {
            mBonusCard.BonusNum[mUpdateBonusNumIndex].spriteName = GetSpriteName(mUpdateBonusNumIndex) + mBonusNumber[mUpdateBonusNumIndex].ToString();
            mUpdateBonusNumIndex ++;
            mUpdateBonusNumTimer = 1f;
            // After the sixth slot is fixed, the seventh slot gets its real number at once with no
            // roll, and rolling ends.
            if (mUpdateBonusNumIndex >= 6)
            {
                mStartUpdateBonusNum = false;
                mBonusCard.BonusNum[mUpdateBonusNumIndex].spriteName = GetSpriteName(mUpdateBonusNumIndex) + mBonusNumber[mUpdateBonusNumIndex].ToString();
            }
        }
        else
        {
            int tRanNum = UnityEngine.Random.Range(1, 7);
            mBonusCard.BonusNum[mUpdateBonusNumIndex].spriteName = GetSpriteName(mUpdateBonusNumIndex) + tRanNum.ToString();
        }
    }
    /// <summary>
    /// 重置玩家金額
    /// </summary>
    public void ResetPlayerCoin()
    {
        // Same reset as ResetBet, but public: cells cleared, coin back to base, cancel grayed.
        for (int i = 0; i < mBetData.Length; i ++)
        {
            mBetData[i].BetMoney = 0;
            mBetData[i].Lbl_BetMoney.text = mBetData[i].BetMoney.ToString();
        }
        PlayerCoin = mTmpPlayerCoin;
        mTmpBetCoin = 0;
        BetCoin = mTmpBetCoin;
        SetCancelBetBackGround(USE_BUTTON_BACKGROUND_GRAY);
    }
    /// <summary>
    /// 設定自動次數
    /// </summary>
    /// <param name="vCount"></param>
    private void SetAutoCount(int vCount)
    {
        // Before Init has found the label, the count is not stored either.
        if (mLbl_AutoCount == null)
        {
            return;
        }
        mAutoCount = vCount;
        // The label shows the count followed by a unit suffix.
        mLbl_AutoCount.text = mAutoCount.ToString() + "次";
    }
    /// <summary>
    /// 設定計算用JP
    /// </summary>
    public void UpdateJpMoney()
    {
        // A held value of 0 means nothing is waiting. After applying it the field is cleared, so
        // it is applied once.
        if (mTmpJpMoney > 0)
        {
            mJPNum.NumJumper(mJPNum.Value, mTmpJpMoney, 1f);
            mTmpJpMoney = 0;
        }
    }
    /// <summary>
    /// 設定注意事項
    /// </summary>
    void SetComment()
    {
        string tComment = string.Empty;
        // The notes sheet text is looked up by a numeric string ID in Const_Common.
        tComment = Const_Common.GetDataString(30004);
             
        mUI.FindChild("Panel_HorseRace/UI_01/A01/03/Comment").GetComponent<UILabel>().text = tComment;
    }
    /// <summary>
    /// 設定桌位
    /// </summary>
    public void SetTable()
    {
        UISprite zSprTable = mUI.FindChild("Panel_HorseRace/UI_01/A01/TableID").GetComponent<UISprite>();
        
        // The badge is first put at its normal spot. Tables 1 to 3 get a named sprite, and any
        // other table moves it far off to the right at x 20000.
        zSprTable.gameObject.transform.localPosition = new Vector3(-430, 285, 0);
        
        switch (mUI.TableID)
        {
            
            case 1:
                zSprTable.spriteName = "NewPlayer";
                break;
            case 2:
                zSprTable.spriteName = "PlatinumPlayer";
                break;
            case 3:
                zSprTable.spriteName = "GoldPlayer";
                break;
            default:
                zSprTable.gameObject.transform.localPosition = new Vector3(20000, 285, 0);
                break;
        }
    }
    /// <summary>
    /// 檢查是否有勾選押注
    /// </summary>
    public void CheckBetData()
    {
        // Sets mHaveBetData to whether any cell holds money. SetButton and DoCancelBet read it
        // later, so it has to run before them to reflect the ended round.
        for (int i = 0; i < Const_HorseRace.Max_BetSelect; i ++)
        {
            if (mBetData[i].BetMoney > 0)
            {
                mHaveBetData = true;
                return;
            }
        }
        mHaveBetData = false;
    }
    /// <summary>
    /// 獲取Table移動的Position.X
    /// </summary>
    /// <returns>Position.X</returns>
    float GetMovePosX()
    {
        float tPosX = 0;
        // 1/2螢幕 - Table標尺 + BetContainer按鈕長
        tPosX = (GameInfo.UIMgr.GameScreenSize.x / 2) - 476 + 802;
        return -tPosX;
    }
}
