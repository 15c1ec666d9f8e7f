/*
 * Runs the client side of a seven-seat sic bo (three-dice) table. Awake and Init bind the UI
 * widgets, sounds and click handlers, then load the audio clips. Server messages then drive each
 * round. Rcv_GameStage stores the stage in mStage, and DoStageAction dispatches on it.
 * Rcv_TableInfo routes bets, dice, payouts and balances into shared per-seat arrays. Chips the
 * local player clicks collect in mTempBetData and go out in timed batches. Only a server bet
 * result moves them into BetData and mPlayerBetData. Server seats 1..7 are rotated to on-screen
 * seats (GameSeatIdx, the local player always 4), and most per-player arrays are indexed by that
 * display seat. The dice reveal is a chain of coroutines guarded by mOpenDiceStage and
 * mNowOpenDiceIdx, so a new round or a later reveal stops an older one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using LanmeLor.Memory;
/// <summary>
/// 骰宝GameCore
/// </summary>
public class OSicBo : OBaseTableGame
{
#region 變數
    /// <summary>
    /// 骰盅动画
    /// </summary>
    private OShake                            mShake;
    /// <summary>
    /// BetTime
    /// </summary>
    private float                             mBetTime;
    /// <summary>
    /// 开牌舞台
    /// </summary>
    private byte                              mOpenDiceStage;
    /// <summary>
    /// 現在開獎局數
    /// </summary>
    private int                               mNowOpenDiceIdx;
    /// <summary>
    /// 自動續押剩餘次數
    /// </summary>
    private byte                              mAutoBetTime;
    /// <summary>
    /// 放大結果
    /// </summary>
    private bool                              mIsZoom;
    /// <summary>
    /// 是否開始遊戲
    /// </summary>
    private bool                              mIsStartGame;
    /// <summary>
    /// 自己投分類
    /// </summary>
    public byte                               mSelfBetKind;
    /// <summary>
    /// 分類總金額
    /// </summary>
    private int[]                             mBetKind_TotalMoney;
    /// <summary>
    /// 是否自動投注
    /// </summary>
    private bool                              mIsContinueBet;
    /// <summary>
    /// 是否自動續押
    /// </summary>
    private bool                              mIsAutoContinueBet;
    /// <summary>
    /// 投注資料
    /// </summary>
    private rSB_BetData                       mBetData ;
    /// <summary>
    /// 上盤投注資料
    /// </summary>
    private rSB_BetData                       mBeforeBetData ;
    /// <summary>
    /// 骰子資料
    /// </summary>
    private rDiceData                         mDiceData;
    /// <summary>
    /// 玩家資料
    /// </summary>
    private rJoinTablePlayer_SB[]             mPlayerData;
    /// <summary>
    /// 玩家投注資料
    /// </summary>
    public rPlayerBetData[]                  mPlayerBetData;
    /// <summary>
    /// 桌面投注籌碼
    /// </summary>
    private rTableBetCoin                     mTableBetCoin;
    /// <summary>
    /// 其他玩家分類籌碼
    /// </summary>
    private rBetCoinAry[]                     mBetCoinAry;
    /// <summary>
    /// 自己投注的分類籌碼
    /// </summary>
    private rTempCoinAry                      mTempBetData;
    /// <summary>
    /// mRedressMoney_使用變數
    /// </summary>
    private rSicBoRedressMoney                mRedressMoney;
    /// <summary>
    /// 遊戲階段物件
    /// </summary>
    private rSB_Stage_Obj                     mStageObj;
    /// <summary>
    /// 當前遊戲階段
    /// </summary>
    public Const_SicBo.SBStage                mStage;
    /// <summary>
    /// 開牌資料
    /// </summary>
    private rOpenDice                         mOpenDice;
    /// <summary>
    /// 上局歷史
    /// </summary>
    private rHistory_OpenDice[]               mHistory_OpenDice;
    /// <summary>
    /// 暫存顯示
    /// </summary>
    private rHistory_OpenDice                 mTempHistory_OpenDice;
    /// <summary>
    /// mPrizeMoney_使用變數
    /// </summary>
    private rSicBoPrizeMoney                  mPrizeMoney;        
    /// <summary>
    /// 贏家玩家資料
    /// </summary>
    private rWinMoney[]                       mWinMoney;
    /// <summary>
    ///玩家資訊介面 
    /// </summary>
    private GameObject[]                      mPlayerInfo;
    /// <summary>
    /// 投注分類物件
    /// </summary>
    private GameObject[]                      mBetKind;
    /// <summary>
    /// 投注分類中獎框框
    /// </summary>
    private UISprite[]                        mPrize_Frame;       
    /// <summary>
    /// 333 444 555 666 的中獎框框
    /// </summary>
    private UISprite[]                        mOtherFrame;       
    /// <summary>
    /// 骰子碗
    /// </summary>
    private GameObject                        mDice_Cup;
    /// <summary>
    /// 開骰碗
    /// </summary>
    private GameObject                        mOpen_Cup;
    /// <summary>
    /// 玩家回收籌碼
    /// </summary>
    private GameObject[]                      mRecycle_Coin;
    /// <summary>
    /// 歷史紀錄列
    /// </summary>
    private GameObject                        mHistory_Container;
    /// <summary>
    /// 賠率列
    /// </summary>
    private GameObject                        mBet_odds_Container;
    /// <summary>
    /// 空位
    /// </summary>
    private GameObject[]                      vVacancy;
    /// <summary>
    /// 按鈕列
    /// </summary>
    private GameObject                        mButtonContainer;
    /// <summary>
    /// 幸運標籤
    /// </summary>
    private GameObject                        mPlayerLucky;
    /// <summary>
    /// 遺憾標籤
    /// </summary>
    private GameObject                        mPlayerBad;
    /// <summary>
    /// 桌面回收籌碼
    /// </summary>
    private GameObject                        mRecycle_Table;
    /// <summary>
    /// 自動投注時間列
    /// </summary>
    private GameObject                        mAutoTime;
    /// <summary>
    /// 時光時不倒
    /// </summary>
    private UISprite                          mAlpha;
    /// <summary>
    /// 時間圖示
    /// </summary>
    private UISprite                          mTime_Color;
    /// <summary>
    /// 十位歐時間
    /// </summary>
    private UISprite                          mTenTime_Sprite;
    /// <summary>
    /// 個位數時間
    /// </summary>
    private UISprite                          mUnitTime_Sprite;
    /// <summary>
    /// 歷史紀錄按鈕
    /// </summary>
    private UISprite                          mHistory_Sprite;
    /// <summary>
    /// 賠率按鈕
    /// </summary>
    private UISprite                          mBet_odds_Sprite;
    /// <summary>
    /// 可下注圖示
    /// </summary>
    private UISprite                          mPleaseBet_Sprite;
    /// <summary>
    /// 停止下注圖示
    /// </summary>
    private UISprite                          mStopBet_Sprite;
    /// <summary>
    /// noUse
    /// </summary>
    private UILabel                           mTotalMoney;
    /// <summary>
    /// 現在金額標籤
    /// </summary>
    private UILabel[]                         mPlayer_NowMoney_Label;
    /// <summary>
    /// 當局投注金額標籤
    /// </summary>
    private UILabel[]                         mPlayer_BetMoney_Label;
    /// <summary>
    /// 玩家暱稱標籤
    /// </summary>
    private UILabel[]                         mPlayer_Name_Label;
    /// <summary>
    /// 贏得金額標籤
    /// </summary>
    private UILabel[]                         mPlayer_PrizeMoney_Label;
    /// <summary>
    /// 大小投自動破表
    /// </summary>
    private UILabel                           mMaxBetAreaOne;
    /// <summary>
    /// 體次自動破表
    /// </summary>
    private UILabel                           mMaxBetAreaTwo;
    /// <summary>
    /// 自動續押按鈕次數
    /// </summary>
    private UILabel                           mAutoTimeLable;
    /// <summary>
    /// 自己籌碼新位置
    /// </summary>
    private Vector3[]                         Own_BetCoin_LocalPosition;
    /// <summary>
    /// 別人及籌碼新位置
    /// </summary>
    private Vector3[]                         Other_BetCoin_LocalPosition;
    /// <summary>
    /// 動書流程
    /// </summary>
    private AnimationCurve                    mAnimationCurve;
    /// <summary>
    /// 聊天室按鈕
    /// </summary>
    private UIButton                          mBtn1;
    /// <summary>
    /// 續押按鈕
    /// </summary>
    private UIButton                          mBtn2;
    /// <summary>
    /// 自動續押按鈕
    /// </summary>
    private UIButton                          mBtn3;
    /// <summary>
    /// 繼續押注音效
    /// </summary>
    private TAudio                            mAud_ContinueBet;
    /// <summary>
    /// 計時音效
    /// </summary>
    private TAudio                            mAud_TimeReciprocal;
    /// <summary>
    /// 讀秒音效
    /// </summary>
    private TAudio                            mAud_CountDown;
    /// <summary>
    /// 輸錢音效
    /// </summary>
    private TAudio                            mAud_LoseMoney;
    /// <summary>
    /// 贏錢音效
    /// </summary>
    private TAudio                            mAud_WinMoney;
    /// <summary>
    /// 顯示歷史紀錄音效
    /// </summary>
    private TAudio                            mAud_ShowHistroy;
    /// <summary>
    /// 晃動骰盅音效
    /// </summary>
    private TAudio                            mAud_ShakeDice;
    /// <summary>
    /// 開始押注音效
    /// </summary>
    private TAudio                            mAud_StartBet;
    /// <summary>
    /// 開獎發起的聲音
    /// </summary>
    private TAudio                            mAud_ShowOpenDice;
    /// <summary>
    /// 開骰隨機的聲音
    /// </summary>
    private TAudio                            mAud_Open3DDice;
    /// <summary>
    /// 按鈕動起來的聲音
    /// </summary>
    private TAudio                            mAud_ChangePage;
    /// <summary>
    /// 閃燈聲音
    /// </summary>
    private TAudio                            mAud_PrizeFlash;
    /// <summary>
    /// 骰子聲音<big small>
    /// </summary>
    private TAudio[]                          mAud_SicboBS;
    /// <summary>
    /// 骰子聲
    /// </summary>
    private TAudio[]                          mAud_Sicbo;
    /// <summary>
    /// 骰子聲
    /// </summary>
    private TAudio[]                          mAud_Sicbo_MG;

#region "Const"

    /// <summary>
    /// 常數
    /// </summary>
    private readonly byte mMaxBetKind           = 29;
    /// <summary>
    /// 常數
    /// </summary>
    private readonly byte mMaxPlayerNum         = 7;
    /// <summary>
    /// 常數
    /// </summary>
    private readonly byte mMaxDiceNum           = 3;
    /// <summary>
    /// 常數
    /// </summary>
    private readonly byte mMaxHistoryNum        = 15 + 1;
    /// <summary>
    /// 常數
    /// </summary>
    private readonly ushort mMaxPlayerLevel     = 50;
    /// <summary>
    /// 常數
    /// </summary>
    private readonly byte mMaxAutoTime          = 20;

    /// <summary>
    /// 玩家等級
    /// </summary>
    private ushort mPlayerLevel;

    /// <summary>
    /// 數字
    /// </summary>
    private int                               mArea_Triple;
    /// <summary>
    /// 數字
    /// </summary>
    private int                               mArea_Total;
    /// <summary>
    /// 數字
    /// </summary>
    private int                               mArea_BigSmall;
    /// <summary>
    /// 數字
    /// </summary>
    private int                               mArea_Point;

#endregion

    /// <summary>
    /// 是否自動續押中
    /// </summary>
    private bool                              mIsAutoBet;
    /// <summary>
    /// 骰子移動時間
    /// </summary>
    private float                             mDiceMoveTime         = 0.4f;
    /// <summary>
    /// 骰子縮小時間
    /// </summary>
    private float                             mDiceScaleSmallTime   = 0.4f;
    /// <summary>
    /// 骰盅動畫速度
    /// </summary>
    private float                             mShakeSpeed           = 0.18f;
    /// <summary>
    /// 籌碼回收速度
    /// </summary>
    private float                             mChipBackTime         = 0.8f;
    /// <summary>
    /// 開骰速度
    /// </summary>
    private float                             mOpenDiceTime         = 3.5f;
    /// <summary>
    /// 閃燈時間
    /// </summary>
    private float                             mWaitEffectTime       = 2.6f;
    /// <summary>
    /// 骰盅隱藏速度
    /// </summary>
    private float                             mDiceHideTime         = 1f;
    /// <summary>
    /// 輸的籌碼回收速度
    /// </summary>
    private float                             mLoseChipBackTime     = 0.6f;
    /// <summary>
    /// 骰子聲音時間
    /// </summary>
    private float                             mDiceSoundTime        = 0.5f;
    /// <summary>
    /// 歷史紀錄列表
    /// </summary>
    private List<rHistoryLabel>               History_List          = new List<rHistoryLabel>();

#endregion

#region 屬性

    /// <summary>
    /// 玩家等級
    /// </summary>
    public ushort PlayerLevel
    {
        // Assigning the level goes through SetPlayerLevel, which caps it at 50 and recomputes all
        // four per-area limits and both limit labels. Assign this property rather than
        // mPlayerLevel, or the limits and labels will not follow.
        set { SetPlayerLevel(value); }
        get { return mPlayerLevel; }
    }

    /// <summary>
    /// Arear_Triple
    /// </summary>
    public int Area_Triple 
    { 
        // Per-kind cap that CheckBetRule applies to bet kinds 17–23, also used by DoChipUpdate to
        // trim chip stacks. SetPlayerLevel sets it to 200 × level.
        get { return mArea_Triple; }
        set { mArea_Triple = value; }
    }

    /// <summary>
    /// Arear_Total
    /// </summary>
    public int Area_Total 
    { 
        // Per-kind cap that CheckBetRule applies to the total-point kinds 1–14. SetPlayerLevel
        // sets it to 200 × level, so level 3 allows 600 on each total.
        get { return mArea_Total; }
        set { mArea_Total = value; }
    }

    /// <summary>
    /// Area_BigSmall
    /// </summary>
    public int Area_BigSmall 
    { 
        // Per-kind cap for the big/small kinds 15 and 16. SetPlayerLevel sets it to 1000 × level,
        // and its value is what mMaxBetAreaOne shows.
        get { return mArea_BigSmall; }
        set { mArea_BigSmall = value; }
    }

    /// <summary>
    /// Area_Point
    /// </summary>
    public int Area_Point
    { 
        // Per-kind cap for the single-face kinds 24–29. SetPlayerLevel sets it to 1000 × level.
        get { return mArea_Point; }
        set { mArea_Point = value; }
    }

    /// <summary>
    /// 繼續押值音效
    /// </summary>
    public TAudio Aud_ContinueBet
    {
        // Holds the continue-bet sound created in Awake. OnDestroy frees whatever this field holds
        // at that time, so a replacement assigned here is what gets freed.
        set { mAud_ContinueBet = value; }
        get { return mAud_ContinueBet; }
    }
    /// <summary>
    /// UI 介面
    /// </summary>
    public TUI_SicBo UI
    {
        // Casts UIBase on every read, so it only works after Awake has assigned UIBase and only
        // while that object is a TUI_SicBo.
        get { return GetUI(); }
    }
    /// <summary>
    /// 投注資料
    /// </summary>
    public rSB_BetData BetData 
    { 
        // The local player's confirmed bets, indexed by bet kind − 1 (0..28). They are filled only
        // by server replies, through DoSetBetData for single bets and SetContinueBet for a
        // repeated round. ClearBetData zeroes them.
        get { return mBetData; }
    }
    /// <summary>
    /// 上次投注資料
    /// </summary>
    public rSB_BetData BeforeBetData 
    { 
        // Copy of the last round in which the local player bet anything, taken by
        // DoSetBeforeBetData at EndGame. CheckContinueBet tests it and SetContinueBet replays it.
        get { return mBeforeBetData; }
    }
    /// <summary>
    /// 骰盅動畫速度
    /// </summary>
    public float ShakeSpeed
    {
        // Duration of one swing of the ping-pong cup rotation in ShakeDice. The default 0.18 s
        // swings the cup about five or six times a second during the 3 s shake.
        get { return mShakeSpeed; }
        set { mShakeSpeed = value; }
    }
    /// <summary>
    /// 下注時間
    /// </summary>
    public float BetTime
    {
        // Seconds left to bet. DoNewGame sets it to 30 and DoBetTimeReciprocal counts it down by
        // RealTick. Once it reaches zero it is parked at −10, so the close-of-betting branch runs
        // only once per round.
        get { return mBetTime; }
        set { mBetTime = value; }
    }
    /// <summary>
    /// 自動投注
    /// </summary>
    public bool IsAutoBet
    {
        // Auto-repeat flag shared by Button_AutoBet, DoStageAction and DoClearBetCoin.
        // CheckAutoBet clears it when no rounds remain.
        get { return mIsAutoBet; }
        set { mIsAutoBet = value; }
    }
    /// <summary>
    /// 籌碼回收速度
    /// </summary>
    public float ChipBackTime
    {
        // Duration of the winning-chip flight to a seat in BetCoin_Recycle. StageShowChipEffect
        // waits this long before resetting chip positions.
        get { return mChipBackTime; }
        set { mChipBackTime = value; }
    }
    /// <summary>
    /// 開骰速度
    /// </summary>
    public float OpenDiceTime
    {
        // Duration given to the cup-lid TweenTransform in StageOpenDice.
        get { return mOpenDiceTime; }
        set { mOpenDiceTime = value; }
    }
    /// <summary>
    /// 閃燈時間
    /// </summary>
    public float WaitEffectTime
    {
        // StageOpenDice waits WaitEffectTime − 2 seconds after the face sounds start. The default
        // 2.6 gives 0.6 s, and any value below 2 makes that wait negative.
        get { return mWaitEffectTime; }
        set { mWaitEffectTime = value; }
    }
    /// <summary>
    /// 骰盅隱藏速度
    /// </summary>
    public float DiceHideTime
    {
        // Duration of the cup-lid fade-out TweenAlpha in StageOpenDice.
        get { return mDiceHideTime; }
        set { mDiceHideTime = value; }
    }
    /// <summary>
    /// 骰子聲音時間
    /// </summary>
    public float DiceSoundTime
    {
        // Gap in PlayPrizeSound stage 1 between each die's face sound, plus one trailing gap. With
        // 0.5 s the three dice take 4 × 0.5 = 2 s.
        get { return mDiceSoundTime; }
        set { mDiceSoundTime = value; }
    }
    /// <summary>
    /// 自動續押次數
    /// </summary>
    public byte AutoBetTime
    {
        // Automatic repeats left. Button_AutoBet and Init reset it to 20, and DoStageAction counts
        // it down once per betting stage while auto-repeat is on.
        get { return mAutoBetTime; }
        set { mAutoBetTime = value; }
    }
    /// <summary>
    /// True once a continue-bet reply has been applied for the local player in this betting stage.
    /// DoStageAction and DoClearBetCoin clear it. Button_AutoBet reads it to decide whether to send
    /// a continue bet at once.
    /// </summary>
    public System.Boolean IsContinueBet
    {
        get { return mIsContinueBet; }
        set { mIsContinueBet = value; }
    }
    /// <summary>
    /// Set by Button_AutoBet to record whether toggling auto-repeat sent a continue bet straight
    /// away. Read only by DoClearBetCoin.
    /// </summary>
    public System.Boolean IsAutoContinueBet
    {
        get { return mIsAutoContinueBet; }
        set { mIsAutoContinueBet = value; }
    }

#endregion

#region 公開

    /// <summary>
    /// UIBase is taken from the UI manager's SicBo entry in Awake. The cast assumes that entry is a
    /// TUI_SicBo.
    /// </summary>
    TUI_SicBo GetUI()
    {
        return (TUI_SicBo)UIBase;
    }
    /// <summary>
    /// 事件函式
    /// </summary>
    protected override void Awake()
    {
        // The base Awake runs first, then the component is placed at a fixed local pose in front
        // of its parent (z = −10).
        base.Awake();
        transform.localPosition        = new Vector3(0, 0, -10);
        transform.localEulerAngles     = new Vector3(0, 0, 0);
        transform.localScale           = new Vector3(1, 1, 1);
        // UIBase must be assigned before any FindChild call below, because every audio and widget
        // lookup in Awake and Init goes through it.
        UIBase                         = GameInfo.UIMgr.GetUI(eUI.SicBo);
        // Starting at None makes DoStageAction a no-op until the first server stage message
        // arrives.
        mStage                         = Const_SicBo.SBStage.SBActKind_None;

        //音效_背景音樂
        Aud_Music                      = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Music"),eAudio.Music);
        //音效_單注籌碼
        Aud_SingleBet                  = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_SingleBet"),eAudio.Sound);
        //音效_續押籌碼
        mAud_ContinueBet               = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ContinueBet"), eAudio.Sound);
        //音效_倒數1至4秒
        mAud_TimeReciprocal            = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_TimeReciprocal"), eAudio.Sound);
        //音效_開獎讀秒10秒
        mAud_CountDown                 = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_CountDown"), eAudio.Sound);
        //音效_輸的音效
        mAud_LoseMoney                 = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_LoseMoney"), eAudio.Sound);
        //音效_贏得音效
        mAud_WinMoney                  = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_WinMoney"), eAudio.Sound);
        //音效_顯示歷史紀錄
        mAud_ShowHistroy               = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ShowHistroy"), eAudio.Sound);
        //音效_晃動骰盅
        mAud_ShakeDice                 = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ShakeDice"), eAudio.Sound);
        //音效_開始押注
        mAud_StartBet                  = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_StartBet"), eAudio.Sound);
        //音效_開獎顯示
        mAud_ShowOpenDice              = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ShowOpenDice"), eAudio.Sound);
        //音效_開3D骰子
        mAud_Open3DDice                = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Open3DDice"), eAudio.Sound);
        // Registers the page-change sound played by the history and odds tabs. Like most sounds
        // registered here, its clip is empty until LoadAllAudio finds a matching clip name in the
        // Aud_Game bundle.
        mAud_ChangePage                = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ChangePage"), eAudio.Sound);
        //音效_幸運閃燈提示聲
        mAud_PrizeFlash                = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_PrizeFlash"), eAudio.Sound);

        // Six slots each, one per die face. Index i is face i + 1, which is how PlayPrizeSound
        // indexes them with DiceInfo − 1.
        mAud_Sicbo_MG                  = new TAudio[6];
        mAud_Sicbo                     = new TAudio[6];

        // Child objects are named with 1-based faces, so i = 0 binds "Aud_Sicbo_MG_1" and
        // "Aud_Sicbo1".
        for(int i = 0; i < 6 ; i++)
        {
            mAud_Sicbo_MG[i]           = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Sicbo_MG_"+ (i+1)), eAudio.Sound);
            mAud_Sicbo[i]              = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_Sicbo"+ (i+1)), eAudio.Sound);
        }
        
        // Fourteen slots, one per non-triple total from 4 to 17. Slot i binds child "Aud_SicboBS"
        // + (i + 4), so slot 0 is total 4 and slot 13 is total 17, matching PlayPrizeSound's
        // DicePoint − 4 index.
        mAud_SicboBS                   = new TAudio[14];
        for(int i = 0; i < 14 ; i++)
        {
            mAud_SicboBS[i]            = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_SicboBS"+ (i+4)), eAudio.Sound);
        }
        //音效_籌碼改變
        UI.OUIPokerBet.Aud_ChangeChip  = GameInfo.AudioMgr.Add(UIBase.FindChild("Panel_SicBo/InfoContainer/Audios/Aud_ChangeChip"), eAudio.Sound);

        // Runs the rest of the setup as a coroutine. IsInitFinish turns true only after every
        // audio bundle in Init has loaded.
        StartCoroutine(Init());
    }
    /// <summary>
    /// 事件函式
    /// </summary>
    protected override void Start()
    {
    }
    /// <summary>
    /// 事件函式
    /// </summary>
    protected override void Update()
    {
        // The base update runs first on every frame. The only work after it is the
        // CheckIsIntoFinish test, which ends the method early.
        base.Update();
        if (!CheckIsIntoFinish())
            return;
    }
    /// <summary>
    /// 事件函式
    /// </summary>
    void OnDestroy()
    {
        // Releases the TAudio handles registered in Awake. The two loops use the same sizes as the
        // arrays built there, 14 and 6.
        Aud_Music.Free();
        Aud_SingleBet.Free();
        mAud_ContinueBet.Free();
        mAud_TimeReciprocal.Free();
        mAud_CountDown.Free();
        mAud_LoseMoney.Free();
        mAud_WinMoney.Free();
        mAud_ShowHistroy.Free();
        mAud_ShakeDice.Free();
        mAud_StartBet.Free();
        mAud_ShowOpenDice.Free();
        mAud_Open3DDice.Free();
        for(int i = 0;i < 14;i++) { mAud_SicboBS[i].Free();}
        for(int i = 0;i < 6 ;i++) { mAud_Sicbo_MG[i].Free(); mAud_Sicbo[i].Free(); }
    }
    /// <summary>
    /// 協程
    /// </summary>
    protected override IEnumerator Init()
    {
        // Every container is allocated before any UI binding, because the loops below write
        // straight into these arrays. Moving a binding above this block would dereference null.
        mBetData                                                = new rSB_BetData();
        mBeforeBetData                                          = new rSB_BetData();
        mStageObj                                               = new rSB_Stage_Obj();
        mDiceData                                               = new rDiceData();
        mOpenDice                                               = new rOpenDice();
        mRedressMoney                                           = new rSicBoRedressMoney();
        mPrizeMoney                                             = new rSicBoPrizeMoney();
        mTableBetCoin                                           = new rTableBetCoin();
        // Player arrays have eight slots (mMaxPlayerNum + 1) so seats 1..7 index them directly.
        // Slot 0 stands for a seat with no display position.
        mPlayerData                                             = new rJoinTablePlayer_SB[mMaxPlayerNum + 1];
        mPlayerBetData                                          = new rPlayerBetData[ mMaxPlayerNum + 1];
        mHistory_OpenDice                                       = new rHistory_OpenDice[mMaxHistoryNum];
        mTempHistory_OpenDice                                   = new rHistory_OpenDice();
        mBetCoinAry                                             = new rBetCoinAry[mMaxBetKind];
        mTempBetData                                            = new rTempCoinAry();
        mPlayerInfo                                             = new GameObject[mMaxPlayerNum + 1];
        mBetKind                                                = new GameObject[mMaxBetKind];
        mPrize_Frame                                            = new UISprite[mMaxBetKind];
        mOtherFrame                                             = new UISprite[3];
        mRecycle_Coin                                           = new GameObject[mMaxPlayerNum + 1];
        vVacancy                                                = new GameObject[mMaxPlayerNum + 1];
        mBetKind_TotalMoney                                     = new int[mMaxBetKind];
        // Sized 29 to match mMaxBetKind: one saved local position per bet area, for the own-chip
        // and the other-chip holders.
        Own_BetCoin_LocalPosition                               = new Vector3[29];
        Other_BetCoin_LocalPosition                             = new Vector3[29];
        mPlayer_Name_Label                                      = new UILabel[mMaxPlayerNum+1];
        mPlayer_NowMoney_Label                                  = new UILabel[mMaxPlayerNum + 1];
        mPlayer_BetMoney_Label                                  = new UILabel[mMaxPlayerNum + 1];
        mPlayer_PrizeMoney_Label                                = new UILabel[mMaxPlayerNum+1];
        // Builds the shared animation curve from Const_SicBo.KeyFrame.
        mAnimationCurve                                         = new AnimationCurve(Const_SicBo.KeyFrame);
        mWinMoney                                               = new rWinMoney[mMaxPlayerNum+1];
        
        for (int i = 0; i < mMaxPlayerNum+1; i++)
        {
            mPlayerBetData[i]                                   = new rPlayerBetData();
            mPlayerData[i]                                      = new rJoinTablePlayer_SB();
            // GameSeatIdx 0 means "not shown at the table". ClearBetData, BetCoin_Recycle and
            // SetChipEffect skip seats left at 0.
            mPlayerData[i].GameSeatIdx                          = 0;
        }

        for(int i = 0; i< mMaxPlayerNum+1;i ++)
        {
            mWinMoney[i]                                        = new rWinMoney();
        } 

        // Must run after the loop above, because SetWinMoneyReset writes into every mWinMoney
        // element.
        SetWinMoneyReset();

        for(int i = 0; i < mMaxHistoryNum; i++)
        {
            mHistory_OpenDice[i]                                = new rHistory_OpenDice();
        }

        for(int i = 0;i < mMaxBetKind; i++)
        {
            // Each bet area passes its 1-based kind as the click argument (BetKind_1 → 1 …
            // BetKind_29 → 29). Button_Chip_Click and DoChipBet cast it back to a byte.
            UIBase.OnUIClick("Panel_SicBo/SBContainer/BetContainer/BetKind_" + (i+1), Button_Chip_Click, (byte)(i+1));
        } 

        for (Int32 K = 0; K < mMaxBetKind; K++)
        {
            // One record per bet kind is created for both mBetCoinAry, the read buffer for
            // continue-bet messages, and mTempBetData, the local chips waiting to be sent.
            mBetCoinAry[K]                                      = new rBetCoinAry();
            mTempBetData.BetCoinAry[K]                          = new rBetCoinAry();
        }
   
        //table & stage & chip
        for (Int32 K = 0; K < mMaxBetKind; K++)
        {
            // Caches each bet-area object and its Prize_Frame sprite. Frame index k belongs to bet
            // kind k + 1, the numbering SetPrizeFrame relies on.
            mBetKind[K]                                         = UIBase.FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_" + (K + 1)).gameObject;
            mPrize_Frame[K]                                     = mBetKind[K].transform.FindChild("Prize_Frame").GetComponent<UISprite>();
        }

        for (Int32 i = 0; i < 3; i++)
        {
            // The three background frames light for triple results: 0 for triples of 4–6, 1 for
            // triples of 1–3, and 2 for any triple.
            mOtherFrame[i]                                       = UIBase.FindChild("Panel_SicBo/SBContainer/BetContainer/Background_" + (i + 1) + "/Prize_Frame").GetComponent<UISprite>();
        }

        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
                // BetKind_BetChip holds 58 holders. Index i (0..28) is the local player's OwnBet
                // holder for kind i + 1, and index i + 29 is the shared OtherBet holder for the
                // same kind. The original local positions are saved so that later tweens can be
                // undone.
                mTableBetCoin.BetKind_BetChip[i]                 = mBetKind[i].transform.FindChild("OwnBet").gameObject;
                Own_BetCoin_LocalPosition[i]                     = mTableBetCoin.BetKind_BetChip[i].transform.localPosition;
                mTableBetCoin.BetKind_BetChip[i + 29]            = mBetKind[i].transform.FindChild("OtherBet").gameObject;
                Other_BetCoin_LocalPosition[i]                   = mTableBetCoin.BetKind_BetChip[i + 29].transform.localPosition;
        }
   
        // 58 = 2 × 29 holders, each with ten chip sprites Chip_1..Chip_10. Depth 3..12 draws later
        // chips above earlier ones. All start centred and hidden until a chip animation shows
        // them.
        for (Int32 k = 0; k < 58; k++)
        {
            for (Int32 j = 0; j < 10; j++)
            {
                mTableBetCoin.BetKind_MoveBetChip[k][j]          = mTableBetCoin.BetKind_BetChip[k].transform.FindChild("Chip_" + (j + 1)).GetComponent<UISprite>();
                mTableBetCoin.BetKind_MoveBetChip[k][j].depth    = 3+j;
                mTableBetCoin.BetKind_MoveBetChip[k][j].transform.localPosition = new Vector3(0,0,0);
                mTableBetCoin.BetKind_MoveBetChip[k][j].gameObject.SetActive(false);
            }
        }
        
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            // Each area's BetNum badge shows the local player's amount on that kind. It stays
            // hidden until DeSetTableBetData sets its text.
            mTableBetCoin.BetNumObj[i]                           = mBetKind[i].transform.Find("BetNum").gameObject;
            mTableBetCoin.BetNumObj[i].SetActive(false);
            mTableBetCoin.BetKindNum[i]                          = mBetKind[i].transform.Find("BetNum/BetNumLabel").GetComponent<UILabel>();
        }
        

        //player
        for (Int32 i = 0; i < mMaxPlayerNum + 1; i++)
        {
            // Seat 0 has no UI, so only display seats 1..7 bind their PlayerInfo objects, recycle
            // points and money labels.
            if (i > 0)
            {
                mPlayerInfo[i]                                   = UIBase.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + i).gameObject;
                mRecycle_Coin[i]                                 = mPlayerInfo[i].transform.FindChild("Recycle_Coin").gameObject;
                mPlayer_NowMoney_Label[i]                        = UIBase.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + i + "/NowMoney/Value").GetComponent<UILabel>();
                mPlayer_BetMoney_Label[i]                        = UIBase.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + i + "/BetMoney/Value").GetComponent<UILabel>();
                mPlayer_PrizeMoney_Label[i]                      = mPlayerInfo[i].transform.FindChild("PrizeMoney").GetComponent<UILabel>();
                // Display seat 4 is always the local player (see SetGameSeatIdx). It gets no
                // vacancy marker, name label or head icon here and is never hidden.
                if (i != 4)
                {
                    // The vacancy sprite's name gets the language suffix, and every other seat
                    // starts hidden until a player is mapped to it.
                    vVacancy[i]                                  = UIBase.FindChild("Panel_SicBo/InfoContainer/Vacancy_Container/Vacancy" + i).gameObject;
                    vVacancy[i].GetComponent<UISprite>().spriteName = "Vacancy"+GameInfo.RoleMgr.LanguageString;
                    // The name label and the icon are looked up through
                    // Const_SicBo.PlayerInfo_Index[i], while the info object itself uses i
                    // directly.
                    mPlayer_Name_Label[i]                        = UIBase.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + Const_SicBo.PlayerInfo_Index[i] + "/Name").GetComponent<UILabel>();
                    // Adds the OUISymbol that DoInto and Rcv_OtherPlayer later fetch to load a
                    // player's head picture and register its click.
                    UIBase.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + Const_SicBo.PlayerInfo_Index[i] + "/Icon").gameObject.AddComponent<OUISymbol>();
                    OUISymbol mTempHeadImg = mPlayerInfo[i].transform.FindChild("Icon").GetComponent<OUISymbol>();
                    mTempHeadImg.Reset();
                    mPlayerInfo[i].SetActive(false);
                }
            }
        }

        // World target for losing chips in TableCoin_Recycle.
        mRecycle_Table                                           = UIBase.FindChild("Panel_SicBo/InfoContainer/Recycle_Coin").gameObject;


        //stage
        mStageObj.ReadyGame                                       = UIBase.FindChild(Const_SicBo.PATH_STAGE_READYGAME).gameObject;
        // Stage overlays are bound through Const_SicBo paths. DoCloseBeforeStage hides them all
        // when a new stage begins.
        mStageObj.BeginWager                                      = UIBase.FindChild(Const_SicBo.PATH_STAGE_BEGINWAGER).gameObject;
        mStageObj.Shake                                           = UIBase.FindChild(Const_SicBo.PATH_STAGE_SHAKE).gameObject;
        mStageObj.OpenDice                                        = UIBase.FindChild(Const_SicBo.PATH_STAGE_OPENDICE).gameObject;
        mStageObj.Alpha                                           = UIBase.FindChild(Const_SicBo.PATH_STAGE_ALPHA).gameObject;

        // Anchors the history container to the grandparent transform.
        UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container").GetComponent<UIWidget>().SetAnchor(transform.parent.parent);

        // buttonContainer
        mHistory_Container                                        = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container").gameObject;
        mBet_odds_Container                                       = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Container").gameObject;
        // The odds panel starts hidden, so the history tab is the default view.
        mBet_odds_Container.SetActive(false);
       
        for (Int32 i = 0; i < mMaxDiceNum; i++)
        {
            // Binds the three 3D dice shown under the cup and the three 2D dice that later fly to
            // the history list.
            mOpenDice.Dice_3D[i]                           = mStageObj.OpenDice.transform.FindChild("Dice_3D/Dice" + (i + 1)).GetComponent<UISprite>();
            mOpenDice.Dice_2D[i]                           = mStageObj.OpenDice.transform.FindChild("Dice_2D/Dice" + (i + 1)).GetComponent<UISprite>();
        }
        
        mOpenDice.Obj_Dice_3D                              = mStageObj.OpenDice.transform.FindChild("Dice_3D").gameObject;
        mOpenDice.Obj_Dice_2D                              = mStageObj.OpenDice.transform.FindChild("Dice_2D").gameObject;
        mOpenDice.Obj_DiceCup_Top                          = mOpenDice.Obj_Dice_3D.transform.FindChild("DiceCup_Top").gameObject;
        mOpenDice.Obj_Point                                = mStageObj.OpenDice.transform.FindChild("Point").gameObject;
        // The total and big/small display stays hidden until StageOpenDice reveals it.
        mOpenDice.Obj_Point.SetActive(false);
        for (Int32 i = 0; i < 2; i++)
        {
            mOpenDice.point[i]                             = mStageObj.OpenDice.transform.FindChild("Point/Point_" + (i + 1)).GetComponent<UISprite>();
            // The two digit sprites start empty. SetDiceData_Word fills them, with index 0 as the
            // units digit and index 1 as the tens digit.
            mOpenDice.point[i].spriteName = string.Empty;
        }
        // Sprite for the big/small/triple word beside the total, also empty until
        // SetDiceData_Word.
        mOpenDice.BigSmall                                 = mStageObj.OpenDice.transform.FindChild("Point/word").GetComponent<UISprite>();
        mOpenDice.BigSmall.spriteName = string.Empty;

        // Sixteen history rows, where row 15 is the newest. SetHistoryListData fills from 15
        // downward, and SetHistoryEffect flies the 2D dice to row 15's position.
        for(int i = 0; i < mMaxHistoryNum; i++)
        {
            mHistory_OpenDice[i].Item              = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_" + (i + 1)).gameObject;
            mHistory_OpenDice[i].Item.SetActive(false); 
            for (Int32 j = 0; j < 3; j++)
            {
                mHistory_OpenDice[i].Dice_2D[j]  = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_" + (i + 1) + "/Dice" + (j + 1)).GetComponent<UISprite>();
                mHistory_OpenDice[i].Dice_2D[j].spriteName   = string.Empty;
            }
            mHistory_OpenDice[i].point         = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_" + (i + 1) + "/Point").GetComponent<UILabel>();
            mHistory_OpenDice[i].BigSmall      = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History_" + (i + 1) + "/BigSmall").GetComponent<UILabel>();
        } 

        // A separate "History" row whose point and big/small labels SetAllHistoryData writes for
        // each new result. It stays hidden here.
        mTempHistory_OpenDice.Item             = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History").gameObject;
        mTempHistory_OpenDice.Item.SetActive(false);

        for (Int32 i = 0; i < 3; i++)
        {
            mTempHistory_OpenDice.Dice_2D[i]     = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History/Dice" + (i + 1)).GetComponent<UISprite>();
            mTempHistory_OpenDice.Dice_2D[i].spriteName       = string.Empty;
        }
        mTempHistory_OpenDice.point            = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History/Point").GetComponent<UILabel>();
        mTempHistory_OpenDice.BigSmall         = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Container/History/BigSmall").GetComponent<UILabel>();

        // Tab backgrounds whose sprite and height Button_History and Button_Betting_odds swap to
        // show which tab is selected.
        mHistory_Sprite                        = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton/Background").GetComponent<UISprite>();
        mBet_odds_Sprite                       = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button/Background").GetComponent<UISprite>();
        mTime_Color                            = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/Time/Time_Color").GetComponent<UISprite>();
        // A fill of 0 shows an empty timer bar until DoBetTimeReciprocal starts filling it.
        mTime_Color.fillAmount                 = 0;
        mTenTime_Sprite                        = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/Time/Value_1").GetComponent<UISprite>();
        mUnitTime_Sprite                       = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/Time/Value_2").GetComponent<UISprite>();
        // The tens digit starts hidden and the units digit sits centred. DoStageAction's
        // BeginWager case shows the tens digit and moves the units digit to x = 18.
        mTenTime_Sprite.spriteName             = "number_0";
        mTenTime_Sprite.gameObject.SetActive(false);
        mUnitTime_Sprite.spriteName            = "number_0";
        mUnitTime_Sprite.transform.localPosition = new Vector3(0, 0, 0);
        //action
        mOpen_Cup                              = mStageObj.Shake.transform.FindChild("DiceCup").gameObject;
        // Adds the TweenRotation that ShakeDice drives to rock the cup.
        mOpen_Cup.AddComponent<TweenRotation>();
        mDice_Cup                              = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/Dice_Cup").gameObject;
        mDice_Cup.SetActive(false);

        //玩家容器物件
        mButtonContainer                       = UIBase.FindChild("Panel_SicBo/SBContainer/ButtonContainer"+ GameInfo.RoleMgr.LanguageString).gameObject;
        mButtonContainer.transform.localScale  = Vector3.one;
        mButtonContainer.SetActive(false);
        mPlayerLucky                           = UIBase.FindChild("Item_SicBo/Mat_Lucky");
        mPlayerLucky.SetActive(false);
        mPlayerBad                             = UIBase.FindChild("Item_SicBo/Mat_Bad");
        mPlayerBad.SetActive(false);
        mPleaseBet_Sprite                      = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/BetStage/word1").GetComponent<UISprite>();
        // The "please bet" and "stop betting" word sprites are language-specific.
        // DoBetTimeReciprocal switches between them.
        mPleaseBet_Sprite.spriteName           = "please"+GameInfo.RoleMgr.LanguageString;
        mPleaseBet_Sprite.gameObject.SetActive(false);
        mStopBet_Sprite                        = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/BetStage/word").GetComponent<UISprite>();
        mStopBet_Sprite.spriteName             = "stop"+GameInfo.RoleMgr.LanguageString;
        mStopBet_Sprite.gameObject.SetActive(true);

        mBtn1                                  = mButtonContainer.transform.Find("Button_01").GetComponent<UIButton>();
        mBtn2                                  = mButtonContainer.transform.Find("Button_02").GetComponent<UIButton>();
        mBtn3                                  = mButtonContainer.transform.Find("Button_03").GetComponent<UIButton>();
        // Auto-repeat stays disabled until a betting stage finds a previous round that can be
        // repeated (CheckContinueBet).
        mBtn3.isEnabled                        = false;

        // The auto-repeat counter label and its background, shown only while auto-repeat is on.
        mAutoTimeLable                         = mButtonContainer.transform.Find("Button_03/Background2/AutoTime").GetComponent<UILabel>();
        mAutoTime                              = mButtonContainer.transform.Find("Button_03/Background2").gameObject;
        mAutoTime.SetActive(false);
        // Labels that SetPlayerLevel writes the big/small and triple limits into.
        mMaxBetAreaOne                         = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/BetRule/word").GetComponent<UILabel>();
        mMaxBetAreaTwo                         = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/BetRule/word1").GetComponent<UILabel>();


        // Button_01 clears bets, Button_02 repeats the previous round and Button_03 toggles
        // automatic repetition.
        UIBase.OnUIClick(Const_SicBo.ButtonContainer + GameInfo.RoleMgr.LanguageString + "/Button_01", Button_ClearBet, null);//清除註碼
        UIBase.OnUIClick(Const_SicBo.ButtonContainer + GameInfo.RoleMgr.LanguageString + "/Button_02", Button_ContinueBet, null);//上次押注
        UIBase.OnUIClick(Const_SicBo.ButtonContainer + GameInfo.RoleMgr.LanguageString + "/Button_03", Button_AutoBet, null);//自動續押
        UIBase.OnUIClick("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton", Button_History, null);
        UIBase.OnUIClick("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button", Button_Betting_odds, null);
        UIBase.OnUIClick("Panel_SicBo/InfoContainer/Table/History/Container/Zoom", Button_Zoom, null);

        UIBase.FindChild("Panel_SicBo/InfoContainer/Button_Quit").GetComponent<UIWidget>().SetAnchor(transform.parent.parent);

        // Resets chips, frames, seats and cups to their idle state. It needs every binding above,
        // so it must stay after them.
        DoHideTableInfo();
        MaxBetMoney     = 50000;
        
        // Setting the level runs SetPlayerLevel, which writes mMaxBetAreaOne and mMaxBetAreaTwo.
        // Those labels are bound above, so this line must stay below them.
        PlayerLevel     = GameInfo.RoleMgr.Base.LV;    
        // Starts the auto-repeat budget at the maximum of 20 rounds.
        AutoBetTime     = mMaxAutoTime;

        // For any language kind other than 1, the odds tab is hidden and the history tab is
        // widened to 208 and left-pivoted to fill the space.
        if ( GameInfo.LangKind != 1 )
        {
            UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button").gameObject.SetActive(false);
            mHistory_Sprite.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left;
            mHistory_Sprite.width = 208;
            UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton/Label").transform.localPosition = new Vector3(55, -2.4f);
        }
      
        // Each load is awaited in turn. IsInitFinish is set only after all seven bundles have been
        // applied.
        yield return StartCoroutine(LoadAudio("Aud_Background", "SicBoBG"));
        yield return StartCoroutine(LoadAudio("Aud_DiceType", "ShowHistroy"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return StartCoroutine(LoadAllAudio("Aud_GameEnd"));
        yield return StartCoroutine(LoadAllAudio("Aud_PointBS"));
        yield return StartCoroutine(LoadAllAudio("Aud_PointSound"));
        yield return StartCoroutine(LoadAllAudio("Aud_PointTriple"));
        IsInitFinish = true;
        yield break;
    }
    /// <summary>
    /// 協程
    /// </summary>
    IEnumerator LoadAudio(string vName,string vAudioName)
    {
        // One resource holder per call. It is disposed at the end whether or not a clip was found.
        TResObject vObject  = new TResObject();
        // Clips are read from the language folder under persistentDataPath, in
        // Games/SicBo/Audios/.
        string     vPath    = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName , vAudioName , vObject));
        // Only two names are handled. Aud_Background becomes looping background music and starts
        // at once. Aud_DiceType becomes the one-shot history sound. A missing clip leaves the
        // sound empty without error.
        if(vName == "Aud_Background" && vObject.Obj != null)
        {
           Aud_Music.clip         = vObject.Obj as AudioClip;
           Aud_Music.playOnAwake  = false;
           Aud_Music.loop         = true;
           Aud_Music.Play();
        }
        if(vName == "Aud_DiceType" && vObject.Obj != null)
        {
            mAud_ShowHistroy.clip         = vObject.Obj as AudioClip;
            mAud_ShowHistroy.playOnAwake  = false;
            mAud_ShowHistroy.loop         = false;
        }
        vObject.Dispose();
        vObject = null; 
    }
    /// <summary>
    /// 協程
    /// </summary>
    IEnumerator LoadAllAudio(string vName)
    {
        // Loads a whole bundle and assigns clips by their object name. Only the branch whose name
        // matches vName runs.
        TResObject vObject  = new TResObject();
        string     vPath    = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName , vObject));
        #region "GameEndAudio"
        // Game-end bundle: win, lose and prize-flash clips, each set to play once and not on
        // awake.
        if(vName == "Aud_GameEnd" && vObject.Objs != null)
        {
            for(int i =0; i < vObject.Objs.Length;i++)
            {
                if(vObject.Objs[i].name == "LoseMoney")
                {
                   mAud_LoseMoney.clip         = vObject.Objs[i] as AudioClip;
                   mAud_LoseMoney.playOnAwake  = false;
                   mAud_LoseMoney.loop         = false;
                }

                if(vObject.Objs[i].name == "WinMoney")
                {
                   mAud_WinMoney.clip         = vObject.Objs[i] as AudioClip;
                   mAud_WinMoney.playOnAwake  = false;
                   mAud_WinMoney.loop         = false;
                }

                if(vObject.Objs[i].name == "PrizeFlash")
                {
                   mAud_PrizeFlash.clip        = vObject.Objs[i] as AudioClip;
                   mAud_PrizeFlash.playOnAwake  = false;
                   mAud_PrizeFlash.loop         = false;
                }


            }
        }
        #endregion
        #region "GameAudio"
        // In-game bundle: chip, page, continue-bet, countdown, dice, stage-start and tick sounds,
        // matched by exact clip name.
        if(vName == "Aud_Game" && vObject.Objs != null)
        {
            for(int i =0; i < vObject.Objs.Length;i++)
            {
                if(vObject.Objs[i].name == "ChangeChip")
                {
                   UI.OUIPokerBet.Aud_ChangeChip.clip         = vObject.Objs[i] as AudioClip;
                   UI.OUIPokerBet.Aud_ChangeChip.playOnAwake  = false;
                   UI.OUIPokerBet.Aud_ChangeChip.loop         = false;
                }

                if(vObject.Objs[i].name == "ChangePage")
                {
                   mAud_ChangePage.clip         = vObject.Objs[i] as AudioClip;
                   mAud_ChangePage.playOnAwake  = false; 
                   mAud_ChangePage.loop         = false;
                }

                if(vObject.Objs[i].name == "ContinueBet_Chip")
                {
                   mAud_ContinueBet.clip         = vObject.Objs[i] as AudioClip;
                   mAud_ContinueBet.playOnAwake  = false;
                   mAud_ContinueBet.loop         = false;
                }

                if(vObject.Objs[i].name == "CountDown")
                {
                   mAud_CountDown.clip         = vObject.Objs[i] as AudioClip;
                   mAud_CountDown.playOnAwake  = false;
                   mAud_CountDown.loop         = false;
                }

                if(vObject.Objs[i].name == "Open3DDice")
                {
                   mAud_Open3DDice.clip         = vObject.Objs[i] as AudioClip;
                   mAud_Open3DDice.playOnAwake  = false;
                   mAud_Open3DDice.loop         = false;
                }

                if(vObject.Objs[i].name == "ShakeDice")
                {
                   mAud_ShakeDice.clip         = vObject.Objs[i] as AudioClip;
                   mAud_ShakeDice.playOnAwake  = false;
                   mAud_ShakeDice.loop         = false;
                }

                if(vObject.Objs[i].name == "ShowOpenDice")
                {
                   mAud_ShowOpenDice.clip         = vObject.Objs[i] as AudioClip;
                   mAud_ShowOpenDice.playOnAwake  = false;
                   mAud_ShowOpenDice.loop         = false;
                }

                if(vObject.Objs[i].name == "SingleBet_Chip")
                {
                   Aud_SingleBet.clip         = vObject.Objs[i] as AudioClip;
                   Aud_SingleBet.playOnAwake  = false;
                   Aud_SingleBet.loop         = false;
                }

                if(vObject.Objs[i].name == "StartBet")
                {
                   mAud_StartBet.clip         = vObject.Objs[i] as AudioClip;
                   mAud_StartBet.playOnAwake  = false;
                   mAud_StartBet.loop         = false;
                }

                if(vObject.Objs[i].name == "TimeReciprocal")
                {
                   mAud_TimeReciprocal.clip         = vObject.Objs[i] as AudioClip;
                   mAud_TimeReciprocal.playOnAwake  = false;
                   mAud_TimeReciprocal.loop         = false;
                }

            }
        }
        #endregion
        #region "PointBS"
        if(vName == "Aud_PointBS" && vObject.Objs != null)
        {
            for(int i =0; i < vObject.Objs.Length;i++)
            {
                // Maps clip "SicboBS4".."SicboBS17" to slot j = name − 4. The break stops at the
                // first match, and clips with other names are ignored.
                for(int j = 0; j < 14; j++)
                {
                    if(vObject.Objs[i].name == "SicboBS" + (j+4))
                    {
                        mAud_SicboBS[j].clip         = vObject.Objs[i] as AudioClip;
                        mAud_SicboBS[j].playOnAwake  = false;
                        mAud_SicboBS[j].loop         = false;
                        break;
                    }
                }   
            }
        }
        #endregion
        #region "PointTriple"
        if(vName == "Aud_PointTriple" && vObject.Objs != null)
        {
            for(int i =0; i < vObject.Objs.Length;i++)
            {
                // Maps "Sicbo1".."Sicbo6" to the triple sounds. Slot j is the triple of face j +
                // 1.
                for(int j = 0; j < 6; j++)
                {
                    if(vObject.Objs[i].name == "Sicbo" + (j+1))
                    {
                        mAud_Sicbo[j].clip         = vObject.Objs[i] as AudioClip;
                        mAud_Sicbo[j].playOnAwake  = false;
                        mAud_Sicbo[j].loop         = false;
                        break;
                    }
                }   
            }
        }
        #endregion
        #region "PointSound"
        if(vName == "Aud_PointSound" && vObject.Objs != null)
        {
            for(int i =0; i < vObject.Objs.Length;i++)
            {
                // Maps "Sicbo_MG_1".."Sicbo_MG_6" to the per-face sounds used while the dice are
                // revealed one by one.
                for(int j = 0; j < 6; j++)
                {
                    if(vObject.Objs[i].name == "Sicbo_MG_" + (j+1))
                    {
                        mAud_Sicbo_MG[j].clip         = vObject.Objs[i] as AudioClip;
                        mAud_Sicbo_MG[j].playOnAwake  = false;
                        mAud_Sicbo_MG[j].loop         = false;
                        break;
                    }
                }   
            }
        }
        #endregion
        // Releases the loaded bundle holder. The AudioClips already assigned above keep their own
        // references.
        vObject.Dispose();
        vObject = null;
    }
    /// <summary>
    /// 玩家桌次的位置
    /// </summary>
    void SetGameSeatIdx(byte vSeatIdx)
    {
        // The local player is always drawn at display seat 4, whatever their server seat.
        if (vSeatIdx == MineSeatIdx)
        {
            mPlayerData[vSeatIdx].GameSeatIdx = 4;
            return;
        }
        // The other seats are rotated around the table by an offset chosen by the local seat. With
        // MineSeatIdx 1 (offset 3): seat 2 → 5, seat 3 → 6, seat 4 → 7 % 7 = 0 → 7, seat 5 → 1,
        // seat 6 → 2, seat 7 → 3. A result of 0 becomes 7 because display seats run 1..7.
        // MineSeatIdx must be set before any mapping.
        Int32[] vAdjoin = { 0, 3, 2, 1, 0, 6, 5, 4 };
        if ((vSeatIdx + vAdjoin[MineSeatIdx]) % 7 != 0)
        {
            mPlayerData[vSeatIdx].GameSeatIdx = (byte)((vSeatIdx + vAdjoin[MineSeatIdx]) % 7);
        }
        else
        {
            mPlayerData[vSeatIdx].GameSeatIdx = 7;
        }
    }
    /// <summary>
    /// 設置投注資料
    /// </summary>
    void SetContinueBet()
    {
        // Copies the previous round's per-kind amounts and total into BetData, so a repeated round
        // is recorded locally as identical to the snapshot.
        for(int i = 0; i < mMaxBetKind;i ++)
        {
            BetData.Money[i]  = BeforeBetData.Money[i];
        }
        BetData.TotalMoney    = BeforeBetData.TotalMoney;
        Debug.Log("BetData Money :"+ BetData.TotalMoney);
    }
    /// <summary>
    /// 設置繼續押注資料
    /// </summary>
    public void SetContinueBetData(ByteArrayBuffer vMsg, byte vSeatIdx)
    {
        // The message must carry exactly 29 rBetCoinAry records, in kind order 1..29. They are
        // read into the shared mBetCoinAry buffer, overwriting the last continue-bet message.
        for (Int32 i = 0; i < mMaxBetKind ; i++)
        {
            mBetCoinAry[i] = vMsg.ReadObject<rBetCoinAry>(mBetCoinAry[i]);
        }
        byte vGameSeatIdx = 0;
        Int32 vBetChipIdx = 0;
        // For the local player the current bets are cleared first. DoClearBetData zeroes BetData
        // and the seat's amounts and hides the own chips, then the repeat button is disabled and
        // the clear button enabled.
        if (vSeatIdx == MineSeatIdx)
        {
            vGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
            if(IsContinueBet == false)
            {
                IsContinueBet = true;
            }
            DoClearBetData();
            DoSetTableBetDataOff();
            mBtn2.isEnabled = false;
            mBtn1.isEnabled = true;
            mAud_ContinueBet.Play();
        }
        else
        {
            vGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        }

        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            // Each kind's seat amount is reset and then set from the message. TotalMoney is only
            // added to here, so the caller must have cleared the seat first (DoClearBetData or
            // ClearBetData), or the total would count twice.
            mPlayerBetData[vGameSeatIdx].Money[i] = 0;
            if (mBetCoinAry[i].TotalMoney > 0)
            {
                vBetChipIdx = mBetCoinAry[i].TotalMoney;
        
                SetPlayerBetData(vGameSeatIdx, i, vBetChipIdx);

                // Only other players feed mBetKind_TotalMoney, the per-kind sum of everyone else's
                // bets that sizes the shared OtherBet stacks. Local bets are kept out of it.
                if (vSeatIdx != MineSeatIdx)
                {
                   SetTotalMoney((byte)i, vBetChipIdx);
                }

            }
            if (mPlayerBetData[vGameSeatIdx].Money[i] > 0)
            {
                if(vSeatIdx == MineSeatIdx)
                {
                    // The local stack at holder i is redrawn for this kind's amount, dropping in
                    // from (0, 150, 0), and the badge shows the same amount.
                    base.StartCoroutine(SetChipObj_BetData(mTableBetCoin.BetKind_MoveBetChip[i], mPlayerBetData[vGameSeatIdx].Money[i],
                                        new Vector3(0, 150, 0), Vector3.zero, true, true, false, 0));
                    DeSetTableBetData((byte)i, mPlayerBetData[vGameSeatIdx].Money[i]);
                }
                else
                {
                    // Other players' chips are drawn in holder 29 + i with the combined amount of
                    // all other players, so one stack represents everyone else.
                    base.StartCoroutine(SetChipObj_ChipClick(mTableBetCoin.BetKind_MoveBetChip[(29 + i)], mBetKind_TotalMoney[i], 
                                        new Vector3(0, 150, 0), Vector3.zero, true, true, false, 0));
                }
            }
        }
        if (vSeatIdx == MineSeatIdx)
        {
            // BetData is filled from BeforeBetData rather than from the message amounts. The label
            // shows wallet minus this seat's new total, e.g. 5000 − 1200 = 3800.
            SetContinueBet();
            mPlayer_NowMoney_Label[vGameSeatIdx].text = (PlayerMoney - mPlayerBetData[vGameSeatIdx].TotalMoney).ToString();
        }
        else
        {
            // For another player the remaining amount is computed from their last known balance in
            // mPlayerData.
            mPlayer_NowMoney_Label[vGameSeatIdx].text = (mPlayerData[vSeatIdx].Money - mPlayerBetData[vGameSeatIdx].TotalMoney).ToString();
        }
        mPlayer_BetMoney_Label[vGameSeatIdx].text = mPlayerBetData[vGameSeatIdx].TotalMoney.ToString();
    }
    /// <summary>
    /// 設置投注資料
    /// </summary>
    private void SetPlayerBetData(byte vGameSeatIdx, Int32 vKind, Int32 vAddMoney)
    {
        // Adds to one kind (0-based vKind) and to the seat's running total in one step, so the two
        // stay consistent.
        mPlayerBetData[vGameSeatIdx].Money[vKind]   += vAddMoney;
        mPlayerBetData[vGameSeatIdx].TotalMoney     += vAddMoney;
    }
    /// <summary>
    /// 設置計算分類下注金額
    /// </summary>
    private void SetTotalMoney(byte vBetKind, Int32 vBetMoney)
    {
        // vBetKind here is 0-based. A value above mMaxBetKind shows message 60070 and changes
        // nothing.
        if (vBetKind > mMaxBetKind)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60070), "[FFFF00]", 1.0f);
            return;
        }
        // Callers pass negative amounts to take a player's bets back out of the combined total, as
        // ClearBetData does.
        mBetKind_TotalMoney[vBetKind] += vBetMoney;
    }
    /// <summary>
    /// 設置下注資料
    /// </summary>
    private void SetBetData(byte vSeatIdx, byte vBetKind, Int32 vMoney)
    {
        // vBetKind here is 1-based, as it arrives from the server, and is stored at index vBetKind
        // − 1.
        byte vGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        if (vGameSeatIdx != mPlayerData[MineSeatIdx].GameSeatIdx)
        {
            mPlayerBetData[vGameSeatIdx].Money[vBetKind - 1] += vMoney;
        }
        else
        {
            mPlayerBetData[vGameSeatIdx].Money[vBetKind - 1] += vMoney;
        }
        
        // The seat total grows by the same amount, so the bet label shows the cumulative stake for
        // the round.
        mPlayerBetData[vGameSeatIdx].TotalMoney += vMoney;
        // Another player's bet also goes into the combined per-kind total and uses their stored
        // balance. The local player's label uses PlayerMoney instead.
        if (vSeatIdx != MineSeatIdx)
        {
            SetTotalMoney((byte)(vBetKind - 1), vMoney);
            mPlayer_NowMoney_Label[vGameSeatIdx].text = (mPlayerData[vSeatIdx].Money - mPlayerBetData[vGameSeatIdx].TotalMoney).ToString();
        }
        else
        {
            mPlayer_NowMoney_Label[vGameSeatIdx].text = (PlayerMoney - mPlayerBetData[vGameSeatIdx].TotalMoney).ToString();
        }
        mPlayer_BetMoney_Label[vGameSeatIdx].text = mPlayerBetData[vGameSeatIdx].TotalMoney.ToString();
    }

    /// <summary>
    /// 設置振盪
    /// </summary>
    private void SetShake(TweenTransform vObjt, Transform vFrom, Transform vTo, float vDuration, UITweener.Style vStyle, AnimationCurve vAnimationCurve)
    {
        // Copies the endpoints, duration, play style and curve onto a TweenTransform in one call.
        vObjt.from              = vFrom;
        vObjt.to                = vTo;
        vObjt.duration          = vDuration;
        vObjt.style             = vStyle;
        vObjt.animationCurve    = vAnimationCurve;
    }
    /// <summary>
    /// 設置投御區塊
    /// </summary>
    private void SetBetUIActive(bool vBool)
    {
        // Showing turns the chip panel and buttons on before sliding them in over 0.2 s. Hiding
        // slides them off to x = 730/700 and only deactivates them after 0.2 s, so the slide can
        // finish.
        if (vBool)
        {
            UI.PokerBet.SetActive(vBool);
            mButtonContainer.SetActive(vBool);
            TweenPosition.Begin(UI.PokerBet, 0.2f, new Vector3( -35, 0, 0));
            TweenPosition.Begin(mButtonContainer, 0.2f, new Vector3(0, -11.9f, 0));
        }
        else
        {
            TweenPosition.Begin(UI.PokerBet, 0.2f, new Vector3(730, 0, 0));
            TweenPosition.Begin(mButtonContainer, 0.2f, new Vector3(700, -11.9f, 0));
            StartCoroutine(SetDelayEffect(UI.PokerBet, vBool, 0.2f));
            StartCoroutine(SetDelayEffect(mButtonContainer, vBool, 0.2f));
        }
    }
    /// <summary>
    /// 設置得到燈光
    /// </summary>
    private void SetPrizeFrame()
    {
        // Does nothing before stage 4 of the SBStage enum, so frames are never lit from stale dice
        // during earlier stages.
        if ((Int32)mStage < 4)
            return;

        for (Int32 i = 0; i < mMaxDiceNum; i++)
        {
            // Single-face bets: face f (1..6) lights frame 22 + f, i.e. frames 23..28 for kinds
            // 24..29. A die shown twice lights the same frame twice.
            byte vDiceInfo                = mDiceData.DiceInfo[i];
            mPrize_Frame[22 + vDiceInfo].spriteName = Const_SicBo.Prize_Light_Box[0];
        }

        // Total bets: a total t from 4 to 17 lights frame t − 4 (kinds 1..14). For example 2 + 3 +
        // 6 = 11 lights frame 7. Totals 3 and 18 have no frame.
        if (mDiceData.DicePoint >= 4 && mDiceData.DicePoint <= 17)
        {

            mPrize_Frame[mDiceData.DicePoint - 4].spriteName = Const_SicBo.Prize_Light_Box[0];
        }

        Boolean   vIsBreak = false;
        // A specific triple lights its own frame, 16..21 for faces 1..6. Background frame 1 also
        // lights for faces 1–3 and frame 0 for faces 4–6.
        if (mDiceData.DiceInfo[0] == 1 && mDiceData.DiceInfo[1] == 1 && mDiceData.DiceInfo[2] == 1)
        {
            mPrize_Frame[16].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[1].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 2 && mDiceData.DiceInfo[1] == 2 && mDiceData.DiceInfo[2] == 2)
        {
            mPrize_Frame[17].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[1].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 3 && mDiceData.DiceInfo[1] == 3 && mDiceData.DiceInfo[2] == 3)
        {
            mPrize_Frame[18].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[1].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 4 && mDiceData.DiceInfo[1] == 4 && mDiceData.DiceInfo[2] == 4)
        {
            mPrize_Frame[19].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[0].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 5 && mDiceData.DiceInfo[1] == 5 && mDiceData.DiceInfo[2] == 5)
        {
            mPrize_Frame[20].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[0].spriteName = Const_SicBo.Prize_Light_Box[0];
        }
        else if (mDiceData.DiceInfo[0] == 6 && mDiceData.DiceInfo[1] == 6 && mDiceData.DiceInfo[2] == 6)
        {
            mPrize_Frame[21].spriteName = Const_SicBo.Prize_Light_Box[0];
            mOtherFrame[0].spriteName = Const_SicBo.Prize_Light_Box[0];
        }

        // Any triple also lights frame 22 (kind 23) and background frame 2, and vIsBreak
        // suppresses the big/small result below.
        for (Int32 i = 1; i < 7; i++)
        {
            if (mDiceData.DiceInfo[0] == i && mDiceData.DiceInfo[1] == i && mDiceData.DiceInfo[2] == i)
            {
                mPrize_Frame[22].spriteName = Const_SicBo.Prize_Light_Box[0];
                mOtherFrame[2].spriteName   = Const_SicBo.Prize_Light_Box[0];
                vIsBreak = true;
                break;
            }
        }

        // Without a triple, totals 4–10 light frame 15 (kind 16) and totals 11–17 light frame 14
        // (kind 15). For 1-1-1 neither lights.
        if (!vIsBreak)
        {
            if (mDiceData.DicePoint >= 4 && mDiceData.DicePoint <= 10)
            {
                mPrize_Frame[15].spriteName = Const_SicBo.Prize_Light_Box[0];
            }
            else if (mDiceData.DicePoint >= 11 && mDiceData.DicePoint <= 17)
            {
                mPrize_Frame[14].spriteName = Const_SicBo.Prize_Light_Box[0];
            }
        }

        // Every frame is made visible. SetFrameEffect blinks only those given the lit sprite name
        // above. The rest keep the dark name set by SetPrizeFrameStop.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            mPrize_Frame[i].gameObject.SetActive(true);
            SetFrameEffect(mPrize_Frame[i]);
        }
        for (Int32 i = 0; i < 3; i++)
        {
            mOtherFrame[i].gameObject.SetActive(true);
            SetFrameEffect(mOtherFrame[i]);
        }

        // One flash sound for the whole result, whatever the number of lit frames.
        mAud_PrizeFlash.Play();
    }
    /// <summary>
    /// 設置骰子結果
    /// </summary>
    private void SetDiceData_Word()
    {
        if (mDiceData.DiceInfo[0] == 1 && mDiceData.DiceInfo[1] == 1 && mDiceData.DiceInfo[2] == 1 ||
            mDiceData.DiceInfo[0] == 2 && mDiceData.DiceInfo[1] == 2 && mDiceData.DiceInfo[2] == 2 ||
            mDiceData.DiceInfo[0] == 3 && mDiceData.DiceInfo[1] == 3 && mDiceData.DiceInfo[2] == 3 ||
            mDiceData.DiceInfo[0] == 4 && mDiceData.DiceInfo[1] == 4 && mDiceData.DiceInfo[2] == 4 ||
            mDiceData.DiceInfo[0] == 5 && mDiceData.DiceInfo[1] == 5 && mDiceData.DiceInfo[2] == 5 ||
            mDiceData.DiceInfo[0] == 6 && mDiceData.DiceInfo[1] == 6 && mDiceData.DiceInfo[2] == 6)
        {
            mOpenDice.BigSmall.spriteName = "game_6"+GameInfo.RoleMgr.LanguageString;
            mOpenDice.BigSmall.height     = 80;
            mOpenDice.BigSmall.width      = 150;
            mOpenDice.BigSmall.transform.localPosition = new Vector3(80,15,0);
        }
        else if (mDiceData.DicePoint >= 4 && mDiceData.DicePoint <= 10)
        {
            mOpenDice.BigSmall.spriteName = "game_5"+GameInfo.RoleMgr.LanguageString;
            mOpenDice.BigSmall.height     = 80;
            mOpenDice.BigSmall.width      = 76;
            mOpenDice.BigSmall.transform.localPosition = new Vector3(50,15,0);
        }
        else if (mDiceData.DicePoint >= 11 && mDiceData.DicePoint <= 17)
        {
            mOpenDice.BigSmall.spriteName = "game_4"+GameInfo.RoleMgr.LanguageString;
            mOpenDice.BigSmall.height     = 80;
            mOpenDice.BigSmall.width      = 76;
            mOpenDice.BigSmall.transform.localPosition = new Vector3(50,15,0);
        }

        if (mDiceData.DicePoint >= 3 && mDiceData.DicePoint < 10)
        {
            mOpenDice.point[1].spriteName = string.Empty;
            mOpenDice.point[0].spriteName = "point_" + (mDiceData.DicePoint % 10);
        }
        else if (mDiceData.DicePoint == 10)
        {
            mOpenDice.point[1].spriteName = "point_1";
            mOpenDice.point[0].spriteName = "point_0";
        }
        else if (mDiceData.DicePoint >= 11 && mDiceData.DicePoint <= 18)
        {
            mOpenDice.point[1].spriteName = "point_1";
            mOpenDice.point[0].spriteName = "point_" + (mDiceData.DicePoint % 10);
        }
    }
    /// <summary>
    /// 設置光出現時透明度由0 →70
    /// </summary>
    private void SetFrameEffect(UISprite vSprite)
    {
        // A lit frame starts fully transparent and ping-pongs between 0 and 0.7 alpha every 0.2 s.
        // An unlit frame jumps straight to 0.7, since a zero duration applies the target at once.
        if (CheckAward(vSprite.spriteName))
        {
            vSprite.color = new Color(1, 1, 1, 0);
            TweenAlpha vAlpha   = TweenAlpha.Begin(vSprite.gameObject, 0, 0);
            vAlpha              = TweenAlpha.Begin(vSprite.gameObject, 0.2f, 0.7f);
            vAlpha.style = UITweener.Style.PingPong;
        }
        else
        {
            TweenAlpha vAlpha   = TweenAlpha.Begin(vSprite.gameObject, 0, 0.7f);
            vAlpha.style = UITweener.Style.Once;
        }
    }
    /// <summary>
    /// 設置OpenDice光效果停止
    /// </summary>
    private void SetFrameStop()
    {
        // Stops the blinking by replacing every frame's alpha tween with an instant one-shot to
        // 0.7. The lit or dark sprite names stay as they are.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            TweenAlpha vAlpha   = TweenAlpha.Begin(mPrize_Frame[i].gameObject, 0, 0.7f);
            vAlpha.style = UITweener.Style.Once;
        }
        for (Int32 i = 0; i < 3; i++)
        {
            TweenAlpha vAlpha   = TweenAlpha.Begin(mOtherFrame[i].gameObject, 0, 0.7f);
            vAlpha.style = UITweener.Style.Once;
        }
    } 
    /// <summary>
    /// 設置結束狀態燈光
    /// </summary>
    private void SetPrizeFrameStop()
    {
        // Returns every frame to the dark sprite at 0.7 alpha with a black tint. It also zeroes
        // mBetKind_TotalMoney, so calling it wipes the combined other-player totals for all kinds.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            mPrize_Frame[i].color           = new Color(0, 0, 0, (float)(0.7));
            mPrize_Frame[i].spriteName      = Const_SicBo.Prize_Light_Box[1];
            TweenAlpha vAlpha               = TweenAlpha.Begin(mPrize_Frame[i].gameObject, 0f, 0.7f);
            vAlpha.style                    = UITweener.Style.Once;
            mBetKind_TotalMoney[i]          = 0;
        }
        for (Int32 i = 0; i < 3; i++)
        {
            mOtherFrame[i].color            = new Color(0, 0, 0, (float)(0.7));
            mOtherFrame[i].spriteName       = Const_SicBo.Prize_Light_Box[1];
            TweenAlpha vAlpha               = TweenAlpha.Begin(mOtherFrame[i].gameObject, 0f, 0.7f);
            vAlpha.style                    = UITweener.Style.Once;
        }
    }
    /// <summary>
    /// 設置中獎獎項是否開啟
    /// </summary>
    private void SetFrameStatus(bool vBool)
    {
        // Turns the visibility of all 29 bet frames and the 3 background frames on or off
        // together.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            mPrize_Frame[i].gameObject.SetActive(vBool);
        }
        for (Int32 i = 0; i < 3; i++)
        {
            mOtherFrame[i].gameObject.SetActive(vBool);
        }
    }
    /// <summary>
    /// 設置延遲顯示效果
    /// </summary>
    IEnumerator SetDelayEffect(GameObject vObj, bool vBool, float vTime)
    {
        // Waits, then sets the state only if it differs, so a later call can undo an earlier one
        // regardless of which finishes first.
        yield return new WaitForSeconds(vTime); 
        if (vObj.activeSelf != vBool)
            vObj.SetActive(vBool);
    }
    /// <summary>
    /// 隱藏第一個以外的籌碼
    /// </summary>
    private void SetChipOffSet(UISprite[] vSpriteList)
    {
        // Keeps only the first chip sprite of a stack and hides the other nine.
        for (Int32 i = 1; i < vSpriteList.Length; i++)
        {
            vSpriteList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 設置歷史列表資料
    /// </summary>
    private void SetAllHistoryData(rDiceData vDiceData)
    {
        // Builds one history record: texts 0–2 hold the dice sprite names, 3 the coloured total,
        // and 4 the coloured big/small/triple word.
        rHistoryLabel vHistoryLabel = new rHistoryLabel();
        for (Int32 i = 0; i < vHistoryLabel.HistoryLabel.Length; i++)
        {
            vHistoryLabel.HistoryLabel[i] = new UILabel();
        }
        Boolean vIsTriple = false;
        for (Int32 i = 0; i < 3; i++)
        {
            vHistoryLabel.HistoryLabel[i].text = "2d_dice_" + vDiceData.DiceInfo[i];
        }
        // Any triple is green and uses string 50602. Without a triple, totals up to 10 are yellow
        // with 50603 and larger totals are red with 50604. The "[rrggbb]" prefix colours the text.
        for (Int32 i = 1; i < 7; i++)
        {
            if (vDiceData.DiceInfo[0] == i && vDiceData.DiceInfo[1] == i && vDiceData.DiceInfo[2] == i)
            {
                mTempHistory_OpenDice.point.text        = "[00cc00]" + vDiceData.DicePoint.ToString();
                mTempHistory_OpenDice.BigSmall.text     = "[00cc00]" + Const_Common.GetDataString(50602);
                vIsTriple                               = true;
                vHistoryLabel.HistoryLabel[3].text      = "[00cc00]" + vDiceData.DicePoint.ToString();
                vHistoryLabel.HistoryLabel[4].text      = "[00cc00]" + Const_Common.GetDataString(50602);
                break;
            }
        }
        if (!vIsTriple)
        {
            if (vDiceData.DicePoint <= 10)
            {
                mTempHistory_OpenDice.point.text        = "[ffff00]" + vDiceData.DicePoint.ToString();
                mTempHistory_OpenDice.BigSmall.text     = "[ffff00]" + Const_Common.GetDataString(50603);
                vHistoryLabel.HistoryLabel[3].text      = "[ffff00]" + vDiceData.DicePoint.ToString();
                vHistoryLabel.HistoryLabel[4].text      = "[ffff00]" + Const_Common.GetDataString(50603);
            }
            else
            {
                mTempHistory_OpenDice.point.text        = "[ff0000]" + vDiceData.DicePoint.ToString();
                mTempHistory_OpenDice.BigSmall.text     = "[ff0000]" + Const_Common.GetDataString(50604);
                vHistoryLabel.HistoryLabel[3].text      = "[ff0000]" + vDiceData.DicePoint.ToString();
                vHistoryLabel.HistoryLabel[4].text      = "[ff0000]" + Const_Common.GetDataString(50604);
            }
        }
        // The list is a rolling window of at most 16 results. Adding a seventeenth drops the
        // oldest.
        History_List.Add(vHistoryLabel);
        if (History_List.Count > mMaxHistoryNum)
        {
            History_List.RemoveAt(0);
        }
    }
    /// <summary>
    /// 設置狀態
    /// </summary>
    IEnumerator SetHistoryEffect()
    {
        // The sound plays and the rows shift first. Then the 2D dice shrink and fly in world space
        // to row 15. After 0.5 s the full list is rewritten and the dice are reset to their normal
        // size and hidden.
        mAud_ShowHistroy.Play();
        StartCoroutine(DoMoveHistoryItem());
        Scale(mOpenDice.Obj_Dice_2D, mDiceScaleSmallTime, Const_SicBo.Dice_2D_ScaleSmall);
        TweenPosition.Begin(mOpenDice.Obj_Dice_2D, mDiceMoveTime, mHistory_OpenDice[15].Item.transform.position, true);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(SetHistoryListData());
        DoResetDice_2D();
    }
    /// <summary>
    /// 設置歷史資料
    /// </summary>
    IEnumerator SetHistoryListData()
    {
        // Writes newest to oldest from row 15 downward. With 3 results: row 15 ← list[2], row 14 ←
        // list[1], row 13 ← list[0]. The 16-entry cap keeps the row index at 0 or above.
        Int32 vTemp = 0;
        Int32 vCircle = mMaxHistoryNum - 1;
        while (vTemp < History_List.Count)
        {
            mHistory_OpenDice[vCircle].Dice_2D[0].spriteName = History_List[History_List.Count - 1 - vTemp].HistoryLabel[0].text;
            mHistory_OpenDice[vCircle].Dice_2D[1].spriteName = History_List[History_List.Count - 1 - vTemp].HistoryLabel[1].text;
            mHistory_OpenDice[vCircle].Dice_2D[2].spriteName = History_List[History_List.Count - 1 - vTemp].HistoryLabel[2].text;
            mHistory_OpenDice[vCircle].point.text = History_List[History_List.Count - 1 - vTemp].HistoryLabel[3].text;
            mHistory_OpenDice[vCircle].BigSmall.text = History_List[History_List.Count - 1 - vTemp].HistoryLabel[4].text;
            mHistory_OpenDice[vCircle].Item.SetActive(true);
            vTemp++;
            vCircle--;
        }
        yield break;
    }
    /// <summary>
    /// 設置三種狀態
    /// </summary>
    IEnumerator SetMoneyChangeEffect(byte vSeatIdx, byte vDeckIdx, string vMoneyMsg)
    {
        // Waits vDeckIdx × 0.5 s, then pops the label to 6× and back while it drifts 30 up over
        // 1.5 s. The text is cleared 1.5 s after it appears.
        float vWaitTime = vDeckIdx * 0.5f;
        yield return new WaitForSeconds(vWaitTime);
        mPlayer_PrizeMoney_Label[vSeatIdx].text = vMoneyMsg;
        Vector3 vPos = mPlayer_PrizeMoney_Label[vSeatIdx].transform.localPosition;
        mPlayer_PrizeMoney_Label[vSeatIdx].transform.localPosition = new Vector3(vPos.x, vPos.y, 0);
        MoveTo(mPlayer_PrizeMoney_Label[vSeatIdx].gameObject, 1.5f, new Vector3(vPos.x, vPos.y + 30, 0));
        Scale(mPlayer_PrizeMoney_Label[vSeatIdx].gameObject, 0.3f, new Vector3(6, 6, 6));
        yield return new WaitForSeconds(0.3f);
        Scale(mPlayer_PrizeMoney_Label[vSeatIdx].gameObject, 0.3f, new Vector3(1, 1, 1));
        yield return new WaitForSeconds(1.2f);
        mPlayer_PrizeMoney_Label[vSeatIdx].text = string.Empty;
    }
    /// <summary>
    /// 設置籌碼外觀
    /// </summary>
    private void SetChipEffect()
    {
        // All other-player chip sprites (holders 29..57) are hidden and centred first. Winning
        // seats then re-show only their own token in BetCoin_Recycle.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            for (Int32 j = 0; j < 10; j++)
            {
                mTableBetCoin.BetKind_MoveBetChip[i + 29][j].transform.localPosition = new Vector3(0, 0, 0);
                mTableBetCoin.BetKind_MoveBetChip[i + 29][j].gameObject.SetActive(false); 
            }
        }
        // i is the server seat. Seats without a display position are skipped, and each winning
        // seat sends its chips home and shows "+amount" over its display seat.
        for (Int32 i = 1; i < mMaxPlayerNum+1; i++)
        {
            byte vGameSeatIdx = mPlayerData[i].GameSeatIdx;

            if (vGameSeatIdx == 0)
                continue;

            if(mPlayerBetData[vGameSeatIdx].WinMoney > 0)
            {
                BetCoin_Recycle((byte)i);
                StartCoroutine(SetMoneyChangeEffect(vGameSeatIdx, 0, Const_Common.ColorCode[0] + "+" + mPlayerBetData[vGameSeatIdx].WinMoney));
            }

            // A balance from DoPrizeMoney is applied only when both its seat and its amount are
            // nonzero, so a stored balance of 0 is treated as no update.
            if(mWinMoney[vGameSeatIdx].SeatIdx !=0 && mWinMoney[vGameSeatIdx].NowMoney != 0)
            {

                mPlayerData[mWinMoney[vGameSeatIdx].SeatIdx].Money = mWinMoney[vGameSeatIdx].NowMoney;
                mPlayer_NowMoney_Label[vGameSeatIdx].text = mPlayerData[mWinMoney[vGameSeatIdx].SeatIdx].Money.ToString();
            }
         }
    }
    /// <summary>
    /// 設置回復籌碼的位置
    /// </summary>
    private void SetChipEffectReset()
    {
        // Own holders jump back to their saved local positions and are hidden. Each other-player
        // chip is recentred and given an instant tween to its holder's saved position, then
        // hidden.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            TweenPosition vPos = TweenPosition.Begin(mTableBetCoin.BetKind_BetChip[i], 0, Own_BetCoin_LocalPosition[i], false);
            vPos.style       = UITweener.Style.Once;
            mTableBetCoin.BetKind_BetChip[i].SetActive(false);
            for (Int32 j = 0; j < 10; j++)
            {
                mTableBetCoin.BetKind_MoveBetChip[i + 29][j].transform.localPosition = new Vector3(0, 0, 0);
                vPos = TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[i + 29][j].gameObject, 0, Other_BetCoin_LocalPosition[i], false);
                vPos.style  = UITweener.Style.Once;
                mTableBetCoin.BetKind_MoveBetChip[i + 29][j].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 設置中獎重置
    /// </summary>
    private void SetWinMoneyReset()
    {
        // Clears every stored payout so that SetChipEffect applies only those received in the
        // current round.
        for(int i = 0; i < (mMaxPlayerNum + 1);i++)
        {
            mWinMoney[i].SeatIdx    = 0;          
            mWinMoney[i].NowMoney   = 0;
        }
    }
    /// <summary>
    /// 設置玩家投注的上限
    /// </summary>
    private void SetPlayerLevel(ushort vLevel)
    {
         // The level is capped at 50. Level 3 gives 600 for triples and totals and 3000 for
         // big/small and faces. Level 50 gives 10000 and 50000. Level 0 makes every limit 0, so
         // CheckBetRule rejects any chip.
         mPlayerLevel   = vLevel;
        if(mPlayerLevel >= mMaxPlayerLevel)
        {
            mPlayerLevel = mMaxPlayerLevel;
        }

        Area_Triple     = (200  * mPlayerLevel);
        Area_Total      = (200  * mPlayerLevel);
        Area_BigSmall   = (1000 * mPlayerLevel);
        Area_Point      = (1000 * mPlayerLevel);

        // Values under 1000 are shown as is. Larger values are divided by 1000 with a "K", so 3000
        // shows "3K" and 1500 shows "1.5K".
        if(Area_BigSmall < 1000)
        {
            mMaxBetAreaOne.text        = Area_BigSmall.ToString();
        }
        else
        {
            mMaxBetAreaOne.text        = (Area_BigSmall / 1000f)+"K";
        }
        if(Area_Triple < 1000)
        {
            mMaxBetAreaTwo.text        = Area_Triple.ToString();
        }
        else
        {
            mMaxBetAreaTwo.text        = (Area_Triple / 1000f)+"K";
        }
    }
    /// <summary>
    /// 設置自動續押停止
    /// </summary>
    private void SetContinueStop()
    {
        // Ends auto-repeat: the button is disabled, its sprite reset, the flag cleared and the
        // counter hidden.
        mBtn3.isEnabled             = false;
        mBtn3.normalSprite          = "Stop_01"+GameInfo.RoleMgr.LanguageString;
        mIsAutoBet                  = false;
        mAutoTime.SetActive(false);
    }
    /// <summary>
    /// 如還在遊戲中，回桌再返回，但已經不是自己的死局
    /// </summary>
    protected override bool CheckIsInGame()
    {
        return true;
    }
    /// <summary>
    /// 檢查遊戲動作
    /// </summary>
    protected override bool CheckCanAction()
    {
        return true;
    }
    /// <summary>
    /// 檢查遊戲是否已經開始
    /// </summary>
    bool CheckIsPlayGame()
    {
        // True once the first ReadyGame stage has been seen. Until then DoStageAction shows the
        // waiting screen and Rcv_TableInfo drops all table messages.
        return mIsStartGame;
    }
    /// <summary>
    /// 檢查該位置下注條件
    /// </summary>
    /// <returns></returns>
    bool CheckBetRule(byte vBetKind)
    {
        // The checks run in order: funds, big/small exclusion, per-area limit. Only when all pass
        // is the chip added to the pending batch.
        byte vGameSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
        // Funds cover confirmed bets plus the selected chip plus chips still pending. With 1000
        // held, 800 confirmed, a 100 chip and 200 pending: 1000 − 1100 < 0, so the chip is
        // rejected.
        if (PlayerMoney - (BetData.TotalMoney + Const_BetChip.Common_ChipKind[ GetBetChipKind_SendBet()] + mTempBetData.TotalMoney) < 0)
        {

 
            // With nothing confirmed yet, NoMoneyAsk is shown. Otherwise a short bubble with
            // message 60074 appears.
            if(BetData.TotalMoney == 0)
            {
                NoMoneyAsk();
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60074), "[FFFF00]", 1.0f);
            }

            return false;
        }

        //辨識和同類局不能相押
        if (vBetKind == 15)
        {
            // Kind 15 is refused if kind 16 (index 15) already holds confirmed or pending money.
            // The next branch refuses the reverse, so big and small cannot both be backed.
            if (mPlayerBetData[vGameSeatIdx].Money[vBetKind] > 0 || mTempBetData.BetCoinAry[vBetKind].TotalMoney > 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50605), "[FFFF00]", 1.0f);
                return false;
            }
        }
        else if (vBetKind == 16)
        {
            if (mPlayerBetData[vGameSeatIdx].Money[vBetKind - 2] > 0 || mTempBetData.BetCoinAry[vBetKind - 2].TotalMoney > 0)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50605), "[FFFF00]", 1.0f);
                return false;
            }
        }
        //辨識投注上下限範圍
        //總和
        if (vBetKind >= 1 && vBetKind <= 14)
        {
            // The limit counts confirmed, pending and the new BetChipKind amount. With Area_Total
            // 600 and 500 already on a total, a 100 chip gives exactly 600 and passes, but the
            // next chip is rejected.
            if ((mPlayerBetData[vGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney) > Area_Total)
            {
                 GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]", 1.0f);
                 return false;
            }
        }
        //大小
        else if (vBetKind >= 15 && vBetKind <= 16)
        {
            if ((mPlayerBetData[vGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney) > Area_BigSmall)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]", 1.0f);
                return false;
            }
        }
        //體寶
        else if (vBetKind >= 17 && vBetKind <= 23)
        {
            if ((mPlayerBetData[vGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney) > Area_Triple)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]", 1.0f);
                return false;
            }
        }
        //點數
        else if (vBetKind >= 24 && vBetKind <= 29)
        {
            if ((mPlayerBetData[vGameSeatIdx].Money[vBetKind - 1] + BetChipKind + mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney) > Area_Point)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50606), "[FFFF00]", 1.0f);
                return false;
            }
        }

        // The chip is reserved in the pending batch before the send check, so a false return below
        // still keeps it queued.
        mTempBetData.BetCoinAry[vBetKind - 1].TotalMoney += BetChipKind;
        mTempBetData.TotalMoney += BetChipKind;

        // While a send window is open (SendBetDelayTime above −10) this returns false, so
        // DoChipBet does not send. DoSendBetDelay flushes the queued chips when the window runs
        // out.
        if (SendBetDelayTime > -10)
            return false;

        return true;
    }
    /// <summary>
    /// 檢查是否為可連續下注
    /// </summary>
    bool CheckContinueBet()
    {
        // Repeating is allowed only during betting, only if a previous round had a positive total,
        // and only if the wallet covers all of that total.
        if (mStage != Const_SicBo.SBStage.SBActKind_BeginWager)
        {
            return false;
        }

        if (BeforeBetData.TotalMoney <= 0 )
        {
            return false;
        }

        if (BeforeBetData.TotalMoney > PlayerMoney)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 中獎檢查
    /// </summary>
    bool CheckAward(string vSpriteName)
    {
        // A frame counts as won only when its sprite is the lit name, Prize_Light_Box[0]. Any
        // other name counts as not won.
        if (vSpriteName == Const_SicBo.Prize_Light_Box[0])
            return true;
        else if (vSpriteName == Const_SicBo.Prize_Light_Box[1])
            return false;
        return false;

    }
    /// <summary>
    /// 檢查贏府
    /// </summary>
    private bool CheckWinMoney()
    {
        // The local player won if any lit frame has a confirmed local bet. Amounts and payouts are
        // not compared.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            if (CheckAward(mPrize_Frame[i].spriteName) && BetData.Money[i] > 0)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 檢查是否已下注
    /// </summary>
    private bool CheckPlayGame()
    {
        // True if any kind holds a confirmed local bet. Pending chips are not counted.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            if (BetData.Money[i] > 0 )
                return true;
        }
        return false;
    }
    /// <summary>
    /// 檢查可轉換區域
    /// </summary>
    protected override bool CheckCanChangeCoin()
    {
        return true;
    }
    /// <summary>
    /// 檢查自動投注狀態
    /// </summary>
    public void CheckAutoBet()
    {
        // When no automatic rounds remain, auto-repeat turns off. The button sprite and counter
        // are left as they are.
        if (mAutoBetTime == 0)
        {
            mIsAutoBet      = false;
        }
    }
    /// <summary>
    /// 檢查成就系統
    /// </summary>
    void SendAndCheckAchievement(byte vKind)
    {
       UInt16 vAchievementID = 0;
       // Kind 0 checks achievement 191 and kind 1 checks 201. Any other kind does nothing.
       switch (vKind)
       {
           //今日首勝
           case 0:
               vAchievementID = 191;
               GameInfo.AchievementMgr.CheckAchievementAllClearByID(vAchievementID);
            break;
           //連續十胜生成圖
           case 1:
               vAchievementID = 201;
               GameInfo.AchievementMgr.CheckAchievementAllClearByID(vAchievementID);
            break;
       }
    }
    /// <summary>
    /// 開獎骰聲音
    /// </summary>
    IEnumerator PlayPrizeSound(byte vStage)
    {
        // Stage 1 plays each die's face sound in order, DiceSoundTime apart, then waits once more.
        if(vStage == 1)//circle beg ->end
        {
            for(int i = 0 ; i < mMaxDiceNum ;i++)
            {
                mAud_Sicbo_MG[mDiceData.DiceInfo[i] - 1].Play();
                yield return new WaitForSeconds(DiceSoundTime);
            }
            yield return new WaitForSeconds(DiceSoundTime);
            yield break;
        }
        else if(vStage == 2)
        {
            // Stage 2 plays the triple sound for a triple. Otherwise it plays the total sound at
            // DicePoint − 4. Totals 3 and 18 only occur as triples, so that index stays in 0..13.
            for(int i = 1; i < 7 ;i ++)
            {
                if(mDiceData.DiceInfo[0] == i && mDiceData.DiceInfo[1] == i && mDiceData.DiceInfo[2] == i)
                {
                     mAud_Sicbo[i - 1].Play();
                     yield break;
                }
            }
            mAud_SicboBS[mDiceData.DicePoint - 4].Play();
        }
        
    }
#endregion

#region 保護

#region 改變動作

    /// <summary>
    /// 改變荷官發牌動作
    /// </summary>
    protected override void DoDealDisplay(){}

    /// <summary>
    /// 重置舞台文字
    /// </summary>
    void DoResetStageWord()
    {
        // Reactivates the title text of the ready, betting and reveal overlays, because
        // DoCloseStageWord and StageOpenDice hide them.
        GameObject vText1 = mStageObj.ReadyGame.transform.FindChild("Text").GetComponent<UISprite>().gameObject;
        GameObject vText2 = mStageObj.BeginWager.transform.FindChild("Text").GetComponent<UISprite>().gameObject;
        GameObject vText3 = mStageObj.OpenDice.transform.FindChild("Text").GetComponent<UISprite>().gameObject;
        vText1.SetActive(true);
        vText2.SetActive(true);
        vText3.SetActive(true);
    }
    /// <summary>
    /// 在第一個stage開始前，將之前的stage全部關閉
    /// </summary>
    IEnumerator DoCloseBeforeStage()
    {
        // Hides every stage overlay, the cup and all dice. It finishes in its first step, so the
        // caller sees everything hidden before its next statement.
        mOpen_Cup.SetActive(false);
        mStageObj.ReadyGame.SetActive(false);
        mStageObj.OpenDice.SetActive(false);
        mStageObj.Shake.SetActive(false);
        mStageObj.BeginWager.SetActive(false);
        mOpenDice.Obj_Point.SetActive(false);
        mOpenDice.Obj_Dice_2D.SetActive(false);
        mOpenDice.Obj_Dice_3D.SetActive(false);
        mOpenDice.Obj_DiceCup_Top.SetActive(false);
        yield break;
    }
    /// <summary>
    /// 動作決定開始押注倒數時間
    /// </summary>
    protected override void DoBetTimeReciprocal()
    {

        // Outside betting the stop sprite shows and the bar is empty. From stage 4 on, the digits
        // also reset to "0" and the tens digit is hidden with the units digit recentred.
        if(mStage != Const_SicBo.SBStage.SBActKind_BeginWager)
        {
            mPleaseBet_Sprite.gameObject.SetActive(false);
            mStopBet_Sprite.gameObject.SetActive(true);
            mTime_Color.fillAmount = 0;
            if((Int32)mStage >= 4)
            {
                if(mTenTime_Sprite.gameObject.activeSelf)
                {
                    mTenTime_Sprite.gameObject.SetActive(false);
                    mUnitTime_Sprite.transform.localPosition = new Vector3(0, 0, 0);
                }
                mTenTime_Sprite.spriteName = "number_0";
                mUnitTime_Sprite.spriteName  = "number_0";
            }
            return;
        }

        if (BetTime > 0)
        {
            // The digits come from truncated seconds, so 23.4 shows 2 and 3. Below 10 the tens
            // digit is hidden once and the units digit moves back to the centre.
            byte vTenTime       = (byte)(BetTime / 10);
            byte vUnitTime      = (byte)(BetTime % 10);
            if(vTenTime == 0)
            {
                if(mTenTime_Sprite.gameObject.activeSelf)
                {
                    mTenTime_Sprite.gameObject.SetActive(false);
                    mUnitTime_Sprite.transform.localPosition = new Vector3(0, 0, 0);
                 }
            }
            // CalcSecond collects elapsed time until it passes 1. DoTimeReciprocalEffect then uses
            // it up, which gives one tick per second in the last 4 seconds.
            if (CalcSecond <= 1)
            {
                CalcSecond  = CalcSecond + RealTick; 
            }
            StartCoroutine(DoTimeReciprocalEffect());
            mTenTime_Sprite.spriteName      = "number_" + vTenTime;
            mUnitTime_Sprite.spriteName      = "number_" + vUnitTime;
            BetTime                         = BetTime - RealTick;
            // The bar fill is BetTime × 0.033, close to BetTime / 30, so 30 s fills 0.99 of the
            // bar and 15 s about half.
            mTime_Color.fillAmount          = (float)(BetTime * 0.033);
            mPleaseBet_Sprite.gameObject.SetActive(true);
            mStopBet_Sprite.gameObject.SetActive(false);
        }
        else if ( BetTime <= 0 && BetTime != -10)
        {
            // The first call with no time left parks BetTime at −10. Stop betting is then shown
            // once, the countdown sound plays, the chip panel slides away and the overlay appears
            // after 0.5 s.
            BetTime                         = -10;
            mUnitTime_Sprite.spriteName     = "number_0";
            mTime_Color.fillAmount          =  0;
            mPleaseBet_Sprite.gameObject.SetActive(false);
            mStopBet_Sprite.gameObject.SetActive(true);
            mAud_CountDown.Play();
            SetBetUIActive(false);
            StartCoroutine(SetDelayEffect(mStageObj.Alpha, true, 0.5f));
        }
    }

#endregion

#region 舞台階段動作

    /// <summary>
    /// stage階段下盅
    /// </summary>
    protected override void DoStageAction()
    {
        // mStage is set from the server in Rcv_GameStage just before this runs. Stages other than
        // ReadyGame only act once the game has started.
        switch (mStage)
        {
            case Const_SicBo.SBStage.SBActKind_None:
                break;
            case Const_SicBo.SBStage.SBActKind_ReadyGame:
                // The first ReadyGame marks the game as started, which also unblocks
                // Rcv_TableInfo. DoNewGame then resets the table for the round.
                mIsStartGame    = true;
                DoNewGame();
                SetGameLimite();
                break;
            case Const_SicBo.SBStage.SBActKind_ShakeDice:
                if (CheckIsPlayGame())
                    DoShakeDice();
                else
                    DoWaitGame();
                break;
            case Const_SicBo.SBStage.SBActKind_BeginWager:
                if (CheckIsPlayGame())
                {
                    // Betting opens: the overlay and frames are hidden, both timer digits shown
                    // and the start sound played.
                    mStageObj.Alpha.SetActive(false);
                    SetFrameStatus(false);
                    mTenTime_Sprite.gameObject.SetActive(true);
                    mUnitTime_Sprite.transform.localPosition = new Vector3(18, 0, 0);
                    mAud_StartBet.Play();
                    // Repeat is offered only when CheckContinueBet allows it, and clear starts
                    // disabled because no bets exist yet. IsContinueBet is reset for the new
                    // round.
                    mBtn2.isEnabled                         = CheckContinueBet();
                    mBtn1.isEnabled                         = false;
                    IsContinueBet                           = false;
                    // Auto-repeat sends a continue bet each betting stage while possible. When
                    // mAutoBetTime is 1 this send is the last and auto-repeat stops; otherwise the
                    // count drops by one and the counter label updates.
                    if (mIsAutoBet)
                    {
                        if (CheckContinueBet())
                        {
                            if (mBtn2.isEnabled)
                            {
                                Send_ContinueBet();
                                if ((mAutoBetTime - 1) == 0)
                                {
                                    SetContinueStop();
                                }
                                else
                                {
                                    mAutoBetTime--;
                                    mAutoTimeLable.text = Const_Common.GetDataString(50607) + mAutoBetTime.ToString();
                                }
                            }
                            else
                            {
                                SetContinueStop();
                            }
                        }
                        else
                        {
                            SetContinueStop();
                        }
                    }
                    else
                    {
                        // Without auto-repeat the button returns to its idle sprite and is enabled
                        // only if there is a round to repeat.
                        mBtn3.normalSprite      = "Stop_01" + GameInfo.RoleMgr.LanguageString;
                        mIsAutoBet              = false;
                        if (CheckContinueBet())
                        {
                            mBtn3.isEnabled     = true;
                        }
                    }
                }
                else
                {
                    // Before the game has started, a betting stage only shows the waiting overlay.
                    mStageObj.ReadyGame.SetActive(true);
                }
                break;
            case Const_SicBo.SBStage.SBActKind_OpenDice:
                if (CheckIsPlayGame())
                {
                    // The frames are hidden before the reveal so last round's lights do not show
                    // under the cup.
                    SetFrameStatus(false);
                    DoOpenDice();
                }
                else
                    DoWaitGame();
                break;
            case Const_SicBo.SBStage.SBActKind_EndGame:
                // At the end of the round the bets are saved for repeating and the auto-repeat
                // budget is checked.
                if (CheckIsPlayGame())
                    DoEndGame();
                else
                    DoWaitGame();
                break;
        }

    }

    /// <summary>
    /// Handles the stage titles separately from DoStageAction. During betting the chip panel slides
    /// in and the title disappears after 1 s. During the reveal the title is shown.
    /// </summary>
    IEnumerator DoCloseStageWord(Const_SicBo.SBStage vStage)
    {

        switch(vStage)
        {
            case Const_SicBo.SBStage.SBActKind_None:
                break;
            case Const_SicBo.SBStage.SBActKind_ReadyGame:
                break;
            case Const_SicBo.SBStage.SBActKind_BeginWager:
                SetBetUIActive(true);
                GameObject vText = mStageObj.BeginWager.transform.FindChild("Text").GetComponent<UISprite>().gameObject;
                yield return new WaitForSeconds(1.0f);
                vText.SetActive(false);
            break;
            case Const_SicBo.SBStage.SBActKind_OpenDice:
                mStageObj.OpenDice.transform.FindChild("Text").GetComponent<UISprite>().gameObject.SetActive(true);
            break;
            case Const_SicBo.SBStage.SBActKind_ShakeDice:
                break;
            case Const_SicBo.SBStage.SBActKind_EndGame:
                break;
        }
        
    }

#endregion

#region 訊息開頭

    /// <summary>
    /// 訊息_進入遊戲
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        // The message holds a count, then for each player: 16-character name, int ID, 64-character
        // social ID, head byte, seat byte and int balance.
        ByteArrayBuffer vReadStream     = (ByteArrayBuffer)vValue;
        byte vCount                     = vReadStream.ReadByte();
        for (Int32 i = 0; i < vCount; i++)
        {
            string vNickName            = vReadStream.ReadString(16);
            Int32  vPlayerID            = vReadStream.ReadInt();
            string vFBID                = vReadStream.ReadString(64);
            byte   vHeadID              = vReadStream.ReadByte();
            byte   vSeatIdx             = vReadStream.ReadByte();
            int    vMoney               = vReadStream.ReadInt();
            mPlayerData[vSeatIdx].NickName                          = (WideChar16)vNickName;
            mPlayerData[vSeatIdx].PlayerID                          = vPlayerID;
            mPlayerData[vSeatIdx].FBID                              = (WideChar64)vFBID;
            mPlayerData[vSeatIdx].HeadID                            = vHeadID;
            mPlayerData[vSeatIdx].SeatIdx                           = vSeatIdx;
            mPlayerData[vSeatIdx].Money                             = vMoney;
            //子遊戲階段的玩家位置:子遊戲階段座位號計算公式   
            SetGameSeatIdx(vSeatIdx);

            // The seat mapping depends on MineSeatIdx, so that must be known before this message
            // is handled.
            mPlayer_NowMoney_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = vMoney.ToString();
            // Other players get their info panel shown, their vacancy marker hidden, their name
            // set and their head picture loaded with a click handler carrying the player ID.
            if (vSeatIdx != MineSeatIdx)
            {
                mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(true);
                vVacancy[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(false);
                mPlayer_Name_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = vNickName;
                OUISymbol mTempHeadImg = UIBase.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + mPlayerData[vSeatIdx].GameSeatIdx + "/Icon").gameObject.GetComponent<OUISymbol>();
                mTempHeadImg.Reset();
                mTempHeadImg.UI = UIBase;
                mTempHeadImg.LoadHeadPic(vPlayerID, false);
                mTempHeadImg.OnUIClick(Button_PlayerIcon, vPlayerID);
            }
        }//end vCount
        // Runs after all seats are mapped, because ClearBetData skips seats whose GameSeatIdx is
        // still 0.
        DoHideTableInfo();
        // The wallet is taken from the local seat's record in this message, and its bet label
        // starts at 0.
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayer_NowMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = PlayerMoney.ToString();
        mPlayer_BetMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = 0.ToString();
        // Entry is marked finished and the waiting overlay shows until the next stage message.
        IsIntoFinish = true;
        Debug.Log("換場景");
        DoWaitGame();
    }
    /// <summary>
    /// 即時對換
    /// </summary>
    public override void DoChangeCoin(object vValue = null)
    {
        // CheckCanChangeCoin returns true in this class, so the exchange request is sent.
        if (CheckCanChangeCoin() == false)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60076)));
            return;
        }
        Send_ChangeCoin();
    }
    /// <summary>
    /// 動作 等候遊戲
    /// </summary>
    void DoWaitGame()
    {
        // The ready overlay plus the dimming overlay make up the waiting screen for stages this
        // client does not act on.
        mStageObj.ReadyGame.SetActive(true);
        mStageObj.Alpha.SetActive(true);
    }
    /// <summary>
    /// 反應遊戲已改變，重置資料
    /// </summary>
    protected override void DoNewGame()
    {
        // The wallet is refreshed from the local seat record, then chips, frames and per-seat bets
        // are cleared for the new round.
        PlayerMoney             = mPlayerData[MineSeatIdx].Money;

        DoHideTableInfo();

        // The first round after joining also hides the ready overlay, resets the second counter
        // and requests the table's result history.
        if (IsJustInto)
        {
            IsJustInto = false;
            mStageObj.ReadyGame.SetActive(false);
            CalcSecond         = 0;
            Send_AcquireHistoryData();
        }
        // Betting gets 30 seconds. Resetting mOpenDiceStage to 0 makes CheckStage fail, which
        // stops any reveal chain still running.
        BetTime                  = 30;
        mOpenDiceStage           = 0;
    }
    /// <summary>
    /// 設置遊戲限制
    /// </summary>
    private void SetGameLimite()
    {
    }
    /// <summary>
    /// 動作開獎
    /// </summary>
    private void DoOpenDice()
    {
        // mDiceData must already hold this round's dice from DoSetDiceData (table message 4)
        // before this stage arrives.
        mAud_ShowOpenDice.Play();
        SetDiceData_Word();
        mOpenDiceStage = 1;
        // Each reveal gets a new index. An older DoOpenDiceStage compares its own index with this
        // one and stops at its next step.
        mNowOpenDiceIdx++;
        // IsPlayedGame is set the first time a reveal finds a confirmed local bet, and never
        // cleared here.
        if (IsPlayedGame == false && CheckPlayGame())
        {
            IsPlayedGame = true;
        }
        StartCoroutine(DoOpenDiceStage(mNowOpenDiceIdx));


    }
    /// <summary>
    /// 動作搖動骰子
    /// </summary>
    private void DoShakeDice()
    {
        StartCoroutine(ShakeDice());
    }
    /// <summary>
    /// 協程搖動骰子過程
    /// </summary>
    IEnumerator ShakeDice()
    {
        // Timeline: wait 0.2 s, rock the cup ±25° for 3 s with the shake sound, settle it to 0° in
        // one swing, then after 1 s replace it with the small cup on the table. That is about 4.2
        // s in all.
        mStageObj.BeginWager.SetActive(true);
        mOpen_Cup.SetActive(true);
        mStageObj.Shake.SetActive(true);
        mStageObj.Alpha.SetActive(true);

        TweenRotation mShakeDice                 = mOpen_Cup.GetComponent<TweenRotation>();
        yield return new WaitForSeconds(0.2f);
        mAud_ShakeDice.Play();
        mShakeDice.from     = new Vector3(0, 0, 25);
        mShakeDice.to       = new Vector3(0, 0, -25);                   
        mShakeDice.duration = mShakeSpeed;
        mShakeDice.style    = UITweener.Style.PingPong;
        mShakeDice.Play();
        yield return new WaitForSeconds(3f);
        mAud_ShakeDice.Stop();
        mShakeDice.from     = Vector3.zero;
        mShakeDice.to       = Vector3.zero;                   
        mShakeDice.duration = mShakeSpeed;
        mShakeDice.style    = UITweener.Style.Once;
        mShakeDice.Play();
        yield return new WaitForSeconds(1);
        mDice_Cup.SetActive(true);
        mOpen_Cup.SetActive(false);
    }
    /// <summary>
    /// 動作遊戲結束
    /// </summary>
    private void DoEndGame()
    {
        // The snapshot must be taken here, before the next ReadyGame's DoNewGame clears BetData.
        DoSetBeforeBetData();
        CheckAutoBet();
    }
    /// <summary>
    /// 協程移動歷史紙本
    /// </summary>
    IEnumerator DoMoveHistoryItem()
    {
        // Row 15 is hidden because the flying dice land there. The other rows are written from the
        // second-newest result downward.
        mHistory_OpenDice[15].Item.SetActive(false);

        if (History_List.Count <= 1)
            yield break;
        
        // With 3 results: row 14 ← list[1], row 13 ← list[0]. The loop stops when no older entry
        // remains.
        Int32 vTemp     = 1;
        for (Int32 i = mMaxHistoryNum - 2; i >= 0; i--)
        {
            if (History_List.Count - vTemp < 1)
            {
                    yield break;
            }
            mHistory_OpenDice[i].Dice_2D[0].spriteName = History_List[History_List.Count - 1 - vTemp].HistoryLabel[0].text;
            mHistory_OpenDice[i].Dice_2D[1].spriteName = History_List[History_List.Count - 1 - vTemp].HistoryLabel[1].text;
            mHistory_OpenDice[i].Dice_2D[2].spriteName = History_List[History_List.Count - 1 - vTemp].HistoryLabel[2].text;
            mHistory_OpenDice[i].point.text = History_List[History_List.Count - 1 - vTemp].HistoryLabel[3].text;
            mHistory_OpenDice[i].BigSmall.text = History_List[History_List.Count - 1 - vTemp].HistoryLabel[4].text;
            mHistory_OpenDice[i].Item.SetActive(true);
            vTemp++;
        }
        yield break;
    }
    /// <summary>
    /// 設置開牌階段尺寸回復
    /// </summary>
    private void DoResetDice_2D()
    {
        // A zero-duration scale puts the 2D dice back to their normal size at once before they are
        // hidden.
        Scale(mOpenDice.Obj_Dice_2D, 0, Const_SicBo.Dice_2D_ScaleDeOne);
        mOpenDice.Obj_Dice_2D.gameObject.SetActive(false);
    }
    /// <summary>
    /// 檢查是否有到開牌階段
    /// </summary>
    bool CheckStage()
    {
        // 0 means a new round has reset the reveal. The win/lose tags are hidden and the calling
        // chain stops.
        if (mOpenDiceStage == 0)
        {
            mPlayerBad.SetActive(false);
            mPlayerLucky.SetActive(false);
            return false;
        }
        return true;
    }
    /// <summary>
    /// 協程開牌過程
    /// 1.骰盅轉動
    /// 2.顯示骰子
    /// 3.判斷勝負
    /// </summary>
    IEnumerator DoOpenDiceStage(int vNowIdx)
    {
        // Each stage coroutine moves mOpenDiceStage to the next value: StageOpenDice to 3,
        // StageShowPrize to 4, StageShowEffect to 5, StageShowChipEffect to 6. The checks below
        // therefore run the stages in order, and each one is awaited before the next test.
        if (mOpenDiceStage == 1 && mNowOpenDiceIdx == vNowIdx)
        {
            if (CheckStage())
            {
                mOpenDiceStage = 2;
            }
            else
                yield break;
        }

        // Both checks must pass at every step: the stage value must match and no newer reveal may
        // have started.
        if (mOpenDiceStage == 2 && mNowOpenDiceIdx == vNowIdx)
        {
            if (CheckStage())
            {
                yield return StartCoroutine(StageOpenDice());
            }
            else
                yield break;
        }
        if (mOpenDiceStage == 3 && mNowOpenDiceIdx == vNowIdx)
        {
            if (CheckStage())
            {
                yield return StartCoroutine(StageShowPrize());
            }
            else
                yield break;
        }
        if (mOpenDiceStage == 4 && mNowOpenDiceIdx == vNowIdx)
        {
            if (CheckStage())
            {
                yield return StartCoroutine(StageShowEffect());
            }
            else
                yield break;
        }
        if (mOpenDiceStage == 5 && mNowOpenDiceIdx == vNowIdx)
        {
            if (CheckStage())
            {
                yield return StartCoroutine(StageShowChipEffect());
            }
        }
        // When the chain ends or stops, the lucky and unlucky tags are hidden.
        mPlayerBad.SetActive(false);
        mPlayerLucky.SetActive(false);
        yield break;

    }
    /// <summary>
    /// 開牌階段
    /// </summary>
    IEnumerator StageOpenDice()
    {//開骰盅
        // Timeline: the small cup shows for 0.5 s, then the 3D dice appear under the lifting lid.
        // The face sounds start 1 s later, and the lid fades after WaitEffectTime − 2 s.
        mOpenDiceStage          = 3;
        mDice_Cup.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        mDice_Cup.SetActive(false);
        mStageObj.OpenDice.SetActive(true);
        mStageObj.Alpha.SetActive(true);
        for (Int32 i = 0; i < mMaxDiceNum; i++)
        {
            // 3D sprites are named "3d_dice_" + face, e.g. "3d_dice_4".
            mOpenDice.Dice_3D[i].spriteName = "3d_dice_" + mDiceData.DiceInfo[i];
        }
        mOpenDice.Obj_Dice_3D.SetActive(true);
        mOpenDice.Obj_DiceCup_Top.SetActive(true);
        TweenTransform vOpenDiceCup             = mOpenDice.Obj_DiceCup_Top.GetComponent<TweenTransform>();
        vOpenDiceCup.ResetToBeginning();
        vOpenDiceCup.duration                   = OpenDiceTime;
        vOpenDiceCup.Play();
        mAud_Open3DDice.Play(); 
        yield return new WaitForSeconds(1.0f);
        StartCoroutine(PlayPrizeSound(1));
        // With the default 2.6 this waits 0.6 s before the lid fades.
        yield return new WaitForSeconds(WaitEffectTime - 2.0f);
    //開骰盅

        TweenAlpha vDice_CupAlpha               = mOpenDice.Obj_DiceCup_Top.GetComponent<TweenAlpha>();
        vDice_CupAlpha.ResetToBeginning();
        vDice_CupAlpha.duration                 = DiceHideTime;
        vDice_CupAlpha.Play();
        yield return new WaitForSeconds(0.5f);
        // The total and big/small word appear half a second into the lid fade.
        mOpenDice.Obj_Point.SetActive(true);


        mStageObj.OpenDice.transform.FindChild("Text").GetComponent<UISprite>().gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        // The 2D dice start at the default location and may have flown to the history list in an
        // earlier round.
        mOpenDice.Obj_Dice_2D.transform.localPosition = Const_SicBo.Dice_2D_DefaultLocation;
        mOpenDice.Obj_Dice_2D.SetActive(true);
        for (Int32 i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_2D[i].spriteName = "2d_dice_" + mDiceData.DiceInfo[i];
            mOpenDice.Dice_2D[i].transform.gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(0.3f); 
        // The total or triple sound follows 0.3 s after the 2D dice appear.
        StartCoroutine(PlayPrizeSound(2));
        yield return new WaitForSeconds(1.0f);

        yield return new WaitForSeconds(2.0f);
        // The history animation runs on its own while this coroutine waits another second before
        // hiding the 3D dice and overlays.
        StartCoroutine(SetHistoryEffect());
        yield return new WaitForSeconds(1.0f);

        // Both lid tweens are rewound so the next round starts from the closed cup.
        vOpenDiceCup.ResetToBeginning();
        vDice_CupAlpha.ResetToBeginning();
        mOpenDice.Obj_Dice_3D.SetActive(false);
        mOpenDice.Obj_Point.SetActive(false);
        mStageObj.Alpha.SetActive(false);
    }
    /// <summary>
    /// 獎金階段
    /// </summary>
    IEnumerator StageShowPrize()
    {
        // Lights the winning frames, then holds them for 3 s before the result stage.
        mOpenDiceStage          = 4;
        SetPrizeFrame();
        yield return new WaitForSeconds(3);
    }
    /// <summary>
    /// 結果階段
    /// </summary>
    IEnumerator StageShowEffect()
    {
        mOpenDiceStage          = 5;

        // Only a local player with a confirmed bet gets the win or lose sound and tag. A tag stays
        // from 0.1 s to 3.8 s, matching StageShowChipEffect's first wait.
        if (BetData.TotalMoney > 0 ) 
        {
            if (CheckWinMoney())
            {
                mAud_WinMoney.Play();
                StartCoroutine(SetDelayEffect(mPlayerLucky, true, 0.1f));
                StartCoroutine(SetDelayEffect(mPlayerLucky, false, 3.8f));
            }
            else
            {
                mAud_LoseMoney.Play();
                StartCoroutine(SetDelayEffect(mPlayerBad, true, 0.1f));
                StartCoroutine(SetDelayEffect(mPlayerBad, false, 3.8f));
            }
        }
        // Blinking stops here, and the lit frames remain at 0.7 alpha.
        SetFrameStop();
        yield break;
    }
    /// <summary>
    /// 獎金階段
    /// </summary>
    IEnumerator StageShowChipEffect()
    {
        // Waits out the tags. Then losing chips fly to the table, winning chips fly to the seats,
        // and balances update. After the chips return, their positions and the frames are reset.
        yield return new WaitForSeconds(3.8f);
        mOpenDiceStage          = 6;
        TableCoin_Recycle();
        yield return new WaitForSeconds(mLoseChipBackTime);
        SetChipEffect();
        DoSetTableBetDataOff();
        yield return new WaitForSeconds(mChipBackTime);
        SetChipEffectReset();
        SetPrizeFrameStop();
        yield return new WaitForSeconds(2);
    }
    /// <summary>
    /// 撥放倒數計時器12.3秒聲
    /// </summary>
    IEnumerator DoTimeReciprocalEffect()
    {
        // Runs only when a second has built up in the last 4 seconds. It plays the tick, resets
        // the counter and pops the units digit to 3× and back over 0.4 s.
        if (BetTime <= 4 && CalcSecond >= 1)
        {
            mAud_TimeReciprocal.Play();
            CalcSecond      = 0;
            Scale(mUnitTime_Sprite.gameObject, 0.2f, new Vector3(3, 3, 3));
            yield return new WaitForSeconds(0.2f);
            Scale(mUnitTime_Sprite.gameObject, 0.2f, Vector3.one);
            yield return new WaitForSeconds(0.2f);
        }
    }
    /// <summary>
    /// 補間移動
    /// </summary>
    void MoveTo(GameObject vObj, float vDuration, Vector3 vPosition)
    {
        // Tweens in local space, since the last argument is false.
        TweenPosition.Begin(vObj, vDuration, vPosition, false);
    }
    /// <summary>
    /// 補間放大縮小
    /// </summary>
    void Scale(GameObject vObj, float vDuration, Vector3 vScale)
    {
        // A duration of 0 applies the scale at once.
        TweenScale.Begin(vObj, vDuration, vScale);
    }
    /// <summary>
    /// 訊息_清除下注
    /// </summary>
    void DoClearBetAction(ByteArrayBuffer vMsg)
    {
        // Clears another player's bets and redraws the combined stacks. The local player's own
        // clear is handled by Rcv_ClearBetData.
        byte vSeatIdx = vMsg.ReadByte();
        if (vSeatIdx == MineSeatIdx)
            return;
        ClearBetData(vSeatIdx);
        DoClearBetCoin(vSeatIdx); 
    }
    /// <summary>
    /// 訊息_續押
    /// </summary>
    void DoOthertContinueBet(ByteArrayBuffer vMsg)
    {
        // Another player's repeat: their old bets are removed from the combined totals first, then
        // the remaining 29 records in vMsg are applied.
        byte vSeatIdx = vMsg.ReadByte();
        if (vSeatIdx == MineSeatIdx)
            return;
        ClearBetData(vSeatIdx);
        DoClearBetCoin(vSeatIdx);
        SetContinueBetData(vMsg, vSeatIdx);
    }

    void DoClearBetCoin(byte vSeatIdx, int vIndex = 0)
    {   
        // For other players every OtherBet stack is redrawn from mBetKind_TotalMoney. ClearBetData
        // must already have subtracted the leaving amounts.
        if (vSeatIdx != MineSeatIdx)
        {
            for (int i = 0; i < mMaxBetKind; i++)
            {
                StartCoroutine(SetChipObj_ChipClick(mTableBetCoin.BetKind_MoveBetChip[i + 29], mBetKind_TotalMoney[i], new Vector3(0, 150, 0), Vector3.zero, true, true,false,0));   
            }
        }
        else
        {
            // For the local player all own chip sprites are hidden.
            for (int i = 0; i < mMaxBetKind; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    mTableBetCoin.BetKind_MoveBetChip[i][j].gameObject.SetActive(false);
                }
            }
            // vIndex 1 comes from DoClearBetData during a repeat and only disables the repeat
            // button. Any other value fully resets the buttons and turns auto-repeat off.
            if (vIndex == 1)
            {

                if (IsAutoContinueBet == true)
                {
                    mBtn2.isEnabled                         = false;
                }
                else
                {
                    mBtn2.isEnabled                         = false;
                }
            }
            else
            {
                mBtn1.isEnabled                         = false;
                mBtn2.isEnabled                         = CheckContinueBet();
                mBtn3.normalSprite                      = "Stop_01"+GameInfo.RoleMgr.LanguageString;
                mAutoTime.SetActive(false);
                IsAutoBet                               = false;
                IsContinueBet                           = false;
            }
        }
    }
    /// <summary>
    /// 清除玩家下注資料
    /// </summary>
    protected override void DoClearBetData(object vValue = null)
    {
         // Clears the local bets and hides the own chips without turning auto-repeat off.
         // SetContinueBetData relies on this.
         ClearBetData(MineSeatIdx);
         DoClearBetCoin(MineSeatIdx, 1);
    }
    /// <summary>
    /// 清除玩家下注資料
    /// </summary>
    void ClearBetData(byte vSeatIdx)
    {
        // Seats with no display position are ignored.
        byte vGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        if (vGameSeatIdx == 0)
            return;

        // For the local player the confirmed bets are zeroed and the wallet label shows
        // PlayerMoney again.
        if (vSeatIdx == MineSeatIdx)
        {
            for (int i = 0; i < mMaxBetKind; i++)
            {
                BetData.Money[i] = 0;
            }
            BetData.TotalMoney              = 0;
            mPlayer_NowMoney_Label[vGameSeatIdx].text = PlayerMoney.ToString();
        }
        else
        {
            mPlayer_NowMoney_Label[vGameSeatIdx].text = mPlayerData[vSeatIdx].Money.ToString();
            // For another player their amounts are taken out of the combined totals before
            // zeroing. A player with 300 on a kind where the total was 800 leaves 500.
            for (int i = 0; i < mMaxBetKind; i++)
            {
                SetTotalMoney((byte)i, (-1 * mPlayerBetData[vGameSeatIdx].Money[i]));
            }
        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mPlayerBetData[vGameSeatIdx].Money[i] = 0;
        }
        mPlayerBetData[vGameSeatIdx].TotalMoney = 0;
        mPlayer_BetMoney_Label[vGameSeatIdx].text = 0.ToString();
        // The seat's payout is cleared too, so SetChipEffect will not treat the seat as a winner.
        mPlayerBetData[vGameSeatIdx].WinMoney = 0;

    }
    /// <summary>
    /// 設置上次投注資料
    /// </summary>
    protected override void DoSetBeforeBetData()
    {
        // A round without bets keeps the older snapshot, so repeat still replays the last round
        // the player actually bet on.
        if (BetData.TotalMoney == 0 )
        {
            return;
        }
        for(  Int32 i = 0; i < mMaxBetKind;i ++)
        {
            BeforeBetData.Money[i]  = BetData.Money[i];
        }
        BeforeBetData.TotalMoney    =   BetData.TotalMoney;
        Debug.Log("BeforeBetData Money :"+ BeforeBetData.TotalMoney);
    }
    /// <summary>
    /// 顯示桌面資訊
    /// </summary>
    private void DoHideTableInfo()
    {
        // All seats 1..7 are cleared. Seat 0 has no UI.
        for (byte i = 0; i < mMaxPlayerNum+1; i++)
        {
            if (i > 0)
                ClearBetData(i);
        }

        for (Int32 i = 0; i < mMaxPlayerNum+1; i++)
        {
            if (i > 0 )
            {
               // Display seat 4 keeps its payout label at a fixed offset. The other seats' labels
               // are recentred.
               if(i == 4)
               {
                    mPlayer_PrizeMoney_Label[i].transform.localPosition = Const_SicBo.PrizeMoney_Label_Location;  
               }
               else
               {
                    mPlayer_PrizeMoney_Label[i].transform.localPosition = Vector3.zero;
               }
            }
        }

        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            // Own holders are re-shown at their saved positions, other holders restored, and any
            // chips still pending are dropped.
            mTableBetCoin.BetKind_BetChip[i].SetActive(true);
            mTableBetCoin.BetKind_BetChip[i].transform.localPosition = Own_BetCoin_LocalPosition[i];
            mTableBetCoin.BetKind_BetChip[i + mMaxBetKind].transform.localPosition = Other_BetCoin_LocalPosition[i];
            mTempBetData.BetCoinAry[i].TotalMoney = 0;
        }
        mTempBetData.TotalMoney               = 0;

        // All 58 × 10 chip sprites jump to (0, 150, 0), the start point the chip-drop animations
        // use, and are hidden.
        for (Int32 i = 0; i < mMaxBetKind + mMaxBetKind; i++)
        {
            for (Int32 j = 0; j < 10; j++)
            {
                TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[i][j].gameObject , 0f, new Vector3(0, 150, 0));
                mTableBetCoin.BetKind_MoveBetChip[i][j].gameObject.SetActive(false);
            }
        }
        DoSetTableBetDataOff();

        // Frames go dark, which also zeroes the combined other-player totals, and stored payouts
        // are cleared.
        SetPrizeFrameStop();
        SetWinMoneyReset();
        for (Int32 i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_2D[i].transform.gameObject.SetActive(false);
        }
        
        // The lid and cups return to their start poses, and the clear and repeat buttons are
        // disabled until bets or a betting stage enable them.
        mOpenDice.Obj_DiceCup_Top.transform.localRotation    = new Quaternion(0, 0, 0, 0);
        mOpenDice.Obj_DiceCup_Top.transform.localPosition    = new Vector3(0, 90, 0);
        mDice_Cup.transform.localPosition                    = new Vector3(240, 245, 0);
        mDice_Cup.transform.localScale                       = new Vector3(0.3f, 0.3f, 0.3f);
        mDice_Cup.SetActive(false);
        mOpen_Cup.transform.localPosition                    = new Vector3(-20, -108, 0);
        mOpen_Cup.transform.localScale                       = new Vector3(1f, 1f, 1f);
        mBtn2.isEnabled                                      = false;
        mBtn1.isEnabled                                      = false;

        StartCoroutine(DoCloseBeforeStage());

    }
#endregion

#region Button事件

    /// <summary>
    /// 訊息_按下投注區域Button事件-3255
    /// </summary>
    protected override void Button_Chip_Click(object vObject)
    {
        // Clicks on bet areas are ignored outside the betting stage.
        if ( mStage == Const_SicBo.SBStage.SBActKind_BeginWager)
        {
            DoChipBet(vObject);
        }
    }

    /// <summary>
    /// 訊息_按下自動下注Button事件
    /// </summary>
    private void Button_AutoBet(object vObject)
    {
        // Auto-repeat can only be toggled while a repeat is possible.
        if (!CheckContinueBet())
            return;
        mIsAutoBet = !mIsAutoBet;
        // Switching on restores the 20-round budget. If no repeat has been applied this round, one
        // is sent at once and counts as the first automatic round.
        if (mIsAutoBet)
        {
            mBtn3.normalSprite              = "Stop_02";
            mAutoTime.SetActive(true);
            mAutoBetTime                    = mMaxAutoTime;
            mAutoTimeLable.text             = Const_Common.GetDataString(50607) + mAutoBetTime.ToString();
            if(!IsContinueBet)
            {
                IsAutoContinueBet           = true;
                Send_ContinueBet();
            }
            else
            {
                IsAutoContinueBet           = false;
            }
        }
        else
        {
            mBtn3.normalSprite              = "Stop_01"+GameInfo.RoleMgr.LanguageString;
            mAutoTime.SetActive(false);
        }    
    }
    /// <summary>
    /// 歷史結果button
    /// </summary>
    void Button_History(object vObject)
    {
        // Shows the history tab. The selected tab gets sprite "record_1" and height 32, the other
        // "record_2" and height 30.
        mAud_ChangePage.Play();
        mBet_odds_Container.SetActive(false);
        mHistory_Container.SetActive(true);
        mBet_odds_Sprite.spriteName   = "record_2";
        mBet_odds_Sprite.GetComponent<UIWidget>().height = 30;
        mHistory_Sprite.spriteName    = "record_1";
        mHistory_Sprite.GetComponent<UIWidget>().height = 32;
    }
    /// <summary>
    /// 賠率button
    /// </summary>
    void Button_Betting_odds(object vObject)
    {
        // Ignored during the reveal, so the odds tab cannot hide the history while results arrive.
        if (mStage == Const_SicBo.SBStage.SBActKind_OpenDice)
            return;
        mAud_ChangePage.Play();
        mBet_odds_Container.SetActive(true);
        mHistory_Container.SetActive(false);
        mBet_odds_Sprite.spriteName   = "record_1";
        mBet_odds_Sprite.GetComponent<UIWidget>().height = 32;
        mHistory_Sprite.spriteName = "record_2";
        mHistory_Sprite.GetComponent<UIWidget>().height = 30;
    }
    /// <summary>
    /// 放大buton
    /// </summary>
    void Button_Zoom(object vObject)
    {
        // Toggles between the tall history view (frame height 328, top anchor 430) and the short
        // one (height 110, anchor −5). It is blocked during the reveal.
        if (mStage == Const_SicBo.SBStage.SBActKind_OpenDice)
            return;
        mIsZoom = !mIsZoom;
        UISprite vFrame = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Frame").GetComponent<UISprite>();
        UISprite vBackGround = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Background").GetComponent<UISprite>();
        UIPanel  vClipPanel = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History").GetComponent<UIPanel>();
        UIWidget vWidget    = UIBase.FindChild("Panel_SicBo/InfoContainer/Table/History/Container").GetComponent<UIWidget>();
        if (mIsZoom)
        {
            vFrame.height               = 328;
            vFrame.width                = 207;
            vFrame.transform.localPosition  = new Vector3(0, 3, 0);
            vClipPanel.transform.localPosition  = new Vector3(373, -160, 0);
            vWidget.topAnchor.absolute          = 430;

        }
        else
        {
            vFrame.height               = 110;
            vFrame.width                = 207;
            vFrame.transform.localPosition  = new Vector3(0, 110, 0);
            vClipPanel.transform.localPosition  = new Vector3(373, -375, 0);
            vWidget.topAnchor.absolute          = -5;
        }
    }
#endregion

#region 累加

    /// <summary>
    /// 訊息_下注
    /// </summary>
    protected override void DoChipBet(object iObject = null)
    {
        // The click argument is the 1-based bet kind. The chip is sent only if CheckBetRule passes
        // and no send window is open.
        mSelfBetKind = (byte)iObject;
        if (!CheckBetRule(mSelfBetKind))
        {
            return;
        }

        Send_Bet();
    }
    /// <summary>
    /// 設置投注值
    /// </summary>
    void DoSetBetData( byte vBetKind, Int32 vMoney)
    {
        // vBetKind is 1-based. Both the kind and the total grow, and the badge shows the kind's
        // running amount, not just the new chip.
        if (vBetKind > mMaxBetKind)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60070), "[FFFF00]", 1.0f);
            return;
        }
        BetData.Money[vBetKind - 1]     += vMoney;
        BetData.TotalMoney              += vMoney;
        DeSetTableBetData((byte)(vBetKind - 1), BetData.Money[vBetKind - 1]);
    }
    /// <summary>
    /// 設置桌面投注值
    /// </summary>
    void DeSetTableBetData(byte vBetKind, Int32 vMoney)
    {
        
        // vBetKind is 0-based. 999 shows "999", and 2500 shows "2.5K".
        mTableBetCoin.BetNumObj[vBetKind].SetActive(true);
        if(vMoney < 1000)
        {
            mTableBetCoin.BetKindNum[vBetKind].text     = vMoney.ToString();
        }
        else
        {
            mTableBetCoin.BetKindNum[vBetKind].text     = (vMoney / 1000f)+"K";
        }
    }
    /// <summary>
    /// 關閉桌面投注值
    /// </summary>
    void DoSetTableBetDataOff()
    {
        // Hides every bet badge. The amounts in BetData stay as they are.
        for (int i = 0; i < mMaxBetKind; i++)
        {
            mTableBetCoin.BetNumObj[i].SetActive(false);
        }
    }
    /// <summary>
    /// 訊息_芯片更新
    /// </summary>
    protected override void DoChipUpdate()
    {
        // Forces NGUI to refresh all 580 chip sprites (58 holders × 10).
        for (Int32 i = 0; i < mMaxBetKind * 2; i++)
        {
            for (Int32 j = 0; j < 10; j++)
            {
                mTableBetCoin.BetKind_MoveBetChip[i][j].MarkAsChanged();
            }
        }
        // For kinds 17–23, if display seat 4's stake is above the triple limit, the own stack is
        // cut to its first chip.
        for(Int32 i = 17; i <= 23;i++)
        {
            if(mPlayerBetData[4].Money[i - 1] > Area_Triple)
            {
                SetChipOffSet(mTableBetCoin.BetKind_MoveBetChip[i - 1]);
            }
        }
    }
    /// <summary>
    /// 繼續押值
    /// </summary>
    protected override void DoContinueBet(object iObject = null)
    {
    }
    /// <summary>
    /// 訊息_設置訊息
    /// </summary>
    public override void DoSetCoinData(object vValue = null)
    {
        // The message holds a seat byte and an int balance. Only the seat record and its label
        // change, not PlayerMoney.
        ByteArrayBuffer vReadStream                 = (ByteArrayBuffer)vValue;
        byte vSeatIdx                               = vReadStream.ReadByte();
        byte vGameSeatIdx                           = mPlayerData[vSeatIdx].GameSeatIdx;
        Int32 vMoney                                = vReadStream.ReadInt();
        mPlayerData[vSeatIdx].Money                 = vMoney;
        mPlayer_NowMoney_Label[vGameSeatIdx].text   = vMoney.ToString();
    }

#endregion

#region 圖形  // 每位玩家單獨放在節點上
    /// <summary>
    /// 設置檯面籌碼下注資料回收
    /// </summary>
    private void TableCoin_Recycle()
    {
        // Only kinds where the local player bet and the frame is not lit are collected. Their own
        // holder and all ten shared chips fly to the table point in world space.
        for (int j = 0; j < mMaxBetKind; j++)
        {
            if (BetData.Money[j] > 0 && !CheckAward(mPrize_Frame[j].spriteName))
            {
                TweenPosition vTween        = TweenPosition.Begin(mTableBetCoin.BetKind_BetChip[j], mLoseChipBackTime, mRecycle_Table.transform.position, true);
                vTween.style                = UITweener.Style.Once;

                for (Int32 i = 0; i < 10; i++)
                {
                    // Unity's object bool check skips destroyed chip objects.
                    if (mTableBetCoin.BetKind_MoveBetChip[j + mMaxBetKind][i].gameObject)
                    {
                        TweenPosition vTweenPosition1       = TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[j + 29][i].gameObject, mLoseChipBackTime, mRecycle_Table.transform.position, true);
                        vTweenPosition1.style               = UITweener.Style.Once;
                    }
                }
            }

        }

    }
    /// <summary>
    /// 設置臨時投注資料回收
    /// </summary>
    private void BetCoin_Recycle(object vObject)
    {
        // The argument is a boxed server seat byte, as SetChipEffect passes it.
        byte vSeatIdx = (byte)vObject;
        byte vGameSeatIdx = mPlayerData[vSeatIdx].GameSeatIdx;
        if (vGameSeatIdx == 0)
            return;
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            // The local player's own holder flies home for each winning kind they backed.
            if (vSeatIdx == MineSeatIdx)
            {
                if (BetData.Money[i] > 0 && CheckAward(mPrize_Frame[i].spriteName))
                {
                    TweenPosition vTween            = TweenPosition.Begin(mTableBetCoin.BetKind_BetChip[i], mChipBackTime, mRecycle_Coin[vGameSeatIdx].transform.position, true);
                    vTween.style                    = UITweener.Style.Once;
                }
            }
            else
            {
                // Another player is shown by one token: the chip at position GameSeatIdx (1..7) in
                // the shared stack of ten. It is activated if needed and flown to that seat.
                if (CheckAward(mPrize_Frame[i].spriteName) && mPlayerBetData[vGameSeatIdx].Money[i] > 0)
                {
                    if(!mTableBetCoin.BetKind_MoveBetChip[i + 29][vGameSeatIdx].gameObject.activeSelf)
                    {
                        mTableBetCoin.BetKind_MoveBetChip[i + 29][vGameSeatIdx].gameObject.SetActive(true);
                    }
                    TweenPosition vTween1           = TweenPosition.Begin(mTableBetCoin.BetKind_MoveBetChip[i + 29][vGameSeatIdx].gameObject, mChipBackTime, mRecycle_Coin[vGameSeatIdx].transform.position, true);
                    vTween1.style                   = UITweener.Style.Once;
                }
            }
        }
        if(vSeatIdx == MineSeatIdx)
        {
            // The chip sound plays once for the local player, after all kinds are handled.
            Aud_SingleBet.Play();
        }
    }
    #endregion

#region 數值
    /// <summary>
    /// 清除玩家資料
    /// </summary>
    private void ClearPlayerData(byte vSeatIdx)
    {
        // The display seat is used before it is reset below. Rcv_PlayerLeave therefore runs
        // ClearBetData first, which needs the same mapping.
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(false);
        vVacancy[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(true);
        mPlayerData[vSeatIdx].NickName = (WideChar16)string.Empty;
        mPlayerData[vSeatIdx].PlayerID = 0;
        mPlayerData[vSeatIdx].FBID = (WideChar64)string.Empty;
        mPlayerData[vSeatIdx].HeadID = 0;
        mPlayerData[vSeatIdx].SeatIdx = 0;
        mPlayerData[vSeatIdx].Money = 0;
        mPlayerData[vSeatIdx].GameSeatIdx = 0;
    }

#endregion

#region 訊息傳送

    /// <summary>
    /// 訊息_發送_清除下注
    /// </summary>
    protected override void Send_ClearBet()
    {
        // Clear request, message (20, 13): table ID, then seat.
        ByteArrayBuffer vWriteStream    = new ByteArrayBuffer();
        vWriteStream.WriteByte(TableID);
        vWriteStream.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(20, 13, vWriteStream);
    }
    /// <summary>
    /// 訊息_發送_續押
    /// </summary>
    protected override void Send_ContinueBet()
    {
        // Checked locally before sending, so no repeat request goes out outside betting or without
        // an affordable snapshot.
        if (!CheckContinueBet())
            return;
        ByteArrayBuffer vWriteStream    = new ByteArrayBuffer();
        vWriteStream.WriteByte(TableID);
        vWriteStream.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage(20, 14, vWriteStream);
    }
    /// <summary>
    /// 訊息_發送_下注
    /// </summary>
    protected override void Send_Bet(object iObject = null)
    {
        // Opens a 0.3 s window in which further clicks only queue, so chips are batched.
        ByteArrayBuffer vWriteStream    = new ByteArrayBuffer();
        SendBetDelayTime = 0.3f;
        vWriteStream.WriteByte(TableID);
        vWriteStream.WriteByte(MineSeatIdx);
        // Only kinds with pending chips are sent. With 200 on kind 5 and 1000 on kind 15 the
        // payload is count 2, then (5, 200) and (15, 1000).
        byte vTempCount = 0;
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (mTempBetData.BetCoinAry[i].TotalMoney > 0)
                vTempCount++;
        }
        rBetMoney[] vBetMoney       = new rBetMoney[vTempCount];
        for (int i = 0; i < vBetMoney.Length; i++)
        {
            vBetMoney[i]            = new rBetMoney();
        }
        for (int i = 0, j = 0; i < mMaxBetKind; i++)
        {
            if (mTempBetData.BetCoinAry[i].TotalMoney > 0)
            {
                vBetMoney[j].BetKind    = (byte)(i+1);
                vBetMoney[j].BetMoney   = mTempBetData.BetCoinAry[i].TotalMoney;
                j++;
            }
        }
        // Layout: table, seat, count byte, then for each entry a 1-based kind byte and an int
        // amount.
        vWriteStream.WriteByte(vTempCount);
        for (int i = 0; i < vTempCount; i++)
        {
            vWriteStream.WriteByte(vBetMoney[i].BetKind);
            vWriteStream.WriteInt(vBetMoney[i].BetMoney);
        }
        GameInfo.NetMgr.SendMessage(20, 4, vWriteStream);
        // The pending batch is emptied once sent. BetData changes only when the server's bet
        // result arrives.
        for (Int32 i = 0; i < mMaxBetKind; i++)
        {
            mTempBetData.BetCoinAry[i].TotalMoney = 0;
        }
        mTempBetData.TotalMoney = 0;
    }
    /// <summary>
    /// 訊息_發送_離開
    /// </summary>
    protected override void Send_Quit()
    {
        // Quit message (20, 8) writes the seat before the table, the reverse of the bet and clear
        // messages.
        ByteArrayBuffer vWriteStream    = new ByteArrayBuffer();
        vWriteStream.WriteByte(MineSeatIdx);
        vWriteStream.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage(20, 8, vWriteStream);
    }
    /// <summary>
    /// 轉換銀碼
    /// </summary>
    public override void Send_ChangeCoin()
    {
        // Exchange request (20, 17), written seat first then table.
        ByteArrayBuffer vWriteStream    = new ByteArrayBuffer();
        vWriteStream.WriteByte(MineSeatIdx);
        vWriteStream.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage(20, 17, vWriteStream);
    }
    /// <summary>
    /// 訊息_歷史紀錄
    /// </summary>
    void Send_AcquireHistoryData()
    {
        // History request (20, 15) carries only the table ID. Rcv_HistoryData handles the reply.
        ByteArrayBuffer vWriteStream       = new ByteArrayBuffer();
        vWriteStream.WriteByte(TableID);
        Debug.Log("Acquire_History");
        GameInfo.NetMgr.SendMessage(20, 15, vWriteStream);
    }

#endregion

#region 訊息接收
    /// <summary>
    /// 訊息_玩家資訊
    /// </summary>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
        // Same per-player record as in DoInto. The player is mapped to a display seat and their
        // panel filled.
        string vNickName            = vMsg.ReadString(16);
        Int32  vPlayerID            = vMsg.ReadInt();
        string vFBID                = vMsg.ReadString(64);
        byte   vHeadID              = vMsg.ReadByte();
        byte   vSeatIdx             = vMsg.ReadByte();
        Int32  vMoney               = vMsg.ReadInt();
        mPlayerData[vSeatIdx].NickName              = (WideChar16)vNickName;
        mPlayerData[vSeatIdx].PlayerID              = vPlayerID;
        mPlayerData[vSeatIdx].FBID                  = (WideChar64)vFBID;
        mPlayerData[vSeatIdx].HeadID                = vHeadID;
        mPlayerData[vSeatIdx].SeatIdx               = vSeatIdx;
        mPlayerData[vSeatIdx].Money                 = vMoney;
        //子遊戲階段的玩家位置:子遊戲階段座位號計算公式   
        SetGameSeatIdx(vSeatIdx);
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(true);
        mPlayer_Name_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = vNickName;
        mPlayer_NowMoney_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = vMoney.ToString();
        mPlayer_BetMoney_Label[mPlayerData[vSeatIdx].GameSeatIdx].text = 0.ToString();
        // Other players also get their vacancy hidden and their head picture and click handler
        // set.
        if (vSeatIdx != MineSeatIdx)
        {
            
            OUISymbol mTempHeadImg = UIBase.FindChild("Panel_SicBo/InfoContainer/PlayerInfo" + mPlayerData[vSeatIdx].GameSeatIdx + "/Icon").gameObject.GetComponent<OUISymbol>();
            
            vVacancy[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(false);
            mTempHeadImg.UI = UIBase;
            mTempHeadImg.Reset();
            mTempHeadImg.LoadHeadPic(vPlayerID, false);
            mTempHeadImg.OnUIClick(Button_PlayerIcon, vPlayerID);
        }
    }
    /// <summary>
    /// 訊息_遊戲舞台
    /// </summary>
    public void Rcv_GameStage(ByteArrayBuffer vMsg)
    {
        // Order matters: store the stage, hide last stage's visuals, restore titles, handle titles
        // for this stage, then run its action.
        mStage = (Const_SicBo.SBStage)vMsg.ReadByte();
        StartCoroutine(DoCloseBeforeStage());
        DoResetStageWord();
        StartCoroutine(DoCloseStageWord(mStage));
        DoStageAction();
    }
    /// <summary>
    /// stage舞台動作，需要處理整個播放過程&同一時間en的考量
    /// </summary>
    public IEnumerator DoStageEffect()
    {
        yield break;
    }
    /// <summary>
    /// 訊息_下注結果
    /// </summary>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        // 0 means success and the rest of the message is the bet list. Codes 6 and 7 only go to
        // the debug log. Other codes show a bubble from Const_SicBo.ErrMsg.
        byte vResult    = vMsg.ReadByte();
        if (vResult == 0)
        {
            Debug.Log("押注成功");
            DoPlayerBetData(vMsg);
        }
        else if(vResult == 6 || vResult == 7)
        {
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vResult]));
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vResult]), "[FFFF00]", 1.0f);
        }
    }
    /// <summary>
    /// 訊息_下注資訊
    /// </summary>
    public void DoPlayerBetData(ByteArrayBuffer vMsg)
    {
        // A count byte followed by rBetMoney records. A count of 0 changes nothing.
        byte vCount                                 = vMsg.ReadByte();
        byte vGameSeatIdx                           = mPlayerData[MineSeatIdx].GameSeatIdx;
        if (vCount <= 0)
            return;
        rBetMoney vBetMoney                         = new rBetMoney();
        // A confirmed bet enables clearing, and repeat is re-enabled if a previous round exists.
        if(mBtn1.isEnabled == false)
        {
            mBtn1.isEnabled                         = true;
        }
        if(BeforeBetData.TotalMoney > 0 )
        {
            if(mBtn2.isEnabled == false)
            {
                mBtn2.isEnabled                     = true;
            }
        }

        for (Int32 i = 0; i < vCount; i++)
        {
            vBetMoney                               = vMsg.ReadObject<rBetMoney>(vBetMoney);
            // Each record updates the seat's amounts and labels, the local BetData and badge, and
            // then redraws the own stack with the kind's cumulative amount.
            SetBetData(MineSeatIdx, vBetMoney.BetKind, vBetMoney.BetMoney);
            DoSetBetData(vBetMoney.BetKind, vBetMoney.BetMoney);
            StartCoroutine(SetChipObj_ChipClick(mTableBetCoin.BetKind_MoveBetChip[vBetMoney.BetKind - 1], 
                        mPlayerBetData[vGameSeatIdx].Money[vBetMoney.BetKind - 1], 
                       new Vector3(0, 150, 0), Vector3.zero, true,true,false, 0));
        }
    }
    /// <summary>
    /// 訊息_離開訊息
    /// </summary>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
        // Bets must be removed while the seat is still mapped. Then the player record is wiped and
        // the shared stacks redrawn without them.
        byte vSeatIdx = vMsg.ReadByte();
        ClearBetData(vSeatIdx);
        ClearPlayerData(vSeatIdx);
        DoClearBetCoin(vSeatIdx);
    }
    /// <summary>
    /// 訊息_檯面訊息
    /// </summary>
    public void Rcv_TableInfo(ByteArrayBuffer vMsg)
    {
        // The first byte picks the handler, and the remaining bytes belong to it. Messages are
        // dropped until the game has started.
        byte vTableKind = vMsg.ReadByte();
        Debug.Log("vTableKind " + vTableKind);
        if (!CheckIsPlayGame())
            return;
        switch (vTableKind)
        {
            //玩家下注訊息
            case 3: DoOtherPlayerBetData(vMsg); break;
            //開牌訊息
            case 4: DoSetDiceData(vMsg); break;
            //派彩訊息
            case 5: DoPrizeMoney(vMsg); break;
            //回收
            case 6: DoRedressMoney(vMsg); break;
            //清除下注
            case 7: DoClearBetAction(vMsg); break;
            //續押
            case 8: DoOthertContinueBet(vMsg); break;
            //玩家錢包
            case 9: DoSetCoinData(vMsg); break;
        };
    }
    /// <summary>
    /// 訊息_玩家下注訊息
    /// </summary>
    public void DoOtherPlayerBetData(ByteArrayBuffer vMsg)
    {
        // Layout: player count, then for each player a seat byte, a record count and that many
        // rBetMoney records.
        byte vPlayeCount = vMsg.ReadByte();
        byte vSeatIdx = 0;
        byte vCount = 0;
        byte vGameSeatIdx = 0;
        rBetMoney vBetMoney     = new rBetMoney();
        for (Int32 i = 0; i < vPlayeCount; i++)
        {
            vSeatIdx            = vMsg.ReadByte();
            vCount              = vMsg.ReadByte();
            vGameSeatIdx        = mPlayerData[vSeatIdx].GameSeatIdx;
            for (Int32 j = 0; j < vCount; j++)
            {
                // Every record is read, including the local player's, so the stream stays in step.
                // Local entries are skipped because Rcv_BetResult already handled them.
                vBetMoney       = vMsg.ReadObject<rBetMoney>(vBetMoney);
                if (vSeatIdx != MineSeatIdx)
                {
                    SetBetData(vSeatIdx, vBetMoney.BetKind, vBetMoney.BetMoney);
                    // The shared stack for the kind is redrawn with the combined other-player
                    // amount after this bet.
                    StartCoroutine(SetChipObj_ChipClick(mTableBetCoin.BetKind_MoveBetChip[vBetMoney.BetKind - 1 + 29], 
                        mBetKind_TotalMoney[vBetMoney.BetKind - 1], 
                         new Vector3(0, 150, 0), Vector3.zero, true, true, false, 0));
                }
            }
        }    
    }
    /// <summary>
    /// 訊息_獎金訊息
    /// </summary>
    public void DoPrizeMoney(ByteArrayBuffer vMsg)
    {
        // A count byte then rSicBoPrizeMoney records. Payouts and new balances are stored by
        // display seat and only shown in SetChipEffect.
        byte vSeatIdx                   = 0;
        Int32 vWinMoney                 = 0;
        Int32 vGMoney                   = 0;
        byte vGameSeatIdx;

        byte vCount                     = vMsg.ReadByte();
        for (Int32 i = 0; i < vCount; i++)
        {
            mPrizeMoney                 = vMsg.ReadObject<rSicBoPrizeMoney>(mPrizeMoney);
            vSeatIdx                    = mPrizeMoney.SeatIdx;
            vWinMoney                   = mPrizeMoney.WinMoney;
            vGMoney                     = mPrizeMoney.GMoney;

            vGameSeatIdx                = mPlayerData[vSeatIdx].GameSeatIdx;

            mWinMoney[vGameSeatIdx].SeatIdx     = vSeatIdx;
            mWinMoney[vGameSeatIdx].NowMoney    = vGMoney;

            mPlayerBetData[vGameSeatIdx].WinMoney = vWinMoney;
        }
    }
    /// <summary>
    /// 訊息_回收訊息
    /// </summary>
    public void DoRedressMoney(ByteArrayBuffer vMsg)
    {
        // An int count then rSicBoRedressMoney records. Each record is read before its seat is
        // checked, so skipping seat 0 keeps the stream aligned.
        Int32 Count                                 = vMsg.ReadInt();
        byte vSeatIdx                               = 0;
        byte vGameSeatIdx                           = 0;
        
        for (Int32 i = 0; i < Count; i++)
        {
            mRedressMoney   = vMsg.ReadObject<rSicBoRedressMoney>(mRedressMoney);

            vSeatIdx        = mRedressMoney.SeatIdx;
            if(vSeatIdx == 0 )
                continue;

            vGameSeatIdx    = mPlayerData[vSeatIdx].GameSeatIdx;
            // Balances are applied at once. For the local player PlayerMoney follows, which
            // affects later fund checks.
            mPlayerData[vSeatIdx].Money = mRedressMoney.GMoney;
            if (vSeatIdx != MineSeatIdx)
                mPlayer_NowMoney_Label[vGameSeatIdx].text = mPlayerData[vSeatIdx].Money.ToString();
            else
            {
                PlayerMoney = mPlayerData[vSeatIdx].Money;
                mPlayer_NowMoney_Label[vGameSeatIdx].text = PlayerMoney.ToString();
            }
        }
    }
    /// <summary>
    /// 訊息_結算訊息
    /// </summary>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg) { }
    /// <summary>
    /// 訊息_清除下注接收
    /// </summary>
    public void Rcv_ClearBetData(ByteArrayBuffer vMsg)
    {
        // An error byte. 6 and 7 go to the debug log and other errors to a bubble. On success the
        // local bets, chips and badges are cleared.
        byte vErrMsg = vMsg.ReadByte();
        if (vErrMsg > 0)
        {
            if(vErrMsg == 6 || vErrMsg == 7)
            {
                GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vErrMsg]));
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vErrMsg]), "[FFFF00]", 1.0f);
            }
            return;
        }
        ClearBetData(MineSeatIdx);
        DoClearBetCoin(MineSeatIdx);
        
        DoSetTableBetDataOff();
    }
    /// <summary>
    /// 訊息_設置續押注資料
    /// </summary>
    public void Rcv_ContinueBetData(ByteArrayBuffer vMsg)
    {
        // An error byte, and on success the 29 per-kind records that SetContinueBetData reads.
        byte vErrMsg = vMsg.ReadByte();
        if (vErrMsg > 0)
        {
            if( vErrMsg == 6|| vErrMsg == 7)
            {
                GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vErrMsg]));
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vErrMsg]), "[FFFF00]", 1.0f);
            }
            return;
        }
        SetContinueBetData(vMsg, MineSeatIdx); 
    }
    /// <summary>
    /// 訊息_歷史訊息
    /// </summary>
    public void Rcv_HistoryData(ByteArrayBuffer vMsg)
    {
        // An error byte, and on success a count and that many rDiceData records, added oldest
        // first to the rolling list.
        byte ErrMsg                         = vMsg.ReadByte();

        byte vCount                         = 0;
        if (ErrMsg == 0)
        {
            vCount                          = vMsg.ReadByte();
            if (vCount == 0)
                return;
            rDiceData[] HistoryDiceData  = new rDiceData[vCount];
            for (byte i = 0; i < vCount; i++)
            {
                HistoryDiceData[i]      = new rDiceData();
                HistoryDiceData[i]          = vMsg.ReadObject<rDiceData>(HistoryDiceData[i]);
                SetAllHistoryData(HistoryDiceData[i]);
            }
        }
        // The history rows are redrawn even on error or when there is no data, from whatever the
        // list already holds.
        StartCoroutine(SetHistoryListData());
    }
    /// <summary>
    /// 訊息_換銀碼
    /// </summary>
    public void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        // An error byte and an int balance. Both are read before the error is checked.
        byte vErrMsg                        = vMsg.ReadByte();
        Int32 vCount                        = vMsg.ReadInt();
        Debug.Log(vCount);
        if (vErrMsg > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[vErrMsg]), "[FFFF00]", 1.0f);
        }
        else
        {
            // On success the new balance replaces both PlayerMoney and the local seat record.
            byte vGameSeatIdx                   = mPlayerData[MineSeatIdx].GameSeatIdx;
            PlayerMoney                         = vCount;
            mPlayerData[MineSeatIdx].Money      = vCount;
            mPlayer_NowMoney_Label[vGameSeatIdx].text = mPlayerData[MineSeatIdx].Money.ToString();
        }
    }
    /// <summary>
    /// 訊息_骰子資訊
    /// </summary>
    void DoSetDiceData(ByteArrayBuffer vMsg)
    {
        // Stores the dice for the coming reveal, switches to the history tab and adds the result
        // to the list. The rows themselves are redrawn by SetHistoryEffect.
        mDiceData               = vMsg.ReadObject<rDiceData>(mDiceData);
        Button_History(null);
        SetAllHistoryData(mDiceData);

    }
    /// <summary>
    /// 訊息_延遲訊息
    /// </summary>
    protected override void DoSendBetDelay()
    {
        // While the window is open it counts down. When it passes 0 it closes (−11) and sends any
        // queued chips. Sending reopens it for 0.3 s, so it stays closed only after a tick with
        // nothing queued.
        if (SendBetDelayTime > -10)
        {
            if (SendBetDelayTime >= 0)
            {
                SendBetDelayTime = SendBetDelayTime - RealTick;
            }
            else
            {
                SendBetDelayTime = -11;
                if (mTempBetData.TotalMoney > 0)
                {
                    Send_Bet();
                }
            }
        }
    }

#endregion

    protected override void Free()
    {
        // Drops this component's references to dice, history rows, seat panels, labels and
        // buttons. The scene objects are not destroyed, only released from these fields.
        for (Int32 i = 0; i < mMaxDiceNum; i++)
        {
            mOpenDice.Dice_3D[i]    = null;
            mOpenDice.Dice_2D[i]    = null;
        }
        for (Int32 i = 0; i < 2; i++)
        {
            mOpenDice.point[i]      = null;
        }
        mOpenDice.Obj_Dice_2D       = null;
        mOpenDice.Obj_Dice_3D       = null;
        mOpenDice.Obj_Point         = null;
        mOpenDice.Obj_DiceCup_Top   = null;
        mOpenDice                   = null;

        for (Int32 i = 0; i < mMaxHistoryNum; i++)
        {
            mHistory_OpenDice[i].Dice_2D[0]     = null;
            mHistory_OpenDice[i].Dice_2D[1]     = null;
            mHistory_OpenDice[i].Item           = null;
            mHistory_OpenDice[i].point          = null;
            mHistory_OpenDice[i].BigSmall       = null;
        }
        mHistory_OpenDice = null;

        mTempHistory_OpenDice.Dice_2D[0]    = null;
        mTempHistory_OpenDice.Dice_2D[1]    = null;
        mTempHistory_OpenDice.Item          = null;
        mTempHistory_OpenDice.point         = null;
        mTempHistory_OpenDice.BigSmall      = null;
        mTempHistory_OpenDice               = null;
        
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            if (mPlayerInfo[i] != null)
                mPlayerInfo[i]              = null;
            if (vVacancy[i] != null)
                vVacancy[i]                 = null;

        }
        for (int i = 0; i < mMaxBetKind; i++)
        {
            if (mBetKind[i] != null)
                mBetKind[i]                 = null;
        }
        mBetKind                            = null;
        mPrize_Frame                        = null;
        mOtherFrame                         = null;
        mDice_Cup                           = null;
        mOpen_Cup                           = null;
        mHistory_Container                  = null;
        mBet_odds_Container                 = null;
        mButtonContainer                    = null;
        mPlayerLucky                        = null;
        mPlayerBad                          = null;
        for (int i = 0; i < mMaxPlayerNum + 1; i++)
        {
            mPlayerData[i] = null;
            mPlayerBetData[i] = null;
            mRecycle_Coin[i] = null;
        }
        mPlayerData                         = null;
        mPlayerBetData                      = null;
        mRecycle_Coin                       = null;
        mStageObj                           = null;
        for(int i = 0 ; i < 7 ; i++)
        {
            mPlayer_Name_Label[i]           = null;
        }
        for (int i = 0; i < mMaxPlayerNum; i++)
        {
            mPlayer_NowMoney_Label[i]       = null;
            mPlayer_BetMoney_Label[i]       = null;
            mPlayer_Name_Label[i]           = null;
            mPlayer_PrizeMoney_Label[i]     = null;
        }
        mPlayer_Name_Label                  = null;
        mPlayer_NowMoney_Label              = null;
        mPlayer_BetMoney_Label              = null;
        mPlayer_Name_Label                  = null;
        mPlayer_PrizeMoney_Label            = null;
        mTotalMoney                         = null;
        mAlpha                              = null;
        mTime_Color                         = null;
        mTenTime_Sprite                     = null;
        mUnitTime_Sprite                    = null;
        mHistory_Sprite                     = null;
        mHistory_Sprite                     = null;
        mBet_odds_Sprite                    = null;
        mPleaseBet_Sprite                   = null;
        mStopBet_Sprite                     = null;
        mBtn1                               = null;
        mBtn2                               = null;
        mBtn3                               = null;
        mAutoTimeLable                      = null;
        mMaxBetAreaOne                      = null;
        mMaxBetAreaTwo                      = null;
        mRecycle_Table                      = null;
    }

#endregion
}
