using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Machine of the Raltalio slot (game 111, packets 15,x): nine wheels that spin on a start, stop
/// on the result of the server and pay out through the counters of TUI_RaltalioSlot.
/// </summary>
public class ORaltalioSlot : OBaseSlot
{
	const int cGameType = 111;
	const int cWheelCount = 9;
	const int cSymbolCount = 11;
	const byte cMaxBet = 10;
	const byte JP_Seven = 98;
	const byte JP_Bar = 99;

	private bool mIsInitFinish = false;
	private bool mIsOffLineStage = false;
	private bool mAutoStop = false;
	private byte mSendandRcv = 0;			// 0 idle, 1 start sent, 2 stop sent, 3 result in, 4 forced stop
	private int mSingleMoney = 0;
	private Const_Raltalio.SlotStage mStage = Const_Raltalio.SlotStage.ESLOT_II_IDLE;
	private Const_Raltalio.SlotGameKind mGameKind = Const_Raltalio.SlotGameKind.FGMKind_NormalGame;
	private Const_Raltalio.SlotGameKind mOldGameKind = Const_Raltalio.SlotGameKind.FGMKind_NormalGame;
	private TRaltalioJPInfo mJPInfo = new TRaltalioJPInfo();
	private ushort mRTCount = 0;
	private byte[] mLottery = new byte[cWheelCount];
	private int mRate = 0;
	private int mTempGoalMoney = 0;
	private int mPlayerHaveChip = 0;
	private byte mBetMultiple = 1;
	private byte mBeforeBetMultiple = 1;
	private byte mPrizeKind = 0;
	private ulong mPrizeMoney = 0;
	private float mAutoStartDelay = -1f;
	private float mClearDelayTime = -1f;
	private float[] mWheelPos = new float[cWheelCount];
	private float[] mWheelTime = new float[cWheelCount];
	private bool[] mWheelRun = new bool[cWheelCount];
	private Transform[] mWheel = new Transform[cWheelCount];
	private OUINum mNum_DiamondPrize;

	public TUI_RaltalioSlot UI { get { return (TUI_RaltalioSlot)mUI; } }
	public bool IsInitFinish { get { return mIsInitFinish; } }
	public int SingleMoney { get { return mSingleMoney; } set { mSingleMoney = value; } }
	public bool IsOffLineStage { get { return mIsOffLineStage; } set { mIsOffLineStage = value; } }
	public int PrizeRate { get { return mRate; } }
	public byte SendandRcv { get { return mSendandRcv; } set { mSendandRcv = value; } }
	public bool AutoStop { get { return mAutoStop; } set { mAutoStop = value; } }

	public TRaltalioSlotAutoStop SlotAutoStopInfo
	{
		get { return (TRaltalioSlotAutoStop)mSlotAutoStop; }
		set { SetSlotAutoStop(value); }
	}

	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
		mSlotAutoStop = new TRaltalioSlotAutoStop();
		Init();
	}

	/// <summary>
	/// Nothing runs before the wheels and buttons are bound.
	/// </summary>
	protected override void Update()
	{
		if (!mIsInitFinish)
		{
			return;
		}
		base.Update();
		DoStartRun();
		DoRunning();
		DoEnd();
	}

	protected override void Init()
	{
		for (int i = 0; i < cWheelCount; i++)
		{
			GameObject vWheel = mUI.FindChild("Item_RaltalioSlot/whell_01h_" + (i + 1));
			mWheel[i] = (vWheel != null) ? vWheel.transform : null;
			mLottery[i] = (byte)UnityEngine.Random.Range(1, cSymbolCount + 1);
			mWheelPos[i] = mLottery[i] - 1;
			ShowWheel(i);
		}
		mNum_DiamondPrize = mUI.FindChild("Panel_RaltalioSlot/SlotContainer/DiamondPrize").AddComponent<OUINum>();
		mNum_DiamondPrize.Init(string.Empty, eNumKind.LITE, 18, 0);
		// Button 1 starts, 2 stops, 3 bets the maximum and 4 steps the bet.
		for (int i = 0; i < 4; i++)
		{
			mUI.OnUIClick("Panel_RaltalioSlot/SlotContainer/Button_0" + (i + 1), Button_Click, (byte)(i + 1));
		}
		mIsInitFinish = true;
	}

	#region Check
	public override bool CheckCanAutoRun()
	{
		return IsAuto;
	}

	public override bool CheckCanBet()
	{
		return mGameKind == Const_Raltalio.SlotGameKind.FGMKind_NormalGame && mStage == Const_Raltalio.SlotStage.ESLOT_II_IDLE;
	}

	public override bool CheckCanStartup()
	{
		return mStage == Const_Raltalio.SlotStage.ESLOT_II_IDLE && mSendandRcv == 0 && !IsReadyQuit;
	}

	public override bool CheckCanStopdown()
	{
		return mSendandRcv == 3;
	}

	public override bool CheckCanBalance()
	{
		return mStage == Const_Raltalio.SlotStage.ESLOT_II_GOAL;
	}

	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	/// <summary>
	/// vValue1 is a SlotGameKind, vValue2 the test: 1 the current kind is it, 2 the previous kind
	/// is it, 5 the game just entered it, 6 the game just left it.
	/// </summary>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		Const_Raltalio.SlotGameKind vKind = (Const_Raltalio.SlotGameKind)vValue1;
		switch ((int)vValue2)
		{
			case 1: return mGameKind == vKind;
			case 2: return mOldGameKind == vKind;
			case 5: return mGameKind == vKind && mOldGameKind != vKind;
			case 6: return mGameKind != vKind && mOldGameKind == vKind;
		}
		return false;
	}

	public override bool CheckIsBonusOver(object vValue = null)
	{
		return mGameKind == Const_Raltalio.SlotGameKind.FGMKind_NormalGame && mOldGameKind != Const_Raltalio.SlotGameKind.FGMKind_NormalGame;
	}

	protected override bool GetIsBonus()
	{
		return mGameKind != Const_Raltalio.SlotGameKind.FGMKind_NormalGame;
	}

	/// <summary>
	/// Any enabled limit that is reached stops auto play; the coin limit when the shown coins
	/// pass the set amount.
	/// </summary>
	public bool CheckStopAutoRun()
	{
		if (!IsAuto || mSlotAutoStop == null)
		{
			return false;
		}
		if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime) return true;
		if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < UI.Coin.Value) return true;
		if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime) return true;
		if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet) return true;
		return false;
	}

	/// <summary>
	/// 0: an auto start is pending, 1: quick stop is on.
	/// </summary>
	public bool DebugAutoStage(byte iKind)
	{
		return (iKind == 0) ? mAutoStartDelay >= 0 : mAutoStop;
	}
	#endregion

	#region Set
	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
		if (UI.RegID != null) UI.RegID.Value = vRegID;
	}

	protected override void SetTableID(ushort vTableID)
	{
		base.SetTableID(vTableID);
		if (UI.TableID != null) UI.TableID.Value = vTableID;
	}

	protected override void SetLuckHp(ushort vLuckHp)
	{
		base.SetLuckHp(vLuckHp);
		UI.LuckHp = vLuckHp;
	}

	protected override void SetCycle(int vCycle)
	{
		base.SetCycle(vCycle);
		if (UI.Cycle != null) UI.Cycle.Value = vCycle;
	}

	protected override void SetTotalCycle(int vTotalCycle)
	{
		base.SetTotalCycle(vTotalCycle);
		if (UI.TotalCycle != null) UI.TotalCycle.Value = vTotalCycle;
	}

	/// <summary>
	/// Turning auto on starts a spin after 1 s (DoAutoRun).
	/// </summary>
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		GameObject vButton = mUI.FindChild("Panel_RaltalioSlot/InfoContainer/Button_Auto");
		UIButton vBtn_Auto = (vButton != null) ? vButton.GetComponent<UIButton>() : null;
		if (vBtn_Auto != null)
		{
			vBtn_Auto.normalSprite = vIsAuto ? "auto_b02" : "auto_b01";
			vBtn_Auto.hoverSprite = vIsAuto ? "auto_b02" : "autoHover_b01";
		}
		if (vIsAuto)
		{
			mAutoStartDelay = 1;
		}
	}

	private void SetSlotAutoStop(TRaltalioSlotAutoStop vSlotAutoStop)
	{
		mSlotAutoStop = vSlotAutoStop;
		BonusTime = 0;
		CycleTime = 0;
		CoinTime = 0;
		mAutoStop = vSlotAutoStop.QuickStop;
	}

	/// <summary>
	/// Kind 1 is the diamond prize; it is shown only while idle, with a rate set and outside RegID 1.
	/// </summary>
	public void SetPrize(byte iKind, ulong iValue)
	{
		if (mStage != Const_Raltalio.SlotStage.ESLOT_II_IDLE || ExchengRate <= 0 || RegID == 1)
		{
			return;
		}
		if (iKind == 1)
		{
			mNum_DiamondPrize.NumJumper(mNum_DiamondPrize.Value, (int)iValue, 1f);
		}
	}

	private void SetJPInfo()
	{
		UI.SevenPrize.Value = (int)mJPInfo.Rainbow7JP;
		UI.BarPrize.Value = (int)mJPInfo.RainbowBarJP;
	}

	/// <summary>
	/// Shows the win of the spin that just stopped and counts the coins up to the server's value.
	/// </summary>
	private void SetGoalPrize()
	{
		int vGet = mTempGoalMoney + mJPInfo.GetJPMoney;
		if (vGet > 0 || mPrizeKind > 0)
		{
			UI.Get.Value = vGet;
			UI.Coin.NumJumper(UI.Coin.Value, mPlayerHaveChip, 1f);
			mClearDelayTime = 5;
		}
		else
		{
			UI.Coin.Value = mPlayerHaveChip;
		}
		switch (mPrizeKind)
		{
			case 1:
				mNum_DiamondPrize.NumJumper(mNum_DiamondPrize.Value, mNum_DiamondPrize.Value - (int)mPrizeMoney, 1f);
				break;
			case JP_Seven:
				UI.SevenPrize.NumJumper(mJPInfo.GetJPMoney, 0, 1f);
				break;
			case JP_Bar:
				UI.BarPrize.NumJumper(mJPInfo.GetJPMoney, 0, 1f);
				break;
		}
		DoRecord(vGet);
	}
	#endregion

	#region Do
	/// <summary>
	/// Field order: rainbow 7 jackpot, rainbow bar jackpot, game kind, bonus count, bet multiple,
	/// total cycles, cycles.
	/// </summary>
	public override void DoInto(object vValue = null)
	{
		ByteArrayBuffer vInfo = (ByteArrayBuffer)vValue;
		mJPInfo.Rainbow7JP = vInfo.ReadDouble();
		mJPInfo.RainbowBarJP = vInfo.ReadDouble();
		mOldGameKind = mGameKind = (Const_Raltalio.SlotGameKind)vInfo.ReadByte();
		mRTCount = vInfo.ReadUShort();
		mBetMultiple = vInfo.ReadByte();
		// A stored multiple of 0 is read as 1x, so the first bet never goes out as zero.
		if (mBetMultiple == 0)
		{
			mBetMultiple = 1;
		}
		mBeforeBetMultiple = mBetMultiple;
		SetJPInfo();
		UI.Bet.Value = mBetMultiple * mSingleMoney;
		UI.Coin.Value = mPlayerHaveChip;
		LuckHp = GameInfo.RoleMgr.LuckHP;
		TotalCycle = vInfo.ReadInt();
		Cycle = vInfo.ReadInt();
		SetPrize(1, GameInfo.JPMgr.DiamondPrize);
	}

	public override void DoReset()
	{
		UI.Get.Value = 0;
		mClearDelayTime = -1;
	}

	public override void DoOpenLottery(object vValue = null)
	{
	}

	/// <summary>
	/// Counts entered bonuses for the auto-stop limit and ends a finished bonus run.
	/// </summary>
	public override void DoRecord(object vValue = null)
	{
		if (CheckIsBonus(Const_Raltalio.SlotGameKind.FGMKind_NormalGame, 6))
		{
			DoAutoStopInfo(1);
		}
		if (CheckIsBonusOver())
		{
			mTempGoalMoney = 0;
			mRTCount = 0;
		}
	}

	/// <summary>
	/// vKind 0 resets the bet to 1x, 1 sets the maximum, 2 steps up and wraps to 1, 3 keeps it.
	/// Only the shown coins drop here; the server sends the real balance.
	/// </summary>
	public override void DoBet(object vValue = null)
	{
		byte vKind = (byte)vValue;
		if (!CheckCanBet())
		{
			return;
		}
		if ((vKind == 1 && mPlayerHaveChip < mSingleMoney * cMaxBet) ||
			(vKind == 2 && mBetMultiple < cMaxBet && mPlayerHaveChip < mSingleMoney * (mBetMultiple + 1)))
		{
			DoRate();
			return;
		}
		switch (vKind)
		{
			case 0: mBetMultiple = 1; break;
			case 1: mBetMultiple = cMaxBet; break;
			case 2: mBetMultiple = (byte)((mBetMultiple >= cMaxBet) ? 1 : mBetMultiple + 1); break;
		}
		mBeforeBetMultiple = mBetMultiple;
		UI.Bet.Value = mBetMultiple * mSingleMoney;
		UI.Coin.Value = mPlayerHaveChip - mBetMultiple * mSingleMoney;
	}

	/// <summary>
	/// A normal game needs the coins for the last bet, else the bet drops to 1x and the exchange
	/// dialog opens; bonus games are free.
	/// </summary>
	public override void DoStartup()
	{
		if (!CheckCanStartup())
		{
			return;
		}
		DoReset();
		// A prize of the last spin is shown once; clearing it keeps it out of this spin's coins.
		if (mPrizeKind > 0)
		{
			SetJPInfo();
			mPrizeKind = 0;
			mJPInfo.GetJPMoney = 0;
		}
		SetPrize(1, GameInfo.JPMgr.DiamondPrize);
		if (CheckStopAutoRun())
		{
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(cGameType));
			return;
		}
		if (IsAutoItem)
		{
			UI.ItemBar.DoAutoUseItem();
		}
		if (mGameKind == Const_Raltalio.SlotGameKind.FGMKind_NormalGame)
		{
			if (mPlayerHaveChip < mBeforeBetMultiple * mSingleMoney)
			{
				mBetMultiple = mBeforeBetMultiple = 1;
				UI.Bet.Value = mSingleMoney;
				IsAuto = false;
				DoRate();
				return;
			}
			mBetMultiple = mBeforeBetMultiple;
			DoBet((byte)3);
		}
		Send_Startup();
	}

	public override void DoStopdown(object vValue = null)
	{
		if (!CheckCanStopdown())
		{
			return;
		}
		for (int i = 0; i < cWheelCount; i++)
		{
			mWheelTime[i] = 10f;
		}
		mSendandRcv = 4;
	}

	public override void DoBalance()
	{
		if (!CheckCanBalance())
		{
			return;
		}
		SetGoalPrize();
		mStage = Const_Raltalio.SlotStage.ESLOT_II_END;
		if (TotalCycle % 10 == 0)
		{
			Resources.UnloadUnusedAssets();
		}
		if (IsAuto)
		{
			mAutoStartDelay = 1;
		}
	}

	/// <summary>
	/// Auto play starts the next spin when its delay runs out; without auto the win is cleared 5 s
	/// after it was shown.
	/// </summary>
	public override void DoAutoRun()
	{
		if (!CheckCanStartup())
		{
			return;
		}
		if (CheckCanAutoRun() && mAutoStartDelay >= 0)
		{
			mAutoStartDelay -= Time.deltaTime;
			if (mAutoStartDelay < 0)
			{
				if (mIsOffLineStage) DebugStartSlot(); else DoStartup();
			}
		}
		else if (!CheckCanAutoRun() && mClearDelayTime >= 0)
		{
			mClearDelayTime -= Time.deltaTime;
			if (mClearDelayTime < 0)
			{
				DoReset();
			}
		}
	}

	public void DoAutoStopInfo(byte vKind = 0)
	{
		if (mSlotAutoStop == null)
		{
			return;
		}
		if (vKind == 1)
		{
			if (mSlotAutoStop.Bonuslimit) BonusTime++;
		}
		else if (mSlotAutoStop.Cyclelimit)
		{
			CycleTime++;
		}
	}

	/// <summary>
	/// Spins without the server: a random board that pays nothing.
	/// </summary>
	public void DebugStartSlot()
	{
		if (mStage != Const_Raltalio.SlotStage.ESLOT_II_IDLE)
		{
			return;
		}
		for (int i = 0; i < cWheelCount; i++)
		{
			mLottery[i] = (byte)UnityEngine.Random.Range(1, cSymbolCount + 1);
		}
		mRate = mTempGoalMoney = 0;
		mStage = Const_Raltalio.SlotStage.ESLOT_II_START;
		mSendandRcv = 3;
	}

	private void DoStartRun()
	{
		if (mStage != Const_Raltalio.SlotStage.ESLOT_II_START)
		{
			return;
		}
		for (int i = 0; i < cWheelCount; i++)
		{
			mWheelRun[i] = true;
			mWheelTime[i] = 0;
		}
		mStage = Const_Raltalio.SlotStage.ESLOT_II_RUNNING;
	}

	/// <summary>
	/// Wheels turn 11 cells a second; once the result is in, wheel i stops after 1 + 0.45·i s
	/// (left to right) on its result cell. Quick stop stops them all on the first frame.
	/// </summary>
	private void DoRunning()
	{
		if (mStage != Const_Raltalio.SlotStage.ESLOT_II_RUNNING)
		{
			return;
		}
		if (mAutoStop && mSendandRcv == 3)
		{
			DoStopdown();
		}
		bool vAllStop = true;
		for (int i = 0; i < cWheelCount; i++)
		{
			if (!mWheelRun[i])
			{
				continue;
			}
			mWheelTime[i] += Time.deltaTime;
			mWheelPos[i] = (mWheelPos[i] + cSymbolCount * Time.deltaTime) % cSymbolCount;
			if (mSendandRcv >= 3 && mWheelTime[i] >= 1f + i * 0.45f)
			{
				mWheelRun[i] = false;
				mWheelPos[i] = mLottery[i] - 1;
			}
			else
			{
				vAllStop = false;
			}
			ShowWheel(i);
		}
		if (vAllStop)
		{
			mStage = Const_Raltalio.SlotStage.ESLOT_II_GOAL;
		}
	}

	private void DoEnd()
	{
		if (mStage != Const_Raltalio.SlotStage.ESLOT_II_END)
		{
			return;
		}
		mSendandRcv = 0;
		mStage = Const_Raltalio.SlotStage.ESLOT_II_IDLE;
	}

	private void ShowWheel(int vIndex)
	{
		if (mWheel[vIndex] != null)
		{
			mWheel[vIndex].localEulerAngles = new Vector3(mWheelPos[vIndex] * 360f / cSymbolCount, 0, 0);
		}
	}

	/// <summary>
	/// 1 start, 2 stop, 3 max bet, 4 single bet; bets are ignored during auto play.
	/// </summary>
	private void Button_Click(object iObject)
	{
		byte iKind = (byte)iObject;
		if (iKind > 2 && IsAuto)
		{
			return;
		}
		switch (iKind)
		{
			case 1:
				if (mIsOffLineStage) DebugStartSlot(); else DoStartup();
				break;
			case 2: DoStopdown(); break;
			case 3: DoBet((byte)1); break;
			case 4: DoBet((byte)2); break;
		}
	}
	#endregion

	#region Send
	protected override void Send_Info()
	{
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(cGameType, new OnUIClickEvent(Button_SlotDataInfo_Close), string.Empty));
	}

	protected override void Send_Quit()
	{
		GameInfo.NetMgr.SendMessage(15, 4, new ByteArrayBuffer());
	}

	protected override void Send_Keep()
	{
		GameInfo.NetMgr.SendMessage(15, 9, new ByteArrayBuffer());
	}

	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteInt(vLimitMoney);
		GameInfo.NetMgr.SendMessage(15, 7, vMsg);
	}

	/// <summary>
	/// No spin is sent before a machine and table are assigned.
	/// </summary>
	protected override void Send_Startup()
	{
		if (RegID == 0 || TableID == 0)
		{
			Debug.Log("Not Enter Slot");
			return;
		}
		ByteArrayBuffer vMsg = new ByteArrayBuffer();
		vMsg.WriteByte(mBetMultiple);
		GameInfo.NetMgr.SendMessage(15, 5, vMsg);
		mSendandRcv = 1;
	}

	/// <summary>
	/// The wheels start as the stop request goes out and run until Rcv_Stopdown brings the result.
	/// </summary>
	protected override void Send_Stopdown(object vValue = null)
	{
		mStage = Const_Raltalio.SlotStage.ESLOT_II_START;
		GameInfo.NetMgr.SendMessage(15, 6, new ByteArrayBuffer());
		mSendandRcv = 2;
	}

	public override void Send_SupplyStopdown()
	{
		Send_Stopdown();
	}
	#endregion

	#region Rcv
	/// <summary>
	/// The server took the bet: coins after the bet, then the stop request goes out at once.
	/// </summary>
	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		mPlayerHaveChip = vMsg.ReadInt();
		if (mGameKind == Const_Raltalio.SlotGameKind.FGMKind_NormalGame)
		{
			UI.Coin.Value = mPlayerHaveChip;
			Cycle++;
		}
		TotalCycle++;
		Send_Stopdown();
	}

	/// <summary>
	/// Field order: coins, new game kind, win, nine symbols (1 to 11), and the bonus count only
	/// outside a normal game. The coins include the win, which is shown when the wheels stop.
	/// </summary>
	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		mPlayerHaveChip = vMsg.ReadInt();
		mOldGameKind = mGameKind;
		mGameKind = (Const_Raltalio.SlotGameKind)vMsg.ReadByte();
		mRate = vMsg.ReadInt();
		for (int i = 0; i < cWheelCount; i++)
		{
			mLottery[i] = vMsg.ReadByte();
		}
		if (mGameKind != Const_Raltalio.SlotGameKind.FGMKind_NormalGame)
		{
			mRTCount = vMsg.ReadUShort();
		}
		// Wins add up over a bonus run; a normal spin starts a new total.
		if (mOldGameKind != Const_Raltalio.SlotGameKind.FGMKind_NormalGame)
		{
			mTempGoalMoney += mRate;
		}
		else
		{
			mTempGoalMoney = mRate;
		}
		UI.Coin.Value = mPlayerHaveChip - mRate - mJPInfo.GetJPMoney;
		mSendandRcv = 3;
		DoAutoStopInfo(0);
		IsPlayedGame = true;
	}

	/// <summary>
	/// Type 0 brings the new coins and resumes auto play; 1 offers the shop, 99 shows its message,
	/// and any failure ends auto play.
	/// </summary>
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		byte vType = vMsg.ReadByte();
		if (vType == 0)
		{
			mPlayerHaveChip = vMsg.ReadInt();
			UI.Coin.Value = mPlayerHaveChip;
			IsOpenAuto = true;
			if (IsAuto)
			{
				DoStartup();
			}
			return;
		}
		if (vType == 1)
		{
			string vContent = ShopIntroduction + Const_Common.GetDataString(60061);
			GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, vContent, Const_Common.GetDataString(65111), new OnUIClickEvent(Button_OpenShop), true));
		}
		else if (vType == 99)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null));
		}
		IsAuto = false;
	}

	/// <summary>
	/// A leading 1 means this spin won a jackpot: kind (1 rainbow 7, 2 rainbow bar) and amount
	/// follow. The two jackpot values always come last.
	/// </summary>
	public void Rcv_UpdateJP(ByteArrayBuffer vMsg)
	{
		if (vMsg.ReadByte() == 1)
		{
			mPrizeKind = (vMsg.ReadByte() == 1) ? JP_Seven : JP_Bar;
			mJPInfo.GetJPMoney = vMsg.ReadInt();
		}
		mJPInfo.Rainbow7JP = vMsg.ReadDouble();
		mJPInfo.RainbowBarJP = vMsg.ReadDouble();
		if (mStage == Const_Raltalio.SlotStage.ESLOT_II_IDLE)
		{
			SetJPInfo();
		}
	}

	/// <summary>
	/// Kind 1 is the diamond prize, which also meets the lottery auto-stop condition.
	/// </summary>
	public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
	{
		mPrizeKind = vMsg.ReadByte();
		if (mPrizeKind == 1)
		{
			mSlotAutoStop.LottoryGet = true;
		}
		mPrizeMoney = vMsg.ReadULong();
	}

	public override void Rcv_UseItem()
	{
		UI.ItemBar.DoUseItem(true);
	}
	#endregion
}
