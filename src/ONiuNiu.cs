/*
 * Runs the client side of a five-seat card table played against a bank hand: it turns server
 * messages into stage changes, animates dealing, card flips and settlement, and sends the local
 * player's bets and multiplier choices. Rcv_NiuNiu is the entry point for server messages; stage
 * messages set mNextStage and call DoStageAction, and the deal and open-card payloads are parked
 * in mServerRevData for it to parse. Update then advances the timed animations each frame; they
 * share the countdown mKegTime and are tracked by the mDealCardStage, mOpenCardStage and
 * mTotalStage step bytes. Chip clicks gather in mTempBetData and go out through Send_Bet, with a
 * 0.3 s throttle between sends. The server echoes each seat's bet back and Rcv_BetResult applies
 * it. Seats are numbered 1 to 5 on the wire and stored at index seat minus one, so incoming seat
 * bytes are range-checked before use.
 */
using System.Collections;
using UnityEngine;
using LanmeLor.Memory;

public class ONiuNiu : OBaseTableGame
{
    // ========================================
    // ** Variable Define - Const
    // ========================================
    public readonly byte MAX_CardNum = 5;
    /// <summary>
    /// Number of seats and per-seat components; incoming seat bytes must be 1..MAX_PlayerNum
    /// because they index mNiuNiuPlayer after subtracting one.
    /// </summary>
    public readonly byte MAX_PlayerNum = 5;
    public readonly float MAX_CardMoveTime = 0.3f; //發牌移動時間
    public readonly float MAX_CardScatterTime = 0.12f; //發牌散開時間
    /// <summary>
    /// Also used as the delay before the first flip, so with five cards the open sequence lasts
    /// about 0.25 s.
    /// </summary>
    public readonly float MAX_CardShowTime = 0.05f; //發牌間隔時間
    /// <summary>
    /// The wager stage starts with StageTime set to this plus mMAXBetTime_Plus, 8.4 s, so the
    /// counter first shows 8.
    /// </summary>
    private readonly float mMAXBetTime = 8f; //玩家下注時間
    private readonly float mMAXBetTime_Plus = 0.4f; //玩家下注時間延長
    private readonly float mMAXDoubleTime = 7f; //玩家決定倍率時間
    /// <summary>
    /// Countdown set by SetGameTotal; when it runs out DoTotalDisplay moves the client from WinLost
    /// to Total on its own, without a server message.
    /// </summary>
    private readonly float MAX_WaitTotalTime1 = 1.5f;
    /// <summary>
    /// Delay set by SetGameResult before the win/lose effects appear in the Total stage.
    /// </summary>
    private readonly float MAX_WaitTotalTime2 = 0.7f;
    public readonly float MAX_WaitChangeTime = 0.3f;
    /// <summary>
    /// How long the Total sequence stays in its second step after SetWinLostPic before it returns
    /// to idle.
    /// </summary>
    private readonly float MAX_WinLostTime = 1f;
    public readonly float MAX_CardBackTime = 0.4f;
    /// <summary>
    /// Pause in SetGameEnd between the end-of-round effects and turning the cards face down.
    /// </summary>
    private readonly float MAX_WinCountTime = 2f;

    // ========================================
    // ** Variable Define - Declare
    // ========================================
    private Const_NiuNiu.ENiuStage mStage;
    /// <summary>
    /// Target stage; callers set it before calling DoStageAction, which reads it to choose the
    /// handler.
    /// </summary>
    private Const_NiuNiu.ENiuStage mNextStage;
    /// <summary>
    /// Payload of the last deal or open-card message; DoStageAction reads cards from it, so it must
    /// be assigned before the stage call.
    /// </summary>
    private ByteArrayBuffer mServerRevData;
    /// <summary>
    /// Card-face lookup indexed by the card byte from the server, in Const_NiuNiu.POKER_Texture
    /// order; entry 0 serves as the face-down image when cards are reset.
    /// </summary>
    private UITexture[] mPokeCard_Tex;
    private GameObject[] mPlayerInfo;
    private UISprite mWaitMask_SPR;
    private UISprite mCounter_SPR;
    /// <summary>
    /// Bet arrow, shown only when the wager title animation ends and hidden at every stage change
    /// or when bet time runs out.
    /// </summary>
    private GameObject mBetArror;
    /// <summary>
    /// Index 0 is the continue-bet button and index 1 the clear-bet button; their enabled state
    /// follows CheckCanContinueBet and CheckCanClearBet.
    /// </summary>
    private UIButton[] mBetCmdBtn;
    /// <summary>
    /// Five multiplier buttons, which send multipliers 1 to 5.
    /// </summary>
    private UIButton[] mDoubleBtn;
    private GameObject mDoubleMsgBox;
    private GameObject mStageKind;
    /// <summary>
    /// The bank's five card bytes, filled from the open-card payload and flipped one at a time by
    /// DoCardsDisplay.
    /// </summary>
    private rCardData_Niu mBankData;
    private rCardObj_Niu mBankCard;
    /// <summary>
    /// Bank hand result, replaced by Rcv_Clearing and read by SetGameTotal, SetBankCard and
    /// CheckPokerType.
    /// </summary>
    private rNNCompareType mBankTotal;
    private ONiuNiuPlayer[] mNiuNiuPlayer;
    /// <summary>
    /// Local seat's bet total as confirmed by the server (set through DoSetBetData).
    /// </summary>
    private rBCData mBetData;
    /// <summary>
    /// Last nonzero confirmed total from an earlier round; continue-bet needs it to be positive and
    /// affordable.
    /// </summary>
    private rBCData mBeforeBetData;
    /// <summary>
    /// Chip value clicked but not yet sent; Send_Bet zeroes it after sending.
    /// </summary>
    private rBCData mTempBetData;
    /// <summary>
    /// Set while a clear or continue request awaits its reply, so a second request is not sent; the
    /// replies and SetBetUIActive(true) clear it.
    /// </summary>
    public bool mIsCommanding;
    /// <summary>
    /// Set by DoNewGame; the wager stage calls DoNewGame itself only while this is still false.
    /// </summary>
    private bool mIsSetNewGame;
    /// <summary>
    /// Deal animation step: 0 idle, 1 waiting for the bank card to land, 2 start fanning, 3 waiting
    /// for the fan to finish.
    /// </summary>
    private byte mDealCardStage;
    /// <summary>
    /// Open animation step: 0 idle, 1 to 5 means that card number is flipped next, and 6 triggers
    /// the final layout in DoSetOpenCard.
    /// </summary>
    private byte mOpenCardStage;
    /// <summary>
    /// Settlement step: 0 idle, 1 waiting to show win/lose effects, 2 showing them.
    /// </summary>
    private byte mTotalStage;
    /// <summary>
    /// Single countdown shared by the deal, open and settlement sequences; each one reloads it, so
    /// two of them running at the same time would disturb each other.
    /// </summary>
    private float mKegTime;
    /// <summary>
    /// Whole seconds of StageTime before this tick's subtraction, compared with the new value to
    /// play a tick sound once per second.
    /// </summary>
    private int mOLDSTTime;
    /// <summary>
    /// Set to 1 after a continue bet is applied this round; while nonzero the continue button stays
    /// disabled.
    /// </summary>
    private byte mIsContinueBet;
    /// <summary>
    /// Point-announcement sounds indexed by point value 0 to 9.
    /// </summary>
    public TAudio[] mAud_Point = new TAudio[10];
    public TAudio mAud_Deal;
    public TAudio mAud_TimeUp;
    public TAudio mAud_Win;
    public TAudio mAud_Lose;
    public TAudio mAud_TimeReciprocal;
    public TAudio mAud_10NiuNiu;
    public TAudio mAud_10DNiuNiu;
    public TAudio mAud_NorNiuEffect;
    public TAudio mAud_DiaNiuEffect;

    // ========================================
    // ** Get & Set
    // ========================================
    public TUI_NiuNiu NiuNiuUI { get { return this.mUI as TUI_NiuNiu; } }
    public Const_NiuNiu.ENiuStage NiuNiuStage { get { return mStage; } }
    public UITexture[] PokeCard_Tex { get { return mPokeCard_Tex; } }
    public rNNCompareType BankTotal { get { return mBankTotal; } }
    public rBCData BetData { get { return mBetData; } }
    public rBCData BeforeBetData { get { return mBeforeBetData; } }
    public byte IsContinueBet { get { return mIsContinueBet; } set { mIsContinueBet = value; } }

    // ========================================
    // ** Init Method
    // ========================================
    // Awake
    protected override void Awake()
    {
        base.Awake();

        // Fixed placement and 0.648 scale of the table object in its parent.
        this.transform.localPosition = new Vector3(63f, -21f, 0f);
        this.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.transform.localScale = new Vector3(0.648f, 0.648f, 0.648f);
        // mUI must be set here, before any FindChild call below or in Init.
        this.mUI = GameInfo.UIMgr.GetUI(eUI.NiuNiu);

        // Each audio source is registered with the audio manager now but gets its clip later in
        // LoadAudio or LoadAllAudio; OnDestroy frees the same set.
        this.Aud_Music = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Music"), eAudio.Music);
        this.Aud_SingleBet = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_SingleBet"), eAudio.Sound);
        this.Aud_Command = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Command"), eAudio.Sound);
        this.NiuNiuUI.OUIPokerBet.Aud_ChangeChip = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_ChangeChip"), eAudio.Sound);
        this.mAud_Deal = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Deal"), eAudio.Sound);
        this.mAud_TimeUp = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_TimeUp"), eAudio.Sound);
        this.mAud_Win = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Win"), eAudio.Sound);
        this.mAud_Lose = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_Lose"), eAudio.Sound);
        this.mAud_TimeReciprocal = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_TimeReciprocal"), eAudio.Sound);
        for (int i = 0; i < 10; i++)
        {
            // Builds child names Aud_0Point to Aud_9Point, matching the indices of mAud_Point.
            this.mAud_Point[i] = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_" + i + "Point"), eAudio.Sound);
        }
        this.mAud_10NiuNiu = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_10NiuNiu"), eAudio.Sound);
        this.mAud_10DNiuNiu = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_10DNiuNiu"), eAudio.Sound);
        this.mAud_NorNiuEffect = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_NorNiuEffect"), eAudio.Sound);
        this.mAud_DiaNiuEffect = GameInfo.AudioMgr.Add(this.mUI.FindChild("Panel_NiuNiu/InfoContainer/Audios/Aud_DiaNiuEffect"), eAudio.Sound);

        // Loading continues as a coroutine; IsInitFinish becomes true only at the end of Init.
        this.StartCoroutine(Init());
    }

    // Start
    protected override void Start()
    {
    }

    // Update
    protected override void Update()
    {
        // Nothing runs, including base.Update, until CheckIsIntoFinish returns true.
        if (CheckIsIntoFinish() == false)
            return;

        if (IsReadyQuit)
            return;

        base.Update();
        // Advance the open-card and settlement animations, both driven by Time.deltaTime against
        // mKegTime.
        DoCardsDisplay();
        DoTotalDisplay();
    }

    // OnDestroy
    void OnDestroy()
    {
        // Frees every audio wrapper added in Awake, including the ten point sounds.
        this.Aud_Music.Free();
        this.Aud_SingleBet.Free();
        this.Aud_Command.Free();
        this.mAud_Deal.Free();
        this.mAud_TimeUp.Free();
        this.mAud_Win.Free();
        this.mAud_Lose.Free();
        this.mAud_TimeReciprocal.Free();
        for (int i = 0; i < 10; i++)
        {
            this.mAud_Point[i].Free();
        }
        this.mAud_10NiuNiu.Free();
        this.mAud_10DNiuNiu.Free();
        this.mAud_NorNiuEffect.Free();
        this.mAud_DiaNiuEffect.Free();
    }

    // 初始化
    protected override IEnumerator Init()
    {
        // Cap on one seat's total bet, checked in DoChipBet and shown in the over-limit messages.
        this.MaxBetMoney = 10000;
        mBetData = new rBCData();
        mBeforeBetData = new rBCData();
        mTempBetData = new rBCData();
        // 53 holders, used only for their mainTexture as a card-byte lookup; LoadCardTexture fills
        // them.
        mPokeCard_Tex = new UITexture[53];
        for (int i = 0; i < 53; i++)
        {
            mPokeCard_Tex[i] = new UITexture();
        }
        mBankData = new rCardData_Niu();
        mBankCard = new rCardObj_Niu();
        mBankTotal = new rNNCompareType();
        for (int j = 0; j < MAX_CardNum; j++)
        {
            mBankCard.Card_Tex[j] = mUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/Card" + (j + 1)).GetComponent<UITexture>();
            // Depths 4, 6, 8, 10 and 12 make later cards draw over earlier ones and leave the odd
            // depth above each card free for the frame, which SetBankCard puts at card depth plus
            // one.
            mBankCard.Card_Tex[j].depth = (j + 1) * 2 + 2;
            mBankCard.Card_Tex[j].gameObject.SetActive(false);
        }
        mBankCard.Card_Frame = mUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/CardFame/Card_Fame").GetComponent<UISprite>();
        mBankCard.Card_Frame.enabled = false;
        // The language suffix picks the localized art child.
        mBankCard.Card_Type = mUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/CardTypeArt" + GameInfo.RoleMgr.LanguageString).gameObject;
        mBankCard.Card_Type.transform.localScale = Vector3.one;
        mBankCard.Card_Type.transform.FindChild("DimNiuNiu").gameObject.SetActive(true);
        // Sorting order 1 for this renderer inside the dimmed art.
        mBankCard.Card_Type.transform.FindChild("DimNiuNiu/UIB_ef_02").gameObject.GetComponent<Renderer>().sortingOrder = 1;
        mBankCard.Card_Type.SetActive(false);
        mBankCard.Card_Kind = mUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/DrawWord").GetComponent<UISprite>();
        mBankCard.Card_Kind.gameObject.SetActive(false);
        mBankCard.Card_Point[0] = mUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/Points/Num").GetComponent<UISprite>();
        mBankCard.Card_Point[1] = mUI.FindChild("Panel_NiuNiu/InfoContainer/Bank/Points/Point").GetComponent<UISprite>();
        mBankCard.Card_Point[0].gameObject.SetActive(false);
        mBankCard.Card_Point[1].gameObject.SetActive(false);

        mPlayerInfo = new GameObject[MAX_PlayerNum];
        mNiuNiuPlayer = new ONiuNiuPlayer[MAX_PlayerNum];
        // Next screen direction to hand to a remote seat; it skips the fixed direction, which is
        // reserved for the local player.
        byte vDirCount = 1;
        for (int i = 0; i < MAX_PlayerNum; i++)
        {
            // RealSeatIndex is 1-based, so it is compared with i + 1. The local seat always sits
            // at FIX_PlayerDir, and the other seats take the remaining directions in order.
            // Example with a fixed direction of 3 and local seat 2: seats 1 to 5 get directions 1,
            // 3, 2, 4, 5.
            if (NiuNiuUI.RealSeatIndex == i + 1)
            {
                mPlayerInfo[i] = mUI.FindChild("Panel_NiuNiu/InfoContainer/PlayerInfo/PlayerInfo" + Const_NiuNiu.FIX_PlayerDir).gameObject;
                mNiuNiuPlayer[i] = mPlayerInfo[i].AddComponent<ONiuNiuPlayer>();
                mNiuNiuPlayer[i].Direction = Const_NiuNiu.FIX_PlayerDir;
            }
            else
            {
                // When the counter reaches the reserved direction it jumps past it, so no two
                // seats share a panel.
                if (vDirCount == Const_NiuNiu.FIX_PlayerDir)
                {
                    vDirCount = (byte)(Const_NiuNiu.FIX_PlayerDir + 1);
                }
                mPlayerInfo[i] = mUI.FindChild("Panel_NiuNiu/InfoContainer/PlayerInfo/PlayerInfo" + vDirCount).gameObject;
                mNiuNiuPlayer[i] = mPlayerInfo[i].AddComponent<ONiuNiuPlayer>();
                mNiuNiuPlayer[i].Direction = vDirCount;
                vDirCount++;
            }
            // Panels start hidden; SetPlayerInfo turns on the ones with players.
            mPlayerInfo[i].SetActive(false);
        }

        // Enlarges the localized stage-kind art before it is cached just below.
        mUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind" + GameInfo.RoleMgr.LanguageString).transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
        mWaitMask_SPR = mUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/WaitBackground").GetComponent<UISprite>();
        this.StageKind_Sprite = mUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind" + GameInfo.RoleMgr.LanguageString).GetComponent<UISprite>();
        this.StageKindBg_Sprite = mUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind/StageBackground").GetComponent<UISprite>();
        // Three stage-point markers, hidden at start and hidden again when DoStageAction ends the
        // just-joined wait.
        for (int i = 0; i < 3; i++)
        {
            this.StagePoint[i] = mUI.FindChild("Panel_NiuNiu/InfoContainer/Foreground/StageKind/StagePoint" + (i + 1));
            this.StagePoint[i].SetActive(false);
        }

        mStageKind = mUI.FindChild("Panel_NiuNiu/InfoContainer/Table/StageTitle");
        StageTitle_Sprite = mUI.FindChild("Panel_NiuNiu/InfoContainer/Table/StageTitle/StageKind").GetComponent<UISprite>();
        StageTitleBg_Sprite = mUI.FindChild("Panel_NiuNiu/InfoContainer/Table/StageTitle/StageBackground").GetComponent<UISprite>();
        mStageKind.SetActive(false);
        mCounter_SPR = mUI.FindChild("Panel_NiuNiu/InfoContainer/Table/Time").GetComponent<UISprite>();
        mCounter_SPR.enabled = false;
        mBetArror = mUI.FindChild("Panel_NiuNiu/InfoContainer/Table/Arrow");
        mBetArror.SetActive(false);
        mBetCmdBtn = new UIButton[2];
        mBetCmdBtn[0] = mUI.FindChild(Const_NiuNiu.BetContainer + GameInfo.RoleMgr.LanguageString + "/Button_01").GetComponent<UIButton>();
        mBetCmdBtn[1] = mUI.FindChild(Const_NiuNiu.BetContainer + GameInfo.RoleMgr.LanguageString + "/Button_02").GetComponent<UIButton>();
        // Continue and clear buttons use handlers from the base class.
        mUI.OnUIClick(mBetCmdBtn[0].gameObject, Button_ContinueBet, null);
        mUI.OnUIClick(mBetCmdBtn[1].gameObject, Button_ClearBet, null);
        mDoubleBtn = new UIButton[5];
        for (int i = 0; i < 5; i++)
        {
            mDoubleBtn[i] = mUI.FindChild("Panel_NiuNiu/Container/CommandContainer/Button_0" + (i + 1)).GetComponent<UIButton>();
            // The boxed byte i + 1 is handed back to Button_Double, which unboxes it as byte and
            // sends it as the multiplier.
            mUI.OnUIClick(mDoubleBtn[i].gameObject, Button_Double, (byte)(i + 1));
            mDoubleBtn[i].gameObject.SetActive(false);
        }
        mDoubleMsgBox = mUI.FindChild("Panel_NiuNiu/Container/DoubleMsgBox" + GameInfo.RoleMgr.LanguageString);
        mDoubleMsgBox.transform.localScale = Vector3.one;
        mDoubleMsgBox.SetActive(false);
        // Yes sends multiplier 1 and No sends 0 through the same Send_Double message.
        mUI.OnUIClick(Const_NiuNiu.DoubleMsgBox + GameInfo.RoleMgr.LanguageString + "/Button_Yes", Button_DoDouble, null);
        mUI.OnUIClick(Const_NiuNiu.DoubleMsgBox + GameInfo.RoleMgr.LanguageString + "/Button_No", Button_NoDouble, null);
        mUI.OnUIClick("Panel_NiuNiu/InfoContainer/Table/BetClick", Button_Chip_Click, null);
        // Bet panels start slid off-screen and betting disabled.
        SetBetUIActive(false);

        // 載入資源        
        yield return this.StartCoroutine(LoadCardTexture());
        yield return this.StartCoroutine(LoadAudio("Aud_Background", "BackgroundMusic"));
        yield return this.StartCoroutine(LoadAudio("Aud_Lose", "Lose"));
        yield return this.StartCoroutine(LoadAudio("Aud_Win", "Win"));
        yield return this.StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return this.StartCoroutine(LoadAllAudio("Aud_CardType"));
        // Marks the end of loading; set only after every awaited load has returned.
        IsInitFinish = true;
    }

    protected override bool CheckIsInGame()
    {
        //遊戲中不可離開
        return (true);
    }

    protected override bool CheckCanAction()
    {
        //等待下一局遊戲開始中不能執行動作
        return (true);
    }

    /// <summary>
    /// DoChangeCoin calls this before sending the change-coin request.
    /// </summary>
    protected override bool CheckCanChangeCoin()
    {
        return (true);
    }

    /// <summary>
    /// Loads one named clip from the language-specific folder under persistentDataPath. Only three
    /// names are attached to sources; for any other name the result is just disposed.
    /// </summary>
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/Audios/";
        yield return this.StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
        // Background music loops and starts at once; if nothing loaded the clip is cleared, so the
        // source plays nothing.
        if (vName == "Aud_Background")
        {
            if (vObject.Obj != null)
            {
                Aud_Music.clip = vObject.Obj as AudioClip;
                Aud_Music.playOnAwake = false;
                Aud_Music.loop = true;
                Aud_Music.Play();
            }
            else
                Aud_Music.clip = null;
        }

        if (vName == "Aud_Lose")
        {
            if (vObject.Obj != null)
            {
                mAud_Lose.clip = vObject.Obj as AudioClip;
                mAud_Lose.playOnAwake = false;
                mAud_Lose.loop = false;
            }
        }

        if (vName == "Aud_Win")
        {
            if (vObject.Obj != null)
            {
                mAud_Win.clip = vObject.Obj as AudioClip;
                mAud_Win.playOnAwake = false;
                mAud_Win.loop = false;
            }
        }

        // Dispose runs after the clips have been taken from the result object.
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Loads a whole group of clips and assigns them to sources by asset name. Names that match no
    /// source are ignored, and if two assets share a name the later one wins.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/Audios/";
        yield return this.StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));
        if (vName == "Aud_Game")
        {
            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    // These name checks are independent ifs rather than else-ifs, so every object
                    // is compared against every name.
                    if (vObject.Objs[i].name == "SingleBet_Chip")
                    {
                        Aud_SingleBet.clip = vObject.Objs[i] as AudioClip;
                        Aud_SingleBet.playOnAwake = false;
                        Aud_SingleBet.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeUp")
                    {
                        mAud_TimeUp.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeUp.playOnAwake = false;
                        mAud_TimeUp.loop = false;
                    }
                    if (vObject.Objs[i].name == "DealCard")
                    {
                        mAud_Deal.clip = vObject.Objs[i] as AudioClip;
                        mAud_Deal.playOnAwake = false;
                        mAud_Deal.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeReciprocal")
                    {
                        mAud_TimeReciprocal.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeReciprocal.playOnAwake = false;
                        mAud_TimeReciprocal.loop = false;
                    }
                    if (vObject.Objs[i].name == "Command_Button")
                    {
                        Aud_Command.clip = vObject.Objs[i] as AudioClip;
                        Aud_Command.playOnAwake = false;
                        Aud_Command.loop = false;
                    }
                    if (vObject.Objs[i].name == "ChangeChip")
                    {
                        NiuNiuUI.OUIPokerBet.Aud_ChangeChip.clip = vObject.Objs[i] as AudioClip;
                        NiuNiuUI.OUIPokerBet.Aud_ChangeChip.playOnAwake = false;
                        NiuNiuUI.OUIPokerBet.Aud_ChangeChip.loop = false;
                    }
                }
            }
        }

        if (vName == "Aud_CardType")
        {
            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    // Maps asset names 0Point to 9Point onto mAud_Point[0..9]; break stops at the
                    // first match.
                    for (int j = 0; j < 10; j++)
                    {
                        if (vObject.Objs[i].name == j + "Point")
                        {
                            mAud_Point[j].clip = vObject.Objs[i] as AudioClip;
                            mAud_Point[j].playOnAwake = false;
                            mAud_Point[j].loop = false;
                            break;
                        }
                    }
                    if (vObject.Objs[i].name == "10NiuNiu")
                    {
                        mAud_10NiuNiu.clip = vObject.Objs[i] as AudioClip;
                        mAud_10NiuNiu.playOnAwake = false;
                        mAud_10NiuNiu.loop = false;
                    }
                    if (vObject.Objs[i].name == "10DNiuNiu")
                    {
                        mAud_10DNiuNiu.clip = vObject.Objs[i] as AudioClip;
                        mAud_10DNiuNiu.playOnAwake = false;
                        mAud_10DNiuNiu.loop = false;
                    }
                    if (vObject.Objs[i].name == "NorNiuEffect")
                    {
                        mAud_NorNiuEffect.clip = vObject.Objs[i] as AudioClip;
                        mAud_NorNiuEffect.playOnAwake = false;
                        mAud_NorNiuEffect.loop = false;
                    }
                    if (vObject.Objs[i].name == "DiaNiuEffect")
                    {
                        mAud_DiaNiuEffect.clip = vObject.Objs[i] as AudioClip;
                        mAud_DiaNiuEffect.playOnAwake = false;
                        mAud_DiaNiuEffect.loop = false;
                    }
                }
            }
        }
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Loads every card texture and places each one at the index of its name in
    /// Const_NiuNiu.POKER_Texture, so the card byte from the server can index mPokeCard_Tex
    /// directly.
    /// </summary>
    private IEnumerator LoadCardTexture()
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/Mats/";
        yield return this.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_Card", vObject));
        for (int i = 0; i < Const_NiuNiu.POKER_Texture.Length; i++)
        {
            // Both loops run to POKER_Texture.Length, so the loaded set is expected to hold at
            // least that many objects, and POKER_Texture must not exceed the 53 slots of
            // mPokeCard_Tex.
            for (int j = 0; j < Const_NiuNiu.POKER_Texture.Length; j++)
            {
                if (vObject.Objs[j].name == Const_NiuNiu.POKER_Texture[i])
                {
                    mPokeCard_Tex[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }
        vObject.Dispose();
        vObject = null;
    }

    //===============================================
    //● Method
    //===============================================
    //-----------------------------------------------
    //- 設定下注介面可視性動畫
    //
    //-----------------------------------------------                 
    private void SetBetUIActive(bool vActive)
    {
        // Hiding slides both bet panels to x = 1000, off-screen. Showing slides them back over
        // MAX_CardMoveTime and also releases mIsCommanding.
        if (vActive == false)
        {
            TweenPosition.Begin(this.NiuNiuUI.PokerBet, MAX_CardMoveTime, new Vector3(1000f, 0f, 0f));
            TweenPosition.Begin(this.NiuNiuUI.BetContainer, MAX_CardMoveTime, new Vector3(1000f, 10f, 0f));
        }
        else
        {
            TweenPosition.Begin(this.NiuNiuUI.PokerBet, MAX_CardMoveTime, new Vector3(30f, 0f, 0f));
            TweenPosition.Begin(this.NiuNiuUI.BetContainer, MAX_CardMoveTime, new Vector3(0f, 10f, 0f));
            mIsCommanding = false;
        }
        // CanStartBet follows the panel state, so betting is allowed only while the panels are
        // shown.
        this.CanStartBet = vActive;
    }
    private void SetCommandUIActive(bool vActive)
    {
        // Showing re-enables all five multiplier buttons and releases mIsCommanding before the
        // command container slides in; hiding only slides it to x = 1000.
        if (vActive == true)
        {
            for (int i = 0; i < 5; i++)
            {
                mDoubleBtn[i].isEnabled = true;
            }
            mIsCommanding = false;
            TweenPosition.Begin(this.NiuNiuUI.CommandContainer, MAX_CardMoveTime, new Vector3(0f, 10f, 0f));
        }
        else
        {
            TweenPosition.Begin(this.NiuNiuUI.CommandContainer, MAX_CardMoveTime, new Vector3(1000f, 10f, 0f));
        }
    }
    //-----------------------------------------------
    //- 加倍按鈕回呼
    //
    //-----------------------------------------------
    void Button_Double(object vObject)
    {
        // The object is the boxed byte registered in Init; only values 1 to 5 produce a message.
        byte vDValue = (byte)vObject;
        switch (vDValue)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            ByteArrayBuffer vMessage = new ByteArrayBuffer();
            // Send_Double payload: table id byte, own seat byte, multiplier byte.
            vMessage.WriteByte(TableID);
            vMessage.WriteByte(MineSeatIdx);
            vMessage.WriteByte(vDValue);
            GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_Double, vMessage);
     		break;
        }
    }

    void Button_DoDouble(object vObject)
    {
        ByteArrayBuffer vMessage = new ByteArrayBuffer();
        // Accepting the prompt sends multiplier 1; DoRcvDoubleBet then adds one more base bet,
        // which doubles the stake.
        byte vDValue = 1;
        vMessage.WriteByte(TableID);
        vMessage.WriteByte(MineSeatIdx);
        vMessage.WriteByte(vDValue);
        GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_Double, vMessage);
        this.Aud_Command.Play();
        mDoubleMsgBox.SetActive(false);
    }

    void Button_NoDouble(object vObject)
    {
        ByteArrayBuffer vMessage = new ByteArrayBuffer();
        // Declining sends 0; on the receiving side DoRcvDoubleBet ignores a multiplier of 0.
        byte vDValue = 0;
        vMessage.WriteByte(TableID);
        vMessage.WriteByte(MineSeatIdx);
        vMessage.WriteByte(vDValue);
        GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_Double, vMessage);
        this.Aud_Command.Play();
        mDoubleMsgBox.SetActive(false);
    }
    //-----------------------------------------------
    //- 設定新局
    //
    //-----------------------------------------------   
    protected override void DoNewGame()
    {
        // Clears bank and seat cards and totals first.
        DoHideTableInfo();
        // Must come before DoClearBetData, which zeroes BetData; this keeps the last nonzero total
        // for continue-bet.
        DoSetBeforeBetData();
        // Refunds any displayed bet of the local seat into its money and hides its chips.
        DoClearBetData(MineSeatIdx);
        // Unsent chip clicks from the last round are dropped.
        mTempBetData.TotalMoney = 0;
        SetBetUIActive(false);
        mDealCardStage = 0;
        mOpenCardStage = 0;
        mIsSetNewGame = true;
        mOLDSTTime = 0;
    }


    //-----------------------------------------------
    //- 玩家操作時間
    //
    //-----------------------------------------------
    protected override void DoBetTimeReciprocal()
    {
        // Counts down only in the wager and multiplier stages, and only while the counter is
        // visible; once time runs out the counter is disabled and this stops.
        if (mStage == Const_NiuNiu.ENiuStage.ENNStage_BeginWager || mStage == Const_NiuNiu.ENiuStage.ENNStage_DouBleBet)
        {
            if (mCounter_SPR.enabled)
            {
                // Whole seconds are taken before the subtraction so a change of second can be
                // detected.
                mOLDSTTime = (int)StageTime;
                if (StageTime > 0f)
                {
                    StageTime -= (float)RealTick;
                }
                // Clamped to 0..9 to match the single-digit counter sprites BJ_numc_00 to
                // BJ_numc_09.
                int vIdx = (int)StageTime;
                if (vIdx >= 10)
                {
                    vIdx = 9;
                }
                if (vIdx < 0)
                {
                    vIdx = 0;
                }
                // A sound plays only when the whole second changes. Example: StageTime going from
                // 1.02 to 0.98 gives old 1 and new 0, so the time-up sound plays; from 3.01 to
                // 2.99 the tick sound plays.
                if (mOLDSTTime != vIdx)
                {
                    if (vIdx == 0)
                        mAud_TimeUp.Play();
                    else
                        mAud_TimeReciprocal.Play();
                }
                mCounter_SPR.spriteName = "BJ_numc_0" + vIdx;
                // After time runs out, the wager stage closes the bet panels and arrow, and the
                // multiplier stage closes the prompt; both hide the counter.
                if (StageTime < 0f)
                {
                    if (mStage == Const_NiuNiu.ENiuStage.ENNStage_BeginWager)
                    {
                        //下注時間到
                        this.SetBetUIActive(false);
                        mCounter_SPR.spriteName = string.Empty;
                        mCounter_SPR.enabled = false;
                        mBetArror.SetActive(false);
                    }
                    else
                    {
                        //加倍時間到
                        mDoubleMsgBox.SetActive(false);
                        mCounter_SPR.spriteName = string.Empty;
                        mCounter_SPR.enabled = false;
                    }
                }
            }
        }
    }

    //-----------------------------------------------
    //- 連續點擊時間
    //
    //-----------------------------------------------    
    protected override void DoSendBetDelay()
    {
        // SendBetDelayTime acts as a throttle: below -10 means idle. Send_Bet sets it to 0.3; it
        // counts down, and once negative it goes back to idle and any chips clicked meanwhile are
        // sent in one message. Example: a click at 0 s is sent at once, clicks at 0.1 s and 0.2 s
        // pile up, and about 0.3 s later they go out together, which restarts the throttle.
        if (SendBetDelayTime > -10f)
        {
            if (SendBetDelayTime >= 0f)
            {
                SendBetDelayTime -= (float)RealTick;
            }
            else
            {
                // Reset to idle before Send_Bet, which sets the throttle to 0.3 again if it sends.
                SendBetDelayTime = -11f;
                if (CheckIsCanStartBet() && mTempBetData.TotalMoney > 0)
                {
                    Send_Bet(mTempBetData.TotalMoney);
                }
            }
        }
    }

    //-----------------------------------------------
    //- 發牌動畫
    //
    //-----------------------------------------------
    protected override void DoDealDisplay()
    {
        // Step 1 waits for the bank card flown by DoDealCards. It then puts all five bank cards
        // visible at the landing spot.
        if (mDealCardStage == 1)
        {
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0f)
            {
                mKegTime = 0;
                mDealCardStage = 2;
                for (int i = 0; i < MAX_CardNum; i++)
                {
                    mBankCard.Card_Tex[i].transform.localPosition = Const_NiuNiu.POKER_CARDMOVEPOS[0];
                    mBankCard.Card_Tex[i].gameObject.SetActive(true);
                }
            }
        }
        else if (mDealCardStage == 2)
        {
            // Step 2 starts one tween per card from the landing spot to its fan slot and arms the
            // step-3 wait.
            Vector3 vP = Const_NiuNiu.POKER_CARDMOVEPOS[0];
            for (int i = 0; i < MAX_CardNum; i++)
            {
                TweenPosition.Begin(mBankCard.Card_Tex[i].gameObject, MAX_CardScatterTime, vP + Const_NiuNiu.POKER_FIVECARDSPOS[i]);
            }
            mDealCardStage = 3;
            mKegTime = MAX_CardScatterTime;
        }
        else if (mDealCardStage == 3){
            // Step 3 snaps the cards to their slots once the scatter time has passed, then returns
            // to idle.
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0f)
            {
                Vector3 vP = Const_NiuNiu.POKER_CARDMOVEPOS[0];
                Vector3 vInterval = new Vector3(1f, 1f, 1f);
                for (int i = 0; i < MAX_CardNum; i++)
                {
                    mBankCard.Card_Tex[i].transform.localPosition = vP + Const_NiuNiu.POKER_FIVECARDSPOS[i] - vInterval;
                    // Only this last assignment takes effect: the fan slot plus one unit on each
                    // axis.
                    mBankCard.Card_Tex[i].transform.localPosition = vP + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vInterval;
                }
                mKegTime = 0;
                mDealCardStage = 0;
            }
        }
    }

    //-----------------------------------------------
    //- 牌上秀動畫
    //
    //-----------------------------------------------
    private void DoCardsDisplay()
    {
        // Runs only during stages 1 to 5; DoOpenCards starts it at 1.
        if (mOpenCardStage < 1 || mOpenCardStage > MAX_CardNum)
            return;

        mKegTime -= Time.deltaTime;
        if (mKegTime <= 0f)
        {
            // Stage n flips card n - 1 for the bank and for every seat, with each card byte
            // indexing mPokeCard_Tex.
            byte vCount = (byte)(mOpenCardStage - 1);
            byte vData = mBankData.Cards[vCount];
            mBankCard.Card_Tex[vCount].mainTexture = mPokeCard_Tex[vData].mainTexture;
            for (int i = 0; i < MAX_PlayerNum; i++)
            {
                byte vPData = mNiuNiuPlayer[i].CardData.Cards[vCount];
                mNiuNiuPlayer[i].SetPokerCard(vCount, vPData);
            }
            mKegTime = MAX_CardShowTime;
            mOpenCardStage++;
            // After the fifth flip the stage is 6, and DoSetOpenCard redraws all cards and returns
            // the stage to 0.
            if (mOpenCardStage > MAX_CardNum)
            {
                DoSetOpenCard();
            }
        }
    }

    //-----------------------------------------------
    //- 結算動畫
    //
    //-----------------------------------------------
    private void DoTotalDisplay()
    {
        // In WinLost the countdown from SetGameTotal runs out, and the client enters the Total
        // stage by calling DoStageAction itself; mStage becomes Total, so this fires once.
        if (mStage == Const_NiuNiu.ENiuStage.ENNStage_WinLost)
        {
            mKegTime -= Time.deltaTime;
            if (mKegTime <= 0f)
            {
                mNextStage = Const_NiuNiu.ENiuStage.ENNStage_Total;
                DoStageAction();
            }
        }
        else if (mStage == Const_NiuNiu.ENiuStage.ENNStage_Total)
        {
            // In Total, step 1 waits MAX_WaitTotalTime2 from SetGameResult and then shows the
            // win/lose effects; step 2 waits MAX_WinLostTime and then goes idle.
            if (mTotalStage > 0)
            {
                mKegTime -= Time.deltaTime;
                if (mKegTime <= 0f)
                {
                    if (mTotalStage == 1)
                    {
                        mTotalStage = 2;
                        mKegTime = MAX_WinLostTime;
                        SetWinLostPic();
                    }
                    else if (mTotalStage == 2)
                    {
                        mTotalStage = 0;
                        mKegTime = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Marks each seat's moving chip sprites as changed so the UI redraws them, up to the seat's
    /// mMaxBetChipNum.
    /// </summary>
    protected override void DoChipUpdate()
    {
        for (int k = 0; k < MAX_PlayerNum; k++)
        {
            for (int j = 0; j < mNiuNiuPlayer[k].mMaxBetChipNum; j++)
            {
                mNiuNiuPlayer[k].PlayerCard.Card_MoveChip_Sprite[j].MarkAsChanged();
            }
        }
    }

    //-----------------------------------------------
    //- 遊戲階段動作
    //
    //----------------------------------------------- 
    protected override void DoStageAction()
    {
        // After joining mid-round, stage messages other than ReadyGame and BeginWager return here
        // without changing mStage. The first of those two removes the waiting overlay and stage
        // markers.
        if (IsJustInto == true)
        {
            if (mNextStage == Const_NiuNiu.ENiuStage.ENNStage_ReadyGame)
            {
                IsJustInto = false;
            }
            else if (mNextStage == Const_NiuNiu.ENiuStage.ENNStage_BeginWager)
            {
                IsJustInto = false;
            }
            else
            {
                return;
            }
            if (IsJustInto == false)
            {
                mWaitMask_SPR.gameObject.SetActive(false);
                StageKind_Sprite.gameObject.SetActive(false);
                for (int k = 0; k < 3; k++)
                {
                    StagePoint[k].SetActive(false);
                }
                CalcSecond = 0f;
            }
        }

        // Leftovers of the previous stage are removed: multiplier prompt, counter and bet arrow.
        if (mDoubleMsgBox.activeSelf)
            mDoubleMsgBox.SetActive(false);

        if (mCounter_SPR.enabled)
        {
            mCounter_SPR.spriteName = string.Empty;
            mCounter_SPR.enabled = false;
        }
        if (mBetArror.activeSelf)
            mBetArror.SetActive(false);

        // Reused as the entry count when reading the deal and open-card payloads.
        byte j = 0;
        switch (mNextStage)
        {
            case Const_NiuNiu.ENiuStage.ENNStage_ReadyGame:
                DoNewGame();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_BeginWager:
                // DoNewGame runs here only if no earlier ReadyGame already ran it.
                if (mIsSetNewGame == false)
                    DoNewGame();
                SetBetUIActive(true);
                SetContinueButton();
                SetClearButton();
                mCounter_SPR.spriteName = string.Empty;
                mCounter_SPR.enabled = true;
                // 8 s plus 0.4 s; DoBetTimeReciprocal counts it down.
                StageTime = mMAXBetTime + mMAXBetTime_Plus;
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_DealCard:
                SetBetUIActive(false);
                for (int k = 0; k < MAX_CardNum; k++)
                {
                    mBankCard.Card_Tex[k].gameObject.SetActive(true);
                }
                // Deal payload: entry count, then for each entry a seat byte, bet int, money int
                // and the first two card bytes.
                j = mServerRevData.ReadByte();
                for (int i = 0; i < j; i++)
                {
                    byte vPCount = mServerRevData.ReadByte();
                    int vBetMoney = mServerRevData.ReadInt();
                    int vMoney = mServerRevData.ReadInt();
                    byte vCard1 = mServerRevData.ReadByte();
                    byte vCard2 = mServerRevData.ReadByte();
                    // All five fields are read before the seat check, so an out-of-range entry is
                    // skipped without misaligning the rest of the buffer.
                    if (vPCount < 1 || vPCount > MAX_PlayerNum)
                        continue;
                    mNiuNiuPlayer[vPCount - 1].SetBetMoney(vBetMoney);
                    mNiuNiuPlayer[vPCount - 1].SetHaveMoney(vMoney);
                    mNiuNiuPlayer[vPCount - 1].CardData.Cards[0] = vCard1;
                    mNiuNiuPlayer[vPCount - 1].CardData.Cards[1] = vCard2;
                    // IsPlayedGame becomes true the first time the local seat appears in a deal.
                    if (IsPlayedGame == false)
                    {
                        if (vPCount == MineSeatIdx)
                        {
                            IsPlayedGame = true;
                        }
                    }
                }
                DoDealCards();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_DouBleBet:
                DoDoubleInfo();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_CombSelect:
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_OpenCard:
                // Open-card payload: five bank card bytes, an entry count, then for each entry a
                // seat byte followed by that seat's cards 3 to 5.
                for (int k = 0; k < MAX_CardNum; k++)
                {
                    mBankData.Cards[k] = mServerRevData.ReadByte();
                }
                j = mServerRevData.ReadByte();
                for (int i = 0; i < j; i++)
                {
                    byte vPCount = mServerRevData.ReadByte();
                    if (vPCount < 1 || vPCount > MAX_PlayerNum)
                        continue;
                    mNiuNiuPlayer[vPCount - 1].CardData.Cards[2] = mServerRevData.ReadByte();
                    mNiuNiuPlayer[vPCount - 1].CardData.Cards[3] = mServerRevData.ReadByte();
                    mNiuNiuPlayer[vPCount - 1].CardData.Cards[4] = mServerRevData.ReadByte();
                }
                DoOpenCards();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_WinLost:
                // Relies on Rcv_Clearing having filled mBankTotal and the seat totals before this
                // call.
                SetGameTotal();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_Total:
                SetGameResult();
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_End:
                StartCoroutine(SetGameEnd());
                break;
        }
        // mStage changes only after the handler has run, so code inside the switch still sees the
        // previous stage.
        mStage = mNextStage;
        SetStageWord_Effect(mStage);
    }

    // 設階段特效字
    private void SetStageWord_Effect(Const_NiuNiu.ENiuStage vStage)
    {
        // X just beyond the left screen edge: half the screen width plus half the title
        // background. Example: a 1280-wide screen and a 200-wide background give -740.
        float vPX = 0 - (GameInfo.UIMgr.GameScreenSize.x / 2 + StageTitleBg_Sprite.width / 2);
        switch (vStage)
        {
            case Const_NiuNiu.ENiuStage.ENNStage_ReadyGame:
                // ReadyGame shows the localized Start title at 218 by 62 and parks it off-screen
                // at y = 100 for MoveStageTitle to slide in.
                StageTitle_Sprite.spriteName = "Start" + GameInfo.RoleMgr.LanguageString;
                StageTitle_Sprite.GetComponent<UIWidget>().width = 218;
                StageTitle_Sprite.GetComponent<UIWidget>().height = 62;
                mStageKind.transform.localPosition = new Vector3(vPX, 100, 0);
                mStageKind.SetActive(true);
                break;                
            // BeginWager leaves the title as it is; MoveStageTitle swaps it.
            case Const_NiuNiu.ENiuStage.ENNStage_BeginWager:                
                break;
            default:
                if (mStageKind.activeSelf)
                    mStageKind.SetActive(false);
                break;
        }
        // Started for every stage; only ReadyGame and BeginWager have moves.
        StartCoroutine(MoveStageTitle(vStage));
    }

    private IEnumerator MoveStageTitle(Const_NiuNiu.ENiuStage vStage)
    {
        float vPX = 0 - (GameInfo.UIMgr.GameScreenSize.x / 2 + StageTitleBg_Sprite.width / 2);
        switch (vStage)
        {
            case Const_NiuNiu.ENiuStage.ENNStage_ReadyGame:
                mStageKind.transform.localPosition = new Vector3(vPX, 100, 0);
                // Slides in over 0.2 s, then snaps to x = 0 so the title ends exactly centered.
                TweenPosition.Begin(mStageKind, 0.2f, new Vector3(-1, 100, 0));
                yield return new WaitForSeconds(0.2f);
                mStageKind.transform.localPosition = new Vector3(0, 100, 0);
                break;
            case Const_NiuNiu.ENiuStage.ENNStage_BeginWager:
                // Wager sequence: slide the Start title out left, hide it for 0.2 s, swap in the
                // Wager title, and slide it back to the center. After 1 s it jumps to the top-left
                // corner and shows the bet arrow.
                TweenPosition.Begin(mStageKind, 0.2f, new Vector3(vPX + 1, 100, 0));
                yield return new WaitForSeconds(0.2f);
                mStageKind.transform.localPosition = new Vector3(vPX, 100, 0);
                mStageKind.SetActive(false);
                yield return new WaitForSeconds(0.2f);
                mStageKind.SetActive(true);
                StageTitle_Sprite.spriteName = "Wager" + GameInfo.RoleMgr.LanguageString;
                StageTitle_Sprite.GetComponent<UIWidget>().width = 175;
                StageTitle_Sprite.GetComponent<UIWidget>().height = 62;
                TweenPosition.Begin(mStageKind, 0.2f, new Vector3(-1, 100, 0));
                yield return new WaitForSeconds(1f);
                // Operator order gives -W/2 + w/2, the left edge moved in by half the background.
                // Example: width 1280 and background 200 give -540.
                float vFX = 0 - GameInfo.UIMgr.GameScreenSize.x / 2 + StageTitleBg_Sprite.width / 2;
                float vFY = GameInfo.UIMgr.GameScreenSize.y / 2 - StageTitleBg_Sprite.height / 2;
                mStageKind.transform.localPosition = new Vector3(vFX, vFY, 0);
                mBetArror.SetActive(true);
                break;
        }
    }

    //-----------------------------------------------
    //- 設定續押按鈕
    //
    //-----------------------------------------------
    private void SetContinueButton()
    {
        // The continue button follows CheckCanContinueBet.
        if (CheckCanContinueBet() == false)
        {
            mBetCmdBtn[0].isEnabled = false;
        }
        else
        {
            mBetCmdBtn[0].isEnabled = true;
        }
    }

    //-----------------------------------------------
    //- 設定取消按鈕
    //
    //-----------------------------------------------
    private void SetClearButton()
    {
        // The clear button is enabled only while the server has confirmed a bet for this seat.
        if (CheckCanClearBet() == false)
        {
            mBetCmdBtn[1].isEnabled = false;
        }
        else
        {
            mBetCmdBtn[1].isEnabled = true;
        }
    }

    //-----------------------------------------------
    //- 檢查是否可續押
    //
    //-----------------------------------------------
    private bool CheckCanContinueBet()
    {
        // A continue bet already applied this round blocks another. The flag returns to 0 when a
        // bet is accepted (Rcv_Bet) or the bet is cleared.
        if (mIsContinueBet != 0)
            return false;

        // Requires a positive earlier total that the local player's money covers. Example:
        // previous total 500 and money 400 give false. MineSeatIdx must be 1..5 for this index.
        if (BeforeBetData.TotalMoney > 0 && mNiuNiuPlayer[MineSeatIdx - 1].PlayerData.Money >= BeforeBetData.TotalMoney)
        {
            return true;
        }
        return false;
    }

    //-----------------------------------------------
    //- 檢查是否可取消
    //
    //-----------------------------------------------
    private bool CheckCanClearBet()
    {
        if (BetData.TotalMoney > 0)
        {
            return true;
        }
        return false;
    }

    //-----------------------------------------------
    //- 資料動作
    //
    //-----------------------------------------------
    protected override void DoClearBetData(object vValue = null)
    {
        // The value is unboxed as a byte, so callers must pass a boxed byte; the shown callers
        // pass a seat number.
        byte vPCount = (byte)vValue;
        // Out-of-range seats fall back to the local seat; if that is also out of range, nothing is
        // changed.
        if (vPCount < 1 || vPCount > MAX_PlayerNum)
            vPCount = MineSeatIdx;
        if (vPCount < 1 || vPCount > MAX_PlayerNum)
            return;
        if (vPCount == MineSeatIdx)
        {
            // Clearing the local seat resets the continue flag and the confirmed total.
            mIsContinueBet = 0;BetData.TotalMoney = 0;
            if (NiuNiuUI.BetContainer.activeSelf)
                SetContinueButton();
        }
        // The displayed bet goes back into money. Example: money 1000 with bet 300 becomes money
        // 1300 and bet 0.
        int vBetMoney = mNiuNiuPlayer[vPCount - 1].CardData.BetMoney;
        int vMoney = mNiuNiuPlayer[vPCount - 1].PlayerData.Money;
        mNiuNiuPlayer[vPCount - 1].SetHaveMoney(vMoney + vBetMoney);
        mNiuNiuPlayer[vPCount - 1].SetBetMoney(0);
        mNiuNiuPlayer[vPCount - 1].HideAllChip();
        if (vPCount == MineSeatIdx)
            SetClearButton();
    }

    protected override void DoSetBeforeBetData()
    {
        // Only a positive total is kept, so a round without a bet leaves the earlier amount
        // available for continue-bet.
        if (BetData.TotalMoney > 0)
            BeforeBetData.TotalMoney = BetData.TotalMoney;
    }

    protected override void DoContinueBet(object vValue = null)
    {
        // Runs on a successful continue reply: the local bet is refunded and cleared, and the
        // continue button stays off until the flag resets.
        DoClearBetData(MineSeatIdx);
        mBetCmdBtn[0].isEnabled = false;
        mIsContinueBet = 1;
    }

    //-----------------------------------------------
    //- 下注
    //
    //-----------------------------------------------    
    protected override void DoChipBet(object vValue = null)
    {
        // Chips count only in the wager stage and while betting is open.
        if (mStage != Const_NiuNiu.ENiuStage.ENNStage_BeginWager)
            return;
        if (CheckIsCanStartBet() == false)
            return;
        int vMoney = mNiuNiuPlayer[MineSeatIdx - 1].PlayerData.Money;
        // If the pending chips already exceed the player's money, a player with no confirmed bet
        // gets the no-money prompt; a player with one gets message 60093.
        if (vMoney - mTempBetData.TotalMoney < 0)
        {
            if (BetData.TotalMoney == 0)
                NoMoneyAsk();
            else
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]", 1f);
            return;
        }
        // Rejects a chip that would push confirmed plus pending plus this chip past MaxBetMoney.
        // Example: 9000 + 500 + 1000 = 10500 exceeds 10000.
        if (BetData.TotalMoney + mTempBetData.TotalMoney + BetChipKind > MaxBetMoney)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60109) + MaxBetMoney.ToString(), "[FFFF00]", 1f);
            return;
        }
        mTempBetData.TotalMoney += BetChipKind;
        // Sends at once only when the throttle is idle; otherwise DoSendBetDelay sends the pending
        // amount later.
        if (SendBetDelayTime < -10f)
            Send_Bet(mTempBetData.TotalMoney);
    }

    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer vData = (ByteArrayBuffer)vValue;
        // Join payload: player count, then for each player a seat byte, id int, win count byte,
        // money int, nickname length byte and nickname. The profile id stays empty and the head id
        // 0.
        byte vPCount = vData.ReadByte();         
            for (int i = 0; i < vPCount; i++)
            {
                byte vSeatIdx = vData.ReadByte();
                int vPID = vData.ReadInt();
                byte vWinCount = vData.ReadByte();
                int vMoney = vData.ReadInt();
                byte vNickLen = vData.ReadByte();
                string vNick = vData.ReadString((int)vNickLen);
                string vFBID = "";
                byte vHeadID = 0;

                rJoinTablePlayer vInfo = new rJoinTablePlayer();
                vInfo.NickName = vNick;
                vInfo.PlayerID = vPID;
                vInfo.SeatIdx = vSeatIdx;
                vInfo.Money = vMoney;
                vInfo.FBID = vFBID;
                vInfo.HeadID = vHeadID;
                SetPlayerInfo(vInfo, vWinCount);
            }
        DoHideBankInfo();
        // IsIntoFinish is set only after the join list is applied; Free resets it.
        IsIntoFinish = true;
    }
    
    //-----------------------------------------------
    //- 更換鈔票
    //
    //-----------------------------------------------       
    public override void DoChangeCoin(object vValue = null)
    {
        // If coin change is refused, a message box with text 60076 is shown instead of the
        // request.
        if (CheckCanChangeCoin() == false)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg,new rUI_Msg(string.Empty, Const_Common.GetDataString(60076), null));
            return;
        }
        Send_ChangeCoin();
    }

    public override void DoSetCoinData(object vValue = null)
    {
        ByteArrayBuffer vData = (ByteArrayBuffer)vValue;
        // Payload: seat byte and new money int; out-of-range seats are ignored.
        byte vPCount = vData.ReadByte();
        int vMoney = vData.ReadInt();
        if (vPCount < 1 || vPCount > MAX_PlayerNum)
        {
            return;
        }
        mNiuNiuPlayer[vPCount - 1].SetHaveMoney(vMoney);
    }

    //-----------------------------------------------
    //- 隱藏莊家訊息
    //
    //-----------------------------------------------
    void DoHideBankInfo()
    {
        // Reset bank cards to the deal-start spot at original size with the face-down texture
        // (entry 0), and hide them.
        for (int i = 0; i < MAX_CardNum; i++)
        {
            mBankCard.Card_Tex[i].gameObject.SetActive(false);
            mBankCard.Card_Tex[i].transform.localPosition = Const_NiuNiu.POKER_DEALSTARTPOS[0] + Const_NiuNiu.POKER_DEALCARDPOS;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)Const_NiuNiu.POKER_ORISIZE.x;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().height = (int) Const_NiuNiu.POKER_ORISIZE.y;
            mBankCard.Card_Tex[i].mainTexture = PokeCard_Tex[0].mainTexture;
        }
        mBankCard.Card_Frame.enabled = false;
        mBankCard.Card_Type.SetActive(false);
        mBankCard.Card_Kind.gameObject.SetActive(false);
        mBankCard.Card_Point[0].gameObject.SetActive(false);
        mBankCard.Card_Point[1].gameObject.SetActive(false);
        // The bank result is cleared along with its visuals.
        mBankTotal.Clear();
    }

    //-----------------------------------------------
    //- 隱藏桌面訊息
    //
    //-----------------------------------------------
    void DoHideTableInfo()
    {
        // Clears the bank, then every seat's visuals, totals and card data, so later flips show
        // cleared card bytes for seats without new data.
        DoHideBankInfo();
        for (int i = 0; i < MAX_PlayerNum; i++)
        {
            mNiuNiuPlayer[i].HidePlayInfo();
            mNiuNiuPlayer[i].PlayerTotal.Clear();
            mNiuNiuPlayer[i].CardData.Clear();
        }
    }

    //-----------------------------------------------
    //- 設定玩家資訊
    //
    //-----------------------------------------------
    private void SetPlayerInfo(rJoinTablePlayer vData, byte vWinCount)
    {
        // Out-of-range seats are ignored; the panel is activated and the seat's data and win count
        // replaced.
        if (vData.SeatIdx < 1 || vData.SeatIdx > MAX_PlayerNum)
            return;
        mNiuNiuPlayer[vData.SeatIdx - 1].gameObject.SetActive(true);
        mNiuNiuPlayer[vData.SeatIdx - 1].PlayerData = vData;
        mNiuNiuPlayer[vData.SeatIdx - 1].CardData.WinCount = vWinCount;
        mNiuNiuPlayer[vData.SeatIdx - 1].HidePlayInfo();
        // Head pictures and click handlers are set only for other players. Any exception is caught
        // and logged, so a failing icon does not stop DoInto from processing the remaining
        // players.
        try
        {
            if (vData.SeatIdx != MineSeatIdx)
            {
                OUISymbol vSymbol = mNiuNiuPlayer[vData.SeatIdx - 1].PlayerIcon.GetComponent<OUISymbol>();
                vSymbol.Reset();
                vSymbol.UI = mUI;
                vSymbol.LoadHeadPic(vData.PlayerID, false);
                vSymbol.OnUIClick(Button_PlayerIcon, vData.PlayerID);
            }
        }
        catch
        {
            Debug.Log("NiuNiu OUISymbol Init Error");
        }
    }

    //-----------------------------------------------
    //- 設定庄牌
    //
    //-----------------------------------------------
    private void SetBankCard(byte[] vCard)
    {
        // Applies the card faces and picks the card with the highest POKER_WEIGHT for the
        // highlight frame. The comparison is strict, so ties keep the earlier card, and if all
        // weights are 0 card 0 is used. The frame sits at that card's depth plus one.
        int vBigIdx = 0;
        byte vWeight = 0;
        for (int i = 0; i < MAX_CardNum; i++)
        {
            mBankCard.Card_Tex[i].mainTexture = mPokeCard_Tex[vCard[i]].mainTexture;
            // Weights come from mBankTotal.mGotCardInfo, not from vCard, though the shown caller
            // passes the same array.
            if (Const_NiuNiu.POKER_WEIGHT[mBankTotal.mGotCardInfo[i]] > vWeight)
            {
                vBigIdx = i;
                vWeight = Const_NiuNiu.POKER_WEIGHT[mBankTotal.mGotCardInfo[i]];
            }
        }
        mBankCard.Card_Frame.depth = mBankCard.Card_Tex[vBigIdx].depth + 1;
        mBankCard.Card_Frame.transform.localPosition = mBankCard.Card_Tex[vBigIdx].transform.localPosition;
        mBankCard.Card_Frame.width = mBankCard.Card_Tex[vBigIdx].GetComponent<UIWidget>().width;
        mBankCard.Card_Frame.height = mBankCard.Card_Tex[vBigIdx].GetComponent<UIWidget>().height;
        // The frame is shown only when the bank has a compare kind other than 0 and at least one
        // seat's compare point equals the bank's.
        if (mBankTotal.mCompareKind != 0)
        {
            for (byte i = 0; i < MAX_PlayerNum; i++)
            {
                if (mBankTotal.mComparePoint == mNiuNiuPlayer[i].PlayerTotal.mComparePoint)
                {
                    mBankCard.Card_Frame.enabled = true;
                }
            }
        }
    }

    //-----------------------------------------------
    //- 設定開牌
    //
    //-----------------------------------------------
    void SetGameTotal()
    {
        Vector3 vP = Const_NiuNiu.POKER_CARDMOVEPOS[0];
        Vector3 vAdd = new Vector3(10, 0, 0);
        // Only bank cards 3 and 4 move 10 units right and grow to the big size; cards 0 to 2 stay
        // where the deal put them.
        for (byte i = 3; i < MAX_CardNum; i++)
        {
            mBankCard.Card_Tex[i].transform.localPosition = vP + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vAdd;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)Const_NiuNiu.POKER_BIGSIZE.x;
            mBankCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)Const_NiuNiu.POKER_BIGSIZE.y;
        }
        SetBankCard(mBankTotal.mGotCardInfo);
        CheckPokerType();
        for (byte i = 0; i < MAX_PlayerNum; i++)
        {
            this.mNiuNiuPlayer[i].SetFinalCard();
        }
        // Starts the WinLost wait that DoTotalDisplay counts down.
        mKegTime = MAX_WaitTotalTime1;        
    }

    //-----------------------------------------------
    //- 設定結算結果
    //
    //-----------------------------------------------
    void SetGameResult()
    {
        for (byte i = 0; i < MAX_PlayerNum; i++)
        {
            // Money-change animations start for all seats at once, each in its own coroutine.
            StartCoroutine(this.mNiuNiuPlayer[i].SetMoneyChange());
        }
        // Starts the settlement sequence that DoTotalDisplay advances.
        mTotalStage = 1;
        mKegTime = MAX_WaitTotalTime2;
    }

    //-----------------------------------------------
    //- 設定結束
    //
    //-----------------------------------------------
    IEnumerator SetGameEnd()
    {
        byte vCount = 0;
        for (byte i = 0; i < MAX_PlayerNum; i++)
        {
            this.mNiuNiuPlayer[i].SetGameEnd();
            if (mNiuNiuPlayer[i].CardData.WinCount > 1)
            {
                vCount++;
            }
        }
        // Keeps the results on screen for MAX_WinCountTime before clearing.
        yield return new WaitForSeconds(MAX_WinCountTime);

        mBankCard.Card_Frame.enabled = false;
        mBankCard.Card_Type.SetActive(false);
        mBankCard.Card_Kind.gameObject.SetActive(false);
        mBankCard.Card_Point[0].gameObject.SetActive(false);
        mBankCard.Card_Point[1].gameObject.SetActive(false);
        // Bank cards flip to the back image and tween to the collection spot, together with every
        // seat's cards; after MAX_CardBackTime they are hidden.
        for (int i = 0; i < MAX_CardNum; i++)
        {
            mBankCard.Card_Tex[i].mainTexture = mPokeCard_Tex[0].mainTexture;
            TweenPosition.Begin(mBankCard.Card_Tex[i].gameObject, MAX_CardBackTime, Const_NiuNiu.POKER_DEALSTARTPOS[0] + Const_NiuNiu.POKER_BACKCARDPOS);
        }
        for (byte i = 0; i < MAX_PlayerNum; i++)
        {
            this.mNiuNiuPlayer[i].TurnBackCards();
        }
        yield return new WaitForSeconds(MAX_CardBackTime);
        for (int i = 0; i < MAX_CardNum; i++)
        {
            mBankCard.Card_Tex[i].gameObject.SetActive(false);
        }
        mBankCard.Card_Frame.enabled = false;
        for (byte i = 0; i < MAX_PlayerNum; i++)
        {
            this.mNiuNiuPlayer[i].HideCards();
        }
    }

    //-----------------------------------------------
    //- 設定贏輸特效
    //
    //-----------------------------------------------
    void SetWinLostPic()
    {
        for (byte i = 0; i < MAX_PlayerNum; i++)
        {
            this.mNiuNiuPlayer[i].SetWinLostEff();
        }
    }

    //-----------------------------------------------
    //- 設定牌點
    //
    //-----------------------------------------------
    void CheckPokerType()
    {
        // Label by bank hand kind. Five and NN show the localized NiuNiu art, Big and Small show
        // the point number sprite plus the Point sprite (a point of 7 uses sprite 7), Nothing
        // shows the Nothing art, and None shows nothing.
        switch ((Const_NiuNiu.ENiuCardType)mBankTotal.mCompareKind)
        {
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_None:
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Five:
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_NN:
                 mBankCard.Card_Kind.spriteName = "NiuNiu" + GameInfo.RoleMgr.LanguageString;
                 mBankCard.Card_Kind.gameObject.SetActive(true);
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Big:
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Small:
                mBankCard.Card_Point[0].spriteName = mBankTotal.mComparePoint.ToString();
                mBankCard.Card_Point[0].gameObject.SetActive(true);
                mBankCard.Card_Point[1].gameObject.SetActive(true);
                break;
            case Const_NiuNiu.ENiuCardType.ENNCompareKind_Nothing:
                mBankCard.Card_Kind.spriteName = "Nothing" + GameInfo.RoleMgr.LanguageString;
                mBankCard.Card_Kind.gameObject.SetActive(true);
                break;
        }
    }
    //-----------------------------------------------
    //- 設倍數訊息
    //
    //-----------------------------------------------
    void DoDoubleInfo()
    {
        // Snaps bank cards to their final fan slots, the same place DoDealDisplay step 3 ends, and
        // stops any deal animation still running by setting its step to 0.
        Vector3 vP = Const_NiuNiu.POKER_CARDMOVEPOS[0];
        for (int i = 0; i < MAX_CardNum; i++)
        {
            if (this.mBankCard.Card_Tex[i].gameObject.activeSelf)
            {
                 this.mBankCard.Card_Tex[i].gameObject.SetActive(true);
            }
            Vector3 vInterval = new Vector3(1f, 1f, 1f);
            this.mBankCard.Card_Tex[i].transform.localPosition = vP + Const_NiuNiu.POKER_FIVECARDSPOS[i] - vInterval;
            this.mBankCard.Card_Tex[i].transform.localPosition = vP + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vInterval;
        }
        for (int i = 0; i < MAX_PlayerNum; i++)
        {
            mNiuNiuPlayer[i].SetCardsPos();
        }
        mKegTime = 0f;
        mDealCardStage = 0;
        // The multiplier prompt appears only when the local seat has a bet.
        if (mNiuNiuPlayer[MineSeatIdx - 1].CardData.BetMoney > 0)
        {
            mDoubleMsgBox.SetActive(true);
        }
        mCounter_SPR.spriteName = string.Empty;
        // The counter runs for mMAXDoubleTime, 7 s, through DoBetTimeReciprocal.
        mCounter_SPR.enabled = true;
        StageTime = mMAXDoubleTime;
    }

    //-----------------------------------------------
    //- 設定發牌
    //
    //-----------------------------------------------
    void DoDealCards()
    {
        // Starts only when no deal animation is running.
        if (mDealCardStage == 0)
        {
            for (int i = 0; i < MAX_PlayerNum; i++)
            {
                // Occupied seats (player id above 0) without a bet get their bet display zeroed
                // and chips hidden before cards move.
                if (mNiuNiuPlayer[i].PlayerData.PlayerID <= 0)
                    continue;
                if (mNiuNiuPlayer[i].CardData.BetMoney <= 0)
                {
                    mNiuNiuPlayer[i].SetBetMoney(0);
                    mNiuNiuPlayer[i].HideAllChip();
                }
            }
            // Every seat starts its card move, occupied or not.
            for (int i = 0; i < MAX_PlayerNum; i++)
            {
                mNiuNiuPlayer[i].CardsBeginMove();
            }
            // Only bank card slot 4 flies from the deal start to the landing spot; DoDealDisplay
            // shows the other four when it lands, after MAX_CardMoveTime.
            mBankCard.Card_Tex[4].transform.localPosition = Const_NiuNiu.POKER_DEALSTARTPOS[0] + Const_NiuNiu.POKER_DEALCARDPOS;
            mBankCard.Card_Tex[4].gameObject.SetActive(true);
            TweenPosition.Begin(mBankCard.Card_Tex[4].gameObject, MAX_CardMoveTime, Const_NiuNiu.POKER_CARDMOVEPOS[0]);
            mKegTime = MAX_CardMoveTime;
            mAud_Deal.Play();
            mDealCardStage = 1;
        }
    }

    //-----------------------------------------------
    //- 設定開牌
    //
    //-----------------------------------------------
    void DoOpenCards()
    {
        // Starts flipping only when idle; the first flip comes after MAX_CardShowTime.
        if (mOpenCardStage == 0)
        {
            mKegTime = MAX_CardShowTime;
            mOpenCardStage = 1;
        }
    }

    //-----------------------------------------------
    //- 放牌型
    //
    //-----------------------------------------------
    private void DoSetOpenCard()
    {
        // Final pass that sets every face for the bank and all seats, then ends the open sequence.
        for (int i = 0; i < MAX_CardNum; i++)
        {
            byte vData = mBankData.Cards[i];
            mBankCard.Card_Tex[i].mainTexture = mPokeCard_Tex[vData].mainTexture;            
        }
        for (int i = 0; i < MAX_PlayerNum; i++)
        {
            for (byte j = 0; j < MAX_CardNum; j++)
            {
                byte vPData = mNiuNiuPlayer[i].CardData.Cards[j];
                mNiuNiuPlayer[i].SetPokerCard(j, vPData);
            }
        }
        mKegTime = 0f;
        mOpenCardStage = 0;
    }

    //-----------------------------------------------
    //- 設定下注訊息
    //
    //-----------------------------------------------
    void DoSetBetData(int vBetMoney)
    {
        BetData.TotalMoney = vBetMoney;
    }

    //-----------------------------------------------
    //- 傳送玩家訊息
    //
    //-----------------------------------------------
    protected override void Send_Bet(object iObject = null)
    {
        ByteArrayBuffer vMessage = new ByteArrayBuffer();
        // The value is the pending chip amount; it is unboxed as int. The payload is table id
        // byte, seat byte and that int. Sending starts the 0.3 s throttle and empties the pending
        // amount.
        int vBetMoney = (int)iObject;
        SendBetDelayTime = 0.3f;
        vMessage.WriteByte(TableID);
        vMessage.WriteByte(MineSeatIdx);
        vMessage.WriteInt(vBetMoney);
        GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_Bet, vMessage);
        mTempBetData.TotalMoney = 0;            
    }

    protected override void Send_ClearBet()
    {
        // Sent only while a confirmed bet exists and no clear or continue request is outstanding;
        // Rcv_Cancel releases the guard.
        if (CheckCanClearBet() == false)
            return;
        if (mIsCommanding == true)
            return;
        mIsCommanding = true;
        ByteArrayBuffer vMessage = new ByteArrayBuffer();
        vMessage.WriteByte(TableID);
        vMessage.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_ClearBet, vMessage);
    }

    protected override void Send_ContinueBet()
    {
        // Same guard as clear-bet; Rcv_ContinueBet releases it whether or not the request
        // succeeded.
        if (CheckCanContinueBet() == false)
            return;
        if (mIsCommanding == true)
            return;
        mIsCommanding = true;
        ByteArrayBuffer vMessage = new ByteArrayBuffer();
        vMessage.WriteByte(TableID);
        vMessage.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_ContinueBet, vMessage);
    }

    protected override void Send_Quit()
    {
        // Quit and change-coin requests carry only table id and seat.
        ByteArrayBuffer vMessage = new ByteArrayBuffer();
        vMessage.WriteByte(TableID);
        vMessage.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_Quit, vMessage);
    }

    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer vMessage = new ByteArrayBuffer();
        vMessage.WriteByte(TableID);
        vMessage.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage((byte)eGameMain.NiuNiu, (byte)eNiuNiuMessage.Send_ChangeNote, vMessage);
    }




    //-----------------------------------------------
    //- [接收]其他玩家訊息
    //
    //-----------------------------------------------
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
        // Payload: seat byte, player id int, nickname length byte and nickname. Money is not part
        // of it, so it stays at its default, and the win count is set to 0.
        byte seatIndex = vMsg.ReadByte();
        int lPlayerID = vMsg.ReadInt();
        byte nickLen = vMsg.ReadByte();
        string nickName = vMsg.ReadString((int)nickLen);
        string fbid = "";
        byte headID = 0;
        rJoinTablePlayer vInfo = new rJoinTablePlayer();
        vInfo.NickName = nickName;
        vInfo.PlayerID = lPlayerID;
        vInfo.SeatIdx = seatIndex;
        vInfo.FBID = fbid;
        vInfo.HeadID = headID;
        SetPlayerInfo(vInfo, 0);
    }  

    //-----------------------------------------------
    //- [接收]下注結果
    //
    //-----------------------------------------------
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        // Payload: entry count, then for each entry a seat byte and that seat's bet total int.
        // Both are read before the seat check, so skipped entries keep the buffer aligned.
        byte vPC = vMsg.ReadByte();
        {
            for (int k = 0; k < vPC; k++)
            {
                byte vPCount = vMsg.ReadByte();
                int vBetMoney = vMsg.ReadInt();

                if (vPCount < 1 || vPCount > MAX_PlayerNum)
                    continue;
                // A total of 0 means the bet was cleared, so the displayed bet is refunded.
                if (vBetMoney == 0)
                    DoClearBetData(vPCount);
                else
                {
                    // After a multiplier, DoRcvDoubleBet has already applied the new stake, so the
                    // next nonzero report for that seat is skipped once and the flag reset.
                    if (mNiuNiuPlayer[vPCount - 1].CardData.IsHaveDouble != 0)            
                        mNiuNiuPlayer[vPCount - 1].CardData.IsHaveDouble = 0;
                    else                
                    {
                        int vNowBetMoney = mNiuNiuPlayer[vPCount - 1].CardData.BetMoney;
                        if (vPCount == MineSeatIdx)
                        {
                            DoSetBetData(vBetMoney);                        
                        }                        
                        // Money moves by the change in bet. Example: money 1000 with a shown bet
                        // of 200 and a new total of 500 gives 1000 + 200 - 500 = 700 and bet 500.
                        int vMoney = mNiuNiuPlayer[vPCount - 1].PlayerData.Money + vNowBetMoney - vBetMoney;
                        mNiuNiuPlayer[vPCount - 1].SetHaveMoney(vMoney);
                        mNiuNiuPlayer[vPCount - 1].SetBetMoney(vBetMoney);
                        mNiuNiuPlayer[vPCount - 1].BetMoveChip();
                        if (vPCount == MineSeatIdx)
                        {
                            SetClearButton();
                            SetContinueButton();
                        }
                    }               
                }
            }
        }
    }

    //-----------------------------------------------
    //- [接收]玩家離開
    //
    //-----------------------------------------------
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
        byte vSeatIdx = vMsg.ReadByte();
        if (vSeatIdx < 1 || vSeatIdx > MAX_PlayerNum)
            return;
        mNiuNiuPlayer[vSeatIdx - 1].ClearPlayInfo();
        mNiuNiuPlayer[vSeatIdx - 1].HidePlayInfo();
        mNiuNiuPlayer[vSeatIdx - 1].gameObject.SetActive(false);
    }

    //-----------------------------------------------
    //- [接收]自動結算訊息
    //
    //-----------------------------------------------
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
        // Payload: bank result object, entry count, then for each entry a seat byte, win money
        // int, seat result object and win count byte.
        mBankTotal = vMsg.ReadObject<rNNCompareType>(mBankTotal);
        byte vPCount = vMsg.ReadByte();
        for (byte i = 0; i < vPCount; i++)
        {
            byte vSeatIdx = vMsg.ReadByte();
            if (vSeatIdx < 1 || vSeatIdx > MAX_PlayerNum)
                continue;
            mNiuNiuPlayer[vSeatIdx - 1].CardData.WinMoney = vMsg.ReadInt();
            mNiuNiuPlayer[vSeatIdx - 1].PlayerTotal = vMsg.ReadObject<rNNCompareType>(mNiuNiuPlayer[vSeatIdx - 1].PlayerTotal);
            mNiuNiuPlayer[vSeatIdx - 1].CardData.WinCount = vMsg.ReadByte();            
        }
    }

    //-----------------------------------------------
    //- 下注倍數
    //
    //-----------------------------------------------
    private void DoRcvDoubleBet(ByteArrayBuffer vMsg)
    {
        // Payload: seat byte and multiplier byte; invalid seats and multiplier 0 change nothing.
        byte vPosIndex = vMsg.ReadByte();
        byte vMultiple = vMsg.ReadByte();
        if (vPosIndex < 1 || vPosIndex > MAX_PlayerNum)
            return;
        if (vMultiple == 0)
            return;
        int vBaseBetMoney = mNiuNiuPlayer[vPosIndex - 1].CardData.BetMoney;
        // Extra stake is base times multiplier. Example: bet 200 with multiplier 1 adds 200,
        // giving bet 400 and money 200 lower; multiplier 2 would add 400.
        int vAddBetMoney = vBaseBetMoney * vMultiple;
        int vMoney = mNiuNiuPlayer[vPosIndex - 1].PlayerData.Money - vAddBetMoney;
        // Makes Rcv_BetResult skip the next report for this seat.
        mNiuNiuPlayer[vPosIndex - 1].CardData.IsHaveDouble = 1;
        mNiuNiuPlayer[vPosIndex - 1].SetHaveMoney(vMoney);
        mNiuNiuPlayer[vPosIndex - 1].SetBetMoney(vBaseBetMoney + vAddBetMoney);
        StartCoroutine(mNiuNiuPlayer[vPosIndex - 1].SetNumJump(vAddBetMoney));
        StartCoroutine(mNiuNiuPlayer[vPosIndex - 1].SetDoubleChip());
    }

    // 接收-更換台幣 刷新金額
    void DoRcvCoinValue(ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();
        // Result 0 shows nothing; codes 1 to 6 show their ErrMsg8 text; higher codes are ignored.
        if (vResult != 0 && vResult <= 6)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_NiuNiu.ErrMsg8[vResult]), null));      
        }             
    }

    //==============================================================
    //【接收訊息】
    //OCommand 
    //--------------------------------------------------------------
    //【Input】 
    //vCmd
    //vMsg
    //--------------------------------------------------------------
    //【Output】 
    //結果
    //==============================================================
    public void Rcv_NiuNiu(byte vCmd, ByteArrayBuffer vMsg)
    {
        // Dispatches on the command byte. Stage messages set mNextStage and call DoStageAction,
        // and request replies carry a leading error byte.
        int vErrID = -1;
        switch (vCmd)
        {
            case (byte)eNiuNiuMessage.Rcv_Quit://返回
                Rcv_Quit(vMsg);
                break;
            case (byte)eNiuNiuMessage.Rcv_Bet://下注
                vErrID = vMsg.ReadByte();
                if (vErrID != 0)
                {
                    // Error 8 shows the bet-limit text with MaxBetMoney; other codes 1 to 9 use
                    // ErrMsg3, and larger codes are silent.
                    if (vErrID <= 9)
                    {
                        if (vErrID == 8)                        
                            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60109) + MaxBetMoney.ToString(), "[FFFF00]", 1f);
                        else
                            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg3[vErrID]), "[FFFF00]", 1f);
                    }
                }
                else
                {
                    // An accepted bet clears the continue flag and plays the chip sound.
                    mIsContinueBet = 0;
                    Aud_SingleBet.Play();                
                }
                break;
            case (byte)eNiuNiuMessage.Rcv_Double://倍率
                vErrID = vMsg.ReadByte();
                if (vErrID != 0)
                {
                    if (vErrID <= 9)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg4[vErrID]), "[FFFF00]", 1f);
                    }
                }
                break;
            case (byte)eNiuNiuMessage.Rcv_Join:
                vErrID = vMsg.ReadByte();
                // Join succeeds on 0 and applies the player list; codes 1 to 5 show ErrMsg5 text.
                if (vErrID == 0)
                {
                    DoInto(vMsg);
                }
                else if (vErrID <= 5)
                {
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg5[vErrID]), "[FFFF00]", 1f);
                }
                break;
            case (byte)eNiuNiuMessage.Rcv_ContinueBet://續押
                vErrID = vMsg.ReadByte();
                if (vErrID != 0)
                {
                    if (vErrID <= 6)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg6[vErrID]), "[FFFF00]", 1f);
                    }
                }
                else
                {
                    DoContinueBet();
                }
                // Released on success and on error, so another clear or continue can be sent.
                mIsCommanding = false;
                break;
            case (byte)eNiuNiuMessage.Rcv_Cancel://取消
                vErrID = vMsg.ReadByte();
                if (vErrID != 0)
                {
                    if (vErrID <= 7)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_NiuNiu.ErrMsg7[vErrID]), "[FFFF00]", 1f);
                    }
                }
                else
                {
                    // A successful cancel disables the clear button; the refund comes through a
                    // bet report of 0.
                    mBetCmdBtn[1].isEnabled = false;
                }
                mIsCommanding = false;
                break;
            case (byte)eNiuNiuMessage.Rcv_ChangeNote://換鈔
                DoRcvCoinValue(vMsg);
                break;
            case (byte)eNiuNiuMessage.Rcv_ReadyGame://開始遊戲
                this.mNextStage = Const_NiuNiu.ENiuStage.ENNStage_ReadyGame;
                DoStageAction();
                break;
            case (byte)eNiuNiuMessage.Rcv_End://結束遊戲
                this.mNextStage = Const_NiuNiu.ENiuStage.ENNStage_End;
                DoStageAction();
                break;
            case (byte)eNiuNiuMessage.Rcv_Start://閒家下注
                this.mNextStage = Const_NiuNiu.ENiuStage.ENNStage_BeginWager;
                DoStageAction();
                break;
            case (byte)eNiuNiuMessage.Rcv_BetInfo://下注訊息
                // Bet reports are ignored while the client is still waiting after joining
                // mid-round.
                if (IsJustInto)
                    return;
                Rcv_BetResult(vMsg);
                break;
            case (byte)eNiuNiuMessage.Rcv_Deal://發牌
                this.mNextStage = Const_NiuNiu.ENiuStage.ENNStage_DealCard;
                // The payload is stored before the stage call because DoStageAction reads the
                // cards from it.
                this.mServerRevData = vMsg;
                DoStageAction();
                break;
            case (byte)eNiuNiuMessage.Rcv_OpenCard://開牌
                this.mNextStage = Const_NiuNiu.ENiuStage.ENNStage_OpenCard;
                this.mServerRevData = vMsg;
                DoStageAction();
                break;
            case (byte)eNiuNiuMessage.Rcv_Gain://結算
                this.mNextStage = Const_NiuNiu.ENiuStage.ENNStage_WinLost;
                // Results are parsed before the stage call so SetGameTotal sees the new bank and
                // seat totals.
                Rcv_Clearing(vMsg);
                DoStageAction();
                break;
            case (byte)eNiuNiuMessage.Rcv_ShowDouble://等待閒家選倍率
                this.mNextStage = Const_NiuNiu.ENiuStage.ENNStage_DouBleBet;
                DoStageAction();
                break;
            case (byte)eNiuNiuMessage.Rcv_DoubleInfo://加倍
                // Multiplier reports are also ignored while still waiting after joining.
                if (IsJustInto)
                    return;
                DoRcvDoubleBet(vMsg);
                break;
            case (byte)eNiuNiuMessage.Rcv_Other://玩家資料
                Rcv_OtherPlayer(vMsg);
                break;
            case (byte)eNiuNiuMessage.Rcv_PlayerLeave://玩家離開
                Rcv_PlayerLeave(vMsg);
                break;
            case (byte)eNiuNiuMessage.Rcv_Coin://自動刷新賭注
                DoSetCoinData(vMsg);
                break;
        }
    }

    // Free  
    protected override void Free()
    {
        // Clears IsIntoFinish, the flag DoInto sets once the join list is applied.
        IsIntoFinish = false;        
    }   
}
