/*
 * Runs the client side of a Red Dog card table. Awake and Init build the UI and audio. Server
 * messages then drive the round: Rcv_RedDogNowGameType moves mStage and queues deal steps through
 * mDealKind, and Rcv_GameKindType brings card values, bets, ranking, bonus rate and settlement.
 * Update polls flags every frame to run the card-reveal drag, arrows, lamps, chip clearing, bonus
 * lights and slot reels. Coroutines started by DoDealDisplay animate dealing and opening the three
 * banker cards. Player actions go out as protocol 31 messages, and local money and chip stacks
 * change only when the replies arrive. Auto mode replays the continue-bet path each round.
 */
using System.Collections;
using UnityEngine;
using LanmeLor.Memory;

public class ORedDog : OBaseTableGame//OBaseGame
{
    /// <summary>
    /// Count of banker card slots; Init bounds its banker card loop with it, while InitBankInfo and
    /// RecoverCard use a literal 3 or 2.
    /// </summary>
    private readonly byte MAX_Card = 3;
    /// <summary>
    /// Seconds of betting countdown set when stage type 2 arrives; Init starts StageTime 0.8 s
    /// above this before the first round.
    /// </summary>
    private readonly float MAX_BetTime = 10.3f;
    /// <summary>
    /// Sizes mPlayerData and bounds the seat and chip-slot loops; mBetCoin has one more stack,
    /// index 20, for the player's own doubled bet.
    /// </summary>
    private readonly byte MAX_Player = 20;//玩家數量(在位置上才算)
    //--------------------------------------------------成員變數宣告----------------------------------------------------
    #region 成員變數宣告
    private GameObject mPanel_DoubleMsgBox;//是否加倍的對話框
    private GameObject mPanel_WaitInGame;//等待區底圖
    private GameObject mPanel_Title;//回合開始標題
    /// <summary>
    /// Parked at x=880 by Init and ShowBet(false); ShowBet(true) slides it to x=0 when betting
    /// opens.
    /// </summary>
    private GameObject mPanel_BetClip;//下注區
    private GameObject mPanel_Option;//按鈕區
    private GameObject mPanel_Rank;//全部人下注額
    private GameObject mPanel_RankMark;//全部人下注額一故
    private GameObject mWinEffect;//贏特效
    private GameObject mLoseEffect;//輸特效
    private GameObject mCoinEffect;//彩金特效
    private GameObject mPanel_BonusTitle;//彩金標題
    private UISprite mSp_StageTitle;//回合開始標題
    private UISprite mSp_WaitTIme;//按下注倒數時間
    /// <summary>
    /// Four arrows shown to the revealer; ClearArrow and ShowArrow turn the drag progress of the 3D
    /// card into how many stay visible.
    /// </summary>
    private UISprite[] mPanel_Arrow;//箭頭
    private UISprite mSp_StageBG;//回合底色
    private UILabel mLbl_PlayerMoney;//自己的金額
    private UILabel mLbl_PlayerBetValue;//自己的下注值
    private UILabel mLbl_MeCardPlayerName;//揭牌者暱稱
    private UILabel mLbl_AddMoney;//贏得金額
    private UIButton mBtn_ClearBet;//自己的下注清空
    private UIButton mBtn_ContinueBet;//自己的繼續下注
    private UIButton mBtn_AutoStop;//自動下注
    private OUINum mBonusMoney;//彩金金額
    private Material m3DCardMat_NoValue;//3D卡片材質(無牌)
    private Material m3DCardMat_Value;//3D卡片材質(有牌)
    /// <summary>
    /// Index 0 holds the card back; a face is read at Number + CardColor*13, which is why CardColor
    /// is lowered by one when received.
    /// </summary>
    private UITexture[] mTex_Card;//全部卡片材質(52張+1張牌底)
    //各分支材質、音效資料------------------------------------------------------------------------------------
    private TAudio mAud_Wait;//背景音樂(等待)
    private TAudio mAud_Start;//背景音樂(開始下注)
    private TAudio mAud_Chip;//下注&加倍音效
    private TAudio mAud_Clean;//清除音效
    private TAudio mAud_Back;//背景音樂(比大小中)
    private TAudio mAud_Even;//雙數音效
    private TAudio mAud_21;//21音效
    private TAudio mAud_41;//41音效
    private TAudio mAud_51;//51音效
    private TAudio mAud_WheelShow;//(彩金)輪子標題進入音效
    private TAudio mAud_WheelStart;//(彩金)轉盤開始音效
    private TAudio mAud_WheelMove;//(彩金)轉盤倍率滑動音效
    private TAudio mAud_Coin;//(彩金)金條音效
    private TAudio mAud_Win;//贏得音效
    private TAudio mAud_Tie;//平局音效
    private TAudio mAud_Lose;//輸音效
    //其餘成員變數
    private rBankCard mBankBase;//莊家資料
    /// <summary>
    /// This round's bet: raised per accepted chip, set to the previous total on continue, zeroed on
    /// clear and moved into mBeforeBetData at each new game.
    /// </summary>
    private rBCData mTempBetData;  //暫存個人下注資料
    /// <summary>
    /// Last round's non-zero bet, replayed by continue bet and auto mode; a round with no bet
    /// leaves it unchanged.
    /// </summary>
    private rBCData mBeforeBetData;//前回個人下注資料
    private rDogModel mDog;//狗相關模型
    private rBetCoin mBetCoin;//籌碼下注區(含自己)籌碼01
    private rJoinTablePlayer[] mPlayerData;//玩家資料
    /// <summary>
    /// One entry per other player, keyed by SeatIndex where 0 means free, holding the running bet
    /// total from stage kind 2.
    /// </summary>
    private rGapBetData[] mTotalPlayerBetData;//全部玩家下注資料
    /// <summary>
    /// Filled from index 0 by Rcv_Clearing, one entry per settled seat, in message order.
    /// </summary>
    private rGapBetData[] mWinMoneyData;//全部玩家結算資料
    /// <summary>
    /// Five ranking rows as received by SetRankBetData; a PlayerID of 0 marks an empty row.
    /// </summary>
    private rRedDogBetMoney[] mRankData;//排行榜資料
    private rRedDogRank[] mRankLbl;//排行榜UI
    private rTie mTie;//平局
    private rBonusItem mBonusBar;//彩金轉輪
    private TRedDogAutoStop mRedDogAutoStop;//AutoStop
    //
    private int mOldStTime = 0;//上次StageTime
    /// <summary>
    /// PlayerMoney captured by ResetPlayerInfo at each new game; DoClearBetData restores it because
    /// chips already taken off PlayerMoney locally must be given back on a clear.
    /// </summary>
    private int mThisGameInitMoney;//本次遊戲初始金錢
    /// <summary>
    /// Raised by Rcv_OtherPlayer, lowered by Rcv_PlayerLeave, replaced by SetPlayerInfo;
    /// SetRankBetData uses it to decide whether a lone ranked player is shown.
    /// </summary>
    private int mInGamePlayerCount = 0;//遊戲中的玩家人數
    private int mBounsLightCount = 0;//彩金閃燈計數器
    private int mBounsLight = 0;//彩金閃燈用
    /// <summary>
    /// Received in stage kind 12; the tens digit goes to the blue reel, the units digit to the red
    /// reel, and the payout counted up is (mBonusRate + 1) times the bet.
    /// </summary>
    private int mBonusRate = 0;//彩金倍率(0-99)
    /// <summary>
    /// Set by CheckWinOrLose, or preset to 2 when MoveKind is 3, and read by StartAni at the end of
    /// the round; 0 plays no result effect.
    /// </summary>
    private byte mWinOrLoseKind = 0;//1:贏,2:平,3:輸
    private byte mTurnSlotKind = 0;//轉轉
    /// <summary>
    /// 1 counts down only the red reel timer, 2 counts down both; TurnSlotNumber sets it as the
    /// reels speed up and slow down.
    /// </summary>
    private byte mSlotTImerKind = 0;//計時器種類
    private int mPlayerWinMoney = 0;//玩家贏得的金額
    /// <summary>
    /// Current step of the deal chain run by DoDealDisplay: 1 deals face down, 2 flips, 3 deals the
    /// third card, 4 shows the 3D card, 5 opens it. Each step is reset to 0 once its coroutine
    /// starts, so it runs once.
    /// </summary>
    private byte mDealKind = 0;//發牌種類
    /// <summary>
    /// Kind 0 makes BounsLight do nothing while bBounsLight stays set.
    /// </summary>
    private byte mBounsLightKind = 0;//1:伸長3格,2:縮回3格,3:全亮,4:格格閃
    //
    private bool bReceive = false;//開牌處理用的收到confim
    /// <summary>
    /// Seat of the player who reveals the third card; 0 means no player, and then MoveLastCard
    /// sends the open message itself.
    /// </summary>
    private byte mMeCardIdx = 0;//揭牌者Index
    private bool bMoveArrow = false;//移動方向指示
    private bool bChangePoint = false;//是否換位
    private bool bShineLight = false;//路燈閃爍
    /// <summary>
    /// Set in kind 3 when the first two numbers match; it switches CheckWinOrLose to the pair rules
    /// and moves the dog walk from the flip to the open.
    /// </summary>
    private bool bPairNum = false;//是否是對子
    private bool bCoinClear = false;//是否清空籌碼
    /// <summary>
    /// Raised by Rcv_Clearing for a win so MoveCoin adds mPlayerWinMoney to the money label after
    /// the chips are cleared.
    /// </summary>
    private bool bAddPlayerMoney = false;//需要加錢
    /// <summary>
    /// Marks the clear-then-rebet sequence of continue bet, so DoClearBetData, Send_ClearBet,
    /// Rcv_BetResult and DoBetMoney take their continue branches.
    /// </summary>
    private bool bBetContinue = false;//繼續下注狀態參數
    /// <summary>
    /// Set when MoveKind 14 arrives; the normal dog walk and lamp flashing give way to the bonus
    /// walk, light show and slot reels. InitSlot clears it.
    /// </summary>
    private bool bBouns = false;//是否有彩金
    private bool bBounsLight = false;//彩金轉盤時狗的燈光效果
    private bool bEndBoundLight = false;//彩金轉完結束燈光效果
    /// <summary>
    /// Once the ranking panel has been shown this round, later updates keep refreshing it even with
    /// a single ranked entry.
    /// </summary>
    private bool bUpdateRank = false;//更新過一次排行榜
    private bool bTurnSlot = false;//是否轉輪子
    /// <summary>
    /// Latched once the red reel has slowed to 12; from then on a wrapping sprite matching
    /// RedLotteryNumber stops the reel.
    /// </summary>
    private bool bStopRunRedSlot = false;//是否可以停止(左轉輪)
    private bool bStopRunBlueSlot = false;//是否可以停止ction(右轉輪)
    /// <summary>
    /// Blocks another chip bet while one is waiting for Rcv_BetResult.
    /// </summary>
    private bool bDoBet = false;//傳送下注訊息
    private bool bAuto = false;//自動押注
    private Const_RedDog.RedDogStage mStage;

    /// <summary>
    /// Period in seconds for toggling the result lamp in ShineLight.
    /// </summary>
    private float mShineTimer = 0.5f;//燈泡閃爍計時器
    /// <summary>
    /// Delay in seconds between settlement and clearing every chip stack in MoveCoin.
    /// </summary>
    private float mCoinClearTimer = 0.5f;//籌碼清除計時
    private float mBounsTimer = 0.2f;//彩金燈光效果計時
    private string mMeCardName = string.Empty;//揭牌者玩家名稱
    #endregion

    /// <summary>
    /// Peak scale of the T letter in TieEffect; public so it can be tuned on the component.
    /// </summary>
    public float mScale = 5;//平局特效參數
    /// <summary>
    /// Text of the last message sent and received, exposed through ForDebugSend and ForDebugRecive.
    /// </summary>
    private string mForDebugSend = string.Empty;
    private string mForDebugRecive = string.Empty;

    #region 下面子類需重寫的變數
    //子類遊戲建構式
    protected override void Awake()
    {
        // The RedDog UI must be fetched before AudioInit, which looks up the audio objects under
        // mTableUI.
        base.Awake();
        mTableUI = GameInfo.UIMgr.GetUI(eUI.RedDog);

        // AudioInit creates the TAudio players here, before Init later runs LoadAllAudio to fill
        // their clips.
        AudioInit();

        // Init runs as a coroutine because it waits for the card textures to load.
        StartCoroutine(Init());
    }

    //遊戲初始化
    protected override IEnumerator Init()
    {
        // One-slot array used to give the 3D card's Object001 mesh a copy of its material showing
        // the card back.
        Material[] vMat = new Material[1];     
        mBankBase = new rBankCard();
        // 53 textures: slot 0 is the card back and slots 1 to 52 are faces.
        mTex_Card = new UITexture[53];
        mPlayerData = new rJoinTablePlayer[MAX_Player];
        mRankLbl= new rRedDogRank[5];
        mDog = new rDogModel();
        mTie = new rTie();
        mBonusBar = new rBonusItem();

        mBetCoin = new rBetCoin();
        // Sized 20 to match MAX_Player; the loop below fills both arrays up to MAX_Player.
        mTotalPlayerBetData = new rGapBetData[20];
        mRedDogAutoStop = new TRedDogAutoStop();
        mWinMoneyData = new rGapBetData[20];
        mPanel_Arrow = new UISprite[4];
        mRankData = new rRedDogBetMoney[5];
        mTempBetData = new rBCData();
        mBeforeBetData = new rBCData();

        for (int i = 0; i < MAX_Player; i++)
        {
            mPlayerData[i] = new rJoinTablePlayer();
            mPlayerData[i].Clear();
            mTotalPlayerBetData[i] = new rGapBetData();
            mWinMoneyData[i] = new rGapBetData();
        }
         
        for (int i = 0; i < 5; i++)
        {
            mRankLbl[i] = new rRedDogRank();
            mRankData[i] = new rRedDogBetMoney();
        }
        for (int i = 0; i < 53; i++)
        {
            mTex_Card[i] = new UITexture();
        }

        // Textures must be in place before the 3D card material below copies mTex_Card[0].
        yield return StartCoroutine(LoadCardTexture());

        mPanel_DoubleMsgBox = UI.FindChild("Panel_RedDog/Container/DoubleMsgBox");
        mPanel_DoubleMsgBox.SetActive(false);

        mPanel_WaitInGame = UI.FindChild("Panel_RedDog/InfoContainer/Foreground");

        mPanel_BetClip = UI.FindChild("Panel_PokerBet/Container_ChipButton");
        // x=880 is the same off-screen spot that ShowBet(false) uses.
        mPanel_BetClip.transform.localPosition = new Vector3(880.0f, -272.0f, 0);//要先藏起來
       
        mPanel_Option = UI.FindChild("Panel_RedDog/Container/ButtonContainer");
        mPanel_Option.transform.localPosition = new Vector3(880.0f, 15.0f, 0);
        
        mPanel_Rank = UI.FindChild("Panel_RedDog/InfoContainer/Rank");
        mPanel_RankMark = UI.FindChild("Panel_RedDog/InfoContainer/Rank/BetMoneyLabel");
        mPanel_RankMark.SetActive(false);

        mPanel_BonusTitle = UI.FindChild("Panel_RedDog/InfoContainer/BounsMoney/Title");

        mBonusBar.Bar = UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine");
        
        mTie.Tie = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie");
        mTie.Tie_T = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/T");
        mTie.Tie_I = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/I");
        mTie.Tie_E = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/E");
        // Three dots shown one by one at the end of TieEffect.
        for (int i = 0; i < 3; i++)
        {
            mTie.Tie_Point[i] = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Tie/Point"+i);
        }
        mTie.Tie.SetActive(false);

        InitEffect();

        mBonusBar.LaBar = UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine/Bar").GetComponent<UISprite>();
        // Ten digit sprites per reel; the Index arrays record which digit each sprite shows, and
        // TurnSlotNumber compares them with the lottery numbers to find where to stop.
        for (int i = 0; i < 10; i++)
        {
            mBonusBar.BlueNumber[i] =UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine/Machine/BlueNumber/BlueNumber" + i).GetComponent<UISprite>();
            mBonusBar.BlueNumberIndex[i] = i;
            mBonusBar.RedNumber[i] = UI.FindChild("Panel_RedDog/InfoContainer/SlotMachine/Machine/RedNumber/RedNumber" + i).GetComponent<UISprite>();
            mBonusBar.RedNumberIndex[i] = i;
        }

        UI.OnUIClick("Panel_RedDog/Container/DoubleMsgBox/Button_Yes", Button_DoubleYes);
        UI.OnUIClick("Panel_RedDog/Container/DoubleMsgBox/Button_No", Button_DoubleNo);

        mSp_WaitTIme = UI.FindChild("Panel_RedDog/InfoContainer/Table/Time").GetComponent<UISprite>();
        mSp_WaitTIme.enabled = false;

        mBtn_ContinueBet = UI.FindChild("Panel_RedDog/Container/ButtonContainer/Button1").GetComponent<UIButton>();
        mBtn_ClearBet = UI.FindChild("Panel_RedDog/Container/ButtonContainer/Button2").GetComponent<UIButton>();
        mBtn_AutoStop = UI.FindChild("Panel_RedDog/Container/ButtonContainer/Button3").GetComponent<UIButton>();
        mBtn_ContinueBet.isEnabled = false;
        mBtn_ClearBet.isEnabled = false;
       
        // OUINum is added at runtime so the bonus amount can count up through NumJumper.
        mBonusMoney = UI.FindChild("Panel_RedDog/InfoContainer/BounsMoney/Number").AddComponent<OUINum>();
        mBonusMoney.Init(string.Empty, eNumKind.HIDE, 2, 0);

        mPanel_BonusTitle.SetActive(false);
        mBonusMoney.gameObject.SetActive(false);

        //遊戲開始前的等帶區
        StageKind_Sprite = UI.FindChild("Panel_RedDog/InfoContainer/Foreground/StageKind").GetComponent<UISprite>();
        // The waiting sprite and its three points stay up until DoStageAction hides them on the
        // first ReadyGame after joining.
        StageKind_Sprite.spriteName = "WaitStart" + GameInfo.RoleMgr.LanguageString;
        StageKind_Sprite.gameObject.SetActive(true);

        mPanel_WaitInGame.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            StagePoint[i] = UI.FindChild("Panel_RedDog/InfoContainer/Foreground/StageKind/StagePoint" + (i+1));
            StagePoint[i].SetActive(true);
        }
        
        //其他玩家位置資料(箭頭與label)
        for (int i = 0; i < 4; i++)
        {
            mPanel_Arrow[i] = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Arrow/Arrow" + i).GetComponent<UISprite>();
            mPanel_Arrow[i].enabled = false;//顯示元件開啟狀態
        }

        for (int i = 0; i<5;i++)
        {
            mRankLbl[i].Name = UI.FindChild("Panel_RedDog/InfoContainer/Rank/Number" + i + "/Name").GetComponent<UILabel>();
            mRankLbl[i].Name.text = string.Empty;
            mRankLbl[i].Money = UI.FindChild("Panel_RedDog/InfoContainer/Rank/Number" + i + "/Money").GetComponent<UILabel>();
            mRankLbl[i].Money.text = string.Empty;
        }
 
        //莊家牌組資訊
        for (int i = 0; i < MAX_Card; i++)
        {
            // Each banker card starts hidden at DealCardPos[0] at scale 0.3; the deal coroutines
            // grow it to 1 while it flies out.
            mBankBase.CardTex[i] = UI.FindChild("Panel_RedDog/InfoContainer/Bank/Card" + (i + 1)).GetComponent<UITexture>();
            mBankBase.CardTex[i].gameObject.transform.localPosition = Const_RedDog.DealCardPos[0];//放在莊家卡片區
            mBankBase.CardTex[i].gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            mBankBase.CardTex[i].gameObject.SetActive(false);
            mBankBase.Number[i] = 0;
        }

        // The 3D card shown while the third card is revealed; its open animation is scrubbed frame
        // by frame in MeCard.
        mBankBase.LookCardBase = UI.FindChild("Item_RedDog/Bankerpoker");
        mBankBase.LookCardBase.transform.localPosition = Vector3.zero;
        mBankBase.LookCardBase.SetActive(false);
        mBankBase.LookCardBackground = UI.FindChild("Panel_RedDog/InfoContainer/Bank/LookBackground");
        mBankBase.LookCardBackground.SetActive(false);
        mBankBase.LookCardMesh = mBankBase.LookCardBase.transform.FindChild("poker").GetComponent<SkinnedMeshRenderer>();
        mBankBase.LookCardAni =mBankBase.LookCardBase.GetComponent<Animation>();
        mBankBase.LookCardAniState = mBankBase.LookCardAni["open"];
        // ClampForever holds the last frame, so the card stays open after OpenCardAni plays the
        // animation to its end.
        mBankBase.LookCardAniState.wrapMode = WrapMode.ClampForever;

        // new Material makes a copy, so later changes do not touch the shared asset.
        m3DCardMat_NoValue = new Material(mBankBase.LookCardMesh.materials[0]);
        SkinnedMeshRenderer vMesh = mBankBase.LookCardBase.transform.Find("Object001").GetComponent<SkinnedMeshRenderer>();
        vMat[0] = new Material(vMesh.materials[0]);
        vMat[0].mainTexture = mTex_Card[0].mainTexture;
        vMesh.materials = vMat;
       
        // A higher NGUI depth draws the third card over the first two.
        mBankBase.CardTex[2].depth = 50;
        mLbl_PlayerMoney = UI.FindChild("Panel_RedDog/InfoContainer/PlayerInfo/Money/MoneyValue").GetComponent<UILabel>();

        mLbl_PlayerBetValue = UI.FindChild("Panel_RedDog/InfoContainer/PlayerInfo/BetValue").GetComponent<UILabel>();
        mLbl_PlayerBetValue.gameObject.SetActive(false);

        mLbl_MeCardPlayerName = UI.FindChild("Panel_RedDog/InfoContainer/Bank/MeCardPlayer/Name").GetComponent<UILabel>();
        mLbl_MeCardPlayerName.text = string.Empty;
        mLbl_MeCardPlayerName.enabled =false;

        mLbl_AddMoney = UI.FindChild("Panel_RedDog/InfoContainer/PlayerInfo/AddMoney").GetComponent<UILabel>();
        mLbl_AddMoney.text = string.Empty;

        // Re-anchors the exit button for this table's layout.
        UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().leftAnchor.absolute = 300;
        UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().rightAnchor.absolute = -450;
        UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().bottomAnchor.absolute = 150;
        UI.FindChild("Panel_RedDog/InfoContainer/Button_Exit").GetComponent<UIWidget>().topAnchor.absolute = -270;

        mPanel_Title = UI.FindChild("Panel_RedDog/InfoContainer/Table/StageStartTitle");

        mSp_StageTitle = UI.FindChild("Panel_RedDog/InfoContainer/Table/StageStartTitle/StageKind").GetComponent<UISprite>();
        mSp_StageTitle.spriteName = "Start" + GameInfo.RoleMgr.LanguageString;
        // x=-3000 parks the title off screen; ChangeTitle slides it to x=0 and back.
        mPanel_Title.transform.localPosition = new Vector3(-3000, 100, 0);
        mPanel_Title.SetActive(false);

        //賠率燈
        for (int i = 0; i < 8; i++)
        {
            // Dog[0] is the walking dog and Dog[1..7] are end poses that DogMove swaps in, so only
            // Dog[0] starts enabled. Light1 to Light7 fill LotteryLight[0..6].
            mDog.Dog[i] = UI.FindChild("Panel_RedDog/InfoContainer/DogContainer/Dog" + i).GetComponent<UISprite>();
            mDog.DogAni[i] = UI.FindChild("Panel_RedDog/InfoContainer/DogContainer/Dog" + i).GetComponent<UISpriteAnimation>();
            if (i < 7)
            {
                mDog.LotteryLight[i] = UI.FindChild("Panel_RedDog/InfoContainer/DogContainer/Light" + (i + 1));
                mDog.LotteryLight[i].SetActive(false);
            }
            if (i != 0)
            {
                mDog.Dog[i].enabled = false;
            }
        }

        //籌碼下注區
        for (int i = 0; i < (MAX_Player); i++)
        {
            // Stack 0 is the player's own bet and 1 to 19 are other seats handed out by
            // SetSeatBetCoin; stack 20, set after the loop, holds the player's doubled bet.
            if (i==0)
            {
                mBetCoin.BetClip[i] = UI.FindChild("Panel_RedDog/Container/BetContainer/MineBet");
            }
            else
            {
                mBetCoin.BetClip[i] = UI.FindChild("Panel_RedDog/Container/BetContainer/OtherBet" + i);
            }
        }
        mBetCoin.BetClip[20] = UI.FindChild("Panel_RedDog/Container/BetContainer/MineDoubleBet");

        //下注籌碼資料
        for (int i = 0; i < MAX_Player+1; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                // Each stack has ten chip sprites, Chip_1 to Chip_10, all hidden until
                // SetChipObj_ChipClick shows them.
                mBetCoin.Sp_Bet[i][j] = mBetCoin.BetClip[i].transform.FindChild("Chip_" + (j + 1)).GetComponent<UISprite>();
                mBetCoin.Sp_Bet[i][j].gameObject.SetActive(false);
                mBetCoin.SeatIdx[j] = 0;
            }
        }

        // The per-bet cap grows 1000 per level and stops at 20000; level 25 gives 25000, cut to
        // 20000.
        MaxBetMoney = GameInfo.RoleMgr.LV * 1000;
        if (MaxBetMoney > 20000)
        {
            MaxBetMoney = 20000;
        }

        // A click anywhere on the bet container counts as a chip bet; Button_Chip_Click accepts it
        // only in the BeginWager stage.
        UI.OnUIClick(UI.FindChild("Panel_RedDog/Container/BetContainer"), Button_Chip_Click);
        UI.OnUIClick(mBtn_ClearBet.gameObject, Button_ClearBet);
        UI.OnUIClick(mBtn_ContinueBet.gameObject, DoContinueBet);
        UI.OnUIClick(mBtn_AutoStop.gameObject, SetAutoMode);
        // Press and release on the look-card background feed IsPress, which MeCard reads every
        // frame for the reveal drag.
        UI.OnUIPress(mBankBase.LookCardBackground, OnPress, UnPress);

        // Started on the shared coroutine manager rather than this component.
        GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio());
        // Starting countdown value until the first stage type 2 sets MAX_BetTime.
        StageTime = (MAX_BetTime + 0.8f);
        mTempBetData.TotalMoney = 0;
        
        mBonusBar.Bar.SetActive(false);
        mBonusBar.BlueLotteryNumber = 0;
        mBonusBar.RedLotteryNumber = 0;
        mBonusBar.RedTimer = 3.0f;
        mBonusBar.BlueTimer = 3.0f;
        mBonusBar.RedSlotSpeed = 0;
        mBonusBar.BlueSlotSpeed = 0;


        // Auto settings start off, with the auto-double gap at 7 ranks (see CheckAutoDouble).
        mRedDogAutoStop.bAutoOpen = false;
        mRedDogAutoStop.bAutoDouble = false;
        mRedDogAutoStop.mAutoDouble = 7;
        mRedDogAutoStop.bCanDouble = false;

        // Update does nothing until this is set, so no per-frame handler touches half-built UI.
        IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// Swaps the bonus title, double dialog and button sprites for language-suffixed names;
    /// language kind 1 keeps the sprites as authored.
    /// </summary>
    private void SetPic()
    {
        if (GameInfo.LangKind != 1)
        {
            UISprite vSp_Title = mPanel_BonusTitle.GetComponent<UISprite>();
            vSp_Title.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;

            UISprite vSp_DMsgBoxtitle = mPanel_DoubleMsgBox.transform.FindChild("Background").GetComponent<UISprite>();
            vSp_DMsgBoxtitle.spriteName = "BetDouble" + GameInfo.RoleMgr.LanguageString;

            UIButton vBtn_Yes = mPanel_DoubleMsgBox.transform.FindChild("Button_Yes").GetComponent<UIButton>();
            vBtn_Yes.normalSprite = "17_yes_normal" + GameInfo.RoleMgr.LanguageString;
            vBtn_Yes.hoverSprite = "17_yes_normal" + GameInfo.RoleMgr.LanguageString;
            vBtn_Yes.pressedSprite = "17_yes_click" + GameInfo.RoleMgr.LanguageString;
            vBtn_Yes.disabledSprite = "17_yes_gray" + GameInfo.RoleMgr.LanguageString;
            mPanel_DoubleMsgBox.transform.FindChild("Button_Yes/Background").GetComponent<UISprite>().spriteName = "17_yes_normal" + GameInfo.RoleMgr.LanguageString;

            UIButton vBtn_No = mPanel_DoubleMsgBox.transform.FindChild("Button_No").GetComponent<UIButton>();
            vBtn_No.normalSprite = "18_no_normal" + GameInfo.RoleMgr.LanguageString;
            vBtn_No.hoverSprite = "18_no_normal" + GameInfo.RoleMgr.LanguageString;
            vBtn_No.pressedSprite = "18_no_click" + GameInfo.RoleMgr.LanguageString;
            vBtn_No.disabledSprite = "18_no_gray" + GameInfo.RoleMgr.LanguageString;
            mPanel_DoubleMsgBox.transform.FindChild("Button_No/Background").GetComponent<UISprite>().spriteName = "18_no_normal" + GameInfo.RoleMgr.LanguageString;

            mBtn_ContinueBet.normalSprite = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;
            mBtn_ContinueBet.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;

            mBtn_ClearBet.normalSprite = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
            mBtn_ClearBet.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
            mBtn_AutoStop.normalSprite = "AUTO" + GameInfo.RoleMgr.LanguageString;
            mBtn_AutoStop.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "AUTO" + GameInfo.RoleMgr.LanguageString;
        }
    }

    //音樂初始化
    private void AudioInit()
    {
        // Each audio object is looked up under the table UI and registered as a sound; LoadAudio
        // assigns its clip later by file name.
        mAud_Wait = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWait"), eAudio.Sound);
        mAud_Start = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDStart"), eAudio.Sound);
        mAud_Chip = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDChip"), eAudio.Sound);
        mAud_Clean = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDClean"), eAudio.Sound);
        mAud_Back = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDBack"), eAudio.Sound);
        mAud_Even = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDEven"), eAudio.Sound);
        mAud_21 = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RD21"), eAudio.Sound);
        mAud_41 = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RD41"), eAudio.Sound);
        mAud_51 = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RD51"), eAudio.Sound);
        mAud_WheelShow = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWheelShow"), eAudio.Sound);
        mAud_WheelStart = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWheelStart"), eAudio.Sound);
        mAud_WheelMove = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWheelMove"), eAudio.Sound);
        mAud_Coin = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDCoin"), eAudio.Sound);
        mAud_Win = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDWin"), eAudio.Sound);
        mAud_Tie = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDTie"), eAudio.Sound);
        mAud_Lose = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_RedDog/InfoContainer/Audios/Aud_RDLose"), eAudio.Sound); 
    }

    IEnumerator LoadAllAudio()
    {
        // Loads the files one at a time, each waiting for the previous.
        for (int i = 0; i < Const_RedDog.AllAudio.Length; i++)
        {
            yield return StartCoroutine(LoadAudio("Aud_Music", Const_RedDog.AllAudio[i]));
        }
    }

    //音效的Free
    void OnDestroy()
    {
        // Releases each player created in AudioInit.
        mAud_Wait.Free();
        mAud_Start.Free();
        mAud_Chip.Free();
        mAud_Clean.Free();
        mAud_Back.Free();
        mAud_Even.Free();
        mAud_21.Free();
        mAud_41.Free();
        mAud_51.Free();
        mAud_WheelShow.Free();
        mAud_WheelStart.Free();
        mAud_WheelMove.Free();
        mAud_Coin.Free();
        mAud_Win.Free();
        mAud_Tie.Free();
        mAud_Lose.Free();
    }

    /// <summary>
    /// 取得音效的Fun
    /// </summary>
    /// <param name="vName">音效物件的父層(資料夾類名)</param>
    /// <param name="vAudioName">音效檔名</param>
    /// <returns></returns>
    IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        // Files come from the language folder under persistentDataPath; the clip is matched to its
        // player by the file name passed in, and a missing clip is skipped.
        string vPath = Application.persistentDataPath + "/" + "Resources/" + GameInfo.LangPath + "Games/" + Const_RedDog.GAME_PATH + "Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
        // The waiting music loops and starts at once; the in-round music also loops but waits for
        // stage type 3. The rest play once when triggered.
        if (vAudioName == "Aud_RDWait")
        {
            if (vObject.Obj != null)
            {
                mAud_Wait.clip = vObject.Obj as AudioClip;
                mAud_Wait.playOnAwake = false;
                mAud_Wait.loop = true;
                mAud_Wait.Play();
            }
        }
        if (vAudioName == "Aud_RDStart")
        {
            if (vObject.Obj != null)
            {
                mAud_Start.clip = vObject.Obj as AudioClip;
                mAud_Start.playOnAwake = false;
                mAud_Start.loop = false;
            }
        }
        if (vAudioName == "Aud_RDChip")
        {
            if (vObject.Obj != null)
            {
                mAud_Chip.clip = vObject.Obj as AudioClip;
                mAud_Chip.playOnAwake = false;
                mAud_Chip.loop = false;
            }
        }
        if (vAudioName == "Aud_RDClean")
        {
            if (vObject.Obj != null)
            {
                mAud_Clean.clip = vObject.Obj as AudioClip;
                mAud_Clean.playOnAwake = false;
                mAud_Clean.loop = false;
            }
        }
        if (vAudioName == "Aud_RDBack")
        {
            if (vObject.Obj != null)
            {
                mAud_Back.clip = vObject.Obj as AudioClip;
                mAud_Back.playOnAwake = false;
                mAud_Back.loop = true;
            }
        }
        if (vAudioName == "Aud_RDEven")
        {
            if (vObject.Obj != null)
            {
                mAud_Even.clip = vObject.Obj as AudioClip;
                mAud_Even.playOnAwake = false;
                mAud_Even.loop = false;
            }
        }
        if (vAudioName == "Aud_RD21")
        {
            if (vObject.Obj != null)
            {
                mAud_21.clip = vObject.Obj as AudioClip;
                mAud_21.playOnAwake = false;
                mAud_21.loop = false;
            }
        }
        if (vAudioName == "Aud_RD41")
        {
            if (vObject.Obj != null)
            {
                mAud_41.clip = vObject.Obj as AudioClip;
                mAud_41.playOnAwake = false;
                mAud_41.loop = false;
            }
        }
        if (vAudioName == "Aud_RD51")
        {
            if (vObject.Obj != null)
            {
                mAud_51.clip = vObject.Obj as AudioClip;
                mAud_51.playOnAwake = false;
                mAud_51.loop = false;
            }
        }
        if (vAudioName == "Aud_RDWheelShow")
        {
            if (vObject.Obj != null)
            {
                mAud_WheelShow.clip = vObject.Obj as AudioClip;
                mAud_WheelShow.playOnAwake = false;
                mAud_WheelShow.loop = false;
            }
        }
        if (vAudioName == "Aud_RDWheelStart")
        {
            if (vObject.Obj != null)
            {
                mAud_WheelStart.clip = vObject.Obj as AudioClip;
                mAud_WheelStart.playOnAwake = false;
                mAud_WheelStart.loop = false;
            }
        }
        if (vAudioName == "Aud_RDWheelMove")
        {
            if (vObject.Obj != null)
            {
                mAud_WheelMove.clip = vObject.Obj as AudioClip;
                mAud_WheelMove.playOnAwake = false;
                mAud_WheelMove.loop = false;
            }
        }
        if (vAudioName == "Aud_RDCoin")
        {
            if (vObject.Obj != null)
            {
                mAud_Coin.clip = vObject.Obj as AudioClip;
                mAud_Coin.playOnAwake = false;
                mAud_Coin.loop = false;
            }
        }
        if (vAudioName == "Aud_RDWin")
        {
            if (vObject.Obj != null)
            {
                mAud_Win.clip = vObject.Obj as AudioClip;
                mAud_Win.playOnAwake = false;
                mAud_Win.loop = false;
            }
        }
        if (vAudioName == "Aud_RDTie")
        {
            if (vObject.Obj != null)
            {
                mAud_Tie.clip = vObject.Obj as AudioClip;
                mAud_Tie.playOnAwake = false;
                mAud_Tie.loop = false;
            }
        }
        if (vAudioName == "Aud_RDLose")
        {
            if (vObject.Obj != null)
            {
                mAud_Lose.clip = vObject.Obj as AudioClip;
                mAud_Lose.playOnAwake = false;
                mAud_Lose.loop = false;
            }
        }
        // The loader object is released after the clip has been handed over.
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Loads the bonus coin effect, plays the coin sound, shows it for 10 seconds, then shrinks it
    /// to zero over 0.3 s; InitSlot destroys it at the next game.
    /// </summary>
    IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/" + "Resources/" + GameInfo.LangPath + "Games/" + Const_RedDog.GAME_PATH + "UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        mCoinEffect = vObj.Obj as GameObject;
        if (mCoinEffect != null)
        {
            mAud_Coin.Play();
            // Changing parent keeps world values, so the local position, rotation and scale are
            // saved first and restored after moving under the table shell.
            Vector3 vPos = mCoinEffect.transform.localPosition;
            Vector3 vRot = mCoinEffect.transform.localEulerAngles;
            Vector3 vSca = mCoinEffect.transform.localScale;
            mCoinEffect.transform.parent = mTableUI.Shell.Transform;
            mCoinEffect.transform.localPosition = vPos;
            mCoinEffect.transform.localEulerAngles = vRot;
            mCoinEffect.transform.localScale = vSca;
            mAud_Coin.Play();
            mCoinEffect.GetComponent<Renderer>().sortingOrder = 1;
            yield return new WaitForSeconds(10.0f);
            TweenScale.Begin(mCoinEffect, 0.3f, Vector3.zero);
            // Waits for an exact zero, which TweenScale sets when it finishes.
            while (mCoinEffect.transform.localScale.x != 0)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        vObj.Dispose();
        vObj = null;
    }

    //--------------------------------------------下面子類需重寫的Fun-----------------------------------------------------------

    /// <summary>
    /// 更新狀態
    /// </summary>
    protected override void Update()
    {
        //遊戲尚未初始化完
        if (!IsInitFinish)
            return;
        //正要離開遊戲
        if (IsReadyQuit)
            return;
        //非遊戲介面
        if (!CheckIsInGame())
            return;
        // Each handler returns at once unless its stage or flag is active; base.Update runs after
        // them.
        MeCard();
        MoveArrow();
        ShineLight();
        MoveCoin();
        BounsLight();
        TurnSlotNumber();
        base.Update();
    }


    private void OnPress(int vValue)
    {

        // Only in the MeCard stage; MeCard reads IsPress each frame.
        if (mStage != Const_RedDog.RedDogStage.MeCard)
        {
            return;
        }
        mBankBase.IsPress = true;
    }


    private void UnPress(int vValue)
    {
        if (mStage != Const_RedDog.RedDogStage.MeCard)
        {
            return;
        }
        mBankBase.IsPress = false;
    }

    /// <summary>
    /// Stores each loaded texture at the index of its name in POKER_Texture, then sets slot 0 from
    /// loaded object 53, the card back.
    /// </summary>
    IEnumerator LoadCardTexture()
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/" + "Resources/" + GameInfo.LangPath + "Games/" + Const_RedDog.GAME_PATH + "Mats/";
       
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath,"Mat_Card", vObject));
        for (int i = 0; i < Const_RedDog.POKER_Texture.Length; i++)
        {
            for (int j = 0; j < Const_RedDog.POKER_Texture.Length; j++)
            {
                if (vObject.Objs[j].name == Const_RedDog.POKER_Texture[i])
                {
                    mTex_Card[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }
        mTex_Card[0].mainTexture = vObject.Objs[53] as Texture;//牌底
        vObject.Dispose();
        vObject = null;

    }

    /// <summary>
    /// Loads a 3D card material and keeps it in the field that matches its name; other names are
    /// ignored.
    /// </summary>
    IEnumerator Load3DCardMat(string vName)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/" + "Resources/" + GameInfo.LangPath + "Games/" + Const_RedDog.GAME_PATH + "Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadMat(vPath, "Mat_3DCard", vName, vObject));
        if (vName == "Mat_NoValue")
        {
            m3DCardMat_NoValue = vObject.Obj as Material;
        }
        if (vName == "Mat_Value")
        {
            m3DCardMat_Value = vObject.Obj as Material;
        }
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// 檢測是否可以換幣
    /// </summary>
    /// <returns>
    /// true:可以換幣,false:不可換幣
    /// </returns>
    protected override bool CheckIsInGame()
    {
        // Always true, so Update never stops on this check.
        return true;
    }

    protected override bool CheckCanAction()
    {
        return true;
    }

    protected override bool CheckCanChangeCoin()
    {
        return true;
    }

    protected override void DoNewGame()
    {
        // Resets run in this order: banker cards, data, dog, chips, tie, bet history, player info,
        // reels. DoSetBeforeBetData must come before ResetPlayerInfo so the continue and auto
        // buttons see the last bet.
        InitBankInfo();
        ResetData();
        ResetDog();
        ResetBetCoin();
        TieInit();
        DoSetBeforeBetData();
        ResetPlayerInfo();
        InitSlot();
    }

    /// <summary>
    /// 遊戲裡倒數時間額外計算事件
    /// </summary>
    protected override void DoBetTimeReciprocal()
    {
        // Counts down only while betting is open or the double is offered. The digit is clamped to
        // 0 to 9, so 10.3 s shows 9 at first. At zero the timer hides, betting end queues the
        // deal, the double offer may auto-double and closes, and mStage becomes None so this runs
        // once.
        if (mStage == Const_RedDog.RedDogStage.BeginWager || mStage == Const_RedDog.RedDogStage.DoubleRate)
        {
            mOldStTime = (int)StageTime;
            if (StageTime > 0)
                StageTime -= Time.deltaTime;
            int vTmpV = (int)StageTime;
            if (vTmpV >= 10) 
            {
                vTmpV = 9;
            }
            if (vTmpV < 0)
            {
                vTmpV = 0;
            }
            mSp_WaitTIme.spriteName = "BJ_numc_0" + vTmpV;
            
            if (StageTime <= 0)
            {
                mSp_WaitTIme.spriteName = string.Empty;
                mSp_WaitTIme.enabled = false;
                if (mStage == Const_RedDog.RedDogStage.BeginWager)
                {
                    mPanel_Title.SetActive(false);
                    mDealKind = 1;
                }
                if (mStage == Const_RedDog.RedDogStage.DoubleRate)
                {
                    // In auto mode the double goes ahead on time-out only when the settings allow
                    // it and kind 3 found a wide enough gap.
                    if (bAuto)//自動加倍----設定檔
                    {
                        if (mRedDogAutoStop.bAutoDouble && mRedDogAutoStop.bCanDouble)
                        {
                            Button_DoubleYes(null);
                        }
                    }
                    mPanel_DoubleMsgBox.SetActive(false);
                }
                mStage = Const_RedDog.RedDogStage.None;
            }
        }
    }

    protected override void DoSendBetDelay()
    {
        // SendBetDelayTime counts down by RealTick; once negative it becomes -11, below the -10
        // cutoff, so the bet is sent once until something sets the delay again.
        if (SendBetDelayTime > -10)//-10時才不處理送訊息
        {
            if (SendBetDelayTime >= 0)
                SendBetDelayTime -= RealTick;
            else
            {
                SendBetDelayTime = -11;
                if (CheckIsCanStartBet() && mTempBetData.TotalMoney > 0)
                    Send_Bet(mTempBetData.TotalMoney);
            }
        }
    }

    protected override void DoDealDisplay()
    {
        // Each value starts its coroutine once and is reset to 0; the coroutines set the next
        // value themselves.
        switch (mDealKind)
        {
            case 1:
                StartCoroutine(DealDarkCard());
                mDealKind = 0;
                break;
            case 2:
                StartCoroutine(FlopCard());
                mDealKind = 0;
                break;
            case 3:
                StartCoroutine(DealLastCard());
                mDealKind = 0;
                break;
            case 4:
                StartCoroutine(MoveLastCard());
                mDealKind = 0;
                break;
            case 5:
                StartCoroutine(OpenCardAni());
                mDealKind = 0;
                break;
        }
    }

    /// <summary>
    /// 晶片修正事件
    /// </summary>
    protected override void DoChipUpdate()
    {
        // MarkAsChanged makes NGUI rebuild all 21 by 10 chip sprites.
        for (int i = 0; i < MAX_Player+1; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                mBetCoin.Sp_Bet[i][j].MarkAsChanged();
            }
        }
    }

    /// <summary>
    /// 進入遊戲的畫面事件
    /// </summary>
    protected override void DoStageAction()
    {
        // Right after joining, only ReadyGame is handled, so the client waits for the next round.
        if (IsJustInto && mStage!=Const_RedDog.RedDogStage.ReadyGame)
        {
            return;
        }

        // First ReadyGame after joining: stop the waiting music and hide the wait overlay;
        // IsJustInto is cleared so this runs once per join.
        if (mStage < Const_RedDog.RedDogStage.BeginWager && IsJustInto)
        {
            mAud_Wait.Stop();
            IsJustInto = false;
            mPanel_WaitInGame.SetActive(false);
            StageKind_Sprite.enabled = false;
            for (int i = 0; i < 3; i++)
            {
                StagePoint[i].SetActive(false);
            }
        }

        switch (mStage)
        {
            case Const_RedDog.RedDogStage.ReadyGame:
                StartCoroutine(ChangeTitle(Const_RedDog.RedDogStage.ReadyGame));
                break;
            case Const_RedDog.RedDogStage.BeginWager:
                break;
            case Const_RedDog.RedDogStage.DealAll:
                break;
            case Const_RedDog.RedDogStage.EndGame:
                break;
        }
    }

    /// <summary>
    /// 清除下注資訊事件
    /// </summary>
    /// <param name="vValue"></param>
    protected override void DoClearBetData(object vValue = null)
    {
        // Runs when the server confirms a clear. PlayerMoney goes back to its round-start value
        // because chips were deducted locally. In a continue bet the clear is only step one, so
        // the previous total is bet again at once. The own chip stack collapses to zero in both
        // cases.
        if (bBetContinue)
        {
            PlayerMoney = mThisGameInitMoney;
            DoContinueBet();
        }
        else
        {
            PlayerMoney = mThisGameInitMoney;
            mLbl_PlayerMoney.text = PlayerMoney.ToString();
            mLbl_PlayerBetValue.text = "0";
            mTempBetData.TotalMoney = 0;
            mBtn_ClearBet.isEnabled = false;
            SetContinueButton();
        }
        StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[0], 0, new Vector3(0, 80.0f, 0), new Vector3(0.0f, -150.0f, 0), true, true, false, 0.0f));
    }

    /// <summary>
    /// 新的一詳設定值事件
    /// </summary>
    protected override void DoSetBeforeBetData()
    {
        // Keeps the last non-zero bet: a round of 300 stores 300, and a following round of 0 keeps
        // 300 for continue bet.
        if (mTempBetData.TotalMoney > 0)
        {
            mBeforeBetData.TotalMoney = mTempBetData.TotalMoney;
        }
        mTempBetData.TotalMoney = 0;
    }

    /// <summary>
    /// 按下繼續下注事件
    /// </summary>
    private void DoContinueBet()
    {
        // Step two of continue bet, after the clear reply: the previous total becomes this round's
        // bet and is sent as one amount.
        bBetContinue = true;
        mTempBetData.TotalMoney = mBeforeBetData.TotalMoney;
        Send_ContinueBet();
        mAud_Chip.Play();
    }

    /// <summary>
    /// 按下繼續下注按鈕事件
    /// </summary>
    /// <param name="vValue"></param>
    protected override void DoContinueBet(object vValue = null)
    {
        // Step one of continue bet: check the player can cover the previous total, disable the
        // button, then clear on the server; DoClearBetData then calls the overload above.
        if (PlayerMoney < mBeforeBetData.TotalMoney)//判斷錢
        { 
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), Const_Common.MSGCOLOR_YELLOW, 1);//此動作錢不夠ㄟ
            return;
        }
        mBtn_ContinueBet.isEnabled = false;
        bBetContinue = true;
        Send_ClearBet();//先進行清空
    }

    /// <summary>
    /// 按下籌碼下注事件(籌碼數值固定)
    /// </summary>
    /// <param name="vValue"></param>
    protected override void DoChipBet(object vValue=null)
    {

        // With level 5 the cap is 5000; a bet of 4900 plus a 200 chip makes 5100 and is refused.
        if ((mTempBetData.TotalMoney + BetChipKind) > MaxBetMoney)//判斷是否過大
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60109)+MaxBetMoney,Const_Common.MSGCOLOR_YELLOW, 1);//超過單注上限
            return;
        }
        if (PlayerMoney < BetChipKind)//判斷錢
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), Const_Common.MSGCOLOR_YELLOW, 1);//此動作錢不夠ㄟ
            return;
        }
        //可下注的時間
        if (IsJustInto)
        {
            return;
        }
        // Only one chip bet may wait for its reply; Rcv_BetResult clears bDoBet.
        if (bDoBet)
        {
            return;
        }
        bDoBet = true;
        // The total rises before the reply; Rcv_BetResult takes the chip back if the server
        // refuses.
        if (CheckCanContinue())//判斷可否繼續下注
            mBtn_ContinueBet.isEnabled = true;
        mTempBetData.TotalMoney += BetChipKind;
        mAud_Chip.Play();
        Send_Bet();
    }

    /// <summary>
    /// 進入遊戲的事件
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoInto(object vValue=null)
    {
        // Handles an accepted join: reads the seated players, resets the banker cards and marks
        // joining as finished.
        ByteArrayBuffer vArray = (ByteArrayBuffer)vValue;
        SetPlayerInfo(vArray);
        InitBankInfo();
        IsIntoFinish = true;
    }

    /// <summary>
    /// 問使用者是否要換幣的事件
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoChangeCoin(object vValue=null)
    {
        // CheckCanChangeCoin is always true here, so the request is sent directly.
        if (!CheckCanChangeCoin())
        { 
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg,new rUI_Msg(string.Empty, Const_Common.GetDataString(60076),null)); //這個遊戲不能換代幣ㄟ：）
            return;
        }
        Send_ChangeCoin();
    }

    /// <summary>
    /// 改變代幣事件
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoSetCoinData(object vValue = null)
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        // Reply layout is a result byte then the new coin amount; result 0 sets money and label,
        // other values only update the debug text.
        byte vResult = vMsg.ReadByte();
        int vNewCoin = vMsg.ReadInt();
        if (vResult == 0)     //換幣成功
        {
            SetMineMoneyCoin(vNewCoin);
        }
        else//換幣失敗
        {
            mForDebugSend = "兌換代幣失敗 error NUM:" + vResult;
        }
    }

    /// <summary>
    /// 送協定下注
    /// </summary>
    /// <param name="iObject"></param>
    protected override void Send_Bet(object iObject=null)
    {
        // Seat, table, then the chip value, sent as protocol 31 subcommand 4; the argument is not
        // written.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        vMsg.WriteInt(BetChipKind);
        mForDebugSend = "送協定4(下注) Start";
        GameInfo.NetMgr.SendMessage(31, 4, vMsg);
    }

    private void Button_DoubleYes(object vObject)
    {
        // Doubling costs the current bet again, so the player needs at least that much; the
        // deduction itself waits for the reply in DoDouble.
        if (mTempBetData.TotalMoney>PlayerMoney)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), Const_Common.MSGCOLOR_YELLOW, 1);//此動作錢不夠ㄟ
            mPanel_DoubleMsgBox.SetActive(false);
            return;
        }
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        mForDebugSend = "送協定5(加倍) Start";
        GameInfo.NetMgr.SendMessage(31, 5, vMsg);
        mAud_Chip.Play();
        mPanel_DoubleMsgBox.SetActive(false);
    }

    private void Button_DoubleNo(object vObject)
    {
        mAud_Clean.Play();
        mPanel_DoubleMsgBox.SetActive(false);
    }

    /// <summary>
    /// 送協定清掉下注
    /// </summary>
    protected override void Send_ClearBet()
    {
        // Protocol 31 subcommand 6; the reply runs DoClearBetData.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        mForDebugSend = "送協定6(清空) Start";
        GameInfo.NetMgr.SendMessage(31, 6, vMsg);

        // In a continue bet the clear is silent and the bet label is left for DoBetMoney.
        if (!bBetContinue)
        {
            mAud_Clean.Play();
            mLbl_PlayerBetValue.gameObject.SetActive(false);
            mLbl_PlayerBetValue.text = "0";
        }
    }

    /// <summary>
    /// 送協定續押
    /// </summary>
    protected override void Send_ContinueBet()
    {
        // Same subcommand 4 as a chip bet, but carrying the whole previous total.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        vMsg.WriteInt(mBeforeBetData.TotalMoney);
        mForDebugSend = "送協定4(下注) Start";
        GameInfo.NetMgr.SendMessage(31, 4, vMsg);
    }

    //個人離開遊戲送訊息
    protected override void Send_Quit()
    {
        // Protocol 31 subcommand 8 with seat and table.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        mForDebugSend = "送協定8(離開) Start";
        GameInfo.NetMgr.SendMessage(31, 8, vMsg);
    }

    //個人換幣送訊息
    public override void Send_ChangeCoin()
    {
        // Protocol 31 subcommand 17; the reply arrives as subcommand 17 in Rcv_RedDog.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        mForDebugSend = "送協定17(兌換代幣) Start";
        GameInfo.NetMgr.SendMessage(31, 17, vMsg);
    }
    #endregion

    #region 收到的協定
    /// <summary>
    /// 玩家加入時的前置處理
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
        // Puts the new player in the first slot with PlayerID 0, then gives their seat a bet-data
        // entry and a chip stack. Fields are read as 16-char name, ID, 64-char string, head, seat,
        // money.
        mInGamePlayerCount++;
        byte vSeatIdx = 0;
        for (int i = 0; i < MAX_Player; i++)
        {
            if (mPlayerData[i].PlayerID == 0)
            {
                mPlayerData[i].NickName = vMsg.ReadString(16);
                mPlayerData[i].PlayerID = vMsg.ReadInt();
                mPlayerData[i].FBID = vMsg.ReadString(64);
                mPlayerData[i].HeadID = vMsg.ReadByte();
                vSeatIdx = vMsg.ReadByte();
                mPlayerData[i].SeatIdx = vSeatIdx;
                mPlayerData[i].Money = vMsg.ReadInt();
                SetBetMoneySeat(vSeatIdx);
                SetSeatBetCoin(vSeatIdx);
                break;
            }
        }
    }


    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        // The guard is cleared first so the next chip can be sent even after an error.
        bDoBet = false;
        mForDebugRecive = "收協定4(下注) End";
        byte vOK = vMsg.ReadByte();
        if (vOK == 0)
        {
            DoBetMoney();
        }
        else
        {
            // A refused single chip is taken back off the total; in a continue bet the total is
            // left as set.
            if (!bBetContinue)
            {
                mTempBetData.TotalMoney -= BetChipKind;
            }
            Debug.Log("RedDogError1:" + vOK);
        }
    }


    /// <summary>
    ///玩家離開時的前置處理
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
        // Frees the leaving seat's player slot and bet entry, then collapses its chip stack.
        byte vIdx = vMsg.ReadByte();
        mInGamePlayerCount--;
        for (int i = 0; i < MAX_Player; i++)
        {
            if (vIdx == mPlayerData[i].SeatIdx)
            {
                mPlayerData[i].NickName = string.Empty;
                mPlayerData[i].PlayerID = 0;
                mPlayerData[i].FBID = string.Empty;
                mPlayerData[i].HeadID = 0;
                mPlayerData[i].SeatIdx = 0;
                mPlayerData[i].Money = 0;
                break;
            }
        }
        for (int i = 0; i < mTotalPlayerBetData.Length; i++)
        {
            if (mTotalPlayerBetData[i].SeatIndex == vIdx)
            {
                mTotalPlayerBetData[i].SeatIndex = 0;
                break;
            }
        }
        int vSeatBetCoin = FindSeatBetCoin(vIdx);
        StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[vSeatBetCoin], 0, new Vector3(0, 80.0f, 0), Vector3.zero, true, false, true, 20.0f));
        // Stack 0's seat mapping is never cleared here.
        if (vSeatBetCoin != 0)
        {
            mBetCoin.SeatIdx[vSeatBetCoin] = 0;
        }
    }


    /// <summary>
    /// 結算資料
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
        // Each entry is a seat byte then an amount, positive for a win. Own stacks 0 and 20 fly to
        // BetCoinPos[1] on a win or BetCoinPos[0] on a loss. Other winners fly to BetCoinPos 2, 3
        // or 4 at random, since Range excludes its upper bound. MoveCoin clears every stack half a
        // second later and pays the win.
        byte vCount = vMsg.ReadByte();
        for (int i = 0; i < vCount; i++)
        {
            mWinMoneyData[i].SeatIndex = vMsg.ReadByte();
            mWinMoneyData[i].Money = vMsg.ReadInt();
            if (mWinMoneyData[i].SeatIndex == MineSeatIdx)
            {
                if (mWinMoneyData[i].Money > 0) //勝利者
                {
                    TweenPosition.Begin(mBetCoin.BetClip[0], 0.4f, Const_RedDog.BetCoinPos[1]);
                    TweenPosition.Begin(mBetCoin.BetClip[20], 0.4f, Const_RedDog.BetCoinPos[1]);
                    bAddPlayerMoney = true;
                    mPlayerWinMoney = mWinMoneyData[i].Money;
                }
                else //輸家
                {
                    TweenPosition.Begin(mBetCoin.BetClip[0], 0.4f, Const_RedDog.BetCoinPos[0]);
                    TweenPosition.Begin(mBetCoin.BetClip[20], 0.4f, Const_RedDog.BetCoinPos[0]);
                }
            }
            else
            {
                int vSeatBetCoin = FindSeatBetCoin(mWinMoneyData[i].SeatIndex);
                if (mWinMoneyData[i].Money > 0)
                {
                    int vResultIndex = UnityEngine.Random.Range(2, 5);
                    TweenPosition.Begin(mBetCoin.BetClip[vSeatBetCoin], 0.4f, Const_RedDog.BetCoinPos[vResultIndex]);
                }
                else
                {
                    TweenPosition.Begin(mBetCoin.BetClip[vSeatBetCoin], 0.4f, Const_RedDog.BetCoinPos[0]);
                }
            }
        }
        bCoinClear = true;
    }

    /// <summary>
    /// RedDog的分類
    /// </summary>
    /// <param name="vIndex"></param>
    /// <param name="vMsg"></param>
    public void Rcv_RedDog(byte vIndex, ByteArrayBuffer vMsg)
    {
        // Dispatches protocol 31 replies by subcommand.
        switch (vIndex)
        {
            case 5: //接收加倍的協定
                mForDebugRecive = "收協定5(加倍) End";
                byte vOkDouble = vMsg.ReadByte();
                // An accepted double deducts the bet again and floats "+bet" next to the money
                // label.
                if (vOkDouble == 0)
                {
                    DoDouble();
                    StartCoroutine(MoveMoney(1));
                }
                break;
            case 6: //接收清空下注的協定
                mForDebugRecive = "收協定6(清空) End";
                DoClearBetData();
                break;
            case 10://進入遊戲的協定
                byte vOKAsk = vMsg.ReadByte();
                if (vOKAsk == 0)
                {
                    DoInto(vMsg);
                }
                break;
            case 17://匯入代幣
                mForDebugRecive = "收協定17(匯入代幣) End";
                DoSetCoinData(vMsg);
                break;
            // Only the debug text changes; the open itself is driven by stage type 6.
            case 20: //接收開牌牌局的協定
                mForDebugRecive = "收協定20(開牌) End";
                break;
        }
    }

    /// <summary>
    /// 遊戲狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_RedDogNowGameType(ByteArrayBuffer vMsg)
    {
        // Round stages from the server. Just after joining only type 1 is accepted, so the client
        // starts from a clean round.
        byte vGameType = vMsg.ReadByte();
        if (IsJustInto && vGameType != 1)
        {
            return;
        }

        switch (vGameType)
        {
            case 0://本局尚未開始
                break;
            case 1://重置桌面的準備事件(第一個event)
                mStage = Const_RedDog.RedDogStage.ReadyGame;
                // DoNewGame resets the table before DoStageAction slides in the start title.
                DoNewGame();
                DoStageAction();
                CloseItem();
                break;
            case 2://本局下注開始
                StartCoroutine(ChangeTitle(Const_RedDog.RedDogStage.BeginWager));
                StageTime = MAX_BetTime;
                mStage = Const_RedDog.RedDogStage.BeginWager;
                mSp_WaitTIme.enabled = true;
                mAud_Start.Play();
                CloseItem();

                // Auto mode replays last round's bet each round and counts it; once
                // CheckContinueAuto fails, SetAutoMode turns auto off and reopens the settings.
                if (bAuto)
                {
                    if (!CheckContinueAuto())
                    {
                        SetAutoMode(null);
                    }
                    else
                    {
                        DoContinueBet();
                        mRedDogAutoStop.mAutoCount = mRedDogAutoStop.mAutoCount + 1;
                    }
                 }
                break;
            case 3://本局下注結束
                mSp_WaitTIme.enabled = false;
                mDealKind = 1;
                mAud_Back.Play();
                CloseItem();
                break;
            case 4://可否加倍的訊息
                // Swaps the card positions first if the first card was higher.
                ChangePoint();
                if (CheckCanDouble())
                {
                    mPanel_DoubleMsgBox.SetActive(true);
                }
                // The double offer lasts 5.5 s, so the digit shows 5 at most.
                StageTime = 5.5f;
                mStage = Const_RedDog.RedDogStage.DoubleRate;
                mSp_WaitTIme.enabled = true;
                CloseItem();

                if (bAuto)//自動加倍----設定檔
                {
                    // RedDogAutoStop is the same object as mRedDogAutoStop; bCanDouble is cleared
                    // so the time-out path does not double again.
                    if (RedDogAutoStop.bAutoDouble && RedDogAutoStop.bCanDouble)
                    {
                        Button_DoubleYes(null);
                        RedDogAutoStop.bCanDouble = false;
                    }
                }
                break;
            case 5://接收莊家已經發出兩張牌
                mSp_WaitTIme.enabled = false;
                mStage = Const_RedDog.RedDogStage.MeCard;
                // The MeCard stage enables OnPress and MeCard; deal step 3 brings out the third
                // card.
                mDealKind = 3;
                CloseItem();
                break;
            case 6://開牌
                mDealKind = 5;
                mStage = Const_RedDog.RedDogStage.Open;
                CloseItem();
                break;
            case 7://比大小結束
                mStage = Const_RedDog.RedDogStage.EndGame;
                // Collects the cards and plays the result chosen earlier by CheckWinOrLose.
                StartCoroutine(RecoverCard());
                StartAni();
                CloseItem();
                break;
        }
    }

    //檢測是否可以加倍
    private bool CheckCanDouble()
    {
        // Only a player with a bet this round is offered the double.
        if (mTempBetData.TotalMoney>0 )
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 刪除物件
    /// </summary>
    protected override void Free()
    {
        // Drops references to UI objects, data and per-slot entries.
        mPanel_DoubleMsgBox = null;
        mPanel_WaitInGame = null;
        mPanel_Title = null;                   
        mPanel_BetClip = null;                  
        mPanel_Option = null;                   
        mPanel_Rank = null;                    
        mPanel_RankMark = null;                
        mWinEffect = null;                     
        mLoseEffect = null;                    
        mCoinEffect = null;                  
        mPanel_BonusTitle = null;             
        mSp_StageTitle = null;                 
        mSp_WaitTIme = null;                 
        mBankBase = null;             
        mTempBetData = null;          
        mLbl_PlayerMoney = null;               
        mLbl_PlayerBetValue = null;          
        mLbl_MeCardPlayerName = null;         
        mLbl_AddMoney = null;                 
        mBtn_ClearBet = null;                 
        mBtn_ContinueBet = null;             
        mBonusMoney = null;             
        m3DCardMat_NoValue = null;          
        m3DCardMat_Value = null;            
        mTie = null;                        
        mBonusBar = null;
        mTempBetData = null;
        mBeforeBetData = null;
        mDog = null;
        mBetCoin = null;

        for (int i = 0; i < mTex_Card.Length; i++)
        {
            mTex_Card[i] = null;
        }
        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            mPanel_Arrow[i] = null;
        }
        
        for (int i = 0; i < mPlayerData.Length; i++)
        {
            mPlayerData[i] = null;
        }
        for (int i = 0; i < mTotalPlayerBetData.Length; i++)
        {
            mTotalPlayerBetData[i] = null;
        }
        for (int i = 0; i < mWinMoneyData.Length; i++)
        {
            mWinMoneyData[i] = null;
        }
        for (int i = 0; i < mRankData.Length; i++)
        {
            mRankData[i] = null;
        }
        for (int i = 0; i < mRankLbl.Length; i++)
        {
            mRankLbl[i] = null;
        }
    }

    /// <summary>
    /// 取得介面(固定寫法)
    /// </summary>
    private TUI_RedDog GetUI()
    {
        // mTableUI was fetched as eUI.RedDog in Awake, so it is cast to TUI_RedDog.
        return (TUI_RedDog)mTableUI;
    }

    //初始化莊家資料
    private void InitBankInfo()
    {
        // Turns the three banker cards face down, hidden at the deal spot with number and suit 0,
        // and hides the arrows. It also resets reveal, result, ranking and bonus-light state for a
        // new round.
        for (int i = 0; i < 3; i++)
        {
            mBankBase.CardTex[i].mainTexture = mTex_Card[0].mainTexture;
            mBankBase.CardTex[i].transform.localPosition = Const_RedDog.DealCardPos[0];
            mBankBase.CardTex[i].gameObject.SetActive(false);
            mBankBase.Number[i] = 0;
            mBankBase.CardColor[i] = 0;
        }

        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            mPanel_Arrow[i].enabled=false;
        }

        // A new material each round keeps the last face off the 3D card before the next reveal.
        Material vMat = new Material(mBankBase.LookCardMesh.material);
        vMat.mainTexture = mTex_Card[0].mainTexture;
        mBankBase.LookCardMesh.material = vMat;
        mBankBase.LookCardBase.SetActive(false);
        mBankBase.LastMousePos = Vector3.zero;
        mBankBase.IsOpen = false;
        mBankBase.IsPress = false;
        mMeCardName = string.Empty;
        mMeCardIdx = 0;
        bMoveArrow = false;
        bChangePoint = false;
        bShineLight = false;
        bPairNum = false;
        mPanel_RankMark.SetActive(false);
        mWinEffect.SetActive(false);
        mLoseEffect.SetActive(false);
        mWinOrLoseKind = 0;//1:贏,2:平,3:輸
        mBounsLightKind = 0;//1(伸長3格),2(縮回3格),3(全亮),4(格格閃)
        mBounsLightCount = 0;
        mBounsLight = 0;
        mBounsTimer = 0.3f;
        bBounsLight = false;
        bUpdateRank = false;
        bEndBoundLight = false;
    }

    /// <summary>
    /// 轉換Title事件
    /// </summary>
    /// <param name="vStage"></param>
    /// <returns></returns>
    private IEnumerator ChangeTitle(Const_RedDog.RedDogStage vStage)
    {
        // ReadyGame slides the Start title in for a second and back out. BeginWager slides the
        // Wager title in and shows the bet panels; it stays until the countdown ends or CloseItem
        // hides it.
        if (vStage == Const_RedDog.RedDogStage.ReadyGame)
        {
            mPanel_Title.SetActive(true);
            mSp_StageTitle.spriteName = "Start" + GameInfo.RoleMgr.LanguageString;
            TweenPosition.Begin(mPanel_Title, 0.3f, new Vector3(0, 100, 0));
            yield return new WaitForSeconds(1);
            TweenPosition.Begin(mPanel_Title, 0.3f, new Vector3(-3000, 100, 0));
            yield return new WaitForSeconds(0.2f);
        }
        if (vStage == Const_RedDog.RedDogStage.BeginWager)
        {
            mPanel_Title.SetActive(true);
            mSp_StageTitle.spriteName = "Wager" + GameInfo.RoleMgr.LanguageString;
            TweenPosition.Begin(mPanel_Title, 0.5f, new Vector3(0, 100, 0));
            ShowBet(true);
            yield return new WaitForSeconds(0.7f);
        }
    }

    /// <summary>
    /// 發牌前置事件
    /// </summary>
    /// <returns></returns>
    private IEnumerator DealDarkCard()
    {
        // Deals the first two cards face down 0.6 s apart, then waits for their values before
        // queuing the flip.
        yield return new WaitForSeconds(0.2f);
        ShowBet(false);
        mBankBase.CardTex[0].gameObject.SetActive(true);
        TweenPosition.Begin(mBankBase.CardTex[0].gameObject, 0.5f, Const_RedDog.DealCardPos[1]);
        TweenScale.Begin(mBankBase.CardTex[0].gameObject, 0.5f, Vector3.one);
        yield return new WaitForSeconds(0.6f);
        mBankBase.CardTex[1].gameObject.SetActive(true);
        TweenPosition.Begin(mBankBase.CardTex[1].gameObject, 0.5f, Const_RedDog.DealCardPos[2]);
        TweenScale.Begin(mBankBase.CardTex[1].gameObject, 0.5f, Vector3.one);
        yield return new WaitForSeconds(0.6f);
        while (!bReceive)
        {
            yield return new WaitForEndOfFrame();
        }
        mDealKind = 2;
    }

    /// <summary>
    /// 發牌事件
    /// </summary>
    /// <returns></returns>
    private IEnumerator FlopCard()
    {
        // Flips each card by setting its face texture. Number 5 with CardColor 2 uses mTex_Card[5
        // + 2*13], index 31.
        yield return new WaitForSeconds(0.8f);
        Debug.Log("RedDogError2:" + mBankBase.Number[0]);
        mBankBase.CardTex[0].mainTexture = mTex_Card[mBankBase.Number[0] + mBankBase.CardColor[0] * 13].mainTexture;
        Debug.Log("RedDogError3:" + mBankBase.Number[0]);
        yield return new WaitForSeconds(0.6f);
        Debug.Log("RedDogError4:" + mBankBase.Number[1]);
        mBankBase.CardTex[1].mainTexture = mTex_Card[mBankBase.Number[1] + mBankBase.CardColor[1] * 13].mainTexture;
        Debug.Log("RedDogError5:" + mBankBase.Number[1]);
        yield return new WaitForSeconds(0.6f);

        // The dog walks now only from its start spot, without a pair and without a bonus; pairs
        // walk after the open.
        if (mDog.Dog[0].transform.localPosition == Const_RedDog.DogPos[0] && !bPairNum && !bBouns)//第一次移動
        {
            StartCoroutine(DogMove());
        }
        bReceive = false;
    }
    
    /// <summary>
    /// 最後卡片的發牌移動
    /// </summary>
    /// <returns></returns>
    private IEnumerator DealLastCard()
    {
        // The third card flies to DealCardPos[3]; a second later step 4 shows the 3D reveal card.
        mBankBase.CardTex[2].gameObject.SetActive(true);
        TweenPosition.Begin(mBankBase.CardTex[2].gameObject, 0.5f, Const_RedDog.DealCardPos[3]);
        TweenScale.Begin(mBankBase.CardTex[2].gameObject, 0.5f, Vector3.one);
        yield return new WaitForSeconds(1.0f);
        mDealKind = 4;
    }

    /// <summary>
    /// 核對最後一張卡片牌面
    /// </summary>
    /// <returns></returns>
    private IEnumerator MoveLastCard()
    {
        // Enlarges the third card, then swaps it for the 3D card carrying its face. The open
        // animation is paused at time 0 so MeCard can scrub it as the revealer drags.
        yield return new WaitForSeconds(1.0f);
        TweenScale.Begin(mBankBase.CardTex[2].gameObject, 0.2f, new Vector3(1.63f, 1.83f, 2f));
        mBankBase.LookCardBackground.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        mBankBase.CardTex[2].gameObject.SetActive(false);
        mBankBase.CardTex[2].gameObject.transform.localScale = Vector3.one;
        mBankBase.LookCardBase.transform.localScale = new Vector3(1000f, 1000f, 1000f);

        Material vMat = new Material(mBankBase.LookCardMesh.material);
        vMat.mainTexture = mTex_Card[mBankBase.Number[2] + mBankBase.CardColor[2] * 13].mainTexture;
        mBankBase.LookCardMesh.material = vMat;
        mBankBase.LookCardBase.transform.localPosition = Const_RedDog.DealCardPos[3];
        mBankBase.LookCardBase.transform.localPosition = new Vector3(25, -40, -30);

        mBankBase.LookCardBase.SetActive(true);
        mBankBase.LookCardAniState.speed = 0;
        mBankBase.LookCardAniState.time = 0;
        mBankBase.LookCardAni.Play("open");
       
        mLbl_MeCardPlayerName.enabled = true;
        mLbl_MeCardPlayerName.text = mMeCardName;
        // The revealer sees the arrows; a table with no revealer sends the open at once, as does
        // auto mode with auto-open for this player.
        if (mMeCardIdx == MineSeatIdx)
        {
            for (int i = 0; i < 4; i++)
            {
                mPanel_Arrow[i].enabled = true;
            }
            bMoveArrow = true;
        }
        if (mMeCardIdx == 0)
        {
            Send_OpenEnd();
        }

        if (bAuto && mMeCardIdx == MineSeatIdx)
        {
            if (mRedDogAutoStop.bAutoOpen)
            {
                Send_OpenEnd();//先看完，他就會自動開
            }
        }   
    }

    /// <summary>
    /// 顯示下注區設定
    /// </summary>
    /// <param name="bShow"></param>
    private void ShowBet(bool bShow)
    {
        // Slides the bet and button panels to x=0 to show them, or to x=880 to hide them, over 0.2
        // s.
        if (bShow)
        {
            TweenPosition.Begin(mPanel_BetClip, 0.2f, new Vector3(0, -272, 0));
            TweenPosition.Begin(mPanel_Option, 0.2f, new Vector3(0, 15, 0));

        }
        else
        {
            TweenPosition.Begin(mPanel_BetClip, 0.2f, new Vector3(880, -272, 0));
            TweenPosition.Begin(mPanel_Option, 0.2f, new Vector3(880, 15, 0));
        }
    }

    /// <summary>
    /// 按下籌碼事件
    /// </summary>
    /// <param name="iObject"></param>
    protected override void Button_Chip_Click(object iObject=null)
    {
        // Chip clicks count only while betting is open.
        if (mStage == Const_RedDog.RedDogStage.BeginWager)
        {
            DoChipBet(iObject);
        }
    }

    /// <summary>
    /// 加倍
    /// </summary>
    private void CheckDoubleBet()
    {
        // Opens the double dialog and enters the double stage.
        mPanel_DoubleMsgBox.SetActive(true);
        mStage = Const_RedDog.RedDogStage.DoubleRate;
    }

   /// <summary>
   /// Walks Dog[0] through DogPos[0..MoveKind], waiting for each exact arrival. At spot i lamp i-1
   /// lights and lamp i-2 goes off, so one lamp trails the dog; at spot 3 the mirrored scale flips
   /// back. For MoveKind 5 lamp 4 stays lit. Then the clip plays, lamps flash for MoveKind 3 or a
   /// pair, and Dog[MoveKind] replaces Dog[0].
   /// </summary>
   private IEnumerator DogMove()
   {
       yield return new WaitForSeconds(0.1f);
       for (int i = 0; i <= mBankBase.MoveKind; i++)
       {
           TweenPosition.Begin(mDog.Dog[0].gameObject, 0.3f, Const_RedDog.DogPos[i]);

           if (i == 3)
           {
               mDog.Dog[0].transform.localScale = Vector3.one;
           }
           while (mDog.Dog[0].transform.localPosition != Const_RedDog.DogPos[i])
           {
               yield return new WaitForEndOfFrame();    
           }
           if (i>=1)
           {
               mDog.LotteryLight[i-1].SetActive(true);
           }
           if (i>=2)
           {
               mDog.LotteryLight[i-2].SetActive(false);
           }
       }
       PlayDogAudio();
       if (mBankBase.MoveKind== 3)
       {
           bShineLight = true;
       }
       if (bPairNum)
       {
           bShineLight = true;
       }
       mDog.Dog[0].enabled = false;
       mDog.Dog[(int)(mBankBase.MoveKind)].enabled = true;
   }

   private IEnumerator RecoverCard()
   {
       // Shrinks the cards to half size at DealCardPos[4], then hides them; when MoveKind is 3
       // only the first two are collected.
       yield return new WaitForSeconds(0.5f);

       int vCount = 3;
       if (mBankBase.MoveKind == 3)
       {
           vCount = 2;
       }

       for (int i = 0; i < vCount; i++)
       {
           TweenScale.Begin(mBankBase.CardTex[i].gameObject, 0.5f, new Vector3(0.5f, 0.5f, 0.5f));
           TweenPosition.Begin(mBankBase.CardTex[i].gameObject, 0.5f, Const_RedDog.DealCardPos[4]);
       }
       yield return new WaitForSeconds(0.5f);
       for (int i = 0; i < vCount; i++)
       {
           mBankBase.CardTex[i].gameObject.SetActive(false);
       }
   }

   /// <summary>
   /// 設定自己剩餘的代幣數量
   /// </summary>
   /// <param name="vMoney"></param>
   private void SetMineMoneyCoin(int vMoney)
   {
       // Sets money and its label from the server amount.
       PlayerMoney = vMoney;
       mLbl_PlayerMoney.text = vMoney.ToString();
   }

   /// <summary>
   /// Runs after an accepted bet. Both branches redraw the own stack at the new total. A continue
   /// bet deducts the whole replayed total and ends the sequence; a chip bet deducts one chip.
   /// </summary>
   private void DoBetMoney()
   {
       SetClearButton();
       if (bBetContinue)    //如果是精靈<續押>的動作
       {
           StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[0], mTempBetData.TotalMoney, new Vector3(-40.0f, 80.0f, 0), new Vector3(-40.0f, -130.0f, 0), true, true, false, 0.0f));
           PlayerMoney -= mTempBetData.TotalMoney;
           bBetContinue = false;
       }
       else
       {
           StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[0], mTempBetData.TotalMoney, new Vector3(-40, 80.0f, 0), new Vector3(-40, -130.0f, 0), true, true, false, 0.0f)); 
           PlayerMoney -= BetChipKind;
       }
       mLbl_PlayerBetValue.gameObject.SetActive(true);
       mLbl_PlayerBetValue.text = mTempBetData.TotalMoney.ToString();
       mLbl_PlayerMoney.text = PlayerMoney.ToString();
   }


    /// <summary>
   /// 遊戲狀態種類
   /// </summary>
   /// <param name="vMsg"></param>
   public void Rcv_GameKindType(ByteArrayBuffer vMsg)
   {
       // Round data from the server, chosen by its first byte.
       byte vGameKind = vMsg.ReadByte();
       switch (vGameKind)
       {
           case 1:
               mForDebugSend = "牌局狀態1(校正代幣) Start";
               // Money correction: a count, then seat and amount pairs; only the own seat is
               // applied.
               byte vCount = vMsg.ReadByte();
               for (int i = 0; i < vCount; i++)
               {
                   byte vSeatIndex=vMsg.ReadByte();
                   int vMySeatMoeny =vMsg.ReadInt();
                   if (vSeatIndex == MineSeatIdx)
                   {
                       PlayerMoney = vMySeatMoeny;
                       mLbl_PlayerMoney.text = vMySeatMoeny.ToString();
                   }
               }
               mForDebugRecive = "牌局狀態1(校正代幣) End";
               break;
           case 2://接收狀態2的事件
               mForDebugSend = "牌局狀態2(接收這場的押注資料) Start";
               SetTotalBetData(vMsg);
               mForDebugRecive = "牌局狀態2(接收這場的押注資料) End";
               break;
           case 3:
               mForDebugSend = "牌局狀態3(接收兩張卡片的點數) Start";
               // MoveKind is the dog's target spot for the two cards; 14 marks a bonus round.
               mBankBase.MoveKind = vMsg.ReadByte();
               if (mBankBase.MoveKind == 14)
               {
                   bBouns = true;//有彩金
               }
               // Suits arrive counting from 1 and are stored from 0 so they step through mTex_Card
               // by 13.
               mBankBase.CardColor[0] = vMsg.ReadByte();
               mBankBase.CardColor[0]--;
               mBankBase.Number[0] = vMsg.ReadByte();
               mBankBase.CardColor[1] = vMsg.ReadByte();
               mBankBase.CardColor[1]--;
               mBankBase.Number[1] = vMsg.ReadByte();
               if (mBankBase.Number[0] == mBankBase.Number[1])
               {
                   bPairNum = true;
               }
               // Compared before aces turn from 14 into 1, so an ace counts high; ChangePoint
               // later swaps the cards when this is set.
               if (mBankBase.Number[0] > mBankBase.Number[1])
               {
                   bChangePoint = true;
               }

               // Also checked on raw numbers, where an ace is 14.
               if (bAuto)
               {
                   if (mRedDogAutoStop.bAutoDouble && CheckAutoDouble(mBankBase.Number[0], mBankBase.Number[1]))
                   {
                       mRedDogAutoStop.bCanDouble = true;
                   }
               }

               // Aces are stored as 1 to pick their texture; CheckWinOrLose turns 1 back into 14.
               if (mBankBase.Number[0] == 14)
               {
                   mBankBase.Number[0] = 1;
               }
               if (mBankBase.Number[1] == 14)
               {
                   mBankBase.Number[1] = 1;
               }
               // The outcome is preset to 2 here.
               if (mBankBase.MoveKind == 3)
               {
                   mWinOrLoseKind = 2;//兩張牌都是相同號碼
               }
               // Lets DealDarkCard go on to flip the cards.
               bReceive = true;
               Debug.Log("RedDogError6:" + mBankBase.Number[0]);
               Debug.Log("RedDogError7:" + mBankBase.Number[1]);
               mForDebugRecive = "牌局狀態3(接收兩張卡片的點數) End";
               break;
           case 4:
               mForDebugSend = "牌局狀態3(接收兩張卡片的點數) Start";
               // Seat of a player who doubled; another player's stack is redrawn at twice their
               // total, and the message goes on with ranking data.
               byte vIdx = vMsg.ReadByte();
               for (int i = 0; i < MAX_Player; i++)
               {
                   if (vIdx == MineSeatIdx)
                   {
                       break;
                   }
                   if (vIdx == mTotalPlayerBetData[i].SeatIndex)
                   {
                       int vTmepCoin = mTotalPlayerBetData[i].TotalBetMoney;
                       int vSeatBetCoin = FindSeatBetCoin(mTotalPlayerBetData[i].SeatIndex);
                       StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[vSeatBetCoin], vTmepCoin*2, new Vector3(0, 80.0f, 0), Vector3.zero, true, false, true, 20.0f));
                   }
               }
               SetRankBetData(vMsg);
               mForDebugRecive = "牌局狀態4(接收加倍的人) End";
               break;
           case 5:
               mForDebugSend = "牌局狀態5(接收瞇牌的人) Start";
               // Third card, then the revealer's seat; the name follows only when the seat is not
               // 0.
               mBankBase.CardColor[2] = vMsg.ReadByte();
               mBankBase.CardColor[2]--;
               mBankBase.Number[2] = vMsg.ReadByte();
               if (mBankBase.Number[2]==14)
               {
                   mBankBase.Number[2] = 1;
               }
               mMeCardIdx = vMsg.ReadByte();
               if (mMeCardIdx != 0)
               {
                   mMeCardName = vMsg.ReadStringByByte();
               }
               bReceive = true;
               // The outcome is decided now, while the card is still hidden, and shown by StartAni
               // at stage type 7.
               CheckWinOrLose();
               mForDebugRecive = "牌局狀態5(接收瞇牌的人) End";
               break;
           case 7:
               mForDebugSend = "牌局狀態7(結算資料) Start";
               Rcv_Clearing(vMsg);
               mForDebugRecive = "牌局狀態7(結算資料) End";
               break;
           case 8:
               // Resets one seat's bet total and collapses its chip stack.
               byte vIndex = vMsg.ReadByte();
               CleanOhterPlayerBetData(vIndex);
               break;
           case 11:
               mForDebugSend = "牌局狀態11(某玩家離桌) Start";
               Rcv_PlayerLeave(vMsg);
               mForDebugRecive = "牌局狀態11(某玩家離桌) End";
               break;
           case 12:
               mForDebugSend = "牌局狀態12(Bonus倍率) Start";
               // A rate of 37 puts 3 on the blue reel and 7 on the red, paying 38 times the bet.
               mBonusRate = vMsg.ReadInt();//100以前的倍率
               mBonusBar.BlueLotteryNumber = mBonusRate / 10;
               mBonusBar.RedLotteryNumber = mBonusRate % 10;
               Debug.Log("RedDogError8:" + mBonusBar.BlueLotteryNumber);
               Debug.Log("RedDogError9:" + mBonusBar.RedLotteryNumber);
               mForDebugRecive = "牌局狀態12(Bonus倍率) End";
               break;
           case 13:
               mForDebugSend = "牌局狀態13(排行榜資料) Start";
               SetRankBetData(vMsg);
               mForDebugRecive = "牌局狀態13(排行榜資料) End";
               break;
       }
   }

   //設置其他玩家的資料
   private void SetPlayerInfo(ByteArrayBuffer vMsg)
   {
       // Fills player slots from index 0 in message order and replaces the in-game count; the
       // field layout matches Rcv_OtherPlayer.
       byte vCount = vMsg.ReadByte();
       mInGamePlayerCount = vCount;
       for (int i = 0; i < vCount; i++)
       {
           mPlayerData[i].NickName = vMsg.ReadString(16);
           mPlayerData[i].PlayerID = vMsg.ReadInt();
           mPlayerData[i].FBID = vMsg.ReadString(64);
           mPlayerData[i].HeadID = vMsg.ReadByte();
           byte vSeatIdx = vMsg.ReadByte();
           mPlayerData[i].SeatIdx = vSeatIdx;
           mPlayerData[i].Money = vMsg.ReadInt();
           SetBetMoneySeat(vSeatIdx);
           SetSeatBetCoin(mPlayerData[i].SeatIdx);
       }
   }

   //設置其餘玩家下注資料
   private void SetTotalBetData(ByteArrayBuffer vMsg)
   {
       // Reads exactly 20 seat and amount pairs. Empty seats (0) and the own seat are skipped;
       // each other seat's amount adds to its running total, and a non-zero amount redraws its
       // stack at that total.
       for (int i = 0; i < MAX_Player; i++)
       {
           byte vIdx = vMsg.ReadByte();
           int vBetMoney = vMsg.ReadInt();
           if (vIdx == 0)
           {
               continue;
           }           //空位置
           if (vIdx == MineSeatIdx)
           {
               continue;
           }           //自己
           int vSeatBetCoin = FindSeatBetCoin(vIdx);
           for (int j = 0; j < MAX_Player; j++)
           {
               if (mTotalPlayerBetData[j].SeatIndex == vIdx)
               {
                   mTotalPlayerBetData[j].TotalBetMoney += vBetMoney;
                   if (vBetMoney > 0)
                   {
                       StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[vSeatBetCoin], mTotalPlayerBetData[j].TotalBetMoney, new Vector3(0, 80.0f, 0), Vector3.zero, true, false, true, 20.0f));
                   }
                   break;
               }
           }
       }
   }

   /// <summary>
   /// 排行榜資料
   /// </summary>
   /// <param name="vMsg"></param>
   private void SetRankBetData(ByteArrayBuffer vMsg)
   {
       // Reads five rows of seat, player ID and amount, counting rows with a non-zero ID. Names
       // are found by PlayerID in mPlayerData.
       int vCount = 0;
       for (int i = 0; i < 5; i++)
       {
           mRankData[i].SeatIdx = vMsg.ReadByte();
           mRankData[i].PlayerID = vMsg.ReadInt();
           mRankData[i].Money = vMsg.ReadInt();
           if (mRankData[i].PlayerID != 0)
           {
               vCount++;
           }
       }

       // The panel updates with several ranked players, once it has already shown this round, or
       // with one ranked player while others sit at the table.
       if (vCount > 1 || bUpdateRank || (mInGamePlayerCount >1 && vCount>=1))
       {
           mPanel_RankMark.SetActive(true);
           if (!bUpdateRank)
           {
               bUpdateRank = true;
           }
           // Rows 0 to vCount-1 are filled from the first vCount entries; rows past the count are
           // blanked below.
           for (int i = 0; i < vCount; i++)
           {
               if (vCount > 1)
               {
                   for (int j = 0; j < mPlayerData.Length; j++)
                   {
                       if (mPlayerData[j].PlayerID == mRankData[i].PlayerID)
                       {
                           mRankLbl[i].Name.text = mPlayerData[j].NickName;
                           mRankLbl[i].Money.text = mRankData[i].Money.ToString();
                           break;
                       }
                   }
               }
               else if (vCount==1)
               {
                   for (int j = 0; j < mPlayerData.Length; j++)
                   {
                       if (mRankData[i].PlayerID!=0)
                       {
                           if (mPlayerData[j].PlayerID == mRankData[i].PlayerID)
                           {
                               mRankLbl[i].Name.text = mPlayerData[j].NickName;
                               mRankLbl[i].Money.text = mRankData[i].Money.ToString();
                               break;
                           }
                       }
                       else
                       {
                           mRankLbl[i].Name.text = string.Empty;
                           mRankLbl[i].Money.text = string.Empty;
                       }
                   }
               }
           }
           if (vCount == 1 && bUpdateRank)
           {
               for (int k = 1; k < 5; k++)
               {
                   mRankLbl[k].Name.text = string.Empty;
                   mRankLbl[k].Money.text = string.Empty;
               }
           }
           if (vCount == 0)
           {
               mPanel_RankMark.SetActive(false);
               for (int k = 0; k < 5; k++)
               {
                   mRankLbl[k].Name.text = string.Empty;
                   mRankLbl[k].Money.text = string.Empty;
               }
           }
           for (int k = vCount; k < 5; k++)
           {
               mRankLbl[k].Name.text = string.Empty;
               mRankLbl[k].Money.text = string.Empty;
           }
       }
   }

   /// <summary>
   /// 重置狗狗位置
   /// </summary>
   private void ResetDog()
   {
       // Runs when the dog moved last round. After a bonus all lamps go off and Dog[4] returns to
       // DogPos[4]; otherwise the end pose and its lamp are hidden. Dog[0] then goes back to the
       // start, mirrored, and MoveKind is cleared.
       if (mBankBase.MoveKind != 0 || mBankBase.MoveKind == 14)
       {
           if (mBankBase.MoveKind == 14)
           {
               for (int i = 0; i < 7; i++)
               {
                   mDog.LotteryLight[i].SetActive(false);
               }
               mDog.Dog[4].enabled = false;
               mDog.Dog[4].transform.localPosition = Const_RedDog.DogPos[4];
           }
           else
           {
               mDog.Dog[mBankBase.MoveKind].enabled = false;
               mDog.LotteryLight[mBankBase.MoveKind - 1].SetActive(false);
           }
           mDog.Dog[0].gameObject.transform.localPosition = Const_RedDog.DogPos[0];
           mDog.Dog[0].transform.localScale = new Vector3(-1f, 1f, 1f);
           mDog.Dog[0].enabled = true;
           mBankBase.MoveKind = 0;
       }
   }

   /// <summary>
   /// Continue needs a previous bet to replay.
   /// </summary>
   private bool CheckCanContinue()
   {
       if (mBeforeBetData.TotalMoney>0)
       {
           return true;
       }
       return false;
   }

   private void SetContinueButton()
   {
       if (!CheckCanContinue())
       {
           mBtn_ContinueBet.isEnabled = false;
       }
       else 
       {
           mBtn_ContinueBet.isEnabled = true;
       }
       // Auto mode keeps the continue button off, since auto places the continue bet itself.
       if (bAuto)
       {
           mBtn_ContinueBet.isEnabled = false;
       }
   }

   private bool CheckCanClear()
   {
       if (mTempBetData.TotalMoney > 0)
       {
           return true;
       }
       return false;
   }
   /// <summary>
   /// Auto needs a previous bet to replay.
   /// </summary>
   private bool CheckCanAuto()
   {
       if (mBeforeBetData.TotalMoney > 0)
       {
           return true;
       }
       return false;
   }

   private void SetClearButton()
   {
       if (!CheckCanClear())
       {
           mBtn_ClearBet.isEnabled = false;
       }
       else
       {
           mBtn_ClearBet.isEnabled = true;
       }
   }

   private void SetAutoButton()
   {
       if (!CheckCanAuto())
       {
           mBtn_AutoStop.isEnabled = false;
       }
       else
       {
           mBtn_AutoStop.isEnabled = true;
       }
   }

   /// <summary>
   /// 處理加倍動作
   /// </summary>
   private void DoDouble()
   {
       // Deducts the current bet again and shows twice the bet. With bet 200 and money 1000: money
       // 800, label 400, and a 200 stack on slot 20. mTempBetData keeps 200, so the bonus payout
       // uses the undoubled bet.
       int vTmpDouble = mTempBetData.TotalMoney;

       PlayerMoney -= vTmpDouble;
       mLbl_PlayerMoney.text = PlayerMoney.ToString();
       mLbl_PlayerBetValue.text = (vTmpDouble * 2).ToString();
       StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[20], vTmpDouble, new Vector3(80, 80.0f, 0), new Vector3(80, -130.0f, 0), true, true, false, 0.0f));
   }

   /// <summary>
   /// /初始化個人資料
   /// </summary>
   private void ResetPlayerInfo()
   {
       // Captures the round's starting money for DoClearBetData, hides the bet label, refreshes
       // the three buttons from the bet history and clears per-round flags.
       mThisGameInitMoney = PlayerMoney;
       mLbl_PlayerBetValue.gameObject.SetActive(false);
       mLbl_PlayerBetValue.text = "0";
       SetClearButton();
       SetContinueButton();
       SetAutoButton();
       mPlayerWinMoney = 0;
       bBetContinue = false;
       bDoBet = false;
       mPanel_BonusTitle.SetActive(false);
       mBonusMoney.gameObject.SetActive(false);
       mRedDogAutoStop.bCanDouble = false;
   }

   /// <summary>
   /// 開牌事件
   /// </summary>
   /// <returns></returns>
   private IEnumerator OpenCardAni()
   {
       // Plays the open animation at normal speed from wherever the drag left it, shows the card
       // for two seconds, shrinks it and puts the flat third card in its place.
       if (mMeCardIdx == MineSeatIdx)
       {
           for (int i = 0; i < 4; i++)
           {
               mPanel_Arrow[i].enabled = false;
           }
       }
       mBankBase.LookCardAniState.speed = 1;
       mBankBase.LookCardAni.Play("open");
       if (!mBankBase.IsOpen)
       {
           mBankBase.IsOpen = true;
       }
       yield return new WaitForSeconds(2);
       mLbl_MeCardPlayerName.text = string.Empty;
       mLbl_MeCardPlayerName.enabled = false;
       TweenScale.Begin(mBankBase.LookCardBase.gameObject, 0.2f, new Vector3(600f, 550f, 550f));
       yield return new WaitForSeconds(1);
       mBankBase.CardTex[2].mainTexture = mTex_Card[mBankBase.Number[2] + mBankBase.CardColor[2] * 13].mainTexture;
       mBankBase.CardTex[2].gameObject.SetActive(true);
       mBankBase.LookCardBase.SetActive(false);
       mBankBase.LookCardBackground.SetActive(false);
       yield return new WaitForSeconds(1);
       bReceive = false;
       // Pairs walk the dog now; normal rounds flash the result lamp, and bonus rounds start the
       // bonus walk and the light show at kind 1.
       if (bPairNum && mDog.Dog[0].transform.localPosition == Const_RedDog.DogPos[0] && !bBouns)
       {
           StartCoroutine(DogMove());
       }
       if (!bBouns)
       {
           bShineLight = true;
       }
       else
       {
           StartCoroutine(BounsDogMove());
           bBounsLight = true;
           mBounsLightKind = 1;
       }
   }

   /// <summary>
   /// 揭牌後的事件做派送
   /// </summary>
   private void MeCard()
   {
       // Per-frame drag reveal, for the revealer only. While pressed, a mouse higher than last
       // frame advances the open animation by 0.01 and hides arrows; a mouse at the same height or
       // lower rewinds it by 0.01 down to 0 and restores arrows.
       if (mStage != Const_RedDog.RedDogStage.MeCard)
       {
           return;
       }
       if (mMeCardIdx!=MineSeatIdx)
       {
           return;
       }
       if (!mBankBase.IsOpen)
       {
           if (mBankBase.IsPress)
           {
               if (Input.mousePosition.y > mBankBase.LastMousePos.y)
               {
                   // Passing 0.32, about 32 upward frames from 0, opens the card, sends the open
                   // and stops the arrows.
                   if (mBankBase.LookCardAniState.time + 0.01f > 0.32f)
                   {
                       ClearArrow(0.32f);
                       mBankBase.IsOpen = true;
                       Send_OpenEnd();
                       bMoveArrow = false;
                   }
                   else
                   {
                       mBankBase.LookCardAniState.time += 0.01f;
                       ClearArrow(mBankBase.LookCardAniState.time);
                   }
                   mBankBase.LastMousePos = Input.mousePosition;
               }
               else
               {
                   if (mBankBase.LookCardAniState.time - 0.01f > 0.0f)
                   {
                       mBankBase.LookCardAniState.time -= 0.01f;
                       if (mBankBase.LookCardAniState.time < 0.08f)
                       {
                           ShowArrow(0f);
                       }
                       else
                       {
                           ShowArrow(mBankBase.LookCardAniState.time);
                       }
                   }
                   else
                   {
                       mBankBase.LookCardAniState.time = 0.0f;
                       ShowArrow(0f);
                   }
                   mBankBase.LastMousePos = Input.mousePosition;
               }
           }
           // Play runs every frame so the scrubbed time is what is drawn.
           mBankBase.LookCardAni.Play("open");
       }
   }

   //開啟卡片發送訊息
   private void Send_OpenEnd()
   {
       // Tells the server the card is open: protocol 31 subcommand 20 with seat and table.
       ByteArrayBuffer vMsg = new ByteArrayBuffer();
       vMsg.WriteByte(MineSeatIdx);
       vMsg.WriteByte(TableID);
       mForDebugSend = "送協定20(開牌) Start";
       GameInfo.NetMgr.SendMessage(31, 20, vMsg);
   }

   /// <summary>
   /// 揭牌者的箭頭特效指示
   /// </summary>
   private void MoveArrow()
   {
       // Bounces each arrow: at y -280 it tweens up to -260, and when it lands exactly on -260 it
       // snaps back to -280.
       if (!bMoveArrow)
       {
           return;
       }
       for (int i = 0; i < 4; i++)
       {
           if (mPanel_Arrow[i].transform.localPosition.y == -280)
           {
               TweenPosition.Begin(mPanel_Arrow[i].gameObject, 0.4f, new Vector3(mPanel_Arrow[i].transform.localPosition.x, -260.0f, 0));
           }
           if (mPanel_Arrow[i].transform.localPosition.y == -260)
           {
               mPanel_Arrow[i].transform.localPosition = new Vector3(mPanel_Arrow[i].transform.localPosition.x, -280.0f, 0);
           }
       }
   }

   /// <summary>
   /// 刪除箭頭
   /// </summary>
   /// <param name="vRate"></param>
   private void ClearArrow(float vRate)
   {
       // Hides the first rate*100/8 arrows: 0.17 gives 2 and hides arrows 0 and 1, 0.32 gives 4
       // and hides all.
       int vRate2 = 0;
       vRate2 = (int)(vRate * 100 / 8);
       for (int i = 0; i < vRate2; i++)
       {
           mPanel_Arrow[i].enabled = false;
       }
   }

   /// <summary>
   /// 顯示顯示箭頭
   /// </summary>
   /// <param name="vRate"></param>
   private void ShowArrow(float vRate)
   {
       // Enables arrows from index 3 down to one above rate*100/8: 0.17 gives 2 and enables arrow
       // 3, and 0 enables arrows 3, 2 and 1.
       int vRate2 = 0;
       vRate2 = (int)(vRate * 100 / 8);
       for (int i = 3; i > vRate2; i--)
       {
           mPanel_Arrow[i].enabled = true;
       }
   }

   //閃爍路燈
   private void ShineLight()
   {
       // Toggles the lamp just before the dog's spot, LotteryLight[MoveKind-1], every 0.5 s.
       if (!bShineLight)
       {
           return;
       }
       mShineTimer -= Time.deltaTime;
       if (mShineTimer <= 0)
       {
           if (mDog.LotteryLight[mBankBase.MoveKind - 1].activeSelf)
           {
               mDog.LotteryLight[mBankBase.MoveKind - 1].SetActive(false);
               mShineTimer = 0.5f;
           }
           else
           {
               mDog.LotteryLight[mBankBase.MoveKind - 1].SetActive(true);
               mShineTimer = 0.5f;
           }
       }
   }

   /// <summary>
   /// 初始籌碼位置
   /// </summary>
   private void ResetBetCoin()
   {
       // Empties all 21 stacks and returns them home after settlement tweens moved them.
       for (int i = 0; i < MAX_Player+1; i++)
       {
           StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[i], 0, new Vector3(0, 80.0f, 0), new Vector3(0.0f, -150.0f, 0), true, true, false, 0.0f));
           mBetCoin.BetClip[i].transform.localPosition = Vector3.zero;
       }
   }

   /// <summary>
   /// 資料歸位
   /// </summary>
   private void ResetData()
   {
       // Clears ranking rows and labels, each seat's bet totals and each stack's total.
       for (int i = 0; i < this.mRankData.Length; i++)
       {
           mRankData[i].PlayerID = 0;
           mRankData[i].Money = 0;
           mRankLbl[i].Money.text = string.Empty;
           mRankLbl[i].Name.text = string.Empty;
       }
       for (int i = 0; i < this.mTotalPlayerBetData.Length; i++)
       {
           mTotalPlayerBetData[i].Money = 0;
           mTotalPlayerBetData[i].TotalBetMoney = 0;
       }
       for (int i = 0; i < mBetCoin.BetTotalMoney.Length; i++)
       {
           mBetCoin.BetTotalMoney[i] = 0;
       }
   }

   /// <summary>
   /// 尋找在第幾個籌碼位置
   /// </summary>
   /// <param name="vSeatIdx"></param>
   /// <returns></returns>
   private int FindSeatBetCoin(byte vSeatIdx)
   {
       // Returns the stack whose seat matches; 0 when none matches, which is also the own stack.
       for (int i = 0; i < MAX_Player; i++)
       {
           if (mBetCoin.SeatIdx[i] == vSeatIdx)
           {
               return i;
           }
       }
       return 0;
   }

   /// <summary>
   /// 設置座位且在籌碼區做安排
   /// </summary>
   /// <param name="vSeatIdx"></param>
   private void SetSeatBetCoin(byte vSeatIdx)
   {
       // The own seat takes stack 0; another seat takes the first free stack from 1, and that
       // stack's total is reset.
       if (vSeatIdx == MineSeatIdx)
       {
           mBetCoin.SeatIdx[0] = vSeatIdx;
       }
       else
       {
           for (int i = 1; i < MAX_Player; i++)
           {
               if (mBetCoin.SeatIdx[i] == 0)
               {
                   mBetCoin.SeatIdx[i] = vSeatIdx;
                   mBetCoin.BetTotalMoney[i] = 0;
                   break;
               }
           }
       }
   }

   private void SetBetMoneySeat(byte vSeatIdx)
   {
       // Claims the first free bet-data entry for another seat; the own seat gets none.
       if (vSeatIdx == MineSeatIdx)
       {
           return;
       }
       for (int i = 0; i < MAX_Player; i++)
       {
           if (mTotalPlayerBetData[i].SeatIndex==0)
           {
               mTotalPlayerBetData[i].SeatIndex = vSeatIdx;
               break;
           }
       }
   }

   /// <summary>
   /// 籌碼移動
   /// </summary>
   private void MoveCoin()
   {
       // Half a second after settlement, empties every stack, pays a win into the money label and
       // floats "+win", then zeroes the bet label.
       if (bCoinClear)
       {
           mCoinClearTimer -= Time.deltaTime;
           if (mCoinClearTimer <= 0)
           {
               for (int i = 0; i < MAX_Player+1; i++)
               {
                   StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[i], 0, new Vector3(0, 80.0f, 0), new Vector3(0.0f, -150.0f, 0), true, true, false, 0.0f));
               }
               bCoinClear = false;
               mCoinClearTimer = 0.5f;
               if (bAddPlayerMoney)
               {
                   PlayerMoney = mPlayerWinMoney + PlayerMoney;
                   mLbl_PlayerMoney.text = PlayerMoney.ToString();
                   StartCoroutine(MoveMoney(2));
                   bAddPlayerMoney = false;
               }
               mLbl_PlayerBetValue.text = "0";
           }
       }
   }

   /// <summary>
   /// 動態獲贏的投是
   /// </summary>
   /// <param name="vKind"></param>
   /// <returns></returns>
   private IEnumerator MoveMoney(byte vKind)
   {
       // Kind 1 floats the double amount up from y -60 to -30; kind 2 floats the win down from -30
       // to -60. Each waits for the exact end position before blanking the label.
       if (vKind == 1)
       {
           mLbl_AddMoney.gameObject.transform.localPosition = new Vector3(-30, -60, 0);
           mLbl_AddMoney.text = "+" + mTempBetData.TotalMoney;
           TweenPosition.Begin(mLbl_AddMoney.gameObject, 0.5f, new Vector3(-30.0f, -30, 0));
           while (mLbl_AddMoney.transform.localPosition.y != -30)
           {
               yield return new WaitForEndOfFrame();
           }
           mLbl_AddMoney.text = string.Empty;
       }
       else if (vKind == 2)
       {
           mLbl_AddMoney.gameObject.transform.localPosition = new Vector3(-30, -30, 0);
           mLbl_AddMoney.text = "+" + mPlayerWinMoney;
           TweenPosition.Begin(mLbl_AddMoney.gameObject, 0.5f, new Vector3(-30.0f, -60, 0));
           while (mLbl_AddMoney.transform.localPosition.y != -60)
           {
               yield return new WaitForEndOfFrame();
           }
           mLbl_AddMoney.text = string.Empty;
       }
   }

   private void InitEffect()
   {
       // Finds the win and lose effects, raises their renderers' sorting order, hides them, and
       // sets their animations to half speed from the start.
       mWinEffect = UI.FindChild("Panel_RedDog/InfoContainer/Bank/WinArt");
       mWinEffect.transform.FindChild("WIN/UIB_ef_01").gameObject.GetComponent<Renderer>().sortingOrder = 1;
       mWinEffect.SetActive(false);
       mLoseEffect = UI.FindChild("Panel_RedDog/InfoContainer/Bank/LoseArt");
       mLoseEffect.transform.FindChild("Lost/UIB_ef_04").gameObject.GetComponent<Renderer>().sortingOrder = 1;
       mLoseEffect.SetActive(false);
       Animation _Animation = mWinEffect.GetComponent<Animation>();
       AnimationState _AnimationState = _Animation["UIB_Win"];
       _AnimationState.speed = 0.5f;
       _AnimationState.time = 0.0f;
       _Animation.Play("UIB_Win");
       Animation _Animation2 = mLoseEffect.GetComponent<Animation>();
       AnimationState _AnimationState2 = _Animation2["UIB_Lost"];
       _AnimationState2.speed = 0.5f;
       _AnimationState2.time = 0.0f;
       _Animation2.Play("UIB_Lost");
   }

   /// <summary>
   /// 啟動卡片特效
   /// </summary>
   private void StartAni()
   {
       // Stops the round music and plays the clip and effect for mWinOrLoseKind; 0 plays nothing.
       switch (mWinOrLoseKind)
       {
           case 1:
               mAud_Back.Stop();
               mAud_Win.Play();
               mWinEffect.SetActive(true);
               break;
           case 2:
               mAud_Back.Stop();
               mAud_Tie.Play();
               StartCoroutine(TieEffect());
               break;
           case 3:
               mAud_Back.Stop();
               mAud_Lose.Play();
               mLoseEffect.SetActive(true);
               break;
       }
   }

   private void CheckWinOrLose()
   {
       // Aces (1) count as 14 here.
       byte vCheck1 = mBankBase.Number[0];
       byte vCheck2 = mBankBase.Number[1];
       byte vCheck3 = mBankBase.Number[2];

       if (vCheck1==1)
       {
           vCheck1 = 14;
       }
       if (vCheck2 == 1)
       {
           vCheck2 = 14;
       }
       if (vCheck3 == 1)
       {
           vCheck3 = 14;
       }
       // Without a pair, a third card strictly between the two wins (4 and 9 with 7); consecutive
       // first cards tie (6 and 7); anything else loses.
       if (!bPairNum)
       {
           if ((vCheck3 < vCheck2 && vCheck3 > vCheck1) || (vCheck3 > vCheck2 && vCheck3 < vCheck1))
           {
               mWinOrLoseKind = 1;//贏
               return;
           }
           if (vCheck2 == vCheck1 + 1 || vCheck2 == vCheck1 - 1)
           {
               mWinOrLoseKind = 2;//平
               return;
           }
           mWinOrLoseKind = 3;//輸
       }
       else
       {
           // With a pair, three of a kind wins, or shows nothing in a bonus round; any other third
           // card ties.
           if (vCheck3 == vCheck1 && vCheck3 == vCheck2)
           {
               if (bBouns)
               {
                   mWinOrLoseKind = 0;//都沒有
               }
               else
               {
                   mWinOrLoseKind = 1;//贏
               }
               return;
           }
           mWinOrLoseKind = 2;//平
       }
   }

   /// <summary>
   /// Bonus閃燈外殼事件
   /// </summary>
   private void BounsLight()
   {
       // Bonus light show, stepped by mBounsTimer. Trace: kind 1 all on, kind 2 all off, on, off;
       // the fourth toggle starts the chase forward (kind 3) and back (kind 4). Then the blinking
       // repeats, and after four more toggles it ends in kind 0.
       if (!bBounsLight)
       {
           return;
       }
       mBounsTimer -= Time.deltaTime;
       switch (mBounsLightKind)
       {
           // After the chase, lamp 0 is forced off each frame while kind 1 waits.
           case 1:
               if (bEndBoundLight)
               {
                   mDog.LotteryLight[0].SetActive(false);
               }
               if (mBounsTimer <= 0)
               {
                   for (int i = 0; i < 7; i++)
                   {
                       mDog.LotteryLight[i].SetActive(true);
                   }
                   mBounsLightCount++;
                   mBounsLightKind = 2;
                   if (mBounsLightCount >= 4)
                   {
                       mBounsLightKind = 3;
                   }
                   mBounsTimer = 0.3f;
               }
               break;
           // The count rises on every toggle and is checked at 4 here; the first round moves on to
           // the chase, the second ends in kind 0.
           case 2:
               if (mBounsTimer <= 0)
               {
                   for (int i = 0; i < 7; i++)
                   {
                       mDog.LotteryLight[i].SetActive(false);
                   }
                   mBounsLightCount++;
                   mBounsLightKind = 1;
                   
                   if (mBounsLightCount >= 4)
                   {
                       mBounsLightCount = 0;
                       if (!bEndBoundLight)
                       {
                           mBounsLightKind = 3;
                       }
                       else
                       {
                           mBounsLightKind = 0;
                       }
                   }
                   mBounsTimer = 0.3f;
               }
               break;
           // One lamp runs forward from 0 to 6, 0.2 s a step, switching the previous one off.
           case 3:
               if (mBounsTimer <= 0)
               {
                   mDog.LotteryLight[mBounsLight].SetActive(true);
                   if (mBounsLight >= 1)
                   {
                       mDog.LotteryLight[mBounsLight - 1].SetActive(false);
                   }
                   mBounsLight++;
                   if (mBounsLight >= 7)
                   {
                       mBounsLight = 6;
                       mBounsLightKind = 4;
                   }
                   mBounsTimer = 0.2f;
               }
               break;
           // The lamp runs back from 6 to 0, then blinking restarts with bEndBoundLight set.
           case 4:
               if (mBounsTimer <= 0)
               {
                   mDog.LotteryLight[mBounsLight].SetActive(true);
                   if (mBounsLight < 6)
                   {
                       mDog.LotteryLight[mBounsLight + 1].SetActive(false);
                   }
                   mBounsLight--;
                   if (mBounsLight < 0)
                   {
                       mBounsLight = 0;
                       mBounsLightKind = 1;
                       bEndBoundLight = true;
                   }
                   mBounsTimer = 0.2f;
               }
               break;
       }
   }

   /// <summary>
   /// 彩金轉輪子事件
   /// </summary>
   /// <returns></returns>
   private IEnumerator BounsDogMove()
   {
       // Walks Dog[0] through DogPos[0..4], swaps in Dog[4] and lifts it to (15,120), then opens
       // the slot reels half a second later.
       yield return new WaitForSeconds(0.1f);
       for (int i = 0; i < 5; i++)
       {
           TweenPosition.Begin(mDog.Dog[0].gameObject, 0.3f, Const_RedDog.DogPos[i]);

           while (mDog.Dog[0].transform.localPosition != Const_RedDog.DogPos[i])
           {
               yield return new WaitForEndOfFrame();
           }
           if (i == 4)
           {
               mDog.Dog[0].enabled = false;
               mDog.Dog[4].enabled = true;
               TweenPosition.Begin(mDog.Dog[4].gameObject, 0.3f, new Vector3(15, 120, 0));
           }
       }
       yield return new WaitForSeconds(0.5f);
       StartCoroutine(LaBar());
   }

   private void PlayDogAudio()
   {
       // MoveKind 4 to 7 each have their own clip; other values are silent.
       switch (mBankBase.MoveKind)
       {
           case 4:
               mAud_Even.Play();
               break;
           case 5:
               mAud_21.Play();
               break;
           case 6:
               mAud_41.Play();
               break;
           case 7:
               mAud_51.Play();
               break;
       }
   }

   private IEnumerator TieEffect()
   {
       mTie.Tie.SetActive(true);
       TweenScale.Begin(mTie.Tie_T, 0.2f, new Vector3(mScale, mScale, mScale));
       while (mTie.Tie_T.transform.localScale != new Vector3(mScale, mScale, mScale))
       {
           yield return new WaitForEndOfFrame();
       }

       TweenScale.Begin(mTie.Tie_T, 0.2f, Vector3.one);
       while (mTie.Tie_T.transform.localScale != Vector3.one)
       {
           yield return new WaitForEndOfFrame();
       }
       TweenPosition.Begin(mTie.Tie_I, 0.2f, Const_RedDog.Tie_IPos);
       while (mTie.Tie_I.transform.localPosition!= Const_RedDog.Tie_IPos)
       {
           yield return new WaitForEndOfFrame();
       }
       
       TweenPosition.Begin(mTie.Tie_E, 0.5f,Const_RedDog.Tie_EPos);
       TweenRotation.Begin(mTie.Tie_E,0.5f,Quaternion.Euler(0, 0, -45));
       while (mTie.Tie_E.transform.localPosition != Const_RedDog.Tie_EPos)
       {
           yield return new WaitForEndOfFrame();
       }
       for (int i = 0; i < 3; i++)
       {
           mTie.Tie_Point[i].SetActive(true);
           yield return new WaitForSeconds(0.1f);
       }
   }

   private void TieInit()
   {
       // Puts the letters back at their start spots, with T at scale 0, so TieEffect can replay.
       mTie.Tie.SetActive(false);
       mTie.Tie_T.transform.localScale = new Vector3(0, 0, 0);
       mTie.Tie_I.transform.localPosition = new Vector3(-32, 400, 0);
       mTie.Tie_E.transform.localPosition = new Vector3(750, -20, 0);
       mTie.Tie_E.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
       for (int i = 0; i < 3; i++)
       {
           mTie.Tie_Point[i].SetActive(false);
       }
   }

   /// <summary>
   /// 顯示轉盤
   /// </summary>
   /// <returns></returns>
   private IEnumerator LaBar()
   {
       // Drops the reel machine in from y 800 and pulls the lever through frames Bar1 to Bar5 and
       // back. TurnSlotNumber then spins the reels.
       mAud_WheelShow.Play();
       mBonusBar.Bar.SetActive(true);
       mBonusBar.Bar.transform.localPosition = new Vector3(0f, 800f, 0f);
       yield return new WaitForSeconds(1.5f);
       TweenPosition.Begin(mBonusBar.Bar, 0.2f, Vector3.zero);
       while (mBonusBar.Bar.transform.localPosition!=Vector3.zero)
       {
           yield return new WaitForEndOfFrame();
       }
       yield return new WaitForSeconds(0.2f);
       mAud_WheelStart.Play();
       // The lever goes down at 0.05 s a frame and springs back at 0.01 s a frame.
       for (int i = 1; i <= 5; i++)
       {
           mBonusBar.LaBar.spriteName = "Bar" + i;
           yield return new WaitForSeconds(0.05f);
       }
       for (int i = 5; i >= 1; i--)
       {
           mBonusBar.LaBar.spriteName =  "Bar"+ i;
           yield return new WaitForSeconds(0.01f);
       }
       bTurnSlot = true;
       mTurnSlotKind = 1;
   }

   private void InitSlot()
   {
       // Resets reel positions, speeds, timers and flags for the next round, and destroys the coin
       // effect left by a bonus.
       mBonusBar.Bar.SetActive(false);
       for (int i = 0; i < 10; i++)
       {
           mBonusBar.RedNumber[i].transform.localPosition = Const_RedDog.SlotRedInitPos[i];
           mBonusBar.BlueNumber[i].transform.localPosition = Const_RedDog.SlotBlueInitPos[i];
       }
       mBonusBar.BlueLotteryNumber = 0;
       mBonusBar.BlueSlotSpeed = 0;
       mBonusBar.bStartBlueSlow = false;
       mBonusBar.RedLotteryNumber = 0;
       mBonusBar.RedSlotSpeed = 0;
       mBonusBar.bStartRedSlow = false;
       mBonusBar.RedTimer = 3.0f;
       mBonusBar.BlueTimer = 3.0f;
       bStopRunRedSlot = false;
       bStopRunBlueSlot = false;
       mTurnSlotKind = 0;
       mBonusRate = 0;
       Destroy(mCoinEffect);
       mSlotTImerKind = 0;

       bTurnSlot = false;
       bBouns = false;
   }

   private void TurnSlotNumber()
   {
       // Spins both reels while mTurnSlotKind is 1; stopping the blue reel sets it to 3, which
       // ends the spin.
       if (!bTurnSlot)
       {
           return;
       }
       float vTmpRed = 0.0f;
       float vTmpBlue = 0.0f;

       // Red's timer counts once the reels start; blue's starts only after red has slowed to 40.
       switch (mSlotTImerKind)
       {
           case 1:
               mBonusBar.RedTimer -= Time.deltaTime;
               break;
           case 2:
               mBonusBar.RedTimer -= Time.deltaTime;
               mBonusBar.BlueTimer -= Time.deltaTime;
               break;
       }
       switch (mTurnSlotKind)
       {
           case 1://開始跑轉盤
               // Both reels speed up by 0.433 per frame to a cap of 80, about 185 frames, while
               // red's three-second timer runs.
               if (mBonusBar.RedTimer > 0 && !bStopRunRedSlot)
               {
                   mSlotTImerKind = 1;
                   if (!mBonusBar.bStartRedSlow)
                   {
                       mBonusBar.RedSlotSpeed += 0.43333334f;
                       mBonusBar.BlueSlotSpeed += 0.43333334f;
                       if (mBonusBar.RedSlotSpeed >= 80f)
                       {
                           mBonusBar.RedSlotSpeed = 80f;
                       }
                       if (mBonusBar.BlueSlotSpeed >= 80f)
                       {
                           mBonusBar.BlueSlotSpeed = 80f;
                       }
                   }
               }

               // Slowing needs bStartRedSlow from ResetPos; red loses 0.333 per frame, about 204
               // frames from 80 down to 12.
               if (mBonusBar.RedTimer <= 0 && !bStopRunRedSlot && mBonusBar.bStartRedSlow)
               {
                   mBonusBar.RedSlotSpeed -= 0.33333334f;
                   if (mBonusBar.RedSlotSpeed <= 40f)
                   {
                       mSlotTImerKind = 2;
                   }
                   if (mBonusBar.RedSlotSpeed <= 12.0f)//決定數字
                   {
                       mBonusBar.RedSlotSpeed = 12.0f;
                       bStopRunRedSlot = true;
                   }
               }
               // Blue slows the same way once its own timer has run out.
               if (mBonusBar.BlueTimer <= 0 && !bStopRunBlueSlot && mBonusBar.bStartBlueSlow)
               {
                   mBonusBar.BlueSlotSpeed -= 0.33333334f;
                   if (mBonusBar.BlueSlotSpeed <= 12.0f)//決定數字
                   {
                       mBonusBar.BlueSlotSpeed = 12.0f;
                       bStopRunBlueSlot = true;
                   }
               }

               // Each frame every sprite of both reels moves down by its reel's speed.
               for (int i = 0; i < 10; i++)
               {
                   vTmpRed = mBonusBar.RedNumber[i].transform.localPosition.y - mBonusBar.RedSlotSpeed;
                   mBonusBar.RedNumber[i].transform.localPosition = new Vector3(mBonusBar.RedNumber[i].transform.localPosition.x, vTmpRed, 0);
                   // A red sprite below -130 wraps to the top through ResetPos, unless the reel is
                   // stopping and this sprite marks the winning digit.
                   if (mBonusBar.RedNumber[i].transform.localPosition.y <= (-130))
                   {
                       if (bStopRunRedSlot)
                       {
                           // For digits 4 and up the reel drops to speed 8 three sprites early.
                           if (mBonusBar.RedLotteryNumber >= 4)
                           {
                               if (mBonusBar.RedNumberIndex[i] == (mBonusBar.RedLotteryNumber - 3))
                               {
                                   mBonusBar.RedSlotSpeed = 8.0f;
                               }
                           }
                       }
                       if (bStopRunRedSlot)
                       {
                           // The sprite at index number-1 stops the reel; for digit 0, index 9
                           // matches through number+9.
                           if (mBonusBar.RedNumberIndex[i] == (mBonusBar.RedLotteryNumber - 1) || (mBonusBar.RedNumberIndex[i] == (mBonusBar.RedLotteryNumber + 9)))
                           {
                               mBonusBar.RedSlotSpeed = 0;
                           }
                           else
                           {
                               ResetPos(i, 1);
                           }
                       }
                       else
                       {
                           ResetPos(i, 1);
                       }
                   }
                   vTmpBlue = mBonusBar.BlueNumber[i].transform.localPosition.y - mBonusBar.BlueSlotSpeed;
                   mBonusBar.BlueNumber[i].transform.localPosition = new Vector3(mBonusBar.BlueNumber[i].transform.localPosition.x, vTmpBlue, 0);
                   if (mBonusBar.BlueNumber[i].transform.localPosition.y <= (-125))
                   {
                       if (bStopRunBlueSlot)
                       {
                           if (mBonusBar.BlueLotteryNumber >= 4)
                           {
                               if (mBonusBar.BlueNumberIndex[i] == (mBonusBar.BlueLotteryNumber - 3))
                               {
                                   mBonusBar.BlueSlotSpeed = 8.0f;
                               }
                           }
                       }
                       if (bStopRunBlueSlot)
                       {
                           if (mBonusBar.BlueNumberIndex[i] == (mBonusBar.BlueLotteryNumber - 1) || (mBonusBar.BlueNumberIndex[i] == (mBonusBar.BlueLotteryNumber + 9)))
                           {
                               int result = i + 1;
                               if (result > 9)
                               {
                                   result = 0;
                               }
                               // The sprite after the stopping one is put back at the top spot if
                               // it is not already there.
                               if (mBonusBar.BlueNumber[result].transform.localPosition.y != Const_RedDog.SlotBlueInitPos[9].y)
                               {
                                   mBonusBar.BlueNumber[result].transform.localPosition = Const_RedDog.SlotBlueInitPos[9];
                               }
                               mBonusBar.BlueSlotSpeed = 0;
                               mTurnSlotKind = 3;
                               // Only a player with a bet sees the payout, (rate+1) times the bet:
                               // rate 37 with bet 100 counts up to 3800 over 3 s.
                               if (mTempBetData.TotalMoney > 0)
                               {
                                   mPanel_BonusTitle.SetActive(true);
                                   mBonusMoney.gameObject.SetActive(true);
                                   mBonusMoney.NumJumper(0, (mBonusRate + 1) * mTempBetData.TotalMoney, 3.0f);

                                   GameInfo.CoroutineMgr.StartCoroutine(Load_Effect("Effect_Coin", 5), null);//彩金特效
                               }
                           }
                           else
                           {
                               ResetPos(i, 2);
                           }
                       }
                       else
                       {
                           ResetPos(i, 2);
                       }
                   }
               }
               break;
       }
   }

   /// <summary>
   /// R或B重置
   /// </summary>
   /// <param name="vKind"></param>
   private void ResetPos(int vIndex, int vKind)
   {
       //vIndex 於物件碼數
       //vKind 1-R,2-B 

       int vIdx = 0;
       // Sprite i moves to position (vIndex - i) mod 10, so the wrapped sprite goes to position 0
       // and the others follow; vIndex 3 with i 5 gives 8. Sprite 9 wrapping after a reel's timer
       // has run out starts that reel slowing, and each blue reset plays the move sound once per
       // sprite.
       float vStart = 0;

       if (mBonusBar.RedTimer<=0)
       {
           if (vIndex==9 && vKind==1)
           {
               mBonusBar.bStartRedSlow = true;
           }
       }

       if (mBonusBar.BlueTimer<=0)
       {
           if (vIndex==9 && vKind==2)
           {
               mBonusBar.bStartBlueSlow = true;
           }
       }

       for (int i = 0; i < 10; i++)//重置10個物件
       {
           if (vKind == 1)
           {
               vIdx = vIndex - i;
               if (vIdx < 0)
               {
                   vIdx = vIdx + 10;
               }
               mBonusBar.RedNumber[i].transform.localPosition = Const_RedDog.SlotRedNumberPos[vIdx];
           }
           if (vKind == 2)
           {
               vIdx = vIndex - i;
               if (vIdx < 0)
               {
                   vIdx = vIdx + 10;
               }
               mBonusBar.BlueNumber[i].transform.localPosition = Const_RedDog.SlotBlueNumberPos[vIdx];

               mAud_WheelMove.PlayOneShot();
           }
       }
   }

   // 莊閒交換
   private void ChangePoint()
   {
       // If the first card was higher, the two cards trade places on the table.
       if (bChangePoint)
       {
           TweenPosition.Begin(mBankBase.CardTex[0].gameObject, 0.5f, Const_RedDog.DealCardPos[2]);
           TweenPosition.Begin(mBankBase.CardTex[1].gameObject, 0.5f, Const_RedDog.DealCardPos[1]);
       }
   }

   /// <summary>
   /// 關閉物件
   /// </summary>
   private void CloseItem()
   {
       // Hides what the previous stage left behind. BeginWager turns off dog poses 1 to 7 and all
       // lamps; later stages hide the title, plus the dialog and timer where they are still up.
       switch (mStage)
       {
           case Const_RedDog.RedDogStage.BeginWager:
               for (int i = 1; i < mDog.Dog.Length; i++)
               {
                   if (mDog.Dog[i].enabled)
                   {
                       mDog.Dog[i].enabled = false;
                   }
               }
               for (int i = 0; i < mDog.LotteryLight.Length; i++)
               {
                   if (mDog.LotteryLight[i].activeSelf)
                   {
                       mDog.LotteryLight[i].SetActive(false);
                   }
               }
               break;
           case Const_RedDog.RedDogStage.DealAll:
               if (mPanel_Title.activeSelf)
               {
                   mPanel_Title.SetActive(false);
               }
               if (mPanel_DoubleMsgBox.activeSelf)
               {
                   mPanel_DoubleMsgBox.SetActive(false);
               }
               if (mSp_WaitTIme.enabled)
               {
                   mSp_WaitTIme.enabled = false;
               }
               break;
           case Const_RedDog.RedDogStage.DoubleRate:
              if (mPanel_Title.activeSelf)
               {
                   mPanel_Title.SetActive(false);
               }
               break;
           case Const_RedDog.RedDogStage.EndGame:
               if (mPanel_Title.activeSelf)
               {
                   mPanel_Title.SetActive(false);
               }
               break;
           case Const_RedDog.RedDogStage.MeCard:
               if (mPanel_Title.activeSelf)
               {
                   mPanel_Title.SetActive(false);
               }
               if (mPanel_DoubleMsgBox.activeSelf)
               {
                   mPanel_DoubleMsgBox.SetActive(false);
               }
               if (mSp_WaitTIme.enabled)
               {
                   mSp_WaitTIme.enabled = false;
               }
               break;
           case Const_RedDog.RedDogStage.Open:
               if (mPanel_Title.activeSelf)
               {
                   mPanel_Title.SetActive(false);
               }
               if (mPanel_DoubleMsgBox.activeSelf)
               {
                   mPanel_DoubleMsgBox.SetActive(false);
               }
               if (mSp_WaitTIme.enabled)
               {
                   mSp_WaitTIme.enabled = false;
               } 
               break;
           case Const_RedDog.RedDogStage.ReadyGame:
            break;
       }
   }

   /// <summary>
   /// 移除其他玩家下注的資料
   /// </summary>
   /// <param name="vIndex"></param>
   private void CleanOhterPlayerBetData(byte vIndex)
   {
       // Zeroes one seat's bet total and collapses its chip stack.
       for (int i = 0; i < MAX_Player; i++)
       {
           if (mTotalPlayerBetData[i].SeatIndex == vIndex)
           {
               mTotalPlayerBetData[i].TotalBetMoney = 0;
               break;
           }
       }
       int vSeatBetCoin = FindSeatBetCoin(vIndex);
       StartCoroutine(SetChipObj_ChipClick(mBetCoin.Sp_Bet[vSeatBetCoin], 0, new Vector3(0, 80.0f, 0), Vector3.zero, true, false, true, 20.0f));
       for (int i = 0; i < MAX_Player; i++)
       {
           if (mBetCoin.SeatIdx[i]==vSeatBetCoin)
           {
               mBetCoin.BetTotalMoney[i] = 0;
           }
       }
   }

   /// <summary>
   /// 設定Auto
   /// </summary>
   /// <param name="vObject"></param>
   private void SetAutoMode(object vObject)
   {
       // Turns auto off and resets its settings, restores the auto button sprite and opens the
       // auto settings UI.
       ReSetAutoData();
       mBtn_AutoStop.normalSprite = "AUTO" + GameInfo.RoleMgr.LanguageString;

       rUI_SlotAutoStop v;
       v = new rUI_SlotAutoStop();
       GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(15));

   }

   private bool CheckAutoDouble(byte vNum1, byte vNum2)
   {
       // True when the two cards leave at least mAutoDouble ranks between them. With the default
       // 7, 2 and 11 leave 8 and double; 3 and 10 leave 6 and do not.
       if (vNum1 - vNum2 - 1 >= RedDogAutoStop.mAutoDouble)
       {
           return true;
       }
       if (vNum2 - vNum1 - 1 >= RedDogAutoStop.mAutoDouble)
       {
           return true;
       }
       return false;
   }

   /// <summary>
   /// 是否繼續Auto
   /// </summary>
   /// <returns></returns>
   private bool CheckContinueAuto()
   {
       // Stops when the coin limit is on and money has reached CoinTime, or when the cycle limit
       // is on and mAutoCount has reached CycleTime.
       if (!bAuto)
       {
           return false;
       }
       if (RedDogAutoStop.Coinlimit && PlayerMoney >= RedDogAutoStop.CoinTime)
       {
           return false;
       }
       if (RedDogAutoStop.Cyclelimit && (RedDogAutoStop.mAutoCount >= RedDogAutoStop.CycleTime))
       {
           return false;
       }
       return true;
   }

   private void ReSetAutoData()
   {
       // Turns auto off and returns every setting to its default, including the auto-double gap of
       // 7.
       bAuto = false;
       RedDogAutoStop.bAutoDouble = false;
       RedDogAutoStop.bAutoOpen = false;
       RedDogAutoStop.bCanDouble = false;
       RedDogAutoStop.Bonuslimit = false;
       RedDogAutoStop.BonusTime = 0;
       RedDogAutoStop.Coinlimit = false;
       RedDogAutoStop.CoinTime = 0;
       RedDogAutoStop.Cyclelimit = false;
       RedDogAutoStop.CycleTime = 0;
       RedDogAutoStop.mAutoCount = 0;
       RedDogAutoStop.mAutoDouble = 7;
       RedDogAutoStop.bFirstBet = false;
   }

   /// <summary>
   /// 做Auto下注的事件
   /// </summary>
   public void DoAutoStart()
   {
       // Marks auto as running on the button and, while betting is open, places the first continue
       // bet and counts it.
       mBtn_AutoStop.normalSprite = "AUTO2";
       if (mStage != Const_RedDog.RedDogStage.BeginWager)
       {
           return;
       }
       // Stops at once if the coin limit is on and already met, or if CycleTime is 0 or less
       // whether or not the cycle limit is on.
       if (RedDogAutoStop.CoinTime <= PlayerMoney && RedDogAutoStop.Coinlimit || RedDogAutoStop.CycleTime <= 0)
       {
           SetAutoMode(null);
           return;
       }
       RedDogAutoStop.bFirstBet = true;
       DoContinueBet(null);
       mRedDogAutoStop.mAutoCount = mRedDogAutoStop.mAutoCount + 1;
   }

   /// <summary>
   /// Table UI cast to its RedDog type.
   /// </summary>
   public TUI_RedDog UI { get { return GetUI(); } }

    /// <summary>
    /// Same object as mRedDogAutoStop; the setter replaces it.
    /// </summary>
    public TRedDogAutoStop RedDogAutoStop
    {
        get { return mRedDogAutoStop; }
        set { mRedDogAutoStop = value; }
    }

    /// <summary>
    /// The public setter is the only way shown here to turn bAuto on; SetAutoMode turns it off.
    /// </summary>
    public bool Auto
    {
        get { return bAuto; }
        set { bAuto = value; }
    }

    /// <summary>
    /// Last sent-message text, for debugging.
    /// </summary>
    public string ForDebugSend
    {
        get { return mForDebugSend; }
    }

    public string ForDebugRecive
    {
        get { return mForDebugRecive; }
    }
}
