/*
 * Runs one slot machine scene with a normal reel game and a bonus game on top of OBaseSlot.
 * InitSlot is a coroutine that wires the three buttons, loads wheel materials, finds UI nodes and
 * animations, and loads audio clips; it then sets mIsInitFinish, which Update waits for. A round
 * is a server exchange: Send_Startup sends the bet, Rcv_Startup updates chips and at once requests
 * the stop, and Rcv_Stopdown stores the result and the next game kind. Each frame, Update walks
 * mStage from START through RUNNING, GOAL, TOTAL, CHANGE (a door transition when the kind
 * switches) and END back to IDLE. DoReset then promotes the next kind to current, and mSendandRcv
 * blocks a new start until the exchange returns to ESS_None.
 */
using System;
using System.Collections;
using UnityEngine;

using LanmeLor;
using LanmeLor.Memory;

public class OHulaSlot : OBaseSlot
{
    /// <summary>
    /// Set only at the end of InitSlot; Update and DoAutoRun do nothing until it is true.
    /// </summary>
    private bool mIsInitFinish;
    /// <summary>
    /// Stage of the round state machine. Each stage method in Update acts only in its own stage, so
    /// one frame can pass through several stages in call order, e.g. DoShow setting END is handled
    /// by DoEnd in the same Update.
    /// </summary>
    private Const_Hula.SlotStage mStage;
    /// <summary>
    /// Copied from mNowGameKind in DoReset just before the current kind is replaced.
    /// </summary>
    private Const_Hula.SlotMode mPreGameKind;
    /// <summary>
    /// Kind being played now; it changes only in SetSlotMode and DoReset.
    /// </summary>
    private Const_Hula.SlotMode mNowGameKind;
    /// <summary>
    /// Kind the server reports for the next round. Normal now with Bonus next means entering the
    /// bonus; Bonus now with Normal next means leaving it.
    /// </summary>
    private Const_Hula.SlotMode mNexGameKind;
    /// <summary>
    /// Network step of a round: ESS_StartSend in Send_Startup, ESS_StartRecv in Rcv_Startup,
    /// ESS_StopSend in Send_Stopdown, ESS_StopRecv in Rcv_Stopdown, and back to ESS_None in DoReset
    /// or on most errors.
    /// </summary>
    private Const_Hula.SectionState mSendandRcv;
    public OHulaNormal mSlotNormal;
    public OHulaBonus mSlotBonus;

    private Animation mDoorToBonus;
    private Animation mDoorOutBonus;

    public Animation mAboveHula;
    public Animation mBelowButton;
    public Animation mLineNumber;

    public Animation mButterfly;
    public Animation mJumpMonkey;
    public Animation mFlyingBird;

    /// <summary>
    /// Chip count as last reported by the server; Send_Startup compares it with BaseBet and
    /// CheckStopAutoRun with the coin limit.
    /// </summary>
    private int mPlayerHaveChip;
    private OUINum mPlayerCoin;
    private OUINum mBetNum;
    private OUINum mGetNum;
    private OUINum mJackPot_Big;                          //JP
    private OUINum mJackPot_Small;

    private UISprite mBonusWords1;                          //BonusGame Show
    private UISprite mBonusWords2;

    private UISprite mBonusMoneyTitle;
    private OUINum mBonusMoney;
    private Material[] mBaseMat_O;
    /// <summary>
    /// Starts as a fresh rHulaLottery so PrizeResult and PrizeRate can be read before the first
    /// round; replaced in Rcv_Stopdown.
    /// </summary>
    private rHulaLottery mPrizeResult;

    /// <summary>
    /// Label that shows the string EncryptionResult builds from each result.
    /// </summary>
    private UILabel mEncryptObj;

    private String mEncryptChar = string.Empty;

    private byte mGameCount;
    private Boolean mbIsSpecialMode;
    /// <summary>
    /// 0 means no stop requested, 1 means requested (stop button or quick stop at round start), 2
    /// means SetForcedStop has applied it; DoReset clears it to 0.
    /// </summary>
    private byte mbForcedStop;
    /// <summary>
    /// Quick stop flag, taken from QuickStop whenever a THulaSlotAutoStop is assigned.
    /// </summary>
    private bool mAutoStop;

    /// <summary>
    /// Step of the door transition in DoShow; ResetActorHidden sets it back to 0.
    /// </summary>
    private byte mChangeStep;
    /// <summary>
    /// Countdown in seconds for the current door transition step, lowered by Time.deltaTime each
    /// frame.
    /// </summary>
    private float mChangeKegTime;

    /// <summary>
    /// Jackpot kind and amount from Rcv_GetJPMoney; cleared when the result show ends and on reset.
    /// </summary>
    private byte mGetJPKind;
    private ulong mGetJPMoney;

    /// <summary>
    /// Seconds left before auto mode starts the next round. Starts at -1, so the first idle check
    /// in DoAutoRun passes at once; set to 1 when auto is turned on and after each auto round ends.
    /// </summary>
    float mAutoStartDelay = -1;
    //Sound
    public TAudio mAud_NormalMusic;
    public TAudio mAud_BonusMusic;
    public TAudio mAud_Button_Stop;
    public TAudio mAud_Button_Bet;
    public TAudio mAud_Button_Start;
    public TAudio mAud_WheelStop;
    public TAudio mAud_GetCoin;
    public TAudio mAud_Line;
    public TAudio mAud_BonusRun;
    public TAudio mAud_BonusIn;

    /// <summary>
    /// Views the base mUI as this game's UI type; used for the ID, cycle and auto button widgets.
    /// </summary>
    public TUI_HulaSlot BaseUI { get { return (TUI_HulaSlot)base.mUI; } }
    public Boolean IsInitFinish { get { return mIsInitFinish; } }
    public THulaSlotInfo[] SlotInfo
    {
        get { return (THulaSlotInfo[])base.mSlotInfo; }
        set { base.mSlotInfo = value; }
    }
    public rHulaLottery PrizeResult { get { return mPrizeResult; } }
    public int PrizeRate { get { return mPrizeResult.Rate; } }
    public byte GameCount { get { return mGameCount; } }
    public Boolean bIsSpecialMode { get { return mbIsSpecialMode; } set { mbIsSpecialMode = value; } }
    public THulaSlotAutoStop SlotAutoStopInfo
    {
        get { return (THulaSlotAutoStop)base.mSlotAutoStop; }
        // Assigning goes through SetSlotAutoStop, which also resets the cycle and coin counters.
        set { SetSlotAutoStop((THulaSlotAutoStop)value); }
    }
    public bool AutoStop { get { return mAutoStop; } set { mAutoStop = value; } }
    public Material[] BaseMat_O { get { return mBaseMat_O; } }
    public int PlayerHaveChip { get { return mPlayerHaveChip; } }
    public OUINum PlayerCoin { get { return mPlayerCoin; } }
    /// <summary>
    /// Reads the shown bet, which DoBet and SetSlotMode keep equal to BaseBet.
    /// </summary>
    public int BetNum { get { return mBetNum.Value; } }
    public OUINum GetNum { get { return mGetNum; } }
    public byte bForcedStop { get { return mbForcedStop; } }
    public OUINum JackPot_Big { get { return mJackPot_Big; } }                  //JP
    public OUINum JackPot_Small { get { return mJackPot_Small; } }

    public UISprite BonusWords1 { get { return mBonusWords1; } }                  //BonusGame Show
    public UISprite BonusWords2 { get { return mBonusWords2; } }

    public UISprite BonusMoneyTitle { get { return mBonusMoneyTitle; } }
    public OUINum BonusMoney { get { return mBonusMoney; } }

    public ulong GetJPMoney { get { return mGetJPMoney; } }

    public Const_Hula.SlotStage GameStage { get { return mStage; } }
    public Const_Hula.SlotMode PreGameKind { get { return mPreGameKind; } }
    public Const_Hula.SlotMode NowGameKind { get { return mNowGameKind; } }
    public Const_Hula.SlotMode NexGameKind { get { return mNexGameKind; } }
    public Const_Hula.SectionState SendandRcv { get { return mSendandRcv; } set { mSendandRcv = value; } }

    //Init Vars
    protected override void Awake()
    {
        base.Awake();

        // Places the slot at local z 10 with no rotation and unit scale under its parent.
        base.transform.localPosition = new Vector3(0, 0, 10);
        base.transform.localEulerAngles = new Vector3(0, 0, 0);
        base.transform.localScale = new Vector3(1, 1, 1);

        // Must come before CreateSounds, which finds the Audios node through mUI.
        mUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        //Init Sounds
        CreateSounds();
    }

    protected override void Start()
    {
        // Only starts InitSlot; frames run before it finishes, which Update and DoAutoRun guard
        // against through mIsInitFinish.
        StartCoroutine(InitSlot());
    }

    protected override void Update()
    {
        // Nothing runs, including base.Update, until the UI exists and loading has finished.
        if (mUI == null) { return; }

        if (!mIsInitFinish) { return; }

        base.Update();
        //Do stage
        DoStartRun();           //SLOT_START     	
        DoRunning();            //SLOT_RUNNING
        DoShow();               //SLOT_SHOW
        DoEnd();                //SLOT_END

        // RandomEffect activates the monkey before playing it; once the one-shot clip has ended it
        // is hidden again here.
        if ((!mJumpMonkey.isPlaying) && (mJumpMonkey.gameObject.activeSelf)) { mJumpMonkey.gameObject.SetActive(false); }
    }

    void OnClick() { }

    void OnDestroy()
    {
        // Releases the ten TAudio objects that CreateSounds registered with the audio manager.
        mAud_NormalMusic.Free();
        mAud_BonusMusic.Free();
        mAud_Button_Stop.Free();
        mAud_Button_Bet.Free();
        mAud_Button_Start.Free();
        mAud_WheelStop.Free();
        mAud_GetCoin.Free();
        mAud_Line.Free();
        mAud_BonusRun.Free();
        mAud_BonusIn.Free();
    }

    protected override void Init()
    {

    }

    //Init Vars
    private IEnumerator InitSlot()
    {
        // Gives PrizeResult a value before any server result arrives.
        mPrizeResult = new rHulaLottery(true);
        //Bet Button Click
        for (int i = 1; i <= 3; i++)
        {
            String _path = "Panel_HulaSlot/InfoContainer/Button/" + i.ToString("D2") + "/B" + i.ToString("D2");
            mUI.OnUIClick(_path, Button_Click, (byte)i);
        }

        // Waits for the wheel materials so BaseMat_O is filled before the normal and bonus
        // components are added.
        yield return StartCoroutine(LoadMatObj());

        mSlotNormal = mUI.FindChild("Panel_HulaSlot/UI/NormalGame").AddComponent<OHulaNormal>();
        mSlotNormal.transform.localScale = Vector3.one;

        mSlotBonus = mUI.FindChild("Panel_HulaSlot/UI/BonusGame").AddComponent<OHulaBonus>();
        // The bonus component starts at zero scale, while the normal one is shown at unit scale.
        mSlotBonus.transform.localScale = Vector3.zero;

        mDoorToBonus = mUI.FindChild("Panel_HulaSlot/UI/BonusDoor/04").GetComponent<Animation>();
        // Both door animations start inactive; DoShow activates one during a kind change and
        // ResetActorHidden deactivates it again.
        mDoorToBonus.gameObject.SetActive(false);

        mDoorOutBonus = mUI.FindChild("Panel_HulaSlot/UI/BonusDoor/05").GetComponent<Animation>();
        mDoorOutBonus.gameObject.SetActive(false);

        mAboveHula = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/HulaBG").GetComponent<Animation>();
        // One-shot, non-automatic and stopped; RandomEffect plays it after a result.
        mAboveHula.playAutomatically = false;
        mAboveHula.wrapMode = WrapMode.Once;
        mAboveHula.clip.wrapMode = WrapMode.Once;
        mAboveHula.Stop();

        mBelowButton = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button").GetComponent<Animation>();
        mBelowButton.playAutomatically = false;
        mBelowButton.Stop();

        mLineNumber = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/BackLineBG").GetComponent<Animation>();
        mLineNumber.playAutomatically = false;
        mLineNumber.Stop();

        mButterfly = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/Animal/Butterfly").GetComponent<Animation>();
        mButterfly.playAutomatically = false;
        mButterfly.Play();

        //For LayerOrder
        for (int vSet = 1; vSet <= 3; vSet++)
        {
            for (int vBtf = 1; vBtf <= 4; vBtf++)
            {
                String vStrFind = "M0" + vSet.ToString() + "/A0" + vSet.ToString() + "/0" + vBtf.ToString();
                SpriteRenderer vSprite = mButterfly.transform.FindChild(vStrFind).GetComponent<SpriteRenderer>();
                vSprite.sortingOrder = 0;
            }
        }

        mJumpMonkey = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/Animal/Monkey").GetComponent<Animation>();
        mJumpMonkey.transform.FindChild("A01").localPosition = new Vector3(0f, 146f, 0f);
        mJumpMonkey.playAutomatically = false;
        mJumpMonkey.wrapMode = WrapMode.Once;
        mJumpMonkey.clip.wrapMode = WrapMode.Once;
        mJumpMonkey.Stop();
        // Hidden until RandomEffect shows it; Update hides it again when its clip ends.
        mJumpMonkey.gameObject.SetActive(false);

        mFlyingBird = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/Animal/Bird").GetComponent<Animation>();
        mFlyingBird.playAutomatically = false;
        mFlyingBird.wrapMode = WrapMode.Once;
        mFlyingBird.clip.wrapMode = WrapMode.Once;
        mFlyingBird.Stop();

        //需要初始化值
        mPlayerCoin = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
        mBetNum = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
        mGetNum = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
        mPlayerCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
        mBetNum.Init(string.Empty, eNumKind.LITE, 2, 0);
        mGetNum.Init(string.Empty, eNumKind.LITE, 2, 0);

        //JP
        mJackPot_Big = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase1/Num").AddComponent<OUINum>();
        mJackPot_Small = mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase2/Num").AddComponent<OUINum>();
        mJackPot_Big.Init(string.Empty, eNumKind.HIDE, 3, 0);
        mJackPot_Small.Init(string.Empty, eNumKind.HIDE, 3, 0);

        //BonusGame Show
        mBonusWords1 = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Words/Name").GetComponent<UISprite>();
        mBonusWords1.gameObject.SetActive(false);
        mBonusWords2 = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Words/AllOne").GetComponent<UISprite>();
        mBonusWords2.gameObject.SetActive(false);

        mBonusMoneyTitle = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
        mBonusMoneyTitle.gameObject.SetActive(false);
        mBonusMoney = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
        mBonusMoney.gameObject.SetActive(false);
        mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);

        mEncryptObj = mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Encrypt").GetComponent<UILabel>();
        // Empty until the first Rcv_Stopdown fills it.
        mEncryptObj.text = string.Empty;

        // Goes through SetSlotAutoStop, so CycleTime and CoinTime reset and mAutoStop follows the
        // new object's QuickStop.
        SlotAutoStopInfo = new THulaSlotAutoStop();     //初始設定

        //Load Music
        //-------------------------------------------------------------
        yield return StartCoroutine(LoadAllAudio("Aud_Background"));
        //-------------------------------------------------------------
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));
        //-------------------------------------------------------------
        yield return StartCoroutine(LoadAllAudio("Aud_Sound"));

        //Load Music Finish
        mIsInitFinish = true;

        // After loading, pushes the current jackpot values to the display: 19 sets the big
        // counter, and of 20 to 22 only the one matching RegID sets the small counter.
        SetPrize(19);                                    //JP
        SetPrize(20);                                    //JP
        SetPrize(21);                                    //JP
        SetPrize(22);                                    //JP
    }

    private void SetPic()
    {
        // Hides the IDN node for English; the sprites below get the role's language suffix
        // appended to their base names.
        if (GameInfo.LangKind == eLangKind.ENU) { mUI.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/IDN").gameObject.SetActive(false); }
        mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase1").GetComponent<UISprite>().spriteName = "UI_03" + GameInfo.RoleMgr.LanguageString;
        mUI.FindChild("Panel_HulaSlot/UI/BaseTex/JPBase2").GetComponent<UISprite>().spriteName = "UI_26" + GameInfo.RoleMgr.LanguageString;
        //Background
        mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/01/B01/Background").GetComponent<UISprite>().spriteName = "UIB_1-1" + GameInfo.RoleMgr.LanguageString;
        mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/02/B02/Background").GetComponent<UISprite>().spriteName = "UIB_2-1" + GameInfo.RoleMgr.LanguageString;
        mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/03/B03/Background").GetComponent<UISprite>().spriteName = "UIB_3-1" + GameInfo.RoleMgr.LanguageString;

        // For each of the three buttons, normal and hover use the "-1" sprite and pressed and
        // disabled use the "-2" sprite.
        UIImageButton _Button = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/01/B01").GetComponent<UIImageButton>();
        _Button.normalSprite = "UIB_1-1" + GameInfo.RoleMgr.LanguageString;
        _Button.hoverSprite = "UIB_1-1" + GameInfo.RoleMgr.LanguageString;
        _Button.pressedSprite = "UIB_1-2" + GameInfo.RoleMgr.LanguageString;
        _Button.disabledSprite = "UIB_1-2" + GameInfo.RoleMgr.LanguageString;
        _Button = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/02/B02").GetComponent<UIImageButton>();
        _Button.normalSprite = "UIB_2-1" + GameInfo.RoleMgr.LanguageString;
        _Button.hoverSprite = "UIB_2-1" + GameInfo.RoleMgr.LanguageString;
        _Button.pressedSprite = "UIB_2-2" + GameInfo.RoleMgr.LanguageString;
        _Button.disabledSprite = "UIB_2-2" + GameInfo.RoleMgr.LanguageString;
        _Button = mUI.FindChild("Panel_HulaSlot/InfoContainer/Button/03/B03").GetComponent<UIImageButton>();
        _Button.normalSprite = "UIB_3-1" + GameInfo.RoleMgr.LanguageString;
        _Button.hoverSprite = "UIB_3-1" + GameInfo.RoleMgr.LanguageString;
        _Button.pressedSprite = "UIB_3-2" + GameInfo.RoleMgr.LanguageString;
        _Button.disabledSprite = "UIB_3-2" + GameInfo.RoleMgr.LanguageString;

        mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
    }

    //Atlas material load
    private IEnumerator LoadMatObj()
    {
        // Ten slots, indexed like Const_Hula.WheelMatName. Each loaded object whose name equals
        // the j-th name goes into slot j, so unmatched names stay null and a later duplicate
        // overwrites an earlier one.
        mBaseMat_O = new Material[10];
        TResObject _tObj = new TResObject();
        String _Dir = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HulaSlot/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllMat(_Dir, "Mat_Wheel", _tObj));

        for (int i = 0; i < _tObj.Objs.Length; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (_tObj.Objs[i].name == Const_Hula.WheelMatName[j])
                { mBaseMat_O[j] = _tObj.Objs[i] as Material; }
            }
        }
        // The holder is released once the matches have been copied out.
        _tObj.Dispose(); _tObj = null;
    }

    //Sound
    private void CreateSounds()
    {
        // The order matters: entries 0 to 9 are addressed by index below, the first two as music
        // and the rest as sounds.
        string[] _Audio_Names ={		 
			//Music
			 "Aud_NormalMusic"
			,"Aud_BonusMusic"
			 
			//Button		
			,"Aud_Button_Stop"
			,"Aud_Button_Bet"
			,"Aud_Button_Start"
	        	
			//Sound       
			,"Aud_WheelStop"
			,"Aud_GetCoin"
			,"Aud_Line"
			,"Aud_BonusRun"
			,"Aud_BonusIn"
		};

        GameObject _Parent = mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios");

        // Creates an empty child per name with an identity local transform so FindChild can locate
        // each one below.
        for (int i = 0; i < _Audio_Names.Length; i++)
        {
            GameObject _obj = new GameObject(_Audio_Names[i]);
            _obj.transform.parent = _Parent.transform;
            _obj.transform.localPosition = new Vector3(0, 0, 0);
            _obj.transform.localEulerAngles = new Vector3(0, 0, 0);
            _obj.transform.localScale = new Vector3(1, 1, 1);
        }

        // Music and sound channels are registered separately through eAudio.Music and
        // eAudio.Sound.
        mAud_NormalMusic = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[0]), eAudio.Music);
        mAud_BonusMusic = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[1]), eAudio.Music);

        mAud_Button_Stop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[2]), eAudio.Sound);
        mAud_Button_Bet = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[3]), eAudio.Sound);
        mAud_Button_Start = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[4]), eAudio.Sound);

        mAud_WheelStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[5]), eAudio.Sound);
        mAud_GetCoin = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[6]), eAudio.Sound);
        mAud_Line = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[7]), eAudio.Sound);
        mAud_BonusRun = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[8]), eAudio.Sound);
        mAud_BonusIn = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_HulaSlot/InfoContainer/Audios/" + _Audio_Names[9]), eAudio.Sound);
    }

    private TUI_HulaSlot GetUI()
    {
        return (TUI_HulaSlot)mUI;
    }

    private IEnumerator LoadAudio(String vName, String vAudioName)
    {
        TResObject _tObj = new TResObject();
        // The bundle path comes from the game type of this UI and the audio bundle kind.
        String _Dir = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(_Dir, vName, vAudioName, _tObj));
        _tObj.Dispose(); _tObj = null;
    }

    private IEnumerator LoadAllAudio(String vName)
    {
        TResObject _tObj = new TResObject();
        String _Dir = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
        // Loads every clip of the named group into a temporary holder; the group name then selects
        // which clip names are matched.
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(_Dir, vName, _tObj));

        // A null object list leaves all clips unassigned without error. Music clips are set to
        // loop, and none play on awake.
        if ((vName == "Aud_Background") && (_tObj.Objs != null))
        {
            for (int i = 0; i < _tObj.Objs.Length; i++)
            {
                if (_tObj.Objs[i].name == "HulaBackground")
                {
                    mAud_NormalMusic.clip = _tObj.Objs[i] as AudioClip;
                    mAud_NormalMusic.playOnAwake = false; mAud_NormalMusic.loop = true;
                }

                if (_tObj.Objs[i].name == "BonusTime")
                {
                    mAud_BonusMusic.clip = _tObj.Objs[i] as AudioClip;
                    mAud_BonusMusic.playOnAwake = false; mAud_BonusMusic.loop = true;
                }
            }
        }

        if ((vName == "Aud_Button") && (_tObj.Objs != null))
        {
            for (int i = 0; i < _tObj.Objs.Length; i++)
            {
                if (_tObj.Objs[i].name == "HulaBet")
                {
                    mAud_Button_Bet.clip = _tObj.Objs[i] as AudioClip;
                    mAud_Button_Bet.playOnAwake = false; mAud_Button_Bet.loop = false;
                }

                // The same clip serves both the stop button and the wheel stop sound.
                if (_tObj.Objs[i].name == "HulaStop")
                {
                    mAud_Button_Stop.clip = _tObj.Objs[i] as AudioClip;
                    mAud_Button_Stop.playOnAwake = false; mAud_Button_Stop.loop = false;

                    mAud_WheelStop.clip = _tObj.Objs[i] as AudioClip;
                    mAud_WheelStop.playOnAwake = false; mAud_WheelStop.loop = false;
                }

                if (_tObj.Objs[i].name == "HulaStar")
                {
                    mAud_Button_Start.clip = _tObj.Objs[i] as AudioClip;
                    mAud_Button_Start.playOnAwake = false; mAud_Button_Start.loop = false;
                }
            }
        }

        if ((vName == "Aud_Sound") && (_tObj.Objs != null))
        {
            for (int i = 0; i < _tObj.Objs.Length; i++)
            {
                // Sound effects are one-shot: no looping and no play on awake.
                if (_tObj.Objs[i].name == "HilaLine")
                {
                    mAud_Line.clip = _tObj.Objs[i] as AudioClip;
                    mAud_Line.playOnAwake = false; mAud_Line.loop = false;
                }

                if (_tObj.Objs[i].name == "HulaBonusLightround")
                {
                    mAud_BonusRun.clip = _tObj.Objs[i] as AudioClip;
                    mAud_BonusRun.playOnAwake = false; mAud_BonusRun.loop = false;
                }

                if (_tObj.Objs[i].name == "HulaGetCoin")
                {
                    mAud_GetCoin.clip = _tObj.Objs[i] as AudioClip;
                    mAud_GetCoin.playOnAwake = false; mAud_GetCoin.loop = false;
                }

                if (_tObj.Objs[i].name == "HulaBonusIn")
                {
                    mAud_BonusIn.clip = _tObj.Objs[i] as AudioClip;
                    mAud_BonusIn.playOnAwake = false; mAud_BonusIn.loop = false;
                }
            }
        }

        // Clips have been handed to the TAudio objects, so the holder is released.
        _tObj.Dispose(); _tObj = null;
    }

    private IEnumerator Load_Effect(String vName, float vTime)
    {
        TResObject vObj = new TResObject();
        String _Dir = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HulaSlot/UIs/Effects/";
        // Loads an effect prefab bundle from the game's effects folder by name.
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(_Dir, vName, vObj, true));

        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            //加入設定排序
            Vector3 vPos = vObject.transform.localPosition;
            Vector3 vAng = vObject.transform.localEulerAngles;
            Vector3 vSca = vObject.transform.localScale;

            vObject.transform.parent = mUI.Shell.Transform;
            vObject.transform.localPosition = vPos;
            vObject.transform.localEulerAngles = vAng;
            vObject.transform.localScale = vSca;

            // Sorting order 1 draws the effect above the sprites that InitSlot set to 0. The
            // object destroys itself after vTime seconds.
            vObject.GetComponent<Renderer>().sortingOrder = 1;
            GameObject.Destroy(vObject, vTime);
        }
        vObj.Dispose(); vObj = null;
    }

    public override Boolean CheckCanAutoRun()
    {
        // Auto play needs a successful network connection, auto mode on and no pending quit.
        if (!(GameInfo.NetMgr.Status == eNetStatus.EVENT_CONNECT_SUCESS)) { return false; }   //確認是否連線與連線成功            
        if (!IsAuto) { return false; }
        if (IsReadyQuit) { return false; }
        return true;
    }

    public override Boolean CheckCanBet()
    {
        // Bets can change only while idle, outside auto mode and outside the bonus game.
        if ((IsAuto) || (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)) { return false; }
        if (mStage == Const_Hula.SlotStage.ESLOT_IDLE) { return true; }
        return false;
    }

    public override Boolean CheckCanStartup()
    {
        if (mStage == Const_Hula.SlotStage.ESLOT_IDLE && IsReadyQuit == false) { return true; }
        return false;
    }

    public override Boolean CheckCanStopdown()
    {
        return true;
    }

    public override Boolean CheckCanBalance()
    {
        // Balancing is allowed only at GOAL, which DoRunning sets once the wheels or the bonus
        // have finished.
        if (mStage != Const_Hula.SlotStage.ESLOT_GOAL) { return false; }
        return true;
    }

    public override Boolean CheckCanChangeCoin()
    {
        return true;
    }

    public override Boolean CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return false;
    }

    public override Boolean CheckIsBonusOver(object vValue = null)
    {
        // True on the last bonus round, when the server has said the next round is normal.
        if ((mNowGameKind == Const_Hula.SlotMode.Kind_Bonus) && (mNexGameKind == Const_Hula.SlotMode.Kind_Normal)) { return true; }
        return false;
    }

    public Boolean GoInBouns()
    {
        // True on the round that leads into the bonus.
        if ((mNowGameKind == Const_Hula.SlotMode.Kind_Normal) && (mNexGameKind == Const_Hula.SlotMode.Kind_Bonus)) { return true; }
        return false;
    }

    /// <summary>
    /// Only checked during normal games. Limit values are compared with running counters: with a
    /// cycle limit of 10, the run stops once CycleTime reaches 10. With a coin limit, it stops when
    /// chips reach at least CoinTime, and a jackpot win stops it when Lottory is set.
    /// </summary>
    public Boolean CheckStopAutoRun()
    {
        if (!IsAuto) { return false; }

        if (mSlotAutoStop == null) { return false; }

        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            if (mSlotAutoStop.Cyclelimit && (mSlotAutoStop.CycleTime <= CycleTime)) { return true; }
            if (mSlotAutoStop.Coinlimit && (mSlotAutoStop.CoinTime <= PlayerHaveChip)) { return true; }
            if (mSlotAutoStop.Lottory && (mSlotAutoStop.LottoryGet)) { return true; }
        }
        return false;
    }

    protected override Boolean GetIsBonus()
    {
        return true;
    }

    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        // Each of these setters stores the value in the base and mirrors it to the UI widget when
        // that widget exists.
        if (BaseUI.RegID != null)
        {
            BaseUI.RegID.Value = vRegID;
        }
    }

    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if (BaseUI.TableID != null)
        {
            BaseUI.TableID.Value = vTableID;
        }
    }

    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if (BaseUI.Cycle != null)
        {
            BaseUI.Cycle.Value = vCycle;
        }
    }

    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if (BaseUI.TotalCycle != null)
        {
            BaseUI.TotalCycle.Value = vTotalCycle;
        }
    }

    protected override void SetLuckHp(ushort vLuckHp)
    {
        base.SetLuckHp(vLuckHp);
    }

    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        // Swaps the auto button sprite between "UIB_4-1" (off) and "UIB_4-2" (on).
        if (!vIsAuto)
        {
            BaseUI.mButton_AutoObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "UIB_4-1";
        }
        else
        {
            BaseUI.mButton_AutoObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "UIB_4-2";
            // Waits one second of idle time before the first automatic round.
            mAutoStartDelay = 1;
        }
    }

    void SetGoalPrize()
    {
        // Hands the prize display to the active sub-game, then moves to TOTAL, where DoShow waits
        // for that sub-game's ShowStep to reach 0.
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal) { mSlotNormal.SetGoalPrize(); }
        else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus) { mSlotBonus.SetGoalPrize(); }

        mStage = Const_Hula.SlotStage.ESLOT_TOTAL;
    }

    public void SetForcedStop()
    {
        // Acts only once the stop response has arrived and a stop is pending, so a stop pressed
        // earlier stays at 1 until Rcv_Stopdown. In special mode or in the bonus only the flag
        // changes.
        if ((mSendandRcv == Const_Hula.SectionState.ESS_StopRecv) && (mbForcedStop == 1))
        {
            if ((!bIsSpecialMode) && (mNowGameKind == Const_Hula.SlotMode.Kind_Normal))
            {
                mSlotNormal.SetWheelStage(3);
            }
            // Marks the stop as applied so DoRunning does not repeat it.
            mbForcedStop = 2;
        }
    }

    private void SetSlotAutoStop(THulaSlotAutoStop vSlotAutoStop)
    {
        mSlotAutoStop = vSlotAutoStop;

        // A new auto-stop setup restarts both counters.
        CycleTime = 0;
        CoinTime = 0;

        if (vSlotAutoStop.QuickStop) { mAutoStop = true; }
        else { mAutoStop = false; }
    }

    public void DoEffect(String vName, float vTime)
    {
        StartCoroutine(Load_Effect(vName, vTime));
    }


    public override void DoInto(object vValue = null)
    {
        // The order of reads must match the server layout: the mode block, then total cycles, then
        // cycles.
        ByteArrayBuffer _Msg = (ByteArrayBuffer)vValue;
        SetSlotMode(_Msg);
        TotalCycle = _Msg.ReadInt();
        Cycle = _Msg.ReadInt();
    }

    private void SetSlotMode(ByteArrayBuffer vMsg)
    {
        // A nonzero first byte leaves the mode unchanged and reads nothing more here.
        byte _Step = vMsg.ReadByte(); if (_Step != 0) { return; }
        mGameCount = vMsg.ReadByte();
        byte _BetKind = vMsg.ReadByte();
        byte _Kind = vMsg.ReadByte();
        mNowGameKind = (Const_Hula.SlotMode)_Kind;
        mNexGameKind = mNowGameKind;
        BetRate = _BetKind;
        // Bet kinds outside 1 to 2 are forced to 2. Rate 1 gives a base bet of 9 and any other
        // gives 90, so a byte of 0 becomes rate 2 and bet 90.
        if ((BetRate <= 0) || (BetRate > 2)) { BetRate = 2; }
        if (BetRate == 1) { BaseBet = 9; }
        else { BaseBet = 90; }

        mBetNum.Value = BaseBet;

        // When resuming inside the bonus, the bonus side is shown at once and bonus music plays
        // instead of normal music.
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
            mSlotBonus.SetObjHide(false);
            mSlotNormal.SetObjHide(true);
            mSlotBonus.FirstInSet();
            mAud_BonusMusic.Play();
        }
        else { mAud_NormalMusic.Play(); }
    }

    public override void DoAutoRun()
    {
        if (!IsInitFinish) { return; }                                                                      //for loading
        if (!IsAuto) { return; }
        if (mStage == Const_Hula.SlotStage.ESLOT_IDLE)
        {
            // The countdown runs only while idle. For example, 1 second set at END lets the next
            // round start about one second of frames later.
            mAutoStartDelay -= Time.deltaTime;
            if (mAutoStartDelay > 0) { return; }

            // Waits until the previous exchange has been fully reset before starting another.
            if (mSendandRcv == Const_Hula.SectionState.ESS_None)
            {
                DoStartup();
            }
        }
    }

    private void DoStartRun()
    {
        if (mStage != Const_Hula.SlotStage.ESLOT_START) { return; }
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            // Stage 1 starts the reels in the normal game; the bonus game has its own start.
            mSlotNormal.SetWheelStage(1);
        }
        else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
            mSlotBonus.SetGameStart();
        }

        // With quick stop, the stop is requested at once; SetForcedStop applies it after the
        // result arrives.
        if (mAutoStop) { mbForcedStop = 1; }
        mStage = Const_Hula.SlotStage.ESLOT_RUNNING;
    }

    private void DoRunning()
    {
        if (mStage != Const_Hula.SlotStage.ESLOT_RUNNING) { return; }
        // Defaults to finished, so an unknown game kind goes straight to GOAL.
        Boolean _WheelFinish = true;
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            _WheelFinish = mSlotNormal.GetWheelStage();
        }
        else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus)
        {
            _WheelFinish = mSlotBonus.GetGameStage();
        }

        // GOAL waits for DoBalance. While still running, a pending stop is retried each frame
        // until SetForcedStop can apply it.
        if (_WheelFinish) { mStage = Const_Hula.SlotStage.ESLOT_GOAL; }
        else { if (mbForcedStop == 1) { SetForcedStop(); } }
    }

    private void DoShow()
    {
        if (mStage == Const_Hula.SlotStage.ESLOT_TOTAL)
        {
            // Defaults to 1, so an unknown kind never leaves TOTAL.
            byte _Step = 1;
            if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal) { _Step = mSlotNormal.ShowStep; }
            else if (mNowGameKind == Const_Hula.SlotMode.Kind_Bonus) { _Step = mSlotBonus.ShowStep; }

            if (_Step == 0)
            {
                // A kind switch goes through the CHANGE door transition; otherwise the round ends
                // directly.
                if (GoInBouns() || CheckIsBonusOver(null)) { mStage = Const_Hula.SlotStage.ESLOT_CHANGE; }
                else { mStage = Const_Hula.SlotStage.ESLOT_END; }
                mGetJPKind = 0;
                mGetJPMoney = 0;
            }
        }
        else if (GoInBouns() && (mStage == Const_Hula.SlotStage.ESLOT_CHANGE))
        {
            // The timer drops before the step checks. Step 0 starts the door and sound with 0.4 s,
            // step 1 swaps the visible games then waits 2.1 s, step 2 waits 0.5 s, and step 3
            // ends, about 3 s in all.
            mChangeKegTime -= Time.deltaTime;

            if (mChangeStep == 0)//p2
            {
                mChangeStep = 1;
                mChangeKegTime = 0.4f;
                mDoorToBonus.gameObject.SetActive(true);
                mAud_BonusIn.PlayOneShot();
            }

            else if (mChangeStep == 1)
            {
                if (mChangeKegTime < 0)
                {
                    mSlotNormal.SetObjHide(true);
                    mSlotBonus.SetObjHide(false);
                    mChangeStep = 2;
                    mChangeKegTime = 2.1f;
                }
            }

            else if (mChangeStep == 2) //p3
            {
                if (mChangeKegTime < 0)
                {
                    mChangeStep = 3;
                    mChangeKegTime = 0.5f;
                }
            }

            else if (mChangeStep == 3)
            {
                if (mChangeKegTime < 0) { mStage = Const_Hula.SlotStage.ESLOT_END; }
            }
        }

        else if (CheckIsBonusOver(null) && (mStage == Const_Hula.SlotStage.ESLOT_CHANGE))
        {
            // Leaving the bonus follows the same steps with shorter waits: 0.38 s, then a swap
            // back to the normal game, then 0.1 s and 0.2 s, about 0.68 s in all.
            mChangeKegTime -= Time.deltaTime;

            if (mChangeStep == 0)//p2
            {
                mChangeStep = 1;
                mChangeKegTime = 0.38f;
                mDoorOutBonus.gameObject.SetActive(true);
            }

            else if (mChangeStep == 1)
            {
                if (mChangeKegTime < 0)
                {
                    mSlotBonus.SetObjHide(true);
                    mSlotNormal.SetObjHide(false);
                    mChangeStep = 2;
                    mChangeKegTime = 0.1f;
                }
            }

            else if (mChangeStep == 2) //p3
            {
                if (mChangeKegTime < 0)
                {
                    mChangeStep = 3;
                    mChangeKegTime = 0.2f;
                }
            }

            else if (mChangeStep == 3)
            {
                if (mChangeKegTime < 0) { mStage = Const_Hula.SlotStage.ESLOT_END; }
            }
        }
    }

    private void DoEnd()
    {
        if (mStage != Const_Hula.SlotStage.ESLOT_END) { return; }
        // Resets first, then, in auto mode, waits one second before the next automatic start.
        DoReset();
        if (IsAuto) { mAutoStartDelay = 1; }
        mStage = Const_Hula.SlotStage.ESLOT_IDLE;
    }

    public override void DoReset()
    {
        // Must run before the kinds shift: GoInBouns and CheckIsBonusOver compare the current and
        // next kind, which are equal after the shift.
        ResetActorHidden();
        mPreGameKind = mNowGameKind;
        mNowGameKind = mNexGameKind;
        mSendandRcv = Const_Hula.SectionState.ESS_None;
        // Clearing both lets the next Send_Startup pass its state check.
        mbForcedStop = 0;
    }

    private void ResetActorHidden()
    {
        mGetJPKind = 0;
        mGetJPMoney = 0;
        mChangeStep = 0;
        mChangeKegTime = 0;

        // Entering the bonus: fixes the visible layout, hides the door, plays the "UI_L_A1" line
        // clip and the button animation, and switches music.
        if (GoInBouns())
        {
            //Bonus >>
            mSlotBonus.SetObjHide(false);
            mSlotNormal.SetObjHide(true);
            mSlotBonus.FirstInSet();
            //Bonus <<
            mDoorToBonus.gameObject.SetActive(false);

            mLineNumber.Play("UI_L_A1");
            mBelowButton.Play();

            mAud_NormalMusic.Stop();
            mAud_BonusMusic.Play();
        }

        else if (CheckIsBonusOver(null))
        {
            //Bonus >>
            mSlotBonus.SetObjHide(true);
            mSlotNormal.SetObjHide(false);
            //Bonus <<
            mDoorOutBonus.gameObject.SetActive(false);

            // Leaving the bonus rewinds the line and button animations to their first frame before
            // normal music resumes.
            StopResetEffect(0);
            StopResetEffect(1);

            mAud_NormalMusic.Play();
            mAud_BonusMusic.Stop();
        }
    }

    public override void DoOpenLottery(object vValue = null)
    {
    }

    public override void DoRecord(object vValue = null)
    {
    }

    public override void DoBet(object vValue = null)
    {
        if (!CheckCanBet()) { return; }
        int _Kind = (int)vValue;
        // Kind 0, sent by the bet button, toggles between rates 1 and 2; any other value is used
        // as the rate. For example, rate 2 becomes 1 and the bet 9.
        if (_Kind == 0)
        {
            if (BetRate == 2) { BetRate = 1; }
            else { BetRate = 2; }
        }
        else
        {
            BetRate = (int)_Kind;
        }

        if (BetRate == 1) { BaseBet = 9; }
        else { BaseBet = 90; }

        mBetNum.Value = BaseBet;
        mAud_Button_Bet.PlayOneShot();
    }

    public override void DoStartup()
    {
        if (mStage != Const_Hula.SlotStage.ESLOT_IDLE) { return; }

        // If an auto-stop condition is met, the auto-stop window opens instead of starting a
        // round.
        if (CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(121));
            return;
        }
        Send_Startup();
    }

    public override void DoStopdown(object vValue = null)
    {

    }

    public override void DoBalance()
    {
        if (!CheckCanBalance()) { return; }
        SetGoalPrize();
    }

    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (mSlotAutoStop == null) { return; }
        if (!IsAuto) { return; }
        // Counts one spin per started round, only when a cycle limit is set; Rcv_Startup calls it.
        if (mSlotAutoStop.Cyclelimit) { CycleTime++; }
    }

    private void Button_Click(object iObject)
    {
        switch ((byte)iObject)
        {
            case 1: DoBet(0); break;
            case 2:
                // The stop button works only while running and before any stop is pending; it sets
                // the request flag and plays the stop sound.
                if ((mStage == Const_Hula.SlotStage.ESLOT_RUNNING) && (mbForcedStop == 0))
                { mbForcedStop = 1; mAud_Button_Stop.PlayOneShot(); }
                break;
            case 3: DoStartup(); break;
        }
    }

    
    protected override void Send_Info()
    {

        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo,new rUI_SlotDataInfo(121, Button_SlotDataInfo_Close, String.Empty));
    }

    protected override void Send_Quit()
    {
        ByteArrayBuffer _Msg = new ByteArrayBuffer();
        // Sends message 35 with subcode 4 and an empty body; Send_Keep uses subcode 9 the same
        // way.
        GameInfo.NetMgr.SendMessage((byte)35, (byte)4, _Msg);
    }

    protected override void Send_Keep()
    {
        ByteArrayBuffer _Msg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)35, (byte)9, _Msg);
    }

    protected override void Send_Startup()
    {
        // Needs both IDs and a bet rate, and no exchange in progress.
        if ((RegID == 0) || (TableID == 0) || (BetRate <= 0)) { UnityEngine.Debug.Log("SlotData Error"); return; }
        if (mSendandRcv != Const_Hula.SectionState.ESS_None) { UnityEngine.Debug.Log("mSendandRcv Error"); return; }

        // Too few chips for BaseBet goes to DoRate instead of sending.
        if (PlayerHaveChip < BaseBet) { DoRate(); return; }                    //改變對話窗

        ByteArrayBuffer _Msg = new ByteArrayBuffer();
        // The start request carries only the bet rate byte.
        _Msg.WriteByte((byte)BetRate);
        GameInfo.NetMgr.SendMessage((byte)35, (byte)5, _Msg);
        mSendandRcv = Const_Hula.SectionState.ESS_StartSend;
        mAud_Button_Start.PlayOneShot();
    }

    protected override void Send_Stopdown(object vValue = null)
    {
        ByteArrayBuffer _Msg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)35, (byte)6, _Msg);
        mSendandRcv = Const_Hula.SectionState.ESS_StopSend;
        // START lets the next Update start the wheels while the result is still pending.
        mStage = Const_Hula.SlotStage.ESLOT_START;
    }

    public override void Send_SupplyStopdown()
    {
        Send_Stopdown(null);
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin) { return; }
        ByteArrayBuffer _Msg = new ByteArrayBuffer();
        // Sends message 35 with subcode 7 and an empty body, only when logged in.
        GameInfo.NetMgr.SendMessage((byte)35, (byte)7, _Msg);
    }

    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        byte _ErrorID = vMsg.ReadByte();
        if (_ErrorID != 0)
        {
            UnityEngine.Debug.Log("Hula_005 Err: " + _ErrorID);

            // Codes 9 and 8 show their own messages, and code 3 sends the stop request anyway. Any
            // code within the Const_SanGo.ErrorString table also shows its message.
            if (_ErrorID == 9)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60011), null));
            }

            else if (_ErrorID == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009), null));
            }

            else if (_ErrorID == 3)
            {
                Send_SupplyStopdown();
            }

            if (_ErrorID < Const_SanGo.ErrorString.Length)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_SanGo.ErrorString[_ErrorID]), null));
            }

            // Code 3 keeps the exchange state because a stop request is now in flight. Any code
            // other than 3 and 4 also turns auto mode off.
            if (_ErrorID != 3) { mSendandRcv = Const_Hula.SectionState.ESS_None; }
            if ((_ErrorID != 3) && (_ErrorID != 4) && IsAuto) { IsAuto = false; }
            return;
        }

        int _Chip = vMsg.ReadInt();
        // Cycle counts only outside the bonus, while TotalCycle counts every start.
        if (!IsBonus) { Cycle += 1; }
        TotalCycle += 1;
        mPlayerHaveChip = _Chip;
        PlayerCoin.Value = mPlayerHaveChip;
        mSendandRcv = Const_Hula.SectionState.ESS_StartRecv;

        //啟動遊戲 一開始 記 spin一次
        DoAutoStopInfo(0);

        // The stop is requested right after the start succeeds, with no player input between them.
        Send_Stopdown(null);
    }

    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        byte _ErrorID = vMsg.ReadByte();
        if (_ErrorID != 0)
        {
            UnityEngine.Debug.Log("Hula_006_Err: " + _ErrorID);
            // A failed stop returns to idle with no exchange, which allows a new start.
            mStage = Const_Hula.SlotStage.ESLOT_IDLE;
            mSendandRcv = Const_Hula.SectionState.ESS_None;
            return;
        }
        Cycle = Cycle + 1;
        // Read order must match the server layout: chips, next kind byte, lottery object, next
        // count byte.
        mPlayerHaveChip = vMsg.ReadInt();
        byte _NextGameKind = vMsg.ReadByte();
        rHulaLottery _rHulaLottery = new rHulaLottery(true);
        _rHulaLottery = vMsg.ReadObject<rHulaLottery>(_rHulaLottery);
        byte _NextGameCount = vMsg.ReadByte();

        // The result string is built before the symbols are checked.
        EncryptionResult(_rHulaLottery.Lottery);                                        //採到的骰子做加密
        mPrizeResult = _rHulaLottery;
        //Error Path
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            // In the normal game, every one of the 15 symbols must be 1 to 10. Otherwise an error
            // message shows and the method returns before the next kind and the exchange state are
            // recorded.
            for (int i = 0; i < 15; i++)
            {
                if ((mPrizeResult.Lottery[i] <= 0) || (mPrizeResult.Lottery[i] > 10))
                { GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(String.Empty, Const_Hula.Stop_ErrorSP, null)); return; }
            }
        }
        mNexGameKind = (Const_Hula.SlotMode)_NextGameKind;
        mGameCount = _NextGameCount;

        if (!IsPlayedGame)
        {
            IsPlayedGame = true;
        }

        mSendandRcv = Const_Hula.SectionState.ESS_StopRecv;
        if (mNowGameKind == Const_Hula.SlotMode.Kind_Normal)
        {
            // Prize checking runs only for normal games, after the result is stored.
            mSlotNormal.CheckPrize();
        }

        //Resources Clear
        if ((Cycle % 10) == 0) { Resources.UnloadUnusedAssets(); }

        RandomEffect();

        DoRecord();
    }

    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte _ErrorID = vMsg.ReadByte();
        if (_ErrorID == 0)
        {
            mPlayerHaveChip = vMsg.ReadInt();
            PlayerCoin.Value = mPlayerHaveChip;
            // Success re-enables auto and starts a round at once if auto mode is on.
            IsOpenAuto = true;
            if (IsAuto) { DoStartup(); }
        }
        else
        {
            // Code 1 opens a one-button dialog that leads to the shop, and 99 shows its own
            // message. Every error turns auto mode off.
            if (_ErrorID == 1)
            {
                string _str = ShopIntroduction + Const_Common.GetDataString(60061);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(String.Empty, _str, Const_Common.GetDataString(65111), Button_OpenShop, true, 0.0f, null));
            }
            //-----------------------------------------------------
            //取出儲值碼失敗
            else if (_ErrorID == 99) { GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null)); }
            //----------------------------------------------------- 
            IsAuto = false;
        }
    }

    public void Rcv_GetJPMoney(ByteArrayBuffer vMsg)
    {
        // Flags the jackpot so CheckStopAutoRun can end an auto run with Lottory set.
        mSlotAutoStop.LottoryGet = true;
        mGetJPKind = vMsg.ReadByte();
        mGetJPMoney = vMsg.ReadULong();
        // Adds the jackpot amount, cast to int, to the local chip count.
        mPlayerHaveChip = mPlayerHaveChip + (int)mGetJPMoney;
        DoRecord();
    }

    public void SetPrize(Int32 iKind)
    {
        ulong _Prize = 0; int _Origin = 0; int _Play = 0;

        // Kind 19 drives the big counter from HulaPrize[0] unless RegID is 1. Kinds 20 to 22 drive
        // the small counter from indices 1 to 3 only when RegID is 2, 3 or 4 respectively, so with
        // RegID 3 only kind 21 updates it.
        if (iKind == 19)
        {
            if (mJackPot_Big == null) { return; }
            if (RegID == 1) { return; }
            _Prize = GameInfo.JPMgr.HulaPrize[0];
            _Origin = (int)mJackPot_Big.Value;
            // The prize is scaled by ExchengRate, and the counter animates from its shown value to
            // the new one.
            _Play = (int)_Prize / ExchengRate;
            mJackPot_Big.NumJumper(_Origin, _Play, 1); return;
        }

        else if (iKind == 20)
        {
            if (RegID != 2) { return; }
            if (RegID == 1) { return; }
            _Prize = GameInfo.JPMgr.HulaPrize[1];
        }
        else if (iKind == 21)
        {
            if (RegID != 3) { return; }
            if (RegID == 1) { return; }
            _Prize = GameInfo.JPMgr.HulaPrize[2];
        }
        else if (iKind == 22)
        {
            if (RegID != 4) { return; }
            if (RegID == 1) { return; }
            _Prize = GameInfo.JPMgr.HulaPrize[3];
        }
        else
        { return; }

        if (mJackPot_Small == null) { return; }
        _Origin = (int)mJackPot_Small.Value;
        _Play = (int)_Prize / ExchengRate;
        mJackPot_Small.NumJumper(_Origin, _Play, 1); return;
    }

    private void RandomEffect()
    {
        // Integer Range excludes the upper bound, so values run 1 to 199. Only 6 of them trigger
        // anything: 10 to 11 the monkey, 20 to 21 the bird, 30 the bird and hula, 40 all three.
        int _Temp = UnityEngine.Random.Range(1, 200);
        if (_Temp >= 10 && _Temp <= 11)
        {
            mJumpMonkey.gameObject.SetActive(true);
            mJumpMonkey.Play();
        }
        else if (_Temp >= 20 && _Temp <= 21)
        {
            mFlyingBird.Play();
        }
        else if (_Temp == 30)
        {
            mFlyingBird.Play(); mAboveHula.Play();
        }
        else if (_Temp == 40)
        {
            mJumpMonkey.gameObject.SetActive(true);
            mJumpMonkey.Play();
            mFlyingBird.Play(); mAboveHula.Play();
        }
    }

    public void StopResetEffect(byte vKind)
    {
        if (vKind == 0)
        {
            // Disabling, rewinding and sampling applies the first frame pose before stopping, so
            // the object rests in its start pose. Kind 0 resets the line numbers and kind 1 the
            // buttons.
            mLineNumber.enabled = false;
            mLineNumber.Rewind();
            mLineNumber.Sample();
            mLineNumber.Stop();
            mLineNumber.enabled = true;
        }
        else if (vKind == 1)
        {
            mBelowButton.enabled = false;
            mBelowButton.Rewind();
            mBelowButton.Sample();
            mBelowButton.Stop();
            mBelowButton.enabled = true;
        }
    }

    //encryption
    private void EncryptionResult(Byte[] vLot)
    {

        String _Str = "zersfwlcbkj"; String _Str2 = "95278"; String _Fin = String.Empty;

        // For each of the 15 values, a character is taken from the first string by index, with 'x'
        // for values above 10. It is XORed with a key character that cycles every five positions
        // (position 7 uses index 2), and each result is followed by a space.
        for (int i = 0; i < 15; i++)
        {
            char _Temp, _Result;

            if (vLot[i] > 10) { _Temp = 'x'; }

            else { _Temp = _Str[vLot[i]]; }

            _Result = (char)(_Temp ^ _Str2[(i % 5)]);

            _Fin += (_Result + " ");
        }

        mEncryptChar = _Fin;
        mEncryptObj.text = mEncryptChar;
    }

    public override void Rcv_UseItem()
    {
        // Passes the item use on to the item bar with true.
        BaseUI.ItemBar.DoUseItem(true);
    }

    public void Free()
    {

    }
}
