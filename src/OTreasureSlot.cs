/*
 * Drives one treasure slot game: it sets up the 3D reels, lights, guess-box machine and sounds,
 * sends bets to the server and turns the replies into reel results, prize lights and coin updates.
 * A round runs Send_Startup, then Rcv_Startup, which at once calls Send_Stopdown. Rcv_Stopdown
 * then reads the full result, and Rcv_GetPrizeMoney, Rcv_GuessBox and Rcv_StopGuessBox settle the
 * extra money. TreasureStatus gates the cycle: only BET allows a startup, Rcv_Startup moves it to
 * STARTUP, and DoInto or Rcv_StopGuessBox return it to BET. The helper components read shared
 * fields such as SendandRcv, GetServerdata and the prize data objects through the public
 * properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// The helper components created in Awake and SetSlotBar receive this instance through their Slot
/// property, and they read and write its state through the public properties below.
/// </summary>
public class OTreasureSlot : OBaseSlot
{

    #region Cache Object

    OUITreasureLight mTreasutrLight;
    OUITreasureBar mTreasureBar;
    OUITreasureBar mTreasureBar1;
    OUITreasureBar mTreasureBar2;
    /// <summary>
    /// Added to this object's own GameObject in Awake. The auto-run and coin logic ask it for the
    /// bet check, the real coin value and the box animations.
    /// </summary>
    OUITreasureMachine mTreasureMachine;
    eTreasureGameKind mTreasureGameKind;
    /// <summary>
    /// Startup is allowed only in BET. Rcv_Startup and FakerStart set STARTUP, and DoInto and
    /// Rcv_StopGuessBox set BET again.
    /// </summary>
    eTreasureStatus mTreasureStatus;
    rTreasureResult mResult;
    bool mIsInitFinish;

    #endregion

    #region Cache Var

    /// <summary>
    /// Passed unchanged to the auto-stop and data-info UIs so they know which game opened them.
    /// </summary>
    const int cGameType = 116;

    /// <summary>
    /// Set to 1 when a startup reply arrives and to 3 once the stopdown result is stored. It is
    /// exposed through SendandRcv for the reel and machine components.
    /// </summary>
    byte mSendandRcv;

    OUINum mLottoryPrize;
    rTreasurPrizeData mPrizedata;
    rTreasurSymBolData mPrizeSymBoldata;
    rTreasureLightData mTreasureLightData;
    int mGetPrizeMoney;
    int mGetSymbolPrize;
    int mGetCount;
    int mBonusCount;
    int mClientMoney;
    /// <summary>
    /// Coin total reported by Rcv_Stopdown. Rcv_StopGuessBox adds the guess-box and lottery
    /// winnings to it before UpdateCoin shows it.
    /// </summary>
    int mServerSendMoney;
    byte mOnceMoreKind;
    bool mIsWinMoney;
    bool mIsOnceMoreSaveBet;
    byte mLottoryKind;
    /// <summary>
    /// Lottery payout from Rcv_GetPrizeMoney. Rcv_StopGuessBox adds it to the coin total, and the
    /// next Rcv_Startup clears it to 0.
    /// </summary>
    ulong mLottoryMoney;
    int mTotalRunLightMoney;
    /// <summary>
    /// One byte per bet position (9 in all). Send_Startup overwrites it with every bet it sends,
    /// and DoAutoRun or a once-more start copies it back into the UI.
    /// </summary>
    public byte[] mSaveBetData;
    /// <summary>
    /// False from Rcv_Startup until Rcv_Stopdown has stored the full result. FakerStart sets it
    /// true directly.
    /// </summary>
    bool mGetServerdata;
    byte mPrizeColorKind;
    TAudio mAud_Bet;
    TAudio mAud_Balance;
    TAudio mAud_BoxLose;
    TAudio mAud_BoxWin;
    TAudio mAud_PrizeGet;
    TAudio mAud_RunLight;
    TAudio mAud_Select;
    TAudio mAud_BarStop;
    TAudio mAud_BonusLightA;
    TAudio mAud_BonusLightB;
    TAudio mAud_OnceMore;
    TAudio mAud_BonusLightStop;
    TAudio mAud_BonusLightRun;
    TAudio mAud_BackGround;
    GameObject mMat_Bar;
    byte mBonusKind;
    /// <summary>
    /// Counts guess boxes opened in a row. A failed box resets it to 0, and three or more successes
    /// with a payout trigger DoRecord.
    /// </summary>
    int mTransferTime;
    byte mLottorySaveKind;
    /// <summary>
    /// Symbol kind forced by FakerGetData in place of a server result.
    /// </summary>
    public byte mDebugIndex = 1;

    public TUI_TreasureSlot UI
    {
        // Casts the base mUI to the treasure-slot UI type. It is valid only after Awake has
        // assigned mUI.
        get { return this.GetUI(); }
    }
    public TTreasureSlotAutoStop SlotAutoStopInfo
    {
        get { return this.GetSlotAutoStop(); }
        // Assigning new settings also zeroes BonusTime, CycleTime and CoinTime (see
        // SetSlotAutoStop), so every limit counts from zero again.
        set { this.SetSlotAutoStop(value); }
    }
    public OUITreasureLight TreasutrLight
    {
        get { return mTreasutrLight; }
    }
    public eTreasureGameKind TreasureGameKind
    {
        get { return mTreasureGameKind; }
        set { mTreasureGameKind = value; }
    }
    public eTreasureStatus TreasureStatus
    {
        get { return mTreasureStatus; }
        set { mTreasureStatus = value; }
    }
    public bool IsInitFinish
    {
        get { return mIsInitFinish; }
        set { mIsInitFinish = value; }
    }
    public OUITreasureBar TreasureBar
    {
        get { return mTreasureBar; }
    }
    public OUITreasureBar TreasureBar1
    {
        get { return mTreasureBar1; }
    }
    public OUITreasureBar TreasureBar2
    {
        get { return mTreasureBar2; }
    }
    public OUITreasureMachine TreasureMachine
    {
        get { return mTreasureMachine; }
    }
    public byte SendandRcv
    {
        get { return mSendandRcv; }
        set { mSendandRcv = value; }
    }
    public rTreasurPrizeData PrizeData
    {
        get { return mPrizedata; }
    }
    public rTreasurSymBolData PrizeSymBoldata
    {
        get { return mPrizeSymBoldata; }
    }
    public rTreasureLightData TreasureLightData
    {
        get { return mTreasureLightData; }
    }
    public int GetCount
    {
        get { return mGetCount; }
        // The setter animates the UI's GetPoint number to the value but never stores it in
        // mGetCount, so the getter keeps returning the field.
        set { this.SetGetCount(value); }
    }
    public int BonusCount
    {
        get { return mBonusCount; }
        // The setter writes the value to the UI's BetPoint display only, so the getter keeps
        // returning mBonusCount.
        set { this.SetBonusGetCount(value); }
    }
    public int GetPrizeMoney
    {
        get { return mGetPrizeMoney; }
        set { mGetPrizeMoney = value; }
    }
    public int GetSymbolPrize
    {
        get { return mGetSymbolPrize; }
        set { mGetSymbolPrize = value; }
    }
    public byte OnceMoreKind
    {
        get { return mOnceMoreKind; }
        set { mOnceMoreKind = value; }
    }
    public bool IsWinMoney
    {
        get { return mIsWinMoney; }
        set { mIsWinMoney = value; }
    }
    public int ServerSendMoney
    {
        get { return mServerSendMoney; }
    }
    public ulong LottoryMoney
    {
        get { return mLottoryMoney; }
        set { mLottoryMoney = value; }
    }
    public byte BonusKind
    {
        get { return mBonusKind; }
        set { mBonusKind = value; }
    }
    public int TransferTime
    {
        get { return mTransferTime; }
        set { mTransferTime = value; }
    }
    public int TotalRunLightMoney
    {
        get { return mTotalRunLightMoney; }
        set { mTotalRunLightMoney = value; }
    }
    public byte LottorySaveKind
    {
        get { return mLottorySaveKind; }
        set { mLottorySaveKind = value; }
    }
    public bool GetServerdata
    {
        get { return mGetServerdata; }
        set { mGetServerdata = value; }
    }
    public byte PrizeColorKind
    {
        get { return mPrizeColorKind; }
        set { mPrizeColorKind = value; }
    }
    public bool IsOnceMoreSaveBet
    {
        get { return mIsOnceMoreSaveBet; }
        set { mIsOnceMoreSaveBet = value; }
    }
    /// <summary>
    /// Countdown used by DoAutoRun between automatic starts. Any value of zero or less lets the
    /// next start go at once, so the first auto start happens without waiting.
    /// </summary>
    float mAutoStartDelay = -1f;
    List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    #endregion

    #region Unity API

    protected override void Awake()
    {
        base.Awake();
        // Fixed local placement, a half turn about Y, and a uniform scale, so the reels line up
        // with the UI camera.
        base.transform.localPosition = new Vector3(131.2f, -122f, 100f);
        base.transform.localEulerAngles = new Vector3(0, -180, 0);
        base.transform.localScale = new Vector3(55.8f, 55.8f, 55.8f);
        // Every FindChild path below is looked up under this UI, so the TreasureSlot UI must
        // already be loaded before Awake runs.
        this.mUI = GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        mTreasureGameKind = eTreasureGameKind.FGMKind_None;
        mTreasureStatus = eTreasureStatus.NONE;
        // The jackpot number widget that SetPrize animates for prize kind 9.
        mLottoryPrize = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/JackPot/N").AddComponent<OUINum>();
        mLottoryPrize.Init("Get gold", eNumKind.LITE, 0, 0);
        mTreasutrLight = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01").AddComponent<OUITreasureLight>();
        mTreasutrLight.Slot = this;
        mTreasureMachine = base.transform.gameObject.AddComponent<OUITreasureMachine>();
        mTreasureMachine.Slot = this;
        mResult = default(rTreasureResult);
        mPrizedata = new rTreasurPrizeData();
        mPrizeSymBoldata = new rTreasurSymBolData();
        mTreasureLightData = new rTreasureLightData();
        // Nine entries, matching the nine bet positions that Send_Startup writes.
        mSaveBetData = new byte[9];
		// Goes through SetSlotAutoStop, so the auto-stop counters start at zero.
		SlotAutoStopInfo = new TTreasureSlotAutoStop();
        mAud_Bet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Bet"), eAudio.Sound);
        mAud_Balance = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Balance"), eAudio.Sound);
        mAud_BoxLose = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BoxLose"), eAudio.Sound);
        mAud_BoxWin = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BoxWin"), eAudio.Sound);
        mAud_PrizeGet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_PrizeGet"), eAudio.Sound);
        mAud_RunLight = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_RunLight"), eAudio.Sound);
        mAud_BarStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BarStop"), eAudio.Sound);
        mAud_Select = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Select"), eAudio.Sound);
        mAud_BonusLightA = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightA"), eAudio.Sound);
        mAud_BonusLightB = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightB"), eAudio.Sound);
        mAud_BonusLightRun = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightRun"), eAudio.Sound);
        mAud_BonusLightStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_BonusLightStop"), eAudio.Sound);
        mAud_OnceMore = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_OnceMore"), eAudio.Sound);
        // The only source registered as music. The others are sound effects that stay silent until
        // LoadAllAudio gives them clips.
        mAud_BackGround = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_TreasureSlot/InfoContainer/Audios/Aud_Background"), eAudio.Music);
        // Runs last, because Init starts coroutines that need mUI and the audio sources created
        // above.
        this.Init();
    }
    void OnDestroy()
    {
        mAud_Bet.Free();
        mAud_Balance.Free();
        mAud_BoxLose.Free();
        mAud_BoxWin.Free();
        mAud_PrizeGet.Free();
        mAud_BarStop.Free();
        mAud_RunLight.Free();
        mAud_Select.Free();
        mAud_BonusLightA.Free();
        mAud_BonusLightB.Free();
        mAud_OnceMore.Free();
        mAud_BonusLightStop.Free();
        mAud_BonusLightRun.Free();
        mLottoryPrize = null;
        if (mSaveBetData != null)
        {
            // Zeroes the saved bets before dropping the array.
            for (int i = 0; i < mSaveBetData.Length; i++)
            {
                mSaveBetData[i] = 0;
            }
            mSaveBetData = null;
        }
        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;
    }
    protected override void Update()
    {
        base.Update();
    }


    #endregion

    #region UI Control Function

    protected override void Init()
    {
        // The reels are created only after their material bundle has loaded, so TreasureBar,
        // TreasureBar1 and TreasureBar2 stay null until this coroutine finishes.
        this.StartCoroutine(this.SetSlotBar());
        this.StartCoroutine(this.Load_Audio());
        mTotalRunLightMoney =0;
        LoadPrizeRecord();
        mIsOnceMoreSaveBet = false;
        // Set before either coroutine has finished. Load_Audio sets it true again once all clips
        // are loaded.
        this.IsInitFinish = true;
    }

    void SetPic()
    {
        // For any language except CN, the language suffix from RoleMgr is appended to each sprite
        // name. For example "B01_1" becomes "B01_1" plus that suffix.
        if (GameInfo.LangKind !=  eLangKind.CN)
        {
            mUI.FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo").GetComponent<UISprite>().spriteName = "UI_G_05" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/ALL/Background").GetComponent<UISprite>().spriteName = "B01_1" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/CLEAR/Background").GetComponent<UISprite>().spriteName = "B02_1" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/STAR/Background").GetComponent<UISprite>().spriteName = "B03_1" + GameInfo.RoleMgr.LanguageString;
            UIImageButton ImgBtnALL = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/ALL").GetComponent<UIImageButton>();
            ImgBtnALL.normalSprite = "B01_1" + GameInfo.RoleMgr.LanguageString;
            ImgBtnALL.hoverSprite = "B01_1" + GameInfo.RoleMgr.LanguageString;
            // The ALL and CLEAR buttons switch to different sprites when pressed or disabled. The
            // STAR button uses one sprite for every state.
            ImgBtnALL.pressedSprite = "B01_1-2" + GameInfo.RoleMgr.LanguageString;
            ImgBtnALL.disabledSprite = "B01_1-2" + GameInfo.RoleMgr.LanguageString;
            UIImageButton ImgBtnClear = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/CLEAR").GetComponent<UIImageButton>();
            ImgBtnClear.normalSprite = "B02_1" + GameInfo.RoleMgr.LanguageString;
            ImgBtnClear.hoverSprite = "B02_1" + GameInfo.RoleMgr.LanguageString;
            ImgBtnClear.pressedSprite = "B02_2" + GameInfo.RoleMgr.LanguageString;
            ImgBtnClear.disabledSprite = "B02_2" + GameInfo.RoleMgr.LanguageString;
            UIImageButton ImgBtnStar = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/STAR").GetComponent<UIImageButton>();
            ImgBtnStar.normalSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
            ImgBtnStar.hoverSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
            ImgBtnStar.pressedSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
            ImgBtnStar.disabledSprite = "B03_1" + GameInfo.RoleMgr.LanguageString;
        }
    }
    private IEnumerator SetSlotBar()
    {
        // Waits for the shared material bundle so each reel gets a non-null TotalMat_Bar when the
        // material exists.
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadMatBar());
        mTreasureBar = ((Component)this.transform.FindChild("Bar1")).gameObject.AddComponent<OUITreasureBar>();
        mTreasureBar.BarID = 1;
        mTreasureBar.WaitTime = 0f;
        mTreasureBar.Slot = this;
        mTreasureBar.TotalMat_Bar = mMat_Bar;
        mTreasureBar1 = ((Component)this.transform.FindChild("Bar2")).gameObject.AddComponent<OUITreasureBar>();
        mTreasureBar1.BarID = 2;
        mTreasureBar1.WaitTime = 0f;
        mTreasureBar1.Slot = this;
        mTreasureBar1.TotalMat_Bar = mMat_Bar;
        mTreasureBar2 = ((Component)this.transform.FindChild("Bar3")).gameObject.AddComponent<OUITreasureBar>();
        mTreasureBar2.BarID = 3;
        // The third reel starts with a 2 second wait. CheckBarStopPic and SetNonePrize later
        // change this to 0.5, 2 or 3 seconds depending on the result.
        mTreasureBar2.WaitTime = 2f;
        mTreasureBar2.Slot = this;
        mTreasureBar2.TotalMat_Bar = mMat_Bar;
        yield break;
    }
    private IEnumerator LoadMatBar()
    {
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        // Bundle folder under the persistent data path, including the language path, for example
        // .../Resources/<LangPath>Games/TreasureSlot/Mats/.
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TreasureSlot/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_TreasureBar", vObject, true));
        this.mMat_Bar = (vObject.Obj as GameObject);
        // If the bundle yields no GameObject, mMat_Bar stays null and the reels get a null
        // material.
        if (this.mMat_Bar != null)
        {
            mUI.AddToBone(mMat_Bar, string.Empty, eBone.Common);
        }
        // The loader object is disposed in both cases, after the material reference has been
        // copied out.
        vObject.Dispose();
        vObject = null;
    }
    private void LoadPrizeRecord()
    {
    }
    private void SavePrizeRecord()
    {
    }
    public override void DoRecord(object vValue = null)
    {
        // Nothing to reset unless a bonus kind has been set, as Rcv_StopGuessBox does after a long
        // run of guess-box wins.
        if (BonusKind == 0)
        {
            return;
        }
        // Clears the bonus kind, the win streak and the lottery save kind, so the next round
        // starts without them.
        BonusKind = 0;
        TransferTime = 0;
        mLottorySaveKind = 0;
    }

    private IEnumerator Load_Audio()
    {
        // The background music is loaded and started first, then the effect clips are loaded
        // together from the "Aud_Game" bundle.
        yield return StartCoroutine(this.LoadAudio("Aud_Background", "Background"));
        yield return StartCoroutine(this.LoadAllAudio("Aud_Game"));
        this.IsInitFinish = true;
        yield break;
    }
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
        // Only the background clip gets special handling. It loops and starts playing as soon as
        // it loads.
        if (vName == "Aud_Background" && vObject.Obj != null)
        {
            this.mAud_BackGround.clip = (vObject.Obj as AudioClip);
            this.mAud_BackGround.playOnAwake = false;
            this.mAud_BackGround.loop = true;
            this.mAud_BackGround.Play();
        }
        yield break;
    }

    public void PlaySound(byte vIndex)
    {
        // Indexes 5 and 12 use PlayOneShot, so repeated calls overlap while the light runs. The
        // other cases call Play. Indexes 8 and 9, and any value above 14, make no sound.
        switch (vIndex)
        {
            case 0://押彩票
                this.mAud_Bet.Play();
                break;
            case 1://結算彩券
                this.mAud_Balance.Play();
                break;
            case 2://箱子打開失敗
                this.mAud_BoxLose.Play();
                break;
            case 3://箱子打開成功
                this.mAud_BoxWin.Play();
                break;
            case 4://彩券兌換
                this.mAud_PrizeGet.Play();
                break;
            case 5://彩券兌換轉動
                this.mAud_RunLight.PlayOneShot();
                break;
            case 6://彩券兌換停止
                this.mAud_BarStop.Play();
                break;
            case 7://選擇彩券
                this.mAud_Select.Play();
                break;
            case 8://主畫面關卡解鎖 --無
                break;
            case 9://慶祝動畫音效 魔法解鎖 -- 無
                break;
            case 10://連線會聚魔法陣
                this.mAud_BonusLightA.Play();
                break;
            case 11://連線燈箱加法
                this.mAud_BonusLightB.Play();
                break;
            case 12://連線燈箱轉動
                this.mAud_BonusLightRun.PlayOneShot();
                break;
            case 13://連線燈箱停止
                this.mAud_BonusLightStop.Play();
                break;
            case 14://OM獎-彩券孵蛋音效
                this.mAud_OnceMore.Play();
                break;
        }
    }
    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));
        // If the bundle returns no objects, every effect source keeps no clip and PlaySound stays
        // silent.
        if (vName == "Aud_Game" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                // Each loaded clip is matched to a source by its asset name. Names such as
                // "Laughing" and "Roaning" feed the bonus-light sources, and names that match
                // nothing are ignored.
                if (vObject.Objs[i].name == "Bet")
                {
                    this.mAud_Bet.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_Bet.playOnAwake = false;
                    this.mAud_Bet.loop = false;
                }
                if (vObject.Objs[i].name == "Balance")
                {
                    this.mAud_Balance.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_Balance.playOnAwake = false;
                    this.mAud_Balance.loop = false;
                }
                if (vObject.Objs[i].name == "BoxLose")
                {
                    this.mAud_BoxLose.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BoxLose.playOnAwake = false;
                    this.mAud_BoxLose.loop = false;
                }
                if (vObject.Objs[i].name == "BoxWin")
                {
                    this.mAud_BoxWin.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BoxWin.playOnAwake = false;
                    this.mAud_BoxWin.loop = false;
                }
                if (vObject.Objs[i].name == "PrizeGet")
                {
                    this.mAud_PrizeGet.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_PrizeGet.playOnAwake = false;
                    this.mAud_PrizeGet.loop = false;
                }
                if (vObject.Objs[i].name == "RunLight")
                {
                    this.mAud_RunLight.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_RunLight.playOnAwake = false;
                    this.mAud_RunLight.loop = false;
                }
                if (vObject.Objs[i].name == "Select")
                {
                    this.mAud_Select.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_Select.playOnAwake = false;
                    this.mAud_Select.loop = false;
                }
                if (vObject.Objs[i].name == "BarStop")
                {
                    this.mAud_BarStop.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BarStop.playOnAwake = false;
                    this.mAud_BarStop.loop = false;
                }
                if (vObject.Objs[i].name == "Laughing")
                {
                    this.mAud_BonusLightA.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BonusLightA.playOnAwake = false;
                    this.mAud_BonusLightA.loop = false;
                }
                if (vObject.Objs[i].name == "Roaning")
                {
                    this.mAud_BonusLightB.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BonusLightB.playOnAwake = false;
                    this.mAud_BonusLightB.loop = false;
                }
                if (vObject.Objs[i].name == "OMlaughing")
                {
                    this.mAud_OnceMore.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_OnceMore.playOnAwake = false;
                    this.mAud_OnceMore.loop = false;
                }
                if (vObject.Objs[i].name == "Lightstop")
                {
                    this.mAud_BonusLightStop.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BonusLightStop.playOnAwake = false;
                    this.mAud_BonusLightStop.loop = false;
                }
                if (vObject.Objs[i].name == "Lightround")
                {
                    this.mAud_BonusLightRun.clip = (vObject.Objs[i] as AudioClip);
                    this.mAud_BonusLightRun.playOnAwake = false;
                    this.mAud_BonusLightRun.loop = false;
                }
            }
        }
        yield break;
    }
    #endregion

    #region Slot Function

    /// <summary>
    /// 取得 UI
    /// </summary>
    /// <returns>TUI_TreasureSlot 型態之 UI</returns>
    private TUI_TreasureSlot GetUI()
    {
        return ((TUI_TreasureSlot)this.mUI);
    }
    public override bool CheckCanAutoRun()
    {
        // Checks run in this order: network status 1, auto mode on, not quitting, then a valid
        // bet. A failed bet check also turns auto off, so auto mode does not keep retrying with an
        // unusable bet.
        if (GameInfo.NetMgr.Status != 1)
        {
            return false;
        }
        if (!this.IsAuto)
        {
            return false;
        }
        if (this.IsReadyQuit)
        {
            return false;
        }
        if (!this.mTreasureMachine.CheckBet())
        {
            this.IsAuto = false;
            return false;
        }
        // Stop limits are checked only while waiting for a bet. When one is reached, auto is
        // switched off and the auto-stop dialog opens for this game type.
        if (this.TreasureStatus == eTreasureStatus.BET && this.CheckStopAutoRun())
        {
            this.IsAuto = false;
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(cGameType));
            return false;
        }
        return true;
    }
    public bool CheckStopAutoRun()
    {
        if (!this.IsAuto)
        {
            return false;
        }
        if (this.mSlotAutoStop == null)
        {
            return false;
        }
        // BonusTime is refreshed from the prize light cycle count in each Rcv_Stopdown. For
        // example, with a limit of 3 and a round that returns 3 light cycles, auto stops.
        if (this.mSlotAutoStop.Bonuslimit && this.mSlotAutoStop.BonusTime <= this.BonusTime)
        {
            return true;
        }
        // Stops once the coin shown on screen is strictly greater than the set coin target.
        // Reaching the target exactly does not stop.
        if (this.mSlotAutoStop.Coinlimit && this.mSlotAutoStop.CoinTime < this.UI.Coin.Value)
        {
            return true;
        }
        // CycleTime grows by one per Rcv_Startup through DoAutoStopInfo, but only while the cycle
        // limit is on.
        if (this.mSlotAutoStop.Cyclelimit && this.mSlotAutoStop.CycleTime <= this.CycleTime)
        {
            return true;
        }
        // LottoryGet is set by Rcv_GetPrizeMoney when a lottery prize arrives.
        if (this.mSlotAutoStop.Lottory && this.mSlotAutoStop.LottoryGet)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Checks only the bonus light limit. Unlike CheckStopAutoRun, it reads mSlotAutoStop without
    /// testing it for null first.
    /// </summary>
    public bool CheckStopAutoRunForTreasureSlot()
    {
        if (!this.IsAuto)
        {
            return false;
        }
        if (this.mSlotAutoStop.Bonuslimit && this.mSlotAutoStop.BonusTime <= this.BonusTime)
        {
            return true;
        }
        return false;
    }
    public override bool CheckCanBet()
    {
        return true;
    }
    public override bool CheckCanStartup()
    {
        if (this.IsReadyQuit)
        {
            return false;
        }
        // Startup is accepted only in BET, which blocks a second start while a round's server
        // replies and guess-box steps are still pending.
        if (this.mTreasureStatus != eTreasureStatus.BET)
        {
            return false;
        }
        return true;
    }
    public override bool CheckCanStopdown()
    {
        return false;
    }
    public override bool CheckCanBalance()
    {
        if (GameInfo.NetMgr.Status != 1)
        {
            return false;
        }
        return true;
    }
    public override bool CheckCanChangeCoin()
    {
        return true;
    }
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return false;
    }
    public override bool CheckIsBonusOver(object vValue = null)
    {
        return false;
    }

    #endregion

    #region Operate Function

    public override void DoInto(object vValue = null)
    {
        // The entry message carries two ints, read in this order: TotalCycle, then Cycle.
        ByteArrayBuffer vBuffer = (ByteArrayBuffer)vValue;
        this.TotalCycle = vBuffer.ReadInt();
        this.Cycle = vBuffer.ReadInt();
        // Shows the current treasure jackpot through prize kind 9, then opens betting.
        this.SetPrize(9, GameInfo.JPMgr.TreasurePrize);
        this.TreasureStatus = eTreasureStatus.BET;
    }
    public override void DoReset()
    {
        // Animates the win counter from its current value down to 0 over half a second.
        this.UI.GetPoint.NumJumper(this.UI.GetPoint.Value, 0, 0.5f);
    }
    public void ResetData()
    {
        // New empty result holders, so values from the last round do not carry into the next.
        mPrizedata = new rTreasurPrizeData();
        mPrizeSymBoldata = new rTreasurSymBolData();
        mTreasureLightData = new rTreasureLightData();
    }
    public void UpdateCoin(byte vIdx = 0)
    {
        switch (vIdx)
        {
            // Animates the coin display to the server's total and gives the machine the same
            // number as its real coin value.
            case 0://結算數值
                this.UI.Coin.NumJumper(UI.Coin.Value, mServerSendMoney, 0.5f);
                this.TreasureMachine.RealCoinNum = mServerSendMoney;
                break;
            case 1://設定數值
                // Sets the display directly to mClientMoney, with no animation.
                this.UI.Coin.Value = mClientMoney;
                break;
        }
    }
    public override void DoOpenLottery(object vValue = null)
    {
    }

    public override void DoBet(object vValue = null)
    {
        if (!this.CheckCanBet())
        {
            // When the bet check fails and the coin is below the base bet, auto mode stops and
            // DoRate is called.
            if (this.Coin < this.BaseBet)
            {
                this.IsAuto = false;
                this.DoRate();
            }
            return;
        }
    }
    public override void DoStartup()
    {
        if (!this.CheckCanStartup())
        {
            return;
        }
        this.Send_Startup();
    }
    public override void DoStopdown(object vValue = null)
    {
    }
    public override void DoBalance()
    {
        if (!this.CheckCanBalance())
        {
            return;
        }
    }
    public override void DoAutoRun()
    {
        if (!this.CheckCanAutoRun())
        {
            return;
        }
        if (this.CheckCanStartup())
        {
            // Each call while the countdown is still positive subtracts the frame time and waits.
            // Rcv_Stopdown sets the countdown to 1 second, so the next auto start comes about 1
            // second after the result arrives.
            if (mAutoStartDelay >0f)
			{
				mAutoStartDelay -= Time.deltaTime;
				return;
			}
            // Arms a 10 second wait after each start. This delay holds if no stopdown result
            // arrives to shorten it to 1 second.
            mAutoStartDelay = 10f;
            int iSum = 0;
            for (int i = 0; i < 9; i++)
            {
                // Auto mode replays the bets last sent, which Send_Startup stored in mSaveBetData.
                UI.mBetArray[i].Value = mSaveBetData[i]; 
                // The sum of the nine bets is shown as the bet point. For example, bets of
                // 1,0,2,0,0,0,0,0,1 show 4.
                iSum += UI.mBetArray[i].Value;
            }
            SetBonusGetCount(iSum);
            Send_Startup();


        }
    }

    protected override bool GetIsBonus()
    {
        return false;
    }
    private TTreasureSlotAutoStop GetSlotAutoStop()
    {
        // Casts the base auto-stop settings to the treasure-slot type, which has fields the checks
        // above use, such as Lottory and LottoryGet.
        return (TTreasureSlotAutoStop)mSlotAutoStop;
    }
    private void SetSlotAutoStop(TTreasureSlotAutoStop vSlotAutoStop)
    {
        this.mSlotAutoStop = vSlotAutoStop;
        // Resetting the counters here makes every newly assigned limit count from zero.
        this.BonusTime = 0;
        this.CycleTime = 0;
        this.CoinTime = 0;
    }
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        if (vIsAuto)
        {
            // The auto button sprite follows the mode: "auto_b02" when on and "auto_b01" when off.
            this.mUI.FindChild("Panel_TreasureSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b02";
            return;
        }
        this.mUI.FindChild("Panel_TreasureSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b01";
    }
    public void Send_End()
    {
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(26, 12, vBuffer);
        // Every tenth total cycle (10, 20, 30 …, and also 0) unused Unity assets are unloaded to
        // limit memory growth over long sessions.
        if (TotalCycle % 10 == 0)
        {
            Resources.UnloadUnusedAssets();
        }
    }
    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        // Each of these setters first updates the base value. It then mirrors the value to the UI
        // only when that UI widget exists.
        if (this.UI.RegID != null)
        {
            this.UI.RegID.Value = (int)vRegID;
        }
    }
    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if (this.UI.TableID != null)
        {
            this.UI.TableID.Value = (int)vTableID;
        }
    }
    protected override void SetLuckHp(ushort vLuckHp)
    {
    }
    protected override void SetMoney(int vMoney)
    {
    }
    protected override void SetCoin(int vCoin)
    {
        base.SetCoin(vCoin);
        if (this.UI.Coin != null)
        {
            this.UI.Coin.Value = vCoin;
        }
    }
    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if (this.UI.Cycle != null)
        {
            this.UI.Cycle.Value = vCycle;
        }
    }
    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if (this.UI.TotalCycle != null)
        {
            this.UI.TotalCycle.Value = vTotalCycle;
        }
    }
    protected override void SetBonusCount(int vBonusCount)
    {

    }
    protected override void SetBonusMoney(int vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);
    }
    private void SetBonusGetCount(int vBetPoint)
    {
        if (this.UI.BetPoint != null)
        {
            this.UI.BetPoint.Value = vBetPoint;
        }
    }
    public void SetPrize(byte iKind, ulong iValue)
    {
        // The jackpot display is skipped when the exchange rate is not positive or when the region
        // ID is 1.
        if (this.ExchengRate <= 0)
        {
            return;
        }
        if (this.RegID == 1)
        {
            return;
        }
        if (iKind == 9)
        {
            // The ulong value is cast to int for the number widget, so values above int.MaxValue
            // do not display correctly.
            this.mLottoryPrize.NumJumper(this.mLottoryPrize.Value, (int)iValue, 1f);
        }
    }

    #endregion

    #region Send Function

    protected override void Send_Quit()
    {
        // Each send below does nothing unless the role is logged in.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(26, 4, vBuffer);
    }
    protected override void Send_Keep()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(26, 9, vBuffer);
    }
    protected override void Send_Info()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(cGameType, new OnUIClickEvent(this.Button_SlotDataInfo_Close), string.Empty));
    }
    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        // The payload is one int, the coin limit the server should use for the exchange.
        vBuffer.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(26, 7, vBuffer);
    }
    public void Send_Start()
    {
        this.Send_Startup();
    }
    protected override void Send_Startup()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        // For a once-more round, the saved bets are first copied back into the UI and the bet
        // point is refreshed. The flag is then cleared so later starts use the UI as it is.
        if (IsOnceMoreSaveBet)
        {
            int iSum = 0;
            for (int i = 0; i < 9; i++)
            {
                UI.mBetArray[i].Value = mSaveBetData[i];
                iSum += UI.mBetArray[i].Value;
            }

            SetBonusGetCount(iSum);
            IsOnceMoreSaveBet = false;
        }
      
        // Each bet is sent as one byte and stored in mSaveBetData, so the saved copy always
        // matches the last bets sent. Casting to byte keeps only 0..255, so a bet of 300 would go
        // out as 44.
        for (int i = 0; i < 9; i++)
        {
            vBuffer.WriteByte((byte)UI.mBetArray[i].Value);
            mSaveBetData[i] = (byte)UI.mBetArray[i].Value;
        }

        GameInfo.NetMgr.SendMessage(26, 5, vBuffer);
    }

    public void OnceMoreStartUp()
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        // Sends the bets currently in the UI, with the same layout as Send_Startup. It does not
        // overwrite mSaveBetData.
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        int iSum = 0;
        for (int i = 0; i < 9; i++)
        {
            vBuffer.WriteByte((byte)UI.mBetArray[i].Value);
            iSum += UI.mBetArray[i].Value;
        }

        SetBonusGetCount(iSum);
        GameInfo.NetMgr.SendMessage(26, 5, vBuffer);
    }
    protected override void Send_Stopdown(object vValue = null)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(26, 6, vBuffer);
    }
    public override void Send_SupplyStopdown()
    {
        this.Send_Stopdown(null);
    }

    #endregion

    #region Receive Function

    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        mTreasureGameKind = eTreasureGameKind.FGMKind_General;
        TreasureStatus = eTreasureStatus.STARTUP;
        // All three reels are put into stage 1 for the new spin.
        TreasureBar.WheelStage =(byte) 1;
        TreasureBar1.WheelStage = (byte)1;
        TreasureBar2.WheelStage = (byte)1;
        SendandRcv = 1;
        GetServerdata = false;
        // Cycle counts only rounds outside a bonus, while TotalCycle counts every round.
        if (!this.IsBonus)
        {
            this.Cycle++;
        }
        TotalCycle++;
        DoAutoStopInfo(0);
        this.mTreasureMachine.ResetGuessBox();
        LottoryMoney = 0;
        // The per-round win values are cleared before the result arrives.
        UI.GetPoint.Value = 0;
        TransferTime = 0;
        ResetData();
        // The stopdown request goes out as soon as the start is confirmed. Its reply
        // (Rcv_Stopdown) carries the round's result.
        Send_Stopdown(null);
    }

    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (this.mSlotAutoStop == null)
        {
            return;
        }
        // Only the cycle limit is counted here. The coin and bonus limits are checked against live
        // values in CheckStopAutoRun.
        if (this.mSlotAutoStop.Cyclelimit)
        {
            this.CycleTime++;
        }

    }
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {

        // The reply is read in strict order: coin total, prize data, prize money, symbol data,
        // symbol money, light data, then total run-light money. The server layout must match.
        mServerSendMoney = vMsg.ReadInt();
        mOnceMoreKind = 0;
        mTreasureMachine.OnceMoreSaveMoney = 0;
        rTreasurPrizeData vPrizedata = new rTreasurPrizeData();
        vPrizedata = vMsg.ReadObject<rTreasurPrizeData>(vPrizedata);
        // Raw prize kinds 23 and 24 select once-more kinds 1 and 2. Any other kind leaves 0.
        if (vPrizedata.PrizeKind == 23)
        {
            mOnceMoreKind = 1;
        }

        else if (vPrizedata.PrizeKind == 24)
        {
            mOnceMoreKind = 2;
        }

        // Both lookup tables are indexed by the raw server kind, so they must have an entry for
        // every kind the server sends.
        PrizeColorKind = Const_Treasure.PrizeLightKind[vPrizedata.PrizeKind];

        mPrizedata.PrizeKind = Const_Treasure.PrizeKindTrans[vPrizedata.PrizeKind];
        // Integer division is used, and each light value comes from the other raw field. A raw
        // PrizeLight1 of 20 gives 20/5-2 = 2, and a raw PrizeLight2 of 30 gives 30/10-2 = 1. Raw
        // values below the offset go negative and wrap when cast to byte, so a raw 5 gives 255.
        mPrizedata.PrizeLight2 = (byte)(vPrizedata.PrizeLight1 / 5 - 2);
        mPrizedata.PrizeLight1 = (byte)(vPrizedata.PrizeLight2 / 10 - 2);
        int iMoney = vMsg.ReadInt();
        mGetPrizeMoney = iMoney;

        rTreasurSymBolData vSymData = new rTreasurSymBolData();
        vSymData = vMsg.ReadObject<rTreasurSymBolData>(vSymData);
        mPrizeSymBoldata.PrizeKind = vSymData.PrizeKind;
        mPrizeSymBoldata.PrizeRate = vSymData.PrizeRate;
        // The reel stop symbols are chosen as soon as the symbol kind is known.
        CheckBarStopPic(mPrizeSymBoldata.PrizeKind);
        int iSymbolMoney = vMsg.ReadInt();
        GetSymbolPrize = iSymbolMoney;
        rTreasureLightData vLightData = new rTreasureLightData();
        vLightData = vMsg.ReadObject<rTreasureLightData>(vLightData);
        mTreasureLightData.PrizeLightCycle = vLightData.PrizeLightCycle;
        // The number of light cycles becomes BonusTime, which the auto-stop bonus limit compares
        // against.
        BonusTime = mTreasureLightData.PrizeLightCycle;
        // Copies exactly PrizeLightCycle entries, translating each kind. The light data arrays
        // must hold at least that many.
        for (int i = 0; i < mTreasureLightData.PrizeLightCycle; i++)
        {
            mTreasureLightData.PrizeKind[i] = Const_Treasure.PrizeKindTrans[vLightData.PrizeKind[i]];
            mTreasureLightData.PrizeCoin[i] = vLightData.PrizeCoin[i];
        }

        // A result with five or more light cycles turns off the slot manager's StartCount.
        if (mTreasureLightData.PrizeLightCycle >= 5)
        {
            GameInfo.SlotMgr.StartCount = false;
        }
        SetSoundEffect();
        int iTotalRunLightMoney = vMsg.ReadInt();
        mTotalRunLightMoney = iTotalRunLightMoney;

        SendandRcv = 3;
        // Shortens the auto-run wait so the next automatic start comes about 1 second after this
        // result.
        mAutoStartDelay =1f;
        UI.Coin.Value = mServerSendMoney;
        mIsWinMoney = false;
        // The round counts as a win when prize, symbol and run-light money add up to more than 0.
        if (mGetPrizeMoney+iSymbolMoney+iTotalRunLightMoney>0)
        {
            mIsWinMoney = true;
        }
        GetServerdata = true;
        if (!IsPlayedGame)
        {
            IsPlayedGame = true;
        }
    }

    private void SetSoundEffect()
    {
        int iTemp = 0;
        byte iIndex = 0;
        // Random.Range with ints excludes the upper bound, so iTemp is 1..99. Values 50..99 pick
        // sound 10 and 1..49 pick sound 11.
        iTemp = UnityEngine.Random.Range(1, 100);
        if (iTemp >= 50)
        {
            iIndex = 10;
        }
        else
        {
            iIndex = 11;
        }
        // With any prize lights the chosen sound always plays. Without them it plays only when a
        // second roll returns 1, which is one chance in 99.
        if (mTreasureLightData.PrizeLightCycle > 0)
        {
            if (iIndex != 0)
                PlaySound(iIndex);
        }
        else
        {
            iTemp = UnityEngine.Random.Range(1, 100);
            if (iTemp == 1 && iIndex!=0)
            {
                PlaySound(iIndex);
            }          
        }
    }
    private void CheckBarStopPic(byte vPrizeKind)
    {
        switch (vPrizeKind)
        {
            // Kinds 1 to 11 show the same symbol on all three reels, and the third reel waits 2
            // seconds.
            case 1://字母
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
                TreasureBar.BarPrizeKind = vPrizeKind;
                TreasureBar1.BarPrizeKind = vPrizeKind;
                TreasureBar2.BarPrizeKind = vPrizeKind;
                TreasureBar2.WaitTime = 2f;
                mLottorySaveKind = 0;
                break;
            case 12://沒中(無圖案)
                SetNonePrize();
                mLottorySaveKind = 0;
                break;
            // Kind 13 shows symbol 12 on all three reels with a 3 second wait on the last one, and
            // records lottery save kind 1.
            case 13://彩金
                TreasureBar.BarPrizeKind = 12;
                TreasureBar1.BarPrizeKind = 12;
                TreasureBar2.BarPrizeKind = 12;
                TreasureBar2.WaitTime = 3f;
                mLottorySaveKind = 1;
                break;
            case 14://彩金
                TreasureBar.BarPrizeKind =12;
                TreasureBar1.BarPrizeKind = 12;
                // Kind 14 shows symbol 12 on the first two reels and a random symbol 1..10 on the
                // third, again with a 3 second wait, and records lottery save kind 2. Any kind not
                // listed leaves the reels unchanged.
                TreasureBar2.BarPrizeKind =  (byte)UnityEngine.Random.Range(1, 11);
                TreasureBar2.WaitTime = 3f;
                mLottorySaveKind = 2;
                break;
        }

    }
    private void SetNonePrize()
    {
        // Range(1, 12) returns 1..11, so the first reel never shows symbol 12 and the second reel
        // is always re-rolled by the else branch below.
        TreasureBar.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 12);
        TreasureBar1.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 12);
        TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 12);

        if (TreasureBar.BarPrizeKind == 12)
        {
            TreasureBar1.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 11);
        }
        else
        {
            TreasureBar1.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 12);
        }
        // When the first two reels already differ, no triple is possible. The third reel gets any
        // symbol 1..10 and stops quickly, after 0.5 seconds.
        if (TreasureBar.BarPrizeKind != TreasureBar1.BarPrizeKind)
        {
            TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 11);

            TreasureBar2.WaitTime = 0.5f;
        }
        else
        {
            // When the first two match, the third is forced into the other half of the symbols.
            // For example, 8, 8, 8 becomes 8, 8 and a symbol from 1..5, so a losing round never
            // shows three matching symbols.
            if (TreasureBar2.BarPrizeKind == TreasureBar.BarPrizeKind)
            {
                if (TreasureBar.BarPrizeKind >= 7)
                {
                    TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(1, 6);
                }
                else
                {
                    TreasureBar2.BarPrizeKind = (byte)UnityEngine.Random.Range(7, 11);
                }
            }
            // A pair on the first two reels gets the longer 2 second wait on the third.
            TreasureBar2.WaitTime = 2f;
        }
    }
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        // The error byte and the coin int are both read before the error is checked, so the reply
        // always carries both fields.
        int iErr = vMsg.ReadByte();
        int iCoin = vMsg.ReadInt();
        if (iErr != 0)
        {
            // Error 1 offers the shop, error 99 shows a fixed message, and any other code is only
            // logged. In every error case the coin stays unchanged.
            if (iErr == 1)
            {
                string msg = this.ShopIntroduction + Const_Common.GetDataString(60061);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, msg, Const_Common.GetDataString(65111), new OnUIClickEvent(this.Button_OpenShop), true, 0f, null));
            }
            else if (iErr == 99)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null));
            }
            else
            {
                GameInfo.DebugMgr.AddMsg("Rcv_ChangeCoin " + iErr);
            }
            return;

        }
        Coin = iCoin;
        IsOpenAuto = true;
		TreasureMachine.RealCoinNum = iCoin;
		// Auto mode resumes only if it was armed before the exchange.
		if (this.IsPreAuto)
		{
			IsAuto = true;
		}
    }
    public void SetGetCount(int vGetCount)
    {
        if (this.UI.GetPoint != null)
        {
            this.UI.GetPoint.NumJumper(this.UI.GetPoint.Value, vGetCount, 0.5f);
        }
    }
    public void DoSetGetCount(int vGetMoney)
    {
        // Adds to the current win value rather than setting it. For example, 100 followed by
        // DoSetGetCount(50) animates to 150.
        UI.GetPoint.NumJumper(UI.GetPoint.Value, UI.GetPoint.Value + vGetMoney, 0.5f);
    }
    public override void Rcv_UseItem()
    {

    }
    

    public void Rcv_GuessBox(ByteArrayBuffer vMsg)
    {
        byte iErr = vMsg.ReadByte();
        int iMoney =0;
        // A successful box carries its payout and extends the win streak. A failed box has no
        // payout field and resets the streak to 0.
        if (iErr == 1)////開箱猜中
        {
            iMoney = vMsg.ReadInt();
            StartCoroutine(mTreasureMachine.PlayAniSuccess(iMoney));
            PlaySound(3);
            TransferTime++;
        }
        else//開箱未中
        {
            StartCoroutine(mTreasureMachine.PlayAniFail());
            PlaySound(2);
            TransferTime = 0;
        }
    }
    public void Rcv_StopGuessBox(ByteArrayBuffer vMsg)
    {
        int iMoney = 0;
        iMoney = vMsg.ReadInt();
        // The final coin total is the stopdown total plus this box payout plus any lottery money
        // from Rcv_GetPrizeMoney. For example, 1000 + 50 + 200 gives 1250, which UpdateCoin then
        // animates to.
        mServerSendMoney += iMoney;
        mServerSendMoney += (int)mLottoryMoney;
        UpdateCoin();
        this.DoReset();
        TreasureMachine.ResetBoxEffect();
        TreasureMachine.ResetTopBoxEffect();
        if (iMoney > 0)
        {
            PlaySound(1);
        }
        // Three or more successful boxes in a row with a payout set bonus kind 2. DoRecord then
        // clears the bonus kind, the streak and the lottery save kind.
        if (TransferTime>=3 &&iMoney>0)
        {
            BonusKind = 2;
            DoRecord(iMoney);
        }
        // Returning to BET ends the round, so CheckCanStartup allows the next start.
        TreasureStatus = eTreasureStatus.BET;
    }

    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
        mLottoryKind = vMsg.ReadByte();
        // A lottery prize marks LottoryGet, which stops auto-run on the next check if the lottery
        // limit is on. This line needs mSlotAutoStop to be set.
        if (mLottoryKind == (byte)KindPrize.Lottory)
        {
            this.mSlotAutoStop.LottoryGet = true;
        }
        // The money is read as an unsigned 64-bit value after the kind byte.
        mLottoryMoney = vMsg.ReadULong();
    }


    /// <summary>
    /// Puts the slot into the same running state as Rcv_Startup without any server message, and
    /// marks the data as already received.
    /// </summary>
    public void FakerStart()
    {
        mTreasureGameKind = eTreasureGameKind.FGMKind_General;
        TreasureStatus = eTreasureStatus.STARTUP;
        TreasureBar.WheelStage =  1;
        TreasureBar1.WheelStage = 1;
        TreasureBar2.WheelStage =  1;
        SendandRcv = 1;
        mGetServerdata = true;
    }
    public void FakerJumpMode()
    {
        mTreasureGameKind = eTreasureGameKind.FGMKind_JPMode;
        TreasureStatus = eTreasureStatus.STARTUP;
    }
    public void FakerGetData()
    {

        // The raw kind is drawn from 1..23, and each light value from 1..2.
        int iPrizeKind  = UnityEngine.Random.Range(1, 24);
        mPrizedata.PrizeKind = Const_Treasure.PrizeKindTrans[iPrizeKind];
        mPrizedata.PrizeLight1 =(byte) UnityEngine.Random.Range(1, 3);
        mPrizedata.PrizeLight2 = (byte)UnityEngine.Random.Range(1, 3);

        // The reel symbols follow mDebugIndex rather than a random value.
        mPrizeSymBoldata.PrizeKind = mDebugIndex;
        CheckBarStopPic(mDebugIndex);
        // With the cycle count set to 0, the loop that follows fills no light entries.
        mTreasureLightData.PrizeLightCycle = 0;
        Debug.Log("送燈----"+mTreasureLightData.PrizeLightCycle);
		for (int i = 0; i < mTreasureLightData.PrizeLightCycle;i++ )
        {
            iPrizeKind = UnityEngine.Random.Range(1, 24);
            Debug.Log("VtempKind = "+ iPrizeKind);
            mTreasureLightData.PrizeKind[i] = Const_Treasure.PrizeKindTrans[iPrizeKind];
            mTreasureLightData.PrizeCoin[i] = iPrizeKind;
        }
        
    }
    public void FakerStop()
    {
        // Sets the same value Rcv_Stopdown sets once a real result is stored.
        SendandRcv = 3;
    }
    #endregion
}
