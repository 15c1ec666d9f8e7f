/*
 * Runs the client side of a four-seat mahjong table. Awake and Init bind the TUI_Mahjong widgets,
 * buttons and audio. Server messages then arrive through Rcv_Stage and the other Rcv_ methods,
 * which read a ByteArrayBuffer in a fixed field order and update seats, hands, timers and effects.
 * Button handlers turn player input back into small byte messages sent through GameInfo.NetMgr,
 * many of them on eMahjongCSType.Eat with a leading action code. Flags such as mRcv_Drop, mEndSub
 * and mCanThrowCard carry state from message handlers and coroutines to Update and the countdown
 * code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor;
using LanmeLor.Memory;

/// <summary>
/// Seats are numbered 1 to 4 on the wire. Index 0 of mPlayerAct, mListen, mTotalMoney and the
/// Const_Mahjong position tables belongs to the local player. Any other seat goes through
/// FindPlayerID to a mPlayerInfo slot k and then uses index k + 1 in those arrays, while
/// FindPlayerActID searches mPlayerAct by SeatID instead.
/// </summary>
public class OMahjong : OBaseTableGame
{
	private int mTableID;
	/// <summary>
	/// Button_SelectEat fills this with the three tiles of the chosen run, arranged with the
	/// claimed tile in the middle slot, the same layout PlayerActione's Eat case builds.
	/// </summary>
	private byte[] mEatBumpType;
	/// <summary>
	/// Stage 3 copies the local hand here, and SetCardData then moves it into the hand and zeroes
	/// each copied entry; the count read from the message must not exceed 17.
	/// </summary>
	private byte[] mRcvMineCard;
	/// <summary>
	/// Wire seat 1 to 4, set by DoInto and again by MoveSeat once the server sends the seating
	/// order.
	/// </summary>
	private byte mMineSeat;
	/// <summary>
	/// Seat whose turn it is; write it through ActSeat so that SetNowActSeat moves the highlight
	/// frame.
	/// </summary>
	private byte mNowActSeat;
	/// <summary>
	/// Tile from the latest PlayerActione message; eat, bump and hu requests send it back, and
	/// Button_Hu falls back to hand slot 16 when it is 0.
	/// </summary>
	private byte mActCard;
	/// <summary>
	/// Seat of the last Drop or Listen discard, whose shown tile is hidden when another seat claims
	/// it.
	/// </summary>
	private byte mThrowCardSeat;
	/// <summary>
	/// Seat that last drew in GetTile; Drop, Bump, Eat and Bar set it back to 0, and the Bar case
	/// compares against it before clearing it.
	/// </summary>
	private byte mInCardSeat;
	/// <summary>
	/// Previous dealer seat, which SetTableMark uses to clear the old mark; ShowMark records the
	/// current dealer here.
	/// </summary>
	private byte mBeforceMark;
	/// <summary>
	/// Seat and tile of the last Bar; GetTile clears both, and a Hu received while they are still
	/// set hides that bar pair first.
	/// </summary>
	private byte mLastBarSeat;
	private byte mLastBarCard;
	/// <summary>
	/// Round wind counter read by SetWine, where 1 to 4 pick the east, south, west and north
	/// announcement; SetTableMark raises it on each dealer change, and DoAgain sets it to 0 so the
	/// next SetTableMark restarts at 1.
	/// </summary>
	private byte mWinePlay = 1;
	/// <summary>
	/// Players at the table including the local one: DoInto adds one for self, Rcv_UpdatePlayerData
	/// adds or subtracts on join and leave, and Button_CallMan stops inviting at 4.
	/// </summary>
	private byte mPlayerCount;
	private byte mThrowCardIndex = Const_Mahjong.NoneIndex;
	/// <summary>
	/// Tiles the local player may not discard, filled by ShowSelectButton together with
	/// mNeedDropCard; each list is replaced only when a message sends a nonzero count for it, so a
	/// zero count keeps the previous entries.
	/// </summary>
	private List<byte> mBanDropCard;
	private List<byte> mNeedDropCard;
	/// <summary>
	/// True while the local player may discard; StartDropCard and Button_Listen set it, and a Drop
	/// message or countdown expiry clears it.
	/// </summary>
	private bool mCanThrowCard;
	/// <summary>
	/// Set by ShowSelectButton on bit 32 and consumed by StartDropCard in the next Update, which
	/// clears it and starts the local turn.
	/// </summary>
	private bool mRcv_Drop;
	/// <summary>
	/// True from pressing Listen until SendListen or the next Drop message.
	/// </summary>
	private bool mReadyLisen;
	/// <summary>
	/// Set at the end of Subtotal; BalanceCoin polls it each frame and reads its own message only
	/// after it turns true.
	/// </summary>
	private bool mEndSub;
	/// <summary>
	/// Mirrors the server's auto-play state as reported to Rcv_SetAuto; Button_Auto requests the
	/// opposite, and ResetAuto turns it off after a subtotal.
	/// </summary>
	private bool mAuto;
	private bool mOverTime;
	/// <summary>
	/// True from the PairCardAgain handling in stage 3 until ShowAllCard; Button_Auto and
	/// CheckNetStage do nothing while it is false.
	/// </summary>
	private bool mStartGame;
	private bool mRunCycle;
	private bool mOtherPlayerAction;
	/// <summary>
	/// Eat, bump, bar and hu offers set it, while a listen offer or a new action clears it;
	/// Button_Cancel hides the countdown only when it is set and the turn is not the local
	/// player's.
	/// </summary>
	private bool mCloseTimer;
	/// <summary>
	/// True once the lag warning has been shown, so it appears only once per stretch of high ping.
	/// </summary>
	private bool mNetStage;
	private bool mCanChat = true;
	/// <summary>
	/// True from the dice stage until the small subtotal or DoAgain; the face buttons work only
	/// while it is set.
	/// </summary>
	private bool mDoStart = false;
	/// <summary>
	/// Hand index last clicked through Button_Card, with -1 for none; used to clear the click
	/// highlight when the countdown expires.
	/// </summary>
	private int mClickCardIndex = -1;
	private int mSelectEatType;
	private int mDicePoint;
	private int mMineMoney;
	/// <summary>
	/// Seconds left on the visible countdown; DoBetTimeReciprocal subtracts frame time and acts
	/// once the value drops to 0.8.
	/// </summary>
	private float mTimer = 9.9f;
	private float mWaitCanDrop = .1f;
	/// <summary>
	/// Seconds of sustained high ping before the lag message; CheckNetStage refills it to 5 when
	/// ping recovers.
	/// </summary>
	private float mNetStageTimer = 5.0f;
	/// <summary>
	/// Cooldown for Button_CallMan, counted down in Update; reaching zero restores the button
	/// colour.
	/// </summary>
	private float mCallManTimer;
	/// <summary>
	/// Seconds Update waits for IsInitFinish before sending the exit-game request.
	/// </summary>
	private float mErrorTime = 30.0f;
	private eMahjongActKind eActKind;
	private eMahjongStage eStage;
	private eMahjongEffectKind eEffectKind = eMahjongEffectKind.None;
	private UILabel mMineCoin;
	private UILabel mLastCard;
	/// <summary>
	/// Running totals shown on the table, with index 0 for the local player; SetTotalMoney adds
	/// each change to the parsed label text.
	/// </summary>
	private UILabel[] mTotalMoney;
	private UISprite[] mDice;
	private UISprite mSp_Eat;
	private UISprite mSp_Bump;
	private UISprite mSp_Bar;
	private UISprite mSp_Listen;
	private UISprite mSp_Hu;
	private UISprite mTimerNumber;
	private UISprite mSp_Look;
	private UISprite mSp_Auto;
	private UISprite mSp_Face;
	private UISprite mSp_DoorWind;
	private UIButton mBtn_Eat;
	private UIButton mBtn_Bump;
	private UIButton mBtn_Bar;
	private UIButton mBtn_Hu;
	private UIButton mBtn_Listen;
	private UIButton mBtn_Cancel;
	private GameObject[] mListen;
	/// <summary>
	/// Countdown widget; DoBetTimeReciprocal counts only while it is active.
	/// </summary>
	private GameObject mReciprocalTimer;
	private GameObject mArrow;
	private GameObject mScrollBar;
	private GameObject[] mTotalEffect;
	private GameObject mDiceEffect;
	private GameObject mPanel_FaceCoin;
	private GameObject mPlayerObj;
	/// <summary>
	/// Info panels of the three other players, bound to Player1 to Player3, with ID equal to the
	/// slot index that FindPlayerID returns.
	/// </summary>
	private OUIMahjongPlayerInfo[] mPlayerInfo;
	/// <summary>
	/// Hand and table views for every seat: slot 0 is the local player, and slots 1 to 3 hold the
	/// following seats in increasing order with wrap, as assigned by MoveSeat.
	/// </summary>
	private OMahjongPlayerAction[] mPlayerAct;
	private rMahjongScoringData[] mMahjongData;
	private rMahjongMarkData mMarkData;
	private rMahjongEatSelect mEatSelect;
	private rMahjongBarSelect mBarSelect;
	private rMahjongTotalSub mTotalSub;
	private rMahjongSmallSub mSmallSub;
	/// <summary>
	/// Sound sets per wire seat, indexed by seat − 1, each with 34 tile sounds and six action
	/// sounds; MoveSeat hands each view the set for its seat.
	/// </summary>
	private rMahjongAudioData[] mAudioData;
	private List<rServerIPList> mServerIP;
	/// <summary>
	/// Prefix for effect object paths: the effect root, the language string and a slash, to which
	/// "Dice" or the numbers 1 to EffectCount are appended.
	/// </summary>
	public String mEffectString = string.Empty;
	private TAudio mAud_CommonBack;
	private TAudio mAud_Ready;
	private TAudio mAud_BonusConut;
	private TAudio mAud_ChangeFlower;
	private TAudio mAud_Dice;
	private TAudio mAud_MoveSeat;
	private TAudio mAud_North;
	private TAudio mAud_East;
	private TAudio mAud_South;
	private TAudio mAud_Tie;
	private TAudio mAud_West;
	private TAudio mAud_BonusCard;
	private TAudio mAud_SortCard;
	private TAudio mAud_SendCard;
	private TAudio mAud_DropCard;
	private TAudio mAud_Countdown;
	private TAudio mAud_Push;
	private TAudio mAud_Score;
	private TAudio mAud_Final;
	private TAudio mAud_Handbell;

	public TUI_Mahjong UI
	{
		get { return this.GetUI(); }
	}
	public bool CanThrowCard
	{
		get { return this.mCanThrowCard; }
		set { this.mCanThrowCard = value; }
	}

	public byte ActCard
	{
		get { return this.mActCard; }
	}

	/// <summary>
	/// Setting goes through SetNowActSeat so the current-turn highlight follows the seat.
	/// </summary>
	public byte ActSeat
	{
		get { return this.mNowActSeat; }
		set { this.SetNowActSeat(value); }
	}

	public byte ThrowCardIndex
	{
		set { this.mThrowCardIndex = value; }
	}

	public byte MineSeat
	{
		get { return this.mMineSeat; }
	}

	/// <summary>
	/// Read back by parsing the label text, so the label is the only store of this value; setting
	/// it also recolours the label through SetLastCard.
	/// </summary>
	public byte LastCard
	{
		get { return (byte)mLastCard.text.ToInt(); }
		set { this.SetLastCard(value); }
	}

	public List<byte> BanDropCard
	{
		get { return this.mBanDropCard; }
	}

	public List<byte> NeedDropCard
	{
		get { return this.mNeedDropCard; }
	}

	public bool Rcv_Drop
	{
		get { return this.mRcv_Drop; }
		set { this.mRcv_Drop = value; }
	}

	public GameObject ReciprocalTimer
	{
		get { return this.mReciprocalTimer; }
	}

	public eMahjongActKind ActKind
	{
		get { return this.eActKind; }
	}

	public eMahjongStage Stage
	{
		get { return this.eStage; }
	}

	public TAudio Aud_DropCard
	{
		get { return this.mAud_DropCard; }
	}

	public bool OtherPlayerAction
	{
		get { return this.mOtherPlayerAction; }
	}

	public bool ReadyLisen
	{
		get { return this.mReadyLisen; }
	}

	public bool RunCycle
	{
		get { return this.mRunCycle; }
	}

	public bool CanChat
	{
		get { return this.mCanChat; }
	}

	public bool DoStart
	{
		get { return this.mDoStart; }
	}

	public int MineMoney
	{
		get { return this.mMineMoney; }
		set { this.SetMineMoney(value); }
	}

	/// <summary>
	/// Always the local player's view, slot 0.
	/// </summary>
	public OMahjongPlayerAction PlayerAction
	{
		get { return this.mPlayerAct[0]; }
	}

	void Awake()
	{
		// mTableUI has to be set before base.Awake and AudioInit, because both go through UI, which
		// casts mTableUI.
		this.mTableUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		base.Awake();
		// AudioInit must run before Init, because Init plays a tile sound from mAudioData and
		// starts LoadAllAudio, which attaches clips to the objects AudioInit creates.
		this.AudioInit();
		// Init has no yield before its final yield break, so StartCoroutine runs it through to the
		// end inside this call.
		this.StartCoroutine(this.Init());
	}

	/// <summary>
	/// Allocates the fixed-size arrays, binds every widget by hierarchy path, registers click
	/// handlers and creates the OMahjongPlayerAction views, finishing by setting IsInitFinish. Each
	/// path string must match the TUI_Mahjong hierarchy for its lookup to succeed.
	/// </summary>
	protected override IEnumerator Init()
	{
		this.mEffectString = string.Format("{0}{1}/", Const_Mahjong.Mahjong_Effect, GameInfo.RoleMgr.LanguageString);
		this.mEatBumpType = new byte[3];
		this.mDice = new UISprite[3];
		this.mRcvMineCard = new byte[17];
		this.mPlayerInfo = new OUIMahjongPlayerInfo[3];
		// One scoring entry per row of Data_Mahjong, copied below so FindWinName can look up names
		// by ID.
		this.mMahjongData = new rMahjongScoringData[GameInfo.DataMgr.Data_Mahjong.GetCount()];
		this.mTotalMoney = new UILabel[4];
		this.mListen = new GameObject[4];
		this.mTotalEffect = new GameObject[Const_Mahjong.EffectCount];
		this.mBanDropCard = new List<byte>();
		this.mNeedDropCard = new List<byte>();
		this.mPlayerAct = new OMahjongPlayerAction[Const_Mahjong.PlayerCount];
		this.mEatSelect = new rMahjongEatSelect();
		this.mBarSelect = new rMahjongBarSelect();
		this.mTotalSub = new rMahjongTotalSub();
		this.mSmallSub = new rMahjongSmallSub();

		// Audio loading runs in its own coroutine and continues after Init returns, so clips
		// appear on the TAudio objects as each file loads.
		this.StartCoroutine(this.LoadAllAudio());
		this.mReciprocalTimer = this.UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/ReciprocalTimer");
		this.mArrow = this.UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/ReciprocalTimer/Arrow");
		this.mScrollBar = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/ScrollBar");
		this.mSmallSub.Panel_SubTableWindow = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table");
		this.mSmallSub.Panel_SubTable = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable");
		this.mTotalSub.Panel_Sub = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub");
		this.mPanel_FaceCoin = this.UI.FindChild("Panel_Mahjong/InfoContainer/FaceSelect");
		this.mTimerNumber = this.UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/ReciprocalTimer/Number").GetComponent<UISprite>();
		// The player panel root differs by language and is moved to the origin.
		this.mPlayerObj = this.UI.FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString).gameObject;
		this.mPlayerObj.transform.localPosition = Vector3.zero;
		this.mScrollBar.SetActive(false);
		this.mReciprocalTimer.SetActive(false);
		this.mMineCoin = this.mPlayerObj.transform.FindChild("Player0/Info/Money").GetComponent<UILabel>();
		// Goes through the MineMoney setter so that the coin label shows 0.
		this.MineMoney = 0;
		this.mLastCard = mPlayerObj.transform.FindChild("Player0/Info/LastCard").GetComponent<UILabel>();
		this.mLastCard.text = "0";
		this.mSp_Eat = mPlayerObj.transform.FindChild("Player0/SelectButton/Eat").GetComponent<UISprite>();
		this.mSp_Bump = mPlayerObj.transform.FindChild("Player0/SelectButton/Bump").GetComponent<UISprite>();
		this.mSp_Bar = mPlayerObj.transform.FindChild("Player0/SelectButton/Bar").GetComponent<UISprite>();
		this.mSp_Listen = mPlayerObj.transform.FindChild("Player0/SelectButton/Listen").GetComponent<UISprite>();
		this.mSp_Hu = mPlayerObj.transform.FindChild("Player0/SelectButton/Hu").GetComponent<UISprite>();
		this.mSp_Look = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Look/Background").GetComponent<UISprite>();
		this.mSp_Auto = this.UI.FindChild("Panel_Mahjong/InfoContainer/Button_Auto/Background").GetComponent<UISprite>();
		this.mSp_Auto.spriteName = "DoPlay" + GameInfo.RoleMgr.LanguageString;
		this.mSp_Face = this.UI.FindChild("Panel_Mahjong/InfoContainer/Button_Face/Background").GetComponent<UISprite>();
		this.mSp_DoorWind = mPlayerObj.transform.FindChild("Player0/Info/DoorWind").GetComponent<UISprite>();
		this.mSp_DoorWind.spriteName = string.Empty;
		this.mBtn_Eat = mPlayerObj.transform.FindChild("Player0/SelectButton/Eat").GetComponent<UIButton>();
		this.mBtn_Bump = mPlayerObj.transform.FindChild("Player0/SelectButton/Bump").GetComponent<UIButton>();
		this.mBtn_Bar = mPlayerObj.transform.FindChild("Player0/SelectButton/Bar").GetComponent<UIButton>();
		this.mBtn_Hu = mPlayerObj.transform.FindChild("Player0/SelectButton/Hu").GetComponent<UIButton>();
		this.mBtn_Cancel = mPlayerObj.transform.FindChild("Player0/SelectButton/Cancel").GetComponent<UIButton>();
		this.mBtn_Listen = mPlayerObj.transform.FindChild("Player0/SelectButton/Listen").GetComponent<UIButton>();
		this.mSmallSub.Score0 = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/Score/Score0").GetComponent<UISprite>();
		this.mSmallSub.Score1 = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/Score/Score1").GetComponent<UISprite>();
		this.mDiceEffect = this.UI.FindChild(mEffectString + "Dice");
		this.mDiceEffect.SetActive(false);
		this.UI.SetSelectButton(false);
		this.mSmallSub.Panel_SubTable.SetActive(false);

		this.StageKind_Sprite = this.UI.FindChild("Panel_Mahjong/InfoContainer/StageKind").GetComponent<UISprite>();
		for(int i = 0;i < 3;i++)
			this.StagePoint[i] = UI.FindChild("Panel_Mahjong/InfoContainer/StageKind/StagePoint" + (i + 1));
		for(int i = 1;i <= 3;i++)
		{
			OUISymbol v = mPlayerObj.transform.FindChild("Player" + i + "/Info/Icon"). gameObject.AddComponent<OUISymbol>();
		}
		// Player1 to Player3 hold the other seats; Player0 is the local player and gets no
		// OUIMahjongPlayerInfo.
		for (int i = 0; i < 3; i++)
		{
			this.mPlayerInfo[i] = mPlayerObj.transform.FindChild("Player" + (i + 1) + "/Info").gameObject.AddComponent<OUIMahjongPlayerInfo>();
			this.mPlayerInfo[i].ID = i;
			this.mPlayerInfo[i].Money = 0;
			this.mPlayerInfo[i].SetPaperBags(false);
		}

		this.LoadServerIP();

		this.mEatSelect.Background1 = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/BackGround/1").GetComponent<UISprite>();
		this.mEatSelect.Background2 = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/BackGround/2").GetComponent<UISprite>();
		this.mEatSelect.Background1.enabled = false;
		this.mEatSelect.Background2.enabled = false;

		this.mBarSelect.Background1 = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/BackGround/1").GetComponent<UISprite>();
		this.mBarSelect.Background2 = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/BackGround/2").GetComponent<UISprite>();
		this.mBarSelect.Background1.enabled = false;
		this.mBarSelect.Background2.enabled = false;
		// Builds three eat choices of three tiles each, hidden until CalEatCombination shows them;
		// a click passes the choice index 0 to 2 to Button_SelectEat.
		for (int i = 0; i < 3; i++)
		{
			this.mEatSelect.Eat[i] = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/Eat" + i.ToString());
			// The first die sits under SB, the second and third under SB2 and SB3.
			if (i == 0)
				this.mDice[i] = this.UI.FindChild(mEffectString + "Dice/S0" + (i + 1).ToString() + "/SB/Sprite").GetComponent<UISprite>();
			else
				this.mDice[i] = this.UI.FindChild(mEffectString + "Dice/S0" + (i + 1).ToString() + "/SB" + (i + 1).ToString() + "/Sprite").GetComponent<UISprite>();
			for (int j = 0; j < 3; j++)
			{
				this.mEatSelect.EatSelect[i][j] = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/Eat" + i.ToString() + "/Unit" + j.ToString()).GetComponent<UISprite>();
				this.mEatSelect.EatSelect[i][j].enabled = false;
			}
			this.UI.OnUIClick(this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/EatSelect/Eat" + i.ToString()), this.Button_SelectEat, i);

			this.mEatSelect.Eat[i].SetActive(false);
		}
		// Four bar choices of four tiles each, hidden until SetCanBarSelect shows them; a click
		// passes the choice index to Button_SelectBar.
		for (int i = 0; i < 4; i++)
		{
			this.mBarSelect.Bar[i] = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/Bar" + i.ToString());
			for (int j = 0; j < 4; j++)
			{
				this.mBarSelect.BarSelect[i][j] = this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/Bar" + i.ToString() + "/Unit" + j.ToString()).GetComponent<UISprite>();
				this.mBarSelect.BarSelect[i][j].enabled = false;
			}
			this.UI.OnUIClick(this.UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/BarSelect/Bar" + i.ToString()), this.Button_SelectBar, i);

			this.mBarSelect.Bar[i].SetActive(false);
		}
		// Per-seat widgets: index i binds PlayerI on the table and row 0(i+1) on the final sheet.
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			this.mTotalMoney[i] = this.mPlayerObj.transform.FindChild("Player" + i.ToString() + "/Info/TotalMoney").GetComponent<UILabel>();
			this.mTotalMoney[i].text = "0";
			this.mListen[i] = this.mPlayerObj.transform.FindChild("Player" + i.ToString() + "/Listen").gameObject;
			this.mListen[i].SetActive(false);

			this.mTotalSub.Money[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1).ToString() + "/Money").GetComponent<UILabel>();
			this.mTotalSub.Name[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1).ToString() + "/Name").GetComponent<UILabel>();
			this.mTotalSub.SubMoney[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1).ToString() + "/SubMoney").GetComponent<UILabel>();
			this.mTotalSub.WinLoseColor[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1).ToString() + "/1").GetComponent<UISprite>();
			this.mTotalSub.ExitStage[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1).ToString() + "/ExitStage").GetComponent<UILabel>();
			
			this.mTotalSub.Icon[i] = UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/0" + (i + 1) + "/Icon").AddComponent<OUISymbol>();
			this.mTotalSub.Icon[i].Reset();

		}
		// Rows follow BalanceCoin's descending order, so row 01 has only a Win object, row 04 only
		// a Lose object, and rows 02 and 03 have both.
		this.mTotalSub.Win[0] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/01/A6");
		this.mTotalSub.Win[1] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/02/C6/2");
		this.mTotalSub.Lose[1] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/02/C6/1");
		this.mTotalSub.Win[2] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/03/D6/2");
		this.mTotalSub.Lose[2] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/03/D6/1");
		this.mTotalSub.Lose[3] = this.UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/04/B6");

		for (int i = 0; i < Const_Mahjong.SubItemCount; i++)
		{
			this.mSmallSub.WinItem[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem/Item/" + i.ToString());
			this.mSmallSub.WinCount[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem/Item/" + i.ToString() + "/WinCount").GetComponent<UILabel>();
			this.mSmallSub.WinName[i] = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem/Item/" + i.ToString() + "/Name").GetComponent<UILabel>();
			// English text needs wider rows, so items are stacked 70 units apart starting at y 150
			// (150, 80, 10, …), with wider labels and a larger click box.
			if (GameInfo.LangKind == (int)eLang.English)
			{
				this.mSmallSub.WinItem[i].transform.localPosition = new Vector3(0,150 - 70 * i);
				this.mSmallSub.WinCount[i].width = 160;
				this.mSmallSub.WinCount[i].transform.localPosition = new Vector3(125, 0,0);
				this.mSmallSub.WinName[i].width = 160;
				this.mSmallSub.WinName[i].transform.localPosition = new Vector3(-140,0,0);
				this.mSmallSub.WinItem[i].GetComponent<BoxCollider>().size = new Vector3(600,80,1);
			}
		}
		this.mSmallSub.Button_Look = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Look");
		this.mSmallSub.ScrollView = this.UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Table/WinItem").GetComponent<UIScrollView>();
		this.mSmallSub.Reset();

		for (int i = 0; i < GameInfo.DataMgr.Data_Mahjong.GetCount(); i++)
		{
			this.mMahjongData[i] = GameInfo.DataMgr.Data_Mahjong.GetDataByIndex(i);
		}
		for (int i = 0; i < Const_Mahjong.EffectCount; i++)
		{
			this.mTotalEffect[i] = this.UI.FindChild(mEffectString + (i + 1).ToString());
			this.mTotalEffect[i].SetActive(false);
		}
		// Face icons 1 to FaceIconCount pass their zero-based index to Button_FaceSelectButton.
		for (int i = 0; i < Const_Mahjong.FaceIconCount; i++)
		{
			this.UI.OnUIClick("Panel_Mahjong/InfoContainer/FaceSelect/Face/" + (i + 1).ToString(), this.Button_FaceSelectButton, i);
		}

		UILabel vL = null;
		vL = UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/Label").GetComponent<UILabel>();
		vL.text = Const_Common.GetDataString(51004);
		vL.MakePixelPerfect();
		vL = UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/Label2").GetComponent<UILabel>();
		vL.text = Const_Common.GetDataString(51005);
		vL.MakePixelPerfect();

		if(GameInfo.LangKind == (int)eLang.English)
		{
			var v = mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo").gameObject;
			v.transform.localPosition = new Vector3(-100f,-121f,-100f);
			mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/1").GetComponent<UISprite>().width = 500;
			mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo/2").GetComponent<UISprite>().width = 490;
		
		}

		this.mTotalSub.Reset();
		this.mPanel_FaceCoin.SetActive(false);
		this.mSp_Auto.depth = 0;
		// SetButton chooses from UI.GameType whether Again and Exit sit on the small subtotal
		// sheet or on the final sheet.
		SetButton();
		this.UI.OnUIClick(this.mBtn_Eat.gameObject, this.Button_Eat);
		this.UI.OnUIClick(this.mBtn_Bar.gameObject, this.Button_Bar);
		this.UI.OnUIClick(this.mBtn_Bump.gameObject, this.Button_Bump);
		this.UI.OnUIClick(this.mBtn_Listen.gameObject, this.Button_Listen);
		this.UI.OnUIClick(this.mBtn_Hu.gameObject, this.Button_Hu);
		this.UI.OnUIClick(this.mBtn_Cancel.gameObject, this.Button_Cancel);
		this.UI.OnUIClick("Panel_Mahjong/InfoContainer/FaceSelect/3", this.Button_Face);
		this.UI.OnUIClick(this.mSmallSub.Button_Look, this.Button_Look);
		this.UI.OnUIClick("Panel_Mahjong/InfoContainer/Button_Auto", this.Button_Auto);
		this.UI.OnUIClick("Panel_Mahjong/InfoContainer/Button_Face", this.Button_Face);

		this.UI.OnUIClick("Panel_Mahjong/InfoContainer/StageKind/Button_Exit", this.Button_Exit);
		this.UI.OnUIClick("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan", Button_CallMan);
		// Plays a clip from mAudioData, whose TAudio objects AudioInit created before Init ran.
		this.mAudioData[0].Aud_Card[1].Play();
		// PlayerInfo/Player0 to Player3 become the four hand views; MoveSeat assigns their SeatID
		// later.
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			this.mPlayerAct[i] = UI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player" + i.ToString()).AddComponent<OMahjongPlayerAction>();
			this.mPlayerAct[i].Init();
		}
		// Until this is set, Update runs only the init timeout.
		this.IsInitFinish = true;

		yield break;
	}

	void SetPic()
	{
		this.mTotalSub.Win[0].GetComponent<UISprite>().spriteName = "UI-27" + GameInfo.RoleMgr.LanguageString;
		this.mTotalSub.Win[1].GetComponent<UISprite>().spriteName = "UI-27" + GameInfo.RoleMgr.LanguageString;
		this.mTotalSub.Lose[1].GetComponent<UISprite>().spriteName = "UI-28" + GameInfo.RoleMgr.LanguageString;
		this.mTotalSub.Win[2].GetComponent<UISprite>().spriteName = "UI-27" + GameInfo.RoleMgr.LanguageString;
		this.mTotalSub.Lose[2].GetComponent<UISprite>().spriteName = "UI-28" + GameInfo.RoleMgr.LanguageString;
		this.mTotalSub.Lose[3].GetComponent<UISprite>().spriteName = "UI-28" + GameInfo.RoleMgr.LanguageString;
		this.StageKind_Sprite.spriteName = "WaitStart" + GameInfo.RoleMgr.LanguageString;
		this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan/background").GetComponent<UISprite>().spriteName = "UIB-12-1" + GameInfo.RoleMgr.LanguageString;

		mTableUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_Exit").GetComponent<UISprite>().spriteName = "ExitUp" + GameInfo.RoleMgr.LanguageString;
		mTableUI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Exit").GetComponent<UISprite>().spriteName = "ExitUp" + GameInfo.RoleMgr.LanguageString;
		mTableUI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Again").GetComponent<UISprite>().spriteName = "OneMoreUp" + GameInfo.RoleMgr.LanguageString;
	}

	/// <summary>
	/// Creates every TAudio wrapper through AudioMgr, bound to children of the Audios object, with
	/// the background as music and everything else as sound; LoadAudio and LoadCardAudio attach the
	/// clips later.
	/// </summary>
	private void AudioInit()
	{
		this.mAudioData = new rMahjongAudioData[Const_Mahjong.PlayerCount];
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			this.mAudioData[i] = new rMahjongAudioData();
		}

		this.mAud_CommonBack = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_CommonBack"), eAudio.Music);
		this.mAud_Ready = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Ready"), eAudio.Sound);
		this.mAud_BonusConut = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_BonusCount"), eAudio.Sound);
		this.mAud_ChangeFlower = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_ChangeFlower"), eAudio.Sound);
		this.mAud_Dice = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Dice"), eAudio.Sound);
		this.mAud_MoveSeat = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_MoveSeat"), eAudio.Sound);
		this.mAud_North = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_North"), eAudio.Sound);
		this.mAud_East = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_East"), eAudio.Sound);
		this.mAud_South = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_South"), eAudio.Sound);
		this.mAud_Tie = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Tie"), eAudio.Sound);
		this.mAud_West = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_West"), eAudio.Sound);
		this.mAud_BonusCard = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_BonusCard"), eAudio.Sound);
		this.mAud_SortCard = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_SortCard"), eAudio.Sound);
		this.mAud_SendCard = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_SendCard"), eAudio.Sound);
		this.mAud_DropCard = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_DropCard"), eAudio.Sound);
		this.mAud_Countdown = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Countdown"), eAudio.Sound);
		this.mAud_Push = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Push"), eAudio.Sound);
		this.mAud_Score = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Score"), eAudio.Sound);
		this.mAud_Final = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Final"), eAudio.Sound);
		this.mAud_Handbell = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/Aud_Handbell"), eAudio.Sound);
		// For each position, children 0 to 33 become Aud_Card and children 34 to 39 become
		// Aud_Action 0 to 5; PlayerActione plays action 0 for eat, 1 for bump, 2 for bar, 3 for
		// listen, 4 for hu and 5 for self-touch hu.
		for (int j = 0; j < Const_Mahjong.PlayerCount; j++)
		{
			for (int i = 0; i < 34; i++)
			{
				this.mAudioData[j].Aud_Card[i] = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/" + Const_Mahjong.PositionName[j] + "/" + i.ToString()), eAudio.Sound);
			}
			for (int i = 34; i < 40; i++)
			{
				this.mAudioData[j].Aud_Action[i - 34] = GameInfo.AudioMgr.Add(this.UI.FindChild("Panel_Mahjong/InfoContainer/Audios/" + Const_Mahjong.PositionName[j] + "/" + i.ToString()), eAudio.Sound);
			}
		}

	}

	/// <summary>
	/// Loads the background clips one after another, then all 40 clips for every position, each
	/// load waiting for the previous one; AudioName indices 0 to 39 follow the same card/action
	/// split as AudioInit.
	/// </summary>
	private IEnumerator LoadAllAudio()
	{
		for (int i = 0; i < Const_Mahjong.Aud_BackName.Length; i++)
		{
			yield return StartCoroutine(this.LoadAudio("Aud_Background", Const_Mahjong.Aud_BackName[i]));
		}
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			for (int j = 0; j < 40; j++)
			{
				yield return StartCoroutine(this.LoadCardAudio(Const_Mahjong.PositionPath[i], Const_Mahjong.AudioName[j], i));
			}
		}
	}

	/// <summary>
	/// Releases every TAudio created in AudioInit; the per-seat loop covers four seats with 34 card
	/// and six action sounds each.
	/// </summary>
	void OnDestroy()
	{
		this.mAud_CommonBack.Free();
		this.mAud_Ready.Free();
		this.mAud_BonusConut.Free();
		this.mAud_ChangeFlower.Free();
		this.mAud_Dice.Free();
		this.mAud_MoveSeat.Free();
		this.mAud_North.Free();
		this.mAud_East.Free();
		this.mAud_South.Free();
		this.mAud_Tie.Free();
		this.mAud_West.Free();
		this.mAud_BonusCard.Free();
		this.mAud_SortCard.Free();
		this.mAud_SendCard.Free();
		this.mAud_DropCard.Free();
		this.mAud_Countdown.Free();
		this.mAud_Push.Free();
		this.mAud_Score.Free();
		this.mAud_Final.Free();
		this.mAud_Handbell.Free();
		for (int j = 0; j < 4; j++)
		{
			for (int i = 0; i < 34; i++)
			{
				this.mAudioData[j].Aud_Card[i].Free();
			}
			for (int i = 0; i < 6; i++)
			{
				this.mAudioData[j].Aud_Action[i].Free();
			}
		}

	}

	/// <summary>
	/// Loads one file from the persistent-data Resources folder into a TResObject, then gives the
	/// clip to the TAudio whose name matches vAudioName; when no clip was loaded, nothing is
	/// assigned.
	/// </summary>
	private IEnumerator LoadAudio(string vName, string vAudioName)
	{
		TResObject vObject = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Mahjong/Audios/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
		// The normal background loops and starts at once; Ready below also loops, but only the
		// Listen action plays it.
		if (vAudioName == "Normal" && vObject.Obj != null)
		{
			this.mAud_CommonBack.clip = vObject.Obj as AudioClip;
			this.mAud_CommonBack.playOnAwake = false;
			this.mAud_CommonBack.loop = true;
			this.mAud_CommonBack.Play();
		}
		if (vAudioName == "Ready" && vObject.Obj != null)
		{
			this.mAud_Ready.clip = vObject.Obj as AudioClip;
			this.mAud_Ready.playOnAwake = false;
			this.mAud_Ready.loop = true;
		}
		if (vAudioName == "BonusCount" && vObject.Obj != null)
		{
			this.mAud_BonusConut.clip = vObject.Obj as AudioClip;
			this.mAud_BonusConut.playOnAwake = false;
			this.mAud_BonusConut.loop = false;
		}
		if (vAudioName == "ChangeFlower" && vObject.Obj != null)
		{
			this.mAud_ChangeFlower.clip = vObject.Obj as AudioClip;
			this.mAud_ChangeFlower.playOnAwake = false;
			this.mAud_ChangeFlower.loop = false;
		}
		if (vAudioName == "Dice" && vObject.Obj != null)
		{
			this.mAud_Dice.clip = vObject.Obj as AudioClip;
			this.mAud_Dice.playOnAwake = false;
			this.mAud_Dice.loop = false;
		}
		if (vAudioName == "MoveSeat" && vObject.Obj != null)
		{
			this.mAud_MoveSeat.clip = vObject.Obj as AudioClip;
			this.mAud_MoveSeat.playOnAwake = false;
			this.mAud_MoveSeat.loop = false;
		}
		if (vAudioName == "North" && vObject.Obj != null)
		{
			this.mAud_North.clip = vObject.Obj as AudioClip;
			this.mAud_North.playOnAwake = false;
			this.mAud_North.loop = false;
		}
		if (vAudioName == "East" && vObject.Obj != null)
		{
			this.mAud_East.clip = vObject.Obj as AudioClip;
			this.mAud_East.playOnAwake = false;
			this.mAud_East.loop = false;
		}
		if (vAudioName == "South" && vObject.Obj != null)
		{
			this.mAud_South.clip = vObject.Obj as AudioClip;
			this.mAud_South.playOnAwake = false;
			this.mAud_South.loop = false;
		}
		if (vAudioName == "Tie" && vObject.Obj != null)
		{
			this.mAud_Tie.clip = vObject.Obj as AudioClip;
			this.mAud_Tie.playOnAwake = false;
			this.mAud_Tie.loop = false;
		}
		if (vAudioName == "West" && vObject.Obj != null)
		{
			this.mAud_West.clip = vObject.Obj as AudioClip;
			this.mAud_West.playOnAwake = false;
			this.mAud_West.loop = false;
		}
		if (vAudioName == "BonusCard" && vObject.Obj != null)
		{
			this.mAud_BonusCard.clip = vObject.Obj as AudioClip;
			this.mAud_BonusCard.playOnAwake = false;
			this.mAud_BonusCard.loop = false;
		}
		if (vAudioName == "SortCard" && vObject.Obj != null)
		{
			this.mAud_SortCard.clip = vObject.Obj as AudioClip;
			this.mAud_SortCard.playOnAwake = false;
			this.mAud_SortCard.loop = false;
		}
		if (vAudioName == "SendCard" && vObject.Obj != null)
		{
			this.mAud_SendCard.clip = vObject.Obj as AudioClip;
			this.mAud_SendCard.playOnAwake = false;
			this.mAud_SendCard.loop = false;
		}
		if (vAudioName == "DropCard" && vObject.Obj != null)
		{
			this.mAud_DropCard.clip = vObject.Obj as AudioClip;
			this.mAud_DropCard.playOnAwake = false;
			this.mAud_DropCard.loop = false;
		}
		if (vAudioName == "Countdown" && vObject.Obj != null)
		{
			this.mAud_Countdown.clip = vObject.Obj as AudioClip;
			this.mAud_Countdown.playOnAwake = false;
			this.mAud_Countdown.loop = false;
		}
		if (vAudioName == "Final" && vObject.Obj != null)
		{
			this.mAud_Final.clip = vObject.Obj as AudioClip;
			this.mAud_Final.playOnAwake = false;
			this.mAud_Final.loop = false;
		}
		if (vAudioName == "Handbell" && vObject.Obj != null)
		{
			this.mAud_Handbell.clip = vObject.Obj as AudioClip;
			this.mAud_Handbell.playOnAwake = false;
			this.mAud_Handbell.loop = false;
		}
		if (vAudioName == "Push" && vObject.Obj != null)
		{
			this.mAud_Push.clip = vObject.Obj as AudioClip;
			this.mAud_Push.playOnAwake = false;
			this.mAud_Push.loop = false;
		}
		if (vAudioName == "Score" && vObject.Obj != null)
		{
			this.mAud_Score.clip = vObject.Obj as AudioClip;
			this.mAud_Score.playOnAwake = false;
			this.mAud_Score.loop = false;
		}

		// The TResObject is disposed once its clip has been assigned.
		vObject.Dispose();
		vObject = null;
	}

	/// <summary>
	/// Uses the same load path as LoadAudio; vIndex picks the seat's sound set, and the name's
	/// position in AudioName picks the slot, with 34 and above going to Aud_Action[i - 34].
	/// </summary>
	private IEnumerator LoadCardAudio(string vName, string vAudioName, int vIndex)
	{
		TResObject vObject = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Mahjong/Audios/";
		yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
		for (int i = 0; i < 40; i++)
		{
			if (vAudioName == Const_Mahjong.AudioName[i] && vObject.Obj != null)
			{
				if (i < 34)
				{
					this.mAudioData[vIndex].Aud_Card[i].clip = vObject.Obj as AudioClip;
					this.mAudioData[vIndex].Aud_Card[i].playOnAwake = false;
					this.mAudioData[vIndex].Aud_Card[i].loop = false;
				}
				else
				{
					this.mAudioData[vIndex].Aud_Action[i - 34].clip = vObject.Obj as AudioClip;
					this.mAudioData[vIndex].Aud_Action[i - 34].playOnAwake = false;
					this.mAudioData[vIndex].Aud_Action[i - 34].loop = false;
				}

			}
		}
		vObject.Dispose();
		vObject = null;
	}

	/// <summary>
	/// Before init finishes, only the timeout runs. Afterwards, a pending drop turn and the lag
	/// check are handled before base.Update, and then the call-man cooldown ticks down.
	/// </summary>
	protected override void Update()
	{
		if (!this.IsInitFinish)
		{
			this.mErrorTime -= Time.deltaTime;
			if (this.mErrorTime < 0)
			{
				// With mErrorTime starting at 30, the exit-game request goes out once 30 seconds
				// pass without IsInitFinish.
				this.Button_Exit(null);
			}
			return;
		}
		this.StartDropCard();
		this.CheckNetStage();

		base.Update();
		if(mCallManTimer > 0)
		{
			mCallManTimer -= Time.deltaTime;
			if(mCallManTimer <= 0)
				SetCallManColor(2);
		}
	}

	protected override bool CheckIsInGame()
	{
		return false;
	}

	protected override bool CheckCanAction()
	{
		return false;
	}

	protected override bool CheckCanChangeCoin()
	{
		return false;
	}

	/// <summary>
	/// Clears the previous hand from every view, hides the listen markers, subtotal sheets and
	/// scroll bar, forgets the last bar and starts SetWine to announce the round wind; stage 2
	/// calls it before the dice.
	/// </summary>
	protected override void DoNewGame()
	{
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			this.mPlayerAct[i].DoNewGame();
			this.mListen[i].SetActive(false);
			this.mPlayerAct[i].ResetSubMoney();
		}
		for (int i = 0; i < 3; i++)
		{
			this.mPlayerInfo[i].SetNowFrame(false);
		}
		this.mScrollBar.SetActive(false);
		this.mSmallSub.Reset();
		this.mSmallSub.Panel_SubTable.SetActive(false);
		this.mSmallSub.Panel_SubTableWindow.SetActive(false);
		this.mTotalSub.Reset();
		this.mLastBarSeat = 0;
		this.mLastBarCard = 0;
		this.StartCoroutine(this.SetWine());
	}

	/// <summary>
	/// Runs the visible countdown only while the timer widget is active. Above 0.8 seconds it shows
	/// the whole seconds as a NumberN sprite. At 0.8 or below it hides the widget and, if the local
	/// player still holds the turn, discards the clicked tile for them.
	/// </summary>
	protected override void DoBetTimeReciprocal()
	{
		if (!this.mReciprocalTimer.activeSelf)
		{
			return;
		}
		this.mTimer -= Time.deltaTime;
		// The (int) cast truncates, so 3.7 seconds shows Number3; reading the old sprite first
		// lets CheckNeedPlayAud tick only when the digit changes.
		if (this.mTimer > .8f)
		{
			var vSprite = mTimerNumber.spriteName;
			this.mTimerNumber.spriteName = "Number" + ((int)mTimer).ToString();
			if(CheckNeedPlayAud(vSprite))
				this.mAud_Countdown.Play();
		}
		else
		{
			this.mReciprocalTimer.SetActive(false);
			if (this.mNowActSeat == this.mMineSeat && this.mCanThrowCard)
			{
				this.mOverTime = true;

				// With no clicked tile, no discard is sent.
				if (this.mPlayerAct[0].ClickIndex == -1)
				{
				}
				else
				{
					byte vCard;
					byte vIndex = (byte)this.mPlayerAct[0].ClickIndex;
					vCard = mPlayerAct[0].HandCardData.CardType[vIndex];
					this.mPlayerAct[0].ThrowIndex = vIndex;
					// eStage must be at or before PlayerAction in enum order.
					if (this.eStage <= eMahjongStage.PlayerAction && this.mCanThrowCard)
					{
						this.SendThrowCard(vCard);
					}
				}

				// If hand slot 16 holds a flower (41 to 48), throwing stays enabled; otherwise the
				// local turn ends here.
				if (!this.CheckIsFlorwer(this.mPlayerAct[0].HandCardData.CardType[16]))
				{
					this.mCanThrowCard = false;
				}
				if (this.mClickCardIndex != -1)
				{
					this.mPlayerAct[0].MahjongAct[this.mClickCardIndex].Click = false;
				}
			}
		}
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

	/// <summary>
	/// Takes the table entry data: the local seat, the table ID, and the other players' seats and
	/// IDs, with names left as placeholders until MoveSeat reads them. The loop fills one info slot
	/// per entry, so vData.PlayerCount may be at most 3, and the increment afterwards counts the
	/// local player.
	/// </summary>
	public override void DoInto(object vValue = null)
	{
		rUI_MahjongData vData = (rUI_MahjongData)vValue;
		this.mMineSeat = vData.MinePosition;
		this.mTableID = vData.TableID;
		for (int i = 0; i < vData.PlayerCount; i++)
		{
			this.mPlayerInfo[i].SeatID = vData.PlayerPosition[i];
			this.mPlayerInfo[i].Name = "???????";
			this.mPlayerInfo[i].PlayerID = vData.PlayerID[i];
			this.mPlayerInfo[i].SetPaperBags(true);
		}
		this.mPlayerCount = vData.PlayerCount;
		this.mPlayerCount++;
	}

	/// <summary>
	/// Sends the exit request for the current table, identified by mTableID written as an unsigned
	/// short.
	/// </summary>
	public override void DoChangeCoin(object vValue = null)
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteUShort((ushort)this.mTableID);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.EXIT, vMsg);
	}

	/// <summary>
	/// A nonzero result byte leaves the coin label unchanged; otherwise the following int becomes
	/// the new coin balance.
	/// </summary>
	public override void DoSetCoinData(object vValue = null)
	{
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
		byte vResult = vMsg.ReadByte();
		if (vResult > 0)
		{
			return;
		}
		int vCoin = vMsg.ReadInt();
		this.MineMoney = vCoin;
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

	protected override void Send_Quit()
	{
	}

	public override void Send_ChangeCoin()
	{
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

	/// <summary>
	/// Dispatches on the stage byte, and each case reads the rest of the message in its own layout,
	/// so fields must be consumed in exactly the server's order. ResetButton runs first, so every
	/// stage message hides the select buttons before any new offer is shown.
	/// </summary>
	public void Rcv_Stage(ByteArrayBuffer vMsg)
	{
		byte vStage = vMsg.ReadByte();
		this.ResetButton();
		switch (vStage)
		{
			// Stage 1, seating: hides the waiting labels, plays the move-seat effect, and after
			// two seconds MoveSeat reads the seating order.
			case 1:
				this.mAud_MoveSeat.Play();
				this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo").SetActive(false);
				this.StageKind_Sprite.gameObject.SetActive(false);
				this.eStage = eMahjongStage.MoveSeat;
				this.eEffectKind = eMahjongEffectKind.MoveSeat;
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, Vector3.zero));
				this.StartCoroutine(this.MoveSeat(vMsg));
				break;
			// Stage 2, dice: three die values, the door seat and the dealer's streak count;
			// mMarkData must already exist, which the stage 10 message creates through
			// SetTableMark.
			case 2:
				this.mDoStart = true;
				this.mCanChat = false;
				byte[] vPoint = new byte[3];
				for (int i = 0; i < 3; i++)
				{
					vPoint[i] = vMsg.ReadByte();
					// Running sum of the dice across messages; ShowAllCard resets it to 0.
					this.mDicePoint += vPoint[i];
				}
				byte vDoorSeat = vMsg.ReadByte();
				byte vContinuousCount = vMsg.ReadByte();
				this.mMarkData.ContinuousCount = vContinuousCount;
				this.DoNewGame();
				this.eStage = eMahjongStage.Dice;
				this.StartCoroutine(this.DoDice(vPoint, vDoorSeat));
				break;
			// Stage 3, hand. The message that follows Dice deals with the animation. Any other one
			// redraws the hand face down, sorts it a second later and starts play from the dealer.
			case 3:
				byte vWinerSeat = vMsg.ReadByte();
				byte vCanThrowIndex = vMsg.ReadByte();
				// The count must be at most 17, the size of mRcvMineCard.
				for (int i = 0; i < vCanThrowIndex; i++)
				{
					this.mRcvMineCard[i] = vMsg.ReadByte();
				}
				byte vLastCard = vMsg.ReadByte();
				this.LastCard = vLastCard;

				if (this.eStage == eMahjongStage.Dice)
				{
					this.eStage = eMahjongStage.PairCard;
				}
				else
				{
					this.eStage = eMahjongStage.PairCardAgain;
				}
				if (this.eStage == eMahjongStage.PairCard)
				{
					this.SetCardData(vCanThrowIndex, false);
				}
				else if (this.eStage == eMahjongStage.PairCardAgain)
				{
					this.eStage = eMahjongStage.None;
					this.SetCardData(vCanThrowIndex, true);
					int vID;
					// When another seat is dealer, its extra tile is drawn face down at slot 16
					// and its info panel gets the dealer mark.
					if (this.mMineSeat != this.mMarkData.MarkSeat)
					{
						vID = this.FindPlayerActID(this.mMarkData.MarkSeat);
						this.mPlayerAct[vID].ShowHandBackCard(16);
						vID = this.FindPlayerID(this.mMarkData.MarkSeat);
						this.mPlayerInfo[vID].SetMark(true);
					}
					vID = this.FindPlayerActID(this.mMarkData.MarkSeat);
					// The east mark is shown once per mMarkData; DoAgain drops mMarkData, so a new
					// table shows it again.
					if (!this.mMarkData.SetEast)
					{
						this.mPlayerAct[vID].TableMark.EastMark.enabled = true;
						this.mMarkData.SetEast = true;
					}
					// The dealer acts first; the countdown starts here only when the dealer is
					// another seat.
					this.ActSeat = this.mMarkData.MarkSeat;
					if (this.ActSeat != this.mMineSeat)
					{
						this.SetRecoprocal();
					}
					this.mStartGame = true;
					this.mRunCycle = true;
					this.mAud_Handbell.Play();
				}

				break;
			// Stage 4, flower replacement: plays the effect and reads every seat's flower tiles in
			// Rcv_FlowerCard.
			case 4:
				this.mAud_ChangeFlower.Play();
				this.eStage = eMahjongStage.ChangeFlower;
				this.eEffectKind = eMahjongEffectKind.ChangeFlower;
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, Const_Mahjong.EffectCenterPos));
				this.Rcv_FlowerCard(vMsg);
				break;
			case 5:
				// Stage 5 is a bare offer for the given seat, parsed by ShowSelectButton.
				this.ActSeat = vMsg.ReadByte();
				this.ShowSelectButton(vMsg);
				break;
			// Stage 6: one player action, handled by PlayerActione.
			case 6:
				this.PlayerActione(vMsg);
				break;
			// Stage 7 ends play and reveals the other hands.
			case 7:
				this.eStage = eMahjongStage.ShowCard;

				this.ShowAllCard(vMsg);
				break;
			// Stage 8: the per-hand score sheet; Subtotal sets mEndSub, which stage 9's
			// BalanceCoin waits for.
			case 8:
				this.mDoStart = false;
				this.eStage = eMahjongStage.SmallSubtotal;

				this.StartCoroutine(this.Subtotal(vMsg));
				break;
			case 9:
				this.eStage = eMahjongStage.TotalSubtotal;
				this.StartCoroutine(this.BalanceCoin(vMsg));
				break;
			// Stage 10: the dealer seat for the coming hand.
			case 10:
				byte vNowMarkSeat = vMsg.ReadByte();
				this.SetTableMark(vNowMarkSeat);
				break;
		}
	}

	/// <summary>
	/// A nonzero result shows a failure bubble and keeps the current state. Kind 0 turns auto-play
	/// off and returns the button to its corner at normal size. Any other kind turns it on and
	/// moves an enlarged UnDoPlay button to (0, -120) at depth 60, which draws it above lower-depth
	/// widgets.
	/// </summary>
	public void Rcv_SetAuto(ByteArrayBuffer vMsg)
	{
		byte vResult = vMsg.ReadByte();
		if(vResult > 0)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60154), "[FFFF00]");
			return;
		}
		byte vKind = vMsg.ReadByte();
		if (vKind == 0)
		{
			UI.FindChild("Panel_Mahjong/InfoContainer/Button_Auto").transform.localPosition = new Vector3(255, 275, 0);
			this.mSp_Auto.spriteName = "DoPlay" + GameInfo.RoleMgr.LanguageString;
			this.mSp_Auto.depth = 0;
			this.mSp_Auto.transform.localScale = Vector3.one;
			this.mAuto = false;
		}
		else
		{
			UI.FindChild("Panel_Mahjong/InfoContainer/Button_Auto").transform.localPosition = new Vector3(0, -120, 0);
			this.mSp_Auto.spriteName = "UnDoPlay" + GameInfo.RoleMgr.LanguageString;
			this.mSp_Auto.depth = 60;
			this.mSp_Auto.transform.localScale = new Vector3(1.5f, 1.5f, 1);
			this.mAuto = true;
		}
	}

	protected override void Free()
	{
		this.mReciprocalTimer = null;
		this.mArrow = null;
		this.mScrollBar = null;
	}

	private TUI_Mahjong GetUI()
	{
		return (TUI_Mahjong)this.mTableUI;
	}

	/// <summary>
	/// Moves the first vCount received tiles into the local hand and clears those buffer entries.
	/// Without vBack it starts the dealing animation. With vBack it shows every slot face down, 17
	/// for the dealer and 16 for anyone else, and DelayTime sorts the hand a second later.
	/// </summary>
	private void SetCardData(int vCount, bool vBack = false)
	{
		for (int i = 0; i < vCount; i++)
		{
			this.mPlayerAct[0].HandCardData.CardType[i] = this.mRcvMineCard[i];
			this.mRcvMineCard[i] = 0;
		}
		if (!vBack)
		{
			this.StartCoroutine(this.StartSendCard());
		}
		else
		{
			int vCount2 = 0;
			if (this.mMarkData.MarkSeat == this.mMineSeat)
			{
				vCount2 = 17;
			}
			else
			{
				vCount2 = 16;
			}
			for (int i = 0; i < vCount2; i++)
			{
				this.mPlayerAct[0].ShowHandBackCard((byte)i);
			}
			this.StartCoroutine(this.DelayTime());
		}
	}

	/// <summary>
	/// Waits two seconds, then reads player ID, name length, name and coins for seats 1 to 4 in
	/// order. The entry matching the logged-in PlayerID fixes mMineSeat, and the other three seats
	/// are then assigned to info slots and hand views in order after it.
	/// </summary>
	private IEnumerator MoveSeat(ByteArrayBuffer vMsg)
	{
		yield return new WaitForSeconds(2f);
		int[] vPlayerID = new int[4];
		byte[] vPlayerNameLen = new byte[4];
		string[] vPlayerName = new string[4];
		int[] vPlayerCoin = new int[4];
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			vPlayerID[i] = vMsg.ReadInt();
			vPlayerNameLen[i] = vMsg.ReadByte();
			vPlayerName[i] = vMsg.ReadString((int)vPlayerNameLen[i]);
			vPlayerCoin[i] = vMsg.ReadInt();
			if (vPlayerID[i] == GameInfo.RoleMgr.PlayerID)
			{
				// Entry i is seat i + 1.
				this.mMineSeat = (byte)(i + 1);
				this.mPlayerAct[0].SeatID = this.mMineSeat;
				this.mPlayerAct[0].SetMahjongAction();
				this.mPlayerAct[0].AudioData = this.mAudioData[this.mMineSeat - 1];
			}
		}
		for (int i = 0; i < 3; i++)
		{
			this.mPlayerInfo[i].SetPaperBags(false);
			this.mPlayerInfo[i].Symbol.Reset();
			this.mPlayerInfo[i].Symbol.StopPic();
		}
		byte vSetSeat = 0;
		// Gives the seat after mine, wrapping past 4: with mMineSeat 3 the slots get seats 4, 1
		// and 2, so slot 0 is always the next seat.
		for (int i = 0; i < 3; i++)
		{
			vSetSeat = (byte)(this.mMineSeat + (i + 1));
			if (vSetSeat > 4)
			{
				vSetSeat -= 4;
			}
			this.mPlayerInfo[i].SetPaperBags(false);
			this.mPlayerInfo[i].SeatID = vSetSeat;
			// Names, coins and IDs were read per seat, hence the seat − 1 index.
			this.mPlayerInfo[i].Name = vPlayerName[vSetSeat - 1];
			this.mPlayerInfo[i].Money = vPlayerCoin[vSetSeat - 1];
			this.mPlayerInfo[i].PlayerID = vPlayerID[vSetSeat - 1];
			this.mPlayerAct[i + 1].SeatID = vSetSeat;
			this.mPlayerAct[i + 1].ID = (byte)i;
			this.mPlayerAct[i + 1].AudioData = this.mAudioData[vSetSeat - 1];
		}

		UI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/TableID").GetComponent<UILabel>().text = mTableID.ToString();

		yield break;
	}

	/// <summary>
	/// Animates the deal, starting at the dealer's seat and going round the table, with each seat
	/// receiving four tiles every 0.2 seconds; the local seat shows faces from HandCardData, while
	/// other seats show backs.
	/// </summary>
	private IEnumerator StartSendCard()
	{
		int vOrder = this.mMarkData.MarkSeat;
		int vIndex = 0;
		int vID = 0;
		while (true)
		{
			for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
			{
				if (vOrder == this.mMineSeat)
				{
					this.mAud_SendCard.Play();
					for (int j = vIndex; j < vIndex + 4; j++)
					{
						this.mPlayerAct[0].SetHandCard((byte)j, this.mPlayerAct[0].HandCardData.CardType[j]);
					}
				}
				else
				{
					vID = this.FindPlayerActID((byte)vOrder);
					for (int j = vIndex; j < vIndex + 4; j++)
					{
						this.mPlayerAct[vID].ShowHandBackCard((byte)j);
					}
				}

				yield return new WaitForSeconds(.2f);
				vOrder++;
				if (vOrder > 4)
				{
					vOrder -= 4;
				}
				// The i == 3 test fires once per pass over the seats, so the tile index moves on
				// by four per round: rounds at 0, 4, 8 and 12 give 16 tiles each in 16 steps, or
				// 3.2 seconds.
				if (i == 3)
				{
					vIndex += 4;
				}
			}

			// After the fourth round, the dealer's extra tile appears at slot 16, face up for a
			// local dealer and as a back otherwise.
			if (vIndex >= 16)
			{
				if (this.mMineSeat == this.mMarkData.MarkSeat)
				{
					mPlayerAct[0].HandCardData.HandCard[16].spriteName = Const_Mahjong.MahJongNameList[this.mPlayerAct[0].HandCardData.CardType[16]];
					mPlayerAct[0].HandCardData.HandCard[16].enabled = true;
				}
				else
				{
					vID = this.FindPlayerActID(this.mMarkData.MarkSeat);
					this.mPlayerAct[vID].ShowHandBackCard(16);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Reads seat, action kind, tile, eat type, tiles left and a bubble bitmask, in that order,
	/// then applies the action to the matching hand view; the offer block that follows is read by
	/// ShowSelectButton.
	/// </summary>
	private void PlayerActione(ByteArrayBuffer vMsg)
	{
		byte vActSeat = vMsg.ReadByte();
		this.ActSeat = vActSeat;
		byte vActKind = vMsg.ReadByte();
		this.eActKind = (eMahjongActKind)vActKind;
		// Any eat choice or hand mask left from the previous offer is cleared before the action is
		// applied.
		this.ResetEatSelect();
		this.mPlayerAct[0].ResetMask();
		byte vCard = vMsg.ReadByte();
		this.mActCard = vCard;
		byte vEatType = vMsg.ReadByte();
		byte vLastCard = vMsg.ReadByte();
		this.LastCard = vLastCard;
		byte vBubbleMsg = vMsg.ReadByte();
		this.ShowBubbleMsg(vBubbleMsg);
		int vActID = 0;
		this.mOtherPlayerAction = false;
		this.mCloseTimer = false;
		switch (this.eActKind)
		{
			// A draw clears the last-bar memory; the local player sees the drawn tile in slot 16,
			// animated while listening, and other seats show a back.
			case eMahjongActKind.GetTile:
				this.mLastBarSeat = 0;
				this.mLastBarCard = 0;
				this.mPlayerAct[0].ResetMask();
				this.mInCardSeat = vActSeat;
				vActID = this.FindPlayerActID(vActSeat);
				if (vActSeat == this.mMineSeat)
				{
					if(mPlayerAct[vActID].Listen)
						StartCoroutine(mPlayerAct[vActID].ShowGetTile(vCard));
					else
					mPlayerAct[vActID].SetHandCard(16, vCard);
				}
				else
				{
					this.mPlayerAct[vActID].ShowHandBackCard(16);
				}
				// Other seats get the visible countdown; for the local draw only mTimer is
				// refilled, and StartDropCard shows the widget later.
				if (vActSeat != this.mMineSeat)
				{
					this.SetRecoprocal();
				}
				else
				{
					this.mTimer = Const_Mahjong.Timer;
				}
				break;
			// A discard ends the local turn and the listen selection. Other seats' slot-16 tile is
			// hidden before DoThrowCard animates the throw, and mThrowCardSeat records the thrower
			// for a later claim.
			case eMahjongActKind.Drop:
				this.mInCardSeat = 0;
				this.mReadyLisen = false;
				if (this.mCanThrowCard)
				{
					this.mCanThrowCard = false;
				}
				this.mThrowCardSeat = vActSeat;
				vActID = this.FindPlayerActID(vActSeat);
				if (vActSeat != this.mMineSeat)
				{
					this.mPlayerAct[vActID].HideHandCard(16);
				}
				this.StartCoroutine(this.mPlayerAct[vActID].DoThrowCard(vActSeat, vCard));
				this.mOverTime = false;
				break;
			// Bump shows three copies of the claimed tile for the claimer and removes the claimed
			// discard from mThrowCardSeat's table.
			case eMahjongActKind.Bump:
				this.mInCardSeat = 0;
				this.mOtherPlayerAction = true;
				this.eEffectKind = eMahjongEffectKind.Bump;
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, this.GetEffectPos(vActSeat)));
				if (vActSeat != this.mMineSeat)
				{
					this.SetRecoprocal();
				}
				byte[] vPair = new byte[3];
				for (int i = 0; i < vPair.Length; i++)
				{
					vPair[i] = this.mActCard;
				}
				vActID = this.FindPlayerActID(vActSeat);
				this.mPlayerAct[vActID].DoPair(vPair, vActSeat);
				this.mPlayerAct[vActID].AudioData.Aud_Action[1].Play();
				vActID = this.FindPlayerActID(this.mThrowCardSeat);
				this.mPlayerAct[vActID].HideOtherThrowCard();
				break;
			// Bar passes the eat-type byte to DoBar. When the barring seat is not the seat that
			// just drew, mThrowCardSeat's discard is hidden; mInCardSeat is cleared only after
			// that comparison.
			case eMahjongActKind.Bar:
				this.mOtherPlayerAction = true;
				this.eEffectKind = eMahjongEffectKind.Bar;
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, this.GetEffectPos(vActSeat)));
				if (vActSeat != this.mMineSeat)
				{
					this.SetRecoprocal();
				}
				vActID = this.FindPlayerActID(vActSeat);
				this.mPlayerAct[vActID].DoBar(this.mActCard, vActSeat, vEatType);
				this.mPlayerAct[vActID].AudioData.Aud_Action[2].Play();
				if (this.mInCardSeat != vActSeat)
				{
					vActID = this.FindPlayerActID(this.mThrowCardSeat);
					this.mPlayerAct[vActID].HideOtherThrowCard();
				}
				this.mLastBarSeat = vActSeat;
				this.mLastBarCard = vCard;
				this.mInCardSeat = 0;
				break;
			case eMahjongActKind.Eat:
				this.mInCardSeat = 0;
				this.mOtherPlayerAction = true;
				this.eEffectKind = eMahjongEffectKind.Eat;
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, this.GetEffectPos(vActSeat)));
				if (vActSeat != this.mMineSeat)
				{
					this.SetRecoprocal();
				}
				// The claimed tile c sits in the middle: eat type 1 gives {c+1, c, c+2}, type 2
				// gives {c−1, c, c+1}, and any other value gives {c−2, c, c−1}; with c = 5 and
				// type 1 that is {6, 5, 7}.
				byte[] vPair2 = new byte[3];
				vPair2[1] = vCard;
				if (vEatType == 1)
				{
					vPair2[0] = (byte)(vCard + 1);
					vPair2[2] = (byte)(vCard + 2);
				}
				else if (vEatType == 2)
				{
					vPair2[0] = (byte)(vCard - 1);
					vPair2[2] = (byte)(vCard + 1);
				}
				else
				{
					vPair2[0] = (byte)(vCard - 2);
					vPair2[2] = (byte)(vCard - 1);
				}
				vActID = this.FindPlayerActID(vActSeat);
				this.mPlayerAct[vActID].DoPair(vPair2, vActSeat);
				this.mPlayerAct[vActID].AudioData.Aud_Action[0].Play();
				vActID = this.FindPlayerActID(this.mThrowCardSeat);
				this.mPlayerAct[vActID].HideOtherThrowCard();
				break;
			// Listen discards a tile as Drop does, but its effect carries the seat so that
			// DoEffect lights the listen marker afterwards; the music switches to the Ready loop
			// unless that loop is already playing.
			case eMahjongActKind.Listen:
				this.eEffectKind = eMahjongEffectKind.Listen;
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, this.GetEffectPos(vActSeat), vActSeat));
				vActID = this.FindPlayerActID(vActSeat);
				this.mPlayerAct[vActID].Listen = true;
				this.mPlayerAct[vActID].AudioData.Aud_Action[3].Play();
				if (vActSeat != this.mMineSeat)
				{
					this.mPlayerAct[vActID].HideHandCard(16);
				}
				this.mThrowCardSeat = vActSeat;
				this.StartCoroutine(this.mPlayerAct[vActID].DoThrowCard(vActSeat, vCard));
				if(!mAud_Ready.isPlaying)
				{
					mAud_CommonBack.Stop();
					mAud_Ready.Play();
				}
				break;
			// Hu with eat type 1 counts as self-touch, with its own effect and action sound 5, and
			// leaves the discard table alone; any other value uses the Hu effect and sound 4 and
			// hides mThrowCardSeat's discard.
			case eMahjongActKind.Hu:
				// If a Bar arrived with no GetTile since, that bar's pair is hidden first.
				if(mLastBarSeat != 0)
				{
					vActID = this.FindPlayerActID(mLastBarSeat);
					mPlayerAct[vActID].HideBarPair(mLastBarCard);
				}
				this.mOtherPlayerAction = true;
				this.mMarkData.WinSeat = vActSeat;
				this.mReciprocalTimer.SetActive(false);
				vActID = this.FindPlayerActID(vActSeat);
				if (vEatType == 1)
				{
					this.eEffectKind = eMahjongEffectKind.SelfTouch;
					this.mPlayerAct[vActID].AudioData.Aud_Action[5].Play();
				}
				else
				{
					this.eEffectKind = eMahjongEffectKind.Hu;
					this.mPlayerAct[vActID].AudioData.Aud_Action[4].Play();
				}
				// Turns off the winner's listen marker, slot 0 for self or info slot + 1 for
				// others.
				if (vActSeat == this.mMineSeat)
				{
					mListen[0].SetActive(false);
				}
				else
				{
					vActID = this.FindPlayerID(vActSeat);
					this.mListen[vActID + 1].SetActive(false);
				}
				if (vEatType != 1)
				{
					vActID = this.FindPlayerActID(this.mThrowCardSeat);
					this.mPlayerAct[vActID].HideOtherThrowCard();
				}
				vActID = this.FindPlayerActID(vActSeat);
				if (vActSeat == this.mMineSeat)
				{
					this.mPlayerAct[0].SetHandCard(16, vCard);
				}
				// HuPos is indexed by the winner's hand view slot.
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, Const_Mahjong.HuPos[vActID]));
				break;
			// Flower: hides the local player's slot-16 tile, and ChangeFlower adds the tile to the
			// seat's flower row.
			case eMahjongActKind.ChangeFlower:

				if (vActSeat == this.mMineSeat)
				{
					this.mPlayerAct[0].HideHandCard(16);
				}
				this.ChangeFlower(vCard, vActSeat);
				break;
		}
		// Every action message ends with an offer block.
		this.ShowSelectButton(vMsg);
	}

	/// <summary>
	/// Reads the offer block: function bitmask, forbidden discards and required discards. Bit 1
	/// enables eat, 2 bump, 4 bar, 8 listen and 16 hu, each also starting the local countdown,
	/// while bit 32 hands the local player a discard turn through mRcv_Drop. For example, 18 (16 +
	/// 2) offers bump and hu together. While the local player is listening, the method returns
	/// before reading anything.
	/// </summary>
	private void ShowSelectButton(ByteArrayBuffer vMsg)
	{
		if(mPlayerAct[0].Listen)
			return;
		byte vFunctionCard = vMsg.ReadByte();
		byte vBanDropSize = vMsg.ReadByte();
		if (vBanDropSize > 0)
		{
			this.mBanDropCard.Clear();
		}
		for (int i = 0; i < vBanDropSize; i++)
		{
			this.mBanDropCard.Add(vMsg.ReadByte());
		}
		byte vNeedThrowSize = vMsg.ReadByte();
		if (vNeedThrowSize > 0)
		{
			this.mNeedDropCard.Clear();
		}
		for (int i = 0; i < vNeedThrowSize; i++)
		{
			this.mNeedDropCard.Add(vMsg.ReadByte());
		}
		// Listen is handled before the other bits, so a listen offer combined with a claim still
		// ends with mCloseTimer true.
		if ((vFunctionCard & 8) == 8)
		{
			this.mBtn_Listen.isEnabled = true;
			this.mBtn_Listen.normalSprite = "Listen01" + GameInfo.RoleMgr.LanguageString;
			this.mBtn_Listen.pressedSprite = "Listen02" + GameInfo.RoleMgr.LanguageString;
			this.mSp_Listen.spriteName = "Listen01" + GameInfo.RoleMgr.LanguageString;
			this.UI.SetSelectButton(true);
			this.mCloseTimer = false;
			if (!this.mPlayerAct[0].Listen)
			{
				this.SetRecoprocalForMine();
			}
		}
		if ((vFunctionCard & 1) == 1)
		{
			this.mBtn_Eat.isEnabled = true;
			this.mBtn_Eat.normalSprite = "Eat01" + GameInfo.RoleMgr.LanguageString;
			this.mBtn_Eat.pressedSprite = "Eat02" + GameInfo.RoleMgr.LanguageString;
			this.mSp_Eat.spriteName = "Eat01" + GameInfo.RoleMgr.LanguageString;
			this.UI.SetSelectButton(true);
			this.mCloseTimer = true;
			if (!this.mPlayerAct[0].Listen)
			{
				this.SetRecoprocalForMine();
			}
		}
		if ((vFunctionCard & 2) == 2)
		{
			this.mBtn_Bump.isEnabled = true;
			this.mBtn_Bump.normalSprite = "Bump01" + GameInfo.RoleMgr.LanguageString;
			this.mBtn_Bump.pressedSprite = "Bump02" + GameInfo.RoleMgr.LanguageString;
			this.mSp_Bump.spriteName = "Bump01" + GameInfo.RoleMgr.LanguageString;
			this.UI.SetSelectButton(true);
			this.mCloseTimer = true;
			if (!this.mPlayerAct[0].Listen)
			{
				this.SetRecoprocalForMine();
			}
		}
		if ((vFunctionCard & 4) == 4)
		{
			this.mBtn_Bar.isEnabled = true;
			this.mBtn_Bar.normalSprite = "Bar01" + GameInfo.RoleMgr.LanguageString;
			this.mBtn_Bar.pressedSprite = "Bar02" + GameInfo.RoleMgr.LanguageString;
			this.mSp_Bar.spriteName = "Bar01" + GameInfo.RoleMgr.LanguageString;
			this.UI.SetSelectButton(true);
			this.mCloseTimer = true;
			if (!this.mPlayerAct[0].Listen)
			{
				this.SetRecoprocalForMine();
			}
		}
		if ((vFunctionCard & 16) == 16)
		{
			this.mBtn_Hu.isEnabled = true;
			this.mBtn_Hu.normalSprite = "Hu01" + GameInfo.RoleMgr.LanguageString;
			this.mBtn_Hu.pressedSprite = "Hu02" + GameInfo.RoleMgr.LanguageString;
			this.mSp_Hu.spriteName = "Hu01" + GameInfo.RoleMgr.LanguageString;
			this.UI.SetSelectButton(true);
			this.mCloseTimer = true;
			if (!this.mPlayerAct[0].Listen)
			{
				this.SetRecoprocalForMine();
			}
		}
		// The discard turn itself starts on the next Update; when there are forbidden tiles, the
		// hand is masked in mode 0 at once.
		if ((vFunctionCard & 32) == 32)
		{
			if (!this.mPlayerAct[0].Listen)
			{
				this.mRcv_Drop = true;
			}

			this.ActSeat = this.mMineSeat;
			if (vBanDropSize > 0)
			{
				this.mPlayerAct[0].SetHandCardMask(0);
			}
		}
	}

	/// <summary>
	/// Hides the select bar and greys every action button with its 00 sprite; ShowSelectButton
	/// re-enables the buttons that are offered.
	/// </summary>
	private void ResetButton()
	{
		this.UI.SetSelectButton(false);
		this.mBtn_Eat.isEnabled = false;
		this.mSp_Eat.spriteName = "Eat00" + GameInfo.RoleMgr.LanguageString;
		this.mBtn_Hu.isEnabled = false;
		this.mSp_Hu.spriteName = "Hu00" + GameInfo.RoleMgr.LanguageString;
		this.mBtn_Listen.isEnabled = false;
		this.mSp_Listen.spriteName = "Listen00" + GameInfo.RoleMgr.LanguageString;
		this.mBtn_Bump.isEnabled = false;
		this.mSp_Bump.spriteName = "Bump00" + GameInfo.RoleMgr.LanguageString;
		this.mBtn_Bar.isEnabled = false;
		this.mSp_Bar.spriteName = "Bar00" + GameInfo.RoleMgr.LanguageString;
	}

	/// <summary>
	/// Clicking the same index again does nothing; clicking another clears the old highlight before
	/// storing the new index.
	/// </summary>
	public void Button_Card(object vObject)
	{
		if (this.mClickCardIndex == (int)vObject)
		{
			return;
		}
		if (this.mClickCardIndex != -1)
		{
			this.mPlayerAct[0].MahjongAct[this.mClickCardIndex].Click = false;
		}
		this.mClickCardIndex = (int)vObject;

	}

	/// <summary>
	/// Ignored before play starts and while listening; asks the server to flip auto-play, and
	/// Rcv_SetAuto applies the answer.
	/// </summary>
	private void Button_Auto(object vObject)
	{
		if(!mStartGame)
			return;
		if(this.mPlayerAct[0].Listen)
			return;
		byte vAuto = 0;
		if (this.mAuto == false)
		{
			vAuto = 1;
		}
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(vAuto);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.IS_AUTO, vMsg);
	}

	/// <summary>
	/// Toggles the face picker while a hand is in progress.
	/// </summary>
	private void Button_Face(object vObject)
	{
		if(!this.mDoStart)
			return;
		if (this.mPanel_FaceCoin.activeSelf)
		{
			this.mPanel_FaceCoin.SetActive(false);
		}
		else
		{
			this.mPanel_FaceCoin.SetActive(true);
		}
	}

	/// <summary>
	/// Closes the picker and sends seat plus face index; the face appears when Rcv_ShowFace comes
	/// back.
	/// </summary>
	private void Button_FaceSelectButton(object vObejct)
	{
		if(!this.mDoStart)
			return;
		int vFaceIndex = (int)vObejct;
		this.Button_Face(null);
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(this.mMineSeat);
		vMsg.WriteByte((byte)vFaceIndex);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.SHOW_FACE, vMsg);
	}

	/// <summary>
	/// Hides the buttons and works out which runs the hand can form with the claimed tile.
	/// </summary>
	private void Button_Eat(object vObject)
	{
		if (!mBtn_Eat.isEnabled)
			return;
		this.UI.SetSelectButton(false);
		this.CalEatCombination(this.mActCard);
	}

	/// <summary>
	/// Sends an empty exit-game request; the init timeout in Update calls it as well.
	/// </summary>
	private void Button_Exit(object vObject)
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.EXIT_GAME, vMsg);
	}

	/// <summary>
	/// Requires more than twice UI.MaxCoin; at or below that it shows a bubble and sends nothing.
	/// </summary>
	private void Button_Again(object vObject)
	{
		if(MineMoney <= UI.MaxCoin * 2)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]");
			return;
		}
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Again, vMsg);
	}

	/// <summary>
	/// Reads the tile back from the chosen group's first sprite name and requests a bar (code 3)
	/// with it.
	/// </summary>
	private void Button_SelectBar(object vObject)
	{
		this.mReciprocalTimer.SetActive(false);
		this.mSelectEatType = (int)vObject;
		byte vCard = this.NameFindIndex(this.mBarSelect.BarSelect[this.mSelectEatType][0].spriteName);
		this.ResetBarSelect();
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(3);
		vMsg.WriteByte(vCard);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
	}

	/// <summary>
	/// Reorders the chosen tiles so the claimed tile sits in the middle, then sends eat (code 1)
	/// with the claimed tile and the choice + 1 (1 to 3), the same numbering CalEatCombination
	/// sends.
	/// </summary>
	private void Button_SelectEat(object vObject)
	{
		this.mReciprocalTimer.SetActive(false);
		this.mSelectEatType = (int)vObject;
		// Choice 0 shows {c, c+1, c+2}, so sprites 1, 0, 2 give {c+1, c, c+2}; choice 2 shows
		// {c−2, c−1, c}, so sprites 0, 2, 1 give {c−2, c, c−1}.
		if (this.mSelectEatType == 0)
		{
			this.mEatBumpType[0] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][1].spriteName);
			this.mEatBumpType[1] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][0].spriteName);
			this.mEatBumpType[2] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][2].spriteName);
		}
		else if (this.mSelectEatType == 1)
		{
			this.mEatBumpType[0] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][0].spriteName);
			this.mEatBumpType[1] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][1].spriteName);
			this.mEatBumpType[2] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][2].spriteName);
		}
		else
		{
			this.mEatBumpType[0] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][0].spriteName);
			this.mEatBumpType[1] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][2].spriteName);
			this.mEatBumpType[2] = this.NameFindIndex(this.mEatSelect.EatSelect[this.mSelectEatType][1].spriteName);
		}
		this.ResetEatSelect();
		this.UI.SetSelectButton(false);
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(1);
		vMsg.WriteByte(this.mActCard);
		vMsg.WriteByte((byte)(this.mSelectEatType + 1));
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
	}

	/// <summary>
	/// Sends hu (code 5); a zero mActCard falls back to hand slot 16, where GetTile puts the drawn
	/// tile.
	/// </summary>
	private void Button_Hu(object vObject)
	{
		if (!mBtn_Hu.isEnabled)
			return;
		this.mReciprocalTimer.SetActive(false);
		this.UI.SetSelectButton(false);
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		byte vHuCard = this.mActCard;
		if (vHuCard == 0)
		{
			vHuCard = mPlayerAct[0].HandCardData.CardType[16];
		}
		vMsg.WriteByte(5);
		vMsg.WriteByte(vHuCard);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
	}

	/// <summary>
	/// Sends bump (code 2) for the tile of the last action.
	/// </summary>
	private void Button_Bump(object vObject)
	{
		if (!mBtn_Bump.isEnabled)
			return;
		this.mReciprocalTimer.SetActive(false);
		this.UI.SetSelectButton(false);
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(2);
		vMsg.WriteByte(this.mActCard);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
	}

	/// <summary>
	/// On another seat's turn the bar uses the discarded tile. On the local turn PlayerAction
	/// counts the possible bars, and more than one opens the picker instead of sending.
	/// </summary>
	private void Button_Bar(object vObject)
	{
		if (!mBtn_Bar.isEnabled)
			return;
		this.UI.SetSelectButton(false);
		int vBarCount = 1;
		byte vCard = 0;
		if (this.mNowActSeat != this.mMineSeat)
		{
			vCard = this.mActCard;
		}
		else
		{
			vBarCount = this.mPlayerAct[0].CheckCanBarCount();
			vCard = this.mPlayerAct[0].CheckBarCard();
		}
		if (vBarCount > 1)
		{
			this.SetCanBarSelect(this.mPlayerAct[0].GetCanBarCard());
		}
		else
		{
			this.mReciprocalTimer.SetActive(false);
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteByte(3);
			vMsg.WriteByte(vCard);
			GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
		}
	}

	/// <summary>
	/// Waits until sorting ends before masking the hand for the listen discard; mReadyLisen stays
	/// true until SendListen or a Drop message.
	/// </summary>
	private void Button_Listen(object vObject)
	{
		if (!mBtn_Listen.isEnabled)
			return;
		this.UI.SetSelectButton(false);
		this.StartCoroutine(CheckCanSetMask());
		this.mCanThrowCard = true;
		this.mReadyLisen = true;
	}

	/// <summary>
	/// Sends code 0 to decline the offer.
	/// </summary>
	private void Button_Cancel(object vObject)
	{
		this.UI.SetSelectButton(false);
		// The countdown is hidden only for claim offers on another seat's turn; a listen offer or
		// the local turn keeps it running.
		if(mCloseTimer && mNowActSeat != mMineSeat)
			mReciprocalTimer.SetActive(false);
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(0);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
	}

	/// <summary>
	/// Counts the entries not equal to NoneNumber and shows that many groups, so valid entries must
	/// come first in the array. Backgrounds widen by 160 per extra group (2 → 360, 3 → 520, 4 →
	/// 680), and a single entry keeps the previous width.
	/// </summary>
	private void SetCanBarSelect(byte[] vCanBarSelect)
	{
		int vCanBarCount = 0;
		for (int i = 0; i < vCanBarSelect.Length; i++)
		{
			if (vCanBarSelect[i] != Const_Mahjong.NoneNumber)
			{
				vCanBarCount++;
			}
		}
		this.mBarSelect.Background1.enabled = true;
		this.mBarSelect.Background2.enabled = true;
		switch (vCanBarCount)
		{
			case 2:
				this.mBarSelect.Background1.width = 360;
				this.mBarSelect.Background2.width = 360;
				break;
			case 3:
				this.mBarSelect.Background1.width = 520;
				this.mBarSelect.Background2.width = 520;
				break;
			case 4:
				this.mBarSelect.Background1.width = 680;
				this.mBarSelect.Background2.width = 680;
				break;
		}
		for (int i = 0; i < vCanBarCount; i++)
		{
			this.mBarSelect.Bar[i].SetActive(true);
			this.mBarSelect.Bar[i].transform.localPosition = Const_Mahjong.BarSelectPos[i];
			for (int j = 0; j < 4; j++)
			{
				this.mBarSelect.BarSelect[i][j].spriteName = Const_Mahjong.MahJongNameList[vCanBarSelect[i]];
				this.mBarSelect.BarSelect[i][j].enabled = true;
			}
		}
	}

	/// <summary>
	/// Checks three runs with the claimed tile c: c+1 and c+2 (type 0), c−1 and c+1 (type 1), and
	/// c−2 and c−1 (type 2). Each check takes the first hand index holding the lower tile and looks
	/// for the other tile at that index or later, over slots 0 to MaxCard − 2.
	/// </summary>
	private void CalEatCombination(byte vCard)
	{
		int vEatSelectCount = 0;
		byte vCanEatIndex = 0;
		bool[] vCheck = new bool[3];
		for (int i = 0; i < vCheck.Length; i++)
		{
			vCheck[i] = false;
		}
		for (int i = 0; i < (Const_Mahjong.MaxCard - 1); i++)
		{
			if (this.mPlayerAct[0].HandCardData.CardType[i] == vCard + 1)
			{
				for (int j = i; j < (Const_Mahjong.MaxCard - 1); j++)
				{
					if (this.mPlayerAct[0].HandCardData.CardType[j] == vCard + 2)
					{
						vEatSelectCount++;
						vCheck[0] = true;
						break;
					}
				}
				break;
			}
		}
		for (int i = 0; i < (Const_Mahjong.MaxCard - 1); i++)
		{
			if (this.mPlayerAct[0].HandCardData.CardType[i] == vCard - 1)
			{
				for (int j = i; j < (Const_Mahjong.MaxCard - 1); j++)
				{
					if (this.mPlayerAct[0].HandCardData.CardType[j] == vCard + 1)
					{
						vEatSelectCount++;
						vCheck[1] = true;
						break;
					}
				}
				break;
			}
		}
		for (int i = 0; i < (Const_Mahjong.MaxCard - 1); i++)
		{
			if (this.mPlayerAct[0].HandCardData.CardType[i] == vCard - 2)
			{
				for (int j = i; j < (Const_Mahjong.MaxCard - 1); j++)
				{
					if (this.mPlayerAct[0].HandCardData.CardType[j] == vCard - 1)
					{
						vEatSelectCount++;
						vCheck[2] = true;
						break;
					}
				}
				break;
			}
		}
		// Several runs open the picker, placed in type order, while exactly one is sent at once as
		// eat with type + 1, and none shows a bubble prefixed with the tile number. Example: c = 5
		// with 3, 4 and 6 in hand finds types 1 and 2 and opens a two-choice picker.
		if (vEatSelectCount > 1)
		{
			int vIndex = 0;
			this.SetSelectBackground(vEatSelectCount);
			for (int i = 0; i < 3; i++)
			{
				if (vCheck[i])
				{
					this.SetEatList(i, vCard, vIndex);
					vIndex++;
				}
			}
		}
		else if (vEatSelectCount == 1)
		{
			for (int i = 0; i < 3; i++)
			{
				if (vCheck[i])
				{
					vCanEatIndex = (byte)i;
					break;
				}
			}
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteByte(1);
			vMsg.WriteByte(vCard);
			vMsg.WriteByte((byte)(vCanEatIndex + 1));
			GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
		}
		else
		{
			GameInfo.BubbleMsgMgr.AddMsg(vCard + Const_Common.GetDataString(60155), "[FFFF00]");
		}
	}

	/// <summary>
	/// Tile codes 41 to 48 inclusive count as flowers.
	/// </summary>
	private bool CheckIsFlorwer(byte vCard)
	{
		if (vCard >= 41 && vCard <= 48)
		{
			return true;
		}
		return false;
	}

	public void Rcv_ShowFace(ByteArrayBuffer vMsg)
	{
		byte vSeat = vMsg.ReadByte();
		byte vFaceIndex = vMsg.ReadByte();
		this.ShowFaceIcon(vFaceIndex, vSeat);
	}

	/// <summary>
	/// For each seat the message holds the seat byte, a count and that many flower tiles, which are
	/// added to the seat's view.
	/// </summary>
	private void Rcv_FlowerCard(ByteArrayBuffer vMsg)
	{
		byte vSeat = 0;
		byte vCount = 0;
		int vID = 0;
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			vSeat = vMsg.ReadByte();
			vCount = vMsg.ReadByte();
			vID = FindPlayerActID(vSeat);
			for (int j = 0; j < vCount; j++)
			{
				this.mPlayerAct[vID].SetFlowerCard(vMsg.ReadByte());
			}
		}
	}

	/// <summary>
	/// Fills eat choice vType with its three tiles in ascending order and places it at
	/// EatSelectPos[vIndex], its position within the picker.
	/// </summary>
	private void SetEatList(int vType, byte vCard, int vIndex)
	{
		byte vOneCard = 0;
		byte vTwoCard = 0;
		byte vThreeCard = 0;
		if (vType == 0)
		{
			vOneCard = vCard;
			vTwoCard = (byte)(vCard + 1);
			vThreeCard = (byte)(vCard + 2);
		}
		else if (vType == 1)
		{
			vOneCard = (byte)(vCard - 1);
			vTwoCard = vCard;
			vThreeCard = (byte)(vCard + 1);
		}
		else
		{
			vOneCard = (byte)(vCard - 2);
			vTwoCard = (byte)(vCard - 1);
			vThreeCard = vCard;
		}
		this.mEatSelect.Eat[vType].SetActive(true);
		this.mEatSelect.Eat[vType].transform.localPosition = Const_Mahjong.EatSelectPos[vIndex];
		this.mEatSelect.EatSelect[vType][0].spriteName = Const_Mahjong.MahJongNameList[vOneCard];
		this.mEatSelect.EatSelect[vType][1].spriteName = Const_Mahjong.MahJongNameList[vTwoCard];
		this.mEatSelect.EatSelect[vType][2].spriteName = Const_Mahjong.MahJongNameList[vThreeCard];
		this.mEatSelect.EatSelect[vType][0].enabled = true;
		this.mEatSelect.EatSelect[vType][1].enabled = true;
		this.mEatSelect.EatSelect[vType][2].enabled = true;
	}

	/// <summary>
	/// Reverse lookup of a sprite name in MahJongNameList; a name not in the list yields 0.
	/// </summary>
	private byte NameFindIndex(string vName)
	{
		for (int i = 0; i < Const_Mahjong.MahJongNameList.Length; i++)
		{
			if (vName == Const_Mahjong.MahJongNameList[i])
			{
				return (byte)i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Clears every bar group and hides the picker background.
	/// </summary>
	private void ResetBarSelect()
	{
		for (int i = 0; i < mBarSelect.BarSelect.Length; i++)
		{
			for (int j = 0; j < mBarSelect.BarSelect[i].Length; j++)
			{
				mBarSelect.BarSelect[i][j].spriteName = string.Empty;
				mBarSelect.BarSelect[i][j].enabled = false;
			}
			mBarSelect.Bar[i].SetActive(false);
		}
		this.mBarSelect.Background1.enabled = false;
		this.mBarSelect.Background2.enabled = false;
	}

	/// <summary>
	/// Resets every eat unit to the NoneNumber sprite and hides the picker.
	/// </summary>
	private void ResetEatSelect()
	{
		for (int i = 0; i < this.mEatSelect.EatSelect.Length; i++)
		{
			for (int j = 0; j < this.mEatSelect.EatSelect[i].Length; j++)
			{
				this.mEatSelect.EatSelect[i][j].spriteName = Const_Mahjong.MahJongNameList[Const_Mahjong.NoneNumber];
				this.mEatSelect.EatSelect[i][j].enabled = false;
			}
			this.mEatSelect.Eat[i].SetActive(false);
		}
		this.mEatSelect.Background1.enabled = false;
		this.mEatSelect.Background2.enabled = false;
	}

	/// <summary>
	/// Puts a full countdown at the local player's position with the arrow turned to 90 degrees.
	/// </summary>
	private void SetRecoprocalForMine()
	{
		this.mTimer = Const_Mahjong.Timer;
		this.mReciprocalTimer.SetActive(true);
		this.mArrow.SetActive(true);
		this.mReciprocalTimer.transform.localPosition = Const_Mahjong.TimerPos[0];
		this.mArrow.transform.localPosition = Const_Mahjong.ArrowPos[0];
		this.mArrow.transform.localRotation = Quaternion.Euler(0, 0, 90);
	}

	/// <summary>
	/// Starts a full countdown at the current actor's position, index 0 for self or info slot + 1
	/// otherwise; the arrow turns 90 degrees per index, so info slot 1 (index 2) faces 270.
	/// </summary>
	private void SetRecoprocal()
	{
		this.mTimer = Const_Mahjong.Timer;
		this.mReciprocalTimer.SetActive(true);
		byte vSetSeat = 0;
		if (this.mNowActSeat == this.mMineSeat)
		{
			vSetSeat = 0;
		}
		else
		{
			vSetSeat = this.FindPlayerID(this.mNowActSeat);
			vSetSeat++;
		}
		this.mArrow.SetActive(true);
		this.mReciprocalTimer.transform.localPosition = Const_Mahjong.TimerPos[(int)vSetSeat];
		this.mArrow.transform.localPosition = Const_Mahjong.ArrowPos[(int)vSetSeat];
		this.mArrow.transform.localRotation = Quaternion.Euler(0, 0, vSetSeat * 90 + 90);
	}

	/// <summary>
	/// Shows the three die faces for 1.5 seconds, then the door wind and the dealer mark.
	/// </summary>
	private IEnumerator DoDice(byte[] vPoint, byte vDoorSeat)
	{
		this.mAud_Dice.Play();
		this.mDice[0].spriteName = "sb-" + vPoint[0].ToString();
		this.mDice[1].spriteName = "sb-" + vPoint[1].ToString();
		this.mDice[2].spriteName = "sb-" + vPoint[2].ToString();
		this.mDiceEffect.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		this.mDiceEffect.SetActive(false);
		this.SetDoorWind(vDoorSeat);
		this.ShowMark();
	}

	/// <summary>
	/// Ends play and reveals hands. Hu type 0 plays the draw effect, and a nonzero loser seat that
	/// differs from a nonzero hu type gets the lose effect at its position. Then, per seat, the
	/// message holds seat, hand length, tiles, flower length and flowers, and only seats other than
	/// the local one are revealed.
	/// </summary>
	private void ShowAllCard(ByteArrayBuffer vMsg)
	{
		this.mStartGame = false;
		this.mDicePoint = 0;
		if (this.mPanel_FaceCoin.activeSelf)
		{
			this.mPanel_FaceCoin.SetActive(false);
		}
		byte vHuType = vMsg.ReadByte();
		if (vHuType == 0)
		{
			this.mAud_Tie.Play();
			this.eEffectKind = eMahjongEffectKind.NoWinNoLose;
			this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, Const_Mahjong.EffectCenterPos));
		}
		byte vLoseSeat = vMsg.ReadByte();
		if (vLoseSeat != 0)
		{
			if (vHuType > 0 && vHuType != vLoseSeat)
			{
				this.eEffectKind = eMahjongEffectKind.Lose;
				this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, this.GetEffectPos(vLoseSeat)));
			}
		}
		this.mAud_Push.Play();
		byte[] vSeat = new byte[4];
		byte[] vHandCardLen = new byte[4];
		byte[][] vHandCard = new byte[4][];
		byte[] vFlowerCardLen = new byte[4];
		byte[][] vFlowerCard = new byte[4][];

		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			vSeat[i] = vMsg.ReadByte();
			vHandCardLen[i] = vMsg.ReadByte();
			vHandCard[i] = new byte[(int)vHandCardLen[i]];
			for (int j = 0; j < vHandCardLen[i]; j++)
			{
				vHandCard[i][j] = vMsg.ReadByte();
			}
			vFlowerCardLen[i] = vMsg.ReadByte();
			vFlowerCard[i] = new byte[(int)vFlowerCardLen[i]];
			for (int j = 0; j < vFlowerCardLen[i]; j++)
			{
				vFlowerCard[i][j] = vMsg.ReadByte();
			}
		}
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			if (vSeat[i] != this.mMineSeat)
			{
				for (int j = 0; j < Const_Mahjong.PlayerCount; j++)
				{
					if (this.mPlayerAct[j].SeatID == vSeat[i])
					{
						this.mPlayerAct[j].ShowAllCard(vHandCardLen[i], vHandCard[i], vFlowerCardLen[i], vFlowerCard[i]);
					}
				}
			}
		}
	}

	/// <summary>
	/// Waits frame by frame until Subtotal sets mEndSub, so the final sheet reads its message only
	/// after the last hand's sheet is done. It then reads seat and coin change for every seat,
	/// sorts them highest first and fills the rows: positive changes count as wins, with the top
	/// row in WinColor and the others in TieColor; zero counts as a tie, and a negative change as a
	/// loss.
	/// </summary>
	private IEnumerator BalanceCoin(ByteArrayBuffer vMsg)
	{
		while (true)
		{
			if (this.mEndSub)
			{
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			this.mPlayerAct[i].ResetSubMoney();
		}

		this.mSmallSub.Panel_SubTable.SetActive(false);
		this.mAud_Final.Play();
		byte[] vPlayerSeat = new byte[Const_Mahjong.PlayerCount];
		int[] vSubCoin = new int[Const_Mahjong.PlayerCount];
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			vPlayerSeat[i] = vMsg.ReadByte();
			vSubCoin[i] = vMsg.ReadInt();
		}
		byte vTmpSeat = 0;
		int vTmpCoin = 0;
		// Exchange sort, descending: {−50, 120, 0, −70} becomes {120, 0, −50, −70}, with each seat
		// moving together with its coins.
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			for (int j = i; j < Const_Mahjong.PlayerCount; j++)
			{
				if (vSubCoin[i] < vSubCoin[j])
				{
					vTmpCoin = vSubCoin[i];
					vTmpSeat = vPlayerSeat[i];
					vSubCoin[i] = vSubCoin[j];
					vPlayerSeat[i] = vPlayerSeat[j];
					vSubCoin[j] = vTmpCoin;
					vPlayerSeat[j] = vTmpSeat;
				}
			}
		}
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			// FindPlayerName runs first because it may already write this row's ExitStage text,
			// which the check below then leaves alone.
			this.mTotalSub.Name[i].text = this.FindPlayerName(vPlayerSeat[i],i);
			this.mTotalSub.Money[i].text = this.FindPlayerMoney(vPlayerSeat[i]);
			// A balance under twice UI.MaxCoin gets the ExitStage note, unless the row already has
			// one.
			if(mTotalSub.Money[i].text.ToInt() < UI.MaxCoin * 2 && mTotalSub.ExitStage[i].text == string.Empty)
			{
				mTotalSub.ExitStage[i].text = Const_Common.GetDataString(51001);
			}
			this.mTotalSub.SubMoney[i].text = vSubCoin[i].ToString();
			if (vSubCoin[i] > 0)
			{
				this.mTotalSub.SetWin(i);
				if (i == 0)
				{
					this.mTotalSub.WinLoseColor[i].color = Const_Mahjong.WinColor;
				}
				else
				{
					this.mTotalSub.WinLoseColor[i].color = Const_Mahjong.TieColor;
				}
				this.mTotalSub.SubMoney[i].text = "+" + this.mTotalSub.SubMoney[i].text;
			}
			else if (vSubCoin[i] == 0)
			{
				this.mTotalSub.SetTie(i);
				this.mTotalSub.WinLoseColor[i].color = Const_Mahjong.TieColor;
			}
			else
			{
				this.mTotalSub.SetLose(i);
				this.mTotalSub.WinLoseColor[i].color = Const_Mahjong.LoseColor;
			}
		}

		this.mTotalSub.Panel_Sub.SetActive(true);
		// Head pictures load by player ID, and GetPlayerID yields 0 for a slot with an empty name.
		for(int i = 0;i < 4;i++)
		{
			mTotalSub.Icon[i].LoadHeadPic(GetPlayerID(vPlayerSeat[i]), true);
		}
	}

	/// <summary>
	/// Reads the per-hand result. With a winner, it reads win coins and balance, the scoring items
	/// with their counts, and each loser's coins and balance, then fills the small sheet. The sheet
	/// countdown is 10 seconds, or 7 seconds after a 3-second special-hand effect, so both total
	/// 10. ResetAuto and mEndSub come last in every case.
	/// </summary>
	private IEnumerator Subtotal(ByteArrayBuffer vMsg)
	{
		mPanel_FaceCoin.SetActive(false);
		byte vWinerSeat = vMsg.ReadByte();
		for(int i = 0;i < Const_Mahjong.PlayerCount;i++)
		{
			mListen[i].SetActive(false);
		}
		if(!mAud_CommonBack.isPlaying)
		{
			mAud_Ready.Stop();
			mAud_CommonBack.Play();
		}
		if (vWinerSeat > 0)
		{
			this.mAud_Score.Play();
			// DoEffect leaves effect kinds 4 and 6 showing, so they are hidden here.
			this.mTotalEffect[4].SetActive(false);
			this.mTotalEffect[6].SetActive(false);
			int vWinCoin = vMsg.ReadInt();
			int vPlayerCoin = vMsg.ReadInt();
			byte vWinTypeCount = vMsg.ReadByte();
			byte[] vWinIndex = new byte[vWinTypeCount];
			byte[] vBonusCount = new byte[vWinTypeCount];
			byte vSpecialBonus = 0;
			byte vTotal = 0;
			int vCount = 0;
			float vTimer = 10f;
			for (int i = 0; i < vWinTypeCount; i++)
			{
				byte vID = vMsg.ReadByte();
				byte vCount2 = vMsg.ReadByte();
				vWinIndex[i] = vID;
				vBonusCount[i] = vCount2;
				// Only the first item with a special code picks the effect.
				if(vSpecialBonus == 0)
				{
					vSpecialBonus = CheckSpecialBonus(vWinIndex[i]);
				}
				// vTotal is a byte, so the sum wraps past 255.
				vTotal += vBonusCount[i];
				vCount++;
			}
			byte vLoseCount = vMsg.ReadByte();
			byte[] vLoseSeat = new byte[vLoseCount];
			int[] vLoseCoin = new int[vLoseCount];
			int[] vLosePlayerCoin = new int[vLoseCount];
			for (int i = 0; i < vLoseCount; i++)
			{
				vLoseSeat[i] = vMsg.ReadByte();
				vLoseCoin[i] = vMsg.ReadInt();
				vLosePlayerCoin[i] = vMsg.ReadInt();
			}
	
			if(vSpecialBonus > 0)
			{
				SetSpecialEffect(vSpecialBonus);
				vTimer = 7f;
				yield return new WaitForSeconds(3f);
			}
			this.SetTotalMoney(vWinerSeat, vWinCoin, vPlayerCoin);
			for (int i = 0; i < vLoseCount; i++)
			{
				this.SetTotalMoney(vLoseSeat[i], vLoseCoin[i], vLosePlayerCoin[i]);
			}
			this.SetTotalWinCount(vTotal);
			SetTimerForSmallSub(vTimer);
			this.SetWinItem((byte)vCount, vWinIndex, vBonusCount);
		}
		ResetAuto();
		this.mEndSub = true;

	}

	/// <summary>
	/// Puts each item into the first inactive row, which relies on mSmallSub.Reset having
	/// deactivated the rows; more than six items show the scroll bar.
	/// </summary>
	private void SetWinItem(byte vTotalCount, byte[] vSubIndex, byte[] vBonusCount)
	{
		this.mSmallSub.Panel_SubTable.SetActive(true);
		this.mSmallSub.Panel_SubTableWindow.SetActive(true);
		for (int i = 0; i < vTotalCount; i++)
		{
			for (int j = 0; j < this.mSmallSub.WinItem.Length; j++)
			{
				if (!this.mSmallSub.WinItem[j].activeSelf)
				{
					this.mSmallSub.WinItem[j].SetActive(true);
					this.mSmallSub.WinCount[j].text = vBonusCount[i].ToString() + Const_Common.GetDataString(51002);
					this.mSmallSub.WinName[j].text = this.FindWinName(vSubIndex[i]);
					break;
				}
			}
		}
		if (vTotalCount > 6)
		{
			this.mScrollBar.SetActive(true);
		}
		this.mSmallSub.ScrollView.ResetPosition();
	}

	/// <summary>
	/// Adds the coin change to the seat's running total label and sets its balance and the view's
	/// SubMoney; self uses index 0, while others use info slot + 1 for labels and the hand view
	/// found by seat.
	/// </summary>
	private void SetTotalMoney(byte vSeat, int vTotalCoin, int vPlayerCoin)
	{
		int vPlayerID = 0;
		int vMoney = 0;
		if (vSeat == this.mMineSeat)
		{
			vMoney = this.mTotalMoney[0].text.ToInt();
			vMoney += vTotalCoin;
			this.mTotalMoney[0].text = vMoney.ToString();
			this.MineMoney = vPlayerCoin;
			this.mPlayerAct[0].SubMoney = vTotalCoin;
		}
		else
		{
			vPlayerID = this.FindPlayerID(vSeat);
			vMoney = this.mTotalMoney[vPlayerID + 1].text.ToInt();
			vMoney += vTotalCoin;
			this.mTotalMoney[vPlayerID + 1].text = vMoney.ToString();
			this.mPlayerInfo[vPlayerID].Money = vPlayerCoin;
			vPlayerID = this.FindPlayerActID(vSeat);
			this.mPlayerAct[vPlayerID].SubMoney = vTotalCoin;
		}
	}

	/// <summary>
	/// Splits the total into two digit sprites: 23 gives Score1 "2" and Score0 "3", while 7 hides
	/// Score1 and shows "7".
	/// </summary>
	private void SetTotalWinCount(int vTotal)
	{
		int vNumberTen = vTotal % 10;
		int vNumberFlexion = vTotal / 10;
		if (vNumberFlexion == 0)
		{
			this.mSmallSub.Score1.enabled = false;
		}
		else
		{
			this.mSmallSub.Score1.spriteName = vNumberFlexion.ToString();
			this.mSmallSub.Score1.enabled = true;
		}
		this.mSmallSub.Score0.spriteName = vNumberTen.ToString();
	}

	/// <summary>
	/// Looks up the localised name of a scoring item by ID; with no match it returns an empty
	/// string, and with duplicate IDs the last match wins.
	/// </summary>
	private string FindWinName(byte vSubIndex)
	{
		string vString = string.Empty;
		for (int i = 0; i < this.mMahjongData.Length; i++)
		{
			if (this.mMahjongData[i].ID == vSubIndex)
			{
				vString = Const_Common.GetDataGameString(this.mMahjongData[i].NAME);
			}
		}
		return vString;
	}

	private void Button_Look(object vObject)
	{
		if (this.mSmallSub.Panel_SubTableWindow.activeSelf)
		{
			this.mSmallSub.Panel_SubTableWindow.SetActive(false);
		}
		else
		{
			this.mSmallSub.Panel_SubTableWindow.SetActive(true);
		}
	}

	/// <summary>
	/// Requests a discard with code 6 and the tile.
	/// </summary>
	public void SendThrowCard(byte vCard)
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(6);
		vMsg.WriteByte(vCard);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
	}

	/// <summary>
	/// Maps a seat to its info slot; an unknown seat, including 0, maps to slot 0.
	/// </summary>
	private byte FindPlayerID(byte vPlayerSeat)
	{
		byte vPlayerID = 0;
		for (int i = 0; i < 3; i++)
		{
			if (this.mPlayerInfo[i].SeatID == vPlayerSeat)
			{
				vPlayerID = (byte)this.mPlayerInfo[i].ID;
				break;
			}
		}
		return vPlayerID;
	}

	/// <summary>
	/// One second after the face-down redraw, plays the sort sound and sorts the local hand.
	/// </summary>
	private IEnumerator DelayTime()
	{
		yield return new WaitForSeconds(1f);
		this.mAud_SortCard.Play();
		this.mPlayerAct[0].SortNoneData(false, true);
	}

	/// <summary>
	/// Ignores non-flower tiles and does nothing while the tiles-left label reads 0.
	/// </summary>
	private void ChangeFlower(byte vCard,byte vSeat)
	{
		if(!CheckIsFlorwer(vCard))
			return;
		if(mLastCard.text.ToInt() == 0)
			return;
		this.mAud_ChangeFlower.Play();
		this.eEffectKind = eMahjongEffectKind.ChangeFlower;
		this.StartCoroutine(this.DoEffect((byte)this.eEffectKind, Const_Mahjong.EffectCenterPos));
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			if (vSeat == this.mPlayerAct[i].SeatID)
			{
				this.mPlayerAct[i].SetFlowerCard(vCard);
				break;
			}
		}
	}

	/// <summary>
	/// Moves effect vKind to vPos and shows it for EffectTimer seconds, then hides it, except kinds
	/// 4 and 6, which stay until Subtotal hides them. Kind 3 with a nonzero seat then lights that
	/// seat's listen marker, and only the Listen action passes a seat. eEffectKind returns to None
	/// at the end.
	/// </summary>
	private IEnumerator DoEffect(byte vKind, Vector3 vPos, byte vSeat = 0)
	{
		this.mTotalEffect[(int)vKind].transform.localPosition = vPos;
		this.mTotalEffect[(int)vKind].SetActive(true);
		yield return new WaitForSeconds(Const_Mahjong.EffectTimer);
		if (vKind != 4 && vKind != 6)
		{
			this.mTotalEffect[(int)vKind].SetActive(false);
		}
		if (vKind == 3)
		{
			if (vSeat != 0)
			{
				if (vSeat == this.mMineSeat)
				{
					this.mListen[0].SetActive(true);
				}
				else
				{
					byte vPlayerID = FindPlayerID(vSeat);
					this.mListen[vPlayerID + 1].SetActive(true);
				}
			}
		}
		this.eEffectKind = eMahjongEffectKind.None;
	}

	/// <summary>
	/// Self uses EffectPos[0]; other seats use info slot + 1.
	/// </summary>
	private Vector3 GetEffectPos(byte vSeat)
	{
		Vector3 vPos = Vector3.zero;
		if (vSeat == this.mMineSeat)
		{
			vPos = Const_Mahjong.EffectPos[0];
		}
		else
		{
			byte vPlayerID = this.FindPlayerID(vSeat);
			vPos = Const_Mahjong.EffectPos[vPlayerID + 1];
		}
		return vPos;
	}

	private void SetFlower(byte vSeat, byte vCard)
	{
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			if (vSeat == this.mPlayerAct[i].SeatID)
			{
				this.mPlayerAct[i].SetFlowerCard(vCard);
				break;
			}
		}
	}

	/// <summary>
	/// Requests listen with code 4, the chosen tile and a zero byte.
	/// </summary>
	public void SendListen(byte vCard)
	{
		this.mReadyLisen = false;
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(4);
		vMsg.WriteByte(vCard);
		vMsg.WriteByte(0);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.Eat, vMsg);
	}

	/// <summary>
	/// Consumes mRcv_Drop once: the local seat becomes the actor, the countdown starts there, and
	/// throwing is enabled unless the player is listening.
	/// </summary>
	private void StartDropCard()
	{
		if (!this.mRcv_Drop)
		{
			return;
		}
		this.mRcv_Drop = false;
		this.ActSeat = this.mMineSeat;
		this.SetRecoprocal();
		if (!this.mPlayerAct[0].Listen)
		{
			this.mCanThrowCard = true;
		}
	}

	/// <summary>
	/// Returns the logged-in ID for self; for another seat it returns the slot's PlayerID, or 0
	/// when its Name is empty or no slot has that seat.
	/// </summary>
	private int GetPlayerID(byte vSeat)
	{
		int vID = 0;
		if (vSeat == mMineSeat)
		{
			vID = GameInfo.RoleMgr.PlayerID;
		}
		else
		{
			for (int i = 0; i < 3; i++)
			{
				if (this.mPlayerInfo[i].SeatID == vSeat)
				{
					if (this.mPlayerInfo[i].Name == string.Empty)
					{
						vID = 0;
					}
					else
					{
						vID = this.mPlayerInfo[i].PlayerID;
					}
					break;
				}
			}
		}
		return vID;
	}

	/// <summary>
	/// Returns the player's name; a matching slot with an empty Name uses TempName instead and
	/// writes the left-game text into row vIndex's ExitStage.
	/// </summary>
	private string FindPlayerName(byte vSeat,int vIndex)
	{
		string vString = string.Empty;
		if (vSeat == this.mMineSeat)
		{
			vString = GameInfo.RoleMgr.NickName;
		}
		else
		{
			for (int i = 0; i < 3; i++)
			{
				if (this.mPlayerInfo[i].SeatID == vSeat)
				{
					if (this.mPlayerInfo[i].Name == string.Empty)
					{
						vString = this.mPlayerInfo[i].TempName;
						this.mTotalSub.ExitStage[vIndex].text = Const_Common.GetDataString(60062);
					}
					else
					{
						vString = this.mPlayerInfo[i].Name;
					}
					break;
				}
			}
		}
		return vString;
	}

	/// <summary>
	/// Returns the coin balance as text, for self or for the seat's info slot.
	/// </summary>
	private string FindPlayerMoney(byte vSeat)
	{
		string vString = string.Empty;
		if (vSeat == this.mMineSeat)
		{
			vString = this.MineMoney.ToString();
		}
		else
		{
			byte vID = this.FindPlayerID(vSeat);
			vString = this.mPlayerInfo[(int)vID].Money.ToString();
		}
		return vString;
	}

	private IEnumerator DelaySubTime()
	{
		yield return new WaitForSeconds(2f);
	}

	/// <summary>
	/// Above 12 the label turns white; at 12 or below it turns red and eases from 1.5x back to
	/// normal scale over 0.2 seconds.
	/// </summary>
	private void SetLastCard(byte vLastCard)
	{
		this.mLastCard.text = vLastCard.ToString();
		if(vLastCard > 12)
			this.mLastCard.color = new Color(255f, 255f, 255f);
		else
		{
			mLastCard.gameObject.transform.localScale = new Vector3(1.5f,1.5f,1f);
			this.mLastCard.color = new Color(255f, 0, 0);
			TweenScale.Begin(mLastCard.gameObject,.2f,Vector3.one);
		}
	}

	private byte CheckBarKind(byte vCard)
	{
		byte vBarKind = 0;
		int vBarCount = 0;
		for (int i = 0; i < Const_Mahjong.MaxCard; i++)
		{
			if (this.mPlayerAct[0].HandCardData.CardType[i] == vCard)
			{
				vBarCount++;
			}
		}
		if (vBarCount == 4)
		{
			vBarKind = 2;
			return vBarKind;
		}
		if (vBarCount == 3 || vBarCount == 1)
		{
			vBarKind = 1;
			return vBarKind;
		}
		return vBarKind;
	}

	/// <summary>
	/// Kind 1 (join) takes the first free info slot, one with SeatID 0, and gives it a placeholder
	/// name. Kind 2 (leave) frees the seat's slot, keeping the name in TempName, and during a hand
	/// also marks the panel as exited. The player ID and nickname are read for both kinds.
	/// </summary>
	public void Rcv_UpdatePlayerData(ByteArrayBuffer vMsg)
	{
		byte vKind = vMsg.ReadByte();
		byte vSeat = vMsg.ReadByte();
		int vPlayerID = vMsg.ReadInt();
		byte vNickLen = vMsg.ReadByte();
		string vNickName = vMsg.ReadString((int)vNickLen);
		if (vKind == 1)
		{
			for (int i = 0; i < 3; i++)
			{
				if (this.mPlayerInfo[i].SeatID == 0)
				{
					this.mPlayerInfo[i].Name = "???????";
					this.mPlayerInfo[i].SeatID = vSeat;
					this.mPlayerInfo[i].SetPaperBags(true);
					break;
				}
			}
			this.mPlayerCount++;
		}
		else if (vKind == 2)
		{
			for (int i = 0; i < 3; i++)
			{
				if (this.mPlayerInfo[i].SeatID == vSeat)
				{
					this.mPlayerInfo[i].PlayerID = 0;
					this.mPlayerInfo[i].SeatID = 0;
					mPlayerInfo[i].TempName = mPlayerInfo[i].Name;
					this.mPlayerInfo[i].Name = string.Empty;
					this.mPlayerInfo[i].Money = 0;
					this.mPlayerInfo[i].TotalMoney = 0;
					this.mPlayerInfo[i].SetPaperBags(false);
					if(mDoStart)
					{
						mPlayerInfo[i].PlayerExit();
						mPlayerInfo[i].Symbol.Reset();
					}
				}
			}
			this.mPlayerCount--;
		}

	}

	/// <summary>
	/// Maps a seat to the hand view holding it; with no match it returns 0, the local view.
	/// </summary>
	private int FindPlayerActID(byte vSeat)
	{
		int vID = 0;
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			if (this.mPlayerAct[i].SeatID == vSeat)
			{
				vID = i;
			}
		}
		return vID;
	}

	/// <summary>
	/// Two eat choices use 440-wide backgrounds, and three use 600.
	/// </summary>
	private void SetSelectBackground(int vCount)
	{
		if (vCount == 2)
		{
			mEatSelect.Background1.width = 440;
			mEatSelect.Background2.width = 440;
		}
		else
		{
			mEatSelect.Background1.width = 600;
			mEatSelect.Background2.width = 600;
		}
		mEatSelect.Background1.enabled = true;
		mEatSelect.Background2.enabled = true;
	}

	private void CheckSpecialEffect(byte[] vID)
	{
		int[] vCount = new int[vID.Length];
		int vCount2 = 0;

	}

	/// <summary>
	/// Returns the code itself for item IDs that have a special effect and 0 for any other; every
	/// nonzero result has a case in SetSpecialEffect.
	/// </summary>
	private byte CheckSpecialBonus(byte vID)
	{
		if (vID == 6)//天胡
		{
			return 6;
		}
		if (vID == 7)//地胡
		{
			return 7;
		}
		if (vID == 8)//人胡
		{
			return 8;
		}
		if (vID == 9)
		{
			return 9;
		}
		if(vID == 16)
		{
			return 16;
		}
		if (vID == 10)
		{
			return 10;
		}
		if (vID == 11)
		{
			return 11;
		}
		if (vID == 17)
		{
			return 17;
		}
		if (vID == 25)
		{
			return 25;
		}
		if(vID == 45)
		{
			return 45;
		}
		if (vID == 12)
		{
			return 12;
		}
		if (vID == 18)
		{
			return 18;
		}
		if (vID == 19)
		{
			return 19;
		}
		return 0;
	}

	/// <summary>
	/// Maps a special item code to its effect kind, then plays that effect below the centre
	/// together with the bonus sound.
	/// </summary>
	private void SetSpecialEffect(byte vID)
	{
		switch (vID)
		{
			case 6:
				this.eEffectKind = eMahjongEffectKind.SkyHu;
				break;
			case 7:
				this.eEffectKind = eMahjongEffectKind.GroundHu;
				break;
			case 8:
				this.eEffectKind = eMahjongEffectKind.PeopleHu;
				break;
			case 9:
				this.eEffectKind = eMahjongEffectKind.BigFour;
				break;
			case 10:
				this.eEffectKind = eMahjongEffectKind.SmallFour;
				break;
			case 11:
				this.eEffectKind = eMahjongEffectKind.BigThree;
				break;
			case 12:
				this.eEffectKind = eMahjongEffectKind.SmallThree;
				break;
			case 16:
				this.eEffectKind = eMahjongEffectKind.CharOneColor;
				break;
			case 17:
				this.eEffectKind = eMahjongEffectKind.OneColor;
				break;
			case 18:
				this.eEffectKind = eMahjongEffectKind.OtherOneColor;
				break;
			case 19:
				this.eEffectKind = eMahjongEffectKind.BumpBump;
				break;
			case 25:
				this.eEffectKind = eMahjongEffectKind.NightGod;
				break;
			case 45:
				this.eEffectKind = eMahjongEffectKind.Miji;
				break;
		}
		this.mAud_BonusCard.Play();
		this.StartCoroutine(DoEffect((byte)this.eEffectKind, new Vector3(0,-85,-100f)));
	}

	/// <summary>
	/// Shows the face on the hand view whose seat matches.
	/// </summary>
	private void ShowFaceIcon(int vIndex, byte vSeat)
	{
		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			if (vSeat == this.mPlayerAct[i].SeatID)
			{
				this.mPlayerAct[i].ShowFaceIcon(vIndex);
				break;
			}
		}
	}

	/// <summary>
	/// Moves the highlight frame from the old actor's info panel to the new actor's; the local
	/// player has no panel here. An unknown seat, such as 0 before seating, resolves to info slot
	/// 0.
	/// </summary>
	private void SetNowActSeat(byte vSeat)
	{
		if(this.mNowActSeat != this.mMineSeat)
		{
			int vIndex = this.FindPlayerID(this.mNowActSeat);
			mPlayerInfo[vIndex].SetNowFrame(false);
		}
		this.mNowActSeat = vSeat;
		if(mNowActSeat != mMineSeat)
		{
			int vIndex = this.FindPlayerID(this.mNowActSeat);
			mPlayerInfo[vIndex].SetNowFrame(true);
		}
	}

	/// <summary>
	/// The first call creates mMarkData and sets the wind counter to 1. Later calls with a
	/// different seat advance the wind counter and clear the previous dealer's mark and streak on
	/// both views.
	/// </summary>
	private void SetTableMark(byte vMarkSeat)
	{
		if (this.mMarkData == null)
		{
			this.mMarkData = new rMahjongMarkData();
			this.mMarkData.MarkSeat = vMarkSeat;
			this.mBeforceMark = mMarkData.MarkSeat;
			this.mWinePlay = 1;
		}
		else
		{
			if (this.mMarkData.MarkSeat != vMarkSeat)
			{
				mWinePlay++;
				int vActID = this.FindPlayerActID(this.mBeforceMark);
				this.mPlayerAct[vActID].TableMark.Mark.enabled = false;
				this.mPlayerAct[vActID].TableMark.MarkCount.enabled = false;
				vActID = this.FindPlayerID(this.mBeforceMark);
				this.mPlayerInfo[vActID].SetMark(false);
				this.mBeforceMark = mMarkData.MarkSeat;
			}
		}
		this.mMarkData.MarkSeat = vMarkSeat;
	}

	/// <summary>
	/// Shows the dealer mark after the dice and records the dealer as mBeforceMark.
	/// </summary>
	private void ShowMark()
	{
		int vActID = this.FindPlayerActID(this.mMarkData.MarkSeat);
		this.mPlayerAct[vActID].TableMark.Mark.enabled = true;
		this.mBeforceMark = mMarkData.MarkSeat;
	}

	private void SetMark()
	{
		int vActID = this.FindPlayerActID(this.mMarkData.MarkSeat);
		this.mPlayerAct[vActID].TableMark.Mark.enabled = true;
	}

	/// <summary>
	/// Shows the streak count when it is nonzero, then the dealer mark.
	/// </summary>
	private void CountMark()
	{
		int vActID = this.FindPlayerActID(this.mMarkData.MarkSeat);
		if (this.mMarkData.ContinuousCount != 0)
		{
			this.mPlayerAct[vActID].TableMark.ChangeMarkCount(this.mMarkData.ContinuousCount);
			this.mPlayerAct[vActID].TableMark.MarkCount.enabled = true;
		}
		else
		{
			this.mPlayerAct[vActID].TableMark.MarkCount.enabled = false;
		}
		this.SetMark();
	}
	public void TestUseExit()
	{
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.EXIT_GAME, vMsg);
	}

	/// <summary>
	/// Announces the wind for mWinePlay 1 to 4, playing nothing for other values. After 1.5 seconds
	/// it shows the dealer mark and plays the bonus sound when the dealer has a streak.
	/// </summary>
	private IEnumerator SetWine()
	{
		switch (this.mWinePlay)
		{
			case 1:
				this.mAud_East.Play();
				break;
			case 2:
				this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "South_Word";
				this.mAud_South.Play();
				break;
			case 3:
				this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "West_Word";
				this.mAud_West.Play();
				break;
			case 4:
				this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "North_Word";
				this.mAud_North.Play();
				break;
		}

		yield return new WaitForSeconds(1.5f);
		CountMark();
		if(mMarkData.ContinuousCount > 0)
		this.mAud_BonusConut.Play();
	}

	private bool CheckShowItem(byte vWinSeat, byte vWinIndex)
	{
		if (vWinIndex != 1)
		{
			return true;
		}

		if (vWinSeat != mMineSeat && mMineSeat != mMarkData.MarkSeat)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Polls each frame until the hand is no longer sorting, then masks it in mode 1.
	/// </summary>
	private IEnumerator CheckCanSetMask()
	{
		while(true)
		{
			if(mPlayerAct[0].SortCard)
			{
				yield return new WaitForEndOfFrame();
			}
			else
			{
				break;
			}
		}
		this.mPlayerAct[0].SetHandCardMask(1);
	}

	/// <summary>
	/// Names the door wind by the door seat's hand view slot: 0 East, 1 North, 2 West, 3 South.
	/// </summary>
	private void SetDoorWind(byte vDoorSeat)
	{
		switch (this.FindPlayerActID(vDoorSeat))
		{
			case 0:
				this.mSp_DoorWind.spriteName = "East";
				break;
			case 1:
				this.mSp_DoorWind.spriteName = "North";
				break;
			case 2:
				this.mSp_DoorWind.spriteName = "West";
				break;
			case 3:
				this.mSp_DoorWind.spriteName = "South";
				break;
		}
	}

	/// <summary>
	/// Ticks only on the local countdown and only when the digit changed. Outside the small
	/// subtotal it also skips the first digit of a full countdown, so the first number shown when
	/// mTimer starts at Timer stays silent.
	/// </summary>
	private bool CheckNeedPlayAud(string vName)
	{
		if (this.mReciprocalTimer.transform.localPosition != Const_Mahjong.TimerPos[0])
			return false;
		if(vName == mTimerNumber.spriteName)
			return false;
		if ((int)mTimer == (int)Const_Mahjong.Timer && eStage != eMahjongStage.SmallSubtotal)
			return false;
		return true;
	}

	/// <summary>
	/// During play, ping above CheckLagPing for more than 5 seconds shows one warning, and normal
	/// ping re-arms it.
	/// </summary>
	private void CheckNetStage()
	{
		if(!mStartGame)
			return;
		if(GameInfo.NetMgr.LastPingTick > Const_Mahjong.CheckLagPing)
		{
			if (!mNetStage)
			{
				mNetStageTimer -= Time.deltaTime;
				if (mNetStageTimer < 0)
				{
					mNetStage = true;
					GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(51003), "[FFFF00]", 2f);
				}
			}
		}
		else
		{
			mNetStage = false;
			mNetStageTimer = 5;
		}
	}

	/// <summary>
	/// Reuses the countdown, without its arrow, as the score sheet timer at a fixed position.
	/// </summary>
	private void SetTimerForSmallSub(float vTimer)
	{
		this.mReciprocalTimer.SetActive(true);
		mReciprocalTimer.transform.localPosition = new Vector3(265f,-140f,0);
		mArrow.SetActive(false);
		mTimer = vTimer;
	}

	/// <summary>
	/// Bits 1, 2, 4 and 8 each add their own bubble, so several can show at once.
	/// </summary>
	private void ShowBubbleMsg(byte vMsg)
	{
		if((vMsg & 1) == 1)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60156), "[FFFF00]");
		}
		if((vMsg & 2) == 2)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60157), "[FFFF00]");
		}
		if((vMsg & 4) == 4)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60158), "[FFFF00]");
		}
		if((vMsg & 8) == 8)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60159), "[FFFF00]");
		}
	}

	/// <summary>
	/// GameType 0 keeps Again and Exit on the small sheet; any other value uses the final sheet's
	/// buttons.
	/// </summary>
	private void SetButton()
	{
		if (UI.GameType == 0)
		{
			UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Again").SetActive(false);
			UI.FindChild("Panel_Mahjong/InfoContainer/TotalSub/Button_Exit").SetActive(false);
			UI.OnUIClick("Panel_Mahjong/InfoContainer/SubTable/Button_Again", Button_Again);
			UI.OnUIClick("Panel_Mahjong/InfoContainer/SubTable/Button_Exit", Button_Exit);
		}
		else
		{
			UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Again").SetActive(false);
			UI.FindChild("Panel_Mahjong/InfoContainer/SubTable/Button_Exit").SetActive(false);
			UI.OnUIClick("Panel_Mahjong/InfoContainer/TotalSub/Button_Again", Button_Again);
			UI.OnUIClick("Panel_Mahjong/InfoContainer/TotalSub/Button_Exit", Button_Exit);
		}
	}

	/// <summary>
	/// Leaves the current table by ID, resets the view, reads the new table (ID, local seat, and
	/// each player's seat, ID and name) and enters it through DoInto.
	/// </summary>
	public void Rcv_Again(ByteArrayBuffer vMsg)
	{
		// Must run before DoAgain and DoInto, while mTableID still holds the old table.
		this.DoChangeCoin();
		DoAgain();
		int vTableID = vMsg.ReadInt();
		byte vMinePos = vMsg.ReadByte();
		byte vPlayerCount = vMsg.ReadByte();
		byte[] vPlayerPosition = new byte[vPlayerCount];
		int[] vPlayerID = new int[vPlayerCount];
		byte[] vPlayerNameLen = new byte[vPlayerCount];
		string[] vPlayerName = new string[vPlayerCount];
		for(int i = 0;i < vPlayerCount;i++)
		{
			vPlayerPosition[i] = vMsg.ReadByte();
			vPlayerID[i] = vMsg.ReadInt();
			vPlayerNameLen[i] = vMsg.ReadByte();
			vPlayerName[i] = vMsg.ReadString(vPlayerNameLen[i]);
		}
		rUI_MahjongData v = new rUI_MahjongData(vTableID,vMinePos,vPlayerCount,vPlayerPosition,vPlayerName,0,0,string.Empty,vPlayerID,0);
		DoInto(v);
	}

	/// <summary>
	/// Returns the table to its waiting state. The wind counter and player count are zeroed, and
	/// mMarkData is dropped so the next stage 10 message starts fresh. Every view and sheet is
	/// cleared.
	/// </summary>
	private void DoAgain()
	{

		this.mWinePlay = 0;
		this.mPlayerCount = 0;
		this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/Word2").GetComponent<UISprite>().spriteName = "East_Word";
		this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/LabelInfo").SetActive(true);
		this.mTableUI.FindChild("Panel_Mahjong/InfoContainer/TableInfo/TableID").GetComponent<UILabel>().text = "????";

		mLastCard.text = "0";
		this.mMarkData = null;
		this.mDoStart = false;

		this.mReciprocalTimer.SetActive(false);
		this.StageKind_Sprite.gameObject.SetActive(true);

		for (int i = 0; i < Const_Mahjong.PlayerCount; i++)
		{
			this.mPlayerAct[i].DoNewGame();
			this.mListen[i].SetActive(false);
			this.mPlayerAct[i].ResetSubMoney();
			mPlayerAct[i].TableMark.ResetItem();
		}
		for (int i = 0; i < 3; i++)
		{
			this.mPlayerInfo[i].SetNowFrame(false);
			this.mPlayerInfo[i].Reset();
		}
		MineMoney = 0;
		this.mTotalMoney[0].text = "0";
		this.mScrollBar.SetActive(false);
		this.mSmallSub.Reset();
		this.mSmallSub.Panel_SubTable.SetActive(false);
		this.mSmallSub.Panel_SubTableWindow.SetActive(false);
		this.mTotalSub.Reset();
	}

	/// <summary>
	/// Sends the request to turn auto-play off, but only while it is on.
	/// </summary>
	private void ResetAuto()
	{
		if(!mAuto)
			return;
		byte vAuto = 0;
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(vAuto);
		GameInfo.NetMgr.SendMessage((byte)eGameType.Mahjong, (byte)eMahjongCSType.IS_AUTO, vMsg);
	}

	private void SetMineMoney(int vMoney)
	{
		mMineMoney = vMoney;
		mMineCoin.text = mMineMoney.ToString();
	}

	/// <summary>
	/// Posts a public chat invitation with the server name, coin limits, players present and seats
	/// open, at most once every five seconds and only while fewer than 4 players sit; with 3
	/// present it reports 3 and 1.
	/// </summary>
	private void Button_CallMan(object vObject)
	{
		if(mCallManTimer > 0)
		{
			return;
		}
		if(mPlayerCount >= 4)
			return;
		mCallManTimer = 5;
		string vMsg = string.Empty;
		vMsg = string.Format(Const_Common.GetDataString(51006), this.GetIPName(), this.UI.MaxCoin, this.UI.MinCoin,mPlayerCount.ToString(),(4 - mPlayerCount).ToString());
		GameInfo.ChatMgr.Send_PublicMsg(vMsg);
		SetCallManColor(1);
	}

	/// <summary>
	/// Kind 1 greys the button during the cooldown, and kind 2 restores white.
	/// </summary>
	private void SetCallManColor(byte vKind)
	{
		if(vKind == 1)
		{
			mTableUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan/background").GetComponent<UISprite>().color = Color.gray;
		}
		if(vKind == 2)
		{
			mTableUI.FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan/background").GetComponent<UISprite>().color = Color.white;
		}
	}

	/// <summary>
	/// Returns the configured server name whose IP matches the current connection, or an empty
	/// string.
	/// </summary>
	private String GetIPName()
	{
		if(this.mServerIP != null)
		{
			String vIP = GameInfo.NetMgr.IP;
			for(int i = 0;i < mServerIP.Count;i++)
			{
				if(vIP == this.mServerIP[i].ServerIP)
				{
					return mServerIP[i].Name;
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Copies name, server IP and web IP for each entry of Data_ServerIP.
	/// </summary>
	private void LoadServerIP()
	{
		this.mServerIP = new List<rServerIPList>();
		for(int i = 0;i < GameInfo.DataMgr.Data_ServerIP.Count;i++)
		{
			rServerIP vData = GameInfo.DataMgr.Data_ServerIP.GetDataByIndex(i);
			rServerIPList vList = new rServerIPList();
			vList.Name = vData.ServerName;
			vList.ServerIP = vData.ServerIP;
			vList.WebIP = vData.WebIP;
			this.mServerIP.Add(vList);
		}
	}
	/// <summary>
	/// Shows a notice, waits three seconds, then quits through Rcv_Quit with a single zero byte.
	/// </summary>
	public IEnumerator ActivityEnd()
	{
		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(51156),"[FFFF00]");
		yield return new WaitForSeconds(3f);		
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(0);
		Rcv_Quit(vMsg);
		yield break;
	}
}
