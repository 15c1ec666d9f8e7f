/*
 * Runs the client side of one Bingo table: it wires the Bingo screen's widgets, audio and data
 * tables, then reacts to server messages through its public Rcv_, Wait and DoInTo methods and
 * answers with Send_ requests. A round moves through a buy phase (timed card purchase), a start-up
 * phase (balls drawn one at a time and matched against up to ten bought cards) and a result phase
 * (winner card, an optional jackpot animation, then a delayed reset through InitGame). Once Init
 * has finished, Update drives all timing: the per-second countdown, one pending delayed action,
 * the page-slide lock and the connection watchdog. Panels are shown and hidden by moving them
 * between the zero position and y 2000 rather than by deactivating them. mStage decides which
 * clicks and messages take effect.
 */
#region Using

using LanmeLor.Memory;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

#endregion

/// <summary>
/// Works as a component. Awake finds its screen through GameInfo.UIMgr, and the Init methods add
/// OBingoCard, OUINum, OUISymbol and SpringPanel components to children of that screen, so those
/// references only hold while the screen exists.
/// </summary>
public class OBingo : MonoBehaviour
{
	#region Property

	/// <summary>
	/// Bingo 主畫面
	/// </summary>
	protected TUI_Base mUI;

	/// <summary>
	/// 是否 Bingo 初始化完成
	/// </summary>
	private bool mIsInitFinish;
	/// <summary>
	/// Set true only at the end of Init. Update does nothing while this is false.
	/// </summary>
	public bool IsInitFinish
	{
		get { return mIsInitFinish; }
		set { mIsInitFinish = value; }
	}

	/// <summary>
	/// 是否 Bingo 購買初始化完成
	/// </summary>
	private bool mIsBuyFinish;

	/// <summary>
	/// 是否 Bingo 購買頁面切換
	/// </summary>
	private bool mIsShowTable;

	/// <summary>
	/// 是否 Bingo 倒數
	/// </summary>
	private bool mIsCountDown;

	/// <summary>
	/// Bingo TableID
	/// </summary>
	private int mTableID;
	/// <summary>
	/// Set from the entry message in DoInTo. DoRecord writes it into the table label of each prize
	/// record.
	/// </summary>
	public int TableID
	{
		get { return mTableID; }
		set { mTableID = value; }
	}

	/// <summary>
	/// BingoTable 金額
	/// </summary>
	private int mSingleCardMoney;

	/// <summary>
	/// BingoTable Jp獎組號
	/// </summary>
	private byte mIsGetJp;

	/// <summary>
	/// BingoTable Jp獎
	/// </summary>
	private int mJpMoney;

	/// <summary>
	/// Bingo PlayerID
	/// </summary>
	private int mBingoPlayerID;

	/// <summary>
	/// 最後倒數
	/// </summary>
	private int mFinalCountDown;

	/// <summary>
	/// 球星陣列
	/// </summary>
	private List<rBingoBall> mList;

	/// <summary>
	/// 數據 - 球卡
	/// </summary>
	private Data_Bingo mData_Bingo;

	/// <summary>
	/// 數據 - 球等級
	/// </summary>
	private Data_BingoBonusRate mData_Bonus;

	/// <summary>
	/// 球配對陣列
	/// </summary>
	private rBingoCard[] mCard;

	/// <summary>
	/// OBingo 購買球卡數
	/// </summary>
	private byte mBuyCount;

	/// <summary>
	/// OBingo 購買選擇
	/// </summary>
	private byte mSelectIndex;

	/// <summary>
	/// 預覽球卡選擇
	/// </summary>
	private byte mPreViewIdx;

	/// <summary>
	/// Bingo 階段 和 屬性
	/// </summary>
	private Const_Bingo.Stage mStage;
	/// <summary>
	/// Writes through the property go through SetStage, but many methods assign mStage directly and
	/// bypass it.
	/// </summary>
	public Const_Bingo.Stage Stage
	{ 
		get { return mStage; }
		set { SetStage(value); }
	}

	/// <summary>
	/// 預覽球卡是否 MOVE
	/// </summary>
	public bool mIsMovePage;
	#endregion

	#region UI_Property

	/// <summary>
	/// 按鈕索引
	/// </summary>
	private int mBtnIndex;

	/// <summary>
	/// OUINum - 倒數暫存指標
	/// </summary>
	private GameObject mTmpCtDown_Obj;

	/// <summary>
	/// OUINum - 暫存指標
	/// </summary>
	private GameObject mTmpNum_Obj;

	/// <summary>
	/// OUINum - 暫存指標
	/// </summary>
	private OUINum mTmpNum;

	/// <summary>
	/// 即時時間差
	/// </summary>
	private float mRealTick;

	/// <summary>
	/// 計算秒數
	/// </summary>
	private float mCalcSecond;

	/// <summary>
	/// 前一秒累加的時間
	/// </summary>
	private float mBeforeTick;

	/// <summary>
	/// UI 倒數時間結束後委派處理
	/// </summary>
	private System.Action mCtAction;

	/// <summary>
	/// UI
	/// </summary>
	private GameObject mGame_Obj;
	/// <summary>
	/// Top-level panels found in the InitUI_ methods. Each is parked at y 2000 to hide it and
	/// placed at zero, or tweened there, to show it.
	/// </summary>
	private GameObject mBuy_Obj;
	private GameObject mBingo_Obj;
	private GameObject mPreview_Obj;
	private GameObject mBingoJP_Obj;
	private GameObject mLose_Obj;

	/// <summary>
	/// OUINum - Jp 獎金
	/// </summary>
	private OUINum mNum_JPPrize;

	/// <summary>
	/// OUINum - 倒數
	/// </summary>
	private OUINum mNum_CountDown;
	/// <summary>
	/// The buy phase has its own number widget and container, so SetCountDown can point its shared
	/// temp fields at either the buy set or the ball-start set.
	/// </summary>
	private OUINum mNum_BuyCountDown;
	private GameObject mCountDown_Obj;

	/// <summary>
	/// Number child of the start-up countdown. DoTimeReciprocalEffect scales this object to make
	/// the pulse in the last seconds.
	/// </summary>
	private GameObject mNumCtDown_Obj;
	private GameObject mBuyCountDown_Obj;
	private GameObject mBuyNumCtDown_Obj;

	/// <summary>
	/// 按鈕
	/// </summary>
	private GameObject mButton_Obj;

	/// <summary>
	/// 選擇效果
	/// </summary>
	private GameObject[] mSelectEff_Obj;

	/// <summary>
	/// 球卡色板
	/// </summary>
	private UISprite[] mBuyCard_Sprite;
	/// <summary>
	/// Price labels of the ten buy options. Option i+1 shows (i+1) times mSingleCardMoney, e.g. 400
	/// for the fourth option at a price of 100.
	/// </summary>
	private UILabel[] mBuyCard_Label;

	/// <summary>
	/// 失敗特效
	/// </summary>
	private Animation mLose_Anim;

	/// <summary>
	/// Winner portrait and name. Clicking the portrait calls Button_Info, which uses
	/// mBingoPlayerID.
	/// </summary>
	private OUISymbol mSymbol;
	private UILabel mName;

	/// <summary>
	/// 中球閃爍特效
	/// </summary>
	private Animation mBingo_Anim;

	/// <summary>
	/// 等待動畫介面及動畫
	/// </summary>
	private GameObject mWait_Obj;
	/// <summary>
	/// Loops once started in InitUI_01. The wait panel is shown or hidden by ShowWait only.
	/// </summary>
	private Animation mWait_Anim;

	/// <summary>
	/// JP動畫
	/// </summary>
	private Animation mJP_Anim;

	/// <summary>
	/// 中獎金額介面仔物件及數值
	/// </summary>
	private GameObject mGetJPPrize_Obj;
	/// <summary>
	/// First shows the bingo prize in Rcv_Bingo. ShowJPEffect then resets it to 0, and
	/// ShowEffectCoin reuses it for the jackpot amount.
	/// </summary>
	private OUINum mNum_GetJPPrize;

	/// <summary>
	/// 購買區球卡
	/// </summary>
	private OBingoCard[] mGame_Card;

	/// <summary>
	/// 中獎顯示球卡
	/// </summary>
	private OBingoCard mBingo_Card;

	/// <summary>
	/// 預覽顯示球卡
	/// </summary>
	private OBingoCard[] mPreview_Card;

	/// <summary>
	/// 開球物件
	/// </summary>
	private GameObject mBall_Obj;

	/// <summary>
	/// 開球詳細物件
	/// </summary>
	private GameObject mBallInfo_Obj;

	/// <summary>
	/// 開球列表
	/// </summary>
	private GameObject mBallList_Obj;

	/// <summary>
	/// 詳細開球資訊
	/// </summary>
	private OUIBingoBallList mBallList;
	public OUIBingoBallList BallList
	{ 
		get { return mBallList; }
	}

	/// <summary>
	/// 6個按鈕
	/// </summary>
	private UISprite[] mButton;

	/// <summary>
	/// 開獎精靈
	/// </summary>
	private UISprite mErine_Sprite;
	/// <summary>
	/// Frame animation on the drawing sprite. SetErine changes where it restarts and whether it
	/// loops.
	/// </summary>
	private Lantero_UISpriteAnim mErine_Anim;

	/// <summary>
	/// 玩家金額
	/// </summary>
	private UILabel mPlayerMoney;
	/// <summary>
	/// Last coin amount from Rcv_UpdateCoin. Buy clicks, buy-option tints and auto-buy all compare
	/// their costs against it.
	/// </summary>
	private int mPlayerNowMoney;

	/// <summary>
	/// 重複使用Tween
	/// </summary>
	private GameObject mTween_Obj;
	/// <summary>
	/// End position watched by CheckTweenPos to release the page-slide lock.
	/// </summary>
	private Vector3 mTween_Go = Vector3.zero;

	/// <summary>
	/// 是否自動購買
	/// </summary>
	private bool mIsAuto;
	/// <summary>
	/// Remaining automatic rounds. It is read from the input box and decremented on each confirmed
	/// purchase while auto is on.
	/// </summary>
	private int mAutoCount;
	/// <summary>
	/// Card count of the last confirmed purchase. Auto-buy repeats it, and Button_Auto refuses to
	/// start while it is 0.
	/// </summary>
	private byte mBuyCardRecord;

	/// <summary>
	/// 背景圖
	/// </summary>
	private UISprite mAutoBg;

	/// <summary>
	/// 輸入自動次數
	/// </summary>
	private UIInput mAutoInput;

	/// <summary>
	/// 按鈕碰撞器
	/// </summary>
	private BoxCollider mAutoBox;
	#endregion

	#region Data_Property

	/// <summary>
	/// 銷售總數
	/// </summary>
	private int mTotalBuyCount;

	/// <summary>
	/// Six rows, one per sales rate level, of 21 entries each, filled from bonus table keys 1 to 20
	/// in LoadData. DoSetBonusNum reads it at [rate level - 1][ball rate ID - 1].
	/// </summary>
	public byte[][] mBallLevel;
	#endregion

	#region Audio

	/// <summary>
	/// Audio sources created in InitAudio. Their clips arrive later, matched by name in
	/// LoadAllAudio.
	/// </summary>
	private TAudio mAud_Background;
	private TAudio mAud_Page;
	private TAudio mAud_Rock;
	private TAudio mAud_Hit;
	private TAudio mAud_Bingo;
	private TAudio mAud_Lose;
	private TAudio mAud_Win;
	private TAudio mAud_NoBingo;

	#endregion

	#region Const

	/// <summary>
	/// Bingo - 倒數秒數
	/// </summary>
	private float mCtDownDelay = 30;

	/// <summary>
	/// Bingo - UI 位置
	/// </summary>
	private Vector3 mCtDown_Pos = Vector3.zero;
	/// <summary>
	/// Shown positions captured during init, before each panel is parked at y 2000, so they can be
	/// restored later.
	/// </summary>
	private Vector3 mBuyCtDown_Pos = Vector3.zero;
	private Vector3 mPreviewAll_Pos = Vector3.zero;
	private Vector3 mWait_Pos = Vector3.zero;

	/// <summary>
	/// 6個按鈕名稱
	/// </summary>
	private string[][] mBtnName = new string[][] { new string[] { "UI_B_B1", "UI_B_B3", "UI_B_B5", "UI_B_B7", "UI_B_B9", "UI_B_B11" },
															new string[] { "UI_B_B2", "UI_B_B4", "UI_B_B6", "UI_B_B8", "UI_B_B10", "UI_B_B12" } };

	/// <summary>
	/// 開獎結果特效
	/// </summary>
	private string[] mJPEffName = new string[] { "B_BALL_A2", "B_BALL_A1" };

	/// <summary>
	/// 音樂名稱陣列
	/// </summary>
	private string[] mAudiosName = new string[] { "Normal", "bingo", "HIT", "Rock", "Page", "lose", "win", "NoBingo" }; 

	#endregion

	#region DoSomething

	/// <summary>
	/// 暫存下一個 Stage
	/// </summary>
	private Const_Bingo.Stage mNextStage;
	/// <summary>
	/// -1 means no delay is pending. There is a single slot, so a new SetDelayByTime replaces any
	/// pending one.
	/// </summary>
	private float mDelayTime = -1f;
	/// <summary>
	/// When null, the delay sets Stage to mNextStage instead of calling anything.
	/// </summary>
	private System.Action mDelayAction;

	/// <summary>
	/// 斷線是否重新送Quit
	/// </summary>
	private bool mDisConnectIsSendQuit;

	/// <summary>
	/// 玩家遊玩紀錄
	/// </summary>
	private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
	#endregion

	/// <summary>
	/// Where the prize art sits: lower for the bingo prize, higher for the jackpot amount.
	/// </summary>
	private Vector3 mBingoMoneyPos = new Vector3(-130f, -210f, 0f);
	private Vector3 mJPMoneyPos = new Vector3(-130f, -60f, 0f);

	#region Func - Awake、Init

	/// <summary>
	/// Sets the ui.
	/// </summary>
	private void Awake()
	{
		// Puts the object at its parent's origin with no rotation and unit scale. Init runs as a
		// coroutine because it waits for audio and data loads.
		transform.localPosition = Vector3.zero;
		transform.localEulerAngles = Vector3.zero;
		transform.localScale = new Vector3(1f, 1f, 1f);

		mUI = GameInfo.UIMgr.GetUI(eUI.Bingo);
		StartCoroutine(Init());
	}

	/// <summary>
	/// 初始化
	/// </summary>
	/// <returns></returns>
	protected IEnumerator Init()
	{
		mList = new List<rBingoBall>();
		// Ten card slots, matching the ten buy options and the ten preview cards. Each starts as a
		// blank rBingoCard.
		mCard = new rBingoCard[10];
		for (int i = 0; i < mCard.Length; i++)
		{
			mCard[i] = new rBingoCard(true);
		}

		// Only the six rows are created here. LoadData gives each row its 21-entry array.
		mBallLevel = new byte[6][];

		// Jp
		mNum_JPPrize = mUI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_01").gameObject.AddComponent<OUINum>();
		mNum_JPPrize.Init("UI_B_N1_", eNumKind.ALL);

		// Widget and audio-source lookups must run first, because LoadAllAudio assigns clips to
		// the sources InitAudio creates and LoadData needs mBallLevel.
		InitErine();
		InitMoney();
		InitUI_01();
		InitUI_02();
		InitUI_03();
		InitUI_04();
		InitUI_05();

		InitAudio();

		InitAuto();

		// Audio and then data load in order. IsInitFinish flips only after both loads and the
		// saved prize record, so Update stays idle until then.
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio("Audios"));

		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadData());

		LoadPrizeRecord();

		IsInitFinish = true;
		yield break;
	}

	/// <summary>
	/// 設定圖檔
	/// </summary>
	private void SetPic()
	{
		UISprite _Spr = null;
		// For ZHTW only the IDN node is hidden. Other languages switch the wait graphic and the
		// countdown captions to sprites whose names end in the role's language string, then resize
		// and move them to fit.
		if (GameInfo.LangKind == eLangKind.ZHTW)
		{
			mUI.FindChild("Panel_Bingo/InfoContainer/IDN").gameObject.SetActive(false);
		}
		else
		{
			mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait").gameObject.SetActive(false);
			mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait" + GameInfo.RoleMgr.LanguageString).gameObject.SetActive(true);

			// 銷售
			_Spr = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/01").GetComponent<UISprite>();
			_Spr.spriteName = "UI_B_09" + GameInfo.RoleMgr.LanguageString;
			_Spr.GetComponent<UIWidget>().SetDimensions(392, 42);

			// 限時秒
			_Spr = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Sprite").GetComponent<UISprite>();
			_Spr.spriteName = "UI_B_10" + GameInfo.RoleMgr.LanguageString;
			_Spr.GetComponent<UIWidget>().SetDimensions(117, 41);

			mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Sprite").transform.localPosition = new Vector3(347f, 0f);

			// 倒數
			_Spr = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/01").GetComponent<UISprite>();
			_Spr.spriteName = "UI_B_08" + GameInfo.RoleMgr.LanguageString;
			_Spr.GetComponent<UIWidget>().SetDimensions(393, 41);

			mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/01").transform.localPosition = new Vector3(225f, 0f);

			mUI.FindChild("Panel_Bingo/BingoContainer/CountDown").transform.localPosition = new Vector3(29f, 201f);

			// Jp
			mUI.FindChild("Panel_Bingo/BingoContainer/GetMoneyArt/TextSprite").GetComponent<UISprite>().spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
		}
	}

	#endregion

	#region Test

	private void TestStart()
	{
		// Writes a byte, an int and two more bytes into a buffer, parses them as rUI_Bingo, and
		// enters the table with the result through DoInTo.
		ByteArrayBuffer message = new ByteArrayBuffer();
		message.WriteByte((byte)1);
		message.WriteInt(1688);
		message.WriteByte((byte)1);
		message.WriteByte((byte)0);
		rUI_Bingo info = new rUI_Bingo(message);
		DoInTo(info);
	}

	#endregion

	#region InitGame

	/// <summary>
	/// 初始化遊戲
	/// </summary>
	private void InitGame()
	{
		// Returns the table to its pre-round state: counters, panels, cards, buttons and winner
		// info. It is called on entry, at each new buy phase from Rcv_Status, and by ReStart after
		// a result.
		mList.Clear();
		mPreViewIdx = 0;
		mBuyCount = 0;
		mSelectIndex = 0;
		mIsBuyFinish = false;
		mIsMovePage = false;
		mIsGetJp = 0;
		mJpMoney = 0;
		mFinalCountDown = 0;
		mTotalBuyCount = 0;

		mBallList.Init();
		// Every panel is parked at y 2000. The caller then brings in the one panel its phase
		// needs.
		mGame_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mBuy_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mBingo_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mPreview_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mBuyCountDown_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mCountDown_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		// Number scales go back to 1, so a countdown pulse left part-way does not carry into the
		// next round.
		mBuyNumCtDown_Obj.transform.localScale = new Vector3(1f,1f,1f);
		mNum_CountDown.transform.localScale = new Vector3(1f,1f,1f);
		mBingoJP_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mWait_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mLose_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		// Prize art is hidden by zero scale rather than by position, because Rcv_Bingo and
		// ShowEffectCoin grow it back with TweenScale.
		mGetJPPrize_Obj.transform.localScale = Vector3.zero;

		mBingo_Anim.Stop("UI_03_A");

		// Restores the looping idle frames of the drawing sprite; StartBall switches this off once
		// drawing begins.
		SetErine("06", true);
		mErine_Anim.Play();

		mIsShowTable = false;
		mGame_Card[0].Clear();
		mGame_Card[1].Clear();
		for (int i = 0; i < mCard.Length; i++)
		{
			mCard[i].Clear();
		}

		for (int i = 0; i < mPreview_Card.Length; i++)
		{
			mPreview_Card[i].Clear();
		}
		mBingo_Card.Clear();

		SetBtnColor(true);

		UI.Ball.Value = 0;
		// Labels are computed from mSingleCardMoney, so DoInTo sets the price before calling
		// InitGame.
		for (int i = 0; i < mBuyCard_Label.Length; i++)
		{
			mBuyCard_Label[i].text = (mSingleCardMoney * (i + 1)).ToString();
		}

		InitTableColr();

		for (int i = 0; i < mSelectEff_Obj.Length; i++)
		{
			mSelectEff_Obj[i].SetActive(false);
		}

		// Player ID 0 stands for no winner. The portrait is loaded for 0 and the name is cleared.
		mBingoPlayerID = 0;
		mSymbol.LoadHeadPic(mBingoPlayerID);
		mName.text = string.Empty;
		UI.Bonus.Value = 0;
	}

	/// <summary>
	/// 載入資料
	/// </summary>
	/// <returns></returns>
	private IEnumerator LoadData()
	{
		string _Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Datas/";
		// _Language stays empty, so both table names are used exactly as written.
		string _Language = string.Empty;

		TResObject _TResObject = new TResObject();

		// Each table loads only while its field is null, so later runs keep the first load. On a
		// load error an empty table object is still stored, which keeps the field non-null.
		if (mData_Bingo == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(_Path, _Language + "BingoCardData", _TResObject));
			mData_Bingo = new Data_Bingo();

			if (!_TResObject.IsErr)
			{
				mData_Bingo.LoadJson(_TResObject.Data);
			}
		}

		if (mData_Bonus == null)
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(_Path, _Language + "BingoBonusRate", _TResObject));
			mData_Bonus = new Data_BingoBonusRate();

			if (!_TResObject.IsErr)
			{
				mData_Bonus.LoadJson(_TResObject.Data);
			}
		}

		// Both blocks above leave mData_Bonus set, so the rate grid is filled on every run.
		if (mData_Bonus != null)
		{
			for (int i = 0; i < mBallLevel.Length; i++)
			{
				// Each row has 21 slots, but the loop below writes only indexes 0 to 19, leaving
				// index 20 at 0.
				mBallLevel[i] = new byte[21];
			}
			for (int i = 0; i < 20; i++)
			{
				// Column i holds the rate for bonus key i+1. Rows 0 to 5 take the disk10, disk30,
				// disk50, disk75, disk100 and disk200 columns.
				mBallLevel[0][i] = mData_Bonus.GetDataByKey(i + 1).disk10;
				mBallLevel[1][i] = mData_Bonus.GetDataByKey(i + 1).disk30;
				mBallLevel[2][i] = mData_Bonus.GetDataByKey(i + 1).disk50;
				mBallLevel[3][i] = mData_Bonus.GetDataByKey(i + 1).disk75;
				mBallLevel[4][i] = mData_Bonus.GetDataByKey(i + 1).disk100;
				mBallLevel[5][i] = mData_Bonus.GetDataByKey(i + 1).disk200;
			}
		}

	}

	/// <summary>
	/// 1 - 開獎區
	/// </summary>
	private void InitUI_01()
	{
		InitBall();

		mGame_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01");
		mButton_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Button");

		mGame_Card = new OBingoCard[2];
		for (int i = 0; i < mGame_Card.Length; i++)
		{
			// Two game cards show the currently chosen pair of bought cards; PreViewChange assigns
			// their data.
			string _Str = "Panel_Bingo/BingoContainer/Main/UI_01/Table0" + (i + 1) + "/Bingo";
			mGame_Card[i] = mUI.FindChild(_Str).AddComponent<OBingoCard>();
			mGame_Card[i].mUI = this;
		}

		// The wait panel is the language-suffixed variant. Its shown position is saved before it
		// is parked, and ShowWait later restores it.
		mWait_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait" + GameInfo.RoleMgr.LanguageString);
		mWait_Pos = mWait_Obj.transform.localPosition;
		mWait_Obj.transform.localPosition = new Vector3(0f,2000f,0f);
		mWait_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Wait" + GameInfo.RoleMgr.LanguageString).GetComponent<Animation>();
		mWait_Anim.wrapMode = WrapMode.Loop;
		mWait_Anim.Play("Bingo_Wait_A" + GameInfo.RoleMgr.LanguageString);

		// mButton[0] is the ALL button and sends 10 to PreViewChange. Buttons 1 to 5 send their
		// own number n, which selects cards 2n-1 and 2n.
		mButton = new UISprite[6];
		mButton[0] = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Button/ALL/Background").GetComponent<UISprite>();
		mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_01/Button/ALL", PreViewChange, (byte)10);

		for (int i = 1; i <= 5; i++)
		{
			mButton[i] = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_01/Button/" + i + "/Background").GetComponent<UISprite>();
			mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_01/Button/" + i, PreViewChange, (byte)i);
		}

		mGame_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
	}

	/// <summary>
	/// 2 - 購買區
	/// </summary>
	private void InitUI_02()
	{
		mBuy_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_02");
		mBuy_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);

		mBuyCountDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown");
		mBuyNumCtDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Num");
		mNum_BuyCountDown = mUI.FindChild("Panel_Bingo/BingoContainer/Buy_CountDown/Num").gameObject.AddComponent<OUINum>();
		mNum_BuyCountDown.Init("UI_B_N1_", eNumKind.ALL);
		mBuyCtDown_Pos = mBuyCountDown_Obj.transform.localPosition;

		// Ten buy options. Clicking option k passes k (1 to 10) to Buy_Click, and the option's
		// Line2_k1 child is its selection highlight.
		mSelectEff_Obj = new GameObject[10];
		mBuyCard_Sprite = new UISprite[10];
		mBuyCard_Label = new UILabel[10];
		for (int i = 0; i < 10; i++)
		{
			string _Spr = "Panel_Bingo/BingoContainer/Main/UI_02/02/" + (i + 1);
			mBuyCard_Sprite[i] = mUI.FindChild(_Spr).GetComponent<UISprite>();
			mBuyCard_Label[i] = mUI.FindChild(_Spr + "/N2").GetComponent<UILabel>();

			mSelectEff_Obj[i] = mUI.FindChild(_Spr + "/Line2_k1");
			mSelectEff_Obj[i].SetActive(false);
			mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_02/02/" + (i + 1), Buy_Click, (byte)(i + 1));
		}
	}

	/// <summary>
	/// 3 - 得獎區
	/// </summary>
	private void InitUI_03()
	{
		mBingo_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03");
		mBingo_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mBingo_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03").GetComponent<Animation>();

		// Card used to show the winner's card during the result phase.
		mBingo_Card = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03/01/B1/Bingo").AddComponent<OBingoCard>();
		mBingo_Card.mUI = this;
		mSymbol = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03/01/02/Model").AddComponent<OUISymbol>();
		mSymbol.UI = mUI;
		mSymbol.GameType = (byte)Const_Common.LobbyGameID.Bingo;
		mSymbol.OnUIClick(Button_Info);
		mName = mUI.FindChild("Panel_Bingo/BingoContainer/UI_03/01/02/Name/Label").GetComponent<UILabel>();
		mName.text = string.Empty;
	}

	/// <summary>
	/// 4 - 預覽區
	/// </summary>
	private void InitUI_04()
	{
		// Ten preview cards, one per mCard slot, shown together when the ALL button is pressed.
		mPreview_Card = new OBingoCard[10];
		for (int i = 0; i < mPreview_Card.Length; i++)
		{
			string _Str = "Panel_Bingo/BingoContainer/Main/UI_04/B" + (i + 1) + "/Bingo";
			mPreview_Card[i] = mUI.FindChild(_Str).AddComponent<OBingoCard>();
			mPreview_Card[i].mUI = this;
		}

		mPreview_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Main/UI_04");
		// Saved shown position. PreViewChange and PreViewClose slide the preview panel relative to
		// it, 1000 units to the right.
		mPreviewAll_Pos = mPreview_Obj.transform.localPosition;
		mPreview_Obj.transform.localPosition = new Vector3(0f,2000,0f);

		mUI.OnUIClick("Panel_Bingo/BingoContainer/Main/UI_04/Back", PreViewClose);
	}

	/// <summary>
	/// 5 - Jp 獎動畫
	/// </summary>
	private void InitUI_05()
	{
		mBingoJP_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/UI_05");
		mBingoJP_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mJP_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/UI_05").GetComponent<Animation>();

		// The JP animation plays once per call. ShowJPEffect picks the clip by mJPEffName index.
		mJP_Anim.wrapMode = WrapMode.Once;
		mGetJPPrize_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/GetMoneyArt");
		mGetJPPrize_Obj.transform.localScale = Vector3.zero;

		mNum_GetJPPrize = mUI.FindChild("Panel_Bingo/BingoContainer/GetMoneyArt/Number").gameObject.AddComponent<OUINum>();
		mNum_GetJPPrize.Init("UI_B_N1_", eNumKind.HIDE);

		ParticleSystem _Par = mUI.FindChild("Panel_Bingo/BingoContainer/UI_05/B_P/B_P_1").GetComponent<ParticleSystem>();

		mLose_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/LoseArt");
		mLose_Obj.transform.localPosition = new Vector3(0f,2000f);
		mLose_Anim = mUI.FindChild("Panel_Bingo/BingoContainer/LoseArt").GetComponent<Animation>();
	}

	/// InitAudio
	private void InitAudio()
	{
		string _Path = "Panel_Bingo/InfoContainer/Audios/Aud_Normal";
		// Only the background source is added with the music kind. The other sources are added
		// without a kind.
		mAud_Background = GameInfo.AudioMgr.Add(mUI.FindChild(_Path), eAudio.Music);
		
		_Path = "Panel_Bingo/InfoContainer/Audios/Aud_Page";
		mAud_Page = GameInfo.AudioMgr.Add(mUI.FindChild(_Path));

		_Path = "Panel_Bingo/InfoContainer/Audios/Aud_Rock";
		mAud_Rock = GameInfo.AudioMgr.Add(mUI.FindChild(_Path));

		_Path = "Panel_Bingo/InfoContainer/Audios/Aud_Hit";
		mAud_Hit = GameInfo.AudioMgr.Add(mUI.FindChild(_Path));

		_Path = "Panel_Bingo/InfoContainer/Audios/Aud_Bingo";
		mAud_Bingo = GameInfo.AudioMgr.Add(mUI.FindChild(_Path));

		_Path = "Panel_Bingo/InfoContainer/Audios/Aud_Lose";
		mAud_Lose = GameInfo.AudioMgr.Add(mUI.FindChild(_Path));

		_Path = "Panel_Bingo/InfoContainer/Audios/Aud_Win";
		mAud_Win = GameInfo.AudioMgr.Add(mUI.FindChild(_Path));

		_Path = "Panel_Bingo/InfoContainer/Audios/Aud_NoBingo";
		mAud_NoBingo = GameInfo.AudioMgr.Add(mUI.FindChild(_Path));
	}

	private void InitAuto()
	{
		mAutoBg = mUI.FindChild("Panel_Bingo/InfoContainer/Button_Auto/Background").GetComponent<UISprite>();
		// The Button_01 sprite is the idle look and Button_02 marks auto as running; SetAutoStop
		// restores Button_01.
		mAutoBg.spriteName = "Button_01" + GameInfo.RoleMgr.LanguageString;

		mAutoInput = mUI.FindChild("Panel_Bingo/InfoContainer/Button_Input").GetComponent<UIInput>();
		mAutoBox = mUI.FindChild("Panel_Bingo/InfoContainer/Button_Input").GetComponent<BoxCollider>();
		mUI.OnUIClick("Panel_Bingo/InfoContainer/Button_Auto", Button_Auto);
	}

	/// <summary>
	/// 載入所有聲音
	/// </summary>
	/// <param name="vName"></param>
	/// <returns></returns>
	private IEnumerator LoadAllAudio(string vName)
	{
		TResObject _Result = new TResObject();
		string _Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/";

		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(_Path, vName, _Result));

		// Each loaded object is matched by name against mAudiosName. Indexes 0 to 7 map to the
		// background, bingo, hit, rock, page, lose, win and no-bingo sources. Only the background
		// is set to loop and starts playing here.
		if (_Result.Objs != null)
		{
			for (int i = 0; i < _Result.Objs.Length; i++)
			{
				for (int j = 0; j < mAudiosName.Length; j++)
				{
					if (_Result.Objs[i].name == mAudiosName[0])
					{
						mAud_Background.clip = _Result.Objs[i] as AudioClip;
						mAud_Background.playOnAwake = false;
						mAud_Background.loop = true;
						mAud_Background.Play();
					}
					if (_Result.Objs[i].name == mAudiosName[1])
					{
						mAud_Bingo.clip = _Result.Objs[i] as AudioClip;
						mAud_Bingo.playOnAwake = false;
						mAud_Bingo.loop = false;
					}
					if (_Result.Objs[i].name == mAudiosName[2])
					{
						mAud_Hit.clip = _Result.Objs[i] as AudioClip;
						mAud_Hit.playOnAwake = false;
						mAud_Hit.loop = false;
					}
					if (_Result.Objs[i].name == mAudiosName[3])
					{
						mAud_Rock.clip = _Result.Objs[i] as AudioClip;
						mAud_Rock.playOnAwake = false;
						mAud_Rock.loop = false;
					}
					if (_Result.Objs[i].name == mAudiosName[4])
					{
						mAud_Page.clip = _Result.Objs[i] as AudioClip;
						mAud_Page.playOnAwake = false;
						mAud_Page.loop = false;
					}
					if (_Result.Objs[i].name == mAudiosName[5])
					{
						mAud_Lose.clip = _Result.Objs[i] as AudioClip;
						mAud_Lose.playOnAwake = false;
						mAud_Lose.loop = false;
					}
					if (_Result.Objs[i].name == mAudiosName[6])
					{
						mAud_Win.clip = _Result.Objs[i] as AudioClip;
						mAud_Win.playOnAwake = false;
						mAud_Win.loop = false;
					}
					if (_Result.Objs[i].name == mAudiosName[7])
					{
						mAud_NoBingo.clip = _Result.Objs[i] as AudioClip;
						mAud_NoBingo.playOnAwake = false;
						mAud_NoBingo.loop = false;
					}
				}
			}
		}

		// Releases the load result once its clips have been handed to the sources.
		_Result.Dispose();
		_Result = null;
	}

	/// <summary>
	/// 開獎開始及結果
	/// </summary>
	private void InitErine()
	{
		GameObject _Erine = mUI.FindChild("Panel_Bingo/BingoContainer/Panel_ERNIE/ERNIE");
		mErine_Sprite = mUI.FindChild("Panel_Bingo/BingoContainer/Panel_ERNIE/ERNIE").GetComponent<UISprite>();
		mErine_Anim = _Erine.AddComponent<Lantero_UISpriteAnim>();
		// Five frames per second. The "06" looping state set next is the idle look.
		mErine_Anim.framesPerSecond = 5;
		SetErine("06", true);
	}

	/// <summary>
	/// 玩家的錢
	/// </summary>
	private void InitMoney()
	{
		mPlayerNowMoney = 0;
		mPlayerMoney = mUI.FindChild("Panel_Bingo/BingoContainer/Money/Value").GetComponent<UILabel>();
		mPlayerMoney.text = mPlayerNowMoney.ToString();
	}

	#endregion

	#region Function

	/// <summary>
	/// Sets which frame name the sprite animation restarts from and whether it loops. "06" with
	/// looping is the idle state; an empty name without looping is used from the start of drawing.
	/// </summary>
	private void SetErine(string vReBeginName, bool vIsLoop)
	{
		mErine_Anim.RebeginingName = vReBeginName;
		mErine_Anim.loop = vIsLoop;
	}

	/// <summary>
	/// 開球動作
	/// </summary>
	private void InitBall()
	{
		mBall_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Ball/Ball");
		mBallList_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Ball/Ball/Panel_Ball");
		mBallInfo_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/Ball/Ball/BallInfo");
		// The ball info object is the template item for mBallList. It is parked at y 2000 while
		// keeping its x and z.
		mBallInfo_Obj.transform.localPosition = new Vector3(mBallInfo_Obj.transform.localPosition.x, 2000f, mBallInfo_Obj.transform.localPosition.z);
		mBallList = mBallList_Obj.AddComponent<OUIBingoBallList>();
		mBallList.Item = mBallInfo_Obj;

		// The spring panel target and mStartPos are both x 54, so the ball list springs back to
		// the same place it starts from.
		SpringPanel _SprPanel = mBallList_Obj.AddComponent<SpringPanel>();
		_SprPanel.target = new Vector3(54f, 0f, 0f);
		_SprPanel.strength = 8;
		mBallList.mStartPos = new Vector3(54f, 0f, 0f);
		mBallList.SprPanel = _SprPanel;
		mBallList.BallList_Obj = mBallList_Obj;
		// Ball_Count
		mCountDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown");
		mNumCtDown_Obj = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/Num");
		mNum_CountDown = mUI.FindChild("Panel_Bingo/BingoContainer/CountDown/Num").gameObject.AddComponent<OUINum>();
		mNum_CountDown.Init("UI_B_N1_", eNumKind.HIDE);
		mCtDown_Pos = mCountDown_Obj.transform.localPosition;
		mCountDown_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
	}

	#endregion

	#region Release

	/// <summary>
	/// 釋放資源
	/// </summary>
	void OnDestroy()
	{
		#region UI

		// Drops references and frees owned parts. Free is called on the game cards, preview cards,
		// data tables and audio; the winner card is only nulled.
		mNum_JPPrize = null;
		mNum_CountDown = null;
		mNum_BuyCountDown = null;

		mBuyCountDown_Obj = null;
		mBuyNumCtDown_Obj = null;
		mCountDown_Obj = null;
		mNumCtDown_Obj = null;
		mButton_Obj = null;

		for (int i = 0; i < mSelectEff_Obj.Length; i++)
		{
			mSelectEff_Obj[i] = null;
		}

		mErine_Sprite = null;
		mErine_Anim = null;

		for (int i = 0; i < mGame_Card.Length; i++)
		{
			mGame_Card[i].Free();
			mGame_Card[i] = null;
		}

		for (int i = 0; i < mPreview_Card.Length; i++)
		{
			mPreview_Card[i].Free();
			mPreview_Card[i] = null;
		}

		mBingo_Anim = null;
		mBingo_Card = null;
		mSymbol = null;
		mName = null;

		mTmpCtDown_Obj = null;
		mTmpNum_Obj = null;
		mTmpNum = null;

		mBallList = null;
		mBallInfo_Obj = null;
		mBallList_Obj = null;
		mBall_Obj = null;
		mPlayerMoney = null;

		for (int i = 0; i < mButton.Length; i++)
		{
			mButton[i] = null;
		}

		for (int i = 0; i < mBuyCard_Sprite.Length; i++)
		{
			mBuyCard_Sprite[i] = null;
			mBuyCard_Label[i] = null;
		}

		if (mData_Bingo != null)
		{
			mData_Bingo.Free();
			mData_Bingo = null;
		}

		if (mData_Bonus != null)
		{
			mData_Bonus.Free();
			mData_Bonus = null;
		}

		mWait_Obj = null;
		mWait_Anim = null;

		mJP_Anim = null;
		mGetJPPrize_Obj = null;
		mNum_GetJPPrize = null;
		mLose_Anim = null;

		mTween_Obj = null;

		mAutoBg = null;
		mAutoInput = null;
		mAutoBox = null;

		#endregion

		FreeAudio();

		// Clears the drawn balls and prize records before releasing the lists.
		mList.Clear();
		mList = null;
		mPrizeList.Clear();
		mPrizeList.TrimExcess();
		mPrizeList = null;

		mGame_Obj = null;
		mBuy_Obj = null;
		mBingo_Obj = null;
		mPreview_Obj = null;
		mBingoJP_Obj = null;
		mLose_Obj = null;

		mUI = null;
	}

	/// <summary>
	/// 釋放聲音
	/// </summary>
	private void FreeAudio()
	{
		mAud_Background.Free();
		mAud_Page.Free();
		mAud_Rock.Free();
		mAud_Hit.Free();
		mAud_Bingo.Free();
		mAud_Lose.Free();
		mAud_Win.Free();
		mAud_NoBingo.Free();
	}

	#endregion

	#region Tick

	protected void Update()
	{
		if (!mIsInitFinish)
		{
			return;
		}

		// Per-frame order: pending delayed action, countdown, page-slide lock, then connection
		// watchdog.
		HandleDelayByTime();
		Update_CountDown();

		CheckTweenPos();

		DoDisConnectReciprocal();
	}

	/// <summary>
	/// 動畫開球結來後，執行移動
	/// </summary>
	private void MoveBall()
	{
		// Uses the newest ball in mList, so Rcv_StartUp must add it first. The ball list, card
		// hits and ball counter are then updated and the list scrolls.
		int _Number = mList[mList.Count - 1].Number;
		mBallList.Add(_Number);

		CheckNumber(_Number);

		UI.Ball.Value = mList.Count;
		mBallList.MoveAllItem();
	}

	public void PlayHitSound()
	{
		mAud_Hit.Play();
	}

	/// 對時間倒數的處理
	private void SetCountDown(float vSec, GameObject vObj, GameObject vNumObj, OUINum vNum, Vector3 vPos, System.Action vFunc)
	{
		// Only one countdown runs at a time. The shared temp fields are overwritten, so starting
		// the ball countdown replaces a running buy countdown.
		this.mCtDownDelay = vSec;
		this.mCalcSecond = 0;
		this.mTmpCtDown_Obj = vObj;
		this.mTmpNum_Obj = vNumObj;
		this.mTmpNum = vNum;
		this.mCtAction = vFunc;
		// The baseline is set to now, so the first measured frame does not include time spent
		// before this call.
		this.mBeforeTick = Time.realtimeSinceStartup;

		// Shows whole seconds, e.g. 18 for an 18-second buy countdown.
		this.mTmpNum.Value = (int)vSec;
		this.mTmpCtDown_Obj.transform.localPosition = vPos;
		this.mIsCountDown = true;
	}

	private void Update_CountDown()
	{
		// Real time is measured before the early return, so mBeforeTick stays current even when no
		// countdown runs. Time.timeScale does not affect it.
		mRealTick = Time.realtimeSinceStartup - mBeforeTick;
		mBeforeTick = Time.realtimeSinceStartup;

		if (mIsCountDown == false)
		{
			return;
		}

		if (mCtDownDelay != -1f)
		{
			// Time accumulates until more than one second has passed, then one tick goes to
			// DoTimeReciprocalEffect. That coroutine resets mCalcSecond before its first yield, so
			// the next frame cannot start a second tick.
			if (mCalcSecond <= 1f)
			{
				mCalcSecond += mRealTick;
			}
			else
			{
				if (mCtDownDelay != -1f)
				{
					StartCoroutine(DoTimeReciprocalEffect());
				}
			}
		}
	}
	/// 倒數到零的特效
	private IEnumerator DoTimeReciprocalEffect()
	{
		// Subtracts the whole seconds elapsed, normally 1 because ticks fire just past one second;
		// e.g. 4 becomes 3, which starts the pulse.
		mCtDownDelay -= (int)mCalcSecond;
		mTmpNum.Value = (int)mCtDownDelay;
		mCalcSecond = 0;

		// 時間小於等於零
		if (mCtDownDelay <= 0)
		{
			// -1 marks the end. It also passes the <= 3 check below, so the final tick still
			// pulses before the finish code runs.
			mCtDownDelay = -1;
		}
		// 時間小於等於三秒
		if (mCtDownDelay <= 3)
		{
			// Pulses the number to three times its size and back, over 0.4 seconds in total.
			TweenScale.Begin(mTmpNum_Obj, 0.2f, new Vector3(3f, 3f, 3f));
			yield return new WaitForSeconds(0.2f);
			TweenScale.Begin(mTmpNum_Obj, 0.2f, new Vector3(1f, 1f, 1f));
			yield return new WaitForSeconds(0.2f);
		}

		// 時間歸零後
		if (mCtDownDelay == -1)
		{
			// On finish: stop counting, hide the container, reset the number's scale and run the
			// callback, e.g. StartBall after the start-up countdown.
			mIsCountDown = false;
			mCtDownDelay = -1f;
			mCalcSecond = 0f;
			mTmpCtDown_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
			mTmpNum_Obj.transform.localScale = new Vector3(1f, 1f, 1f);
			if (mCtAction != null)
			{
				mCtAction();
			}

		}
	}

	///  進入開球階段
	private void StartBall()
	{
		// Turns off the idle loop when the start-up countdown ends. Rcv_StartUp then plays the
		// sprite once per ball.
		SetErine(string.Empty, false);
	}
	#endregion

	#region UI
	/// 點擊出現資訊
	private void Button_Info(object vObject)
	{
		// Stops if CheckAskPhoneAuth returns true. Otherwise it requests the winner's player info
		// by mBingoPlayerID.
		if (Const_Common.CheckAskPhoneAuth())
		{
			return;
		}

		GameInfo.CommunityMgr.Send_GetPlayerInfo(mBingoPlayerID);
	}

	///  點擊購買球卡
	private void Buy_Click(object vObject)
	{
		// The click value is the option number 1 to 10, which is also the card count. A value of 0
		// is ignored.
		byte _Index = (byte)vObject;
		if (_Index == 0)
		{
			return;
		}
		// The cost is count times single price, e.g. 3 cards at 100 need 300 coins. Not enough
		// money ends the click silently.
		if (mPlayerNowMoney < _Index * mSingleCardMoney)
		{
			return;
		}
		mSelectIndex = _Index;
		// Clears every highlight, then lights only the chosen option.
		for (int i = 0; i < mSelectEff_Obj.Length; i++)
		{
			mSelectEff_Obj[i].SetActive(false);
		}
		mSelectEff_Obj[_Index - 1].SetActive(true);

		string _TextStr = string.Format(Const_Common.GetDataString("50907"), mSingleCardMoney * mSelectIndex, mSelectIndex);
		// Opens a confirm dialog. OK goes to Button_OK; both cancel callbacks go to Button_Cancel,
		// which clears the selection.
		GameInfo.UIMgr.OpenUI<rUI_QuitTip>(eUI.QuitTip, new rUI_QuitTip(Const_Common.GetDataString("60129"), _TextStr, Button_OK, Button_Cancel, Button_Cancel));
	}

	/// <summary>
	/// 選擇完購買卡片按鈕回復預設狀態
	/// </summary>
	public void InitBuyBtn()
	{
		GameInfo.UIMgr.CloseUI(eUI.QuitTip);
		// With mSelectIndex 0 the index maps to slot 0, which keeps the highlight index in range.
		int _Select = mSelectIndex - 1;
		if (_Select < 0)
		{
			_Select = 0;
		}
		mSelectEff_Obj[_Select].SetActive(false);
		mSelectIndex = 0;
	}

	private void Button_OK(object vObject)
	{
		// The phase may have changed while the dialog was open. Outside BuyCard only a message is
		// shown and nothing is sent.
		if (mStage != Const_Bingo.Stage.BuyCard)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60123"), "[FFFF00]", 2f);
			GameInfo.UIMgr.CloseUI(eUI.QuitTip);
			return;
		}

		GameInfo.UIMgr.CloseUI(eUI.QuitTip);
		Send_BuyCard();
	}
	private void Button_Cancel(object vObject)
	{
		InitBuyBtn();
	}

	///  關起預覽視窗
	private void PreViewClose(object vObject)
	{
		// Ignored while the result is showing or while a slide is still running.
		if (mStage == Const_Bingo.Stage.Bingo)
		{
			return;
		}
		if (mIsMovePage)
		{
			return;
		}
		float _X = mPreviewAll_Pos.x;
		float _Y = mPreviewAll_Pos.y;
		float _Z = mPreviewAll_Pos.z;

		// Slides the game panel back to zero and the preview panel 1000 to the right. Page changes
		// stay locked until the game panel arrives.
		TweenPosition.Begin(mGame_Obj, 1f, Vector3.zero);
		TweenPosition.Begin(mPreview_Obj, 1f, new Vector3(_X + 1000f, _Y, _Z));
		SetTweenPos(mGame_Obj, Vector3.zero);
		// The ALL button returns to its normal sprite and the current pair button keeps its
		// selected sprite.
		mButton[0].spriteName = mBtnName[0][0];
		mButton[mBtnIndex].spriteName = mBtnName[1][mBtnIndex];

		mAud_Page.Play();
	}

	///  改變預覽狀態
	private void PreViewChange(object vObject)
	{
		// Changes need a non-result stage, visible tables, at least one bought card and no slide
		// in progress.
		if (mStage == Const_Bingo.Stage.Bingo)
		{
			return;
		}
		if (!mIsShowTable)
		{
			return;
		}
		if (mBuyCount == 0)
		{
			return;
		}
		if (mIsMovePage)
		{
			return;
		}

		byte _Idx = (byte)vObject;
		// Pair button n needs at least 2n-1 bought cards; with 3 cards, buttons 1 and 2 work and 3
		// is refused. Value 10 (ALL) skips this check and the same-index check, so ALL can be
		// pressed again.
		if (mBuyCount < _Idx * 2 - 1 && _Idx != 10)
		{
			return;
		}
		if (mPreViewIdx == _Idx && _Idx != 10)
		{
			return;
		}

		// Resetting all button sprites first leaves only the new choice highlighted.
		mPreViewIdx = _Idx;
		InitPreviewBtn();

		mAud_Page.Play();

		switch (mPreViewIdx)
		{
			case (1):
			case (2):
			case (3):
			case (4):
			case (5):
				mButton[mPreViewIdx].spriteName = mBtnName[1][mPreViewIdx];

				// Pair n shows slots 2n-2 and 2n-1; e.g. button 2 shows mCard[2] and mCard[3].
				// mBtnIndex keeps n for CheckNumber and PreViewClose.
				int _X = mPreViewIdx * 2 - 2;
				mGame_Card[0].Card = mCard[_X];
				_X = mPreViewIdx * 2 - 1;
				mGame_Card[1].Card = mCard[_X];

				mBtnIndex = mPreViewIdx;
				break;
			case (10):
				mButton[0].spriteName = mBtnName[1][0];

				// The preview panel starts 1000 to the right of its saved position and slides in
				// while the game panel slides to x -1000. The lock waits on the preview panel, and
				// mBtnIndex is left unchanged.
				float _vX = mPreviewAll_Pos.x;
				float _vY = mPreviewAll_Pos.y;
				float _vZ = mPreviewAll_Pos.z;
				mPreview_Obj.transform.localPosition = new Vector3(_vX + 1000f, _vY, _vZ);
				TweenPosition.Begin(mGame_Obj, 1f, new Vector3(-1000f, 0f, 0f));
				TweenPosition.Begin(mPreview_Obj, 1f, mPreviewAll_Pos);

				SetTweenPos(mPreview_Obj, mPreviewAll_Pos);
				break;
		}
	}

	/// <summary>
	/// Locks page changes until vObj reaches vPos. Only one target is tracked at a time.
	/// </summary>
	private void SetTweenPos(GameObject vObj, Vector3 vPos)
	{
		mTween_Obj = vObj;
		mTween_Go = vPos;
		mIsMovePage = true;
	}

	private void CheckTweenPos()
	{
		if (!mIsMovePage)
		{
			return;
		}
		if (mTween_Obj == null)
		{
			return;
		}
		// Unity's Vector3 equality tolerates tiny differences, so the lock clears once the tween
		// lands on its end position.
		if (mTween_Obj.transform.localPosition == mTween_Go)
		{
			mIsMovePage = false;
			mTween_Obj = null;
		}
	}

	#endregion

	#region ReEnter - Check

	///  管理流程進出
	private void SetStage(Const_Bingo.Stage value)
	{
		mStage = value;
	}
	#endregion

	#region 斷線重開

	/// <summary>
	/// Public entry that sends the quit request; the watchdog also calls it once the connection
	/// recovers.
	/// </summary>
	public void DoQuit()
	{
		Send_Quit();
	}

	#endregion

	#region Do Something

	/// <summary>
	/// 延遲處理
	/// </summary>
	/// <param name="vNextStage"></param>
	/// <param name="vDelayTime"></param>
	private void SetDelayByTime(Const_Bingo.Stage vNextStage, float vDelayTime, System.Action vFunc)
	{
		// Stores a single pending delay. When vFunc is given it runs instead of the stage change.
		mNextStage = vNextStage;
		mDelayTime = vDelayTime;
		mDelayAction = vFunc;
	}

	/// <summary>
	/// 延遲 + 倒數歸零
	/// </summary>
	private void HandleDelayByTime()
	{
		if (mDelayTime == -1f)
		{
			return;
		}

		// Counts down with scaled frame time, unlike the countdown, which uses real time.
		if (mDelayTime > 0f)
		{
			mDelayTime -= Time.deltaTime;
			return;
		}

		// The slot is cleared before the action runs, so an action may schedule a new delay, as
		// ShowJPEffect and ShowEffectCoin do.
		mDelayTime = -1f;

		if (mDelayAction != null)
		{
			mDelayAction();
		}
		else
		{
			Stage = mNextStage;
		}
	}

	#endregion

	#region Send

	/// <summary>
	/// 作業：退出
	/// </summary>
	protected void Send_Quit()
	{
		// Leaving is refused while bought cards are in play, in both the buy and the start-up
		// phase, and a bubble message is shown instead.
		if (mStage == Const_Bingo.Stage.BuyCard && mBuyCount > 0)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60126"), "[FFFF00]", 1f);
			return;
		}

		if (mStage == Const_Bingo.Stage.StartUp && mBuyCount > 0)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60124"), "[FFFF00]", 1f);
			return;
		}

		ByteArrayBuffer _Message = new ByteArrayBuffer();

		GameInfo.NetMgr.SendMessage((byte)30, (byte)10, _Message);
	}

	/// <summary>
	/// 買球卡
	/// </summary>
	private void Send_BuyCard()
	{
		ByteArrayBuffer _Message = new ByteArrayBuffer();
		// Sends only the chosen card count from mSelectIndex. The card IDs come back in
		// Rcv_BuyCard.
		_Message.WriteByte((byte)mSelectIndex);
		GameInfo.NetMgr.SendMessage((byte)30, (byte)2, _Message);
	}

	/// <summary>
	/// 要求開球資訊
	/// </summary>
	private void Send_BallInfo()
	{
		// Asks for the full list of drawn balls. Rcv_BallInfo rebuilds the list from the reply.
		ByteArrayBuffer _Message = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)30, (byte)7, _Message);
	}

	/// <summary>
	/// 要求房間資訊
	/// </summary>
	private void Send_TableInfo()
	{
		ByteArrayBuffer _Message = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)30, (byte)5, _Message);
	}

	/// <summary>
	/// 要求重登狀態的回復
	/// </summary>
	private void Send_Status()
	{
		ByteArrayBuffer _Message = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)30, (byte)6, _Message);
	}

	/// <summary>
	/// 連線 返回大廳
	/// </summary>
	protected void Button_SlotClearing(object vObject)
	{
		// vObject is the eUI of this screen. That screen is closed and the lobby opened.
		eUI _UIKind = (eUI)vObject;

		GameInfo.UIMgr.CloseUI(_UIKind);
		GameInfo.UIMgr.OpenUI(eUI.Lobby);
	}

	#endregion

	#region Receive from Client

	public void WaitBuyCard(rUI_Bingo vInfo)
	{
		// For entry during the buy phase, the remaining time is 30 minus the elapsed seconds; e.g.
		// Sec 12 gives an 18-second countdown with no callback.
		mStage = Const_Bingo.Stage.BuyCard;

		int _Tmp = vInfo.Sec;
		_Tmp = 30 - _Tmp;

		for (int i = 0; i < mBuyCard_Label.Length; i++)
		{
			mBuyCard_Label[i].text = (mSingleCardMoney * (i + 1)).ToString();
		}

		mBuy_Obj.transform.localPosition = Vector3.zero;
		SetCountDown(_Tmp, mBuyCountDown_Obj, mBuyNumCtDown_Obj, mNum_BuyCountDown, mBuyCtDown_Pos, null);

		// If cards were already bought on entry, the view moves straight to the game panel.
		if (vInfo.BuyCount > 0)
		{
			MoveToStart();
		}
	}

	public void WaitStartUp(rUI_Bingo vInfo)
	{
		// For entry during drawing, every ball already drawn is replayed into the list and the
		// cards before InitStartUp sets the stage.
		mBuy_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		mGame_Obj.transform.localPosition = Vector3.zero;
		mIsBuyFinish = true;

		for (int i = 0; i < vInfo.Count; i++)
		{
			mList.Add(vInfo.Ball[i]);
			mBallList.Add(vInfo.Ball[i].Number);
			CheckNumber(vInfo.Ball[i].Number);
		}
		InitStartUp();
	}

	/// <summary>
	/// 進入遊戲
	/// </summary>
	/// <param name="vInfo"></param>
	public void DoInTo(rUI_Bingo vInfo)
	{
		// Table and price must be set before InitGame, which writes the buy labels from the price.
		TableID = vInfo.TableID;
		mSingleCardMoney = vInfo.SingleCard;

		InitGame();

		if (vInfo.BuyCount > 0)
		{
			// Restores the bought cards by looking up each ID from the entry message in the card
			// table.
			mBuyCount = (byte)vInfo.BuyCount;
			for (int i = 0; i < vInfo.BuyCount; i++)
			{
				mCard[i] = mData_Bingo.GetTableByID(vInfo.Card[i]);
			}
		}

		// Status 1 is the buy phase; 2 and 3 are the drawing phase. Any other value leaves the
		// freshly reset screen.
		switch (vInfo.Status)
		{
			case 1:
				WaitBuyCard(vInfo);
				break;
			case 2:
			case 3:
				WaitStartUp(vInfo);
				break;
			default:
				break;
		}

		// Requests table info and the current status. Their replies update the counters and may
		// restart a countdown.
		Send_TableInfo();
		Send_Status();
	}

	/// <summary>
	/// 收到購買球卡成功
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_BuyCard(ByteArrayBuffer vMsg)
	{
		// Reply layout: a count byte, then one short card ID per card.
		mBuyCount = vMsg.ReadByte();
		mBuyCardRecord = mBuyCount;

		// Each confirmed purchase uses up one auto round, and auto stops when the count reaches 0.
		if (mIsAuto && mAutoCount > 0)
		{
			mAutoCount--;
			mAutoInput.value = mAutoCount.ToString();

			if (mAutoCount == 0)
			{
				SetAutoStop();
			}
		}

		for (int i = 0; i < mBuyCount; i++)
		{
			mCard[i].ID = vMsg.ReadShort();
			mCard[i] = mData_Bingo.GetTableByID(mCard[i].ID);

		}
		// Enables the preview buttons and jumps to pair 1; InitGame left mPreViewIdx at 0, so the
		// same-index guard does not block it.
		mIsShowTable = true;
		SetBtnColor(false);
		PreViewChange((byte)1);
		// All ten preview cards copy their slots, including blank slots beyond the bought count.
		for (int i = 0; i < mPreview_Card.Length; i++)
		{
			mPreview_Card[i].Card = mCard[i];
		}

		MoveToStart();
	}

	/// 開球資訊
	public void Rcv_StartUp(ByteArrayBuffer vMsg)
	{
		// A ball arriving outside StartUp first switches the table into that phase.
		if (mStage != Const_Bingo.Stage.StartUp)
		{
			InitStartUp();
		}
		mCountDown_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		rBingoBall _BingoBall;
		_BingoBall = new rBingoBall();
		// Message layout: ball index byte, ball number byte, then the final countdown byte.
		_BingoBall.Index = vMsg.ReadByte();
		_BingoBall.Number = vMsg.ReadByte();
		mFinalCountDown = vMsg.ReadByte();
		mList.Add(_BingoBall);

        DoSetBonusNum(mTotalBuyCount, (byte)mFinalCountDown);
		// Messages are shown when the countdown is 10 and at each value from 5 down to 1.
		if (mFinalCountDown == 10)
		{
			string _TextLog = string.Format(Const_Common.GetDataString("50906"), mFinalCountDown);
			GameInfo.BubbleMsgMgr.AddMsg(_TextLog, "[FFFF00]", 2f);
		}
		if (mFinalCountDown > 0 && mFinalCountDown <= 5)
		{
			string _TextLog = string.Format(Const_Common.GetDataString("50906"), mFinalCountDown);
			GameInfo.BubbleMsgMgr.AddMsg(_TextLog, "[FFFF00]", 2f);
		}

		// The index is the ball's 1-based position. If it differs from the list count, a ball was
		// missed; e.g. a list of 4 followed by Index 6 gives a count of 5. The full list is then
		// requested and this ball is not animated.
		if (_BingoBall.Index != mList.Count)
		{
			Send_BallInfo();

			return;
		}
		mErine_Anim.Play();
		mAud_Rock.Play();

		MoveBall();
	}

	/// 開開獎結果
	public void Rcv_Status(ByteArrayBuffer vMsg)
	{
		// The message holds a kind and the seconds already elapsed in that phase.
		byte _Kind = vMsg.ReadByte();
		byte _Second = vMsg.ReadByte();
		float _Sec = 0;
		switch (_Kind)
		{
			// Kind 1 starts a new buy phase with 30 minus the elapsed seconds, e.g. 30 - 5 = 25,
			// and then tries an automatic purchase.
			case 1:
				mStage = Const_Bingo.Stage.BuyCard;
				GameInfo.UIMgr.CloseUI(eUI.QuitTip);
				InitGame();
				mBuy_Obj.transform.localPosition = Vector3.zero;

				// 換算時間
				_Sec = 30 - _Second;
				SetCountDown(_Sec, mBuyCountDown_Obj, mBuyNumCtDown_Obj, mNum_BuyCountDown, mBuyCtDown_Pos, null);
				DoAutoBuyCard();
				break;
			// Kind 2 starts drawing with a countdown of 5 minus the elapsed seconds; StartBall
			// runs when it ends.
			case 2:
				GameInfo.UIMgr.CloseUI(eUI.QuitTip);
				InitStartUp();
				// 換算時間
				_Sec = 5 - _Second;
				SetCountDown(_Sec, mCountDown_Obj, mNumCtDown_Obj, mNum_CountDown, mCtDown_Pos, StartBall);
                break;
			default:
				break;
		}
	}

    // 收到目前的資訊 人數和獎金
    public void Rcv_TableInfo(ByteArrayBuffer vMsg)
    {
        // Layout: a player count byte, a prize int and a total-cards-sold int.
        byte _People = vMsg.ReadByte();
        int _Prize = vMsg.ReadInt();
        int _TotalBuyCount = vMsg.ReadInt();

        UI.People.Value = _People;
        UI.Prize.Value = _Prize;

        // Kept so Rcv_StartUp can recompute the bonus on each ball.
        mTotalBuyCount = _TotalBuyCount;

        DoSetBonusNum(_TotalBuyCount);
	}

	public void Rcv_BallInfo(ByteArrayBuffer vMsg)
	{
		// Rebuilds from scratch. Hits already marked on the cards stay, and CheckNumber marks them
		// again.
		mList.Clear();
		mBallList.Init();

		byte _Count = vMsg.ReadByte();

		for (int i = 0; i < _Count; i++)
		{
			rBingoBall _BingoBall;
			_BingoBall = new rBingoBall();
			_BingoBall.Index = vMsg.ReadByte();
			_BingoBall.Number = vMsg.ReadByte();

			mList.Add(_BingoBall);
			mBallList.Add(_BingoBall.Number);
			CheckNumber(_BingoBall.Number);
		}
	}

	/// <summary>
	/// bingo 球等級開關
	/// </summary>
	/// <param name="vKind"></param>
	public void Rcv_BonusSwitch(byte vKind)
	{
		// 0 hides the bonus number and its background; 1 shows them. DoSetBonusNum skips its work
		// while the number is hidden.
		switch (vKind)
		{
			case 0:
				if (UI.Bonus != null)
				{
					UI.Bonus.gameObject.SetActive(false);
				}
				if (UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background") != null)
				{
					UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background").gameObject.SetActive(false);
				}
				break;
			case 1:
				if (UI.Bonus != null)
				{
					UI.Bonus.gameObject.SetActive(true);
				}
				if (UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background") != null)
				{
					UI.FindChild("Panel_Bingo/InfoContainer/UI_N/N_02/05Background").gameObject.SetActive(true);
				}
				break;
		}
	}

	public void Rcv_Quit(ByteArrayBuffer vMsg)
	{
		// Four ints are read from the reply. The table then moves to Quit, stops coin effects and
		// returns to the lobby.
		int _idx = vMsg.ReadInt();
		int _std = vMsg.ReadInt();
		int _point = vMsg.ReadInt();
		int _egg = vMsg.ReadInt();
		double _charge = -1;

		Stage = Const_Bingo.Stage.Quit;

		GameInfo.GoldCoinMgr.Stop();
		GameInfo.UIMgr.CloseUI(eUI.QuitTip);
		Button_SlotClearing(mUI.UI);
	}

	/// <summary>
	/// 中 BingO
	/// </summary>
	/// <param name="vMsg"></param>
	public void Rcv_Bingo(ByteArrayBuffer vMsg)
	{
		// Layout: winner player ID first; 0 means no winner and ends the message.
		mStage = Const_Bingo.Stage.Bingo;
		mCountDown_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		// 得獎玩家
		mBingoPlayerID = vMsg.ReadInt();

        // 0 還沒得主 // !0 得獎者 得獎球卡 得獎的紀錄
        if (mBingoPlayerID == 0)
        {
			
			// With no winner, the no-bingo sound plays and the lose art restarts from its
			// beginning.
			mAud_NoBingo.Play();

			mLose_Obj.transform.localPosition = Vector3.zero;
			mLose_Anim.Stop();
			mLose_Anim.Play();
            return;
        }

        // 得獎玩家的卡 玩家名稱 玩家相片
        int _Card = vMsg.ReadShort();
		// The name is sent as a length byte followed by that many characters.
		byte _Count = vMsg.ReadByte();
		string _Name = vMsg.ReadString(_Count);
        int _Money = vMsg.ReadInt();

        // The jackpot kind byte and amount are kept for ShowJPEffect and ShowEffectCoin.
        mIsGetJp = vMsg.ReadByte();
        mJpMoney = vMsg.ReadInt();

        //中獎球卡
        mBingo_Card.Card = mData_Bingo.GetTableByID(_Card);

		// 中獎球卡打勾
		int _Idx = vMsg.ReadByte(); 
		// Marks each winning cell index listed in the message on the winner card.
		for (int i = 0; i < _Idx; i++)
		{
			int _IdxData = vMsg.ReadByte();
			mBingo_Card.SetBingoNumber(_IdxData);
		}

        // 顯示
        for (int i = 0; i < mList.Count; i++)
        {
			// Replays every drawn number onto the winner card so its hits match the draw.
			byte _Number = mList[i].Number;
            mBingo_Card.CheckNumber(_Number);
        }

		// 得獎玩家大頭照片
		mSymbol.LoadHeadPic(mBingoPlayerID);
		mName.text = _Name;

		mBingo_Obj.transform.localPosition = new Vector3(0f, 0f, 0f);

		mBingo_Anim.Stop("UI_03_A");
		mBingo_Anim.Play("UI_03_A");

		// The bingo prize appears at the lower prize position and grows to 0.65 scale over 0.5
		// seconds.
		mNum_GetJPPrize.Value = _Money;
		mGetJPPrize_Obj.transform.localScale = new Vector3(0f, 0f, 0f);
		mGetJPPrize_Obj.transform.localPosition = mBingoMoneyPos;
		TweenScale.Begin(mGetJPPrize_Obj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));

		// 自己得獎
		if (mBingoPlayerID == GameInfo.RoleMgr.PlayerID)
		{
			// If the local player won, the jackpot step follows after 3 seconds and the bingo
			// prize is recorded.
			SetDelayByTime(mStage, 3f, ShowJPEffect);
			DoRecord(_Money, false);
		}
		else
		{	// 其他人得獎
			// If another player won with no jackpot, the table resets after 10 seconds; otherwise
			// the jackpot step follows after 3 seconds.
			if (mIsGetJp == 0)
			{
				SetDelayByTime(mStage, 10f, ReStart);
			}
			else
			{
				SetDelayByTime(mStage, 3f, ShowJPEffect);
			}
		}

		mAud_Bingo.Play();
	}

	public void Rcv_UpdateCoin(ByteArrayBuffer vMsg)
	{
		// Stores the new coin amount, updates the label, then re-tints the buy options to match.
		mPlayerNowMoney = vMsg.ReadInt();
		Debug.Log("mPlayerNowMoney =" + mPlayerNowMoney);
		if (mPlayerMoney != null)
		{
			mPlayerMoney.text = mPlayerNowMoney.ToString();
		}

		InitTableColr();
	}

	private void ShowJPEffect()
	{
		byte _Kind = mIsGetJp;

		// Any jackpot kind above 1 is treated as 1, the win case.
		if (_Kind > 1)
		{
			_Kind = 1;
		}

		// Jp 獎金是否中獎，顯示特效
		if (_Kind == 0)
		{
			// Without a jackpot, Random.Range(0, 100) gives 0 to 99, so in 90 of 100 cases the
			// animation is skipped and the table resets after 10 seconds. The other 10 play the
			// miss clip.
			int _Id = UnityEngine.Random.Range(0, 100);
			if (_Id >= 10)
			{
				SetDelayByTime(mStage, 10f, ReStart);
				return;
			}
		}


		// Moves the prize art to the jackpot position at zero scale and value 0; ShowEffectCoin
		// fills it in.
		mNum_GetJPPrize.Value = 0;
		mGetJPPrize_Obj.transform.localScale = new Vector3(0f, 0f, 0f);
		// 獎金輸放金額位置調整
		mGetJPPrize_Obj.transform.localPosition = mJPMoneyPos;

		mJP_Anim.Stop();
		mBingoJP_Obj.transform.localPosition = Vector3.zero;
		// Clip index 0 is the miss effect and 1 is the win effect.
		mJP_Anim.Play(mJPEffName[_Kind]);

		if (_Kind == 1)
		{
			// On a win, the coin effect follows after 1 second, and a local winner's jackpot is
			// recorded.
			SetDelayByTime(mStage, 1f, ShowEffectCoin);
			mAud_Win.Play();

			if(mBingoPlayerID == GameInfo.RoleMgr.PlayerID)
			{
				DoRecord(mJpMoney, true);
			}
		}
		else
		{
			mAud_Lose.Play();
		}
	}

	private void ReStart()
	{
		// If a new buy phase has already begun (Rcv_Status ran InitGame), the delayed reset is
		// skipped so it does not wipe that phase.
		if (Stage == global::Const_Bingo.Stage.BuyCard)
		{
			return;
		}
		InitGame();
	}

	private void OffLineReStart()
	{
		// Feeds a hand-built message holding only kind 1 to Rcv_Status, which enters the buy
		// phase.
		ByteArrayBuffer _message = new ByteArrayBuffer();
		_message.WriteByte((byte)1);
		Rcv_Status(_message);
	}

	private void MoveToStart()
	{
		// ShowWait runs on every call. The slide below runs only once per round, guarded by
		// mIsBuyFinish.
		ShowWait();

		if (mIsBuyFinish)
		{
			return;
		}

		for (int i = 0; i < mSelectEff_Obj.Length; i++)
		{
			mSelectEff_Obj[i].SetActive(false);
		}
		// The buy panel slides to x -1200 while the game panel slides in from x 1200, both over 1
		// second.
		TweenPosition.Begin(mBuy_Obj, 1f, new Vector3(-1200f, 0f, 0f));

		mGame_Obj.transform.localPosition = new Vector3(1200f, 0f, 0f);
		TweenPosition.Begin(mGame_Obj, 1f, new Vector3(0f, 0f, 0f));

		mIsBuyFinish = true;
	}

	/// 當開球動作出現後開始比對
	public void CheckNumber(int vNumber)
	{
		// With no cards bought there is nothing to mark.
		if (mBuyCount == 0)
		{
			return;
		}
		for (int i = 0; i < mCard.Length; i++)
		{
			// Slot indexes of the pair currently shown on the two game cards, taken from
			// mBtnIndex.
			int _X = mBtnIndex * 2 - 2;
			int _Y = mBtnIndex * 2 - 1;

			for (int j = 0; j < mCard[i].Grid.Length; j++)
			{
				// Each matching cell is marked in the card data and on its preview card. It is
				// also shown on a game card when that slot is in the displayed pair.
				if (mCard[i].Grid[j].Number == vNumber)
				{
					mCard[i].Grid[j].IsHit = true;
					mPreview_Card[i].SetHit(j, vNumber);
					if (i == _X)
					{
						mGame_Card[0].SetHit(j, vNumber);
					}
					if (i == _Y)
					{
						mGame_Card[1].SetHit(j, vNumber);
					}

				}
			}
		}

	}

	/// 獲取UI控制項
	private TUI_Bingo GetUI()
	{
		return (TUI_Bingo)mUI;
	}

	public TUI_Bingo UI
	{
		get { return GetUI(); }
	}

	/// 設定按鈕文字和預覽按鈕的海量
	private void SetBtnColor(bool vIsInit)
	{
		// The initial state uses default sprites and white on all five pair buttons.
		if (vIsInit)
		{
			InitPreviewBtn();
			for (int i = 1; i < mButton.Length; i++)
			{
				mButton[i].color = Color.white;
			}
			return;
		}
		for (int i = 1; i < mButton.Length; i++)
		{
			// Pair button i is gray when 2i-1 exceeds the bought count; e.g. with 4 cards, buttons
			// 1 and 2 are white and 3 to 5 gray, the same rule PreViewChange enforces.
			if (i * 2 - 1 > mBuyCount)
			{
				mButton[i].color = Color.gray;
			}
			else
			{
				mButton[i].color = Color.white;
			}
		}
		// ALL is gray only when no cards are bought.
		if (mBuyCount == 0)
		{
			mButton[0].color = Color.gray;
		}
		else
		{
			mButton[0].color = Color.white;
		}
	}

	/// 預覽按鈕初始化
	private void InitPreviewBtn()
	{
		for (int i = 0; i < mButton.Length; i++)
		{
			mButton[i].spriteName = mBtnName[0][i];
		}
	}

	/// 選擇卡片花色初始化
	private void InitTableColr()
	{
		for (int i = 0; i < mBuyCard_Sprite.Length; i++)
		{
			// An option is gray when unaffordable; e.g. with 250 coins at a price of 100, options
			// 3 to 10 are gray.
			int _Money = (i + 1) * mSingleCardMoney;
			if (mPlayerNowMoney < _Money)
			{
				mBuyCard_Sprite[i].color = Color.gray;
			}
			else
			{
				mBuyCard_Sprite[i].color = Color.white;
			}
		}
	}

	/// 準備開後初始化設定
	private void InitStartUp()
	{
		// Sets the stage, enables the previews on pair 1, hides the buy countdown, stops the idle
		// loop and moves to the game panel.
		mStage = Const_Bingo.Stage.StartUp;
		mIsShowTable = true;
		SetBtnColor(false);
		PreViewChange((byte)1);
		for (int i = 0; i < mPreview_Card.Length; i++)
		{
			mPreview_Card[i].Card = mCard[i];
		}

		mBuyCountDown_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		SetErine("", false);
		MoveToStart();
	}

	/// 等待時出現的UI
	private void ShowWait()
	{
		// The wait graphic shows only when no cards were bought.
		if (mBuyCount == 0)
		{
			mWait_Obj.transform.localPosition = mWait_Pos;
		}
		else
		{
			mWait_Obj.transform.localPosition = new Vector3(0f, 2000f, 0f);
		}
	}

	/// 設定Jp 獎金大小
	public void SetPrize(byte iKind, ulong iValue)
	{
		// Only the JP prize kind is handled. The number animates from its current value to the new
		// one over 1 second, and the ulong is cast to int.
		if (iKind != (short)ePrizeKind.JP)
		{
			return;
		}
		mNum_JPPrize.NumJumper(mNum_JPPrize.Value, (int)iValue, 1f);
	}

	/// Jp 獎金丟錢的特效
	private void ShowEffectCoin()
	{
		// Plays the coin effect for 3 seconds, shows the jackpot amount, grows the prize art and
		// schedules a reset after 8 seconds.
		DoEffect("Effect_Coin", 3);
		mNum_GetJPPrize.Value = mJpMoney;
		TweenScale.Begin(mGetJPPrize_Obj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));

		SetDelayByTime(mStage, 8f, ReStart);
	}

	/// 讀取特效UI
	public void DoEffect(string vName, float vTime)
	{
		StartCoroutine(Load_Effect(vName, vTime));
	}

	private IEnumerator Load_Effect(string vName, float vTime)
	{
		TResObject _Obj = new TResObject();
		string _Path = string.Empty;

		_Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Effects/";

		yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(_Path, vName, _Obj, true));
		GameObject _Effect = _Obj.Obj as GameObject;

		if (_Effect != null)
		{
			// Local values are copied before reparenting and written back, because assigning
			// transform.parent keeps world placement and would change them.
			Vector3 _Pos = _Effect.transform.localPosition;
			Vector3 _Angle = _Effect.transform.localEulerAngles;
			Vector3 _Scale = _Effect.transform.localScale;

			_Effect.transform.parent = mUI.Shell.Transform;
			_Effect.transform.localPosition = _Pos;
			_Effect.transform.localEulerAngles = _Angle;
			_Effect.transform.localScale = _Scale;

			// Drawn with sortingOrder 1 and destroyed after vTime seconds.
			_Effect.GetComponent<Renderer>().sortingOrder = 1;
			Destroy(_Effect, vTime);
		}

		_Obj.Dispose();
		_Obj = null;
	}

	#region SlotSetting

	/// 開ＵＩＦＭ說明
	public void DoOpenUI_Setting()
	{
	}

    /// 點擊按鈕遊戲資訊
    private void Button_OpenInfo(object vObject)
	{
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo((int)Const_Common.LobbyGameID.Bingo, Button_SlotDataInfo_Close, string.Empty));
		GameInfo.UIMgr.CloseUI(eUI.SlotSetting);

	}

    /// 點擊按鈕說明視窗
    private void Button_OpenIntroduce(object vObject)
	{
		string _Hint = string.Empty;
		// Builds a help page address from the role's web host and the game's hint name, adding an
		// EN suffix outside ZHTW, then opens it.
		if (GameInfo.LangKind == eLangKind.ZHTW)
		{
			_Hint = string.Format("http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint(GameInfo.RoleMgr.GameKind));
		}
		else
		{
			_Hint = string.Format("http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint(GameInfo.RoleMgr.GameKind) + "EN");
		}
		Debug.Log(_Hint);
		Tools.openWeb(_Hint);
	}

    /// 點擊按鈕關閉視窗
    private void Button_CloseSetting(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.SlotSetting);
	}

    /// 點擊關閉說明視窗
    private void Button_SlotDataInfo_Close(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.SlotDataInfo);
	}
	#endregion

	#region Record
	/// <summary>
	/// 側入遊戲紀錄
	/// </summary>
	private void LoadPrizeRecord()
	{
		string _Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/Save/";
		// The file name joins the language name, the player ID and a fixed suffix, so each player
		// and language has its own record.
		string _FileName = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

		byte[] _Buffer = Tools.Load(_Path, _FileName);
		// No file means no records are loaded.
		if (_Buffer == null)
		{
			return;
		}

		rSlotPrizeRecord[] _Output;
		string _Json = Encoding.UTF8.GetString(_Buffer);
		// The file holds a UTF-8 JSON array of records, which is appended to mPrizeList.
		_Output = Tools.DeserializeObject<rSlotPrizeRecord[]>(_Json);
		for (int i = 0; i < _Output.Length; i++)
		{
			mPrizeList.Add(_Output[i]);
		}
	}

	/// <summary>
	/// 記錄遊戲紀錄
	/// </summary>
	private void SavePrizeRecord()
	{
		string _Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/Save/";
		string _FileName = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

		// Rewrites the whole list to the file on every call.
		string _Json = Tools.SerializeObject(mPrizeList.ToArray());
		Tools.Save(_Path, _FileName, Encoding.UTF8.GetBytes(_Json));

		TUI_Common _UI = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
	}

	private void DoRecord(int vMoney, bool vIsJpPrize)
	{
		// 時間
		string _s_Time = string.Empty;
		// Bingo 區號
		string _s_Table = string.Empty;
		// 玩法
		string _s_Doing = string.Empty;
		// 獎金
		string _s_money = vMoney.ToString();

		// Month, day, hour and minute from server time, each written with two digits.
		_s_Time = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
		// Table label is price then table ID, e.g. "100-3".
		_s_Table = mSingleCardMoney.ToString() + "-" + TableID.ToString();

		if (vIsJpPrize)
		{
			_s_Doing = Const_Common.GetDataString("50904");
		}
		else
		{
			_s_Doing = Const_Common.GetDataString("50905");
		}

		// The list holds at most 1000 records. When full, every record shifts down one place,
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
					mPrizeList[i] = new rSlotPrizeRecord(_s_Time, _s_Table, _s_Doing, _s_money);
				}
			}
		}
		else
		{
			mPrizeList.Add(new rSlotPrizeRecord(_s_Time, _s_Table, _s_Doing, _s_money));
		}

		SavePrizeRecord();
	}

	#endregion

	private void Button_MoneyPlus(object vObject)
	{
		GameInfo.GameMgr.OpenShop();
	}

	#endregion

	/// 自動下一局

	private void Button_Auto(object vObject)
	{
		// Auto needs a previous purchase size to repeat.
		if (mBuyCardRecord == 0)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("60132"), "[FFFF00]", 1f);
			return;
		}


		// Stops auto if the coins cannot cover repeating the last purchase.
		if (mPlayerNowMoney < mBuyCardRecord * mSingleCardMoney)
		{
			SetAutoStop();
			return;
		}

		// An input that reads as 0 does nothing.
		if (mAutoInput.value.ToInt() == 0)
		{
			return;
		}

		mIsAuto = !mIsAuto;

		if (mIsAuto)
		{
			mAutoBg.spriteName = "Button_02" + GameInfo.RoleMgr.LanguageString;
			// The round count comes from the input box, and its collider is turned off so the
			// count cannot be edited while auto runs.
			mAutoCount = mAutoInput.value.ToInt();
			mAutoBox.enabled = false;
			// Tries a purchase immediately, which only succeeds during an empty buy phase.
			DoAutoBuyCard();
		}
		else
		{
			SetAutoStop();
		}
	}

	private void SetAutoStop()
	{
		// Restores the idle button sprite and lets the input box be edited again.
		mIsAuto = false;
		mAutoBg.spriteName = "Button_01" + GameInfo.RoleMgr.LanguageString;
		mAutoBox.enabled = true;
	}

	private void DoAutoBuyCard()
	{
		// 不是購買卡片
		if (Stage != Const_Bingo.Stage.BuyCard)
		{
			return;
		}

		// 有購買
		if (mBuyCount > 0)
		{
			return;
		}

		// 沒有自動
		if (!mIsAuto)
		{
			return;
		}
		
		// 購買為0不能
		if (mBuyCardRecord == 0)
		{
			return;
		}

		// 如果次數歸零
		if (mAutoCount == 0)
		{
			return;
		}

		if (mPlayerNowMoney < mBuyCardRecord * mSingleCardMoney)
		{
			SetAutoStop();
			return;
		}

		// Repeats the last purchase size; e.g. 3 cards at 100 needs at least 300 coins, or auto
		// stops.
		mSelectIndex = mBuyCardRecord;
		Send_BuyCard();
	}

	/// <summary>
	/// 要求更新自己的錢
	/// </summary>
	public void DoChangeCoin(object vValue = null)
	{
		ByteArrayBuffer _Message = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)30, (byte)17, _Message);
	}

	public void DoSetBonusNum(int vSellNum, byte vBallNowNum = 30)
	{
		// Does nothing while the bonus number is hidden by Rcv_BonusSwitch.
		if (UI.Bonus != null && !UI.Bonus.gameObject.activeSelf)
		{
			return;
		}
		// Total sales pick the rate row. The bonus ball count is 30 minus the given number, so the
		// default 30 gives 0.
		byte _RateLevel = mData_Bonus.GetRateLevel(vSellNum);
		byte _BonusBallCount = (byte)(30 - vBallNowNum);
		ushort _BallRateID = mData_Bonus.GetDataIDByBallNum(_BonusBallCount);

		// 何額開球
		if (_BallRateID == 0 || _BallRateID > 21)
		{
			UI.Bonus.Value = 0;
			return;
		}

		// The bonus is a percentage of the shown jackpot using integer division; e.g. jackpot
		// 50000 at rate 20 gives 10000.
		byte _Rate = mBallLevel[_RateLevel - 1][_BallRateID - 1];
		UI.Bonus.Value = (mNum_JPPrize.Value * _Rate) / 100;

	}

	/// <summary>
	/// 請求連線逾時發送quit
	/// </summary>
	private void DoDisConnectReciprocal()
	{
		// Once LastPingTick reaches 20000 a flag is set. When it drops back below, one quit is
		// sent and the flag is cleared.
		if (mDisConnectIsSendQuit == false && GameInfo.NetMgr.LastPingTick >= 20000L)
		{
			mDisConnectIsSendQuit = true;
		}

		if (GameInfo.NetMgr.LastPingTick < 20000L && mDisConnectIsSendQuit == true)
		{
			mDisConnectIsSendQuit = false;
			DoQuit();
		}

		// 請求連線倒數
		if (GameInfo.NetMgr.CheckConnectTick > 0)
		{
			GameInfo.NetMgr.CheckConnectTick -= Time.deltaTime;
			if (GameInfo.NetMgr.CheckConnectTick <= 0)
			{
				GameInfo.NetMgr.Status = Const_Net.Status.CONNECT_ERRORCLOSE;
				GameInfo.NetMgr.Socket.Close();
				GameInfo.UIMgr.HideNet();
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, "網路不穩!!\n請確認網路流暢後再重新連線", "重新連線", GameInfo.GameMgr.ReLogin));
			}
		}
	}

}
