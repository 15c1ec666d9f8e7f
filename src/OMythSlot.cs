/*
 * Runs one seat of a six-seat slot table. Each spin's result is received over the network, shown
 * on nine wheels, and turned into hits on a shared boss, with a ranking screen after each boss
 * falls. Awake finds the UI and creates the audio players, then the InitSlot coroutine loads
 * materials, wheels and clips and sets mIsInitFinish; until then Update does nothing. Each frame
 * Update calls DoStartRun, DoRunning, DoShow, DoRank and DoEnd, and each acts only for its own
 * mStage or mRcvBossDie value, so a round moves IDLE, START, RUNNING, GOAL, TOTAL, END, then back
 * to IDLE. The Send_ and Rcv_ methods and the boss message handlers read and write buffers in a
 * fixed field order and update the shared mPrizeResult, mPlayerHaveChip, mBossInfo, mSendandRcv
 * and ranking arrays.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class OMythSlot : OBaseSlot
{
	// 檔案參數
	private const int PRE_Game = 0;    // 前局
	private const int NOW_Game = 1;    // 本局
	private const int NEXT_Game = 2;    // 次局

	// 局玩參數
	bool mIsInitFinish = false;            // 是否結束初始化
	/// <summary>
	/// Gates DoEnd and Send_Startup, so no round can finish or start while it is false; CallNowBoss
	/// sets it when a boss is forced in after the ranking timeout.
	/// </summary>
	bool mbIsCanATK = false;               // 是否進入可以攻擊
	/// <summary>
	/// Set by NewGameStart and cleared by EndGameSet; DoRank only calls the next boss while it is
	/// true.
	/// </summary>
	bool mbIsGetNewBoss = false;           // 是否拿到BOSS檔案
	/// <summary>
	/// Round stage; DoStartRun, DoRunning, DoShow and DoEnd each act on exactly one value of it.
	/// </summary>
	Const_Myth.SlotStage mStage;           // 局行行程參數
	Const_Myth.SlotMode mPreGameKind;      // 前局遊戲類型
	Const_Myth.SlotMode mNowGameKind;      // 這局遊戲類型
	Const_Myth.SlotMode mNexGameKind;      // 次局遊戲類型
	/// <summary>
	/// Request handshake: None, then StartSend from Send_Startup, StartRecv from Rcv_Startup,
	/// StopSend from Send_Stopdown, and StopRecv from Rcv_Stopdown. DoReset or an error reply
	/// returns it to None, and a new start is only sent from None.
	/// </summary>
	Const_Myth.SectionState mSendandRcv;   // 局請求過程狀態
	/// <summary>
	/// Maps seat number minus one (seats 1 to 6) to a slot in mPlayerInfo; the local player's seat
	/// always maps to slot 0.
	/// </summary>
	byte[] mSeatIdx;                       // 位置index
	/// <summary>
	/// mRankIndex lists player slots from best to worst, and mRankValue holds their scores in the
	/// same order; SortRanking keeps both arrays aligned.
	/// </summary>
	int[] mRankIndex;                      // 排名index
	int[] mRankValue;                      // 排名數值
	OMythPlayer[] mPlayerInfo;             // 排名資料
	GameObject mWheelBase;                 // 轉輪遊戲機
	OMythWheel[] mSlotWheel;               // 轉輪實例
	Material[] mBaseMat_O;                 // 轉輪背景
	OMythBoss mBossActor;                  // Boss角色
	rMythBoss mBossInfo;                   // Boss資料
	UISlider mBossHPSlider;                // 霸王血量
	OUINum2 mBossHPTotal;                  // 霸王血量總血量
	UISprite mNumLine;                     // 中間斜線
	OUINum mBossHPNow;                     // 抓王血量當前血量
	OMythRank mRankInfo;                   // 排名資料
	UISprite mFreeGameWord;                // 特別轉輪字樣
	UILabel mFreeGameTimes;                // 特別轉輪次數
	GameObject mJumpNum;                   // 傷害跳出視窗
	rMythLottery mPrizeResult;             // 開獎結果
	int mPlayerHaveChip;                   // 身上籌碼
	int mTempGoalMoney;                    // 目標得分
	/// <summary>
	/// Set to 1 by DoStartRun when quick stop is on, and raised to 2 by SetForcedStop so the forced
	/// stop is applied only once per spin.
	/// </summary>
	byte mbForcedStop;                     // 強制停止進行中，0:沒有或者一般狀態 1:正常停止鍵 2:強制停止鍵
	bool mAutoStop;                        // 快速啟動
	int mSingleMoney;                      // 單注價格
	byte mShowStep;                        // 過場動畫步驟
	/// <summary>
	/// Counted down by DoAutoRun while idle; SetIsAuto(true) and DoEnd reset it to 1 so an auto
	/// spin starts about one second after the previous round ends.
	/// </summary>
	float mAutoStartDelay = -1f;           // 延遲一般啟動，本地處理方式
	/// <summary>
	/// Per-step countdown for DoShow, in seconds.
	/// </summary>
	float mEndCount = -1f;                 // 停止後，延伸遊戲結束時間
	/// <summary>
	/// Countdown between the boss death animation steps in DoRank.
	/// </summary>
	float mDieTimeCount = 0f;              // 抓王後時間計算
	/// <summary>
	/// Decreases every frame while mRcvBossDie is nonzero and is restored to 30 by DoReset; at zero
	/// or below DoRank forces the next boss in.
	/// </summary>
	float mRankCount = 30f;                // 抓王排名計時器30秒後強制關閉排名視窗
	/// <summary>
	/// 0 means no boss-death sequence; EndGameSet sets 1 and DoRank advances it through 2 to 5.
	/// </summary>
	byte mRcvBossDie = 0;                  // 抓王完成狀態
	/// <summary>
	/// SetGoalPrize clears it before the wheels show their prize.
	/// </summary>
	public byte mSetTemple = 0;			   // 設定轉輪圖示聲音

	// Local
	public TAudio mAud_FreeGameMusic;      // 特別轉輪背景

	// UI
	public TAudio mAud_Button_Stop;        // 按鈕_停
	public TAudio mAud_Button_Bet;         // 按鈕_押注
	public TAudio mAud_Button_Start;       // 按鈕_啟動
	public TAudio mAud_WheelStop;          // 轉輪停止
	public TAudio mAud_PrizeSmall;         // 小獎
	public TAudio mAud_PrizeBig;           // 大獎
	public TAudio mAud_PrizeToFree;        // 特別轉輪
	public TAudio mAud_GetMoney;           // 積分
	public TAudio mAud_NormalATK;          // 一般攻擊
	public TAudio mAud_SpecialATK;         // 特別攻擊
	public TAudio mAud_ShowRank;           // 獲勝分數
	public TAudio mAud_BossIsLive;         // 抓王結束

	// Boss
	public TAudio[] mAud_BossDebut;        // 出場
	public TAudio[] mAud_BossHit;          // 攻擊
	public TAudio[] mAud_BossDie;          // 死亡

	// Const
	public string InfoContainerString = string.Empty;
	public string RankString = string.Empty;

	// Get/Set
	public TUI_MythSlot BaseUI
	{
		// Cast of the base UI; valid because Awake takes mUI from eUI.MythSlot.
		get { return (TUI_MythSlot)mUI; }
	}
	public bool IsInitFinish
	{
		get { return mIsInitFinish; }
	}
	public bool bIsCanATK
	{
		get { return mbIsCanATK; }
		set { mbIsCanATK = value; }
	}
	public TMythSlotInfo[] SlotInfo
	{
		get { return (TMythSlotInfo[])mSlotInfo; }
		set { mSlotInfo = value; }
	}
	public int SingleMoney
	{
		get { return mSingleMoney; }
		set { mSingleMoney = value; }
	}
	public rMythLottery PrizeResult
	{
		get { return mPrizeResult; }
	}
	public int PrizeRate
	{
		// Filled by Rcv_Stopdown from the stop reply.
		get { return mPrizeResult.Rate; }
	}
	public TMythSlotAutoStop SlotAutoStopInfo
	{
		get { return (TMythSlotAutoStop)mSlotAutoStop; }
		// Assigning goes through SetSlotAutoStop, which also zeroes the cycle and coin counters.
		set { SetSlotAutoStop(value);}
	}
	public Const_Myth.SectionState SendandRcv
	{
		get { return mSendandRcv; }
		set { mSendandRcv = value; }
	}
	public bool AutoStop
	{
		get { return mAutoStop; }
		set { mAutoStop = value; }
	}
	public Material[] BaseMat_O
	{
		get { return mBaseMat_O; }
	}
	public OMythBoss BossActor
	{
		get { return mBossActor; }
	}
	public rMythBoss BossInfo
	{
		get { return mBossInfo; }
	}
	public OMythRank RankInfo
	{
		get { return mRankInfo; }
	}
	public int PlayerHaveChip
	{
		get { return mPlayerHaveChip; }
	}
	public byte RcvBossDie
	{
		get { return mRcvBossDie; }
		set { mRcvBossDie = value; }
	}
	public Const_Myth.SlotStage GameStage
	{
		get { return mStage; }
	}
	public Const_Myth.SlotMode PreGameKind
	{
		get { return mPreGameKind; }
	}
	public Const_Myth.SlotMode NowGameKind
	{
		get { return mNowGameKind; }
	}
	public Const_Myth.SlotMode NexGameKind
	{
		get { return mNexGameKind; }
	}
	//******************一般動作******************
	// 甦醒檔案
	protected override void Awake()
	{

		// 說明:這一個時間僅此一次於腳本 初始化
		base.Awake();

		// 設定物件參數
		InfoContainerString = "Panel_MythSlot/InfoContainer" + GameInfo.RoleMgr.LanguageString + "/";
		// The rank panel is looked up under this path in InitPlayerInfo.
		RankString = "Panel_MythSlot/UI/Rank" + GameInfo.RoleMgr.LanguageString + "/";

		// Places the machine at its parent's origin with no rotation and unit scale.
		mIsCanKeep = false;
		transform.localPosition = new Vector3(0, 0, 0);
		transform.localEulerAngles = new Vector3(0, 0, 0);
		transform.localScale = new Vector3(1, 1, 1);
		// mUI must be set here, because every audio lookup below searches its children.
		mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);
		mUI.FindChild(InfoContainerString).transform.localScale = Vector3.one;

		// Local Audio
		mAud_FreeGameMusic = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Music"), eAudio.Music); 

		// UI Audio
		mAud_Button_Stop = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Button_Stop"), eAudio.Sound);  // 按鈕_停
		mAud_Button_Bet = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Button_Bet"), eAudio.Sound);  // 按鈕_押注
		mAud_Button_Start = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_Button_Start"), eAudio.Sound);  // 按鈕_啟動
		mAud_WheelStop = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_WheelStop"), eAudio.Sound);  // 轉輪停止
		mAud_PrizeSmall = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_PrizeSmall"), eAudio.Sound);  // 小獎
		mAud_PrizeBig = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_PrizeBig"), eAudio.Sound);  // 大獎
		mAud_PrizeToFree = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_PrizeToFree"), eAudio.Sound);  // 轉輪過場動畫
		mAud_GetMoney = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_GetMoney"), eAudio.Sound);  // 獲取積分

		// Boss 
		mAud_NormalATK = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_NormalATK"), eAudio.Sound);  // 一般攻擊
		mAud_SpecialATK = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_SpecialATK"), eAudio.Sound);  // 特別攻擊
		mAud_ShowRank = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_ShowRank"), eAudio.Sound);  // 獲勝分數
		mAud_BossIsLive = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossIsLive"), eAudio.Sound);  // 抓王結束

		// Seven players per boss event, filled from children suffixed 1 to 7; LoadAllAudio later
		// assigns their clips by index 0 to 6.
		mAud_BossDebut = new TAudio[7];		// 出場
		mAud_BossHit = new TAudio[7];		// 攻擊
		mAud_BossDie = new TAudio[7];		// 死亡
		for (int i = 0; i < 7; i++) {
			mAud_BossDebut[i] = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossDebut" + (i + 1).ToString()), eAudio.Sound);  // 出場
			mAud_BossHit[i] = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossHit" + (i + 1).ToString()), eAudio.Sound);  // 攻擊
			mAud_BossDie[i] = GameInfo.AudioMgr.Add(mUI.FindChild(InfoContainerString + "Audios/Aud_BossDie" + (i + 1).ToString()), eAudio.Sound);  // 死亡
		}

		// The rest of setup runs as a coroutine across frames; Update stays idle until it sets
		// mIsInitFinish.
		StartCoroutine(InitSlot());
	}

	// 開始檔案
	protected override void Start()
	{
	}

	// 更新
	protected override void Update()
	{

		// 說明:最重要呈現繪圖資料檔案

		// 確認畫布檔案&機器檔案
		if (mUI == null)
			return;
		// Skips all per-frame work until InitSlot has finished.
		if (!mIsInitFinish)
			return;

		// 呈現繪圖流程
		base.Update();              // 基底更新
		DoStartRun();               // 開始移轉流程
		DoRunning();                // 執行移轉流程
		DoShow();                   // BOSS Show
		DoRank();                   // 處理排行
		DoEnd();                    // 結束
	}

	private void OnClick()
	{
	}

	/// <summary>
	/// Releases the button, prize and boss audio players and the three seven-entry boss arrays
	/// created in Awake.
	/// </summary>
	private void OnDestroy()
	{

		// 說明:毀滅檔案
		mAud_Button_Stop.Free();
		mAud_Button_Bet.Free();
		mAud_Button_Start.Free();
		mAud_WheelStop.Free();
		mAud_PrizeSmall.Free();         
		mAud_PrizeBig.Free();           
		mAud_PrizeToFree.Free();        
		mAud_GetMoney.Free();
		mAud_NormalATK.Free();         
		mAud_SpecialATK.Free();        
		mAud_ShowRank.Free();
		mAud_BossIsLive.Free();
		for (int i = 0; i < 7; i++) {
			mAud_BossDebut[i].Free();	// 出場
			mAud_BossHit[i].Free();		// 攻擊
			mAud_BossDie[i].Free();		// 死亡
		}
	}

	// 初始化
	protected override void Init()
	{
	}

	/// <summary>
	/// 初始化(抓王)
	/// </summary>
	IEnumerator InitSlot()
	{
		// 說明:初始化檔案
		mPrizeResult = new rMythLottery(true);
		// Buttons 1 to 3 pass their own number as a byte; Button_Click maps 1 to a normal bet
		// step, 2 to maximum bet and 3 to start.
		for (int j = 1; j <= 3; j++)
			mUI.OnUIClick(InfoContainerString + "BUTTON_" + j.ToString(),new OnUIClickEvent(this.Button_Click), (object)(byte)j);

		// 初始化檔案 玩家資料
		InitPlayerInfo();

		// 初始化檔案 旋轉木馬
		yield return StartCoroutine(LoadMatWheel());
		InitWheel();

		// 初始化檔案 自動啟動
		SlotAutoStopInfo = new TMythSlotAutoStop();

		// 初始化檔案 設定特效金幣
		SetGoldJumpData();

		// 載入聲音
		yield return StartCoroutine(LoadAudio("Aud_Background", "BG_F_01"));
		yield return StartCoroutine(LoadAllAudio("Aud_Button"));
		yield return StartCoroutine(LoadAllAudio("Aud_Prize"));
		yield return StartCoroutine(LoadAllAudio("Aud_Boss"));

		// 遊戲狀態改變
		mIsInitFinish = true;
		yield break;
	}

	// 玩家資訊初始化
	private void InitPlayerInfo()
	{
		// 傷害Jump數字
		string vJumpNumPath = "Item_MythSlot/Item_NPC/SubBossHP";
		mJumpNum = mUI.FindChild(vJumpNumPath);
		// The label is cleared because SetBossHP clones this object for each damage number.
		mJumpNum.transform.FindChild("JumpNum").GetComponent<UILabel>().text = string.Empty;

		// BOSS
		string vBossPath = "Item_MythSlot/Item_NPC";
		mBossActor = mUI.FindChild(vBossPath).gameObject.AddComponent<OMythBoss>();
		mBossInfo = new rMythBoss(0);

		// BossHP
		mBossHPSlider = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp").GetComponent<UISlider>();
		mBossHPTotal = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp/Hp_N1/Total").AddComponent<OUINum2>();
		mNumLine = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp/Hp_N1/line").GetComponent<UISprite>();
		mBossHPNow = mUI.FindChild("Panel_MythSlot/UI/Plear/Hp/Hp_N1/Num").AddComponent<OUINum>();
		// Both HP numbers start hidden at zero until boss data arrives in DoInto or NewGameStart.
		mBossHPTotal.Init("N2_", eNumKind.HIDE, 0, 0, eNumAligh.Right);
		mBossHPNow.Init("N2_", eNumKind.HIDE, 0, 0);

		// Rank畫面
		GameObject vRankPanel = mUI.FindChild(RankString).gameObject;
		vRankPanel.transform.localScale = Vector3.one;
		// The rank panel starts inactive; DoRank shows it after a boss dies.
		mRankInfo = vRankPanel.AddComponent<OMythRank>();
		mRankInfo.gameObject.SetActive(false);
		mRankInfo.InitSet();

		// 玩家人數 6位
		mPlayerInfo = new OMythPlayer[6];
		mSeatIdx = new byte[6];
		mRankIndex = new int[6];
		mRankValue = new int[6];

		// 玩家本人
		GameObject vPlayer = mUI.FindChild("Panel_MythSlot/UI/Plear/Player").gameObject;
		mPlayerInfo[0] = vPlayer.AddComponent<OMythPlayer>();
		mPlayerInfo[0].InitSet(BaseUI.SelfSeat, true, GameInfo.RoleMgr.Base.PlayerID);
		// The local seat maps to slot 0.
		mSeatIdx[BaseUI.SelfSeat - 1] = 0;

		// 調整玩家顯示 (將玩家座位忽略不計順序排序)
		byte vSeatIndex = 0;
		for (int i = 1; i < 6; i++)
		{
			// UI node names run "02" to "06" for slots 1 to 5.
			string vPath = "Panel_MythSlot/UI/NPlayer/" + (i + 1).ToString("00");
			vPlayer = mUI.FindChild(vPath).gameObject;
			mPlayerInfo[i] = vPlayer.AddComponent<OMythPlayer>();

			vSeatIndex++;
			if (vSeatIndex == BaseUI.SelfSeat)
				vSeatIndex++;
			mPlayerInfo[i].InitSet(vSeatIndex, false, i + 1);

			mSeatIdx[vSeatIndex - 1] = (byte)i;
			// The initial rank order is the slot order; mRankIndex[0] keeps its default 0.
			mRankIndex[i] = i;
		}

	}

	// 載入桃太郎背景
	IEnumerator LoadMatWheel()
	{
		// Eleven wheel materials, matched by asset name against Const_Myth.WheelMatName; a name
		// with no loaded asset leaves that entry null.
		mBaseMat_O = new Material[11];
		TResObject vObject = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MythSlot/Mats/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllMat(vPath, "Mat_Wheel", vObject));
		for (int i = 0; i < vObject.Objs.Length; i++) 
		{
			for (int j = 0; j < 11; j++)
			{
				if (vObject.Objs[i].name == Const_Myth.WheelMatName[j]) 
				{
					mBaseMat_O[j] = vObject.Objs[i] as Material;
				}
			}
		}
		// The loader object is released once the materials have been copied out.
		vObject.Dispose(); vObject = null;
	}

	// 初始化遊戲盤面
	private void InitWheel()
	{
		mFreeGameWord = mUI.FindChild("Panel_MythSlot/UI/FreeGame/Title").GetComponent<UISprite>();
		mFreeGameTimes = mUI.FindChild("Panel_MythSlot/UI/FreeGame/Num").GetComponent<UILabel>();
		mFreeGameWord.enabled = false;
		mFreeGameTimes.text = string.Empty;

		// 先設定無虛寶
		byte[] vLot = new byte[25];
		GetAnyNone(ref vLot);
		for (int i = 0; i < 9; i++) 
			PrizeResult.Lottery[i] = vLot[i];

		// 轉輪陣列
		mWheelBase = mUI.FindChild("Item_MythSlot/Wheel");
		// Nine wheels, created from children "01" to "09" and each given its index.
		mSlotWheel = new OMythWheel[9];
		for (int i = 0; i < 9; i++) 
		{
			string vPath = "Item_MythSlot/Wheel/" + (i + 1).ToString("00");
			mSlotWheel[i] = mUI.FindChild(vPath).gameObject.AddComponent<OMythWheel>();
			mSlotWheel[i].InitSet(i);
		}
	}

	/// <summary>
	/// 取得類別UI
	/// </summary>
	private TUI_MythSlot GetUI()
	{
		return (TUI_MythSlot)mUI;
	}

	/// <summary>
	/// 載入聲音(Audio)
	/// </summary>
	IEnumerator LoadAudio(string vName, string vAudioName)
	{
		TResObject vObject = new TResObject();
		// The audio bundle path is derived from the UI's game type.
		string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
		yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
		// Only the background name is handled here; if loading failed, the music clip is set to
		// null.
		if (vName == "Aud_Background") {
			if (vObject.Obj != null) {
				mAud_FreeGameMusic.clip = vObject.Obj as AudioClip;
				mAud_FreeGameMusic.playOnAwake = false;
				mAud_FreeGameMusic.loop = true;
			}
			else {
				mAud_FreeGameMusic.clip = null;
			}
		}
		vObject.Dispose(); vObject = null;
	}
	IEnumerator LoadAllAudio(string vName)
	{
		TResObject vObject = new TResObject();
		string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));
		// UI
		if (vName == "Aud_Button" && vObject.Objs != null) {
			for (int j = 0; j < vObject.Objs.Length; j++) {
				if (vObject.Objs[j].name == "BTN_002") {
					mAud_Button_Bet.clip = vObject.Objs[j] as AudioClip;
					mAud_Button_Bet.playOnAwake = false;
					mAud_Button_Bet.loop = false;
				}
				if (vObject.Objs[j].name == "BTN_004") {
					mAud_Button_Stop.clip = vObject.Objs[j] as AudioClip;
					mAud_Button_Stop.playOnAwake = false;
					mAud_Button_Stop.loop = false;
				}
				if (vObject.Objs[j].name == "BTN_005") {
					mAud_Button_Start.clip = vObject.Objs[j] as AudioClip;
					mAud_Button_Start.playOnAwake = false;
					mAud_Button_Start.loop = false;
				}
			}
		}
		if (vName == "Aud_Prize" && vObject.Objs != null) {
			for (int j = 0; j < vObject.Objs.Length; j++) {
				if (vObject.Objs[j].name == "PZ_027") {
					mAud_GetMoney.clip = vObject.Objs[j] as AudioClip;
					mAud_GetMoney.playOnAwake = false;
					mAud_GetMoney.loop = false;
				}
				if (vObject.Objs[j].name == "PZ_011") {
					mAud_PrizeSmall.clip = vObject.Objs[j] as AudioClip;
					mAud_PrizeSmall.playOnAwake = false;
					mAud_PrizeSmall.loop = false;
				}
				if (vObject.Objs[j].name == "PZ_022") {
					mAud_PrizeBig.clip = vObject.Objs[j] as AudioClip;
					mAud_PrizeBig.playOnAwake = false;
					mAud_PrizeBig.loop = false;
				}
				if (vObject.Objs[j].name == "PZ_035") {
					mAud_PrizeToFree.clip = vObject.Objs[j] as AudioClip;
					mAud_PrizeToFree.playOnAwake = false;
					mAud_PrizeToFree.loop = false;
				}
				if (vObject.Objs[j].name == "PZ_013") {
					mAud_WheelStop.clip = vObject.Objs[j] as AudioClip;
					mAud_WheelStop.playOnAwake = false;
					mAud_WheelStop.loop = false;
				}
			}
		}
		// Boss
		if (vName == "Aud_Boss" && vObject.Objs != null) {
			for (int j = 0; j < vObject.Objs.Length; j++) {
				if (vObject.Objs[j].name == "Att_N") {
					mAud_NormalATK.clip = vObject.Objs[j] as AudioClip;
					mAud_NormalATK.playOnAwake = false;
					mAud_NormalATK.loop = false;
				}
				if (vObject.Objs[j].name == "Att_S") {
					mAud_SpecialATK.clip = vObject.Objs[j] as AudioClip;
					mAud_SpecialATK.playOnAwake = false;
					mAud_SpecialATK.loop = false;
				}
				if (vObject.Objs[j].name == "Ranking") {
					mAud_ShowRank.clip = vObject.Objs[j] as AudioClip;
					mAud_ShowRank.playOnAwake = false;
					mAud_ShowRank.loop = false;
				}
				if (vObject.Objs[j].name == "Boss_disspear") {
					mAud_BossIsLive.clip = vObject.Objs[j] as AudioClip;
					mAud_BossIsLive.playOnAwake = false;
					mAud_BossIsLive.loop = false;
				}
				// 狼
				if (vObject.Objs[j].name == "Boss_Wcome") {
					mAud_BossDebut[1].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDebut[1].playOnAwake = false;
					mAud_BossDebut[1].loop = false;
					// 財神·裝
					mAud_BossDebut[5].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDebut[5].playOnAwake = false;
					mAud_BossDebut[5].loop = false;
				}
				if (vObject.Objs[j].name == "Boss_Whit") {
					mAud_BossHit[1].clip = vObject.Objs[j] as AudioClip;
					mAud_BossHit[1].playOnAwake = false;
					mAud_BossHit[1].loop = false;
					// 財神·裝
					mAud_BossHit[5].clip = vObject.Objs[j] as AudioClip;
					mAud_BossHit[5].playOnAwake = false;
					mAud_BossHit[5].loop = false;
				}
				if (vObject.Objs[j].name == "Boss_Wdie") {
					mAud_BossDie[1].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDie[1].playOnAwake = false;
					mAud_BossDie[1].loop = false;
					// 財神·裝
					mAud_BossDie[5].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDie[5].playOnAwake = false;
					mAud_BossDie[5].loop = false;
				}
				// 妖精
				if (vObject.Objs[j].name == "Boss_Mcome") {
					mAud_BossDebut[0].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDebut[0].playOnAwake = false;
					mAud_BossDebut[0].loop = false;
					// 大王
					mAud_BossDebut[2].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDebut[2].playOnAwake = false;
					mAud_BossDebut[2].loop = false;
					// 大王·裝
					mAud_BossDebut[6].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDebut[6].playOnAwake = false;
					mAud_BossDebut[6].loop = false;
				}
				if (vObject.Objs[j].name == "Boss_Mhit") {
					mAud_BossHit[0].clip = vObject.Objs[j] as AudioClip;
					mAud_BossHit[0].playOnAwake = false;
					mAud_BossHit[0].loop = false;
					// 大王
					mAud_BossHit[2].clip = vObject.Objs[j] as AudioClip;
					mAud_BossHit[2].playOnAwake = false;
					mAud_BossHit[2].loop = false;
					// 大王·裝
					mAud_BossHit[6].clip = vObject.Objs[j] as AudioClip;
					mAud_BossHit[6].playOnAwake = false;
					mAud_BossHit[6].loop = false;
				}
				if (vObject.Objs[j].name == "Boss_Mdie") {
					mAud_BossDie[0].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDie[0].playOnAwake = false;
					mAud_BossDie[0].loop = false;
					// 大王
					mAud_BossDie[2].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDie[2].playOnAwake = false;
					mAud_BossDie[2].loop = false;
					// 大王·裝
					mAud_BossDie[6].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDie[6].playOnAwake = false;
					mAud_BossDie[6].loop = false;
				}
				// 詛咒
				if (vObject.Objs[j].name == "Boss_MONcome") {
					mAud_BossDebut[3].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDebut[3].playOnAwake = false;
					mAud_BossDebut[3].loop = false;
					// 小王
					mAud_BossDebut[4].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDebut[4].playOnAwake = false;
					mAud_BossDebut[4].loop = false;
				}
				if (vObject.Objs[j].name == "Boss_MONhit") {
					mAud_BossHit[3].clip = vObject.Objs[j] as AudioClip;
					mAud_BossHit[3].playOnAwake = false;
					mAud_BossHit[3].loop = false;
					// 小王
					mAud_BossHit[4].clip = vObject.Objs[j] as AudioClip;
					mAud_BossHit[4].playOnAwake = false;
					mAud_BossHit[4].loop = false;
				}
				if (vObject.Objs[j].name == "Boss_MONdie") {
					mAud_BossDie[3].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDie[3].playOnAwake = false;
					mAud_BossDie[3].loop = false;
					// 小王
					mAud_BossDie[4].clip = vObject.Objs[j] as AudioClip;
					mAud_BossDie[4].playOnAwake = false;
					mAud_BossDie[4].loop = false;
				}
			}
		}
		vObject.Dispose(); vObject = null;
	}

	// 載入特別效果
	IEnumerator Load_Effect(string vName, float vTime)
	{
		// Loads an effect bundle, attaches it under the UI shell, and destroys it after vTime
		// seconds.
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MythSlot/UIs/Effects/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
		GameObject vObject = vObj.Obj as GameObject;
		if (vObject != null)  {
			// Setting parent keeps world placement by default, so the prefab's local values are
			// saved first and restored afterwards.
			Vector3 vPos = vObject.transform.localPosition;
			Vector3 vAngles = vObject.transform.localEulerAngles;
			Vector3 vScale = vObject.transform.localScale;
			vObject.transform.parent = mUI.Shell.Transform;
			vObject.transform.localPosition = vPos;
			vObject.transform.localEulerAngles = vAngles;
			vObject.transform.localScale = vScale;
			// Sorting order 1 draws the effect above renderers on order 0.
			vObject.GetComponent<Renderer>().sortingOrder = 1;
			Destroy(vObject, vTime);
		}
		vObj.Dispose(); vObj = null;
	}

	/// <summary>
	/// 判斷是否可以啟動相對的動作
	/// </summary>
	public override bool CheckCanAutoRun()
	{
		// Auto play needs network status 1, auto mode on and no pending quit.
		if (GameInfo.NetMgr.Status != 1)
			return false;
		if (!IsAuto)
			return false;
		if (IsReadyQuit)
			return false;
		return true;
	}

	/// <summary>
	/// 判斷下注是否可以啟動相對的動作
	/// </summary>
	public override bool CheckCanBet()
	{
		// Betting is refused in auto mode, outside IDLE, and during free rounds.
		if (IsAuto)
			return false;
		if (mStage != Const_Myth.SlotStage.ESLOT_IDLE)
			return false;
		if (CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NOW_Game))
			return true;
		return false;
	}

	/// <summary>
	/// 判斷啟動是否可以啟動相對的動作
	/// </summary>
	public override bool CheckCanStartup()
	{
		if (mStage != Const_Myth.SlotStage.ESLOT_IDLE)
			return false;
		if (IsReadyQuit)
			return false;
		return true;
	}

	/// <summary>
	/// 判斷停止是否可以啟動相對的動作
	/// </summary>
	public override bool CheckCanStopdown()
	{
		return true;
	}

	/// <summary>
	/// 判斷結分是否可以啟動相對的動作
	/// </summary>
	public override bool CheckCanBalance()
	{
		// Balance is only valid once DoRunning has seen every wheel stop.
		if (mStage != Const_Myth.SlotStage.ESLOT_GOAL)
			return false;
		return true;
	}

	/// <summary>
	/// 判斷調整幣值是否可以啟動相對的動作
	/// </summary>
	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	/// <summary>
	/// 判斷是否為Bonus
	/// </summary>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		// Both arguments are required: vValue1 must be a SlotMode and vValue2 an int; any selector
		// other than 0, 1 or 2 returns false.
		Const_Myth.SlotMode vMode = (Const_Myth.SlotMode)vValue1;
		int vKind = (int)vValue2;
		if (vKind == PRE_Game) {        // 前局
			if (mPreGameKind == vMode)
				return true;
		}
		else if (vKind == NOW_Game) {   // 本局
			if (mNowGameKind == vMode)
				return true;
		}
		else if (vKind == NEXT_Game) {  // 下局
			if (mNexGameKind == vMode)
				return true;
		}
		return false;
	}

	/// <summary>
	/// 判斷Bonus是否結束
	/// </summary>
	public override bool CheckIsBonusOver(object vValue = null)
	{
		// True on the last free round, when the current round is free and the next is normal.
		if (CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NOW_Game)
			&& CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NEXT_Game))
			return true;
		return false;
	}

	/// <summary>
	/// 判斷第一次免費局,紅龍字體顯示
	/// </summary>
	public bool FirstInBouns()
	{
		// True on the round that enters free play, when the current round is normal and the next
		// is free.
		if (CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NOW_Game)
			&& CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NEXT_Game))
			return true;
		return false;
	}

	/// <summary>
	/// 停止自動祈禱技能
	/// </summary>
	public bool CheckStopAutoRun()
	{
		if (!IsAuto)
			return false;
		if (mSlotAutoStop == null)
			return false;
		if (CheckIsBonus(Const_Myth.SlotMode.Kind_Normal, NOW_Game))
		{
			// Limits are only checked in normal rounds. CycleTime is counted by DoAutoStopInfo,
			// and the coin limit trips once chips reach or exceed CoinTime.
			if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
				return true;
			if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime <= PlayerHaveChip)
				return true;
		}
		return false;
	}

	/// <summary>
	/// 抓取是否有分數要累積到水池
	/// </summary>
	protected override bool GetIsBonus()
	{
		return true;
	}

	/// <summary>
	/// 設定當前遊玩局號
	/// </summary>
	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
		// The UI number fields may be absent, so each is checked for null.
		if (BaseUI.RegID != null)
			BaseUI.RegID.Value = vRegID;
	}

	/// <summary>
	/// 設定當前遊玩台號
	/// </summary>
	protected override void SetTableID(ushort vTableID)
	{
		base.SetTableID(vTableID);
		if (BaseUI.TableID != null)
			BaseUI.TableID.Value = vTableID;
	}

	/// <summary>
	/// 設定幸運值
	/// </summary>
	protected override void SetLuckHp(ushort vLuckHp)
	{
		base.SetLuckHp(vLuckHp);
	}

	/// <summary>
	/// 設定是否自動遊戲
	/// </summary>
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		string vPath = InfoContainerString + "Button_Auto/Background";
		if (!vIsAuto)
			mUI.FindChild(vPath).GetComponent<UISprite>().spriteName = "AUTO_1" + GameInfo.RoleMgr.LanguageString;
		else {
			mUI.FindChild(vPath).GetComponent<UISprite>().spriteName = "AUTO_2" + GameInfo.RoleMgr.LanguageString;
			mAutoStartDelay = 1f;
		}
	}

	/// <summary>
	/// 設定開獎
	/// </summary>
	private void SetGoalPrize()
	{
		// PrizeKind 0 means no prize, so the round goes straight to END; otherwise the wheel base
		// is hidden with zero scale, each wheel shows its prize, and DoShow starts at step 1 with
		// 0.25 s.
		if (PrizeResult.PrizeKind > 0)
		{
			mStage = Const_Myth.SlotStage.ESLOT_TOTAL;
			mWheelBase.transform.localScale = Vector3.zero;
			mSetTemple = 0;
			for (int i = 0; i < 9; i++)
				mSlotWheel[i].SetPirze();

			// 聲音
			mSetTemple = 0;
			mShowStep = 1;
			mEndCount = 0.25f;
			// Kind 10 plays the free-game sound, nine matching symbols play the big prize sound,
			// and anything else plays the small one.
			if (PrizeResult.PrizeKind == 10)      // 轉輪中轉出地獄
				mAud_PrizeToFree.Play();
			else if(PrizeResult.PrizeNum == 9)
				mAud_PrizeBig.Play();
			else
				mAud_PrizeSmall.Play();
		}
		else
		{
			// 進入結束狀態
			mStage = Const_Myth.SlotStage.ESLOT_END;
		}
	}

	/// <summary>
	/// 測試用開獎
	/// </summary>
	public void TESTPrize()
	{
		// Forces symbol 11 onto every wheel and redraws it.
		for (int i = 0; i < 9; i++) {
			PrizeResult.Lottery[i] = 11;
			mSlotWheel[i].SetPirze();
		}
	}

	/// <summary>
	/// BOSS被打
	/// </summary>
	public void BossBomb(byte vKind, int vHP, int vATK)
	{
		// Any nonzero hit kind becomes 2 when the result has TempleOne or TempleTwo set.
		if (vKind != 0 && IsPrizeDouble())	// DaoubleEft
			vKind = 2;
		mBossActor.HitBoss(vKind);
		SetBossHP(vHP, vATK);
	}

	/// <summary>
	/// 本人爆擊
	/// </summary>
	public void SetSelfBomb()
	{
		mPlayerInfo[0].SetBomb();
		// Stops the jump numbers for kinds 0 and 1 after the local bomb effect.
		SetSelfPoint(0, 1);
		SetSelfPoint(1, 1);
	}

	/// <summary>
	/// 本人分數
	/// </summary>
	public void SetSelfPoint(byte vKind, byte vType)
	{
		// vType 0 starts the jump number of the given kind; any other value stops it.
		if (vType == 0)
			mPlayerInfo[0].JumpNumGO(vKind);
		else
			mPlayerInfo[0].JumpNumStop(vKind);
	}

	/// <summary>
	/// 設定強制停止
	/// </summary>
	public void SetForcedStop()
	{
		// Acts only after the stop reply has arrived and quick stop was requested. Wheels in
		// stages 1 to 5 jump to stage 3, and the flag moves to 2 so this runs once.
		if (mSendandRcv == Const_Myth.SectionState.ESS_StopRecv && mbForcedStop == 1)
		{
			for (int i = 0; i < 9; i++)
			{
				if (mSlotWheel[i].WheelStage > 0 && mSlotWheel[i].WheelStage < 6)
					mSlotWheel[i].WheelStage = 3;
			}
			mbForcedStop = 2;
		}
	}

	/// <summary>
	/// 設定快速自動啟動
	/// </summary>
	private void SetSlotAutoStop(TMythSlotAutoStop vSlotAutoStop)
	{
		mSlotAutoStop = vSlotAutoStop;
		// Counters restart whenever new auto-stop settings are applied.
		CycleTime = 0;
		CoinTime = 0;
		if (vSlotAutoStop.QuickStop)
			mAutoStop = true;
		else
			mAutoStop = false;
	}

	/// <summary>
	/// 設定特效
	/// </summary>
	public void DoEffect(string vName, float vTime)
	{
		StartCoroutine(Load_Effect(vName, vTime));
	}

	/******************遊戲功能******************/
	// 進入遊戲盤
	public override void DoInto(object vValue = null)
	{
		// Field order: boss kind byte, total HP int and current HP int, followed by the seat list
		// that SetSlotMode reads from the same buffer.
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
		mBossInfo.Kind = vMsg.ReadByte();       // First Boss
		mBossInfo.HPTotal = vMsg.ReadInt();
		mBossInfo.HPNow = vMsg.ReadInt();
		SetSlotMode(vMsg);
	}

	// 設定初始遊戲
	private void SetSlotMode(ByteArrayBuffer vMsg)
	{

		// BOSS血量
		if (mBossInfo.HPTotal >= 100000) {
			mNumLine.transform.localPosition = new Vector3(-34f, 2f, 0f);
			mBossHPNow.transform.localPosition = new Vector3(-90f, 0f, 0f);
		}
		else {
			mNumLine.transform.localPosition = new Vector3(-26.8f, 1.2f, 0f);
			mBossHPNow.transform.localPosition = new Vector3(-81.7f, 0f, 0f);
		}
		mBossHPTotal.Value = mBossInfo.HPTotal;
		SetBossHP(mBossInfo.HPNow);
		mBossActor.BossBefall();

		// 玩家
		byte vSeatCount = vMsg.ReadByte();
		for (int i = 0; i < vSeatCount; i++)
		{
			byte vSeat = vMsg.ReadByte();
			int vPlayerID = vMsg.ReadInt();
			byte vLen = vMsg.ReadByte();
			string vPlayerName = vMsg.ReadString(vLen);
			int vChip = vMsg.ReadInt();
			mPlayerInfo[mSeatIdx[vSeat - 1]].SetNewPlayer(vPlayerName, vPlayerID, vChip);
		}

		// 設定遊戲
		mNowGameKind = Const_Myth.SlotMode.Kind_Normal;
		mNexGameKind = mNowGameKind;
		// BaseBet 0 is treated as 1. BetRate is SingleMoney doubled BaseBet-1 times, so
		// SingleMoney 10 with BaseBet 3 gives 40.
		if (BaseBet == 0)
			BaseBet = 1;
		BetRate = SingleMoney;
		for (ushort i = 1; i < BaseBet; i++)
			BetRate = BetRate * 2;
		mPlayerInfo[0].BetNOValue = BetRate;
		// Full re-sort using the players' current totals.
		SortRanking(0);
	}

	/// <summary>
	/// 執行自動啟動
	/// </summary>
	public override void DoAutoRun()
	{
		if (!IsInitFinish)
			return;
		if (!mbIsCanATK)
			return;
		if (!IsAuto)
			return;
		// Starts a spin only when idle, past the delay, and with no request outstanding; the delay
		// keeps dropping while a request is pending.
		if (mStage == Const_Myth.SlotStage.ESLOT_IDLE) 
		{
			mAutoStartDelay -= Time.deltaTime;
			if (mAutoStartDelay > 0) return;
			if (mSendandRcv == Const_Myth.SectionState.ESS_None)
				DoStartup();
		}
	}

	private void DoStartRun()
	{
		// 說明:根據遊戲模式改動轉動速度
		if (mStage != Const_Myth.SlotStage.ESLOT_START)
			return;
		// 遊戲移動中
		for (int i = 0; i < 9; i++)
			mSlotWheel[i].WheelStage = 1;

		// Default
		if (mAutoStop)
			mbForcedStop = 1;
		// Entered after Send_Stopdown sets START; this runs only once per spin because the stage
		// moves on immediately.
		mStage = Const_Myth.SlotStage.ESLOT_RUNNING;
	}

	private void DoRunning()
	{
		// 說明:忽略沒有設定結果的資料
		if (mStage != Const_Myth.SlotStage.ESLOT_RUNNING)
			return;

		// 說明:一旦停止，進入設定結果
		bool isRunning = true;
		// isRunning stays true only when all nine wheels report stage 0, meaning all have stopped;
		// the round then moves to GOAL.
		for (int i = 0; i < 9; i++) 
		{
			if (mSlotWheel[i].WheelStage != 0)
			{
				isRunning = false;
			}
		}
		if (isRunning)
		{
			mStage = Const_Myth.SlotStage.ESLOT_GOAL;
			return;
		}
		// 說明:批次變動完成
		if (mbForcedStop == 1)
			SetForcedStop();
	}

	/// <summary>
	/// Prize timeline. In a normal round the steps last 0.25, 0.25, 1.02, 1.5 and 0.8 s, about 3.8
	/// s in total, starting score numbers, bomb and jump kind 2 along the way. When free play is
	/// first entered, steps 3 and 4 grow and then place the free-game title, show the count and
	/// start the music.
	/// </summary>
	private void DoShow()
	{
		// 說明:執行宣佈獲獎
		if (mStage != Const_Myth.SlotStage.ESLOT_TOTAL)
			return;

		// 說明:刪除轉輪
		if (mShowStep == 0)
			return;
		// Decremented before the step checks, so each step's time includes the current frame.
		mEndCount -= Time.deltaTime;
		if (mShowStep == 1) {			// 炸轉輪
			if (mEndCount <= 0) {
				mShowStep = 2;
				mEndCount = 0.25f;
			}
		}
		else if (mShowStep == 2) {		// 紅龍字體出現速度
			if (mEndCount <= 0) {
				mShowStep = 3;
				if (FirstInBouns()) 
				{
					// 第一次入免費局
					mEndCount = 1f;

					// 小字字體
					mFreeGameWord.transform.localPosition = new Vector3(205f, -40f, 0f);
					mFreeGameWord.GetComponent<UIWidget>().width = 160;
					mFreeGameWord.GetComponent<UIWidget>().height = 36;
					mFreeGameWord.enabled = true;
				}
				else
				{
					// 一般局使用
					mEndCount = 1.02f;
					SetSelfPoint(0, 0);
					SetSelfPoint(1, 0);
				}
			}
		}
		else if (mShowStep == 3) {		// 紅龍字體出現時間(第一次免費局)
			if (FirstInBouns()) {   // 第一次入免費局	
				float vWidth = mFreeGameWord.GetComponent<UIWidget>().width;
				float vHeight = mFreeGameWord.GetComponent<UIWidget>().height;
				// Grows the title by 160 by 36 per second, capped at 320 by 72, so it reaches full
				// size in about the one second this step lasts.
				vWidth += 160f * Time.deltaTime;
				vHeight += 36f * Time.deltaTime;
				if (vWidth > 320f)
					vWidth = 320f;
				if (vHeight > 72f)
					vHeight = 72f;
				mFreeGameWord.GetComponent<UIWidget>().width = (int)vWidth;
				mFreeGameWord.GetComponent<UIWidget>().height = (int)vHeight;
			}
			if (mEndCount <= 0) {
				if (FirstInBouns())
				{
					// 第一次入免費局
					mShowStep = 4;
					mEndCount = 0.3f;
				}
				else
				{
					// 一般局
					SetSelfBomb();
					mShowStep = 4;
					mEndCount = 1.5f;
				}
			}
		}
		else if (mShowStep == 4) {		// 一般局數
			if (mEndCount <= 0) {
				if (FirstInBouns()) { // 第一次入免費局
					mFreeGameWord.transform.localPosition = new Vector3(75f, 185f, 0f);
					mFreeGameWord.GetComponent<UIWidget>().width = 160;
					mFreeGameWord.GetComponent<UIWidget>().height = 36;
					mFreeGameWord.enabled = true;
					// Shows the free-round count set by GetWheelList.
					mFreeGameTimes.text = BonusTime.ToString();	// 免費局次數修正為正確
					mStage = Const_Myth.SlotStage.ESLOT_END;
					mShowStep = 0;
					mEndCount = 0f;
					mAud_FreeGameMusic.Play();
				}
				else {
					// 一般局
					SetSelfPoint(2, 0);
					mEndCount = 0.8f;
					mShowStep = 5;
				}
			}
		}
		else if (mShowStep == 5) {		// 一般次數(結束)
			if (mEndCount <= 0) {
				// 一般局
				mStage = Const_Myth.SlotStage.ESLOT_END;
				mShowStep = 0;
				mEndCount = 0f;
			}
		}
	}

	// 執行排序
	private void DoRank()
	{
		// 每局遊戲 抓王結束後 0:等待中不計入 1:使用(等待30秒，進入程序)
		if (mRcvBossDie == 0)
			return;
		byte vNext = 0;
		// 排名倒數計時器 BossHit結束後倒數 0:倒數結束 處理一次關閉排名視窗
		if (mRcvBossDie > 0)
			mRankCount -= Time.deltaTime;
		// 寶箱計分計時器
		if (mRcvBossDie == 1)
		{
			mRcvBossDie = 2;
			SetBossHP(0);
			mDieTimeCount = 1.5f;
		}
		else if (mRcvBossDie == 2)
		{
			mDieTimeCount -= Time.deltaTime;
			if (mDieTimeCount <= 0)
			{
				mRcvBossDie = 3;
				BossActor.PlayAnim(3);
				mDieTimeCount = 2f;
			}
		}
		else if (mRcvBossDie == 3)
		{
			mDieTimeCount -= Time.deltaTime;
			if (mDieTimeCount <= 0)
			{
				mRcvBossDie = 4;     // 關閉抓王動畫
				mBossActor.BossHide();
			}
		}
		else if (mRcvBossDie == 4)   // 關閉動畫並執行按鈕OnShow
		{
			mRcvBossDie = 5;       // 打開排名畫面
			mDieTimeCount = 0;

			// 關閉瑪
			for (int i = 0; i < 9; i++)
				mSlotWheel[i].CloseTassel();

			// 打開抓王排名
			mRankInfo.ShowRankUI();
		}
		else if (mRcvBossDie == 5) 
		{
			if (mbIsGetNewBoss)
			{
				// 開始抓王
				mRankInfo.HideRankUI();
				mDieTimeCount = 0;
				vNext = 1;
			}
		}
		// 計算剩餘時間顯示按鈕
		if (mRankCount <= 0)
			vNext = 2;
		// The next boss is only called if its data has arrived. A timeout (vNext 2) overrides a
		// normal close and calls CallNowBoss(true), which also re-enables attacks.
		if (vNext > 0 && mbIsGetNewBoss)
		{
			// 準備開始抓王
			if (vNext == 2)
				CallNowBoss(true);     // 強制抓王，結律不拿剩餘時間
			else
				CallNowBoss(false);    // 一般抓王，結律拿剩餘時間
		}
	}

	// 執行結局
	private void DoEnd()
	{
		if (mStage != Const_Myth.SlotStage.ESLOT_END)
			return;
		// A finished round waits here until attacks are allowed again.
		if (!bIsCanATK)
			return;
		DoReset();
		if (IsAuto)
			mAutoStartDelay = 1f;
		mStage = Const_Myth.SlotStage.ESLOT_IDLE;
	}

	// 執行重置遊戲
	public override void DoReset()
	{
		// 聲音
		mAud_Button_Stop.Stop();
		mAud_Button_Bet.Stop();
		mAud_Button_Start.Stop();
		mAud_WheelStop.Stop();
		mAud_PrizeSmall.Stop();
		mAud_PrizeBig.Stop();
		mAud_PrizeToFree.Stop();
		mAud_GetMoney.Stop();
		mAud_NormalATK.Stop();
		mAud_SpecialATK.Stop();
		mAud_ShowRank.Stop();
		mAud_BossIsLive.Stop();
		for (int i = 0; i < 7; i++) {
			mAud_BossDebut[i].Stop();	// 出場
			mAud_BossHit[i].Stop();		// 攻擊
			mAud_BossDie[i].Stop();		// 死亡
		}

		// 關閉
		ResetActorHidden();

		// 設定
		mPreGameKind = mNowGameKind;
		mNowGameKind = mNexGameKind;
		mSendandRcv = Const_Myth.SectionState.ESS_None;
		mbForcedStop = 0;
		mShowStep = 0;
		mShowStep = 0;
		mEndCount = 0f;
		mDieTimeCount = 0f;
		mRankCount = 30f;
		mRankInfo.HideRankUI();

		// 籌碼
		mPlayerInfo[0].HaveCoin = mPlayerHaveChip;
	}

	// 隱藏內容物
	private void ResetActorHidden()
	{
		SetSelfPoint(2, 1);

		// 初始化轉輪方向
		mWheelBase.transform.localScale = new Vector3(1f, 1f, 1f);
		for (int i = 0; i < 9; i++)
			mSlotWheel[i].ClosePic();
		// 免費遊戲隱藏
		if (CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NEXT_Game))
		{
			for (int i = 0; i < 9; i++)
				mSlotWheel[i].ShowTassel();
		}
		if (CheckIsBonusOver())
		{
			mFreeGameWord.enabled = false;
			mFreeGameTimes.text = string.Empty;
			// 關閉免費局音樂
			mAud_FreeGameMusic.Stop();
			// 關閉瑪
			for (int i = 0; i < 9; i++)
				mSlotWheel[i].CloseTassel();
		}
	}

	// 執行紀錄
	public override void DoOpenLottery(object vValue = null)
	{
	}

	public override void DoRecord(object vValue = null)
	{
	}

	// 遊戲下注
	public override void DoBet(object vValue = null)
	{
		// vValue must be an int; 1 jumps straight to maximum bet 3.
		int eData = (int)vValue;
		if (!CheckCanBet())
			return;

		// 地位遊戲模式
		BaseBet++;
		if (BaseBet > 3)
			BaseBet = 1;
		if (eData == 1) // (最高下注=全押注)
			BaseBet = 3;

		// 設定幣值切割值
		BetRate = SingleMoney;
		for (ushort i = 1; i < BaseBet; i++)
			BetRate = BetRate * 2;
		mPlayerInfo[0].BetNOValue = BetRate;

		// 本地Audio
		mAud_Button_Bet.Play();
	}

	/// <summary>
	/// 遊戲灌注
	/// </summary>
	public override void DoStartup()
	{
		if (mStage != Const_Myth.SlotStage.ESLOT_IDLE)
			return;
		// 檢查是否停止自動啟動
		if (CheckStopAutoRun())
		{
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(117));
			return;
		}
		Send_Startup();
	}

	/// <summary>
	/// 遊戲停止
	/// </summary>
	public override void DoStopdown(object vValue = null)
	{
	}

	/// <summary>
	/// 遊戲結算
	/// </summary>
	public override void DoBalance()
	{
		if (!CheckCanBalance())
			return;
		SetGoalPrize();
	}

	/// <summary>
	/// 判斷啟動自動功能之選項
	/// </summary>
	public void DoAutoStopInfo(byte vKind = 0)
	{
		if (mSlotAutoStop == null)
			return;
		if (!IsAuto)
			return;
		if (mSlotAutoStop.Cyclelimit)
			CycleTime++;
	}

	/******************裝置事件處理******************/
	/// <summary>
	/// 按下按鈕動作的處理
	/// </summary>
	private void Button_Click(object iObject)
	{
		switch ((byte)iObject)
		{
			case 1:
				DoBet(2);
				break;
			case 2:
				DoBet(1);
				break;
			case 3:
				DoStartup();
				break;
		}
	}

	/// <summary>
	/// 發送查看機台資訊
	/// </summary>
	protected override void Send_Info()
	{
		// 說明:打開機台資訊
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo,
			new rUI_SlotDataInfo(117,
			new OnUIClickEvent(Button_SlotDataInfo_Close), string.Empty));
	}

	/// <summary>
	/// 發送離開遊戲訊息
	/// </summary>
	protected override void Send_Quit()
	{
		// 說明:地位資料(Byte[1]遊戲桌號)(Byte[2]玩家位置)
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		// Quit message 27/2 carries the table id and own seat.
		vMsg.WriteByte((byte)TableID);
		vMsg.WriteByte(BaseUI.SelfSeat);
		GameInfo.NetMgr.SendMessage((byte)27, (byte)2, vMsg);
	}

	/// <summary>
	/// 提供呼叫端使用(UI_Shell)
	/// </summary>
	public void Quit_Slot()
	{
		Send_Quit();
	}

	/// <summary>
	/// 發送etime保持訊息
	/// </summary>
	protected override void Send_Keep()
	{
	}

	/// <summary>
	/// 發送訊息啟動
	/// </summary>
	protected override void Send_Startup()
	{
        // 說明:尚未設定遊戲模式時不啟動
        if (mNowGameKind == Const_Myth.SlotMode.Kind_None)
            return;
        if (RegID == 0 || TableID == 0 || BetRate <= 0)
        {
            Debug.Log("SlotData Error");
            return;
        }
		// 說明:遺漏遊戲狀態 改變轉輪狀態
		if (!mbIsCanATK || mSendandRcv != Const_Myth.SectionState.ESS_None)
		{
			Debug.Log("mbIsCanATK Error || mSendandRcv Error");
			return;
		}
		// 說明:本地地位籌碼小於下注籌碼值，進行攻擊
		if (PlayerHaveChip < BetRate)
		{
			DoRate();
			return;
		}
		// 說明:地位資料(Byte[1]遊戲桌號)(Byte[2]玩家位置)(Byte[3]下注倍數)
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte((byte)TableID);
		vMsg.WriteByte(BaseUI.SelfSeat);
		vMsg.WriteByte((byte)BaseBet);
		GameInfo.NetMgr.SendMessage((byte)27, (byte)7, vMsg);
		mSendandRcv = Const_Myth.SectionState.ESS_StartSend;
		mAud_Button_Start.Play();
	}

	/// <summary>
	/// 發送訊息停止中
	/// </summary>
	protected override void Send_Stopdown(object vValue = null)
	{
		// 說明:地位資料(Byte[1]遊戲桌號)(Byte[2]玩家位置)
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte((byte)TableID);
		vMsg.WriteByte(BaseUI.SelfSeat);
		// Stop message 27/8; setting START makes DoStartRun spin the wheels on the next Update.
		GameInfo.NetMgr.SendMessage((byte)27, (byte)8, vMsg);
		mSendandRcv = Const_Myth.SectionState.ESS_StopSend;
		mStage = Const_Myth.SlotStage.ESLOT_START;
	}

	/// <summary>
	/// 系統中斷後續功能補強(延遲啟動停止功能)
	/// </summary>
	public override void Send_SupplyStopdown()
	{
		Send_Stopdown();
	}

	/// <summary>
	/// 發送訊息調整幣值
	/// </summary>
	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		// 說明:代表還沒登入完成
		if (!GameInfo.RoleMgr.IsLogin)
			return;

		// 說明:發送遊戲狀態(Byte[1]遊戲桌號)(Byte[2]玩家位置)
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte((byte)TableID);
		vMsg.WriteByte(BaseUI.SelfSeat);
		// Coin-change message 27/4 carries table and seat.
		GameInfo.NetMgr.SendMessage((byte)27, (byte)4, vMsg);
	}

	// 抓取毫無抽籤的結果
	public void GetAnyNone(ref byte[] vLot)
	{
		// Builds 25 symbols using the counts 3,3,3,3,2,2,2,2,2,3 for symbols 1 to 10 (sum 25),
		// advancing to the next symbol when a count runs out, then swaps each position with a
		// random index from 0 to 23.
		byte[] vRateP = new byte[10] { 3, 3, 3, 3, 2, 2, 2, 2, 2, 3 };
		// LotteryBase
		byte[] vLottery = new byte[25];
		byte vIndex = 0;
		for(int i = 0; i < 25; i++)
		{
			if (vRateP[vIndex] > 0) 
			{
				vLottery[i] = (byte)(vIndex + 1);
				vRateP[vIndex]--;
			}

			// Next
			if (vRateP[vIndex] == 0)
				vIndex++;
		}

		// Random
		for (int i = 0; i < 25; i++)
		{
			int vChange = Random.Range(0, 24);
			byte vTemp = vLottery[i];
			vLottery[i] = vLottery[vChange];
			vLottery[vChange] = vTemp;
		}

		// Assign
		for (int i = 0; i < 25; i++)
			vLot[i] = vLottery[i];
	}

	/// <summary>
	/// 接收訊息啟動
	/// </summary>
	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		// 說明:接收遊戲狀態(Byte[1]訊息種類)
		byte vStatus = vMsg.ReadByte();
		// Status 12 calls DoRate; other codes below the error table length show that table's text,
		// and 255 shows the full-table message.
		if (vStatus != 0)
		{
			if (vStatus == 12)				// 地位錯誤
				DoRate();
			else if (vStatus < Const_Myth.Start_Error.Length)							// 錯誤
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Myth.Start_Error[vStatus])));
			else if (vStatus == 255)			// 機台爆滿
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(50501)));

			// 說明:地位錯誤
			if (vStatus != 10)
				mSendandRcv = Const_Myth.SectionState.ESS_None;
			// 說明:強制離開遊戲
			if(vStatus != 11 && vStatus != 10
				&& IsAuto)
				IsAuto = false;
			return;
		}

		// 說明:自動遊戲伺服器
		mSendandRcv = Const_Myth.SectionState.ESS_StartRecv;
		try 
		{
			// 初始化區域
			if (mNowGameKind == Const_Myth.SlotMode.Kind_Normal) 
			{
				int vTempChip = mPlayerHaveChip - BetRate;
				if (vTempChip < 0)
					vTempChip = 0;
				mPlayerHaveChip = vTempChip;
			}
			mPlayerInfo[0].HaveCoin = mPlayerHaveChip;

			// 接收遊戲滚輪初始的信息(接收:開獎內容)
			mPrizeResult.PrizeKind = vMsg.ReadByte();
			mPrizeResult.PrizeNum = vMsg.ReadByte();
			mPrizeResult.TempleOne = vMsg.ReadByte();
			mPrizeResult.TempleTwo = vMsg.ReadByte();
			// Fills the nine wheel symbols and decides the next round kind from the fields just
			// read.
			GetWheelList();

		}
		catch
		{
			// A read failure is only logged, so the auto counter and stop request below still run.
			Debug.Log("Myth Slot Rcv_StartError");
		}
		// 說明:倒數計數模式
		DoAutoStopInfo();

		// 設定轉輪滚動
		Send_Stopdown();
	}

	/// <summary>
	/// 接收訊息停止中
	/// </summary>
	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{

		// 說明:接收遊戲狀態(Byte[1]訊息種類)
		byte vStatus = vMsg.ReadByte();
		// On error the round returns to IDLE and None, and auto play stops unless the status is 8.
		if (vStatus != 0)
		{
			// 說明:顯示錯誤
			if (vStatus < Const_Myth.Stop_Error.Length)				// 錯誤
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Myth.Stop_Error[vStatus])));
			else if (vStatus == 255)				// 機台爆滿
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(50501)));
			// 說明:強制離開遊戲
			if (vStatus != 8 && IsAuto)
				IsAuto = false;
			mStage = Const_Myth.SlotStage.ESLOT_IDLE;
			mSendandRcv = Const_Myth.SectionState.ESS_None;
			return;
		}

		// 莊家地位籌碼&轉輪結果&攻擊數值
		mPlayerHaveChip = vMsg.ReadInt();										// 桌上玩家籌碼 = 可用籌碼 - 累計損失 - 下注籌碼 + 累計獲勝 (開獎結局)
		mPrizeResult.Rate = vMsg.ReadInt();										// 開獎金額
		int vHP = vMsg.ReadInt();												// 當前生命
		int vScore = vMsg.ReadInt();											// 累計分數
		int vTotalScore = vMsg.ReadInt();										// 累計傷害
		mPlayerInfo[0].AttackBoss(vHP, vScore, vTotalScore);					// 執行攻擊
		if (!IsPlayedGame)														// 是否有遊玩記錄
			IsPlayedGame = true;
		// StopRecv lets SetForcedStop act on the next frame.
		mSendandRcv = Const_Myth.SectionState.ESS_StopRecv;

		// 說明:執行遊戲紀錄
		DoRecord();
	}

	/// <summary>
	/// 接收訊息調整幣值
	/// </summary>
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		// 說明:接收遊戲狀態(Byte[1]訊息種類)
		byte vStatus = vMsg.ReadByte();
		// On success the chips are refreshed and auto play may resume at once.
		if (vStatus == 0)
		{
			// 說明:莊家地位籌碼
			mPlayerHaveChip = vMsg.ReadInt();
			mPlayerInfo[0].HaveCoin = mPlayerHaveChip;

			// 啟動尚有忘記按離開沒法開啟自動
			IsOpenAuto = true;

			// 啟動自動
			if (IsAuto)
				DoStartup();
		}
		else
		{
			// Status 1 offers the shop, 99 shows a message, and every error turns auto off.
			if (vStatus == 1)							// 幣值不夠離開遊戲
			{
				string vContent = ShopIntroduction + Const_Common.GetDataString(60061);
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg,
					new rUI_OneBtnMsg(string.Empty, vContent, Const_Common.GetDataString(65111), Button_OpenShop));
			}
			else if (vStatus == 99)			// 身上籌碼離開
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292)));
			// 強制離開遊戲
			IsAuto = false;
		}
	}

	/// <summary>
	/// 攻擊Boss後續作用
	/// </summary>
	public void AtkBossEvent(ByteArrayBuffer vMsg)
	{
		int vHP = vMsg.ReadInt();											// 當前生命
		byte vSeat = vMsg.ReadByte();										// 地位
		int vScore = vMsg.ReadInt();										// 累計分數
		int vTotalScore = vMsg.ReadInt();									// 累計傷害
		// The local player's hit was already applied in Rcv_Stopdown, so it is skipped here.
		if (vSeat == BaseUI.SelfSeat)
			return;		// 除去本人已經攻擊過
		byte vData = mSeatIdx[vSeat - 1];
		mPlayerInfo[vData].AttackBoss(vHP, vScore, vTotalScore);			// 執行攻擊
	}

	/// <summary>
	/// 執行新局
	/// </summary>
	public void NewGameStart(ByteArrayBuffer vMsg)
	{
		// 說明:取得BOSS資訊 BOSS kind, HP total, HP, chest
		mbIsGetNewBoss = true;
		mBossInfo.Kind = vMsg.ReadByte();
		mBossInfo.HPTotal = vMsg.ReadInt();
		mBossInfo.HPNow = mBossInfo.HPTotal;    // 正常會互相抵銷
		mBossHPTotal.Value = mBossInfo.HPTotal;
		// 說明:正在抓 timeout強制執行
		if (mRcvBossDie == 0)
			CallNowBoss();
	}

	/// <summary>
	/// 執行抓王
	/// </summary>
	public void CallNowBoss(bool vIsForcibly = false)
	{
		// 抓王
		mRcvBossDie = 0;

		// 血量顯示
		SetBossHP(mBossInfo.HPNow);

		// Rank畫面初始化
		for (int i = 0; i < 6; i++)
			mPlayerInfo[i].TotalValue = 0;
		SortRanking(0);

		// 關閉抓王排名
		mRankInfo.HideRankUI();

		// BOSS血量
		if (mBossInfo.HPTotal >= 100000) {
			mNumLine.transform.localPosition = new Vector3(-34f, 2f, 0f);
			mBossHPNow.transform.localPosition = new Vector3(-90f, 0f, 0f);
		}
		else {
			mNumLine.transform.localPosition = new Vector3(-26.8f, 1.2f, 0f);
			mBossHPNow.transform.localPosition = new Vector3(-81.7f, 0f, 0f);
		}

		// 呼叫BOSS與否
		if (vIsForcibly) {
			mbIsCanATK = true;
			mBossActor.BossShow();
		}
		else {
			mBossActor.BossBefall();
		}
	}

	/// <summary>
	/// 結局前的處理
	/// </summary>
	public void EndGameSet(ByteArrayBuffer vMsg)
	{
		// The buffer is decompressed before reading: next boss kind and HP, chips, six entries of
		// rank byte, extra coins and total score, then the last-hit byte.
		vMsg.Decompress();
		// 說明:下一個BOSS
		mbIsGetNewBoss = false;
		mRankInfo.mRankData.BossKind = vMsg.ReadByte();
		mRankInfo.mRankData.BossHP = vMsg.ReadInt();        // 抓王後血量

		// 說明:莊家地位籌碼
		mPlayerHaveChip = vMsg.ReadInt();

		// 說明:排名與幣值資料
		for (int i = 0; i < 6; i++) 
		{
			mRankInfo.mRankData.RankList[i] = vMsg.ReadByte();
			mRankInfo.mRankData.ExtraCoin[i] = vMsg.ReadInt();
			mRankInfo.mRankData.TotalScore[i] = vMsg.ReadInt();
		}
		mRankInfo.mRankData.LastHit = vMsg.ReadByte();

		// 說明:低於6人時被抓完 或 正常抓完
		if (mRankInfo.mRankData.RankList[0] == 0)
		{
			BossActor.BossHide();
			mAud_BossIsLive.Play();
		}
		else
			mRcvBossDie = 1;
	}

	/// <summary>
	/// 玩家進入遊戲資訊
	/// </summary>
	public void PlayerInto(ByteArrayBuffer vMsg)
	{
		byte vSeat = vMsg.ReadByte();
		int vPlayerID = vMsg.ReadInt();
		byte vLen = vMsg.ReadByte();
		string vPlayerName = vMsg.ReadString(vLen);
		// Joining players start with 0 chips shown.
		mPlayerInfo[mSeatIdx[vSeat - 1]].SetNewPlayer(vPlayerName, vPlayerID, 0);
	}

	/// <summary>
	/// 玩家離開
	/// </summary>
	public void PlayerLeave(ByteArrayBuffer vMsg)
	{
		byte vSeat = vMsg.ReadByte();
		mPlayerInfo[mSeatIdx[vSeat - 1]].ClearPlayer();
		// Moves the leaving seat's slot to last place with value 0.
		SortRanking(vSeat);
	}

	/// <summary>
	/// 設定BOSS血量
	/// </summary>
	public void SetBossHP(int vNowHP, int vATK = 0)
	{
		// 傷害Jump數字
		if (vATK > 0) {
			GameObject vChildObject = Instantiate<GameObject>(mJumpNum);
			vChildObject.transform.parent = mJumpNum.transform.parent;
			vChildObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			vChildObject.transform.localEulerAngles = new Vector3(0, 0, 0);
			vChildObject.transform.localScale = new Vector3(1, 1, 1);
			OMythJumpNum vOJumpNum = vChildObject.AddComponent<OMythJumpNum>();
			vOJumpNum.InitSet("-" + vATK.ToString(), 1f, 0, 0);
		}

		// Boss血量
		if (vNowHP < 0)
			vNowHP = 0;
		// With a hit given, a value higher than the stored HP is ignored, so an older reply never
		// raises the bar after a lower value was shown.
		if (vATK > 0 && mBossInfo.HPNow < vNowHP)
			return;	// 低於起始血量-攻擊數值時,跳出 (在此不計算BOSS剩餘血量)
		// 設定血量
		mBossInfo.HPNow = vNowHP;	// 在此不計算攻擊數值直接覆蓋伺服器傳來的值
		mBossHPNow.Value = vNowHP;
		// Bar fraction, for example 2500 of 10000 gives 0.25.
		float vHPSlider = (float)mBossInfo.HPNow / (float)mBossInfo.HPTotal;
		mBossHPSlider.value = vHPSlider;
	}

	/// <summary>
	/// 判斷開獎是否為水果加倍停留
	/// </summary>
	public bool IsPrizeDouble()
	{
		// True when either bonus flag of the current result is set; BossBomb then uses hit kind 2.
		if (PrizeResult.TempleOne > 0 || PrizeResult.TempleTwo > 0)
			return true;
		return false;
	}

	/// <summary>
	/// 設定特效金幣資訊
	/// </summary>
	public void SetGoldJumpData()
	{
		if (GameInfo.GoldCoinMgr != null)
		{
            // Coin effect positions and timings, applied only when the coin manager exists.
            GameInfo.GoldCoinMgr.SetBeginPos(new Vector3(70, -200, 0));
            GameInfo.GoldCoinMgr.SetTargetPos(new Vector3(-400, 210, 0));
            GameInfo.GoldCoinMgr.SetXRange(-50f, 50f);
            GameInfo.GoldCoinMgr.SetYRange(80, 100);
			GameInfo.GoldCoinMgr.GoldCoins.ShowKind = (byte)1;
			GameInfo.GoldCoinMgr.GoldCoins.TotalShowTime = 1.8f;
			GameInfo.GoldCoinMgr.GoldCoins.TotalBackTime = 1.2f;
		}
	}

	/// <summary>
	/// 取得本地地位資料
	/// </summary>
	public OMythPlayer GetPlayerInfo(byte vSeat)
	{
		// Expects a seat from 1 to 6.
		int vData = mSeatIdx[vSeat - 1];
		return mPlayerInfo[vData];
	}

	//******************小函數******************
	// 取得轉輪初始化陣列
	private void GetWheelList(bool vSetNone = false)
	{
		// 說明:停留在次數為0的局面，改變進入模式
		if (CheckIsBonus(Const_Myth.SlotMode.Kind_Free, NOW_Game)) {
			BonusTime--;
			if (BonusTime <= 0)
				mNexGameKind = Const_Myth.SlotMode.Kind_Normal;
			else
				mNexGameKind = Const_Myth.SlotMode.Kind_Free;
			mFreeGameTimes.text = BonusTime.ToString();
		}
		else if (mPrizeResult.PrizeKind == 10
			&& mPrizeResult.PrizeNum >= 4
			&& mPrizeResult.PrizeNum <= 6) {
			mNexGameKind = Const_Myth.SlotMode.Kind_Free;
			// 轉入免費局,次數處理
			int[] vFreeTimes = new int[7] {0, 0, 0, 0, 5, 10, 15};
			BonusTime = vFreeTimes[mPrizeResult.PrizeNum];
		}
		else {
			mNexGameKind = Const_Myth.SlotMode.Kind_Normal;
		}

		// 說明: (累計數量: 防止過多)
		int vOver = 0;

		// The first PrizeNum wheels get the prize symbol, and each bonus flag then adds one symbol
		// 11 while room remains.
		for (vOver = 0; vOver < (int)mPrizeResult.PrizeNum; vOver++)
			mPrizeResult.Lottery[vOver] = mPrizeResult.PrizeKind;

		// 說明:滾軸二倍
		if (mPrizeResult.TempleOne > 0 && vOver < 9) {
			mPrizeResult.Lottery[vOver] = 11;
			vOver++;
		}
		if (mPrizeResult.TempleTwo > 0 && vOver < 9) {
			mPrizeResult.Lottery[vOver] = 11;
			vOver++;
		}

		// 說明:剩餘滾軸替代
		byte[] vLot = new byte[25];
		GetAnyNone(ref vLot);
		byte vNext = 0;
		// The remaining wheels take symbols from a fresh GetAnyNone list, skipping the prize
		// symbol and starting at index 1. Example: kind 3, count 4 and TempleOne set gives four
		// 3s, one 11 and four other non-3 symbols.
		while (vOver < 9) {
			vNext++;
			if (vLot[vNext] == mPrizeResult.PrizeKind)
				continue;
			mPrizeResult.Lottery[vOver] = vLot[vNext];
			vOver++;
		}

		// 混淆亂序
		vOver = 0;
		for (; vOver < 9; vOver++) {
			// Each of the nine positions is swapped with a random index from 0 to 7.
			int vMix = Random.Range(0, 8);	// (0~7)
			byte vRand = mPrizeResult.Lottery[vOver];
			mPrizeResult.Lottery[vOver] = mPrizeResult.Lottery[vMix];
			mPrizeResult.Lottery[vMix] = vRand;
		}
	}

	/// <summary>
	/// 設定排序
	/// </summary>
	public void SortRanking(int vKind)
	{
		// 說明:刪除 確認要排序的玩家 補成最小的值
		if (vKind >= 1 && vKind <= 6)
		{
			int vArray = mSeatIdx[vKind - 1];
			int vTemp = -1;
			for (int i = 0; i < 6; i++) 
			{
				// 說明:自己的位置
				if (vArray == mRankIndex[i])
				{
					vTemp = mRankValue[i];
					continue;
				}
				// 說明:自己不在此處
				if (vTemp < 0)
					continue;
				mRankIndex[i - 1] = mRankIndex[i];
				mRankValue[i - 1] = mRankValue[i];
			}
			// 補上最後的空位並初始化
			mRankIndex[5] = vArray;
			mRankValue[5] = 0;
		}
		else
		{
			// 說明:取得本地資料
			for (int vOver = 0; vOver < 6; vOver++)
			{
				int vArray = mRankIndex[vOver];
				mRankValue[vOver] = mPlayerInfo[vArray].TotalValue;
			}

			// 說明:排序
			for (int vOver = 0; vOver < 5; vOver++)
			{
				for (int vNext = vOver + 1; vNext < 6; vNext++)
				{
					if (mRankValue[vOver] < mRankValue[vNext])
					{
						int vTemp = mRankValue[vOver];
						mRankValue[vOver] = mRankValue[vNext];
						mRankValue[vNext] = vTemp;
						int vTemp2 = mRankIndex[vOver];
						mRankIndex[vOver] = mRankIndex[vNext];
						mRankIndex[vNext] = vTemp2;
					}
				}
			}
		}

		// 說明:本地資料回復
		for (int vOver = 0; vOver < 6; vOver++)
		{
			// Marks are cleared first; only occupied seats with a positive total can get mark 1
			// for first or 2 for second.
			mPlayerInfo[vOver].RankingSet(0);
			if (mPlayerInfo[vOver].PlayerID <= 0)
				continue;
			if (mPlayerInfo[vOver].TotalValue <= 0)
				continue;
			if (mRankIndex[0] == vOver)
				mPlayerInfo[vOver].RankingSet(1);
			else if (mRankIndex[1] == vOver)
				mPlayerInfo[vOver].RankingSet(2);
		}
	}

	/// <summary>
	/// 使用道具
	/// </summary>
	public override void Rcv_UseItem()
	{
		BaseUI.ItemBar.DoUseItem(true);
	}

	//******************自我毀滅******************
	public void Free()
    { 
	
	}
}
