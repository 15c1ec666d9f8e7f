/*
 * Runs the client side of a basketball mini game as a timed state machine. A start request is sent
 * from Button_Start or Button_Continue. Rcv_Start stores the prize kind and money and sets
 * mStatusKind to 1. Update then calls CheckKind each frame, which steps through states 1 to 6 on
 * timers: start animation, prize animation, result banner, a settlement request, bonus total, and
 * finally a reset or the next round. Rcv_DoChangePrize feeds the settlement reply back into state
 * 5, and auto mode chains rounds through Button_Continue until CheckAutoStop or mReadyEdnAuto ends
 * it.
 */
using UnityEngine;
using LanmeLor.Memory;
using System;
using System.Collections;

public class OBasketball : OBaseTableGame
{
    /// <summary>
    /// True while rounds repeat on their own; cancelled by Button_CancelAuto, by error replies, and
    /// by the stop checks in Button_Start and Button_Continue.
    /// </summary>
    bool mAutoMode = false;
    /// <summary>
    /// Set by Rcv_DoChangePrize when an auto-stop setting is met, so the next Button_Start or
    /// Button_Continue ends auto mode instead of sending another request.
    /// </summary>
    bool mReadyEdnAuto = false;
    byte mContinueCount;
    /// <summary>
    /// 0 means idle; 1 to 6 are the steps CheckKind walks through, and Rcv_Start ignores replies
    /// unless this is 0.
    /// </summary>
    byte mStatusKind = 0;

    /// <summary>
    /// Prize amount from Rcv_Start; added to mTotalMoney only when the settlement succeeds, and
    /// cleared by DoNewGame.
    /// </summary>
    int mRcv_PrizeMoney = 0;
    /// <summary>
    /// Balance from the settlement reply, held back and shown only in state 6 so the label changes
    /// after the animations.
    /// </summary>
    int mRcv_PlayerCoin = 0;

    /// <summary>
    /// End flag of the last settlement, starting true; true means a new paid chain starts, so
    /// Rcv_Start charges BuyMoney and the coin checks apply.
    /// </summary>
    bool mLastResult = true;

    /// <summary>
    /// Rounds left in auto mode; set from CycleTime and lowered only on rounds that were charged.
    /// </summary>
    int mAutoCount = 0;
    /// <summary>
    /// Prize money gathered over a chain, seeded from LittleGameMgr in Init and shown then cleared
    /// in state 5 once the chain has ended.
    /// </summary>
    int mTotalMoney = 0;
    /// <summary>
    /// Seconds left before CheckKind acts on the current state; only counts down while mStatusKind
    /// is not 0.
    /// </summary>
    float mChangeStatusTimer = 0.0f;
    eBasketballPrizeKind mRcv_Prize;       //接收獎項類別
    UILabel mPlayerCoin;
    rAnimationBase mBasketballAni = null;
    rWinCount mWinCount = null;
    OUINum mBonusMoney = null;
    OUINum mTotalBonusMoney = null;            //Bonus總額
    TBasketballAutoStop mBasketballAutoStop = null;
    GameObject[] mTotalResult;
    GameObject mStartAni;
    GameObject mBallRim;
    GameObject mBtn_Auto;
    GameObject mBtn_Start;
    GameObject mBtn_CancelAuto;
    GameObject mBtn_Continue;
    GameObject mPanel_Bonus;
    GameObject mPanel_AwardList;
    GameObject mPanel_PlayContent;
    GameObject mPanel_BonusTotalMoney;
    UISprite mSp_PlayComment;
    UISprite mSp_PrizeComment;
    UILabel mLbl_JP;
    TAudio mAud_Background1;
    TAudio mAud_Start;
    TAudio mAud_Switch;
    TAudio mAud_Hit1;
    TAudio mAud_Hit2;
    TAudio mAud_Win;
    TAudio mAud_Lose;
    TAudio mAud_GetMoney;
    /// <summary>
    /// Delays in seconds that CheckKind waits after states 1, 2, 3, 4 and 5 (the last only when a
    /// bonus total is shown).
    /// </summary>
    public float Time1 = 1.8f;
    public float Time2 = 2.0f;
    public float Time3 = 1.5f;
    public float Time4 = 10.0f;
    public float Time5 = 2.5f;

    public TUI_Basketball UI
    {
        get { return GetUI(); }
    }

    public TBasketballAutoStop BasketballAutoStop
    {
        set { mBasketballAutoStop = value; }
        get { return mBasketballAutoStop; }
    }

    public eBasketballPrizeKind Rcv_Prize
    {
        set { mRcv_Prize = value; }
        get { return mRcv_Prize; }
    }

    public int PlayerCoin
    {
        set { SetPlayerCoin(value); }
        // The label text is the only stored balance, so reading this parses the label and
        // `PlayerCoin -= x` reads then rewrites it.
        get { return mPlayerCoin.text.ToInt(); }
    }

    public int ContinueCount
    {
        get { return mContinueCount; }
    }
    /// <summary>
    /// Goes through SetJP, which does nothing until Init has found the label.
    /// </summary>
    public UInt64 JP { set { SetJP(value); } }

    public byte StatusKind
    {
        get
        {
            return mStatusKind;
        }
    }

    void Awake()
    {
        base.Awake();

        // fUI must be set here because Init and AudioInit both look up children through it.
        this.fUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);

        // Filled in Init; PlayResultAni reaches index 5, so a Replay result needs at least six
        // entries here.
        mTotalResult = new GameObject[Const_Basketball.ReslutCount];


        // Runs before Init so the audio wrappers exist when LoadAudio attaches the loaded clips to
        // them.
        AudioInit();
        StartCoroutine(Init());
    }

    void Update()
    {
        CheckKind();
    }

    void AudioInit()
    {
        mAud_Background1 = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_Background1"), eAudio.Music);
        mAud_Start = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_Start"), eAudio.Sound);
        mAud_Switch = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_Switch"), eAudio.Sound);
        mAud_Hit1 = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_Hit1"), eAudio.Sound);
        mAud_Hit2 = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_Hit2"), eAudio.Sound);
        mAud_Win = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_Win"), eAudio.Sound);
        mAud_Lose = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_Lose"), eAudio.Sound);
        mAud_GetMoney = GameInfo.AudioMgr.Add(fUI.FindChild("Panel_Basketball/AudioContainer/Aud_GetMoney"), eAudio.Sound);
    }

    /// <summary>
    /// Each case does its step, picks the next state and sets the wait before it. The timer is
    /// already at or below zero when Rcv_Start sets state 1, so state 1 runs on the next frame.
    /// With the default fields, a round shows the start animation for 1.8 s, the prize animation
    /// for 2.0 s and the result for 1.5 s, and only then asks for settlement.
    /// </summary>
    void CheckKind()
    {
        if (mStatusKind == (byte)0)
        {
            return;
        }
        mChangeStatusTimer -= Time.deltaTime;

        if (mChangeStatusTimer > 0.0f)
        {
            return;
        }

        switch (mStatusKind)
        {
            case (byte)1:
                mBtn_Auto.SetActive(false);
                mBtn_Start.SetActive(false);
                mStartAni.SetActive(true);
                mBallRim.SetActive(true);

                mStatusKind = (byte)2;
                mChangeStatusTimer = Time1;
                break;
            case (byte)2:
                mStartAni.SetActive(false);
                mBallRim.SetActive(false);

                PlayPrizeAni();

                mStatusKind = (byte)3;
                mChangeStatusTimer = 2.0f;
                mChangeStatusTimer = Time2;
                break;
            case (byte)3:
                // The prize kind from Rcv_Start chooses which result banner lights up.
                byte vPrize = (byte)mRcv_Prize;
                PlayResultAni((eBasketballPrizeKind)vPrize);


                mStatusKind = (byte)4;
                mChangeStatusTimer = 1.5f;
                mChangeStatusTimer = Time3;
                break;
            case (byte)4:
                // State 4 does not move on by itself. It sends the request and re-arms the timer,
                // so without a reply the same request is sent again every Time4 seconds.
                // Rcv_DoChangePrize ends this loop by setting state 5, or 0 on an error.
                mChangeStatusTimer = 10.0f;
                mChangeStatusTimer = Time4;
                ByteArrayBuffer send = new ByteArrayBuffer();
                send.WriteByte(this.UI.TableID);
                GameInfo.NetMgr.SendMessage((byte)41, (byte)4, send);
                break;
            case (byte)5:
                // The per-round bonus panel shown by Rcv_DoChangePrize is closed before the total
                // is shown.
                if (mPanel_Bonus.activeSelf)
                {
                    mPanel_Bonus.SetActive(false);
                }
                // The total is shown only when the chain has ended; mid-chain wins keep adding up.
                // It counts from 0 to the total over 2 s and is zeroed so it is not shown again.
                // Without a total the timer is not reset, so state 6 runs on the next frame.
                if (mTotalMoney > 0 && mLastResult)
                {
                    mPanel_BonusTotalMoney.SetActive(true);
                    mTotalBonusMoney.NumJumper(0, mTotalMoney, 2.0f);
                    mTotalMoney = 0;
                    mChangeStatusTimer = 2.5f;
                    mChangeStatusTimer = Time5;
                    mStatusKind = (byte)6;
                }
                else
                {
                    mStatusKind = (byte)6;
                }
                break;
            case (byte)6:
                // Applies the balance held back from the settlement reply.
                PlayerCoin = mRcv_PlayerCoin;
                mStatusKind = (byte)0;
                // When not in auto mode, any result but Win or Replay resets the board and win
                // counter for a fresh start. Win and Replay leave the board as is and show the
                // Continue button, so the player can go on with the chain.
                if (!mAutoMode)
                {
                    if (mRcv_Prize != eBasketballPrizeKind.Win &&
                        mRcv_Prize != eBasketballPrizeKind.Replay) {
                        mBtn_Auto.SetActive(true);
                        mBtn_Start.SetActive(true);
                        DoNewGame();
                        SetWinCount(0);
                    }
                    else
                    {
                        mBtn_Auto.SetActive(true);
                        mBtn_Start.SetActive(false);
                        mBtn_Continue.SetActive(true);
                    }
                }
                else
                {
                    // Auto mode clears the counter on a losing kind of result, then starts the
                    // next round itself through Button_Continue, whose stop checks may end the
                    // run.
                    if (mRcv_Prize != eBasketballPrizeKind.Win &&
                        mRcv_Prize != eBasketballPrizeKind.Replay)
                    {
                        SetWinCount(0);
                    }
                    Button_Continue(null);
                }
                break;
            default:
                break;
        }
    }

    TUI_Basketball GetUI()
    {
        return (TUI_Basketball)this.fUI;
    }

    void SetPlayerCoin(int vMoney)
    {
        mPlayerCoin.text = vMoney.ToString();
    }

    /// <summary>
    /// Finds every UI object by path, hides the result and bonus parts, and registers the click
    /// handlers. The other methods use these fields without null checks, so they depend on this
    /// having run.
    /// </summary>
    override protected IEnumerator Init()
    {
        mBasketballAni = new rAnimationBase();
        mWinCount = new rWinCount();
        mBasketballAutoStop = new TBasketballAutoStop();

        StartCoroutine(LoadAllAudio());

        mBtn_CancelAuto = fUI.FindChild("Panel_Basketball/UI_01/Button06");
        mBtn_Continue = fUI.FindChild("Panel_Basketball/UI_01/Button05");//繼續(加倍)


        mStartAni = fUI.FindChild("Panel_Basketball/UI_02/BB01/02_A");
        mBallRim = fUI.FindChild("Panel_Basketball/UI_02/BB01/01_A");

        mWinCount.Base = fUI.FindChild("Panel_Basketball/UI_02/BB02");
        mWinCount.Number0 = fUI.FindChild("Panel_Basketball/UI_02/BB02/B02/Number/0").GetComponent<UISprite>();
        mWinCount.Number1 = fUI.FindChild("Panel_Basketball/UI_02/BB02/B02/Number/1").GetComponent<UISprite>();

        mBasketballAni.Base = fUI.FindChild("Panel_Basketball/UI_02/BB03");
        mBasketballAni.BaseAni = fUI.FindChild("Panel_Basketball/UI_02/BB03").GetComponent<Animation>();

        mPanel_Bonus = fUI.FindChild("Panel_Basketball/BonusMoney");
        mBonusMoney = fUI.FindChild("Panel_Basketball/BonusMoney/Number").AddComponent<OUINum>();
        mBonusMoney.Init("", eNumKind.HIDE, 2, 0);

        mBtn_Auto = fUI.FindChild("Panel_Basketball/UI_01/Button04");
        mBtn_Start = fUI.FindChild("Panel_Basketball/UI_01/Button03");

        mPanel_AwardList = fUI.FindChild("Panel_Basketball/AwardComment/AwardList");
        mPanel_PlayContent = fUI.FindChild("Panel_Basketball/PlayContent/Text");

        mPlayerCoin = fUI.FindChild("Panel_Basketball/PlayerMoney/MoneyValue").GetComponent<UILabel>();

        mSp_PlayComment = fUI.FindChild("Panel_Basketball/UI_01/Button02/Background").GetComponent<UISprite>();
        mSp_PrizeComment = fUI.FindChild("Panel_Basketball/UI_01/Button01/Background").GetComponent<UISprite>();


        mPanel_BonusTotalMoney = fUI.FindChild("Panel_Basketball/UI_03/W05");
        mTotalBonusMoney = fUI.FindChild("Panel_Basketball/UI_03/W05/Number").AddComponent<OUINum>();
        mTotalBonusMoney.Init("", eNumKind.HIDE, 2, 0);


        // Child names are numbered from 1, so index 0 maps to "W01", index 1 to "W02", and so on.
        for (int i = 0; i < mTotalResult.Length; i++)
        {
            mTotalResult[i] = fUI.FindChild("Panel_Basketball/UI_03/W0" + (i + 1).ToString());
            mTotalResult[i].SetActive(false);
        }

        SetShader();

        mPanel_BonusTotalMoney.SetActive(false);
        mPanel_PlayContent.SetActive(false);
        mPanel_Bonus.SetActive(false);
        mBasketballAni.Base.SetActive(false);
        mWinCount.Base.SetActive(false);
        mStartAni.SetActive(false);
        mBtn_CancelAuto.SetActive(false);
        mBtn_Continue.SetActive(false);
        // Sets the starting sprite pair for the two tabs; Button_PlayComment and
        // Button_PrizeComment each act only when the other tab's sprite is showing.
        mSp_PrizeComment.spriteName = "basketball_UIB_10";
        mSp_PrizeComment.MakePixelPerfect();
        SetWinCount(0);
        mLbl_JP = fUI.FindChild("Panel_Basketball/UIBACK/JP").GetComponent<UILabel>();
        JP = GameInfo.JPMgr.LittleGamePrize;
        fUI.OnUIClick("Panel_Basketball/UI_01/Button03", Button_Start);
        fUI.OnUIClick("Panel_Basketball/UI_01/Button04", Button_Auto);
        fUI.OnUIClick(mBtn_CancelAuto, Button_CancelAuto);
        fUI.OnUIClick("Panel_Basketball/UI_01/Button01", Button_PrizeComment);
        fUI.OnUIClick("Panel_Basketball/UI_01/Button02", Button_PlayComment);
        fUI.OnUIClick(mBtn_Continue, Button_Continue);

        // Keeps prize money a previous session already gathered, so state 5 can still show it as a
        // total.
        mTotalMoney = GameInfo.LittleGameMgr.GetPrizeMoney;

        // Marks that setup is done; the yield below ends the coroutine without waiting a frame.
        IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// Starts one loader per name without waiting, so clips are attached in whatever order they
    /// finish.
    /// </summary>
    IEnumerator LoadAllAudio()
    {
        for (int i = 0; i < Const_Basketball.AudioName.Length; ++i)
        {
            StartCoroutine(LoadAudio("Aud_Background", Const_Basketball.AudioName[i]));
        }

        yield break;
    }

    /// <summary>
    /// Each loaded clip is attached to the matching wrapper by name, and only when the load gave an
    /// object. "Background2" is the only clip that starts playing at once, looping; a name matching
    /// no branch is loaded and then disposed unused.
    /// </summary>
    IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject mAudioObject = new TResObject();

        string mPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Basketball/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(mPath, vName, vAudioName, mAudioObject));

        if (vAudioName == "Background2" && mAudioObject.Obj != null)
        {
            mAud_Background1.clip = mAudioObject.Obj as AudioClip;
            mAud_Background1.playOnAwake = false;
            mAud_Background1.loop = true;
            mAud_Background1.Play();
        }
        if (vAudioName == "Start" && mAudioObject.Obj != null)
        {
            mAud_Start.clip = mAudioObject.Obj as AudioClip;
            mAud_Start.playOnAwake = false;
            mAud_Start.loop = false;
        }
        if (vAudioName == "Switch" && mAudioObject.Obj != null)
        {
            mAud_Switch.clip = mAudioObject.Obj as AudioClip;
            mAud_Switch.playOnAwake = false;
            mAud_Switch.loop = false;
        }
        if (vAudioName == "Basketball01" && mAudioObject.Obj != null)
        {
            mAud_Hit1.clip = mAudioObject.Obj as AudioClip;
            mAud_Hit1.playOnAwake = false;
            mAud_Hit1.loop = false;
        }
        if (vAudioName == "Basketball02" && mAudioObject.Obj != null)
        {
            mAud_Hit2.clip = mAudioObject.Obj as AudioClip;
            mAud_Hit2.playOnAwake = false;
            mAud_Hit2.loop = false;
        }
        if (vAudioName == "Win" && mAudioObject.Obj != null)
        {
            mAud_Win.clip = mAudioObject.Obj as AudioClip;
            mAud_Win.playOnAwake = false;
            mAud_Win.loop = false;
        }
        if (vAudioName == "Lose" && mAudioObject.Obj != null)
        {
            mAud_Lose.clip = mAudioObject.Obj as AudioClip;
            mAud_Lose.playOnAwake = false;
            mAud_Lose.loop = false;
        }
        if (vAudioName == "UpdateMoney" && mAudioObject.Obj != null)
        {
            mAud_GetMoney.clip = mAudioObject.Obj as AudioClip;
            mAud_GetMoney.playOnAwake = false;
            mAud_GetMoney.loop = false;
        }

        mAudioObject.Dispose();
        mAudioObject = null;
    }

    /// <summary>
    /// Releases every audio wrapper made in AudioInit.
    /// </summary>
    void OnDestroy()
    {
        mAud_Background1.Free();
        mAud_Start.Free();
        mAud_Switch.Free();
        mAud_Hit1.Free();
        mAud_Hit2.Free();
        mAud_Win.Free();
        mAud_Lose.Free();
        mAud_GetMoney.Free();
    }

    /// <summary>
    /// Kinds not listed play nothing.
    /// </summary>
    void PlayAudio(eBasketballAudioKind vKind)
    {
        switch (vKind)
        {
            case eBasketballAudioKind.Start:
                mAud_Start.Play();
                break;
            case eBasketballAudioKind.Win:
                mAud_Win.Play();
                break;
            case eBasketballAudioKind.Hit1:
                mAud_Hit1.Play();
                break;
            case eBasketballAudioKind.Hit2:
                mAud_Hit2.Play();
                break;
            case eBasketballAudioKind.GetMoney:
                mAud_GetMoney.Play();
                break;
            case eBasketballAudioKind.Lose:
                mAud_Lose.Play();
                break;
            case eBasketballAudioKind.Switch:
                mAud_Switch.Play();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Switches the help area to the play rules. It acts only while the play tab shows its inactive
    /// sprite, so repeat clicks do nothing. It swaps both tab sprites, resizes them to the new art,
    /// and hides the award list.
    /// </summary>
    public void Button_PlayComment(object vObject)
    {
        if (mSp_PlayComment.spriteName == "basketball_UIB_09")
        {
            mSp_PlayComment.spriteName = "basketball_UIB_10";
            mSp_PrizeComment.spriteName = "basketball_UIB_11";

            mSp_PrizeComment.MakePixelPerfect();
            mSp_PlayComment.MakePixelPerfect();

            UI.AwardList.Panel_AwardContainer.SetActive(false);
            mPanel_PlayContent.SetActive(true);
        }
    }

    /// <summary>
    /// Switches the help area to the prize list, the mirror of Button_PlayComment.
    /// Rcv_DoChangePrize and SetContinueGame call it too, to bring the prize list into view.
    /// </summary>
    public void Button_PrizeComment(object vObject)
    {
        if (mSp_PrizeComment.spriteName == "basketball_UIB_11")
        {
            mSp_PrizeComment.spriteName = "basketball_UIB_12";
            mSp_PlayComment.spriteName = "basketball_UIB_09";

            mSp_PrizeComment.MakePixelPerfect();
            mSp_PlayComment.MakePixelPerfect();

            UI.AwardList.Panel_AwardContainer.SetActive(true);
            mPanel_PlayContent.SetActive(false);
        }
    }

    /// <summary>
    /// Only turns the flag off and restores the buttons; a round already running finishes, and
    /// state 6 then treats it as manual play.
    /// </summary>
    void Button_CancelAuto(object vObject)
    {
        mAutoMode = false;
        mBtn_CancelAuto.SetActive(false);
        mBtn_Auto.SetActive(true);
        mBtn_Start.SetActive(true);
    }

    /// <summary>
    /// In auto mode with an ended chain, runs the stop checks first; a stop resets the board and
    /// reopens the auto settings dialog. Otherwise it hides the buttons and resets the board even
    /// while a round is running, but sends the start request only when the state machine is idle.
    /// </summary>
    void Button_Continue(object vObject)     //加倍遊戲
    {
        if (mAutoMode && mLastResult)
        {
            if (!CheckAutoStop() || mReadyEdnAuto)
            {
                mBtn_CancelAuto.SetActive(false);
                mBtn_Auto.SetActive(true);
                mBtn_Start.SetActive(true);
                mAutoMode = false;
                DoNewGame();

                rUI_SlotAutoStop mMsg = new rUI_SlotAutoStop();
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop((int)eGame.Basketball));
                return;
            }
        }
        mBtn_Continue.SetActive(false);
        mBtn_Auto.SetActive(false);
        mBtn_Start.SetActive(false);
        DoNewGame();
        if (mStatusKind != 0)
        {
            return;
        }
        PlayAudio(eBasketballAudioKind.Start);
        ByteArrayBuffer send = new ByteArrayBuffer();
        send.WriteByte(this.UI.TableID);
        // Same request as Button_Start; the reply comes back through Rcv_Start.
        GameInfo.NetMgr.SendMessage((byte)41, (byte)3, send);
    }

    protected override bool CheckIsInGame()
    {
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

    /// <summary>
    /// True while the manager says a chain is still going, in which case DoNewGame keeps the award
    /// list highlight in place.
    /// </summary>
    bool CheckIsContinueGame()
    {
        if (GameInfo.LittleGameMgr.Status == (byte)eLittleGameStatus.Repeat)
        {
            return true;
        }
        else if (GameInfo.LittleGameMgr.Status == (byte)eLittleGameStatus.WaitGetScore)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears banners and animations, forgets the received prize, and closes the bonus panel. The
    /// award list is rewound only after a chain has ended and none is being continued, so
    /// highlights earned in a chain stay visible between its rounds.
    /// </summary>
    protected override void DoNewGame()
    {
        for (int i = 0; i < mTotalResult.Length; i++)
        {
            mTotalResult[i].SetActive(false);
        }
        mStartAni.SetActive(false);
        mBallRim.SetActive(true);
        mWinCount.Base.SetActive(false);
        mBasketballAni.Base.SetActive(false);
        mRcv_Prize = eBasketballPrizeKind.None;
        mRcv_PrizeMoney = 0;
        if (mLastResult && UI.AwardList != null && !CheckIsContinueGame())
        {
            UI.AwardList.ResetPos();
            UI.AwardList.ClearShine();
        }

        if (mPanel_Bonus.activeSelf)
        {
            mPanel_Bonus.SetActive(false);
        }
    }

    protected override void DoBetTimeReciprocal()
    {
    }

    protected override void DoSendBetDelay()
    {
    }

    protected override void DoDealDisplay()
    {
    }

    protected override void DoChipUpdate()
    {
    }

    protected override void DoStageAction()
    {
    }

    protected override void DoClearBetData(object vValue = null)
    {
    }

    protected override void DoSetBeforeBetData()
    {
    }

    protected override void DoContinueBet(object vValue = null)
    {
    }

    protected override void DoChipBet(object vValue = null)
    {
    }

    public override void DoInto(object vValue = null)
    {
    }

    /// <summary>
    /// vValue must be a boxed int; the label check lets this be called before Init has run.
    /// </summary>
    public override void DoChangeCoin(object vValue = null)
    {
        int vCoin = (int)vValue;
        if (mPlayerCoin != null)
            PlayerCoin = vCoin;
    }

    #region 小遊戲訊息
    /// <summary>
    /// Reads a result byte, then an int balance, in that order. Zero applies the balance, and any
    /// other value indexes the error text table and restores the manual buttons.
    /// </summary>
    public override void DoSetCoinData(object vValue = null)
    {
        ByteArrayBuffer TempMsg = (ByteArrayBuffer)vValue;
        byte TempResult = TempMsg.ReadByte();
        int TempBet = TempMsg.ReadInt();

        if (TempResult == 0)
        {
            DoChangeCoin(TempBet);
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[TempResult]), "[FFFF00]", 1f);
            mBtn_CancelAuto.SetActive(false);
            mBtn_Auto.SetActive(true);
            mBtn_Start.SetActive(true);
        }
    }

    protected override void Send_Bet(object iObject = null)
    {
    }

    protected override void Send_ClearBet()
    {
    }

    protected override void Send_ContinueBet()
    {
    }

    /// <summary>
    /// The only payload is the table id.
    /// </summary>
    protected override void Send_Quit()
    {
        ByteArrayBuffer TempSend = new ByteArrayBuffer();
        TempSend.WriteByte(this.UI.TableID);
        GameInfo.NetMgr.SendMessage((byte)eProtocol_Basketball.Message, (byte)eTableCommand.QuitGame, TempSend);
    }

    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer TempSend = new ByteArrayBuffer();
        TempSend.WriteByte(this.UI.TableID);
        GameInfo.NetMgr.SendMessage((byte)eProtocol_Basketball.Message, (byte)eTableCommand.ChangeCoin, TempSend);
    }

    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
    }

    #endregion
    protected override void Free()
    {
    }

    /// <summary>
    /// Returns true to keep auto play going. A Repeat or WaitGetScore status always continues,
    /// since those rounds are not charged. Otherwise it stops when the rounds are used up and the
    /// cycle limit is on, or when a new paid chain is due and the balance is short. For example,
    /// with BuyMoney 100, a balance of 80 and mLastResult true, it returns false.
    /// </summary>
    bool CheckAutoStop()
    {
        if(GameInfo.LittleGameMgr.Status == (byte)eLittleGameStatus.Repeat)
        {
            return true;
        }
        else if(GameInfo.LittleGameMgr.Status == (byte)eLittleGameStatus.WaitGetScore)
        {
            return true;
        }
        else
        {
            if(mAutoCount <= 0 && mBasketballAutoStop.Cyclelimit)
            {
                return false;
            }
            if (PlayerCoin < GameInfo.LittleGameMgr.BuyMoney && mLastResult)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// In auto mode the stop checks run whatever mLastResult is, unlike Button_Continue. There is
    /// no busy check here, because Rcv_Start drops a reply that arrives while a round is running.
    /// </summary>
    void Button_Start(object vObject)
    {
        if (mAutoMode)
        {
            if (!CheckAutoStop() || mReadyEdnAuto)
            {
                DoNewGame();
                mBtn_CancelAuto.SetActive(false);
                mBtn_Auto.SetActive(true);
                mBtn_Start.SetActive(true);
                mAutoMode = false;

                rUI_SlotAutoStop mMsg = new rUI_SlotAutoStop();
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop((int)eGame.Basketball));
                return;
            }
        }

        PlayAudio(eBasketballAudioKind.Start);
        ByteArrayBuffer send = new ByteArrayBuffer();
        send.WriteByte(this.UI.TableID);
        GameInfo.NetMgr.SendMessage((byte)41, (byte)3, send);
    }

    /// <summary>
    /// Opens the auto settings dialog; auto play itself starts in DoStartAuto.
    /// </summary>
    void Button_Auto(object vObject)
    {
        rUI_SlotAutoStop vMsg = new rUI_SlotAutoStop();
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop((int)eGame.Basketball));
    }

    /// <summary>
    /// The balance check is skipped mid-chain because mLastResult is false there, so a short
    /// balance only blocks the start of a new chain. The count is loaded before Button_Start runs
    /// CheckAutoStop, so a CycleTime of 0 with the cycle limit on ends auto mode at once.
    /// </summary>
    public void DoStartAuto()
    {
        if (!CheckCanAuto() && mLastResult)
        {
            GameInfo.BubbleMsgMgr.AddMsg("金錢不足", "[FFFF00]", 1f);
            mBtn_CancelAuto.SetActive(false);
            mBtn_Auto.SetActive(true);
            mBtn_Start.SetActive(true);
            return;
        }
        mAutoCount = mBasketballAutoStop.CycleTime;
        mBtn_Auto.SetActive(false);
        mBtn_Start.SetActive(false);
        mBtn_Continue.SetActive(false);
        mAutoMode = true;
        mReadyEdnAuto = false;
        mBtn_CancelAuto.SetActive(true);
        Button_Start(null);
    }

    /// <summary>
    /// Like CheckAutoStop but tests only the balance against BuyMoney.
    /// </summary>
    bool CheckCanAuto()
    {
        if (GameInfo.LittleGameMgr.Status == (byte)eLittleGameStatus.Repeat)
        {
            return true;
        }
        else if (GameInfo.LittleGameMgr.Status == (byte)eLittleGameStatus.WaitGetScore)
        {
            return true;
        }
        else
        {
            if (PlayerCoin < GameInfo.LittleGameMgr.BuyMoney)
            {
                return false;
            }
        }
        return true;
    }

    void SetShader()
    {
        Shader vShader = Shader.Find("Unlit/Texture");
    }

    /// <summary>
    /// Replies are dropped while a round is in progress. On success, a new chain that is not
    /// waiting for a score is charged here on the client. For example, a balance of 1000 with
    /// BuyMoney 100 shows 900 and a "-100" bubble, and only such charged rounds lower mAutoCount.
    /// </summary>
    public void Rcv_Start(ByteArrayBuffer vMsg)
    {
        if (mStatusKind != 0)
        {
            return;
        }

        byte result = vMsg.ReadByte();
        if (result == 0)
        {
            if (mAutoMode)
            {
                DoNewGame();
            }
            if (mLastResult && GameInfo.LittleGameMgr.Status != (byte)eLittleGameStatus.WaitGetScore)
            {
                PlayerCoin -= GameInfo.LittleGameMgr.BuyMoney;
                GameInfo.BubbleMsgMgr.AddMsg((-GameInfo.LittleGameMgr.BuyMoney).ToString(), "[FFFF00]", 1f);
                if (mAutoMode)
                {
                    mAutoCount--;
                }
            }
            // A repeated round takes its count from the manager and clears it there, so the count
            // is used once.
            if (GameInfo.LittleGameMgr.Status == (byte)eLittleGameStatus.Repeat)
            {
                mContinueCount = GameInfo.LittleGameMgr.GetCount;
                GameInfo.LittleGameMgr.GetCount = 0;
            }
            if (mPanel_BonusTotalMoney.activeSelf)
            {
                mPanel_BonusTotalMoney.SetActive(false);
            }


            // The prize kind byte comes before the int prize money, after the result byte read
            // above.
            byte TempPrizeKind = vMsg.ReadByte();
            this.mRcv_Prize = (eBasketballPrizeKind)TempPrizeKind;
            int TempPrizeMoney = vMsg.ReadInt();
            this.mRcv_PrizeMoney = TempPrizeMoney;
            // Hands control to CheckKind, which starts the animations on the next frame.
            mStatusKind = 1;
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[result]), "[FFFF00]", 1f);
            mAutoMode = false;
            mBtn_CancelAuto.SetActive(false);
            mBtn_Auto.SetActive(true);
            mBtn_Start.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the opening, prize and result animations on fixed waits of 1, 2 and 1 seconds, then
    /// shows Continue. It does not touch mStatusKind or send any request.
    /// </summary>
    IEnumerator DoStart()
    {
        mBtn_Auto.SetActive(false);
        mBtn_Start.SetActive(false);
        mStartAni.SetActive(true);
        mBallRim.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        mStartAni.SetActive(false);
        mBallRim.SetActive(false);
        PlayPrizeAni();
        yield return new WaitForSeconds(2.0f);
        byte vPrize = (byte)mRcv_Prize;
        PlayResultAni((eBasketballPrizeKind)vPrize);
        yield return new WaitForSeconds(1.0f);
        mBtn_Continue.SetActive(true);
    }

    /// <summary>
    /// The manager status is cleared first, whatever the result, so later checks no longer see a
    /// repeat or pending score. A good reply gives the balance, the chain count and an end flag,
    /// read in that order; the reply then updates the win counter, highlights and bonus display,
    /// and moves on to state 5.
    /// </summary>
    public void Rcv_DoChangePrize(ByteArrayBuffer vMsg)
    {
        byte result = vMsg.ReadByte();
        GameInfo.LittleGameMgr.Status = (byte)eLittleGameStatus.None;
        if (result == 0)
        {
            mRcv_PlayerCoin = vMsg.ReadInt();
            byte TempContinueCount = vMsg.ReadByte();
            bool TempEnd = vMsg.ReadBool();
            mContinueCount = TempContinueCount;
            if (TempEnd)
            {
                // Only an ended chain is recorded in the prize list, with its final count.
                this.UI.PrizeList.DoRecord(mContinueCount);
            }
            if (mRcv_Prize == eBasketballPrizeKind.Win && TempContinueCount >= 1)
            {
                SetWinCount(TempContinueCount);
            }
            else if (mRcv_Prize == eBasketballPrizeKind.Bonus)
            {
                UI.AwardList.SetBonusShine();
            }
            // Added even when zero, so mTotalMoney keeps the whole chain's winnings for state 5.
            mTotalMoney += mRcv_PrizeMoney;
            if(mRcv_PrizeMoney > 0)
            {
                PlayAudio(eBasketballAudioKind.GetMoney);
                mPanel_Bonus.SetActive(true);
                mBonusMoney.NumJumper(0, mRcv_PrizeMoney, 2.0f);
                Button_PrizeComment(null);
                // A Bonus already lit its row through SetBonusShine, so only other kinds highlight
                // the row matching the chain count.
                if (mRcv_Prize != eBasketballPrizeKind.Bonus)
                {
                    UI.AwardList.SetShine(mContinueCount);
                }
            }
            mStatusKind = 5;
            // 2.3 s lets the result animation finish; an ended chain waits 3.0 s and replaces the
            // banners with the game-over one.
            if (!TempEnd)
            {
                mChangeStatusTimer = 2.3f;  //switch時間(結束ani)
            }
            else
            {
                mChangeStatusTimer = 3.0f;
                for (int i = 0; i < mTotalResult.Length; i++)
                {
                    mTotalResult[i].SetActive(false);
                }
                PlayResultAni(eBasketballPrizeKind.GameOver);
            }
            // Either setting ends auto play on the next start: the first when a chain ends, the
            // second when a Bonus is won.
            if (mAutoMode && TempEnd && mBasketballAutoStop.Lottory)
            {
                mReadyEdnAuto = true;
            }
            if (mAutoMode && mRcv_Prize == eBasketballPrizeKind.Bonus && mBasketballAutoStop.Bonuslimit)
            {
                mReadyEdnAuto = true;
            }
            // Saved last, so the next Rcv_Start charges only when this chain has ended.
            mLastResult = TempEnd;
        }
        else
        {
            mStatusKind = (byte)0;
            mChangeStatusTimer = 0.0f;
            mAutoMode = false;
            mBtn_CancelAuto.SetActive(false);
            mBtn_Start.SetActive(true);
            mBtn_Auto.SetActive(true);
        }
    }

    /// <summary>
    /// Maps each prize kind to its banner slot: Win 0, End 1, Bonus 2, GameOver 3, Replay 5. Any
    /// other kind shows nothing.
    /// </summary>
    void PlayResultAni(eBasketballPrizeKind vKind)
    {
        switch (vKind)
        {
            case eBasketballPrizeKind.Win:
                mTotalResult[0].SetActive(true);
                PlayAudio(eBasketballAudioKind.Win);
                break;
            case eBasketballPrizeKind.End:
                mTotalResult[1].SetActive(true);
                PlayAudio(eBasketballAudioKind.Lose);
                break;
            case eBasketballPrizeKind.GameOver:
                mTotalResult[3].SetActive(true);
                break;
            case eBasketballPrizeKind.Bonus:
                mTotalResult[2].SetActive(true);
                PlayAudio(eBasketballAudioKind.Win);
                break;
            case eBasketballPrizeKind.Replay:
                mTotalResult[5].SetActive(true);
                break;
        }

    }

    /// <summary>
    /// Picks a random clip from the list for the received kind; Range with int bounds excludes the
    /// upper bound, so every index from 0 to size-1 can come up. None and unknown kinds leave the
    /// name empty and show nothing. One of the two hit sounds is chosen at random as well.
    /// </summary>
    void PlayPrizeAni()
    {
        string vName = string.Empty;
        int vSize = 0;
        int vRand = 0;
        switch (mRcv_Prize)
        {
            case eBasketballPrizeKind.None:
                break;
            case eBasketballPrizeKind.Win:
                vSize = Const_Basketball.WinAniName.Length;
                vRand = UnityEngine.Random.Range(0, vSize);
                vName = Const_Basketball.WinAniName[vRand];
                break;
            case eBasketballPrizeKind.End:
                vSize = Const_Basketball.EndAniName.Length;
                vRand = UnityEngine.Random.Range(0, vSize);
                vName = Const_Basketball.EndAniName[vRand];
                break;
            case eBasketballPrizeKind.Bonus:
                vSize = Const_Basketball.BonusAniName.Length;
                vRand = UnityEngine.Random.Range(0, vSize);
                vName = Const_Basketball.BonusAniName[vRand];
                break;
            case eBasketballPrizeKind.Replay:
                vSize = Const_Basketball.ReplayName.Length;
                vRand = UnityEngine.Random.Range(0, vSize);
                vName = Const_Basketball.ReplayName[vRand];
                break;
            default:
                break;
        }

        if (vName == string.Empty || vName == string.Empty)
        {
            return;
        }
        mWinCount.Base.SetActive(true);
        mBasketballAni.Base.SetActive(true);
        mBasketballAni.BaseAni.Play(vName);
        int vRandom = UnityEngine.Random.Range(0, 2);
        if (vRandom == 0)
        {
            PlayAudio(eBasketballAudioKind.Hit1);
        }
        else
        {
            PlayAudio(eBasketballAudioKind.Hit2);
        }
    }

    /// <summary>
    /// Shows a two-digit count from sprites. 0 shows "basketball_UIN_00" with the tens digit
    /// hidden, 7 shows "basketball_UIN_07", and 12 sets the tens to "basketball_UIN_01" and the
    /// ones to "basketball_UIN_02". The zero path leaves the container's visibility alone;
    /// DoNewGame hides it.
    /// </summary>
    void SetWinCount(byte vCount)
    {
        if (vCount <= 0)
        {
            if (mWinCount.Number1.enabled)
            {
                mWinCount.Number1.enabled = false;
            }

            mWinCount.Number0.spriteName = "basketball_UIN_00";
            return;
        }
        if (!mWinCount.Base.activeSelf)
        {
            mWinCount.Base.SetActive(true);
        }
        if (vCount >= 10)
        {
            if (!mWinCount.Number1.enabled)
            {
                mWinCount.Number1.enabled = true;
            }
            if (!mWinCount.Number0.enabled)
            {
                mWinCount.Number0.enabled = true;
            }
            mWinCount.Number1.spriteName = "basketball_UIN_0" + (vCount / 10).ToString();
            mWinCount.Number0.spriteName = "basketball_UIN_0" + (vCount % 10).ToString();
        }
        else
        {
            if (mWinCount.Number1.enabled)
            {
                mWinCount.Number1.enabled = false;
            }
            mWinCount.Number0.spriteName = "basketball_UIN_0" + vCount.ToString();
        }
    }
    void SetJP(UInt64 vJP)
    {
        if (mLbl_JP == null)
        {
            return;
        }

        mLbl_JP.text = vJP.ToString();
    }

    /// <summary>
    /// Runs the timed animation sequence of DoStart without any server exchange.
    /// </summary>
    public void DoFakeStart()
    {
        StartCoroutine(DoStart());
    }

    public void DoFakeNewGame()
    {
        DoNewGame();
    }

    /// <summary>
    /// Restores a chain in progress from the manager's count: it shows Continue, switches to the
    /// prize list and sets the win counter. Because mContinueCount is set here, a later Rcv_Start
    /// on a Repeat status replaces it again.
    /// </summary>
    public void SetContinueGame()
    {
        mBtn_Continue.SetActive(true);
        Button_PrizeComment(null);
        mContinueCount = GameInfo.LittleGameMgr.GetCount;
        SetWinCount(GameInfo.LittleGameMgr.GetCount);
    }
}
