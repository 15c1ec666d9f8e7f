/*
 * Runs a slot machine of fifteen separately spinning cells, laid out three rows by five columns,
 * plus two bonus mini-games, all steered by one stage value that Update polls every frame. A spin
 * goes through a start request, the server's start reply, a stop request and a stop reply carrying
 * chips, prize, next mode and fifteen symbols. TickWheel then eases each cell onto its symbol,
 * DoBalance walks the winning lines one at a time, and END returns the machine to IDLE. Timed and
 * animation-bound pauses share one pending-delay slot: it parks the stage in DelayByTime or
 * DelayByAnim and later runs a callback or restores a saved stage. Bonus modes 2 (card pick and
 * drop) and 3 (attack rounds) are entered and left through a door animation chain, and unanswered
 * start or stop requests are resent every five seconds.
 */
using UnityEngine;
using LanmeLor.Memory;
using System.Collections;
using System.Collections.Generic;

public class OTSGrilsSlot : OBaseSlot
{
	//測試轉輪有問題，所以加入測試號碼，用以對比
	private byte[] mTestLottery = new byte[] { 1, 1, 1, 9, 1, 1, 1, 9, 1, 1, 9, 1, 1, 1, 1 };

	//轉輪材質名稱，最後9個分別是暗色的轉輪材質
	private string[][] mWheelMatName = new string[][] {
		new string[] { "UI_Ts_03h_mat", "UI_Ts_02h_mat", "UI_Ts_01h_mat", "UI_Ts_03h_mat", "UI_Ts_10h_mat", "UI_Ts_09h_mat", "UI_Ts_08h_mat", "UI_Ts_07h_mat", "UI_Ts_06h_mat", "UI_Ts_05h_mat", "UI_Ts_04h_mat" },
		new string[] { "UI_Ts_01h_mat", "UI_Ts_02h_mat", "UI_Ts_03h_mat", "UI_Ts_04h_mat", "UI_Ts_05h_mat", "UI_Ts_06h_mat", "UI_Ts_07h_mat", "UI_Ts_08h_mat", "UI_Ts_09h_mat", "UI_Ts_10h_mat" },
		new string[] { "UI_Ts_01b_mat", "UI_Ts_02b_mat", "UI_Ts_03b_mat", "UI_Ts_04b_mat", "UI_Ts_05b_mat", "UI_Ts_06b_mat", "UI_Ts_07b_mat", "UI_Ts_08b_mat", "UI_Ts_09b_mat", "UI_Ts_10b_mat" },
		new string[] { "5_mat", "3_mat", "4_mat", "2_mat", "1_mat", "8_mat", "8_mat", "7_mat", "6_mat" }
	};

	/// <summary>
	/// Hierarchy paths under Panel_TsSlot for the three lanterns. HandleLantern lights them in this
	/// order, one per winning-line step, and ShowLantern toggles all three together.
	/// </summary>
	private string[] mLantern_Name = new string[]{
		"UI_TS00/D/02/D_P_1",
		"UI_TS00/D/02/03/D_P_2",
		"UI_TS00/D/02/03/04/D_P_3"
	};

	/// <summary>
	/// Cell indexes of the nine paylines on the 15-cell grid, numbered row by row: 0-4 top, 5-9
	/// middle, 10-14 bottom. Each row lists its five cells from the leftmost column to the
	/// rightmost, so index 0 is the left end and index 4 the right end; CheckLink relies on this
	/// when it reads a line backwards. For example, row 3 runs from top-left down to the bottom
	/// center and back up to top-right.
	/// </summary>
	private byte[][] mLine_No = new byte[][] {
		new byte[] { 0, 1, 2, 3, 4},
		new byte[] { 5, 6, 7, 8, 9},
		new byte[] { 10, 11, 12, 13, 14 },
		new byte[] { 0, 6, 12, 8, 4 },
		new byte[] { 10, 6, 2, 8, 14 },
		new byte[] { 0, 1, 7, 13, 14 },
		new byte[] { 10, 11, 7, 3, 4 },
		new byte[] { 5, 1, 2, 3, 9 },
		new byte[] { 5, 11, 12, 13, 9 }
	};

	//amount = 可押倍數 * 中獎倍數
	private float[][] mRateList = new float[][] {
		new float[]{0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f},
		new float[]{0.0f,0.0f,0.0f,2.0f,5.0f,20.0f,30.0f},
		new float[]{0.0f,0.0f,0.0f,3.0f,10.0f,40.0f,60.0f},
		new float[]{0.0f,0.0f,0.0f,5.0f,15.0f,60.0f,90.0f},
		new float[]{0.0f,0.0f,0.0f,7.0f,20.0f,80.0f,120.0f},
		new float[]{0.0f,0.0f,0.0f,10.0f,30.0f,120.0f,180.0f},
		new float[]{0.0f,0.0f,0.0f,15.0f,40.0f,150.0f,250.0f},
		new float[]{0.0f,0.0f,0.0f,20.0f,60.0f,200.0f,400.0f},
		new float[]{0.0f,0.0f,0.0f,50.0f,100.0f,300.0f,600.0f},
		new float[]{0.0f,0.0f,0.0f,0.0f,0.0f,0.0f,0.0f},
		new float[]{0.0f,0.0f,0.0f,0.0f,0.0f,500.0f,0.0f, }
	};

	//Bonus Mode 2 所有物件名稱
	private string[] mB2ObjName = new string[] {
		"B1_1",
		"B1_2",
		"B1_3",
		"B2_1",
		"B2_2",
		"B2_3",
		"B3_1",
		"B3_2",
		"B3_3"
	};

	//Bonus Mode 2 物件Animation名稱
	private string[][] mB2AnimName = new string[][]{
		new string[]{
			"B1_1_1_A",
			"B1_1_2_A",
			"B1_1_3_A"},
			new string[]{
			"B2_1_1_A",
			"B2_1_2_A",
			"B2_1_3_A"},
			new string[]{
			"B3_1_1_A",
			"B3_1_2_A",
			"B3_1_3_A"}
	};

	//防禦Animation名稱
	private string[] mB2RushAnimName = new string[] {
		"Shield_A1",
		"Shield_A2"
	};

	//音樂音效名稱
	private string[][] mAudiosName = new string[][]{
		new string[]{
			"Normal",
			"Bonus1",
			"Bonus2"
		},
		new string[]{
			"BTN_Start",
			"BTN_Stop",
			"BTN_Single",
			"BTN_Max"
		},
		new string[]{
			"Click",
			"Die",
			"Hit",
			"Turn"
		},
		new string[]{
			"Attack",
			"Fight",
			"Fighting",
			"Fail",
			"Success",
			"Lv3"
		},
		new string[]{
			"Door",
			"Girls",
			"Link",
			"Prize",
            "PZ_013"
		}
	};

	//音效Model名稱
	private string[][] mAudios_ModelName = new string[][]{
		new string[]{
			"Aud_Normal",
			"Aud_Bonus1",
			"Aud_Bonus2"
		},
		new string[]{
			"Aud_BTN_Start",
			"Aud_BTN_Stop",
			"Aud_BTN_Single",
			"Aud_BTN_Max"
		},
		new string[]{
			"Aud_Click",
			"Aud_Die",
			"Aud_Hit",
			"Aud_Turn"
		},
		new string[]{
			"Aud_Attack",
			"Aud_Fight",
			"Aud_Fighting",
			"Aud_Fail",
			"Aud_Success",
			"Aud_Lv3"
		},
		new string[]{
			"Aud_Door",
			"Aud_Girls",
			"Aud_Link",
			"Aud_Prize",
            "Aud_Stop"
		}
	};

	//符合 OBaseSlot 所需的變數
	private Const_TSGs.SlotStage mStage = Const_TSGs.SlotStage.IDLE; //遊戲中的 Stage
	/// <summary>
	/// Set only at the very end of InitSlot. Update returns early until then, so no wheel, delay or
	/// resend logic runs against objects that are still loading.
	/// </summary>
	private bool mIsInitFinish;     //是否下載資源完成
	private bool mIsOffLine;        //是否為離線模式

	/// <summary>
	/// Server-reported chip balance, overwritten by Rcv_Stopdown and Rcv_ChangeCoin. DoBet only
	/// displays the balance minus the stake in UI.Coin and never changes this value.
	/// </summary>
	private int mPlayerHaveChip; //玩家身上帶有的籌碼數
	private int mCoinRate;      //換幣單位，可以用1來計，或是1000，這在單台的斜槓機都是如此的
                               //其他遊戲例如百人場，或是真人性質的，是1單位為十萬
	private byte mNowLine = 1;	//所得獎號時，計算那條線上已中獎
	private bool mIsLink;		//表現判斷是否中獎
	private bool mIsLast;		//表現判斷是否為最後一項判斷，以便清理
	/// <summary>
	/// Indexed by symbol 0..10. Once a symbol has paid, CheckLink ignores later starting checks of
	/// that symbol, so it is not paid twice in one spin. Allocated with 11 entries in InitSlot and
	/// cleared on every DoStartup.
	/// </summary>
	private bool[] mLinkKind;	//Link種類
	private int mGetPrize;		//分數
	/// <summary>
	/// Last non-zero bet multiple. BETAUTO and the chip check reuse it when mBetMultiple has been
	/// cleared to 0.
	/// </summary>
	private byte mBeforeBet;	//放置前一次的押注數

	private byte mBetMultiple;	//押注數
	private byte mGameMode;		//遊戲模式
	private byte mNextMode;		//下一次遊戲模式
	/// <summary>
	/// Symbol shared by all 15 cells when CheckAllTheSame succeeds, otherwise 0. GetPrizeName picks
	/// the record text from it.
	/// </summary>
	private int All_Index;		//是否是ALL
	private bool mAutoStop;		//是否快開
	private bool mForcedStop;	//表現判斷是否強制停止
	private int mCycle;			//遊戲循環次數
	private byte mGsGirls;		//顯示阿哥數
	private byte mReSendSerialNo;	//重送的 Serial ID
	/// <summary>
	/// Callback of the single pending delay. A new SetDelayByTime or SetDelayByAnim replaces it, so
	/// only the latest scheduled step runs.
	/// </summary>
	private System.Action	mDelayAction;
	/// <summary>
	/// Seconds DoAutoRun still waits before calling DoStartup. Once it drops below 0, the next
	/// DoAutoRun that passes CheckCanAutoRun starts a spin and parks the value at -1. DoEnd sets it
	/// to 1.2 s between auto spins.
	/// </summary>
	private float mAutoStartDelay = -1;
	/// <summary>
	/// Remaining seconds of the time-based delay. The value -1 means no countdown is running, and
	/// HandleDelayByTime checks for it so that a delay which has already fired does not fire again.
	/// </summary>
	private float mDelayTime = -1;
	/// <summary>
	/// Bonus countdown in whole seconds, starting from 10 and shown on mTime_Num. The value -1
	/// stops AutoPlayBonus.
	/// </summary>
	private float mAutoPlayDelay = -1;
	/// <summary>
	/// Seconds until an auto-mode card pick or attack in the bonus games; -1 disables it.
	/// Card_Click and Attack_Click reset it, so a manual click cancels the pending automatic one.
	/// </summary>
	private float mAutoOpenTime = -1;
	private float mReSendStartTime = -1;	//重送 Startup 時間
	private float mReSendStopTime = -1;		//重送 Stopdown 時間
	/// <summary>
	/// Measured with Time.realtimeSinceStartup instead of Time.deltaTime, so the bonus countdown
	/// keeps real seconds whatever the time scale is.
	/// </summary>
	private float mRealTick;				//真實經過時間
	private float mCalcSecond;				//倒數計算
    private float mBeforeTick;
	/// <summary>
	/// Stage entered when a delay without a callback finishes. It is ignored when a callback is
	/// set, because the callback then decides the next stage itself.
	/// </summary>
	private Const_TSGs.SlotStage mNextStage = Const_TSGs.SlotStage.IDLE;
	private Animation mDelayAnim;
	private string mDelayAnimName;

	//各遊戲物件
	private GameObject mGame1;
	private GameObject mGame2;
	private GameObject mGame3;
	private GameObject mFrame;

	//阿哥物件
	private GameObject[] mGirls;

	//線與連線
	private GameObject[] mLine;
	private GameObject[] mLink;
	private GameObject[] mReplace;

	//Bonus Title
	private GameObject mBonus;

	//押注及金額，(*10個數字)
	private GameObject mBet;
	private UILabel[] mBetLabel;

	//Bonus Game1動畫及音效
	private Animation mDoorAnim;

	//中3連線提示
	private GameObject mLine3;

	//雲
	private GameObject mCloud_Obj;
	private Animation mCloud_Anim;

	//Bonus game1燈籠
	private GameObject[] mLantern;

	//Bonus Game2倒數時間
	private UISprite[] mTime_Num;
	private GameObject mTime_Obj;

	//Bonus Game1得分
	private GameObject mGetMoneyArtObj;
	private OUINum mNum_GetMoneyArt;

	//Bonus Game1中獎Effect
	private GameObject mJPPrizeEffect;

	//Bonus Game1 Bonus Hit
	private GameObject mBonusMoneyArtObj;
	private OUINum2 mNum_BonusMoneyArt;
	private GameObject mBonusNumberObj;

	//Bonus Game1 Hits
	private GameObject mHitScore;
	private OUINum2 mNum_Score;

	//Bonus Game1 Hit計數
	private OUINum mNum_TSPrize;
	private OUINum2 mNum_Hits;

	//表示女主角眼的金光及主角頭上的光
	private GameObject mLight;
	private GameObject mEyes;

	//表現魔女宅卡的動畫參數及浮動字
	private bool mIsOpen;
	/// <summary>
	/// Zero-based index of the card the player opened, or -1 when none is open. Card_Open puts the
	/// prize picture on this card and decoys on the other three.
	/// </summary>
	private int mOpenIdx = -1;
	private int mBonusIdx;
	private int mBonusCnt;
	private int[] mOtherItem = new int[3];
	private Animation[] mCard;		//魔女宅卡動畫
	private UISprite[] mCard_Sprite;	//魔女卡內容

	//落下遊戲動畫，浮動字，音效，人物方向
	private Animation mHitAnim;
	private Animation mDieAnim;
	private GameObject mHitEffect;
	private GameObject mDieEffect;
	private GameObject mRole;
	private GameObject mDieAction;
	private GameObject mHitAction;
	private GameObject mRunAction;
	private byte mFaceDir = 2;		//1：表現人物面向左,2：表現人物面向右

	//Bonus Game1骰子數字
	private GameObject[] mFinger;
	private UISprite mDieItem;
	private UISprite mHitItem;
	private GameObject mItemRain;

	//Action雷射砲
	private GameObject mRush_Obj;
	private Animation mRush_Anim;
	private GameObject[] mAction_Obj;
	private Animation[] mAction_Anim;

	//Defense
	private GameObject mDefense_Obj;
	private Animation mDefense_Anim;

	//血與血球
	private GameObject mCutParticle_Obj;
	private ParticleSystem mCutParticle;

	//對戰文字
	private GameObject mFight;
	private GameObject mFail;
	private GameObject mSuccess;
	private Animation mFight_Anim;
	private Animation mFail_Anim;
	private Animation mSuccess_Anim;

	//砍人流血
	private GameObject mBlood_Obj;
	private ParticleSystem mBloodParticle;

	//遊戲二按鈕
	private GameObject mButtonParticle;

	//Total Hurt
	private GameObject TotalScore_Obj;
	private OUINum mNum_TotalScore;

	//轉盤物件與轉盤材質
	private GameObject[] mWheels;
	/// <summary>
	/// Scratch array of 11 materials, one per wheel face, reused for every wheel. It is filled in
	/// loaded order, from mBaseWheelMat, or copied from a renderer. In Unity, Renderer.materials
	/// hands back a copy, so every edit is written back through materials = mWheelMat.
	/// </summary>
	private Material[] mWheelMat;
	/// <summary>
	/// Dimmed face materials indexed by symbol 1..10. Slot 0 is never loaded. UpdateLink uses these
	/// for cells that are not on the winning line.
	/// </summary>
	private Material[] mWheelMat_Dark;
	private MeshRenderer[] mWheelMesh;
	/// <summary>
	/// Bright face materials indexed by symbol number, filled in LoadWheel by matching material
	/// names against the second name list. Slot 0 receives the duplicate entry of the first list,
	/// and it is what an empty strip slot (value 0) shows.
	/// </summary>
	private Material[] mBaseWheelMat;

	//聲音檔
	private TAudio[] mAud_Background;
	private TAudio[] mAud_Button;
	private TAudio[] mAud_Bonus1;
	private TAudio[] mAud_Bonus2;
	private TAudio[] mAud_Prize;

	//轉輪狀態：各轉輪動畫轉換旗標，到指定轉換點時改變旗標
	private byte[] mWheelStage = new byte[15];
	//表現人物旗標,1:右轉,2:左轉
	private int[] mMemPos = new int[15];
	//轉輪Index
	private float[] mWheelPos = new float[15];
	//加速度
	private float[] mOldWheelPos = new float[15];
	//表現中獎路線
	private float[] MAct = new float[15];

	//符合遊戲機制需要的物件
	private rTSGsLottery mLottery;
	private rTSGsLottery mOldLottery;
	/// <summary>
	/// Per-payline flag (0 or 1) set by DoLink. StartLink shows line object i whenever its flag is
	/// 1.
	/// </summary>
	private byte[] mLineSts = new byte[9];			//表現線路是否有出現
	/// <summary>
	/// Copy of mLinkSts for the most recently shown line. Once the scan ends, TurnBack plays the
	/// replace effect on the wild cells recorded here and then clears it.
	/// </summary>
	private byte[] mLastSts = new byte[15];			//Last線啟旗標
	/// <summary>
	/// Per-cell symbol of the line being shown, with 0 for cells not on it. UpdateLink lights every
	/// cell above 0, and Replace draws that symbol over wild cells.
	/// </summary>
	private byte[] mLinkSts = new byte[15];			//中獎線路狀態
	/// <summary>
	/// One strip of 11 slots per cell, holding symbols 1..10 plus one empty 0. RandomSlotNdx
	/// rebuilds it for every spin.
	/// </summary>
	private byte[][] mWheelVal;				//轉輪號碼

	//訊息提示
	private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
	public TUI_TSGirlsSlot UI
	{
		get { return GetUI(); }
	}
	public bool IsInitFinish
	{
		get { return mIsInitFinish; }
	}
	public int CoinRate
	{
		get { return mCoinRate; }
		set { mCoinRate = value; }
	}
	public int Cycle
	{
		get { return mCycle; }
		set { mCycle = value; }
	}
	/// <summary>
	/// Reads the prize from the last stop reply. mLottery is only created in InitSlot, so it is
	/// null before that coroutine runs.
	/// </summary>
	public int PrizeRate { get { return mLottery.Rate; } }	//得分
	public rTSGsLottery Lottery { get { return mLottery; } }	//號碼球
	public int PlayerHaveChip
	{
		get { return mPlayerHaveChip; }
		set { mPlayerHaveChip = value; }
	}
	public bool IsOffLine
	{
		get { return mIsOffLine; }
		set { mIsOffLine = value; }
	}
	public Const_TSGs.SlotStage Stage
	{
		get { return mStage; }
		// Assignment goes through SetStage, so every stage change in this class, including
		// entering a delay, passes through one place.
		set { SetStage(value); }
	}
	public bool AutoStop
	{
		get { return mAutoStop; }
		set { mAutoStop = value; }
	}
	/// <summary>
	/// Setting this resets the bonus, cycle and coin counters and copies QuickStop into mAutoStop.
	/// Reading it casts the base-class field back to this type.
	/// </summary>
	public TTsGsSlotAutoStop SlotAutoStopInfo { get { return GetSlotAutoStop(); } set { SetSlotAutoStop(value); } }
	public float CalcSecond
	{
		get { return mCalcSecond; }
		set { mCalcSecond = value; }
	}
	public float RealTick
	{
		get { return mRealTick; }
		set { mRealTick = value; }
	}

	/// <summary>
	/// Resets the local transform, looks up the UI and binds the audio sources, and only then
	/// starts InitSlot, because LoadAllAudio later fills the TAudio slots that InitAudio creates.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		transform.localPosition = Vector3.zero;
		transform.localEulerAngles = Vector3.zero;
		transform.localScale = new Vector3(1, 1, 1);

		mUI = GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
		Init();
		InitAudio();
		StartCoroutine(InitSlot());
	}

	/// <summary>
	/// Drops references to scene objects and materials, then releases every TAudio through
	/// Free_Audios. Afterwards the prize list is emptied and discarded.
	/// </summary>
	private void OnDestroy()
	{
		for (int i = 0; i < mWheelMat.Length; ++i) { mWheelMat[i] = null; }
		for (int i = 0; i < mWheelMat_Dark.Length; ++i) { mWheelMat_Dark[i] = null; }
		for (int i = 0; i < mWheelMesh.Length; ++i) { mWheelMesh[i] = null; }
		for (int i = 0; i < mWheels.Length; ++i) { mWheels[i] = null; }

		for (int i = 0; i < mBetLabel.Length; ++i) { mBetLabel[i] = null; }

		for (int i = 0; i < mGirls.Length; ++i) { mGirls[i] = null; }

		for (int i = 0; i < mLine.Length; ++i) { mLine[i] = null; }

		for (int i = 0; i < mLink.Length; ++i) { mLink[i] = null; }

		for (int i = 0; i < mCard.Length; ++i) { mCard[i] = null; }

		for (int i = 0; i < mCard_Sprite.Length; ++i) { mCard_Sprite[i] = null; }

		for (int i = 0; i < mReplace.Length; ++i) { mReplace[i] = null; }

		for (int i = 0; i < mFinger.Length; ++i) { mFinger[i] = null; }

		for (int i = 0; i < mLantern.Length; i++) { mLantern[i] = null; }


		mBet = null;

		mHitScore = null;
		mNum_Score = null;
		mNum_Hits = null;

		mDieAnim = null;
		mHitAnim = null;
		mHitEffect = null;
		mDieEffect = null;
		mDieAction = null;
		mHitAction = null;
		mRunAction = null;

		mRole = null;

		mDieItem = null;
		mHitItem = null;
		mItemRain = null;

		mCloud_Obj = null;
		mCloud_Anim = null;


		for (int i = 0; i < mAction_Anim.Length; ++i) { mAction_Anim[i] = null; }
		for (int i = 0; i < mAction_Obj.Length; ++i) { mAction_Obj[i] = null; }
		mDefense_Anim = null;
		mDefense_Obj = null;
		mRush_Anim = null;
		mRush_Obj = null;

		mCutParticle = null;
		mCutParticle_Obj = null;

		mBlood_Obj = null;
		mBloodParticle = null;

		mButtonParticle = null;

		mFight = null;
		mFight_Anim = null;
		mFail = null;
		mFight_Anim = null;
		mSuccess = null;
		mSuccess_Anim = null;

		mNum_TotalScore = null;
		TotalScore_Obj = null;

		for (int i = 0; i < mTime_Num.Length; ++i) { mTime_Num[i] = null; }
		mTime_Obj = null;

		mNum_GetMoneyArt = null;
		mGetMoneyArtObj = null;
		mNum_TSPrize = null;

		mNum_BonusMoneyArt = null;
		mBonusNumberObj = null;
		mBonusMoneyArtObj = null;

		mJPPrizeEffect = null;
		mLight = null;
		mEyes = null;
		mBonus = null;
		mFrame = null;
		mLine3 = null;

		mGame1 = null;
		mGame2 = null;
		mGame3 = null;

		Free_Audios();
		mDelayAnim = null;
		mPrizeList.Clear();
		mPrizeList.TrimExcess();
		mPrizeList = null;
	}

	//遊戲初始化
	private IEnumerator InitSlot()
	{

		//初始化重要變數
		mLottery = new rTSGsLottery(true);
		mOldLottery = new rTSGsLottery(true);
		// Fifteen strips; LoadWheel allocates each row, so it must run after this line.
		mWheelVal = new byte[15][];
		// One flag per symbol 0..10, matching the symbol rows of mRateList.
		mLinkKind = new bool[11];

		// Starts in the normal reel game. ChangeGameMode later switches mGameMode to 2 or 3.
		mGameMode = 1;

		// Seeds the previous result with symbol 1 on every cell, so the first spin's RandomSlotNdx
		// keeps a real symbol on the face that is centered.
		for (int i = 0; i < mOldLottery.Lottery.Length; i++) { mOldLottery.Lottery[i] = 1; }
		ClearLinkKind();

		//載入遊戲元件
		LoadSlotComponent();

		//載入轉輪圖檔一定要放置於此
		string s = "file://" + Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/Mats/Mat_Slot.unity3d";
		System.Uri fileUri = new System.Uri(s);
		s = fileUri.AbsoluteUri;

		WWW www = new WWW(s);
		if (www == null)
			Debug.Log("Not Load ");
		// Suspends until the bundle has downloaded. LoadWheel, LoadLine and LoadLine3 all read
		// materials from this one bundle, so they run before it is unloaded.
		yield return www;

		if (www != null)
		{
			LoadWheel(www);
			LoadLine(www);
			LoadLine3(www);
		}

		// Unload(false) frees the bundle but keeps the materials already loaded from it, which the
		// wheel and line renderers still use.
		www.assetBundle.Unload(false);
		www.Dispose();
		www = null;

		LoadPool();
		LoadCutGameParticle();
		LoadButton();

		// Each audio group loads in turn. The background group also starts the first background
		// track as soon as it is done.
		yield return StartCoroutine(LoadAllAudio("Aud_Background"));
		yield return StartCoroutine(LoadAllAudio("Aud_Button"));
		yield return StartCoroutine(LoadAllAudio("Aud_Bonus1"));
		yield return StartCoroutine(LoadAllAudio("Aud_Bonus2"));
		yield return StartCoroutine(LoadAllAudio("Aud_Prize"));

		LoadPrizeRecord();

		// Creates default auto-stop settings; through the property setter this also resets the
		// auto-stop counters.
		SlotAutoStopInfo = new TTsGsSlotAutoStop();

		UI.Bet.Value = 0;
		// Clears the bet to 0, refreshing all 18 bet labels and the coin display before play is
		// allowed.
		DoBet((byte)SlotBetKind.Clear);

		mIsInitFinish = true;
	}

	//設置鑲片
	private void SetPic()
	{
		// Runs only when LangKind is not eLangKind.Ch. It swaps the four button sprites, the prize
		// title and several captions to sprite names carrying the language suffix, and hides the
		// unsuffixed result captions.
		if (GameInfo.LangKind != (int)eLangKind.Ch)
		{
			GameObject vObj = null;
			UIButton vButton = null;
			UISprite vPic = null;

			vObj = mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button01").gameObject;
			vButton = vObj.GetComponent<UIButton>();
			vButton.normalSprite = "q01" + GameInfo.RoleMgr.LanguageString;
			vButton.pressedSprite = "q02" + GameInfo.RoleMgr.LanguageString;
			vObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "q01" + GameInfo.RoleMgr.LanguageString;

			vObj = mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button02").gameObject;
			vButton = vObj.GetComponent<UIButton>();
			vButton.normalSprite = "p01" + GameInfo.RoleMgr.LanguageString;
			vButton.pressedSprite = "p02" + GameInfo.RoleMgr.LanguageString;
			vObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "p01" + GameInfo.RoleMgr.LanguageString;

			vObj = mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button03").gameObject;
			vButton = vObj.GetComponent<UIButton>();
			vButton.normalSprite = "o01" + GameInfo.RoleMgr.LanguageString;
			vButton.pressedSprite = "o02" + GameInfo.RoleMgr.LanguageString;
			vObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "o01" + GameInfo.RoleMgr.LanguageString;

			vObj = mUI.FindChild("Panel_TsSlot/UI_TS00/01/Button04").gameObject;
			vButton = vObj.GetComponent<UIButton>();
			vButton.normalSprite = "n01" + GameInfo.RoleMgr.LanguageString;
			vButton.pressedSprite = "n02" + GameInfo.RoleMgr.LanguageString;
			vObj.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "n01" + GameInfo.RoleMgr.LanguageString;

			vPic = mUI.FindChild("Panel_TsSlot/UI_TS00/01/PrizeMoney/TU").GetComponent<UISprite>();
			vPic.spriteName = "T_U" + GameInfo.RoleMgr.LanguageString;
			vPic.width = 128;
			vPic.height = 64;
			mUI.FindChild("Panel_TsSlot/UI_TS00/01/PrizeMoney/TU").transform.localPosition = new Vector3(-12, 3);

			vPic = mUI.FindChild("Panel_TsSlot/InfoContainer/SlotInfo").GetComponent<UISprite>();
			vPic.spriteName = "UI_BACK" + GameInfo.RoleMgr.LanguageString;

			vPic = mUI.FindChild("Panel_TsSlot/UI_TS00/Damage/D").GetComponent<UISprite>();
			vPic.spriteName = "D" + GameInfo.RoleMgr.LanguageString;

			vPic = mUI.FindChild("Panel_TsSlot/UI_TS00/Score/Hurt").GetComponent<UISprite>();
			vPic.spriteName = "hurt" + GameInfo.RoleMgr.LanguageString;

			vPic = mUI.FindChild("Panel_TsSlot/UI_TS00/GetMoneyArt/TextSprite").GetComponent<UISprite>();
			vPic.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;

			mUI.FindChild("Item_TsSlot/UI_TS03/Failure").gameObject.SetActive(false);
			mUI.FindChild("Item_TsSlot/UI_TS03/Success").gameObject.SetActive(false);
		}

	}

	//載入遊戲元件
	private void LoadSlotComponent()
	{
#region Load Game Component

		// Only the normal game panel starts active. ChangeGameMode swaps the three panels later.
		mGame1 = mUI.FindChild("Item_TsSlot/UI_TS01");
		mGame1.SetActive(true);
		mGame2 = mUI.FindChild("Item_TsSlot/UI_TS02");
		mGame2.SetActive(false);
		mGame3 = mUI.FindChild("Item_TsSlot/UI_TS03");
		mGame3.SetActive(false);

		mFrame = mUI.FindChild("Panel_TsSlot/UI_TS00/01");

		mCloud_Obj = mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P6");
		mCloud_Anim = mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P6").GetComponent<Animation>();
		mCloud_Anim.wrapMode = WrapMode.Once;
		mCloud_Obj.SetActive(false);

		mLantern = new GameObject[3];
		for (int i = 0; i < mLantern.Length; ++i)
		{
			mLantern[i] = mUI.FindChild("Panel_TsSlot/" + mLantern_Name[i]);
			mLantern[i].SetActive(false);
		}

		// Four decoration figures, all hidden until HandlePool shows them based on the cycle count
		// and mGsGirls.
		mGirls = new GameObject[4];
		for (int i = 0; i < mGirls.Length; ++i)
		{
			mGirls[i] = mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/B0" + (i + 1));
			mGirls[i].SetActive(false);
		}

		mLight = mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P07/01");
		mLight.SetActive(false);
		mEyes = mUI.FindChild("Item_TsSlot/UI_TS01/TS_Panl/Back/P07/Eyes");
		mEyes.SetActive(false);

		mBet = mUI.FindChild("Panel_TsSlot/UI_TS00/01/Bet"); //押注數字原始位置

		// Eighteen labels, RI01..RI09 first and LI01..LI09 after, all showing the same bet
		// multiple through SetBetNum.
		mBetLabel = new UILabel[18];

		int Ndx = 0;
		for (int i = 0; i <= 1; i++) //數字出現在兩邊，共有兩種數字
		{
			for (int j = 1; j < 10; j++)
			{
				string path = string.Empty;
				if (i == 0)
					path = "RI0" + j + "/L01";
				else
					path = "LI0" + j + "/L01";

				mBetLabel[Ndx] = mUI.FindChild("Panel_TsSlot/UI_TS00/01/Bet/" + path).GetComponent<UILabel>();
				Ndx++;
			}
		}

		mLine = new GameObject[9];
		for (int i = 0; i < 9; ++i)
		{
			mLine[i] = mUI.FindChild("Item_TsSlot/UI_TS01/P/Line/Line_k/Line" + (i + 1) + "_k");
			mLine[i].SetActive(false);
		}

		mLine3 = mUI.FindChild("Item_TsSlot/UI_TS01/P/LINE3");
		mLine3.SetActive(false);

		mBonus = mUI.FindChild("Item_TsSlot/UI_TS01/P/Bonus");
		mBonus.SetActive(false);

		// Highlight objects named 01..15, zero-padded below 10, one per grid cell in the same
		// order as the lottery array.
		mLink = new GameObject[15];
		for (int i = 0; i < 15; ++i)
		{
			string k = (i + 1).ToString();
			if (i < 9) k = "0" + k;
			mLink[i] = mUI.FindChild("Item_TsSlot/UI_TS01/P/Line2/" + k);
			mLink[i].SetActive(false);
		}

		// One wild-replacement particle per cell, set not to loop so each activation plays once.
		mReplace = new GameObject[15];
		for (int i = 0; i < 15; ++i)
		{
			string k = (i + 1).ToString();
			if (i < 9) k = "Replace_0" + k;
			else k = "Replace_" + k;
			mReplace[i] = mUI.FindChild("Item_TsSlot/UI_TS01/P/Replace/" + k);
			var ps = mReplace[i].GetComponent<ParticleSystem>();
			ps.loop = false;
			mReplace[i].SetActive(false);
		}

		// The four pickable cards of bonus game 1. Each is clamped on its last frame after the
		// flip, so the revealed picture stays visible.
		mCard = new Animation[4];
		mCard_Sprite = new UISprite[4];
		for (int i = 0; i < mCard.Length; ++i)
		{
			mCard[i] = mUI.FindChild("Item_TsSlot/UI_TS02/CARD/" + (i + 1)).GetComponent<Animation>();
			mCard[i].wrapMode = WrapMode.ClampForever;
			mCard_Sprite[i] = mUI.FindChild("Item_TsSlot/UI_TS02/CARD/" + (i + 1) + "/I/01").GetComponent<UISprite>();
		}

		mDieItem = mUI.FindChild("Item_TsSlot/UI_TS02/B001/P2/T1/01").GetComponent<UISprite>();
		mHitItem = mUI.FindChild("Item_TsSlot/UI_TS02/B001/P3/T2/01").GetComponent<UISprite>();
		mItemRain = mUI.FindChild("Item_TsSlot/UI_TS02/P1");
		mItemRain.SetActive(false);

		mRole = mUI.FindChild("Item_TsSlot/UI_TS02/B001");
		mHitAnim = mUI.FindChild("Item_TsSlot/UI_TS02/B001/P3").GetComponent<Animation>();
		mDieAnim = mUI.FindChild("Item_TsSlot/UI_TS02/B001/P2").GetComponent<Animation>();
		mHitEffect = mUI.FindChild("Item_TsSlot/UI_TS02/B001/P3");
		mDieEffect = mUI.FindChild("Item_TsSlot/UI_TS02/B001/P2");
		mDieAction = mUI.FindChild("Item_TsSlot/UI_TS02/B001/D1E");
		mHitAction = mUI.FindChild("Item_TsSlot/UI_TS02/B001/Dizzy");
		mRunAction = mUI.FindChild("Item_TsSlot/UI_TS02/B001/RUN");

		mHitScore = mUI.FindChild("Panel_TsSlot/UI_TS00/Score");
		// Score pop-up digits. They start at scale 0 and appear through TweenScale when a hit
		// lands.
		mNum_Score = mUI.FindChild("Panel_TsSlot/UI_TS00/Score/Number").AddComponent<OUINum2>();
		mNum_Score.Init("bonus_NO_", eNumKind.HIDE, 0, 0, eNumAligh.Left);
		mHitScore.transform.localScale = Vector3.zero;

		// Two digit sprites for the bonus countdown: index 0 is the tens digit and index 1 the
		// units digit.
		mTime_Num = new UISprite[2];
		mTime_Obj = mUI.FindChild("Panel_TsSlot/UI_TS00/Time").gameObject;
		mTime_Obj.transform.localPosition = new Vector3(70, 120, 0);
		mTime_Num[0] = mUI.FindChild("Panel_TsSlot/UI_TS00/Time/Num_0").GetComponent<UISprite>();
		mTime_Num[1] = mUI.FindChild("Panel_TsSlot/UI_TS00/Time/Num_1").GetComponent<UISprite>();
		mTime_Obj.SetActive(false);

		mJPPrizeEffect = mUI.FindChild("Panel_TsSlot/UI_TS00/01/ALLBDU");
		mJPPrizeEffect.SetActive(false);

		TotalScore_Obj = mUI.FindChild("Panel_TsSlot/UI_TS00/Damage");
		mNum_TotalScore = mUI.FindChild("Panel_TsSlot/UI_TS00/Damage/Number").AddComponent<OUINum>();
		mNum_TotalScore.Init("D_", eNumKind.ALL, 0, 0);
		TotalScore_Obj.transform.localScale = Vector3.zero;

		mGetMoneyArtObj = mUI.FindChild("Panel_TsSlot/UI_TS00/GetMoneyArt");
		mNum_GetMoneyArt = mGetMoneyArtObj.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
		UIPanel vPanel = mGetMoneyArtObj.GetComponent<UIPanel>();
		vPanel.depth = 30;
		mNum_GetMoneyArt.Init("Get gold", eNumKind.HIDE, 0, 0);
		mGetMoneyArtObj.transform.localPosition = new Vector3(-70, -70, 0);
		mGetMoneyArtObj.transform.localScale = Vector3.zero;

		mNum_Hits = mUI.FindChild("Panel_TsSlot/UI_TS00/BonusMoneyArt/HITS/Number").AddComponent<OUINum2>();
		mNum_Hits.Init("Get gold", eNumKind.HIDE, 0, 0, eNumAligh.Left);

		mBonusMoneyArtObj = mUI.FindChild("Panel_TsSlot/UI_TS00/BonusMoneyArt");
		mBonusNumberObj = mUI.FindChild("Panel_TsSlot/UI_TS00/BonusMoneyArt/Number");
		mNum_BonusMoneyArt = mBonusMoneyArtObj.transform.FindChild("Number").gameObject.AddComponent<OUINum2>();
		mNum_BonusMoneyArt.Init("Get gold", eNumKind.HIDE, 0, 0, eNumAligh.Left);
		mBonusMoneyArtObj.transform.localScale = Vector3.zero;


		// Nine opponent objects, B1_1..B3_3, for bonus game 2. mBonusIdx picks the active one, and
		// GetBsNowObjIndex maps it to one of three animation sets.
		mAction_Obj = new GameObject[9];
		mAction_Anim = new Animation[9];
		for (int j = 0; j < mAction_Obj.Length; ++j)
		{
			mAction_Obj[j] = mUI.FindChild("Item_TsSlot/UI_TS03/" + mB2ObjName[j]).gameObject;
			mAction_Anim[j] = mUI.FindChild("Item_TsSlot/UI_TS03/" + mB2ObjName[j]).GetComponent<Animation>();
		}

		mDefense_Obj = mUI.FindChild("Item_TsSlot/UI_TS03/Defense").gameObject;
		mDefense_Anim = mUI.FindChild("Item_TsSlot/UI_TS03/Defense/Defense_1").GetComponent<Animation>();

		mRush_Obj = mUI.FindChild("Item_TsSlot/UI_TS03/RUSH").gameObject;
		mRush_Anim = mUI.FindChild("Item_TsSlot/UI_TS03/RUSH").GetComponent<Animation>();
		mRush_Anim.wrapMode = WrapMode.Once;

		mCutParticle_Obj = mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P01").gameObject;
		mCutParticle = mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P01").GetComponent<ParticleSystem>();
		mCutParticle.loop = false;

		mBlood_Obj = mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P02").gameObject;
		mBloodParticle = mUI.FindChild("Item_TsSlot/UI_TS03/ATKi_P/P02").GetComponent<ParticleSystem>();
		mBloodParticle.loop = false;

		mButtonParticle = mUI.FindChild("Item_TsSlot/UI_TS03/Buttn/Particle").gameObject;

		mFight = mUI.FindChild("Item_TsSlot/UI_TS03/Fight").gameObject;
		mFight_Anim = mFight.GetComponent<Animation>();
		mFight_Anim.wrapMode = WrapMode.Once;

		// The result captions are looked up with the current language suffix appended, so the
		// scene must contain Failure and Success objects carrying that suffix.
		mFail = mUI.FindChild("Item_TsSlot/UI_TS03/Failure" + GameInfo.RoleMgr.LanguageString).gameObject;
		mFail_Anim = mFail.GetComponent<Animation>();
		mFail_Anim.wrapMode = WrapMode.Once;

		mSuccess = mUI.FindChild("Item_TsSlot/UI_TS03/Success" + GameInfo.RoleMgr.LanguageString).gameObject;
		mSuccess_Anim = mSuccess.GetComponent<Animation>();
		mSuccess_Anim.wrapMode = WrapMode.Once;

		mDoorAnim = mUI.FindChild("Panel_TsSlot/UI_TS00/Door").GetComponent<Animation>();
		mDoorAnim.wrapMode = WrapMode.Once;

		// The finger pointers over the cards loop continuously. OpenOtherCard hides the ones over
		// cards that were not picked.
		Animation vAnim = mUI.FindChild("Item_TsSlot/UI_TS02/CARD/F").GetComponent<Animation>();
		vAnim.wrapMode = WrapMode.Loop;
		mFinger = new GameObject[4];
		for (int i = 0; i < mFinger.Length; ++i)
		{
			mFinger[i] = mUI.FindChild("Item_TsSlot/UI_TS02/CARD/F/F" + (i + 1)).gameObject;
		}

		mNum_TSPrize = mUI.FindChild("Panel_TsSlot/UI_TS00/01/PrizeMoney/Number").gameObject.AddComponent<OUINum>();
		mNum_TSPrize.Init("Get gold", eNumKind.ALL, 0, 0);
		#endregion
	}

	//Load Resources
	//-讀取大轉輪材質及號碼設定
	private void LoadWheel(WWW awww)
	{
		// Eleven materials, one per wheel face. mWheelMat gets the first name list in order, and
		// mWheelMat_Dark[j] gets dark name j - 1 for j of 1 or more.
		mWheelMesh = new MeshRenderer[15];
		mWheels = new GameObject[15];
		mWheelMat = new Material[11];
		mWheelMat_Dark = new Material[11];
		mBaseWheelMat = new Material[11];

		//讀取符合號碼的材質
		for (int j = 0; j < 11; ++j)
		{
			mWheelMat[j] = awww.assetBundle.LoadAsset(mWheelMatName[0][j]) as Material;
			if (j > 0)
				mWheelMat_Dark[j] = awww.assetBundle.LoadAsset(mWheelMatName[2][j - 1]) as Material;

			// Maps each loaded material to its symbol number by its 1-based position in the second
			// name list. Example: the first entry, UI_Ts_03h_mat, sits at position 3 of that list,
			// so base[3] gets it. The same name comes up again at j = 3, finds base[3] already
			// filled, and lands in base[0].
			int ndx = GetWheelMatNameIdx(mWheelMat[j].name);

			if (ndx != -1)
			{
				if (mBaseWheelMat[ndx] == null) mBaseWheelMat[ndx] = mWheelMat[j];
				else mBaseWheelMat[0] = mWheelMat[j];
			}
		}

		//讀取轉輪物件
		for (int i = 0; i < 15; ++i)
		{
			string k = "Item_TsSlot/UI_TS01/Item_TS/whell/whell_01h_" + (i + 1);
			mWheelMesh[i] = mUI.FindChild(k).GetComponent<MeshRenderer>();
			// Every wheel starts with the faces in loaded order. Stage 1 of the first spin
			// replaces them from mWheelVal.
			mWheelMesh[i].materials = mWheelMat;
			mWheels[i] = mUI.FindChild(k);
			mWheelVal[i] = new byte[11];

			//再此亂數出一亂數表
			RandomSlotNdx(i);
		}
	}

	//讀取遊戲線條
	private void LoadLine(WWW awww)
	{
		//讀取遊戲線條材質
		for (int i = 0; i < 9; ++i)
		{
			// The fourth name list supplies one material per payline object, Line1_k..Line9_k, in
			// that order.
			var vMat = awww.assetBundle.LoadAsset(mWheelMatName[3][i]) as Material;

			string k = "Item_TsSlot/UI_TS01/P/Line/Line_k/Line" + (i + 1) + "_k";
			MeshRenderer k1 = mUI.FindChild(k).GetComponent<MeshRenderer>();
			k1.material = vMat;
		}
	}

	private void LoadLine3(WWW awww)
	{
		// One shared material for all 15 cells of the all-same overlay.
		Material vMat = awww.assetBundle.LoadAsset("Line3_mat") as Material;

		for (int i = 1; i <= 15; ++i)
		{
			string k = "Item_TsSlot/UI_TS01/P/LINE3/" + i;
			MeshRenderer k1 = mUI.FindChild(k).GetComponent<MeshRenderer>();
			k1.material = vMat;
		}
	}

	//Load Getting Resource Number
	private int GetWheelMatNameIdx(string vMatName)
	{
		// Returns the 1-based position of the name in the second list, or -1 when it is absent; in
		// that case LoadWheel leaves the material out of mBaseWheelMat.
		for (int i = 0; i < mWheelMatName[1].Length; ++i)
		{
			if (vMatName == mWheelMatName[1][i])
			{
				return i + 1;
			}
		}

		return -1;
	}

	//載入Pool
	private void LoadPool()
	{
		string k = "Item_TsSlot/UI_TS01/TS_Panl/Back/P05";
		var ps = mUI.FindChild(k).GetComponent<ParticleSystem>();
	}

	//載入對戰砍人的血與血球
	private void LoadCutGameParticle()
	{
		string k = "Item_TsSlot/UI_TS03/ATKi_P/P02/02";
		var ps = mUI.FindChild(k).GetComponent<ParticleSystem>();
	}

	//載入按鈕
	private void LoadButton()
	{
		//綁定按鈕
		string vPath = "Panel_TsSlot/UI_TS00/01/";

		// Binds Button01..Button04 and cards 1..4, each with its number as click data. Card_Click
		// turns that number into a zero-based card index.
		for (int i = 1; i <= 4; ++i)
		{
			mUI.OnUIClick(vPath + "Button0" + i, new OnUIClickEvent(Button_Click), (byte)(i));
			mUI.OnUIClick("Item_TsSlot/UI_TS02/CARD/" + i.ToString(), new OnUIClickEvent(Card_Click), (byte)(i));
		}

		mUI.OnUIClick("Item_TsSlot/UI_TS03/Buttn/Image Button", new OnUIClickEvent(Attack_Click), null);
	}

	private void Button_Click(object vObject)
	{
		// Every click is ignored while IsAuto is true. The bet buttons act only in IDLE, and Stop
		// acts only during the Stop stage, through SetForcedStop.
		byte vButtonNo = (byte)vObject;
		if (IsAuto == true) return;
		switch (vButtonNo)
		{
			case (byte)SlotButtonKind.Single:			//單次押注(一線)
				{
					if (CheckCanBet() == false)
						break;

					mAud_Button[2].Play();
					DoBet((byte)SlotBetKind.Minus);
					break;
				}
			case (byte)SlotButtonKind.MaxPress:				//押最大線
				{
					if (CheckCanBet() == false)
						break;

					mAud_Button[3].Play();
					DoBet((byte)SlotBetKind.Add);
					break;
				}
			case (byte)SlotButtonKind.Stop:				//快停
				{
					SetForcedStop(true);
					break;
				}
			case (byte)SlotButtonKind.Start:				//啟動旋轉轉輪
				{
					if (CheckCanStartup() == false)
						break;

					mAud_Button[0].Play();
					DoStartup();
					break;
				}
			default:
				break;
		}
	}

	private void Card_Click(object vObject)
	{
		// Accepted only in BS1_Start and only once per round, because mIsOpen blocks further picks
		// until ResetRun clears it. A pick also cancels the countdown and the auto-pick timer.
		if (Stage != Const_TSGs.SlotStage.BS1_Start) return;

		if (mIsOpen == true) return;
		mAud_Bonus1[0].Play();
		mTime_Obj.SetActive(false);
		mAutoPlayDelay = -1;
		mAutoOpenTime = -1;

		byte vPoint = (byte)vObject;
		// Button data runs 1..4 and is converted to 0..3 for mCard and mCard_Sprite.
		if (vPoint > 0)
			vPoint--;

		mOpenIdx = vPoint;

		// Offline, the result is produced locally. Online, the stop request goes out, and
		// Rcv_Stopdown calls Card_Open when the reply arrives in mode 2.
		if (IsOffLine == true)
		{
			mIsOpen = true;
			mBonusIdx = UnityEngine.Random.Range(1, 9);
			Card_Open();
		}
		else
		{
			mIsOpen = true;
			Send_Stopdown();
		}
	}
	private void Card_Open()
	{
		// The picked card shows the picture from GetCardIndex. The other three get distinct
		// pictures drawn from the rest; each is removed from vItem once used, so none repeats.
		mBonusIdx = GetCardIndex();

		List<int> vItem = new List<int>();
		for (int i = 1; i <= 8; ++i)
		{
			if (i != mBonusIdx)
				vItem.Add(i);
		}

		for (int i = 0; i < 3; ++i)
		{
			int ndx = UnityEngine.Random.Range(1, vItem.Count);
			mOtherItem[i] = vItem[ndx];
			vItem.RemoveAt(ndx);
		}

		vItem.Clear();

		int n = 0;
		for (int i = 0; i < 4; ++i)
		{
			if (mOpenIdx == (byte)i)
			{
				mCard_Sprite[i].spriteName = "0" + mBonusIdx;
			}
			else
			{
				mCard_Sprite[i].spriteName = "0" + mOtherItem[n];
				n++;
			}
		}

		// Offline, the next mode is random, 1 or 2, since the upper bound of Range is exclusive.
		// Mode 1 ends the bonus: the die picture and effect are used, and mIsLast marks the final
		// round. Any other mode uses the hit picture and play continues.
		if (IsOffLine == true)
			mNextMode = (byte)UnityEngine.Random.Range(1, 3);

		if (mNextMode == 1)
		{
			mDieItem.spriteName = "0" + mBonusIdx;
			mIsLast = true;
		}
		else
		{
			mHitItem.spriteName = "0" + mBonusIdx;
			mIsLast = false;
		}

		// Setting speed to 1 undoes the freeze (time 0, speed 0) applied by InitDropGame and
		// ResetRun.
		mCard[mOpenIdx]["B2_CARD1_A"].speed = 1;
		mCard[mOpenIdx].Play("B2_CARD1_A");

		mAud_Bonus1[3].Play();

		StartCoroutine(OpenOtherCard((byte)mOpenIdx));

		// DropAction runs after 0.5 s. Until then the stage sits in DelayByTime, so further clicks
		// are rejected.
		SetDelayByTime(Const_TSGs.SlotStage.None, 0.5f, DropAction);
	}

	//取得魔女宅配毛筆圖片號碼
	private int GetCardIndex()
	{
		// Maps the first lottery byte to a picture number from 1 to 8; any value not listed falls
		// back to 3. Example: 50 gives picture 01.
		switch (mLottery.Lottery[0])
		{
			case 5: return 3;
			case 10: return 5;
			case 15: return 8;
			case 20: return 4;
			case 30: return 6;
			case 50: return 1;
			case 100: return 7;
			case 200: return 2;
			default:
				return 3;
		}
	}

	//開啟其他魔女毛筆
	private IEnumerator OpenOtherCard(byte vIndex)
	{
		// Hides the fingers over the unpicked cards, then flips those three cards 0.2 s later so
		// they follow the chosen one.
		for (int i = 0; i < mFinger.Length; ++i)
		{
			if (i == vIndex) continue;
			mFinger[i].SetActive(false);
		}
		yield return new WaitForSeconds(0.2f);
		for (int i = 0; i < mCard.Length; ++i)
		{
			if (i == vIndex) continue;
			mCard[i]["B2_CARD1_A"].speed = 1;
			mCard[i].Play("B2_CARD1_A");
		}
	}

	/// <summary>
	/// Empty override; all setup happens in Awake and InitSlot.
	/// </summary>
	protected override void Start()
	{
	}

	//固定更新
	protected override void Update()
	{
		// Nothing runs until InitSlot finishes. Delays are handled before DoRunning and the mode
		// updates, so a delay that expires this frame can change the stage those helpers see. Each
		// helper checks its own stage or mode before doing any work.
		if (mIsInitFinish == false) return;

		// Real seconds since the previous frame, used by AutoPlayBonus.
		mRealTick = Time.realtimeSinceStartup - mBeforeTick;
		mBeforeTick = Time.realtimeSinceStartup;
		base.Update();
		HandelDelay();
		DoRunning();
		DoEnd();
		UpdateDropGame();
		UpdateCutGame();
		UpdateReSendStart();
		UpdateReSendStop();
	}

	protected override void Init()
	{
	}

	//是否啟動自動
	protected override void SetIsAuto(bool vIsAuto)
	{
		// Turning auto-play on in the reel game sets a 1 s start delay. In either bonus game it
		// arms the 2 s auto-pick timer that UpdateAutoPlayBs1 or UpdateAutoPlayBs2 reads.
		base.SetIsAuto(vIsAuto);

		if (vIsAuto == false)
		{
			mUI.FindChild("Panel_TsSlot/UI_TS00/Button_Auto/Background").GetComponent<UISprite>().spriteName = "e01";
		}
		else
		{
			mUI.FindChild("Panel_TsSlot/UI_TS00/Button_Auto/Background").GetComponent<UISprite>().spriteName = "e02";
			switch (mGameMode)
			{
				case 1:
					mAutoStartDelay = 1;
					Button_Click((byte)SlotButtonKind.Start);
					break;
				case 2:
				case 3:
					mAutoOpenTime = 2f;
					break;
			}
		}
	}
	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
		if (UI.RegID != null)
			UI.RegID.Value = vRegID;
	}
	protected override void SetTableID(ushort vTableID)
	{
		base.SetTableID(vTableID);
		if (UI.TableID != null)
			UI.TableID.Value = vTableID;
	}
	private TUI_TSGirlsSlot GetUI() { return (TUI_TSGirlsSlot)mUI; }

	#region 檢查
	public override bool CheckCanStopdown()
	{
		return true;
	}
	/// <summary>
	/// DoBalance goes ahead only in GOAL. DoRunning sets GOAL when every cell has settled, and the
	/// delay chain sets it again after each line has been shown.
	/// </summary>
	public override bool CheckCanBalance()
	{
		if (Stage == Const_TSGs.SlotStage.GOAL) return true;
		return false; //Balance 要到 GOAL 的時後，就會中斷，得另外作招喚
	}
	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		return true;
	}
	public override bool CheckIsBonusOver(object vValue = null)
	{
		return true;
	}
	public override bool CheckCanAutoRun()
	{
		if (IsAuto == false) return false;
		if (Stage != Const_TSGs.SlotStage.IDLE) return false;

		return true;
	}
	public override bool CheckCanBet()
	{
		if (Stage != Const_TSGs.SlotStage.IDLE) return false; //是否可以押注
		return true;
	}
	public override bool CheckCanStartup()
	{
		// Needs IDLE, a current or remembered bet, and enough chips for nine lines at that bet.
		// When chips are short it calls DoRate instead of starting.
		if (Stage != Const_TSGs.SlotStage.IDLE) return false;

		if (CheckBetRecord() == false) return false;
		if (CheckHaveChip() == false)
		{
			DoRate();
			return false;
		}
			

		return true;
	}
    private bool CheckHaveChip()
    {
        // Example: with mBetMultiple cleared to 0 and mBeforeBet at 4, a spin needs at least 36
        // chips.
        int vBetMultiple = mBetMultiple;
        if (vBetMultiple == 0)
            vBetMultiple = mBeforeBet;

        if (mPlayerHaveChip < (vBetMultiple * 9))
            return false;

        return true;
    }

	#endregion 檢查

	//進入遊戲
	public override void DoInto(object vValue = null)
	{
		// Reads two bytes: the bet multiple, then the next mode. A zero bet sets mBeforeBet to 1,
		// so CheckBetRecord passes on the first start.
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;

		mBetMultiple = vMsg.ReadByte();
		mNextMode = vMsg.ReadByte();
		// Shows the current jackpot value on the prize counter through SetPrize kind 7.
		SetPrize(7, GameInfo.JPMgr.TsGirlsPrize);

		if (mBetMultiple == 0)
			mBeforeBet = 1;

		Cycle = 0;
		mGsGirls = 0;

		SetBetNum();
		// Only mode 1 is handled here: the cloud intro runs and the stage becomes IDLE.
		switch (mNextMode)
		{
			case 1: 	//啟始到遊戲一
				{
					StartCoroutine(ShowCloud());
					Stage = Const_TSGs.SlotStage.IDLE;
					break;
				}
		}
	}
	//Record
	public override void DoRecord(object vValue = null)
	{
		int vPrize = (int)vValue;
		string vTime = string.Empty;
		string vPlayer = string.Empty;
		string vPrizeName = string.Empty;
		string vPrizeValue = string.Empty;

		vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " "
			+ GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");

		vPrizeValue = vPrize.ToString();

		// The player tag is a two-digit RegID, a dash and a three-digit TableID; for example,
		// RegID 5 with TableID 12 gives 05-012.
		vPlayer = RegID.ToString("00") + "-" + TableID.ToString("000");

		vPrizeName = GetPrizeName();
		// An empty name (no bonus and no all-same result) means nothing is recorded.
		if (vPrizeName == string.Empty) return;

		// Keeps at most 1000 records. When the list is full, every entry moves down by one,
		// dropping the oldest at index 0, and the new record takes the last slot.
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
					mPrizeList[i] = new rSlotPrizeRecord(vTime, vPlayer, vPrizeName, vPrizeValue);
				}
			}
		}
		else
		{
			mPrizeList.Add(new rSlotPrizeRecord(vTime, vPlayer, vPrizeName, vPrizeValue));
		}
		SavePrizeRecord();
	}
	private string GetPrizeName()
	{
		// Bonus modes take precedence; otherwise the text depends on the all-same symbol. Symbol 9
		// never reaches here because CheckAllTheSame rejects it.
		if (mGameMode == 2) return "Bonus 1";
		if (mGameMode == 3) return "Bonus 2";
		switch (All_Index)
		{
			case 10: return Const_Common.GetDataString(50466);
			case 8: return Const_Common.GetDataString(50465);
			case 7: return Const_Common.GetDataString(50464);
			case 6: return Const_Common.GetDataString(50463);
			case 5: return Const_Common.GetDataString(50462);
			case 4: return Const_Common.GetDataString(50461);
			case 3: return Const_Common.GetDataString(50460);
			case 2: return Const_Common.GetDataString(50459);
			case 1: return Const_Common.GetDataString(50458);
			default: return string.Empty;
		}
	}
	//押注
	public override void DoBet(object vValue = null)
	{
		// Cases 1 to 4 follow the byte value passed in. Every case that gets through stores the
		// multiple, remembers it when non-zero, refreshes the labels and shows chips minus the
		// nine-line stake.
		byte vKind = (byte)vValue;
		byte vMult = 0;
		switch (vKind)
		{
			case 1:	//單線押注，一線
				{
					// Steps up by one and wraps from 10 back to 1. Example: at 10 the next press
					// gives 1. At 4 with 40 chips, 5 would need 45, so DoRate runs and the bet
					// stays at 4.
					vMult = (byte)(mBetMultiple + 1);
					if (vMult > 10) vMult = 1;

					if (mPlayerHaveChip < (vMult * 9))
					{
						DoRate();
						return;
					}
					break;
				}
			case 2:	//MAXPRESS 押最大線
				{
					// The maximum multiple, 10, needs 90 chips for nine lines.
					vMult = 10;
					if (mPlayerHaveChip < (vMult * 9))
					{
						DoRate();
						return;
					}
					break;
				}
			case 3:	//BETAUTO 自動押注使用，把前物件設置至目前
				{
					if (CheckBetRecord() == false)
						return;

					// Reuses the current bet, or the remembered one when the current bet was
					// cleared. Returns without any change if neither exists.
					vMult = mBetMultiple;

					if (mBetMultiple == 0)
						vMult = mBeforeBet;
					break;
				}
			case 4:	//CLEAR 把押注效清除為零
				{
					vMult = 0;
					break;
				}
			default:
				break;
		}

		mBetMultiple = vMult;

		if (mBetMultiple != 0)
			mBeforeBet = mBetMultiple;

		SetBetNum();

		int vHaveChip = mPlayerHaveChip;
		// Display only. Example: 100 chips at multiple 3 shows 73, and a stake larger than the
		// balance shows 0.
		vHaveChip -= (mBetMultiple * 9);
		if (vHaveChip < 0)
			vHaveChip = 0;

		UI.Coin.Value = vHaveChip;
	}
	//啟動
	public override void DoStartup()
	{
		if (CheckCanStartup() == false) return;

		// Resets per-spin state and hides every line, link and replace visual before the request
		// goes out.
		DoInit();
		mGetMoneyArtObj.transform.localScale = new Vector3(0, 0, 0);
		ClearLinkKind();
		ClearLinkSts();

		for (int i = 0; i < mLine.Length; ++i)
		{
			mLine[i].SetActive(false);
		}
		for (int i = 0; i < mLink.Length; ++i)
		{
			mLink[i].SetActive(false);
		}
		for (int i = 0; i < mReplace.Length; ++i)
		{
			mReplace[i].SetActive(false);
		}

        // When an auto-stop limit has been reached, the auto-stop window opens and the spin is not
        // started, so the stage stays in IDLE.
        if (CheckStopAutoRun() == true)
		{
			rUI_SlotAutoStop vUISlotAutoStop = new rUI_SlotAutoStop();
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(114));
			return;
		}

		// Restores the bet from mBeforeBet if it was cleared, so the request carries a non-zero
		// multiple.
		DoBet((byte)SlotBetKind.Auto);

		Stage = Const_TSGs.SlotStage.START;

		//呼叫實際送出功能
		Send_Startup();
	}
	//重設
	public override void DoReset() { }
	//開獎
	public override void DoOpenLottery(object vValue = null) { }
	protected override bool GetIsBonus()
	{
		return true;
	}

	//停止
	public override void DoStopdown(object vValue = null) { }

	//結算
	public override void DoBalance()
	{
		// Called once per GOAL. The first call of a spin (mNowLine is 1) first checks the bonus
		// trigger and the all-same result; either one takes over the rest of the spin.
		if (CheckCanBalance() == false)
			return;

		if (mNowLine == 1)
		{
			if (mNextMode != 1)
			{
				if (CheckIntoBonusGame() == true)
				{
					return;
				}
			}

			if (CheckAllTheSame() == true)
			{
				//具有全都同一號碼的優惠提示
				return;
			}
		}


		ClearLinkSts();

		mIsLink = false;
		mIsLast = false;

		// Checks 1..18 come in pairs on the nine paylines: odd numbers read a line left to right,
		// even numbers right to left. The first check with three or more matches is shown and the
		// scan pauses. The delay chain then returns the stage to GOAL, and the next call resumes
		// after that check.
		for (int i = mNowLine; i <= 18; i++) //每次斜槓機結算是逐線檢查是否有連線，但連線獎號是從檢查到的那一條線開始數
		{
			mNowLine++;
			// mNowLine is advanced before the check, so after a hit at check i the next call
			// starts at i + 1. A five-cell hit adds one more, because the same five cells read in
			// reverse would match again. Example: a full hit at check 3 resumes at check 5.
			int count = CheckLink(i);
			if (count >= 3)
			{
				// Saved so TurnBack can play the wild replacements for this line after the final
				// check.
				System.Array.Copy(mLinkSts, mLastSts, 15);

				// TurnBack's own delay is replaced at once by StartLink's, so here it only
				// restores the wheel faces.
				TurnBack();
				//一個隔線，所以+1
				if (count == 5) { mNowLine++; }
				mIsLink = true;
				StartLink();

				return;
			}
		}

		// No further line was found: the scan resets, and mIsLast makes TurnBack finish with END.
		mNowLine = 1;

		mIsLast = true;

		TurnBack();
	}

	private void DoEnd()
	{
		// Runs once per spin when the stage reaches END. It hides the lanterns and the all-same
		// overlay, resets per-spin values, animates the counters and returns to IDLE. In auto-play
		// the next spin then waits 1.2 s.
		if (Stage != Const_TSGs.SlotStage.END) return;

		if (All_Index != 0)
		{
			int vRate = Lottery.Rate;
		}

		ShowLantern(false);

		if (mLine3.activeSelf)
		{
			mLine3.SetActive(false);
			mGetMoneyArtObj.transform.localScale = Vector3.zero;
			mJPPrizeEffect.SetActive(false);
		}

		DoInit();
		HandleClearing();
		Stage = Const_TSGs.SlotStage.IDLE;

		if (IsAuto == true)
		{
			mAutoStartDelay = 1.20f;
		}
	}

	private void HandleClearing()
	{
		// Over one second, the coin display counts to the server balance and the win display
		// counts down to 0.
		int vVal = UI.Coin.Value;
		UI.Coin.NumJumper(vVal, mPlayerHaveChip, 1.0f);
		vVal = UI.Get.Value;
		UI.Get.NumJumper(vVal, 0, 1.0f);
	}

	public override void Rcv_UseItem()
	{

	}
	public override void DoAutoRun()
	{
		// The start delay counts down with Time.deltaTime only while the stage is IDLE and
		// auto-play is on. Once it is below 0, DoStartup runs and the delay is parked at -1.
		if (CheckCanAutoRun() == false) return;

		if (mAutoStartDelay >= 0)
			mAutoStartDelay -= Time.deltaTime;
		else
		{
			mAutoStartDelay = -1;
			DoStartup();
		};
	}

	protected override void Send_Quit()
	{

		// Leaving is allowed only in IDLE with auto-play off. Offline, the reply handler receives
		// an empty message directly.
		if (CheckCanQuit() == false) return;

		ByteArrayBuffer vMsg = new ByteArrayBuffer();

		if (IsOffLine == true)
		{
			Rcv_Quit(vMsg);
		}
		else
		{
			GameInfo.NetMgr.SendMessage(rMessageHeader.TSGS, (byte)rMessageBodyTSGS.Quit, vMsg);
		}
	}
	protected override void Send_Keep()
	{
		// Sends the not-continued message and parks the stage in Keep. That blocks betting and
		// starting until another stage is set.
		if (CheckCanQuit() == false) return;

		ByteArrayBuffer vMsg = new ByteArrayBuffer();

		GameInfo.NetMgr.SendMessage(rMessageHeader.TSGS, (byte)rMessageBodyTSGS.Notcontinued, vMsg);
		Stage = Const_TSGs.SlotStage.Keep;
	}
	protected override void Send_Info()
	{
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(114, new OnUIClickEvent(Button_SlotDataInfo_Close), string.Empty));
	}
	protected override void Send_ChangeCoin(int vLimitMoney)
	{

		if (GameInfo.RoleMgr.IsLogin == false) return;

		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteInt(vLimitMoney);
		GameInfo.NetMgr.SendMessage(rMessageHeader.TSGS, (byte)rMessageBodyTSGS.Change, vMsg);
	}
	protected override void Send_Startup()
	{
		// Sends only from START, and only once a region and table ID are set. After sending, the
		// stage becomes WaitStart and a 5 s resend timer starts; Rcv_Startup cancels that timer.
		if (Stage != Const_TSGs.SlotStage.START) return;

		if (RegID == 0 || TableID == 0)
		{
			Debug.Log("Not Enter Slot");
			return;
		}

		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(mBetMultiple);

		GameInfo.NetMgr.SendMessage(rMessageHeader.TSGS, (byte)rMessageBodyTSGS.Start, vMsg);

		Stage = Const_TSGs.SlotStage.WaitStart;
		mReSendStartTime = 5f;
	}
	protected override void Send_Stopdown(object vValue = null)
	{
		if (RegID == 0 || TableID == 0)
		{
			Debug.Log("Not Enter Slot");
			return;
		}

		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		// The serial ID read right after sending is kept, so ReSend_Stopdown repeats the request
		// under the same ID. The 5 s timer restarts on every call, including the repeated stop
		// requests of the bonus games.
		vMsg.WriteByte(mBetMultiple);
		GameInfo.NetMgr.SendMessage(rMessageHeader.TSGS, (byte)rMessageBodyTSGS.Stop, vMsg);
		mReSendSerialNo = GameInfo.NetMgr.SerialID;

		if (Stage != Const_TSGs.SlotStage.WaitStop)
		{
			Stage = Const_TSGs.SlotStage.WaitStop;
		}
		mReSendStopTime = 5f;
	}
	public override void Send_SupplyStopdown()
	{
		// Skips waiting for the start reply: cancels the start resend, sends the stop request and
		// sets every cell spinning, just as Rcv_Startup would.
		if (Stage != Const_TSGs.SlotStage.WaitStart) return;

		mReSendStartTime = -1;
		Send_Stopdown();
		UI.Get.Value = 0;
		for (int i = 0; i < 15; ++i)
		{
			mWheelStage[i] = 1;
		}
	}

	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		// Answers the start reply by asking for the result at once, while every cell enters stage
		// 1 and starts spinning. The cells keep running until Rcv_Stopdown switches the stage to
		// Stop.
		if (Stage != Const_TSGs.SlotStage.WaitStart) return;

		if (IsPlayedGame == false)
		{
			IsPlayedGame = true;
		}

		UI.Get.Value = 0;

		Send_Stopdown();

		for (int i = 0; i < 15; ++i)
		{
			mWheelStage[i] = 1;
		}
		mReSendStartTime = -1;
	}

	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		if (Stage != Const_TSGs.SlotStage.WaitStop) return;

		// Reply layout: int chips, int prize, byte next mode, one byte per cell (15 in all), then
		// a byte figure count. The fields must be read in exactly this order.
		mPlayerHaveChip = vMsg.ReadInt();
		mLottery.Rate = vMsg.ReadInt();
		mNextMode = vMsg.ReadByte();
		for (int i = 0; i < Lottery.Lottery.Length; ++i)
		{
			mLottery.Lottery[i] = vMsg.ReadByte();
		}

		mGsGirls = vMsg.ReadByte();

		// Counts a bonus entry toward the auto-stop limits when the normal game leads into a
		// bonus.
		if (mNextMode != 1 && mGameMode == 1)
		{
			DoAutoStopInfo(1);
		}

		switch (mGameMode)
		{
			case 1:		//進入遊戲模式一
				{
					// The Stop stage lets every spinning cell begin its stop sequence in
					// TickWheel.
					Stage = Const_TSGs.SlotStage.Stop;
					mCycle++;
					HandlePool();
					DoAutoStopInfo();

					break;
				}
			case 2:		//進入遊戲模式二
				{
					Card_Open();
					break;
				}
			case 3:		//進入遊戲模式三
				{
					Rcv_Attack();
					break;
				}
		}

		// Clears the forced-stop latch for the next spin and cancels the stop resend.
		mForcedStop = false;
		mReSendStopTime = -1;
	}
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		// Code 0 carries the new balance and resumes play: an auto spin in the normal game, or the
		// door sequence toward the pending bonus mode. Codes 1 and 99 show messages, and any
		// non-zero code turns auto-play off.
		byte vReturnCode = vMsg.ReadByte();

		if (vReturnCode == 0)
		{
			mPlayerHaveChip = vMsg.ReadInt();
			UI.Coin.Value = mPlayerHaveChip;
			IsOpenAuto = true;

			switch (mNextMode)
			{
				case 1:
					{
						if (IsAuto == true)
							DoStartup();
						break;
					}
				case 2:
				case 3:
					{

						CloseDoor();
						break;
					}
			}
		}
		else
		{
			if (vReturnCode == 1)
			{
				string vMsgtext = ShopIntroduction + Const_Common.GetDataString(60061);
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, vMsgtext, Const_Common.GetDataString(65111), new OnUIClickEvent(Button_OpenShop), true));
			}
			else if (vReturnCode == 99)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292)));
			}

			IsAuto = false;
		}
	}
	public bool CheckCanQuit()
	{
		if (Stage != Const_TSGs.SlotStage.IDLE)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50457), "[FFFF00]", 1.0f);
			return false;
		}

		if (IsAuto == true)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1.0f);
			return false;
		}


		return true;
	}
	//==================================================================
	//轉輪部份
	//==================================================================
	//控制轉輪的運轉與停止

	private void DoRunning()
	{
		// Cells are ticked only in the normal game, while waiting for or applying the stop reply.
		// When all 15 have settled at stage 0 during Stop, GOAL hands control to DoBalance. With
		// auto-play and quick stop both on, every frame also tries SetForcedStop, which acts once
		// per spin.
		if (CheckRunStage() == false) return;

		for (int i = 0; i < 15; ++i)
		{

            TickWheel(i, Time.deltaTime);
		}


		if (CheckAllWheelSts(0) == true)
		{
			Stage = Const_TSGs.SlotStage.GOAL;
			return;
		}

		if (IsAuto == true && mAutoStop == true)
		{
			SetForcedStop(false);
		}

	}

	//各轉輪動作控制
    private void TickWheel(int ndx, float deltaTime)
	{
		// Per-cell state machine. mWheelPos is measured in faces, with 11 faces per turn, and MAct
		// times each stage. The stages are: 0 idle, 1 prepare strip, 2 spin, 3 forced stop, 5
		// coast, 6 place result, 7 ease onto it, 8 and 9 a small bounce.
		if (mWheelStage[ndx] == 0)
		{
		}
		else if (mWheelStage[ndx] == 1)
		{
			MAct[ndx] = 0;
			mWheelStage[ndx] = 2;

			// Rebuilds the strip while keeping the previous result on the face that is currently
			// centered, so the cell does not visibly change symbol when it starts.
			RandomSlotNdx(ndx, mOldLottery.Lottery[ndx]);

			for (int j = 0; j < 11; j++)
			{
				// A strip value of 0 maps to mBaseWheelMat[0].
				mWheelMat[j] = mBaseWheelMat[mWheelVal[ndx][j]];
			}
			mWheelMesh[ndx].materials = mWheelMat;
		}
		else if (mWheelStage[ndx] == 2)
		{
            MAct[ndx] += deltaTime;
			//0.5秒內漸漸加快
			if (MAct[ndx] <= 0.5f)
			{
                // Accelerates with time squared for the first 0.5 s, then holds 11 faces per
                // second, which is one full turn per second.
                mWheelPos[ndx] += 11 * Mathf.Pow(MAct[ndx], 2) * deltaTime;
			}
			else //0.5秒後以預設速度移動
			{
                mWheelPos[ndx] += 11.0f * deltaTime;
			}

			//0.5秒過了，且玩家按下停止紐時，就開始減速
			if (MAct[ndx] >= 0.5f && Stage == Const_TSGs.SlotStage.Stop && (int)mWheelPos[ndx] != (int)mOldWheelPos[ndx])
			{
				//點後作指標移位修正
				mWheelPos[ndx] = (int)mWheelPos[ndx];

				//解決中間空窗期
				MAct[ndx] = 1 + ndx * 5 / 11.0f;
				// A stop begins only on a frame that crossed a face boundary, so the snapped
				// position is a whole face. Coast time is 1 + ndx * 5 / 11 seconds: cell 0 coasts
				// 1 s and cell 14 about 7.36 s, so the cells stop in order roughly 0.45 s apart.
				mWheelStage[ndx] = 5;
			}
		}
		else if (mWheelStage[ndx] == 3)
		{
			// A forced stop drops the coast time to 0, so stage 5 stops the cell at its next face
			// boundary.
			MAct[ndx] = 0;
			mWheelStage[ndx] = 5;
		}
		else if (mWheelStage[ndx] == 5)
		{
            MAct[ndx] -= deltaTime;
			//漸漸慢下來
			mWheelPos[ndx] += 11.0f * deltaTime;

			//慢下來的結束點，讀取結束位置
			if (MAct[ndx] <= 0 && (int)mWheelPos[ndx] != (int)mOldWheelPos[ndx])
			{
				// Remembers the whole face where the cell stopped.
				mMemPos[ndx] = (int)mWheelPos[ndx];
				mWheelStage[ndx] = 6;
			}
		}
		else if (mWheelStage[ndx] == 6)
		{
			MAct[ndx] = 0;
			mWheelStage[ndx] = 7;


			//設置中獎號碼
			//此段而為中獎號碼
			int Index = (mMemPos[ndx] + 4) % 11;
			// The result is painted four faces ahead of the stop face, and stage 7 then moves two
			// faces, leaving it on the centered face (mMemPos + 2). Example: a stop at face 5 puts
			// the result on face 9, the cell settles at 7, and (7 + 2) % 11 = 9.
			byte mLotteryTemp = Lottery.Lottery[ndx];

			mWheelMat = mWheelMesh[ndx].materials;
			mWheelMat[Index] = mBaseWheelMat[mLotteryTemp];


			//以下一段為稍微更改剛停下的板子為不同號碼
			byte temp_Index = mWheelVal[ndx][(mMemPos[ndx] + 2) % 11];
			byte temp_Ran = 0;
			// Also repaints face mMemPos + 3 with a random symbol from 1 to 10, trying values from
			// a random start until one differs from both temp_Index and Index.
			byte random_tmp = (byte)UnityEngine.Random.Range(1, 11);

			for (int ran = 0; ran < 11; ran++)
			{
				temp_Ran = (byte)((random_tmp + ran) % 10 + 1);

				if (temp_Ran != temp_Index && temp_Ran != Index)
				{
					int lastIndex = (mMemPos[ndx] + 3) % 11;
					mWheelMat[lastIndex] = mBaseWheelMat[temp_Ran];

					break;
				}
			}

			mWheelMesh[ndx].materials = mWheelMat;
		}
		else if (mWheelStage[ndx] == 7)
		{
            MAct[ndx] += deltaTime;
			if (MAct[ndx] >= 1) MAct[ndx] = 1;
			// Eases two faces forward over 1 s along sqrt(t) * 2, moving fast at first and slowing
			// into place.
			mWheelPos[ndx] = mMemPos[ndx] + Mathf.Pow(MAct[ndx], 0.5f) * 2;

			if (MAct[ndx] >= 1)
			{
				MAct[ndx] = 0;
				mWheelStage[ndx] = 8;
				// From here on, mMemPos is the final whole face. The stop sound is mAud_Prize[4].
				mMemPos[ndx] = (int)mWheelPos[ndx];    //重新逼近位置
				mAud_Prize[4].Play();
			}

		}
		else if (mWheelStage[ndx] == 8)
		{
			float lClockWiseTime = 0.1f; //秒

            MAct[ndx] += deltaTime; //以秒為時間來累算，每次用原本速度乘時間來算，看累算的時間是大於設定的時間，則不加，減也同理
            // A small overshoot of about 0.02 face over 0.1 s. Stage 9 then pulls back about 0.05
            // face before snapping to mMemPos.
            mWheelPos[ndx] += 0.2f * deltaTime;

            if (MAct[ndx] > lClockWiseTime)
			{
				MAct[ndx] = 0;
				mWheelStage[ndx] = 9;
			}
		}
		else if (mWheelStage[ndx] == 9)
		{
			float lClockWiseTime = 0.1f;
            MAct[ndx] += deltaTime;
            mWheelPos[ndx] -= 0.5f * deltaTime;

            if (MAct[ndx] > lClockWiseTime)
			{
				MAct[ndx] = 0;
				mWheelStage[ndx] = 0;

				//取整數
				mWheelPos[ndx] = Mathf.Ceil(mWheelPos[ndx]);
				mWheelPos[ndx] = mMemPos[ndx];
				// Stores this result as the symbol the next spin keeps.
				mOldLottery.Lottery[ndx] = mLottery.Lottery[ndx];
			}
		}

		//轉輪回轉
		if (mWheelPos[ndx] > 11) { mWheelPos[ndx] -= 11; }
		Quaternion eulerAngles = new Quaternion();
		// Converts the face position to an angle around x: 360/11 degrees per face, offset by -90.
		// Example: position 2.75 gives -90 + 90 = 0 degrees.
		eulerAngles.eulerAngles = new Vector3(-90 + mWheelPos[ndx] * 360 / 11, 180, 180);
		mWheels[ndx].transform.rotation = eulerAngles;

		// Saved for the face-boundary test in stages 2 and 5.
		mOldWheelPos[ndx] = mWheelPos[ndx];
	}
	//遊戲一 插入亂數
	private void RandomSlotNdx(int vIndex, byte vKeep = 0)
	{
		//如果數量為0則代表沒有01,02,03,04,05,06,07,08,09的號碼
		for (int i = 0; i < 11; ++i) { mWheelVal[vIndex][i] = 0; }

		int k, n;
		// Clears all 11 slots and puts vKeep on the face centered at the current position. It then
		// places every other symbol from 1 to 10 at the first free slot after a random start,
		// wrapping around. With ten symbols in eleven slots, exactly one slot stays 0. Example: a
		// start at 7 with slot 7 taken puts the symbol in 8.
		if (vKeep != 0)
		{
			n = ((int)mWheelPos[vIndex] + 2) % 11;
			mWheelVal[vIndex][n] = vKeep;
		}

		//生成號碼(1-10)第11碼為停止位置所以不用亂數出
		for (int i = 1; i < 11; ++i)
		{
			if (i == vKeep) continue;

			k = UnityEngine.Random.Range(0, 11);
			for (int j = 0; j < 11; ++j)
			{
				n = (k + j) % 11;
				if (mWheelVal[vIndex][n] != 0) continue;
				mWheelVal[vIndex][n] = (byte)i;
				break;
			}
		}
	}
	//Stop Game
	public void SetForcedStop(bool IsPlaySound)
	{
		// Acts only during Stop and only once per spin. Cells still in stages 1 to 5 go to stage
		// 3, while cells already placing or settling their result carry on.
		if (Stage != Const_TSGs.SlotStage.Stop) return;

		if (mForcedStop == true) return; //Not Stop All

		if (IsPlaySound == true)
		{
            mAud_Button[1].Play();
		}

		mForcedStop = true;

		for (int i = 0; i < 15; ++i)
		{
			if (mWheelStage[i] > 0 && mWheelStage[i] < 6)
			{
				mWheelStage[i] = 3;
			}
		}
	}

	//============================================================================
	//判斷中獎

	private int CheckLink(int vLineNo)
	{
		int Kind = 0;
		int Offset = 0;
		// Maps check numbers 1..18 to payline (vLineNo - 1) / 2 and a direction: odd numbers read
		// from index 0, even numbers from index 4. Example: 5 is payline 2 read left to right, and
		// 6 is the same line read right to left.
		int Temp = (vLineNo - 1) / 2;

		if (vLineNo % 2 == 0) { Offset = 4; }

		int count = GetLinkCount(Temp, Offset, out Kind);
		// Symbol 9 never pays on a line, an all-wild line pays only with five cells, and a symbol
		// already paid this spin is skipped.
		if (Kind == 9) return 0;
		if (Kind == 10 && count < 5) return 0;
		if (mLinkKind[Kind]) return 0;

        if (count < 3)
		{
			return count;
		}


		// Pay is the bet multiple times the table value for this symbol and count, truncated to an
		// int. Example: multiple 3, symbol 2, four in a row gives 3 x 10 = 30.
		mGetPrize = mGetPrize + (int)(mBetMultiple * mRateList[Kind][count]);

		DoLink(Temp, count, Kind, Offset); mLinkKind[Kind] = true;
		// Later checks for the same symbol are paid and drawn together with this one. m starts
		// right after this check, one check further after a five-cell hit.
		int m = vLineNo + 1;

		if (count == 5)
		{
			m++;
		}

		//以下為將其他連線變為狀態
		for (int i = m; i <= 18; ++i)
		{
			int k = 0;
			int k1 = 0;

			Temp = (i - 1) / 2;
			Offset = 0;
			if (i % 2 == 0) { Offset = 4; }
			k1 = GetLinkCount(Temp, Offset, out k);
			// Wild-led lines shorter than five cells are skipped, just as in the first check.
			if (k == 10 && k1 < 5) continue;
			if (Kind != k) continue;
            if (k1 >= 3)
			{
				mGetPrize = mGetPrize + (int)(mBetMultiple * mRateList[Kind][k1]);
				DoLink(Temp, k1, Kind, Offset);
			}
			//連線數為5時，會出現隔連線，所以要i++
			if (k1 == 5) i++;
		}

		return count;
	}
	private int GetLinkCount(int vLineNo, int vOffset, out int vKind)
	{
		// Counts how many cells from the chosen end share one symbol, with 10 matching anything. j
		// = |vOffset - i| walks indexes 1..4 or 3..0. If the line starts with 10, the first other
		// symbol becomes the kind. Example: cells 10, 3, 3, 10, 5 from the left give kind 3 and
		// count 4.
		int c = 1;
		int n = mLine_No[vLineNo][vOffset];
		//這裡修正前，是Lottery.Result[n];得來的號碼未經亂數
		//會與實際看起來有差異
		vKind = Lottery.Lottery[n];

		for (int i = 1; i < 5; ++i)
		{
			int j = Mathf.Abs(vOffset - i);
			n = mLine_No[vLineNo][j];

			int k = Lottery.Lottery[n];

			if (vKind == 10 && k != vKind)
			{
				vKind = k;
				c++;
				continue;
			}

			if (k == 10)
			{
				c++;
				continue;
			}
			else if (vKind == k)
			{
				c++;
				continue;
			}
			else
				break;
		}

		return c;
	}
	private void ClearLinkKind()
	{
		for (int i = 0; i < mLinkKind.Length; ++i)
		{
			mLinkKind[i] = false;
		}
	}
	//顯示連線線條
	private void DoLink(int vLineNo, int vCount, int vKind, int vOffset)
	{
		// Walks the same cells as GetLinkCount, in the same direction, and tags each with the kind
		// so that UpdateLink and Replace can find them.
		for (int i = 0; i < vCount; ++i)
		{
			int j = Mathf.Abs(vOffset - i);
			int n = mLine_No[vLineNo][j];

			//下面這行本來是寫死0，原本只用來顯示N*韓妹的圖，現在為了有難10玲的情況，也可以顯示韓妹蘿蔔圖
			//且在開始的顯示上，Start動畫時間為1秒，所以在第三秒時，會亂閃一個號碼，所以得在開始時，把號碼全變成空的，所以程式會變成這樣
			mLinkSts[n] = (byte)vKind;
		}

		mLineSts[vLineNo] = 1;
	}
	//全連線
	private bool CheckAllTheSame()
	{
		// Succeeds only when all 15 cells are equal, and symbol 9 is excluded. Symbol 10 also
		// shows the jackpot effect and flags the result for the auto-stop lottery limit.
		All_Index = 0;
		byte vIndex = Lottery.Lottery[0];

		if (vIndex == 9) return false;

		for (int i = 1; i < 15; ++i)
		{
			if (vIndex != Lottery.Lottery[i]) return false;
		}

		All_Index = vIndex;

		if (All_Index == 10)
		{
			mJPPrizeEffect.SetActive(true);
			if (mSlotAutoStop != null)
				mSlotAutoStop.LottoryGet = true;
		}

		DoAllTheSame();

		return true;
	}
	//設置押注勝果數值
	private void SetBetNum()
	{
		// The stake display is the multiple times 9 lines; for example, 5 shows 45.
		for (int i = 0; i < 18; ++i)
		{
			mBetLabel[i].text = mBetMultiple.ToString();
		}

		UI.Bet.Value = mBetMultiple * 9;
	}
	//清除連線顯示
	private void ClearLinkSts()
	{
		for (int i = 0; i < 9; ++i) { mLineSts[i] = 0; }
		for (int i = 0; i < 15; ++i) { mLinkSts[i] = 0; }
	}
	//設置Stage
	private void SetStage(Const_TSGs.SlotStage value)
	{
		mStage = value;
	}

	//檢查押注值
	private bool CheckBetRecord()
	{
		if (mBetMultiple == 0 && mBeforeBet == 0)
			return false;

		return true;
	}
	//自動檢查狀況是否有達到暫停
	public bool CheckStopAutoRun()
	{
		// Auto-play stops when any enabled limit is hit: the bonus count reaches its limit, the
		// displayed coin exceeds the coin limit, the cycle count reaches its limit, or an all-wild
		// result was flagged.
		if (IsAuto == false) return false;
		if (mSlotAutoStop == null) return false;

		if (mSlotAutoStop.Bonuslimit == true && mSlotAutoStop.BonusTime <= BonusTime) return true;
		if (mSlotAutoStop.Coinlimit == true && mSlotAutoStop.CoinTime < UI.Coin.Value) return true;
		if (mSlotAutoStop.Cyclelimit == true && mSlotAutoStop.CycleTime <= CycleTime) return true;
		if (mSlotAutoStop.Lottory == true && mSlotAutoStop.LottoryGet == true) return true;

		return false;
	}

	//===============================
	//進入遊戲前，先初始化
	private void DoInit()
	{
		// Resets per-spin values: the all-same symbol, the link flags, the accumulated prize, the
		// scan position and the opened card.
		All_Index = 0;
		mIsLast = false;
		mIsLink = false;
		mGetPrize = 0;
		mNowLine = 1;
		mOpenIdx = -1;
	}


	//============================================================
	//-----以下為遊戲一表現
	//============================================================

	//===============================================================
	//----更新Link
	private void UpdateLink()
	{
		// Cells listed in mLinkSts show their bright symbol and highlight, and all other cells are
		// dimmed. Wild cells keep what Replace drew. Face (mMemPos + 2) % 11 is the centered face.
		for (int i = 0; i < 15; ++i)
		{
			mReplace[i].SetActive(false);
			mWheelMat = mWheelMesh[i].materials;

			if (mLinkSts[i] > 0) //註，有連線的號碼不為零，沒有連線的為零
			{
				int Index = (mMemPos[i] + 2) % 11; //好怪的計算方式，為了要讓UITexture讓貼圖的顯示是在中心點
				mLink[i].SetActive(true);

				if (Lottery.Lottery[i] == 10)
					continue;

				mWheelMat[Index] = mBaseWheelMat[Lottery.Lottery[i]];
			}
			else
			{
				int Index = (mMemPos[i] + 2) % 11;
				mWheelMat[Index] = mWheelMat_Dark[Lottery.Lottery[i]];
				mLink[i].SetActive(false);
			}

			mWheelMesh[i].materials = mWheelMat;
		}

		// A pending bonus goes to the door sequence after 2 s. Otherwise the win counter rises to
		// the running total and GOAL returns 1.5 s later for the next line.
		if (mNextMode != 1)
		{
			SetDelayByTime(Const_TSGs.SlotStage.None, 2f, CloseDoor);

			return;
		}

		int vVal = UI.Get.Value;
		UI.Get.NumJumper(vVal, mGetPrize, 1.0f);
		SetDelayByTime(Const_TSGs.SlotStage.GOAL, 1.5f, null);
	}
	//start link
	private void StartLink()
	{
		// Lights one more lantern, plays the link sound and shows only the payline objects flagged
		// in mLineSts, then hands over to Replace after 0.2 s.
		HandleLantern();
		mAud_Prize[2].Play();
		//show line
		for (int i = 0; i < 9; ++i)
		{
			if (mLineSts[i] == 1)
			{
				mLine[i].SetActive(true);
			}
			else
			{
				mLine[i].SetActive(false);
			}
		}
		SetDelayByTime(Const_TSGs.SlotStage.None, 0.2f, Replace);
	}
	private void Replace()
	{
		// Wild cells on the shown line display the line's symbol along with a particle. The next
		// step waits 1 s only when at least one wild was replaced.
		float vTime = 0;
		for (int i = 0; i < 15; ++i)
		{
			if (Lottery.Lottery[i] != 10) continue;
			if (mLinkSts[i] == 0) continue;

			int Index = (mMemPos[i] + 2) % 11;

			mWheelMat[Index] = mBaseWheelMat[mLinkSts[i]];
			mWheelMesh[i].materials = mWheelMat;

			mReplace[i].SetActive(true);
			vTime = 1.0f;
		}

		SetDelayByTime(Const_TSGs.SlotStage.None, vTime, UpdateLink);
	}

	//回復至原本號碼未link的狀態
	private void TurnBack()
	{
		// Hides every payline and puts each cell's real symbol back on its centered face. After
		// the final check, this call also plays the replace effect on the recorded wild cells and
		// leads to END; otherwise it leads back to GOAL.
		float vTime = 0;
		for (int i = 0; i < 9; ++i)
		{
			mLine[i].SetActive(false);
		}

		for (int i = 0; i < 15; ++i)
		{
			mWheelMat = mWheelMesh[i].materials;

			int Index = (mMemPos[i] + 2) % 11;
			mWheelMat[Index] = mBaseWheelMat[Lottery.Lottery[i]];

			mLink[i].SetActive(false);
			mWheelMesh[i].materials = mWheelMat;


			//當為最後一列時，Sender發出一個 mIsLast 的旗標，在此更換動畫格的圖片
			if (mIsLast == true)
			{
				if (Lottery.Lottery[i] != 10) continue;
				if (mLastSts[i] == 0) continue;

				mReplace[i].SetActive(true);
				vTime = 1.0f;
			}
		}

		if (mIsLast == true)
		{
			for (int i = 0; i < mLastSts.Length; ++i) { mLastSts[i] = 0; }
			SetDelayByTime(Const_TSGs.SlotStage.END, vTime, null);
		}
		else
		{
			SetDelayByTime(Const_TSGs.SlotStage.GOAL, vTime, null);
		}
	}

	//全部相同Controller
	private void DoAllTheSame()
	{
		// Counts the win display up to the prize and shakes the screen for an all-wild result.
		// After 2 s it shows the coin effect, and ShowEffectCoin ends the spin 3 s later.
		mLine3.SetActive(true);
		mAud_Prize[3].Play();

		int vCurr = UI.Get.Value;
		int vAdd = Lottery.Rate;
		if (All_Index == 10)
		{
			DoShake(1.0f, 5.0f);
		}

		UI.Get.NumJumper(vCurr, vAdd, 1.0f);

		SetDelayByTime(Const_TSGs.SlotStage.None, 2, ShowEffectCoin);
	}

	private void ShowEffectCoin()
	{
		DoEffect("Effect_Coin", 3f);
		int amount = Lottery.Rate;
		mNum_GetMoneyArt.Value = amount;
		TweenScale.Begin(mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));

		SetDelayByTime(Const_TSGs.SlotStage.END, 3, null);
	}


	//===========================================================
	//判斷轉輪狀態

	private bool CheckAllWheelSts(byte vStatus)
	{
		// Reports true only during Stop, and only when every one of the 15 cells is in the given
		// stage.
		if (Stage != Const_TSGs.SlotStage.Stop) return false;

		for (int i = 0; i < 15; ++i)
		{
			if (mWheelStage[i] != vStatus) return false;
		}

		return true;
	}

	//===============================================================
	#region Handle Delay

	private void HandelDelay()
	{
		HandleDelayByTime();
		HandleDelayByAnim();
	}

	private void SetDelayByAnim(Const_TSGs.SlotStage vNextStage, Animation vAnim, string vName, System.Action vFunc)
	{
		// Stores one pending step and parks the stage in DelayByAnim. HandleDelayByAnim then waits
		// until the named clip stops playing. A later delay overwrites this one.
		mNextStage = vNextStage;
		mDelayAnim = vAnim;
		mDelayAnimName = vName;
		mDelayAction = vFunc;
		Stage = Const_TSGs.SlotStage.DelayByAnim;
	}

	private void SetDelayByTime(Const_TSGs.SlotStage vNextStage, float vDelayTime, System.Action vFunc)
	{
		// Same single pending slot as SetDelayByAnim, but the step waits vDelayTime seconds of
		// Time.deltaTime instead of an animation.
		mNextStage = vNextStage;
		mDelayTime = vDelayTime;
		mDelayAction = vFunc;
		Stage = Const_TSGs.SlotStage.DelayByTime;
	}

	private void HandleDelayByTime()
	{
		if (Stage != Const_TSGs.SlotStage.DelayByTime) return;
		// Example: SetDelayByTime(GOAL, 1.5f, null) counts down about 1.5 s, then sets GOAL. A
		// zero delay fires on the next frame's check.
		if (mDelayTime == -1) return;

		if (mDelayTime > 0)
		{
			mDelayTime -= Time.deltaTime;
			return;
		}
		mDelayTime = -1;

		// When a callback is set, the stored next stage is not applied; the callback sets stages
		// itself.
		if (mDelayAction != null)
		{
			mDelayAction();
			return;
		}

		Stage = mNextStage;
	}
	private void HandleDelayByAnim()
	{
		if (Stage != Const_TSGs.SlotStage.DelayByAnim) return;
		// If the clip was never started or has already finished, this check passes on the first
		// frame.
		if (mDelayAnim.IsPlaying(mDelayAnimName)) return;

		if (mDelayAction != null)
		{
			mDelayAction();
			return;
		}

		Stage = mNextStage;
	}
	#endregion


	public void DebugChangeMode(int vMode)
	{
		// Forces a mode switch directly through ChangeGameMode, bypassing the door closing and the
		// bonus title.
		mNextMode = (byte)vMode;
		ChangeGameMode();
	}

	private void SetSlotAutoStop(TTsGsSlotAutoStop vSlotAutoStop)
	{
		mSlotAutoStop = vSlotAutoStop;
		BonusTime = 0;
		CycleTime = 0;
		CoinTime = 0;

		if (vSlotAutoStop.QuickStop == true)
			mAutoStop = true;
		else
			mAutoStop = false;
	}
	public void DoAutoStopInfo(byte vKind = 0)
	{
		// Kind 1 counts a bonus entry, and any other kind counts a cycle. Each is counted only
		// while its own limit is enabled.
		if (mSlotAutoStop == null) return;

		if (vKind == 1)
		{
			if (mSlotAutoStop.Bonuslimit == true)
				BonusTime++;
		}
		else
		{
			if (mSlotAutoStop.Cyclelimit == true)
				CycleTime++;
		}
	}
	private TTsGsSlotAutoStop GetSlotAutoStop()
	{
		return (TTsGsSlotAutoStop)mSlotAutoStop;
	}

	//進入遊戲二
	private IEnumerator ShowCloud()
	{
		// Plays the cloud transition for 2 s and refreshes the figures through HandlePool.
		mCloud_Obj.SetActive(true);
		mCloud_Anim.Play("G_A");
		HandlePool();

		yield return new WaitForSeconds(2.0f);

		mCloud_Obj.SetActive(false);
	}

	private void HandlePool()
	{
		// Figure 0 is always shown. Figures 1 to 3, the eyes and the light need at least 30 cycles
		// and a figure count of 2 to 6 respectively; otherwise they are hidden. The call returns
		// right after newly showing figure 1 or 2. Example: at 35 cycles and count 4 with nothing
		// shown, the first call shows figures 0 and 1, the next shows 2, and the next shows 3.
		if (Cycle >= 0 && mGirls[0].activeSelf == false)
		{
			mGirls[0].SetActive(true);
			mAud_Prize[1].Play();
		}

		if (Cycle >= 30 && mGsGirls >= 2)
		{
			if (mGirls[1].activeSelf == false)
			{
				mGirls[1].SetActive(true);
				mAud_Prize[1].Play();
				return;
			}
		}
		else
		{
			mGirls[1].SetActive(false);
		}

		if (Cycle >= 30 && mGsGirls >= 3)
		{
			if (mGirls[2].activeSelf == false)
			{
				mGirls[2].SetActive(true);
				mAud_Prize[1].Play();
				return;
			}
		}
		else
		{
			mGirls[2].SetActive(false);
		}

		if (Cycle >= 30 && mGsGirls >= 4)
		{
			if (mGirls[3].activeSelf == false)
			{
				mGirls[3].SetActive(true);
				mAud_Prize[1].Play();
			}
		}
		else
		{
			mGirls[3].SetActive(false);
		}

		if (Cycle >= 30 && mGsGirls >= 5)
		{
			if (mEyes.activeSelf == false)
			{
				mEyes.SetActive(true);
			}
		}
		else
		{
			mEyes.SetActive(false);
		}

		if (Cycle >= 30 && mGsGirls >= 6)
		{
			if (mLight.activeSelf == false)
			{
				mLight.SetActive(true);
			}
		}
		else
		{
			mLight.SetActive(false);
		}
	}

	//檢查是否連線偵測到9連線
	private bool CheckIntoBonusGame()
	{
		// Three or more bonus symbols (9) anywhere on the grid trigger the bonus display. They are
		// marked in mLinkSts with 9 so that UpdateLink lights them.
		if (mNextMode == 1) return false;

		int count = 0;

		for (int i = 0; i < Lottery.Lottery.Length; ++i)
		{
			if (Lottery.Lottery[i] == 9)
			{
				mLinkSts[i] = 9;
				count++;
			}
		}

		if (count < 3) return false;

		mIsLink = true;
		UpdateLink();

		return true;
	}
	//==============================================================
	//主要為遊戲二初始化參數
	private void InitDropGame()
	{
		// Resets bonus game 1: freezes every card at frame 0, shows the fingers, places the runner
		// at x -120 facing right and sends it toward 230, zeroes the hit count and score, and
		// resets Cycle.
		mGameMode = 2;
		ShowLantern(true);

		//魔女宅配遊戲初始值
		for (int i = 0; i < mCard.Length; i++)
		{
			mCard[i]["B2_CARD1_A"].time = 0;
			mCard[i]["B2_CARD1_A"].speed = 0;
		}
		for (int i = 0; i < mFinger.Length; ++i)
			mFinger[i].SetActive(true);
		mBonusCnt = 0;
		mItemRain.SetActive(true);

		mHitEffect.SetActive(false);
		mDieEffect.SetActive(false);

		mRole.transform.localPosition = new Vector3(-120, 0, 0);
		mRole.SetActive(true);
		mDieAction.SetActive(false);
		mHitAction.SetActive(false);
		mRunAction.SetActive(true);

		mFaceDir = 2;
		mRole.transform.localScale = new Vector3(-1, 1, 1);
		TweenPosition.Begin(mRole, 3, new Vector3(230, 0, 0));

		mIsOpen = false;
		mIsLast = false;

		mHitScore.transform.localScale = Vector3.zero;

		mBonusMoneyArtObj.SetActive(true);
		mBonusNumberObj.SetActive(true);

		mNum_BonusMoneyArt.Aligh = eNumAligh.Left;
		TweenScale.Begin(mBonusMoneyArtObj, 0.5f, new Vector3(0.7f, 0.7f, 0.7f));
		mBonusMoneyArtObj.transform.localScale = Vector3.zero;

		mBonusMoneyArtObj.transform.localPosition = new Vector3(-165, 305, 0);
		mNum_BonusMoneyArt.Value = 0;
		mNum_Hits.Value = mBonusCnt;
		Cycle = 0;
	}

	//==============================================================
	//遊戲二更新

	//更新遊戲二
	private void UpdateDropGame()  //二就落下的地方
	{
		if (mGameMode != 2) return;
		AutoPlayBonus();
		RoleRunControl();
		RoleHitAction();
		UpdateAutoPlayBs1();
	}
	private void UpdateAutoPlayBs1()
	{
		// In auto-play, picks a random card once the 2 s auto timer runs out, but only while a
		// pick is being awaited.
		if (Stage != Const_TSGs.SlotStage.BS1_Start) return;
		if (IsAuto == false) return;
		if (mAutoOpenTime == -1) return;

		if (mAutoOpenTime > 0)
		{
			mAutoOpenTime -= Time.deltaTime;
			return;
		}

		mAutoOpenTime = -1;
		mOpenIdx = UnityEngine.Random.Range(1, 5);
		Card_Click((byte)mOpenIdx);
	}
	private void RoleRunControl()
	{
		// The runner bounces between x -120 and 230, covering 350 units in 3 s, and its x scale
		// flips with mFaceDir.
		if (Stage != Const_TSGs.SlotStage.BS1_Start) return;
		if (mRunAction.activeSelf == false) return;
		//---人物奔跑控制
		//右轉反向
		if (mRole.transform.localPosition.x >= 230)
		{
			mFaceDir = 1;
			mRole.transform.localScale = new Vector3(1, 1, 1);
			TweenPosition.Begin(mRole, 3, new Vector3(-120, 0, 0));
		}

		//左轉反向
		if (mRole.transform.localPosition.x <= -120)
		{
			mFaceDir = 2;
			mRole.transform.localScale = new Vector3(-1, 1, 1);
			TweenPosition.Begin(mRole, 3, new Vector3(230, 0, 0));
		}

	}
	//掉落動作
	private void DropAction()
	{
		// A zero-length tween halts the running tween where the runner stands.
		TweenPosition.Begin(mRole, 0, mRole.transform.localPosition);
		if (mIsLast == true)
		{
			mDieEffect.SetActive(true);
			mAud_Bonus1[1].Play();
		}
		else
		{
			mHitEffect.SetActive(true);
			mAud_Bonus1[2].Play();
		}

		Stage = Const_TSGs.SlotStage.BS1_Hit;
	}
	//角色動作
	private void RoleHitAction()
	{
		// Waits until the drop animation has finished. The final round then shows the die pose and
		// leads to ShowBonusGetMoney, while any other round shows the hit pose and leads to
		// ShowScore.
		if (Stage != Const_TSGs.SlotStage.BS1_Hit) return;
		if (mIsOpen == false) return;

		if (mIsLast == true)
		{
			if (mDieAnim.isPlaying == false)
			{
				RoleHit(90);
				mDieAction.SetActive(true);

				SetDelayByTime(Const_TSGs.SlotStage.None, 2f, ShowBonusGetMoney);
			}
		}
		else
		{
			if (mHitAnim.isPlaying == false)
			{
				RoleHit(120);
				mHitAction.SetActive(true);

				SetDelayByTime(Const_TSGs.SlotStage.None, 2f, ShowScore);
			}
		}
	}
	private void RoleHit(float vOffest_Y)
	{
		//hit
		mBonusCnt++;
		mNum_Hits.Value = mBonusCnt;
		// Raises the hit count and pops the round prize above the runner, shifting 50 units to the
		// right when it faces left; the pop-up rises from y 60 to vOffest_Y.
		float x = mRole.transform.localPosition.x;
		float y = mRole.transform.localPosition.y;
		float z = mRole.transform.localPosition.z;

		mNum_Score.Value = mLottery.Rate;
		if (mFaceDir == 1)
			x += 50;

		mHitScore.transform.localPosition = new Vector3(x, 60, z);
		TweenPosition.Begin(mHitScore, 0.2f, new Vector3(x, vOffest_Y, z));
		TweenScale.Begin(mHitScore, 0.2f, new Vector3(0.5f, 0.5f, 0.5f));

		mRunAction.SetActive(false);
	}
	//顯示得分
	private void ShowScore()
	{
		// Adds the round's score to the bonus total and to the main win counter, then resets for
		// another pick after 1.5 s.
		int vCurr = mNum_BonusMoneyArt.Value;
		mNum_BonusMoneyArt.NumJumper(vCurr, vCurr + mNum_Score.Value, 1.0f);
		mNum_Score.NumJumper(mNum_Score.Value, 0, 1.0f);

		//下面這行是用來算最上面的Mega Coins的得分呈現
		vCurr = UI.Get.Value;
		UI.Get.NumJumper(vCurr, vCurr + mLottery.Rate, 1.0f);
		SetDelayByTime(Const_TSGs.SlotStage.None, 1.5f, ResetRun);
	}
	private void ResetRun()
	{
		for (int i = 0; i < mCard.Length; i++)
		{
			mCard[i]["B2_CARD1_A"].time = 0;
			mCard[i]["B2_CARD1_A"].speed = 0;
		}
		for (int i = 0; i < mFinger.Length; ++i)
			mFinger[i].SetActive(true);

		mHitEffect.SetActive(false);
		mDieEffect.SetActive(false);
		mDieAction.SetActive(false);
		mHitAction.SetActive(false);
		mRunAction.SetActive(true);

		mIsOpen = false;
		// Resumes running, with a duration proportional to the distance left. Example: facing left
		// at x 55, 175 units remain, so the run takes 3 x 175 / 350 = 1.5 s.
		float x = mRole.transform.localPosition.x;
		float vTime = 0.0f;

		if (mFaceDir == 1)
		{
			vTime = (float)System.Math.Round(3 * (Mathf.Abs(-120 - x) / 350), 2);
			TweenPosition.Begin(mRole, vTime, new Vector3(-120, 0, 0));
		}
		if (mFaceDir == 2)
		{
			vTime = (float)System.Math.Round(3 * (Mathf.Abs(230 - x) / 350), 2);
			TweenPosition.Begin(mRole, vTime, new Vector3(230, 0, 0));
		}

		if (IsAuto == true)
		{
			mAutoOpenTime = 2.0f;
		}

		SetAutoPlayBonus();
		Stage = Const_TSGs.SlotStage.BS1_Start;
	}

	//顯示中得到的金幣
	private void ShowBonusGetMoney()
	{
		// Adds the last score, reveals the total after 1 s through ShowBS1GetScore, and closes the
		// bonus after 3 s.
		int vCurr = mNum_BonusMoneyArt.Value;
		mNum_BonusMoneyArt.NumJumper(vCurr, vCurr + mNum_Score.Value, 1.0f);
		mNum_Score.NumJumper(mNum_Score.Value, 0, 1.0f);

		vCurr = UI.Get.Value;
		UI.Get.NumJumper(vCurr, vCurr + mLottery.Rate, 1.0f);
		StartCoroutine(ShowBS1GetScore());

		SetDelayByTime(Const_TSGs.SlotStage.None, 3f, BonusGame1Finish);
	}
	private IEnumerator ShowBS1GetScore()
	{
		yield return new WaitForSeconds(1f);

		mHitScore.transform.localScale = Vector3.zero;
		ShowGetScore();
	}
	private void ShowGetScore()
	{
		if (mGameMode == 3)//注意上面一個function會把Mode改為2，所以在此判斷，Mode=3時
		{
			mNum_GetMoneyArt.Value = mNum_TotalScore.Value;
		}
		else
		{
			mNum_GetMoneyArt.Value = mNum_BonusMoneyArt.Value;
		}

		TweenScale.Begin(mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
	}
	private void BonusGame1Finish()
	{
		mGetMoneyArtObj.transform.localScale = Vector3.zero;
		mBonusMoneyArtObj.transform.localScale = Vector3.zero;
		mItemRain.SetActive(false);

		// Offline, the next mode is forced to 1 so that CloseDoor returns to the reel game.
		if (IsOffLine == true)
			mNextMode = 1;
		CloseDoor();
	}

	private bool CheckRunStage()
	{
		// Cells run only in the normal game, and only while the stop reply is awaited or being
		// applied.
		if (mGameMode != 1) return false;

		if (Stage == Const_TSGs.SlotStage.WaitStop) return true;
		if (Stage == Const_TSGs.SlotStage.Stop) return true;

		return false;
	}
	//===========================================================
	//判斷是否自動開始
	private void SetAutoPlayBonus()
	{
		// Places the countdown for the current bonus game and restarts it at 10 with both digits
		// visible.
		if (mGameMode == 2)
		{
			mTime_Obj.transform.localPosition = new Vector3(70, -50, 0);
		}
		else
		{
			mTime_Obj.transform.localPosition = new Vector3(220, -185, 0);
		}

		mAutoPlayDelay = 10;
		CalcSecond = 0.0f; //這裡是用來計算秒數
        mTime_Obj.SetActive(true);
        mTime_Num[0].gameObject.SetActive(true);
        mTime_Num[0].spriteName = "bonus_NO_1";
        mTime_Num[1].spriteName = "bonus_NO_0";
        mTime_Num[0].transform.localPosition = new Vector3(-50, 0, 0);
        mTime_Num[1].transform.localPosition = new Vector3(30, 0, 0);
        mHitScore.transform.localScale = Vector3.zero;
	}
	private void AutoPlayBonus()
	{
		if (mIsOpen == true) return;
		if (mAutoPlayDelay == -1) return;

        // Adds up real time until more than 1 s has gathered, then starts one countdown step. That
        // step resets CalcSecond before it first yields, so only one step starts per second.
        if (CalcSecond <= 1f)
		{
			CalcSecond += RealTick;
		}
		else
		{
			if (mAutoPlayDelay != -1)
			{
				StartCoroutine(DoTimeReciprocalEffect());
			}
		}
	}

	private IEnumerator DoTimeReciprocalEffect()
	{
		// Example: 10 shows the digits 1 and 0. After one step, 9 hides the tens digit and centers
		// the units. From 3 downward the number pulses. At 0 the value becomes -1, the timer
		// hides, and either a random card from 1 to 4 is opened in mode 2 or the attack fires in
		// mode 3.
		mAutoPlayDelay -= (int)CalcSecond;
        if (mAutoPlayDelay >= 10)
        {
            mTime_Num[0].spriteName = "bonus_NO_" + (int)(mAutoPlayDelay / 10);
            mTime_Num[1].spriteName = "bonus_NO_" + (int)(mAutoPlayDelay % 10);
        }
        else
        {
            if (mTime_Num[0].gameObject.activeSelf == true)
            {
                mTime_Num[0].gameObject.SetActive(false);
                mTime_Num[1].transform.localPosition = Vector3.zero;
            }

            mTime_Num[1].spriteName = "bonus_NO_" + (int)(mAutoPlayDelay % 10);
        }

        CalcSecond = 0.0f;
		if (mAutoPlayDelay <= 0) mAutoPlayDelay = -1;

		if (mAutoPlayDelay <= 3)
		{
			TweenScale.Begin(mTime_Obj, 0.2f, new Vector3(3f, 3f, 3f));
			yield return new WaitForSeconds(0.2f);
			TweenScale.Begin(mTime_Obj, 0.2f, new Vector3(0.7f, 0.7f, 0.7f));
			yield return new WaitForSeconds(0.2f);
		}

		if (mAutoPlayDelay == -1)
		{
			mAutoPlayDelay = -1;
			CalcSecond = 0;
			mTime_Obj.SetActive(false);
			mOpenIdx = UnityEngine.Random.Range(1, 5);

			if (mGameMode == 2)
			{
				Card_Click((byte)mOpenIdx);
			}
			if (mGameMode == 3)
			{
				Attack_Click(null);
			}
			mIsOpen = true;
		}
	}

	//=========================================================
	//遊戲三



	//遊戲三更新
	private void UpdateCutGame()
	{
		// Bonus game 2 runs its countdown, round result handling and auto attack every frame while
		// mGameMode is 3.
		if (mGameMode != 3) return;

		AutoPlayBonus();
		UpdateRound();
		UpdateAutoPlayBs2();

	}

	private void UpdateAutoPlayBs2()
	{
		// In auto-play, fires the attack once the 2 s auto timer runs out during BS2_Start.
		if (Stage != Const_TSGs.SlotStage.BS2_Start) return;
		if (IsAuto == false) return;
		if (mAutoOpenTime == -1) return;

		if (mAutoOpenTime > 0)
		{
			mAutoOpenTime -= Time.deltaTime;
			return;
		}

		mAutoOpenTime = -1;
		Attack_Click(null);
	}


	//遊戲三初始化
	private void InitCutGame()
	{
		// Resets bonus game 2 to opponent 0 with its idle loop, hides the result captions and
		// effects, zeroes the hit counter and total score, and shows the total-damage panel.
		mGameMode = 3;
		ShowLantern(true);

		mIsOpen = false;
		mIsLast = false;

		mBonusIdx = 0;
		mBonusCnt = 0;
		mNum_Hits.Value = mBonusCnt;

		//血的特效
		mCutParticle_Obj.SetActive(false);
		mBlood_Obj.SetActive(false);

		//表現局結果動畫
		mFight.SetActive(false);
		mFail.SetActive(false);
		mSuccess.SetActive(false);

		//防禦特效
		mDefense_Obj.SetActive(false);
		mRush_Obj.SetActive(false);

		mAction_Obj[0].SetActive(true);
		for (int i = 1; i < mAction_Obj.Length; ++i) mAction_Obj[i].SetActive(false);

		mButtonParticle.transform.localPosition = Vector3.zero;

		int n = GetBsNowObjIndex();

		mAction_Anim[mBonusIdx].wrapMode = WrapMode.Loop;
		mAction_Anim[mBonusIdx].Play(mB2AnimName[n][0]);
		mDefense_Anim.wrapMode = WrapMode.Once;
		mDefense_Anim.Play(mB2RushAnimName[0]);

		mHitScore.transform.localScale = Vector3.zero;

		//血的得分位置
		mHitScore.transform.localPosition = new Vector3(27.5f, 205, 0);
		mNum_Score.Value = 0;
		TotalScore_Obj.transform.localScale = new Vector3(1, 1, 1);
		mNum_TotalScore.Value = 0;

		mBonusNumberObj.SetActive(false);

		mBonusMoneyArtObj.transform.localPosition = new Vector3(155, 385, 0);//for game3
		TweenScale.Begin(mBonusMoneyArtObj, 0.5f, new Vector3(0.7f, 0.7f, 0.7f));

		Cycle = 0;
	}
	private int GetBsNowObjIndex()
	{
		// Opponents 0 to 2 use animation set 0, opponents 3 to 5 set 1, and opponents 6 to 8 set
		// 2.
		switch (mBonusIdx)
		{
			case 0:
			case 1:
			case 2:
				return 0;
			case 3:
			case 4:
			case 5:
				return 1;
			case 6:
			case 7:
			case 8:
				return 2;
			default:
				return 0;
		}
	}

	//遊戲三開始
	private void CutGameStart()
	{
		// Opens a round: hides the caption, enters BS2_Start and starts the countdown, arming the
		// auto attack in auto-play.
		mFight.SetActive(false);
		Stage = Const_TSGs.SlotStage.BS2_Start;

		if (IsAuto == true)
		{
			mAutoOpenTime = 2f;
		}

		SetAutoPlayBonus();
	}

	private void ShowFihgt(bool IsFirstTime, bool vIsRush)
	{
		// A rush round (vIsRush) skips the Fight caption. The first round waits for the caption
		// animation to finish; later rounds wait a fixed 1 s before CutGameStart.
		if (!vIsRush)
		{
			mFight.SetActive(true);
			mFight_Anim.Play("B3_Fight");
		}

		if (IsFirstTime == true)
		{
			mAud_Bonus2[1].Play();
			SetDelayByAnim(Const_TSGs.SlotStage.None, mFight_Anim, "B3_Fight", CutGameStart);
		}
		else
		{
			SetDelayByTime(Const_TSGs.SlotStage.None, 1.0f, CutGameStart);
		}
	}

	private void Attack_Click(object vObject)
	{
		// Accepted once per round, only in BS2_Start. It cancels the countdown and the auto timer
		// before the result is requested.
		if (Stage != Const_TSGs.SlotStage.BS2_Start) return;
		if (mIsOpen == true) return;

		mIsOpen = true;
		mTime_Obj.SetActive(false);
		mAutoPlayDelay = -1;
		mAutoOpenTime = -1;

		mAud_Bonus2[0].Play();
		if (IsOffLine == true)
		{
			TestBonus2();
		}
		else
		{
			Send_Stopdown();
		}
	}
	private void TestBonus2()
	{
		// Builds a reply in Rcv_Stopdown's layout: current chips, prize 0 or 1, next mode 3,
		// fifteen zero cells and a figure count of 0. The stage is set to WaitStop first so that
		// Rcv_Stopdown accepts the reply.
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		Stage = Const_TSGs.SlotStage.WaitStop;
		vMsg.WriteInt(mPlayerHaveChip);
		int vRand = UnityEngine.Random.Range(0, 2);
		vMsg.WriteInt(vRand);
		vMsg.WriteByte(3);

		for (int i = 0; i < Lottery.Lottery.Length; ++i)
		{
			vMsg.WriteByte(0);
		}

		vMsg.WriteByte(0);
		Rcv_Stopdown(vMsg);
	}

	//遊戲三狀態更新
	private void Rcv_Attack()
	{
		// Next mode 1 ends the bonus: the opponent plays its third clip, then half the time blood
		// shows and otherwise the shield appears. In any other mode, a prize of 0 is a rush round
		// and a non-zero prize a normal hit.
		int vIndex = GetBsNowObjIndex();
		mAction_Anim[vIndex].wrapMode = WrapMode.Once;
		mAud_Bonus2[2].Play();

		//延時時間
		if (mNextMode == 1)
		{
			mIsLast = true;
			mAud_Bonus2[3].Play();
			mAction_Anim[mBonusIdx].wrapMode = WrapMode.Once;
			mAction_Anim[mBonusIdx].Play(mB2AnimName[vIndex][2]);

			int vBloodRand = UnityEngine.Random.Range(0, 100);
			if (vBloodRand < 50)
			{
				SetDelayByTime(Const_TSGs.SlotStage.None, 1f, Bs2ShowBlood);
			}
			else
			{
				SetDelayByTime(Const_TSGs.SlotStage.None, 1f, Bs2RushFail);
			}
		}
		else
		{
			mIsLast = false;
			if (Lottery.Rate == 0)
			{
				Bs2Rush(vIndex);
			}
			else
			{
				Bs2Normal(vIndex);
			}
		}

	}

	private void Bs2Rush(int vIndex)
	{
		mAud_Bonus2[3].Play();
		mAction_Anim[mBonusIdx].wrapMode = WrapMode.Once;
		mAction_Anim[mBonusIdx].Play(mB2AnimName[vIndex][2]);
		SetDelayByTime(Const_TSGs.SlotStage.None, 1f, Bs2RushSuccess);
	}

	private void Bs2Normal(int vIndex)
	{
		mCutParticle_Obj.SetActive(true);
		mAud_Bonus2[4].Play();

		mAction_Anim[mBonusIdx].wrapMode = WrapMode.Once;
		mAction_Anim[mBonusIdx].Play(mB2AnimName[vIndex][1]);

		Stage = Const_TSGs.SlotStage.BS2_Result;
	}


	private void Bs2RushFail()
	{
		// Shows the shield and waits on the Shield_A2 state before entering BS2_Result.
		mDefense_Obj.SetActive(true);
		SetDelayByAnim(Const_TSGs.SlotStage.BS2_Result, mDefense_Anim, mB2RushAnimName[1], null);
	}
	private void Bs2RushSuccess()
	{
		// Plays the first shield clip, then the rush effect once that clip ends.
		mDefense_Obj.SetActive(true);
		mDefense_Anim.Play(mB2RushAnimName[0]);

		SetDelayByAnim(Const_TSGs.SlotStage.None, mDefense_Anim, mB2RushAnimName[0], DoRushArtEffect);
	}
	//顯現Rush特效
	private void DoRushArtEffect()
	{
		// Counts the rush as a hit and plays the rush animation, then goes on through HideHitScore
		// to the next round.
		mDefense_Obj.SetActive(false);

		//hit
		mBonusCnt++;
		mNum_Hits.Value = mBonusCnt;

		//show Rush Record
		mRush_Obj.SetActive(true);
		mRush_Anim.wrapMode = WrapMode.Once;
		mRush_Anim.Play("B3_RUSH");
		SetDelayByAnim(Const_TSGs.SlotStage.None, mRush_Anim, "B3_RUSH", HideHitScore);
	}

	private void Bs2ShowBlood()
	{
		mBlood_Obj.SetActive(true);
		Stage = Const_TSGs.SlotStage.BS2_Result;
	}

	private void UpdateRound()
	{
		// Waits in BS2_Result until the blood or cut particles finish. It then either ends the
		// bonus on the final round or counts a hit and shows the score.
		if (Stage != Const_TSGs.SlotStage.BS2_Result) return;

		int vIndex = GetBsNowObjIndex();

		if (mIsLast == true)
		{
			if (mBlood_Obj.activeSelf == true && mBloodParticle.isPlaying == true) return;
			mBlood_Obj.SetActive(false);
			mDefense_Obj.SetActive(false);
			ShowBS2Fail();
		}
		else
		{
			if (mCutParticle.isPlaying == true) return;
			mCutParticle_Obj.SetActive(false);
			mBonusCnt++;
			mNum_Hits.Value = mBonusCnt;
			ShowBS2Score();
		}
	}
	private void ShowBS2Score()
	{
		// Shows the localized success caption and the round prize. When the caption ends,
		// ShowScoreJump adds the prize to the totals.
		mSuccess.SetActive(true);
		mBlood_Obj.SetActive(false);
		mSuccess_Anim.Play("B3_Success" + GameInfo.RoleMgr.LanguageString);

		mNum_Score.Value = mLottery.Rate;

		TweenScale.Begin(mHitScore, 0.2f, new Vector3(0.5f, 0.5f, 0.5f));
		SetDelayByAnim(Const_TSGs.SlotStage.None, mSuccess_Anim, "B3_Success" + GameInfo.RoleMgr.LanguageString, ShowScoreJump);
	}


	private void ShowScoreJump()
	{
		// Adds the round score to the damage total and the main win counter, then moves on 1 s
		// later.
		int vCurr = mNum_TotalScore.Value;
		mNum_TotalScore.NumJumper(vCurr, vCurr + mNum_Score.Value, 1.0f);
		mNum_Score.NumJumper(mNum_Score.Value, 0, 1.0f);

		vCurr = UI.Get.Value;
		UI.Get.NumJumper(vCurr, vCurr + mLottery.Rate, 1.0f);


		SetDelayByTime(Const_TSGs.SlotStage.None, 1.0f, HideHitScore);
	}
	private void HideHitScore()
	{
		mSuccess.SetActive(false);
		mRush_Obj.SetActive(false);

		mHitScore.transform.localScale = Vector3.zero;
		NextRound();
	}

	private void NextRound()
	{
		bool vRand = false;
		// A paying round moves on to the next opponent, wrapping from 8 back to 0. A zero prize
		// keeps the same opponent and flags a rush, so ShowFihgt skips the caption.
		if (Lottery.Rate > 0)
		{
			mBonusIdx++;
		}
		else
		{
			vRand = true;
		}

		if (mBonusIdx >= 9) mBonusIdx = 0;
		int vIndex = GetBsNowObjIndex();

		for (int i = 0; i < mAction_Obj.Length; ++i)
		{
			if (i == mBonusIdx)
			{
				mAction_Obj[i].SetActive(true);
				mAction_Anim[i].Play(mB2AnimName[vIndex][0]);
				mAction_Anim[i].wrapMode = WrapMode.Loop;

				PlayAudioLv3();
			}
			else
			{
				mAction_Obj[i].SetActive(false);
			}
		}
		mIsOpen = false;
		ShowFihgt(false, vRand);
	}

	//如果下一個為Lv3炮台，則撥放Aud_Hit
	private void PlayAudioLv3()
	{
		//Lv3炮台位置為0,3,6
		if (mBonusIdx != 0 && mBonusIdx != 3 && mBonusIdx != 6) return;
		// Opponents 0, 3 and 6 each begin a new animation set, and moving onto one plays the sixth
		// bonus-2 clip.
		mAud_Bonus2[5].Play();
	}

	private void ShowBS2Fail()
	{
		// Plays the failure caption, then shows the final bonus total and closes the door 2.5 s
		// later.
		mFail.SetActive(true);
		mFail_Anim.Play("B3_Failure");

		SetDelayByAnim(Const_TSGs.SlotStage.None, mFail_Anim, "B3_Failure", ShowBS2GetScore);
	}
	private void ShowBS2GetScore()
	{
		mFail.SetActive(false);

		ShowGetScore();
		SetDelayByTime(Const_TSGs.SlotStage.None, 2.5f, CloseDoor);
	}

	private void OpenDoor()
	{
		// Plays Door_C_A; when it ends, FinishOpenDoor enters the new mode.
		mDoorAnim.Play("Door_C_A");
		SetDelayByAnim(Const_TSGs.SlotStage.None, mDoorAnim, "Door_C_A", FinishOpenDoor);
	}
	private void CloseDoor()
	{
		// Every mode change starts here, after the three score panels are hidden. Leaving the
		// normal game hides the links and figures and moves the bet labels off screen to y 12000;
		// leaving a bonus plays the prize sound and settles the counters. Door_O_A then leads to
		// ShowBonusEffect.
		mBonusMoneyArtObj.transform.localScale = Vector3.zero;
		mGetMoneyArtObj.transform.localScale = Vector3.zero;
		TotalScore_Obj.transform.localScale = Vector3.zero;

		if (mGameMode == (byte)GroupKind.Normal)
		{
			for (int i = 0; i < 15; ++i)
			{
				mLink[i].SetActive(false);
			}
			mBet.transform.localPosition = new Vector3(0, 12000, 0);

			for (int i = 0; i < mGirls.Length; ++i)
				mGirls[i].SetActive(false);

			mLight.SetActive(false);
			mEyes.SetActive(false);
		}
		else
		{
			mAud_Prize[0].Play();
			HandleClearing();
		}

		if (mGameMode == (byte)GroupKind.Action)
			mButtonParticle.transform.localPosition = new Vector3(0, 12000, 0);

		mDoorAnim.Play("Door_O_A");
		SetDelayByAnim(Const_TSGs.SlotStage.None, mDoorAnim, "Door_O_A", ShowBonusEffect);
	}
	private void FinishOpenDoor()
	{
		// Mode 1 brings the bet labels back and returns to IDLE. Mode 2 waits for a card pick with
		// the countdown running, and mode 3 starts with the Fight caption.
		switch (mNextMode)
		{
			case 1://進入遊戲模式一
				{
					mBet.transform.localPosition = new Vector3(0, 0, 0); //押注數字原始位置
					Stage = Const_TSGs.SlotStage.IDLE;
					break;
				}
			case 2://進入遊戲模式二
				{
					Stage = Const_TSGs.SlotStage.BS1_Start;
					if (IsAuto == true)
					{
						mAutoOpenTime = 2.0f;
					}

					SetAutoPlayBonus();
					break;
				}
			case 3://進入遊戲模式三
				{
					ShowFihgt(true, false);
					break;
				}
		}
	}
	private void ShowBonusEffect()
	{
		// Entering a bonus shows the Bonus title for 2 s, while returning to mode 1 continues
		// straight away.
		float vTime = 0;
		switch (mNextMode)
		{
			case 1://進入遊戲模式一
				{
					mBonus.SetActive(false);
					break;
				}
			case 2://進入遊戲模式二
			case 3://進入遊戲模式三
				{
					mBonus.SetActive(true);
					mAud_Prize[0].Play();
					vTime = 2f;
					break;
				}
		}

		SetDelayByTime(Const_TSGs.SlotStage.None, vTime, ChangeGameMode);
	}
	private void ChangeGameMode()
	{
		// Switches the panel, background music and mode state, then calls OpenDoor. For the bonus
		// modes, mGameMode is set by InitDropGame or InitCutGame.
		mBonus.SetActive(false);
		switch (mNextMode)
		{
			case 1://進入遊戲模式一
				{
					mGameMode = 1;
					mGame1.SetActive(true);
					mAud_Background[1].Stop();
					mAud_Background[2].Stop();
					mAud_Background[0].Play();
					mFrame.SetActive(true);
					mGame2.SetActive(false);
					mGame3.SetActive(false);
					mTime_Obj.SetActive(false);
					ShowLantern(false);
					StartCoroutine(ShowCloud());
					break;
				}
			case 2://進入遊戲模式二
				{
					mGame1.SetActive(false);
					mAud_Background[1].Play();
					mAud_Background[2].Stop();
					mAud_Background[0].Stop();
					mFrame.SetActive(false);
					mGame2.SetActive(true);
					mGame3.SetActive(false);
					InitDropGame();
					break;
				}
			case 3://進入遊戲模式三
				{
					mGame1.SetActive(false);
					mAud_Background[2].Play();
					mAud_Background[1].Stop();
					mAud_Background[0].Stop();
					mFrame.SetActive(false);
					mGame2.SetActive(false);
					mGame3.SetActive(true);
					InitCutGame();
					break;
				}
		}
		OpenDoor();
	}

	//=============================================================
	//二.三.燈籠顯示


	private void ShowLantern(bool IsShow)
	{
		for (int i = 0; i < mLantern.Length; ++i) { mLantern[i].SetActive(IsShow); }
	}

	private void HandleLantern()
	{
		// Lights the first unlit lantern. Once all three are lit, further calls do nothing.
		for (int i = 0; i < mLantern.Length; ++i)
		{
			if (mLantern[i].activeSelf == false)
			{
				mLantern[i].SetActive(true);
				return;
			}
		}
	}

	//==============================================================
	//Prize
	public void SetPrize(byte iKind, ulong iValue)
	{
		// Only kind 7 updates a counter, counting up to the new value over 1 s. Nothing happens
		// when ExchengRate is 0 or less or when RegID is 1.
		if (ExchengRate <= 0) return; //只有一種情況......不是使用GoldStar本體的遊戲
		if (RegID == 1) return;//RegID=1為自由娛樂餘玩法，所以會出現0



		switch (iKind)
		{
			case 7: //七仙女
				{
					mNum_TSPrize.NumJumper(mNum_TSPrize.Value, (int)iValue, 1f);
					break;
				}
		}
	}

	//======================================================================
	//特效

	public void DoEffect(string vName, float vTime)
	{
		StartCoroutine(Load_Effect(vName, vTime));
	}

	private IEnumerator Load_Effect(string vName, float vTime)
	{
		// Loads the effect bundle and parents the effect to the UI shell while keeping its own
		// local transform. It is drawn at sorting order 1 and destroyed after vTime seconds.
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/" + "UIs/Effects/";

		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));

		GameObject vObject = vObj.Obj as GameObject;

		if (vObject != null)
		{
			Vector3 vPos = vObject.transform.localPosition;
			Vector3 vRotation = vObject.transform.localEulerAngles;
			Vector3 vScale = vObject.transform.localScale;

			vObject.transform.parent = mUI.Shell.Transform;
			vObject.transform.localPosition = vPos;
			vObject.transform.localEulerAngles = vRotation;
			vObject.transform.localScale = vScale;
			vObject.GetComponent<Renderer>().sortingOrder = 1;
			Destroy(vObject, vTime);
		}

		vObj.Dispose();
		vObj = null;
	}

	//讀取押注系統資料
	private void LoadPrizeRecord()
	{

	}
	//儲存押注系統資料
	private void SavePrizeRecord()
	{

	}

	//=====================================================================
	//Debug Use
	public void DebugShowCoinEffect()
	{
		DoEffect("Effect_Coin", 3f);
		int amount = Lottery.Rate;
		mNum_GetMoneyArt.Value = amount;
		TweenScale.Begin(mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
	}
	//====================================================================
	//音效專區
	private void InitAudio()
	{
		// One TAudio per name in each group, bound to objects named by mAudios_ModelName in the
		// same index order, so slot i of a group always plays the clip named at index i.
		mAud_Background = new TAudio[mAudiosName[0].Length];
		mAud_Button = new TAudio[mAudiosName[1].Length];
		mAud_Bonus1 = new TAudio[mAudiosName[2].Length];
		mAud_Bonus2 = new TAudio[mAudiosName[3].Length];
		mAud_Prize = new TAudio[mAudiosName[4].Length];

		for (int i = 0; i < mAud_Background.Length; ++i)
		{
			string path = "Panel_TsSlot/InfoContainer/Audios/" + mAudios_ModelName[0][i];
			mAud_Background[i] = GameInfo.AudioMgr.Add(mUI.FindChild(path), eAudio.Music);
		}

		for (int i = 0; i < mAud_Button.Length; ++i)
		{
			string path = "Panel_TsSlot/InfoContainer/Audios/" + mAudios_ModelName[1][i];
			mAud_Button[i] = GameInfo.AudioMgr.Add(mUI.FindChild(path), eAudio.Sound);
		}

		for (int i = 0; i < mAud_Bonus1.Length; ++i)
		{
			string path = "Panel_TsSlot/InfoContainer/Audios/" + mAudios_ModelName[2][i];
			mAud_Bonus1[i] = GameInfo.AudioMgr.Add(mUI.FindChild(path), eAudio.Sound);
		}

		for (int i = 0; i < mAud_Bonus2.Length; ++i)
		{
			string path = "Panel_TsSlot/InfoContainer/Audios/" + mAudios_ModelName[3][i];
			mAud_Bonus2[i] = GameInfo.AudioMgr.Add(mUI.FindChild(path), eAudio.Sound);
		}

		for (int i = 0; i < mAud_Prize.Length; ++i)
		{
			string path = "Panel_TsSlot/InfoContainer/Audios/" + mAudios_ModelName[4][i];
			mAud_Prize[i] = GameInfo.AudioMgr.Add(mUI.FindChild(path), eAudio.Sound);
		}
	}
	private IEnumerator LoadAllAudio(string vName)
	{
		TResObject vObject = new TResObject();

		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/Audios/";

		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

		// Clips are matched to slots by name through mAudiosName, so slot order follows name
		// order. Background clips loop, and the first one starts as soon as its group has loaded;
		// all other clips play once.
		if (vName == "Aud_Background")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; ++i)
				{
					for (int j = 0; j < mAudiosName[0].Length; ++j)
					{
						if (vObject.Objs[i].name == mAudiosName[0][j])
						{
							mAud_Background[j].clip = vObject.Objs[i] as AudioClip;
							mAud_Background[j].playOnAwake = false;
							mAud_Background[j].loop = true;
						}
					}
				}
			}
			mAud_Background[0].Play();
		}
		if (vName == "Aud_Button")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; ++i)
				{
					for (int j = 0; j < mAudiosName[1].Length; ++j)
					{
						if (vObject.Objs != null && vObject.Objs[i].name == mAudiosName[1][j])
						{
							mAud_Button[j].clip = vObject.Objs[i] as AudioClip;
							mAud_Button[j].playOnAwake = false;
							mAud_Button[j].loop = false;
						}
					}
				}
			}
		}
		if (vName == "Aud_Bonus1")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; ++i)
				{
					for (int j = 0; j < mAudiosName[2].Length; ++j)
					{
						if (vObject.Objs != null && vObject.Objs[i].name == mAudiosName[2][j])
						{
							mAud_Bonus1[j].clip = vObject.Objs[i] as AudioClip;
							mAud_Bonus1[j].playOnAwake = false;
							mAud_Bonus1[j].loop = false;
						}
					}
				}
			}
		}
		if (vName == "Aud_Bonus2")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; ++i)
				{
					for (int j = 0; j < mAudiosName[3].Length; ++j)
					{
						if (vObject.Objs != null && vObject.Objs[i].name == mAudiosName[3][j])
						{
							mAud_Bonus2[j].clip = vObject.Objs[i] as AudioClip;
							mAud_Bonus2[j].playOnAwake = false;
							mAud_Bonus2[j].loop = false;
						}
					}
				}
			}
		}
		if (vName == "Aud_Prize")
		{
			if (vObject.Objs != null)
			{
				for (int i = 0; i < vObject.Objs.Length; ++i)
				{
					for (int j = 0; j < mAudiosName[4].Length; ++j)
					{
						if (vObject.Objs[i].name == mAudiosName[4][j])
						{
							mAud_Prize[j].clip = vObject.Objs[i] as AudioClip;
							mAud_Prize[j].playOnAwake = false;
							mAud_Prize[j].loop = false;
						}
					}
				}
			}
		}

		vObject.Dispose();
		vObject = null;
	}

	private void Free_Audios()
	{
		// Releases every TAudio of all five groups.
		for (int i = 0; i < mAud_Background.Length; ++i) { mAud_Background[i].Free(); }
		for (int i = 0; i < mAud_Button.Length; ++i) { mAud_Button[i].Free(); }
		for (int i = 0; i < mAud_Bonus1.Length; ++i) { mAud_Bonus1[i].Free(); }
		for (int i = 0; i < mAud_Bonus2.Length; ++i) { mAud_Bonus2[i].Free(); }
		for (int i = 0; i < mAud_Prize.Length; ++i) { mAud_Prize[i].Free(); }
	}
	//=========================================================
	//重送機制
	private void UpdateReSendStart()
	{
		if (Stage != Const_TSGs.SlotStage.WaitStart) return;
		if (mReSendStartTime == -1) return;
		// After 5 s without a start reply, the stage returns to START and Send_Startup sends
		// again, which restarts the timer.
		if (mReSendStartTime > 0)
		{
			mReSendStartTime -= Time.deltaTime;
			return;
		}
		mReSendStartTime = -1f;

		Stage = Const_TSGs.SlotStage.START;
		Send_Startup();

	}
	private void UpdateReSendStop()
	{
		// After 5 s without a stop reply, the stop request is repeated.
		if (Stage != Const_TSGs.SlotStage.WaitStop) return;
		if (mReSendStopTime == -1) return;
		if (mReSendStopTime > 0)
		{
			mReSendStopTime -= Time.deltaTime;
			return;
		}
		mReSendStopTime = -1f;

		ReSend_Stopdown();
	}
	private void ReSend_Stopdown(object vValue = null)
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(mBetMultiple);

		// Repeats the stop request under the saved serial ID, every 5 s, until Rcv_Stopdown clears
		// the timer.
		GameInfo.NetMgr.SendMessage(rMessageHeader.TSGS, (byte)rMessageBodyTSGS.Stop, mReSendSerialNo, vMsg);
		mReSendStopTime = 5f;
	}
}
