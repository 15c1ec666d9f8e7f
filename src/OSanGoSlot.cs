/*
 * Runs a slot machine scene and its three bonus rounds. Awake gets the UI, registers the audio
 * sources and calls Init, which binds scene children, attaches the reel and bonus-stage
 * components, and starts coroutines that load the reel material and the audio clips. A spin goes
 * DoStartup → Send_Startup → Rcv_Startup → Send_Stopdown → Rcv_Stopdown, which stores the balance,
 * game kind and symbols in mPrizeData. Each time the status reaches BALANCE, DoBalance shows one
 * winning symbol kind, returns to IDLE, or enters a bonus round that PlayAnimation stages.
 * mSanGoStatus, mSanGoGameKind and mSendandRcv form the state shared with Update, the reels and
 * the bonus components.
 */
using LanmeLor;
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region invokeFunctionSyntax
/// <summary>
/// Derives from OBaseSlot and fills in its Check*, Do*, Send_* and Rcv_* hooks. The reels
/// (SanGoBar) and the three bonus components get a back-reference to this instance and read or
/// write its status and timing fields, so changes to those fields affect their logic as well.
/// </summary>
public class OSanGoSlot : OBaseSlot
{
    #region PublicMemberVariables
    //宣告輪帶物件
    public GameObject[] mWheelsObj;
    //宣告輪帶
    public OUISanGoSlotBar[] SanGoBar;
    #endregion

    #region PrivateMemberVariables
    //宣告Bonus物件
    private OUISanGoSlotBonus1 mBonus1;
    /// <summary>
    /// The three bonus components are added at runtime in Init, one to each bonus stage object.
    /// Until Init has run, the Bonus1, Bonus2 and Bonus3 properties return null.
    /// </summary>
    private OUISanGoSlotBonus2 mBonus2;
    private OUISanGoSlotBonus3 mBonus3;

    //宣告輪帶狀態
    private byte mWheelStage;
    //宣告數狀體
    private eSanGoStatus mSanGoStatus = eSanGoStatus.NONE;
    //宣告遊戲類型
    private eSanGoGameKind mSanGoGameKind = eSanGoGameKind.FGMKind_None;
    //宣告自動操作時間
    private float mAutoStartDelay = -1;
    /// <summary>
    /// Counts down in Update and stays at zero once reached. Bonus2Start, SetBonus2FirstRollint and
    /// the General branch of Rcv_Stopdown reset it to 0.5, so an automatic quick stop waits at
    /// least half a second after the reels are allowed to stop.
    /// </summary>
    private float mAutoStopDelay = 0.5f;
    //小精靈物件
    private GameObject mPet;
    /// <summary>
    /// Animation on the Bonus1 stage model. PlayAnimation and PlayAnimationByString drive it during
    /// Bonus1 entry.
    /// </summary>
    private Animation mPetAni;
    private Animation mTasoAni;
    /// <summary>
    /// City animation and object. SetLiuBoActive4 tweens the city when Bonus3 starts, and
    /// CityRecover restores its pose when Bonus3 ends.
    /// </summary>
    private Animation mCityAni;
    private GameObject mTasoObj;
    private GameObject mCityObj;

    //宣告目前押注線數
    private byte mNowLine = 1;
    //宣告賭注
    private byte mBetMultiple = 1;
    //宣告背景物件
    private GameObject mSlotBackGround;
    private GameObject mSlotBackGround2;
    //特效輪帶
    private GameObject mMat_Bar;
    //宣告是否已送出
    private byte mSendandRcv = 0;
    //宣告強制停止
    private bool mWheelForcedStop;

    /// <summary>
    /// Parent of the per-reel highlight objects stored in mLink. Init looks them up under it by
    /// name.
    /// </summary>
    private GameObject mLight_BarList;
    /// <summary>
    /// Parent of the payline objects stored in mLine.
    /// </summary>
    private GameObject mLineObj;
    /// <summary>
    /// One particle effect per reel cell. It is shown where symbol 10 has taken part in a win,
    /// first by Replace and again by the final TurnBack pass.
    /// </summary>
    private GameObject[] mReplace;
    /// <summary>
    /// Per-cell highlight objects. In Bonus2 mode their active state doubles as the record of which
    /// reels have matched, and CheckBonus2Link reports success only when every one is active.
    /// </summary>
    private GameObject[] mLink;
    /// <summary>
    /// One object per payline. The indexes match mLineSts, which DoLink sets and StartLink reads to
    /// decide which lines to show.
    /// </summary>
    private GameObject[] mLine;
    //宣告得獎線
    private byte[] mLineSts = new byte[20];
    //宣告是否為最終圖案
    private byte[] mLastSts = new byte[15];
    //宣告得獎圖案
    private byte[] mLinkSts = new byte[15];

    //宣告Bonus圖案位置
    private byte[] mBonusPic;
    //宣告自動強制停止
    private bool mAutoStop;
    /// <summary>
    /// Gate for DoAutoRun. SetAutoDelayTime sets it after a round or bonus step finishes, and
    /// DoStartup clears it, so each automatic start fires once per finished round.
    /// </summary>
    private bool mKeepAutoStart = false;
    /// <summary>
    /// Filled by Load_Machine with materials whose names match MachineLight and MachineDark, index
    /// for index.
    /// </summary>
    private Material[] mBaseMat_D;
    private Material[] mBaseMat_H;
    private Material[] mResultMat;
    /// <summary>
    /// Flicker mode of the machine frame: 0 is the idle values from ResetSlotMesh, 1 is a win
    /// flicker with a random colour, and 2 is the bonus colours. SlotFlick and FlickMachine branch
    /// on this field, not on their argument.
    /// </summary>
    public byte mFlicking = 0;
    /// <summary>
    /// The slot_san object. Load_Machine2 replaces the shader on its renderer materials 2 and 3, so
    /// that renderer needs at least four materials.
    /// </summary>
    private GameObject mMachinfFlick;
    //宣告Game物件
    private GameObject mNormalStage;
    /// <summary>
    /// Stage roots. SetLiuBoActive moves them on and off view by tweening their local positions,
    /// and PlayAnimation toggles their active state.
    /// </summary>
    private GameObject mBonus1Stage;
    private GameObject mBonus2Stage;
    private GameObject mBonus3Stage;

    //宣告是否讀取完成
    private bool mIsInitFinish = false;
    //判斷是否進入Bonus遊戲
    private byte mNextMode = 0;
    //判斷是否要運行動畫
    private byte mNextModeShow = 0;
    //宣告得獎陣列
    private rSanGoLottery mPrizeData;
    //宣告累積索引
    private int All_Index = 0;
    //宣告是否連線中
    private bool mIsLink = false;
    //宣告是否為最後一發
    private bool mIsLast = false;
    //宣告連線
    private bool[] mLinkKind;
    //得獎現金
    private int mGetPrize = 0;
    //從Server傳回的餘額
    private int mServerSendMoney = 0;
    //今日剩餘點數
    private int mNowHaveMoney = 0;
    //傳回中獎類別
    private byte mLottoryKind = 0;
    //傳回中獎數目
    private ulong mLottoryMoney = 0;
    //判斷bonus類別
    private byte mBonusKind = 0;
    //判斷是否是要補上bonus畫面
    private bool mIsReBonus = false;
    /// <summary>
    /// Renderer of the same slot_san object. ResetSlotMesh, SlotFlick and FlickMachine write shader
    /// float properties on its materials 2 and 3.
    /// </summary>
    private MeshRenderer mSlotMesh;
    //得獎紀錄
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    //宣告聲音
    private TAudio mAud_SGSound01;
    /// <summary>
    /// Sound sources with clips assigned by LoadAllAudio. DoPlaySound maps byte indexes onto them;
    /// for example, indexes 1 to 8 play SGSound08 down to SGSound01.
    /// </summary>
    private TAudio mAud_SGSound02;
    private TAudio mAud_SGSound03;
    private TAudio mAud_SGSound04;
    private TAudio mAud_SGSound05;
    private TAudio mAud_SGSound06;
    private TAudio mAud_SGSound07;
    private TAudio mAud_SGSound08;
    private TAudio mAud_SGSound09;
    private TAudio mAud_SGSound10;
    private TAudio mAud_SGSound11;
    private TAudio mAud_SGSound12;
    private TAudio mAud_SGSound13;
    private TAudio mAud_SGSound14;
    private TAudio mAud_SGSound15;
    private TAudio mAud_SGSound16;
    private TAudio mAud_SGSound17;
    /// <summary>
    /// The four music tracks loop. DoPlaySound 15 to 18 stop the other three before playing one, so
    /// at most one track plays at a time.
    /// </summary>
    private TAudio mAud_SGMusic1;
    private TAudio mAud_SGMusic2;
    private TAudio mAud_SGMusic3;
    private TAudio mAud_SGMusic4;
    private TAudio mAud_ArtWord;

    //機台材質名稱
    private static string[] MachineLight = new string[] { "light_01d", "top_light_01d" };
    /// <summary>
    /// Paired by index with MachineLight. Load_Machine stores a material whose name matches
    /// MachineLight[j] in mBaseMat_D[j] and one matching MachineDark[j] in mBaseMat_H[j].
    /// </summary>
    private static string[] MachineDark = new string[] { "light_01h", "top_light_01h" };
    #endregion

    #region DebugInfo
    public byte DebugSoundIdx = 0;
    public byte DebugMode = 2;
    #endregion

    #region 獎勵倍率表
    /// <summary>
    /// Payout multipliers indexed as [symbol kind][matched count]. CheckLink adds
    /// BetMoney[mBetMultiple] × entry to mGetPrize, and counts below three never reach this table.
    /// Example: kind 2 with four matches reads 5. Row 10 pays only at five, which matches CheckLink
    /// rejecting symbol 10 lines shorter than five.
    /// </summary>
    private float[][] mRateList = new float[][]
        {
            new float[]{0, 0, 0, 0, 0, 0, 0},
            new float[]{0, 0, 0, 1, 3, 5, 0},
            new float[]{0, 0, 0, 2, 5, 10, 200},
            new float[]{0, 0, 0, 3, 7, 20, 300},
            new float[]{0, 0, 0, 5, 10, 30, 500},
            new float[]{0, 0, 0, 10, 15, 60, 600},
            new float[]{0, 0, 0, 15, 20, 80, 700},
            new float[]{0, 0, 0, 20, 30, 100, 800},
            new float[]{0, 0, 0, 25, 100, 200, 30},
            new float[]{0, 0, 0, 0, 0, 0, 0},
            new float[]{0, 0, 0, 0, 0, 500, 0},
        };
    #endregion

    #region Property
    /// <summary>
    /// 取出Slot專用介面
    /// </summary>
    public TUI_SanGoSlot UI
    {
        // Casts the base class's mUI on every access. The UI must therefore be a TUI_SanGoSlot,
        // which Awake obtains through eUI.SanGoSlot.
        get { return GetUI(); }
    }
    /// <summary>
    /// 取出與設定自動啟動時間
    /// </summary>
    public float AutoStartDelay
    {
        get { return this.mAutoStartDelay; }
    }
    /// <summary>
    /// 取出與設定自動停止時間
    /// </summary>
    public float AutoStopDelay
    {
        get { return this.mAutoStopDelay; }
    }
    /// <summary>
    /// 取出自動停止資訊
    /// </summary>
    public TSanGoSlotAutoStop SlotAutoStopInfo
    {
        get { return GetSlotAutoStop(); }
        // Goes through SetSlotAutoStop, which also resets the bonus, cycle and coin counters and
        // pushes QuickStop to every reel. It can only be assigned once SanGoBar exists.
        set { this.SetSlotAutoStop(value); }
    }
    /// <summary>
    /// 設定押注線數
    /// </summary>
    public byte NowLine
    {
        set { this.mNowLine = value; }
        get { return this.mNowLine; }
    }
    /// <summary>
    /// 有傳送與接收封包為1,封包的動畫進行中為2,動畫進行結束為3
    /// </summary>
    public byte SendandRcv
    {
        // Besides the values in the summary, SetForceStop sets 4 once a quick stop has been
        // issued. That blocks a second quick stop until Bonus2Start, SetBonus2FirstRollint or
        // Rcv_Stopdown sets 3 again.
        get { return this.mSendandRcv; }
        set { this.mSendandRcv = value; }
    }
    /// <summary>
    /// 取出遊戲種類
    /// </summary>
    public eSanGoGameKind SanGoGameKind
    {
        get { return this.mSanGoGameKind; }
    }
    /// <summary>
    /// 取出遊戲狀態
    /// </summary>
    public eSanGoStatus SanGoStatus
    {
        get { return this.mSanGoStatus; }
        set { this.mSanGoStatus = value; }
    }
    /// <summary>
    /// 小精靈物件
    /// </summary>
    public GameObject Pet
    {
        get { return this.mPet; }
    }
    /// <summary>
    /// Bonus1物件
    /// </summary>
    public OUISanGoSlotBonus1 Bonus1
    {
        get { return this.mBonus1; }
    }
    /// <summary>
    /// Bonus2物件
    /// </summary>
    public OUISanGoSlotBonus2 Bonus2
    {
        get { return this.mBonus2; }
    }
    /// <summary>
    /// Bonus3物件
    /// </summary>
    public OUISanGoSlotBonus3 Bonus3
    {
        get { return this.mBonus3; }
    }
    /// <summary>
    /// 取出與設定得獎圖案
    /// </summary>
    public rSanGoLottery PrizeData
    {
        get { return this.mPrizeData; }
    }
    /// <summary>
    /// 取出NormalStage物件
    /// </summary>
    public GameObject NormalStage
    {
        get { return this.mNormalStage; }
    }
    /// <summary>
    /// 小精靈動畫
    /// </summary>
    public Animation PetAni
    {
        get { return this.mPetAni; }
    }
    /// <summary>
    /// 小吃店動畫
    /// </summary>
    public Animation TasoAni
    {
        get { return this.mTasoAni; }
    }
    /// <summary>
    /// 城市動畫
    /// </summary>
    public Animation CityAni
    {
        get { return this.mCityAni; }
    }
    /// <summary>
    /// 取出Server傳回的餘額
    /// </summary>
    public int ServerSendMoney
    {
        get { return this.mServerSendMoney; }
    }
    /// <summary>
    /// 押住金額
    /// </summary>
    public byte BetMultiple
    {
        get { return this.mBetMultiple; }
        set { this.mBetMultiple = value; }
    }
    /// <summary>
    /// 取出是否進入Bonus遊戲動作
    /// </summary>
    public byte NextMode
    {
        get { return this.mNextMode; }
    }
    /// <summary>
    /// 設定自動強制停止
    /// </summary>
    public bool AutoStop
    {
        get { return this.mAutoStop; }
        // SetAutoStop also copies the flag into every reel's ForceStop, so SanGoBar must already
        // be built.
        set { this.SetAutoStop(value); }
    }
    public bool KeepAutoStart
    {
        get { return this.mKeepAutoStart; }
        set { this.mKeepAutoStart = value; }
    }
    /// <summary>
    /// 取出獎金總額
    /// </summary>
    public ulong LottoryMoney
    {
        get { return this.mLottoryMoney; }
    }
    /// <summary>
    /// 是否讀取完成
    /// </summary>
    public bool IsInitFinish
    {
        get { return this.mIsInitFinish; }
        // Set only by Load_Audio after all four audio bundles have been handled.
        set { this.mIsInitFinish = value; }
    }
    #endregion

    #region Override
    private TUI_SanGoSlot GetUI()
    {
        return ((TUI_SanGoSlot)mUI);
    }

    /// <summary>
    /// Order matters here. The UI is fetched before the audio sources because each source is found
    /// under mUI, and the status and game kind are reset to NONE before Init moves them to IDLE and
    /// General.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI = GameInfo.UIMgr.GetUI(eUI.SanGoSlot);


        // Puts the machine at a fixed local pose, rotated 180 degrees about Y, with unit scale.
        this.transform.localPosition = new Vector3(5000, -255, 110);
        this.transform.localEulerAngles = new Vector3(0, 180, 0);
        this.transform.localScale = new Vector3(1f, 1f, 1f);

        //音效
        mAud_SGSound01 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound01"), eAudio.Sound);
        // Each source is registered with the audio manager under the Sound category. Clips come
        // later from LoadAllAudio, so calling Play before that coroutine finishes has no clip to
        // play.
        mAud_SGSound02 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound02"), eAudio.Sound);
        mAud_SGSound03 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound03"), eAudio.Sound);
        mAud_SGSound04 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound04"), eAudio.Sound);
        mAud_SGSound05 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound05"), eAudio.Sound);
        mAud_SGSound06 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound06"), eAudio.Sound);
        mAud_SGSound07 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound07"), eAudio.Sound);
        mAud_SGSound08 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound08"), eAudio.Sound);
        mAud_SGSound09 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound09"), eAudio.Sound);
        mAud_SGSound10 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound10"), eAudio.Sound);
        mAud_SGSound11 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound11"), eAudio.Sound);
        mAud_SGSound12 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound12"), eAudio.Sound);
        mAud_SGSound13 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound13"), eAudio.Sound);
        mAud_SGSound14 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound14"), eAudio.Sound);
        mAud_SGSound15 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound15"), eAudio.Sound);
        mAud_SGSound16 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound16"), eAudio.Sound);
        mAud_SGSound17 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGSound17"), eAudio.Sound);

        // Registered under the Music category, unlike the sound effects above.
        mAud_SGMusic1 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic1"), eAudio.Music);
        mAud_SGMusic2 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic2"), eAudio.Music);
        mAud_SGMusic3 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic3"), eAudio.Music);
        mAud_SGMusic4 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/SGMusic4"), eAudio.Music);
        mAud_ArtWord = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_SanGoSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
        mSanGoStatus = eSanGoStatus.NONE;
        mSanGoGameKind = eSanGoGameKind.FGMKind_None;
        // LoadPrizeRecord runs before Init, while mPrizeList is still the empty list created with
        // the field.
        LoadPrizeRecord();
        Init();
    }

    protected override void Update()
    {
        base.Update();

        // Counts the quick-stop delay down every frame and holds it at zero once it runs out.
        mAutoStopDelay -= Time.deltaTime;
        if (mAutoStopDelay <= 0)
        {
            mAutoStopDelay = 0f;
        }
        // Only General and Bonus2 have spinning reels that SetForceStop acts on. The other modes
        // skip the automatic quick stop.
        if (SanGoGameKind == eSanGoGameKind.FGMKind_General || SanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode)
        {
            // SendandRcv 3 means the reels are running and may be stopped. SetForceStop changes it
            // to 4, so this fires at most once per spin.
            if (AutoStop == true && SendandRcv == 3)
            {
                if (mAutoStopDelay <= 0)
                {
                    this.SetForceStop();
                }
            }
        }
    }

    /// <summary>
    /// SetSlotBar runs on the shared coroutine manager and builds SanGoBar only after the reel
    /// material bundle loads. Code in Init that runs right away cannot touch SanGoBar, and the
    /// AutoStop setter must wait until that coroutine has finished.
    /// </summary>
    protected override void Init()
    {
        GameInfo.CoroutineMgr.StartCoroutine(SetSlotBar());

        // One flag per symbol kind. It records which kinds have already been shown this round, so
        // CheckLink reports each kind only once.
        mLinkKind = new bool[Const_SanGo._MAX_Kind];


        mPet = transform.FindChild("Bonus1Stage/Model2/Mat_Pet").gameObject;
        mPetAni = transform.FindChild("Bonus1Stage/Model2/Mat_Pet").GetComponent<Animation>();
        mTasoAni = transform.FindChild("city/tsao").GetComponent<Animation>();
        mTasoObj = transform.FindChild("city/tsao").gameObject;
        mCityAni = transform.FindChild("city").GetComponent<Animation>();
        mCityObj = transform.FindChild("city").gameObject;
        mSlotBackGround = transform.FindChild("slot_san").gameObject;
        mSlotBackGround2 = transform.FindChild("san_slot_bg").gameObject;

        mLight_BarList = transform.Find("NormalStage/Light_barList").gameObject;
        mLineObj = transform.Find("NormalStage/Line").gameObject;

        mLine = new GameObject[Const_SanGo._MAX_LINE];
        // Children are named with two-digit numbers from 1: i = 0 gives "line_01" and i = 9 gives
        // "line_10".
        for (int i = 0; i < Const_SanGo._MAX_LINE; i++)
        {
            mLine[i] = mLineObj.transform.Find("line_" + (i + 1).ToString("D2")).gameObject;
            mLine[i].SetActive(false);
        }

        mLink = new GameObject[Const_SanGo._MAX_WHEEL];
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            mLink[i] = mLight_BarList.transform.Find("light_bar_" + (i + 1).ToString("D2")).gameObject;
            mLink[i].SetActive(false);
        }

        // Builds the same two-digit names by hand: i = 8 gives "Replace_09" and i = 9 gives
        // "Replace_10".
        mReplace = new GameObject[Const_SanGo._MAX_WHEEL];
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            string tmp = (i + 1).ToString();
            if (i < 9)
            {
                tmp = "Replace_0" + tmp;
            }
            else
            {
                tmp = "Replace_" + tmp;
            }

            mReplace[i] = transform.Find("NormalStage/Replace/" + tmp).gameObject;
            ParticleSystem ps = mReplace[i].GetComponent<ParticleSystem>();
            // Turning off looping keeps the effect from repeating while the object stays active
            // after Replace or TurnBack enables it.
            ps.loop = false;
            mReplace[i].SetActive(false);
        }

        // Holds the reel indexes of bonus symbols, in ascending order, as written by
        // CheckIntoBonusGame. SetBonus2FirstRollint walks it in the same order.
        mBonusPic = new byte[5];

        SetButton();

        mNormalStage = transform.FindChild("NormalStage").gameObject;
        mBonus1Stage = transform.FindChild("Bonus1Stage").gameObject;
        // Each bonus component gets a Slot back-reference so it can change status, game kind and
        // sounds on this machine.
        mBonus1 = mBonus1Stage.AddComponent<OUISanGoSlotBonus1>();
        // The Bonus1 stage starts off view at x -2000. SetLiuBoActive case 1 tweens it to the
        // origin and case 2 sends it back.
        mBonus1Stage.transform.localPosition = new Vector3(-2000, 0, 0);
        mBonus1.Slot = this;
        mBonus2Stage = transform.FindChild("Bonus2Stage").gameObject;
        mBonus2 = mBonus2Stage.AddComponent<OUISanGoSlotBonus2>();
        mBonus2.Slot = this;
        mBonus3Stage = transform.FindChild("Bonus3Stage").gameObject;
        mBonus3 = mBonus3Stage.AddComponent<OUISanGoSlotBonus3>();
        mBonus3.Slot = this;
        // Starts with an empty lottery object. Rcv_Stopdown reads each server result into this
        // same instance.
        mPrizeData = new rSanGoLottery(true);
        mSanGoGameKind = eSanGoGameKind.FGMKind_General;
        // Init ends in General mode and IDLE, which CheckCanStartup and CheckCanBet require before
        // a first spin.
        mSanGoStatus = eSanGoStatus.IDLE;
        //----閃光機台-------------------------------
        mMachinfFlick = transform.FindChild("slot_san").gameObject;
        mSlotMesh = transform.FindChild("slot_san").GetComponent<MeshRenderer>();

        // Load_Machine2 has no waits, so it finishes within this call and the flicker shader is in
        // place once Init returns.
        StartCoroutine(Load_Machine2());
        //----聲音-------------------------------
        StartCoroutine(Load_Audio());
    }

    /// <summary>
    /// The reels are built only after LoadMatBar completes, because each reel receives mMat_Bar.
    /// SlotAutoStopInfo is assigned last, because its setter loops over SanGoBar.
    /// </summary>
    IEnumerator SetSlotBar()
    {
        yield return GameInfo.CoroutineMgr.StartCoroutine(LoadMatBar());

        SanGoBar = new OUISanGoSlotBar[Const_SanGo._MAX_WHEEL];
        for (int i = 0; i < SanGoBar.Length; i++)
        {
            // Reel objects are named "whell_01" onward. BarID is 1-based while the array index is
            // 0-based.
            SanGoBar[i] = transform.FindChild("NormalStage/whell_" + (i + 1).ToString("D2")).gameObject.AddComponent<OUISanGoSlotBar>();
            SanGoBar[i].BarID = i + 1;
            SanGoBar[i].Slot = this;
            SanGoBar[i].TotalMat_Bar = mMat_Bar;


        }
        SlotAutoStopInfo = new TSanGoSlotAutoStop();
    }

    /// <summary>
    /// Loads the reel material prefab from the language-specific bundle folder under
    /// persistentDataPath. If the bundle returns no GameObject, mMat_Bar stays null and the reels
    /// get a null TotalMat_Bar.
    /// </summary>
    IEnumerator LoadMatBar()
    {
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_SanGoBar", vObject, true));

        mMat_Bar = vObject.Obj as GameObject;
        if (mMat_Bar != null)
        {
            // Attaches the loaded prefab to the UI's common bone so that it lives in the UI
            // hierarchy.
            mUI.AddToBone(mMat_Bar, string.Empty, eBone.Common);
        }

        // The loaded object has already been taken into mMat_Bar, so the loader wrapper can be
        // released.
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Releases the audio handles registered in Awake and empties the prize history list before
    /// dropping it.
    /// </summary>
    void OnDestroy()
    {
        mAud_SGSound01.Free();
        mAud_SGSound02.Free();
        mAud_SGSound03.Free();
        mAud_SGSound04.Free();
        mAud_SGSound05.Free();
        mAud_SGSound06.Free();
        mAud_SGSound07.Free();
        mAud_SGSound08.Free();
        mAud_SGSound09.Free();
        mAud_SGSound10.Free();
        mAud_SGSound11.Free();
        mAud_SGSound12.Free();
        mAud_SGSound13.Free();
        mAud_SGSound14.Free();
        mAud_SGSound15.Free();
        mAud_SGSound16.Free();
        mAud_SGSound17.Free();
        mAud_SGMusic1.Free();
        mAud_SGMusic2.Free();
        mAud_SGMusic3.Free();
        mAud_SGMusic4.Free();
        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;
    }

    /// <summary>
    /// Renderer.materials returns a copied array, so the shader swap on entries 2 and 3 only takes
    /// effect once the array is assigned back at the end.
    /// </summary>
    IEnumerator Load_Machine2()
    {
        Shader zFlickShager = Shader.Find("Custom/Flicking");

        mResultMat = new Material[mMachinfFlick.GetComponent<Renderer>().materials.Length];

        mResultMat = mMachinfFlick.GetComponent<Renderer>().materials;
        for (int i = 2; i < 4; i++)
        {
            mResultMat[i].shader = zFlickShager;

        }
        mMachinfFlick.GetComponent<Renderer>().materials = mResultMat;

        // Gives the new shader its idle speed and colour values right after the swap.
        ResetSlotMesh();

        yield break;
    }

    /// <summary>
    /// Idle values for the two flickering materials. Only material 3 gets _Y, and the null check
    /// covers calls made before Init has found the renderer.
    /// </summary>
    void ResetSlotMesh()
    {
        if (mSlotMesh != null)
        {
            mSlotMesh.materials[2].SetFloat("_Speed1", 20.0f);
            mSlotMesh.materials[2].SetFloat("_R", 80.0f);
            mSlotMesh.materials[2].SetFloat("_G", 0.85f);
            mSlotMesh.materials[2].SetFloat("_B", 0.3f);
            mSlotMesh.materials[3].SetFloat("_Speed1", 20.0f);
            mSlotMesh.materials[3].SetFloat("_R", 80.0f);
            mSlotMesh.materials[3].SetFloat("_G", 0.85f);
            mSlotMesh.materials[3].SetFloat("_B", 0.3f);
            mSlotMesh.materials[3].SetFloat("_Y", 1.0f);

        }
    }

    /// <summary>
    /// Loads every material in the machine bundle and sorts them into the light and dark arrays by
    /// name. It then puts the dark versions into renderer slots 3 and 2; slot 3 gets index 0 and
    /// slot 2 gets index 1.
    /// </summary>
    IEnumerator Load_Machine()
    {
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllMat(vPath, "Mat_SanGoMachine", vObject));
        int vLen = vObject.Objs.Length;



        Shader aNewShader = Shader.Find("Unlit/Texture");
        Shader zNewShager = Shader.Find("Diffuse");


        mBaseMat_D = new Material[2];
        mBaseMat_H = new Material[2];
        mResultMat = new Material[mMachinfFlick.GetComponent<Renderer>().materials.Length];

        for (int i = 0; i < vLen; i++)
        {
            for (int j = 0; j < 2; j++)
            {

                if (vObject.Objs[i].name == MachineLight[j])
                {
                    mBaseMat_D[j] = vObject.Objs[i] as Material;
                }
                if (vObject.Objs[i].name == MachineDark[j])
                {
                    mBaseMat_H[j] = vObject.Objs[i] as Material;
                }

            }
        }

        mResultMat = mMachinfFlick.GetComponent<Renderer>().materials;
        mResultMat[3] = mBaseMat_H[0];
        mResultMat[2] = mBaseMat_H[1];
        mMachinfFlick.GetComponent<Renderer>().materials = mResultMat;

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// The result depends on mFlicking, not on vKind. Mode 2 writes the fixed bonus colours to both
    /// materials. Mode 1 picks preset 0–4, because Random.Range with ints excludes the upper bound.
    /// Any other mode leaves tmp at 0 and applies preset 0.
    /// </summary>
    public void SlotFlick(byte vKind)
    {
        byte tmp = 0;
        if (mFlicking == 1)
        {
            tmp = (byte)UnityEngine.Random.Range(0, 5);
        }
        Debug.Log("隨機中獎數字為 = " + tmp);
        if (mFlicking == 2)
        {
            mSlotMesh.materials[2].SetFloat("_Speed1", 180.0f);
            mSlotMesh.materials[2].SetFloat("_R", 0f);
            mSlotMesh.materials[2].SetFloat("_G", 2f);
            mSlotMesh.materials[2].SetFloat("_B", 100f);
            mSlotMesh.materials[3].SetFloat("_Speed1", 180.0f);
            mSlotMesh.materials[3].SetFloat("_R", 255f);
            mSlotMesh.materials[3].SetFloat("_G", 1f);
            mSlotMesh.materials[3].SetFloat("_B", 0f);
            mSlotMesh.materials[3].SetFloat("_Y", 0.0f);

        }
        else
        {
            switch (tmp)
            {
            case 0:
                for (int i = 2; i < 4; i++)
                {
                    mSlotMesh.materials[i].SetFloat("_Speed1", 100.0f);
                    mSlotMesh.materials[i].SetFloat("_R", 0.5f);
                    mSlotMesh.materials[i].SetFloat("_G", 0.0f);
                    mSlotMesh.materials[i].SetFloat("_B", 0.0f);
                }
                break;
            case 1:
                for (int i = 2; i < 4; i++)
                {
                    mSlotMesh.materials[i].SetFloat("_Speed1", 100.0f);
                    mSlotMesh.materials[i].SetFloat("_R", 0.0f);
                    mSlotMesh.materials[i].SetFloat("_G", 0.5f);
                    mSlotMesh.materials[i].SetFloat("_B", 0.0f);
                }
                break;
            case 2:
                for (int i = 2; i < 4; i++)
                {
                    mSlotMesh.materials[i].SetFloat("_Speed1", 100.0f);
                    mSlotMesh.materials[i].SetFloat("_R", 0.0f);
                    mSlotMesh.materials[i].SetFloat("_G", 0.0f);
                    mSlotMesh.materials[i].SetFloat("_B", 0.5f);
                }
                break;
            case 3:
                for (int i = 2; i < 4; i++)
                {
                    mSlotMesh.materials[i].SetFloat("_Speed1", 100.0f);
                    mSlotMesh.materials[i].SetFloat("_R", 0.7f);
                    mSlotMesh.materials[i].SetFloat("_G", 0.0f);
                    mSlotMesh.materials[i].SetFloat("_B", 0.7f);
                }
                break;
            case 4:
                for (int i = 2; i < 4; i++)
                {
                    mSlotMesh.materials[i].SetFloat("_Speed1", 100.0f);
                    mSlotMesh.materials[i].SetFloat("_R", 0.2f);
                    mSlotMesh.materials[i].SetFloat("_G", 0.3f);
                    mSlotMesh.materials[i].SetFloat("_B", 0.6f);
                }
                break;
            }
        }
    }

    void SetFlickData(byte vKind)
    {
    }

    /// <summary>
    /// Completes in a single step. Only in mode 1 does it set both flicker materials to speed 20
    /// with a red-only colour.
    /// </summary>
    public IEnumerator FlickMachine()
    {

        if (mFlicking == 1)
        {
            for (int i = 2; i < 4; i++)
            {
                mSlotMesh.materials[i].SetFloat("_Speed1", 20.0f);
                mSlotMesh.materials[i].SetFloat("_R", 1.0f);
                mSlotMesh.materials[i].SetFloat("_G", 0f);
                mSlotMesh.materials[i].SetFloat("_B", 0f);
            }

        }

        yield break;
    }
    /// <summary>
    /// Loads the four audio groups one after another. IsInitFinish is set only after all of them,
    /// and the idle animation loop is started last.
    /// </summary>
    IEnumerator Load_Audio()
    {

        yield return StartCoroutine(LoadAllAudio("Aud_Backround"));
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return StartCoroutine(LoadAllAudio("Aud_GameLine"));
        IsInitFinish = true;

        SetTasoMove();
    }

    /// <summary>
    /// For a LangKind other than 1, appends the role's language suffix to the info and button
    /// sprite names. Normal and hover states use the "a" sprite and pressed and disabled use the
    /// "b" sprite.
    /// </summary>
    void SetPic()
    {
        if (GameInfo.LangKind != 1)
        {
            mUI.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo").GetComponent<UISprite>().spriteName = "M_30" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_0/Background").GetComponent<UISprite>().spriteName = "button_04a" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_1/Background").GetComponent<UISprite>().spriteName = "button_03a" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_2/Background").GetComponent<UISprite>().spriteName = "button_02a" + GameInfo.RoleMgr.LanguageString;
            mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_3/Background").GetComponent<UISprite>().spriteName = "button_01a" + GameInfo.RoleMgr.LanguageString;
            UIButton tmp = mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_0").GetComponent<UIButton>();
            tmp.normalSprite = "button_04a" + GameInfo.RoleMgr.LanguageString;
            tmp.hoverSprite = "button_04a" + GameInfo.RoleMgr.LanguageString;
            tmp.pressedSprite = "button_04b" + GameInfo.RoleMgr.LanguageString;
            tmp.disabledSprite = "button_04b" + GameInfo.RoleMgr.LanguageString;
            tmp = mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_1").GetComponent<UIButton>();
            tmp.normalSprite = "button_03a" + GameInfo.RoleMgr.LanguageString;
            tmp.hoverSprite = "button_03a" + GameInfo.RoleMgr.LanguageString;
            tmp.pressedSprite = "button_03b" + GameInfo.RoleMgr.LanguageString;
            tmp.disabledSprite = "button_03b" + GameInfo.RoleMgr.LanguageString;
            tmp = mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_2").GetComponent<UIButton>();
            tmp.normalSprite = "button_02a" + GameInfo.RoleMgr.LanguageString;
            tmp.hoverSprite = "button_02a" + GameInfo.RoleMgr.LanguageString;
            tmp.pressedSprite = "button_02b" + GameInfo.RoleMgr.LanguageString;
            tmp.disabledSprite = "button_02b" + GameInfo.RoleMgr.LanguageString;
            tmp = mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_3").GetComponent<UIButton>();
            tmp.normalSprite = "button_01a" + GameInfo.RoleMgr.LanguageString;
            tmp.hoverSprite = "button_01a" + GameInfo.RoleMgr.LanguageString;
            tmp.pressedSprite = "button_01b" + GameInfo.RoleMgr.LanguageString;
            tmp.disabledSprite = "button_01b" + GameInfo.RoleMgr.LanguageString;
        }
    }

    /// <summary>
    /// The bundle path comes from the UI's game type. Each loaded clip is matched by name to its
    /// source. Background music loops, the button, game and line sounds play once, and a group
    /// whose Objs is null changes nothing.
    /// </summary>
    IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetGameBundle(((TUI_SanGoSlot)GetUI()).GameType, eBundleKind.Audio);
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

        if (vName == "Aud_Backround" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "SGMusic1")
                {
                    mAud_SGMusic1.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGMusic1.playOnAwake = false;
                    mAud_SGMusic1.loop = true;
                }
                if (vObject.Objs[i].name == "SGMusic2")
                {
                    mAud_SGMusic2.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGMusic2.playOnAwake = false;
                    mAud_SGMusic2.loop = true;
                }
                if (vObject.Objs[i].name == "SGMusic3")
                {
                    mAud_SGMusic3.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGMusic3.playOnAwake = false;
                    mAud_SGMusic3.loop = true;
                }
                if (vObject.Objs[i].name == "SGMusic4")
                {
                    mAud_SGMusic4.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGMusic4.playOnAwake = false;
                    mAud_SGMusic4.loop = true;
                }
            }
        }

        if (vName == "Aud_Button" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "SGSound15")
                {
                    mAud_SGSound15.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound15.playOnAwake = false;
                    mAud_SGSound15.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound16")
                {
                    mAud_SGSound16.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound16.playOnAwake = false;
                    mAud_SGSound16.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound17")
                {
                    mAud_SGSound17.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound17.playOnAwake = false;
                    mAud_SGSound17.loop = false;
                }
            }
        }

        if (vName == "Aud_Game" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "SGSound09")
                {
                    mAud_SGSound09.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound09.playOnAwake = false;
                    mAud_SGSound09.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound10")
                {
                    mAud_SGSound10.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound10.playOnAwake = false;
                    mAud_SGSound10.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound11")
                {
                    mAud_SGSound11.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound11.playOnAwake = false;
                    mAud_SGSound11.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound12")
                {
                    mAud_SGSound12.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound12.playOnAwake = false;
                    mAud_SGSound12.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound13")
                {
                    mAud_SGSound13.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound13.playOnAwake = false;
                    mAud_SGSound13.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound14")
                {
                    mAud_SGSound14.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound14.playOnAwake = false;
                    mAud_SGSound14.loop = false;
                }
                //藝文片翻片聲
                if (vObject.Objs[i].name == "PrizeGet")
                {
                    // The clip named "PrizeGet" goes to mAud_ArtWord, which DoPlaySound index 19
                    // plays.
                    mAud_ArtWord.clip = vObject.Objs[i] as AudioClip;
                    mAud_ArtWord.playOnAwake = false;
                    mAud_ArtWord.loop = false;
                }
            }
        }

        if (vName == "Aud_GameLine" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                if (vObject.Objs[i].name == "SGSound01")
                {
                    mAud_SGSound01.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound01.playOnAwake = false;
                    mAud_SGSound01.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound02")
                {
                    mAud_SGSound02.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound02.playOnAwake = false;
                    mAud_SGSound02.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound03")
                {
                    mAud_SGSound03.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound03.playOnAwake = false;
                    mAud_SGSound03.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound04")
                {
                    mAud_SGSound04.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound04.playOnAwake = false;
                    mAud_SGSound04.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound05")
                {
                    mAud_SGSound05.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound05.playOnAwake = false;
                    mAud_SGSound05.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound06")
                {
                    mAud_SGSound06.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound06.playOnAwake = false;
                    mAud_SGSound06.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound07")
                {
                    mAud_SGSound07.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound07.playOnAwake = false;
                    mAud_SGSound07.loop = false;
                }
                if (vObject.Objs[i].name == "SGSound08")
                {
                    mAud_SGSound08.clip = vObject.Objs[i] as AudioClip;
                    mAud_SGSound08.playOnAwake = false;
                    mAud_SGSound08.loop = false;
                }
            }
        }
    }

    /// <summary>
    /// Builds one history row: the server time as month/day hour:minute, the table as a two-digit
    /// region and three-digit table id (RegID 3 and TableID 12 give "03-012"), a label chosen by
    /// vBonusKind, and the amount as text.
    /// </summary>
    public void DoSanGoRecord(int vValue, byte vBonusKind)
    {
        int tmp = vValue;
        string tmp1 = string.Empty;
        string tmp2 = string.Empty;
        string tmp3 = string.Empty;
        string tmp4 = string.Empty;
        tmp1 = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " +
            GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        tmp2 = tmp.ToString();
        tmp4 = RegID.ToString("00") + "-" + TableID.ToString("000");
        if (vBonusKind == 1)
        {
            tmp3 = "Bonus3";
        }
        else if (vBonusKind == 2)
        {
            tmp3 = "Bonus4";
        }
        else if (vBonusKind == 3)
        {
            // Bonus kind 3 includes Bonus3.Bonus3Conut in brackets in the label.
            tmp3 = "Bonus5(" + Bonus3.Bonus3Conut + ")";
        }
        else if (vBonusKind == 4)
        {
            tmp3 = Const_Common.GetDataString(50351);
        }
        else
        {
            tmp3 = "[FF0000]" + Const_Common.GetDataString(60062);
        }
        // mIsReBonus is set by DoInto when it resumes a Bonus1 or Bonus3 round. The next record
        // whose kind is not 4 gets the extra suffix, and the flag is then cleared, so only one
        // record is marked.
        if (mIsReBonus && vBonusKind != 4)
        {
            tmp3 = tmp3 + "(" + Const_Common.GetDataString(60062) + ")";
            mIsReBonus = false;
        }
        // At 1000 entries, every row moves one place toward the front and the new row overwrites
        // the last slot. The oldest row is dropped and the count stays at 1000.
        if (mPrizeList.Count >= 1000)
        {
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                if (i != mPrizeList.Count - 1)
                {
                    mPrizeList[i] = mPrizeList[i + 1];
                }
                else
                {
                    mPrizeList[i] = new rSlotPrizeRecord(tmp1, tmp4, tmp3, tmp2);
                }
            }
        }
        else
        {
            mPrizeList.Add(new rSlotPrizeRecord(tmp1, tmp4, tmp3, tmp2));
        }
        SavePrizeRecord();
    }

    public override void DoRecord(object vValue = null)
    {
    }

    public override bool CheckCanAutoRun()
    {
        if (IsAuto == false)
            return false;

        return true;
    }

    /// <summary>
    /// CheckIsBonus with selector 1 returns false only for General, so the bet can change only in
    /// General mode while IDLE.
    /// </summary>
    public override bool CheckCanBet()
    {
        if (CheckIsBonus(mSanGoGameKind, 1))
            return false;

        if (mSanGoStatus != eSanGoStatus.IDLE)
            return false;

        return true;
    }

    /// <summary>
    /// The Bonus1 branch has side effects: when the stage is over and arrows remain, it sets
    /// BonusStage to 2, clears StageOver and allows the start without checking IDLE. In Bonus3 only
    /// StageOver decides. Everything else needs IDLE and no pending quit.
    /// </summary>
    public override bool CheckCanStartup()
    {
        if (mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus1Mode)
        {
            if (Bonus1.StageOver == true && Bonus1.TotalArrow > 0)
            {
                Bonus1.BonusStage = 2;
                Bonus1.StageOver = false;
                return true;
            }
        }
        if (mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus3Mode)
        {
            if (Bonus3.StageOver == false)
                return false;
            return true;
        }

        if (mSanGoStatus != eSanGoStatus.IDLE)
            return false;

        if (IsReadyQuit)
            return false;

        return true;
    }

    public override bool CheckCanStopdown()
    {

        return true;
    }

    /// <summary>
    /// Requires network status 1 and BALANCE, which SetDelayBonusEffect case 1 and
    /// CheckBonus2Status set.
    /// </summary>
    public override bool CheckCanBalance()
    {
        if (GameInfo.NetMgr.Status != 1)
            return false;

        if (mSanGoStatus != eSanGoStatus.BALANCE)
            return false;

        return true;
    }

    public override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// vValue1 must be a boxed eSanGoGameKind and vValue2 a boxed int, because both are unboxed
    /// directly. Any selector other than 1 returns true.
    /// </summary>
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        eSanGoGameKind tmp1 = (eSanGoGameKind)vValue1;
        int tmp2 = (int)vValue2;
        switch (tmp2)
        {
        case 1:
            if (tmp1 == eSanGoGameKind.FGMKind_General)
                return false;
            break;
        }
        return true;
    }

    public override bool CheckIsBonusOver(object vValue = null)
    {
        return false;
    }

    /// <summary>
    /// Runs only when the server flagged a mode change. It collects every position showing symbol
    /// 9, marks it in mLinkSts and records its index. Three or more enter a bonus: the count
    /// becomes mNextModeShow, and SetDelayBonusEffect maps 3, 4 and 5 to Bonus1, Bonus2 and Bonus3.
    /// Example: 9s at positions 0, 6 and 12 give Count 3, which leads to Bonus1.
    /// </summary>
    public bool CheckIntoBonusGame()
    {
        if (mNextMode == 0)
            return false;

        byte Count = 0;
        // Clears indexes left from an earlier bonus, so SetBonus2FirstRollint sees only this
        // result.
        for (int i = 0; i < mBonusPic.Length; i++)
            mBonusPic[i] = 0;

        for (int i = 0; i < mPrizeData.Lottery.Length; i++)
        {
            if (mPrizeData.Lottery[i] == 9)
            {
                mLinkSts[i] = 9;
                mBonusPic[Count] = (byte)i;
                Count++;
            }
        }

        if (Count < 3)
            return false;

        mIsLink = true;
        mNextModeShow = Count;

        UpdateLink();
        return true;
    }

    /// <summary>
    /// Each enabled limit is checked in turn. The bonus and cycle counters are compared with &lt;=,
    /// the coin limit fires once the current UI coin exceeds CoinTime, and a flagged lottery win
    /// stops auto play at the next start.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (IsAuto == false)
            return false;

        if (mSlotAutoStop == null)
            return false;

        if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= this.BonusTime)
            return true;

        if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < UI.Coin.Value)
            return true;

        if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= this.CycleTime)
            return true;

        if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet == true)
            return true;

        return false;
    }

    public void PlayAnimations(byte vIndex, byte vValue1 = 0, byte vValue2 = 0)
    {
        // Runs the PlayAnimation coroutine on this component, so the sequence ends if the
        // component is disabled or destroyed.
        StartCoroutine(PlayAnimation(vIndex, vValue1, vValue2));
    }

    public void PlayAnimationByString(string vString)
    {
        mPetAni.Play(vString);
    }

    public void PlayAnimation(Animation vAni, string vString)
    {
        vAni.Play(vString);
    }

    private void CloseBonusNum()
    {
        UI.BonusNum.gameObject.SetActive(false);
    }

    /// <summary>
    /// These wrappers let SetDelayEffect call SetLiuBoActive with a fixed phase, or tween the city,
    /// after a delay.
    /// </summary>
    private void SetLiuBoActive1()
    {
        SetLiuBoActive(1);
    }

    private void SetLiuBoActive2()
    {
        SetLiuBoActive(3);
    }

    private void SetLiuBoActive3()
    {
        SetLiuBoActive(5);
    }

    private void SetLiuBoActive4()
    {
        TweenPosition.Begin(mCityObj, .5f, new Vector3(0f, 100f, 100f));
        TweenScale.Begin(mCityObj, .5f, new Vector3(20f, 20f, 20f));
    }

    /// <summary>
    /// Steps the transition between stages. Case 0 slides LiuBoObj in, and after 1 s case 1 sends
    /// the normal stage away and brings in Bonus1. Case 2 brings the normal stage back and Bonus1
    /// out, then case 3 follows. Cases 4, 5 and 6 do the same for Bonus3, and case 5 also tweens
    /// the city after 1.5 s.
    /// </summary>
    private void SetLiuBoActive(byte vIndex)
    {
        switch (vIndex)
        {
        case 0:
            UI.LiuBoObj.transform.localRotation = Quaternion.identity;
            TweenPosition.Begin(UI.LiuBoObj, 1f, new Vector3(400, 0, 0));
            StartCoroutine(SetDelayEffect(1f, SetLiuBoActive1));
            break;
        case 1:
            TweenPosition.Begin(UI.LiuBoObj, 2.5f, new Vector3(-1600, 0, 0));
            TweenPosition.Begin(mNormalStage, 2.5f, new Vector3(2000, 0, 0));
            TweenPosition.Begin(mBonus1Stage, 1f, new Vector3(0, 0, 0));
            break;
        case 2:
            // The return phases first reset LiuBoObj's rotation and place it at x -1500 so it
            // enters from the opposite side.
            UI.LiuBoObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
            UI.LiuBoObj.transform.localPosition = new Vector3(-1500, 0, 0);
            TweenPosition.Begin(UI.LiuBoObj, 2.5f, new Vector3(300, 0, 0));
            TweenPosition.Begin(mNormalStage, 2.5f, new Vector3(0, 0, 0));
            TweenPosition.Begin(mBonus1Stage, 2f, new Vector3(-2000, 0, 0));
            StartCoroutine(SetDelayEffect(2.5f, SetLiuBoActive2));
            break;
        case 3:
            TweenPosition.Begin(UI.LiuBoObj, 1.5f, new Vector3(1000, 0, 0));
            break;
        case 4:
            UI.LiuBoObj.transform.localRotation = Quaternion.identity;
            TweenPosition.Begin(UI.LiuBoObj, 1f, new Vector3(400, 0, 0));
            StartCoroutine(SetDelayEffect(1f, SetLiuBoActive3));
            break;
        case 5:
            TweenPosition.Begin(UI.LiuBoObj, 2.5f, new Vector3(-1600, 0, 0));
            TweenPosition.Begin(mNormalStage, 2.5f, new Vector3(2000, 0, 0));
            TweenPosition.Begin(mBonus3Stage, 1f, new Vector3(-320, 100, 0));
            StartCoroutine(SetDelayEffect(1.5f, SetLiuBoActive4));
            break;
        case 6:
            UI.LiuBoObj.transform.localRotation = new Quaternion(0, 180, 0, 0);
            UI.LiuBoObj.transform.localPosition = new Vector3(-1500, 0, 0);
            TweenPosition.Begin(UI.LiuBoObj, 2.5f, new Vector3(300, 0, 0));
            TweenPosition.Begin(mNormalStage, 2.5f, new Vector3(0, 0, 0));
            TweenPosition.Begin(mBonus3Stage, 2f, new Vector3(-2320, 100, 0));
            StartCoroutine(SetDelayEffect(2.5f, SetLiuBoActive2));
            break;
        }
    }

    /// <summary>
    /// Plays sound 9, picks the bonus title sprite by index, shows the bonus banner and hides it
    /// after 5 s, and switches the frame to the bonus flicker. The final wait makes a caller that
    /// yields on it pause for 5 s.
    /// </summary>
    private IEnumerator ShowBonusEffect(byte vIndex)
    {
        DoPlaySound(9);
        switch (vIndex)
        {
        case 0:
            UI.BonusNumTitle.spriteName = "M_16";
            break;
        case 1:
            UI.BonusNumTitle.spriteName = "M_17";
            break;
        case 2:
            UI.BonusNumTitle.spriteName = "M_18";
            break;
        }
        UI.BonusNum.gameObject.SetActive(true);
        StartCoroutine(SetDelayEffect(5f, CloseBonusNum));
        mFlicking = 2;
        SlotFlick(mFlicking);
        yield return new WaitForSeconds(5f);
    }

    /// <summary>
    /// Reschedules itself every 3 s and picks one of two takes with equal odds (Random.Range(0,
    /// 100) gives 0–99, and 50–99 selects the first). Once Bonus3.LottoryEffect is true it plays
    /// the third take and stops rescheduling, so the loop only resumes if this is called again.
    /// </summary>
    public void SetTasoMove()
    {
        if (Bonus3.LottoryEffect)
        {
            mTasoAni.Play("Take 003");
        }
        else
        {
            int tmp = UnityEngine.Random.Range(0, 100);
            if (tmp >= 50)
            {
                mTasoAni.Play("Take 001");
            }
            else
            {
                mTasoAni.Play("Take 002");
            }
            StartCoroutine(SetDelayEffect(3f, SetTasoMove));
        }
    }

    public IEnumerator PlayAnimation(byte vIndex, byte vValue1 = 0, byte vValue2 = 0)
    {
        // vIndex selects the sequence: 1 enters Bonus1 with vValue1 arrows, 2 leaves Bonus1, 3
        // enters Bonus2, 4 leaves Bonus2, 5 enters Bonus3 with vValue1 and vValue2, and 6 leaves
        // Bonus3.
        if (vIndex == 1)
        { 
            mBonus1Stage.SetActive(true);
            mBonus1.HideArrow.SetActive(true);
            mPetAni.Play("Admission");
            // Play followed by Stop leaves the pet's entry clip not playing until
            // PlayAnimationByString starts it after the transition.
            mPetAni.Stop();
            yield return StartCoroutine(ShowBonusEffect(0));
            InitMachine();
            SetLiuBoActive(0);
            yield return new WaitForSeconds(5f);

            DoPlaySound(16);
            PlayAnimationByString("Admission");
            yield return new WaitForSeconds(4.5f);
            PlayAnimationByString("i dle");
            Bonus1.InitBonus(vValue1);
            yield return new WaitForSeconds(0.5f);
            Bonus1.StageOver = true;
            // Returning to IDLE and arming the auto delay lets CheckCanStartup's Bonus1 branch
            // accept the next shot.
            mSanGoStatus = eSanGoStatus.IDLE;
            SetAutoDelayTime();
        }
        else if(vIndex == 2)
        {
            // Shows the Bonus1 winnings counting up from zero, then zeroes the stored amount so a
            // later bonus starts clean.
            BonusGetMoneyWord(0,mBonus1.NowGetmoney);
            mBonus1.NowGetmoney = 0;
            yield return new WaitForSeconds(6f);
            mNormalStage.SetActive(true);                
            SetLiuBoActive(2);
            Bonus1.FinishBonus();
            yield return new WaitForSeconds(2f);

            DoPlaySound(15);

            BonusGetMoneyWord(1,0);
            mBonus1Stage.SetActive(false);
            // Both coroutines start together with no delay: code 2 runs DoEnd and then sets IDLE,
            // and code 0 falls to the default case and restores General mode.
            StartCoroutine(SetDelayBonusEffect(2, 0f));                
            StartCoroutine(SetDelayBonusEffect(0, 0f));
        }
        else if(vIndex == 3)
        {
            yield return StartCoroutine(ShowBonusEffect(1));
            yield return new WaitForSeconds(1f);

            DoPlaySound(17);

            mBonus2Stage.SetActive(true);
            TweenPosition.Begin(mBonus2Stage, 1f, new Vector3(0, 193, -350));
            yield return new WaitForSeconds(2f);
            Bonus2.InitBonus(vValue1);

            yield return new WaitForSeconds(0.5f);
        }
        else if(vIndex == 4)
        {
            TweenPosition.Begin(mBonus2Stage, 1f, new Vector3(-2000, 193, -350));
            yield return new WaitForSeconds(1f);
            DoPlaySound(15);
            mBonus2Stage.SetActive(false);

            StartCoroutine(SetDelayBonusEffect(2, 0f));
            StartCoroutine(SetDelayBonusEffect(0, 0f));
        }
        else if(vIndex == 5)
        {
            yield return StartCoroutine(ShowBonusEffect(2));
            mBonus3Stage.SetActive(true);
            SetLiuBoActive(4);                
            DoPlaySound(18);
            yield return new WaitForSeconds(3.5f);
            Bonus3.InitBonus(vValue1, vValue2);
            // Bonus3 entry waits 2 s instead of 0.5 s when vValue2 is 15 or more, before the
            // status returns to IDLE.
            if (vValue2 >= 15)
            {
                yield return new WaitForSeconds(2.0f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
            }
            mSanGoStatus = eSanGoStatus.IDLE;
            SetAutoDelayTime();
        }
        else if(vIndex == 6)
        {
            BonusGetMoneyWord(0,mBonus3.NowGetmoney);
            mBonus3.NowGetmoney = 0;
            yield return new WaitForSeconds(6f);
            // CityRecover runs on the shared coroutine manager rather than on this component.
            GameInfo.CoroutineMgr.StartCoroutine( CityRecover());
            mNormalStage.SetActive(true);
            SetLiuBoActive(6);
            yield return new WaitForSeconds(1f);
            DoPlaySound(15);
            //收服金錢歸0再噴出
            BonusGetMoneyWord(1, 0);
            Bonus3.FinishBonus();
            mBonus3Stage.SetActive(false);
            yield return new WaitForSeconds(2f);

            StartCoroutine(SetDelayBonusEffect(0, 0f));                
            StartCoroutine(SetDelayBonusEffect(2, 0f));
            yield return new WaitForSeconds(1f);                
            SetAutoDelayTime();
        }
    }


    /// <summary>
    /// Kind 0 shows the bonus total counting from 0 to vGetMoney over 2 s, with a 3 s coin effect
    /// and sound 19. Kind 1 hides it and returns the frame to idle flicker.
    /// </summary>
    public void BonusGetMoneyWord(byte vKind, int vGetMoney = 0)
    {
        switch (vKind)
        {
            case 0:
                UI.BonusMoney.Value = 0;
                UI.BonusMoneyTitle.gameObject.SetActive(true);
                UI.BonusMoney.gameObject.SetActive(true);
                UI.BonusMoney.NumJumper(0, vGetMoney, 2f);
                DoEffect("Effect_Coin",3f);
                DoPlaySound(19);
                break;
            case 1:                
                UI.BonusMoneyTitle.gameObject.SetActive(false);
                UI.BonusMoney.gameObject.SetActive(false);
                mFlicking = 0;
                ResetSlotMesh();
                break;
        }
    }

    /// <summary>
    /// Bonus2 reaches BALANCE only when no reel reports IsRunning.
    /// </summary>
    public void CheckBonus2Status()
    {
        if (UpdateBonus2Status())
        {
            Debug.Log("All Stop");
            mSanGoStatus = eSanGoStatus.BALANCE;
        }
    }

    private bool UpdateBonus2Status()
    {
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            if (SanGoBar[i].IsRunning)
            {
                return false;
            }
        }
        return true;
    }

    public void SetBarStatus()
    {
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            SanGoBar[i].StopRolling = false;
            mLink[i].SetActive(false);
        }
    }

    public OUISanGoSlotBar GetSanGoBar()
    {
        return SanGoBar[0];
    }

    /// <summary>
    /// Gives the reels that are not marked StopRolling a stop order from 1 upward, in reel order.
    /// Example: if only reels 1 and 3 are still rolling they get 1 and 2. After one frame it starts
    /// the next Bonus2 spin.
    /// </summary>
    public IEnumerator Bonus2KeepStart()
    {
        byte tmp1 = 0;
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            if (!SanGoBar[i].StopRolling)
            {
                tmp1++;
                SanGoBar[i].Bonus2StopIndex = tmp1;
            }
        }
        yield return new WaitForEndOfFrame();
        mSanGoStatus = eSanGoStatus.BONUS2AUTOSTART;
        Bonus2Start();
    }

    /// <summary>
    /// No request goes to the server here. mSendandRcv passes through 1 and ends at 3 within this
    /// call, so the automatic quick stop can fire 0.5 s later. InitMachine2 keeps the mLink
    /// highlights, which keeps earlier matches lit for CheckBonus2Link.
    /// </summary>
    private void Bonus2Start()
    {
        InitMachine2();
        ClearLinkKind();
        mWheelStage = 1;
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
            SanGoBar[i].WheelStage = mWheelStage;
        mWheelForcedStop = false;
        mSendandRcv = 1;

        // The remaining spin count is decremented only while positive, so it never goes below
        // zero.
        if (Bonus2.RollingTime >= 1)
        {
            Bonus2.RollingTime--;
        }
        mSendandRcv = 3;
        mAutoStopDelay = 0.5f;
    }
    private bool CheckBonus2Link()
    {
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            if (mLink[i].activeSelf == false)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Starts only the reels listed in mBonusPic, in its ascending order, numbering their stop
    /// order 1, 2, 3. Example: mBonusPic {2, 7, 11, 0, 0} gives reels 2, 7 and 11 stop indexes 1, 2
    /// and 3. It then enters STARTUP with quick stop allowed.
    /// </summary>
    public void SetBonus2FirstRollint()
    {
        byte tmp1 = 0;
        mSendandRcv = 1;
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            if (i == mBonusPic[tmp1])
            {
                SanGoBar[i].Stage = 1;
                SanGoBar[i].WheelStage = 1;
                tmp1++;
                SanGoBar[i].Bonus2StopIndex = tmp1;
            }
        }
        mSanGoStatus = eSanGoStatus.STARTUP;
        mSendandRcv = 3;
        mAutoStopDelay = 0.5f;

    }

    //********** City Animation Function **********
    public IEnumerator CityRecover()
    {
        // Plays each city take for one frame and stops it, then tweens the city back to its
        // normal-stage position and scale.
        mCityAni.Play("Take 002");
        yield return new WaitForEndOfFrame();
        mCityAni.Stop();
        yield return new WaitForEndOfFrame();
        mCityAni.Play("Take 001");
        yield return new WaitForEndOfFrame();
        mCityAni.Stop();
        yield return new WaitForEndOfFrame();
        TweenPosition.Begin(mCityObj, .5f, new Vector3(0f, 194f, -380f));
        TweenScale.Begin(mCityObj, .5f, new Vector3(20f, 20f, 20f));
    }

    #endregion

    #region PublicMethod

    #region override

    /// <summary>
    /// 進入遊戲
    /// </summary>
    /// <param name="vValue">訊息參數</param>
    public override void DoInto(object vValue = null)
    {
        // Reads the entry packet in this fixed order: ushort, bet, game kind, next mode, ushort,
        // total cycles, cycles. The two unnamed ushorts are used only to resume Bonus1 and Bonus3
        // below.
        ByteArrayBuffer tmp = (ByteArrayBuffer)vValue;

        ushort tmp1 = tmp.ReadUShort();
        mBetMultiple = tmp.ReadByte();
        byte tmp2 = tmp.ReadByte();
        mSanGoGameKind = (eSanGoGameKind)tmp2;
        mNextMode = tmp.ReadByte();
        ushort tmp3 = tmp.ReadUShort();
        TotalCycle = tmp.ReadInt();
        Cycle = tmp.ReadInt();

        // A bet multiple of 0 from the server is replaced with 2 before it is used as an index
        // into BetMoney.
        if (mBetMultiple == 0)
        {
            mBetMultiple = 2;
        }

        UI.BetPoint.Value = Const_SanGo.BetMoney[mBetMultiple] * Const_SanGo._MAX_LINE;
        SetPrize(7, GameInfo.JPMgr.TsGirlsPrize);

        // Resumes the round the server reports. Kind 1 reopens Bonus1 with the maximum arrows
        // minus the first ushort. Kind 2 reopens Bonus2. Kind 3 reopens Bonus3 with both ushorts
        // narrowed to bytes. Kind 0 and unknown kinds go to IDLE with the main music.
        switch (tmp2)
        {
        case 0:
            DoPlaySound(15);
            SanGoStatus = eSanGoStatus.IDLE;
            break;
        case 1:
            mIsReBonus = true;
            SanGoStatus = eSanGoStatus.END;
            PlayAnimations(1, (byte)(Const_SanGo._MAX_BONUS1ARROW - tmp1));
            break;
        case 2:
            SanGoStatus = eSanGoStatus.END;
            PlayAnimations(3, 1, 0);
            break;
        case 3:
            mIsReBonus = true;
            SanGoStatus = eSanGoStatus.END;
            PlayAnimations(5, (byte)tmp1, (byte)tmp3);
            break;
        default:
            DoPlaySound(15);
            SanGoStatus = eSanGoStatus.IDLE;
            break;
        }
    }

    public override void DoReset()
    {

    }
    public override void DoOpenLottery(object vValue = null)
    {
    }

    /// <summary>
    /// 設定押住多少金額
    /// </summary>
    /// <param name="vValue">訊息參數</param>
    public override void DoBet(object vValue = null)
    {
        // vValue must be a boxed byte. The stake is BetMoney[vMul] × _MAX_LINE and is checked
        // against mNowHaveMoney; if it does not fit, DoRate is called. The UI coin then shows the
        // balance minus the stake, while mNowHaveMoney stays unchanged until DoEnd or
        // Rcv_ChangeCoin updates it.
        byte vMul = (byte)vValue;
        int tmp1 = mNowHaveMoney;
        if (!CheckCanBet())
            return;

        if (tmp1 - (Const_SanGo.BetMoney[vMul] * Const_SanGo._MAX_LINE) < 0)
        {
            DoRate();
            return;
        }

        this.mBetMultiple = vMul;
        tmp1 -= (Const_SanGo.BetMoney[mBetMultiple] * Const_SanGo._MAX_LINE);
        UI.Coin.Value = tmp1;
        UI.BetPoint.Value = Const_SanGo.BetMoney[mBetMultiple] * Const_SanGo._MAX_LINE;
        DoPlaySound(20);
    }

    public void ClearLinkKind()
    {
        for (int i = 0; i < mLinkKind.Length; i++)
            mLinkKind[i] = false;
    }

    /// <summary>
    /// 執行動作啟動轉輪
    /// </summary>
    public override void DoStartup()
    {
        // Startup checks come first. Auto-stop limits open the auto dialog and abort the start.
        // Highlights and link state are cleared, the line scan restarts at 1 and the stake is
        // checked again. Only in General mode are the reels put into stage 1; in Bonus3 the stage
        // flag is cleared instead. The status then becomes STARTUP and the bet is sent.
        if (!CheckCanStartup())
            return;
        if (CheckStopAutoRun())
        {
            rUI_SlotAutoStop vAutoStop = new rUI_SlotAutoStop();
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(119));
            return;
        }

        // Clearing this stops DoAutoRun from starting again until SetAutoDelayTime arms it after
        // this round.
        mKeepAutoStart = false;

        InitMachine();
        ClearLinkSts();
        ClearLinkKind();
        // Resetting mNowLine to 1 makes the first DoBalance call of the round check for bonus
        // symbols before scanning lines.
        mNowLine = 1;
        mGetPrize = 0;
        mWheelForcedStop = false;


        int tmp = mNowHaveMoney;

        if (tmp - (Const_SanGo.BetMoney[mBetMultiple] * Const_SanGo._MAX_LINE) < 0)
        {
            DoRate();
            return;
        }

        if (SanGoGameKind == eSanGoGameKind.FGMKind_General)
        {
            mWheelStage = 1;
            mSendandRcv = 1;
            for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
                SanGoBar[i].WheelStage = mWheelStage;
        }
        else if (SanGoGameKind == eSanGoGameKind.FGMKind_Bonus3Mode)
        {
            Bonus3.StageOver = false;
        }

        mSanGoStatus = eSanGoStatus.STARTUP;
        Send_Startup();
        DoPlaySound(21);
    }

    /// <summary>
    /// 執行動作停止轉輪
    /// </summary>
    public override void DoStopdown(object vValue = null)
    {

    }

    /// <summary>
    /// 執行動作結果處理
    /// </summary>
    public override void DoBalance()
    {
        // In General mode this is called once per BALANCE. Each call resumes the scan at mNowLine
        // and shows one winning kind, and TurnBack then schedules BALANCE again. When the scan
        // runs out, the final TurnBack ends the round. In Bonus2 mode it lights matched reels and
        // picks success, failure or another spin.
        if (!CheckCanBalance())
            return;

        SanGoStatus = eSanGoStatus.END;
        if (SanGoGameKind == eSanGoGameKind.FGMKind_General)
        {
            if (mNowLine == 1)
            {
                if (CheckIntoBonusGame())    //中BONUS3個BONUS1
                {
                    return;
                }
            }

            ClearLinkSts();
            mIsLink = false;
            mIsLast = false;

            for (int i = mNowLine; i <= Const_SanGo._MAX_LINE * 2; i++)
            {
                mNowLine++;
                int tmp = CheckLink(i);
                if (tmp >= 3)
                {
                    // Keeps the latest win's cell marks, because the final TurnBack pass uses
                    // mLastSts to decide which symbol-10 cells get the effect.
                    Array.Copy(mLinkSts, mLastSts, 15);
                    TurnBack();
                    // A five-symbol match moves mNowLine one extra entry. Example: a five-match at
                    // entry 1 makes the next call start at entry 3.
                    if (tmp == 5)
                    {
                        mNowLine++;
                    }
                    mIsLink = true;
                    StartLink();
                    return;
                }
            }
            mNowLine = 1;
            mIsLast = true;
            TurnBack();

        }
        else if (SanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode)
        {
            // Lights each reel whose CheckBonus2Pirze is true. If every reel is lit the bonus
            // succeeds. Otherwise it fails when no spins remain, or spins again with the unlit
            // reels.
            for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
            {
                if (SanGoBar[i].CheckBonus2Pirze())
                {
                    mLink[i].SetActive(true);
                }
            }

            if (CheckBonus2Link())
            {
                StartCoroutine(Bonus2.BonusSuccess());
            }
            else
            {
                if (Bonus2.RollingTime == 0)
                {
                    StartCoroutine(Bonus2.BonusFail());
                }
                else
                {
                    StartCoroutine(Bonus2KeepStart());
                }
            }
        }
        //每十局清理資源
        if (TotalCycle % 10 == 0)
        {
            // Frees unused assets whenever the total cycle count is a multiple of ten, zero
            // included.
            Resources.UnloadUnusedAssets();
        }
        SetAutoDelayTime();
    }

    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (mSlotAutoStop == null)
            return;

        // Kind 1 counts a bonus entry and anything else counts a cycle. Each counter moves only
        // when its limit is enabled, for CheckStopAutoRun to compare.
        if (vKind == 1) //BONUS限制
        {
            if (mSlotAutoStop.Bonuslimit)
                BonusTime++;
        }
        else             //次數限制
        {
            if (mSlotAutoStop.Cyclelimit)
                CycleTime++;
        }
    }

    /// <summary>
    /// Arms the next automatic start one second later, and only while auto play is on.
    /// </summary>
    public void SetAutoDelayTime()
    {
        if (IsAuto == true)
        {
            mAutoStartDelay = 1;
            mKeepAutoStart = true;
        }
    }

    /// <summary>
    /// Turns the entry into a line index ((vLineNo − 1) / 2) and a reading direction (offset 4 for
    /// even entries). It returns 0 for symbol 9, for symbol 10 with fewer than five matches, or for
    /// a kind already shown this round. A count below 3 is returned without pay. Otherwise it pays,
    /// marks the cells, and scans every later entry for more lines of the same kind.
    /// </summary>
    private int CheckLink(int vLineNo)
    {
        int tmp1 = 0;
        int tmp2 = 0;
        int tmp3 = (vLineNo - 1) / 2;
        if (vLineNo % 2 == 0)
        {
            tmp2 = 4;
        }
        int tmp4 = GetLinkCount(tmp3, tmp2, out tmp1);
        if (tmp1 == 9)
            return 0;

        if (tmp1 == 10 && tmp4 < 5)
            return 0;

        if (tmp1 < Const_SanGo._MAX_Kind)
        {
            if (mLinkKind[tmp1] == true)
                return 0;
        }

        if (tmp4 < 3)
            return tmp4;

        // Example: kind 3 with four matches adds BetMoney[mBetMultiple] × 7, the value at
        // mRateList[3][4].
        mGetPrize += (int)(Const_SanGo.BetMoney[mBetMultiple] * mRateList[tmp1][tmp4]);
        DoLink(tmp3, tmp4, tmp1, tmp2);
        mLinkKind[tmp1] = true;
        int NextLine = vLineNo + 1;

        if (tmp4 == 5)
        {
            NextLine++;
        }

        // All further lines of the same kind are added to the pay and the marks in this same call,
        // so one DoBalance step shows every line of that kind together. A five-match again skips
        // the next entry.
        for (int j = NextLine; j <= Const_SanGo._MAX_LINE * 2; j++)
        {
            int tmp5 = 0;
            int tmp6 = 0;
            tmp3 = (j - 1) / 2;
            tmp2 = 0;
            if (j % 2 == 0)
            {
                tmp2 = 4;
            }
            tmp6 = GetLinkCount(tmp3, tmp2, out tmp5);
            if (tmp5 == 10 && tmp6 < 5)
                continue;

            if (tmp1 != tmp5)
                continue;

            if (tmp6 >= 3)
            {
                mGetPrize += (int)(Const_SanGo.BetMoney[mBetMultiple] * mRateList[tmp1][tmp6]);
                DoLink(tmp3, tmp6, tmp1, tmp2);
            }

            if (tmp6 == 5)
            {
                j = j + 1;
            }
        }
        return tmp4;
    }

    /// <summary>
    /// Walks the five columns of line vLineNo from vOffset. Mathf.Abs(vOffset − i) gives columns
    /// 1–4 from the left, or 3 down to 0 from the right. Symbol 10 matches anything, and a line
    /// that starts with 10 takes the first other symbol as its kind. Example: 10,4,4,10,2 gives
    /// kind 4 with count 4, and five 10s give kind 10 with count 5.
    /// </summary>
    private int GetLinkCount(int vLineNo, int vOffset, out int vKind)
    {
        int tmp1 = 1;
        int tmp2 = Const_SanGo.SangoWheel[vLineNo, vOffset];
        vKind = mPrizeData.Lottery[tmp2];

        for (int i = 1; i < 5; i++)
        {
            int tmp4 = Mathf.Abs(vOffset - i);
            tmp2 = Const_SanGo.SangoWheel[vLineNo, tmp4];
            int tmp3 = mPrizeData.Lottery[tmp2];
            if (vKind == 10 && tmp3 != vKind)
            {
                vKind = tmp3;
                tmp1++;
                continue;
            }

            if (tmp3 == 10)
            {
                tmp1++;
                continue;
            }

            if (vKind == tmp3)
            {
                tmp1++;
            }
            else //非連線
            {
                return tmp1;
            }
        }
        return tmp1;
    }

    /// <summary>
    /// Hides the paylines and restores each reel's normal material and highlight. On the final pass
    /// it shows the effect on symbol-10 cells of the latest win, clears mLastSts, resets the
    /// flicker and ends the round after 1 s. Otherwise it sets BALANCE again after 2 s so DoBalance
    /// moves on.
    /// </summary>
    private void TurnBack()
    {
        float tmp = 0f;
        for (int i = 0; i < Const_SanGo._MAX_LINE; i++)
            mLine[i].SetActive(false);
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            SanGoBar[i].SetMaterial(mPrizeData.Lottery[i]);
            mLink[i].SetActive(false);

            if (mIsLast)
            {
                if (mPrizeData.Lottery[i] == 10)
                {
                    if (mLastSts[i] != 0)
                    {
                        mReplace[i].SetActive(true);
                    }
                }
            }
        }
        if (mIsLast)
        {
            for (int i = 0; i < mLastSts.Length; i++)
                mLastSts[i] = 0;
            mFlicking = 0;
            ResetSlotMesh();
            StartCoroutine(SetDelayBonusEffect(2, 1f));
        }
        else
        {
            StartCoroutine(SetDelayBonusEffect(1, 2f));
        }
    }

    /// <summary>
    /// Indexes 1–8 play SGSound08 down to SGSound01. UpdateLink passes a winning symbol kind here,
    /// so kind 3 plays SGSound06. Indexes 15–18 switch to a single music track, 19 plays the prize
    /// sound, 20–22 play the button sounds, and 0 or any unlisted index plays nothing.
    /// </summary>
    public void DoPlaySound(byte vSoundIdx)
    {
        switch (vSoundIdx)
        {
        case 0:
            break;
        case 8:
            mAud_SGSound01.Play();
            break;
        case 7:
            mAud_SGSound02.Play();
            break;
        case 6:
            mAud_SGSound03.Play();
            break;
        case 5:
            mAud_SGSound04.Play();
            break;
        case 4:
            mAud_SGSound05.Play();
            break;
        case 3:
            mAud_SGSound06.Play();
            break;
        case 2:
            mAud_SGSound07.Play();
            break;
        case 1:
            mAud_SGSound08.Play();
            break;
        case 9:
            mAud_SGSound09.Play();
            break;
        case 10:
            mAud_SGSound10.Play();
            break;
        case 11:
            mAud_SGSound11.Play();
            break;
        case 12:
            mAud_SGSound12.Play();
            break;
        case 13:
            mAud_SGSound13.Play();
            break;
        case 14:
            mAud_SGSound14.Play();
            break;
        case 15:
            mAud_SGMusic2.Stop();
            mAud_SGMusic3.Stop();
            mAud_SGMusic4.Stop();
            mAud_SGMusic1.Play();
            break;
        case 16:
            mAud_SGMusic1.Stop();
            mAud_SGMusic3.Stop();
            mAud_SGMusic4.Stop();
            mAud_SGMusic2.Play();
            break;
        case 17:
            mAud_SGMusic1.Stop();
            mAud_SGMusic2.Stop();
            mAud_SGMusic4.Stop();
            mAud_SGMusic3.Play();
            break;
        case 18:
            mAud_SGMusic1.Stop();
            mAud_SGMusic2.Stop();
            mAud_SGMusic3.Stop();
            mAud_SGMusic4.Play();
            break;
        case 19:
            mAud_ArtWord.Play();
            break;

        case 20:
            mAud_SGSound15.Play();
            break;
        case 21:
            mAud_SGSound16.Play();
            break;
        case 22:
            mAud_SGSound17.Play();
            break;
        }
    }

    public void DoEffect(string vName, float vTime)
    {
        // Loading runs on the shared coroutine manager, so the effect still appears if this
        // component is disabled meanwhile.
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
    }

    /// <summary>
    /// Setting transform.parent keeps the world pose, so the prefab's local position, rotation and
    /// scale are saved first and restored under the UI shell. The object is destroyed vTime seconds
    /// later.
    /// </summary>
    IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            Vector3 tmpPos = vObject.transform.localPosition;
            Vector3 tmpRot = vObject.transform.localEulerAngles;
            Vector3 tmpScl = vObject.transform.localScale;

            vObject.transform.parent = mUI.Shell.Transform;
            vObject.transform.localPosition = tmpPos;
            vObject.transform.localEulerAngles = tmpRot;
            vObject.transform.localScale = tmpScl;
            vObject.GetComponent<Renderer>().sortingOrder = 1;
            Destroy(vObject, vTime);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// Lights winning cells and dims the rest. Symbol-10 cells keep the material Replace gave them.
    /// The first winning cell that is not symbol 9 picks the sound. On bonus entry it schedules the
    /// mode switch instead of counting; otherwise GetPoint counts up to mGetPrize, the running
    /// total since DoStartup.
    /// </summary>
    public void UpdateLink()
    {
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            mReplace[i].SetActive(false);
            if (mLinkSts[i] > 0)
            {
                mLink[i].SetActive(true);
                if (mPrizeData.Lottery[i] == 10)
                {
                    continue;
                }
                SanGoBar[i].SetMaterial(mPrizeData.Lottery[i]);
            }
            else
            {
                SanGoBar[i].SetMaterialDark(mPrizeData.Lottery[i]);
                mLink[i].SetActive(false);
            }
        }

        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            if (mLinkSts[i] > 0 && mPrizeData.Lottery[i] != 9)
            {
                DoPlaySound(mLinkSts[i]);
                break;
            }
        }

        if (NextMode != 0)
        {
            if (mNextModeShow >= 3)
            {
                StartCoroutine(SetDelayBonusEffect(mNextModeShow, 1f));
            }
            return;
        }
        int Num = UI.GetPoint.Value;
        UI.GetPoint.NumJumper(Num, mGetPrize, 0.5f);
    }

    /// <summary>
    /// After the wait, the code decides what happens: 1 re-enters BALANCE, 2 settles money through
    /// DoEnd and returns to IDLE, and 3, 4 and 5 (the number of bonus symbols) enter Bonus1 with 5
    /// arrows, Bonus2, or Bonus3 with 10. Any other value restores General mode.
    /// </summary>
    public IEnumerator SetDelayBonusEffect(byte vCount, float vWaitTime = 1f)
    {
        yield return new WaitForSeconds(vWaitTime);
        switch(vCount)
        {
        case 1:
            mSanGoStatus = eSanGoStatus.BALANCE;
            break;
        case 2:
            yield return StartCoroutine(DoEnd());
            mSanGoStatus = eSanGoStatus.IDLE;
            break;
        case 3:
            this.mSanGoGameKind = eSanGoGameKind.FGMKind_Bonus1Mode;
            DoAutoStopInfo(1);
            PlayAnimations(1, 5, 0);
            break;
        case 4:
            this.mSanGoGameKind = eSanGoGameKind.FGMKind_Bonus2Mode;
            DoAutoStopInfo(1);
            PlayAnimations(3, 0, 0);
            break;
        case 5:
            this.mSanGoGameKind = eSanGoGameKind.FGMKind_Bonus3Mode;
            DoAutoStopInfo(1);
            PlayAnimations(5, 10, 0);
            break;
        default:
            mSanGoGameKind = eSanGoGameKind.FGMKind_General;
            break;

        }
    }

    /// <summary>
    /// The win flicker is started only if it is not already running, so later winning kinds in the
    /// same round keep the first colour. Lines marked in mLineSts are shown, and Replace follows
    /// after 0.2 s.
    /// </summary>
    private void StartLink()
    {
        if (mFlicking != 1)
        {
            mFlicking = 1;
            SlotFlick(mFlicking);
        }

        for (int i = 0; i < Const_SanGo._MAX_LINE; i++)
        {
            if (mLineSts[i] == 1)
                mLine[i].SetActive(true);
            else
                mLine[i].SetActive(false);
        }
        StartCoroutine(SetDelayEffect(0.2f, Replace));
    }

    /// <summary>
    /// Symbol-10 cells that belong to the current win take the winning kind's material and show the
    /// effect. UpdateLink waits 0.5 s only if at least one cell was replaced.
    /// </summary>
    private void Replace()
    {
        float tmp = 0;
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
        {
            if (mPrizeData.Lottery[i] == 10)
            {
                if (mLinkSts[i] != 0)
                {
                    SanGoBar[i].SetMaterial(mLinkSts[i]);
                    mReplace[i].SetActive(true);
                    tmp = 0.5f;
                }
            }
        }
        StartCoroutine(SetDelayEffect(tmp, UpdateLink));
    }

    private IEnumerator SetDelayEffect(float vDelayTime, System.Action vFunction)
    {
        yield return new WaitForSeconds(vDelayTime);
        vFunction();
    }

    private void ClearLinkSts()
    {
        for (int i = 0; i < Const_SanGo._MAX_LINE; i++)
            mLineSts[i] = 0;
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
            mLinkSts[i] = 0;
    }

    /// <summary>
    /// Counts the delay down by frame time. Once it drops below zero it resets to -1 and starts a
    /// spin. With KeepAutoStart set and the delay already at -1, the start happens on the next
    /// call.
    /// </summary>
    public override void DoAutoRun()
    {
        if (!CheckCanAutoRun())
            return;
        if (!KeepAutoStart)
            return;
        if (mAutoStartDelay >= 0)
        {
            mAutoStartDelay -= Time.deltaTime;
        }
        else
        {
            mAutoStartDelay = -1;
            DoStartup();
        }
    }

    /// <summary>
    /// Writes the symbol kind into mLinkSts for each matched cell and flags the line. Example:
    /// offset 4 with count 3 marks columns 4, 3 and 2 of that line.
    /// </summary>
    private void DoLink(int vLineNo, int vCount, int vKind, int vOffset)
    {
        for (int i = 0; i < vCount; i++)
        {
            int tmp = Mathf.Abs(vOffset - i);
            int tmp1 = Const_SanGo.SangoWheel[vLineNo, tmp];
            mLinkSts[tmp1] = (byte)vKind;
        }
        mLineSts[vLineNo] = 1;
    }

    /// <summary>
    /// Counts the win display down to zero over 1 s and the coin display to the server balance over
    /// 0.5 s, then syncs mNowHaveMoney. It waits 0.5 s only when something was animated.
    /// </summary>
    private IEnumerator DoEnd()
    {
        bool IsJump = false;
        int tmpGetMoney = UI.GetPoint.Value;
        if (tmpGetMoney != 0)
        {
            UI.GetPoint.NumJumper(tmpGetMoney, 0, 1f);
            IsJump = true;
        }
        tmpGetMoney = UI.Coin.Value;
        if (tmpGetMoney != this.mServerSendMoney)
        {
            UI.Coin.NumJumper(tmpGetMoney, this.mServerSendMoney, 0.5f);
            IsJump = true;
        }
        this.mNowHaveMoney = this.mServerSendMoney;
        if (IsJump == true)
        {
            yield return new WaitForSeconds(0.5f);
        }
        else
            yield break;
    }

    protected override bool GetIsBonus()
    {
        return false;
    }

    private TSanGoSlotAutoStop GetSlotAutoStop()
    {
        return (TSanGoSlotAutoStop)mSlotAutoStop;
    }

    /// <summary>
    /// Assigning a new auto-stop setting resets the bonus, cycle and coin counters and turns
    /// QuickStop into AutoStop.
    /// </summary>
    private void SetSlotAutoStop(TSanGoSlotAutoStop vSlotAutoStop)
    {
        mSlotAutoStop = vSlotAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;
        if (vSlotAutoStop.QuickStop)
        {
            AutoStop = true;
        }
        else
        {
            AutoStop = false;
        }

    }

    private void SetAutoStop(bool vBool)
    {
        mAutoStop = vBool;
        for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
            SanGoBar[i].ForceStop = vBool;
    }

    /// <summary>
    /// Switches the auto button's normal sprite, and when auto play turns on it arms the first
    /// automatic start.
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        if (vIsAuto)
        {
            mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_4").GetComponent<UIButton>().normalSprite = "button_05b";
            SetAutoDelayTime();
        }
        else
        {
            mUI.FindChild("Panel_SanGoSlot/Texture/BUTTON_4").GetComponent<UIButton>().normalSprite = "button_05a";
        }
    }

    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);

        // These setters keep base state and mirror it to the UI widget only when that widget
        // exists.
        if (UI.RegID != null)
        {
            UI.RegID.Value = vRegID;
        }
    }

    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);

        if (UI.TableID != null)
        {
            UI.TableID.Value = vTableID;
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
        if (UI.Coin != null)
        {
            UI.Coin.Value = vCoin;
        }
    }

    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if (UI.Cycle != null)
        {
            UI.Cycle.Value = vCycle;
        }
    }

    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if (UI.TotalCycle != null)
        {
            UI.TotalCycle.Value = vTotalCycle;
        }
    }

    protected override void SetBonusCount(int vBonusCount)
    {

    }

    protected override void SetBonusMoney(int vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);

    }

    /// <summary>
    /// 送 詢問出缺席
    /// </summary> 
    protected override void Send_Quit()
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // Sends an empty request under message group 28, and only while logged in, as do the other
        // senders below.
        GameInfo.NetMgr.SendMessage(28, 4, vMsg);
    }

    /// <summary>
    /// 送 通知被拔除
    /// </summary>
    protected override void Send_Keep()
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(28, 9, vMsg);
    }

    /// <summary>
    /// 開啟中獎資訊
    /// </summary> 
    protected override void Send_Info()
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        // Opens the local prize info dialog instead of sending a message.
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(119,new OnUIClickEvent(Button_SlotDataInfo_Close),string.Empty));
    }

    /// <summary>
    /// 送 變更積分
    /// </summary> 
    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // The only payload is the requested coin amount as an int.
        vMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(28, 7, vMsg);
    }

    /// <summary>
    /// 送 開啟
    /// </summary> 
    public void Send_Start()
    {
        this.Send_Startup();
    }

    /// <summary>
    /// 送 開啟
    /// </summary> 
    protected override void Send_Startup()
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // The payload is the bet multiple, so the server's stake follows mBetMultiple at the time
        // of sending.
        vMsg.WriteByte(mBetMultiple);
        GameInfo.NetMgr.SendMessage(28, 5, vMsg);

    }
    /// <summary>
    /// 送 停止
    /// </summary> 
    protected override void Send_Stopdown(object vValue = null)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.DebugMsg("Send 028 006 OK ");
        GameInfo.NetMgr.SendMessage(28, 6, vMsg);
    }

    public override void Send_SupplyStopdown()
    {
        // Shares Send_Stopdown's empty request.
        this.Send_Stopdown();
    }

    #endregion

    #region   接封包相關

    /// <summary>
    /// 收 開啟
    /// </summary>
    /// <param name="vMsg">從消息緩存池取出的Buffer</param>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        // Cycles count only outside bonus play, while total cycles always count. The stop request
        // goes out right away, so the result arrives while the reels are still spinning.
        if (!this.IsBonus)
        {
            Cycle++;
        }
        TotalCycle++;
        Send_Stopdown();
    }

    /// <summary>
    /// 收 停止
    /// </summary>
    /// <param name="vMsg">從消息緩存池取出的Buffer</param>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        // Field order is fixed: int balance, game kind byte, next-mode byte, the lottery object,
        // then a bonus-type byte. Rate is scaled by BetMoney[mBetMultiple] into a coin amount.
        mServerSendMoney = vMsg.ReadInt();
        byte tmp1 = vMsg.ReadByte();
        mSanGoGameKind = (eSanGoGameKind)tmp1;
        mNextMode = vMsg.ReadByte();

        mPrizeData = vMsg.ReadObject<rSanGoLottery>(mPrizeData);
        mPrizeData.Rate *= Const_SanGo.BetMoney[mBetMultiple];
        Debug.Log("Get " + mPrizeData.Rate);

        if (tmp1 == 0)
        {
            // In General mode the coin display shows the balance minus the win. Example: balance
            // 1500 and Rate 200 show 1300, and DoEnd later counts up to 1500.
            Coin = mServerSendMoney - mPrizeData.Rate;
        }

        string tmp2 = "Wheel  ";
        for (int i = 0; i < mPrizeData.Lottery.Length; i++)
            tmp2 += mPrizeData.Lottery[i] + ",";
        Debug.Log(tmp2);

        // Read before the switch so the buffer is consumed in order. Only Bonus1 uses it, as 5
        // minus this value arrows.
        byte tmpBusType = vMsg.ReadByte();
        switch (tmp1)
        {
        // General mode only allows quick stop here; each bonus kind hands its result to its bonus
        // component.
        case 0:
            mSendandRcv = 3;
            mAutoStopDelay = 0.5f;
            break;
        case 1:
            Bonus1.TotalArrow = (byte)(5 - tmpBusType);
            byte Mat_index = mPrizeData.Lottery[0];
            StartCoroutine(Bonus1.SetRolling(Mat_index, mPrizeData.Rate));
            break;
        case 2:
            // The Bonus2 prize is set only once per bonus, and later results leave it untouched.
            if (Bonus2.IsSetPrize == false)
            {
                Bonus2.SetBonus2Prize(mPrizeData.Lottery[0], mPrizeData.Rate);
            }
            break;
        case 3:
            Bonus3.TargetStage = 1;
            Bonus3.SetStopZone(mPrizeData.Lottery[0], mPrizeData.Lottery[1]);
            Bonus3.AtkStage = 2;
            Bonus3.AtkGetMoney = mPrizeData.Rate;
            break;
        }
        // Every result counts as one cycle toward the auto-stop limit.
        DoAutoStopInfo();
        if (this.IsPlayedGame == false)
        {
            IsPlayedGame = true;
        }
    }

    public void TestLottoty()
    {
        // Puts Bonus3 into the same state the kind-3 branch of Rcv_Stopdown creates, with fixed
        // zone values, zero money and StageOver cleared.
        Bonus3.TargetStage = 1;
        Bonus3.SetStopZone(5, 0);
        Bonus3.AtkStage = 2;
        Bonus3.StageOver = false;
        Bonus3.AtkGetMoney = 0;
    }

    /// <summary>
    /// 變更積分
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        int tmp = vMsg.ReadByte(); //0成功,1光碟數太少,2提點莊點數不足,3遊戲屬性變更為退幣類型,4單人房使用,5房間不存在,6桌子已關閉,7房間名額已滿,8有同ID同PW已在遊戲中
        int tmp1 = vMsg.ReadInt();

        // On success both the displayed coin and mNowHaveMoney take the new balance, auto play
        // becomes available, and auto play is turned back on if it was on beforehand.
        if (tmp == 0)
        {
            Coin = tmp1;
            mNowHaveMoney = tmp1;
            IsOpenAuto = true;
            if (IsPreAuto)
                IsAuto = true;
        }
        else
        {
            if (tmp == 1)
            {
                string tmpMsg = ShopIntroduction + Const_Common.GetDataString(60061);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, tmpMsg, Const_Common.GetDataString(65111), new OnUIClickEvent(this.Button_OpenShop), true, 0f, null));
            }
            else if (tmp == 99)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null));
            }
            else
            {
                //客戶端不需要知道失敗的原因，他只要知道有沒有成功。
                //若失敗。則提示客戶端，无法进行游戏 
                GameInfo.DebugMsg("Rcv_ChangeCoin " + tmp);
            }
        }
    }

    public override void Rcv_UseItem()
    {
    }

    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
        mLottoryKind = vMsg.ReadByte();
        // Kind 7 sets LottoryGet, which CheckStopAutoRun uses to end auto play at the next start.
        if (mLottoryKind == 7) //7公仔
        {
            mSlotAutoStop.LottoryGet = true;
        }
        mLottoryMoney = vMsg.ReadULong();
    }
    #endregion

    #endregion

    #region PrivateMethod
    /// <summary>
    /// 初始化機台
    /// </summary>
    private void InitMachine()
    {
        // Hides lines, highlights and effects. InitMachine2 below leaves the highlights on, which
        // Bonus2 respins rely on.
        for (int i = 0; i < mLine.Length; i++)
            mLine[i].SetActive(false);
        for (int i = 0; i < mLink.Length; i++)
            mLink[i].SetActive(false);
        for (int i = 0; i < mReplace.Length; i++)
            mReplace[i].SetActive(false);
    }

    private void InitMachine2()
    {
        for (int i = 0; i < mLine.Length; i++)
            mLine[i].SetActive(false);
        for (int i = 0; i < mReplace.Length; i++)
            mReplace[i].SetActive(false);
    }
    /// <summary>
    /// 按鈕們
    /// </summary>
    /// <param name="iObject">物件參數</param>
    public void Button_Click(object iObject)
    {
        // The click argument is a boxed byte. Index 0 quits if the UI allows it, 1 toggles the bet
        // (1 becomes 2, any other value becomes 1), 2 forces a quick stop, and 3 starts a spin.
        switch ((byte)iObject)
        {
        case 0: //離開
            if ((mUI as TUI_SanGoSlot).CheckCanQuit())
                this.DoQuit();
            break;
        case 1: //下注
            #region 下注1or2
            if (mBetMultiple == 1)
            {
                this.DoBet((byte)2); //改成二倍
            }
            else
            {
                this.DoBet((byte)1); //改成一倍
            }
            #endregion
            break;
        case 2: //強制停止
            this.SetForceStop();
            break;
        case 3: //開始
            this.DoStartup();
            break;
        }
    }
    /// <summary>
    /// 設定按鈕
    /// </summary>
    private void SetButton()
    {
        // Binds BUTTON_0 to BUTTON_3 to Button_Click, each with its own index as the argument.
        for (int i = 0; i < 4; i++)
            mUI.OnUIClick("Panel_SanGoSlot/Texture/BUTTON_" + i, Button_Click, (byte)i);
    }

    private void SetMaterForEditor()
    {
    }

    /// <summary>
    /// Only prize kind 7 is shown, and nothing is shown when RegID is 1. The value is cast to int
    /// and counted from the current display over 1 s.
    /// </summary>
    public void SetPrize(byte iKind, ulong iValue)
    {
        if (iKind != 7)
        {
            return;
        }
        if (RegID == 1)
        {
            return;
        }

        UI.SanGoJp.NumJumper(UI.SanGoJp.Value, (int)iValue, 1f);
    }
    /// <summary>
    /// 強制停止
    /// </summary>
    public void SetForceStop()
    {
        // General and Bonus2 behave the same: it acts once per spin while mSendandRcv is 3, sends
        // every reel in stages 1–5 to stage 4, sets 4 to block repeats, and plays sound 22.
        if (mSanGoGameKind == eSanGoGameKind.FGMKind_General)
        {
            if (!mWheelForcedStop && mSendandRcv == 3)
            {
                mWheelForcedStop = true;
                for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
                {
                    if (SanGoBar[i].WheelStage > 0 && SanGoBar[i].WheelStage < 6)
                    {
                        SanGoBar[i].WheelStage = 4;
                    }
                }
                mSendandRcv = 4;
                DoPlaySound(22);
            }
        }
        else if (mSanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode)
        {
            if (!mWheelForcedStop && mSendandRcv == 3)
            {
                mWheelForcedStop = true;
                for (int i = 0; i < Const_SanGo._MAX_WHEEL; i++)
                {
                    if (SanGoBar[i].WheelStage > 0 && SanGoBar[i].WheelStage < 6)
                    {
                        SanGoBar[i].WheelStage = 4;
                    }
                }
                mSendandRcv = 4;
                DoPlaySound(22);
            }
        }
    }

    private void LoadPrizeRecord()
    {
    }

    private void SavePrizeRecord()
    {
    }
    #endregion

    #region Fake
    public void FakerStart()
    {
    }

    public void FakerGetData()
    {
    }
    #endregion
}
#endregion
