using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Machine of the South slot (game 118, packets 32,x): three reels (OUISouthBar) and the cabinet
/// lamps (OUISouthMachine). A press bets, the next starts, then each press stops one reel; when
/// the three reels stand, the result goes to the server and its reply is paid out. Status is INIT
/// with no bet, BET with a bet placed (both may leave) and READY while a spin runs.
/// </summary>
public class OSouthSlot : OBaseSlot
{
	const int cGameType = 118;
	const byte cJPKind = 27;
	const byte cStepNone = 0;		// no spin
	const byte cStepStart = 1;		// start sent, reply awaited
	const byte cStepRun = 2;		// reels turning or being stopped
	const byte cStepBalance = 3;	// result sent, being paid out

	/// <summary>Prize kind (0 to 6) that FakerStatUp spins with (debug window).</summary>
	public byte mDebugPrizeKind = 0;
	/// <summary>Mode (1 to 5) that FakerStatUp spins in (debug window).</summary>
	public byte mDebugMode = 1;
	/// <summary>Reels stop right to left on a plain press (debug window).</summary>
	public bool mIsRevesel = false;

	private bool mIsInitFinish;
	private bool mIsFaker;
	private byte mStep = cStepNone;
	private eSouthStatus mStatus = eSouthStatus.INIT;
	private eSouthGameKind mNowMode = eSouthGameKind.FGMKind_None;
	private eSouthGameKind mNextMode = eSouthGameKind.FGMKind_None;
	private byte mBetMultiple;
	private int mStopCount;
	private ushort mBB;
	private ushort mRB;
	private rSouthRand mOpenData;
	private OUISouthBar mBar1;
	private OUISouthBar mBar2;
	private OUISouthBar mBar3;
	private OUISouthMachine mMachine;
	private GameObject mJPPrizeObj;
	private OUINum mJPPrize;

	public TUI_SouthSlot UI { get { return (TUI_SouthSlot)mUI; } }
	public bool IsInitFinish { get { return mIsInitFinish; } }
	public eSouthStatus Status { get { return mStatus; } set { mStatus = value; } }
	public OUISouthMachine Machine { get { return mMachine; } }
	public OUISouthBar FBarI { get { return mBar1; } }
	public OUISouthBar FBarII { get { return mBar2; } }
	public OUISouthBar FBarIII { get { return mBar3; } }
	public GameObject JPPrizeObj { get { return mJPPrizeObj; } }
	public int StopCount { get { return mStopCount; } }
	public byte BetMultiple { get { return mBetMultiple; } }
	public eSouthGameKind NowMode { get { return mNowMode; } }
	public eSouthPrize Prize { get { return mOpenData.Prize; } }
	public eSouthPic Pic { get { return mOpenData.Pic; } }
	public byte Rate { get { return mOpenData.Rate; } }
	public byte Line { get { return mOpenData.Line; } }
	public int Order { get { return mOpenData.Order; } }

	public TSouthSlotAutoStop SlotAutoStopInfo
	{
		get { return (TSouthSlotAutoStop)mSlotAutoStop; }
		set { SetSlotAutoStop(value); }
	}

	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.SouthSlot);
		mSlotAutoStop = new TSouthSlotAutoStop();
		Init();
	}

	protected override void Update()
	{
		if (!mIsInitFinish)
		{
			return;
		}
		base.Update();
	}

	protected override void Init()
	{
		mOpenData = default(rSouthRand);
		mMachine = gameObject.AddComponent<OUISouthMachine>();
		mMachine.Slot = this;
		mJPPrizeObj = mUI.FindChild(Const_South.PATH_UI + "/JPBar");
		mJPPrize = mJPPrizeObj.transform.Find("N").gameObject.AddComponent<OUINum>();
		mJPPrize.Init("Get gold", eNumKind.LITE, 0, 0);
		BaseBet = (ushort)Const_South.MAX_BET;
		StartCoroutine(InitSlot());
	}

	/// <summary>
	/// The reel material has to be loaded before the reels get it; the slot counts as ready once
	/// the reels exist.
	/// </summary>
	private IEnumerator InitSlot()
	{
		TResObject vObject = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SouthSlot/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_SouthBar", vObject, true));
		GameObject vMat_Bar = vObject.Obj as GameObject;
		vObject.Dispose();
		if (vMat_Bar != null)
		{
			mUI.AddToBone(vMat_Bar, string.Empty, eBone.Common);
			vMat_Bar.SetActive(false);
		}
		mBar1 = AddBar("Bar1", 1);
		mBar2 = AddBar("Bar2", 2);
		mBar3 = AddBar("Bar3", 3);
		mIsInitFinish = true;
		mBar1.TotalMat_Bar = vMat_Bar;
		mBar2.TotalMat_Bar = vMat_Bar;
		mBar3.TotalMat_Bar = vMat_Bar;
	}

	private OUISouthBar AddBar(string vName, int vBarID)
	{
		OUISouthBar vBar = transform.Find(vName).gameObject.AddComponent<OUISouthBar>();
		vBar.BarID = vBarID;
		vBar.Slot = this;
		vBar.Speed = Speed;
		return vBar;
	}

	#region Check
	public override bool CheckCanAutoRun()
	{
		return IsAuto && !IsReadyQuit && GameInfo.NetMgr.Status == 1;
	}

	/// <summary>
	/// Any enabled limit that is reached stops auto play; the coin limit once the coins pass it.
	/// </summary>
	public bool CheckStopAutoRun()
	{
		if (!IsAuto || mSlotAutoStop == null)
		{
			return false;
		}
		if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime) return true;
		if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < Coin) return true;
		if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime) return true;
		if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet) return true;
		return false;
	}

	public override bool CheckCanBet()
	{
		if (mStatus != eSouthStatus.INIT)
		{
			return false;
		}
		return Coin >= BetRate * GetBetMultiple();
	}

	public override bool CheckCanStartup()
	{
		return mStatus == eSouthStatus.BET && !IsReadyQuit && !mBar1.IsStart && !mBar2.IsStart && !mBar3.IsStart;
	}

	public override bool CheckCanStopdown()
	{
		return !IsReadyQuit && (mBar1.IsStart || mBar2.IsStart || mBar3.IsStart);
	}

	/// <summary>
	/// The result is checked once the three reels have stopped and snapped to their stops.
	/// </summary>
	public override bool CheckCanBalance()
	{
		return mStep == cStepRun && mStopCount >= Const_South.MAX_BAR &&
			mBar1.IsFix && mBar2.IsFix && mBar3.IsFix && !mBar1.IsStart && !mBar2.IsStart && !mBar3.IsStart;
	}

	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	/// <summary>
	/// vValue1 is a mode; the JaCin bonus and the JaCin games of the big bonus are bonuses.
	/// </summary>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		if (vValue1 == null)
		{
			return false;
		}
		eSouthGameKind vMode = (eSouthGameKind)vValue1;
		return vMode == eSouthGameKind.FGMKind_JaCinBonus || vMode == eSouthGameKind.FGMKind_BigBonusJC;
	}

	public override bool CheckIsBonusOver(object vValue = null)
	{
		return CheckIsBonus(mNowMode) && !CheckIsBonus(mNextMode);
	}

	protected override bool GetIsBonus()
	{
		return CheckIsBonus(mNowMode);
	}

	private static bool CheckLine(eSouthPic[] vPics, int vLine, eSouthPic vPic)
	{
		return vPics[Const_South.SOUTHLINE[vLine, 1]] == vPic && vPics[Const_South.SOUTHLINE[vLine, 2]] == vPic && vPics[Const_South.SOUTHLINE[vLine, 3]] == vPic;
	}

	private static bool CheckIs7(eSouthPic vPic)
	{
		return vPic == eSouthPic.RED7 || vPic == eSouthPic.BLUE7;
	}
	#endregion

	#region Get
	private OUISouthBar GetBar(int vBarID)
	{
		switch (vBarID)
		{
			case 1: return mBar1;
			case 2: return mBar2;
			case 3: return mBar3;
		}
		return null;
	}

	/// <summary>
	/// JaCin games are played with a single credit, the others with MAX_BET.
	/// </summary>
	private byte GetBetMultiple()
	{
		return (byte)(CheckIsBonus(mNextMode) ? 1 : Const_South.MAX_BET);
	}

	/// <summary>
	/// Symbol the reels are steered to for a prize; UNLIMIT leaves them free.
	/// </summary>
	public eSouthPic GetPic(eSouthPrize vPrize)
	{
		switch (vPrize)
		{
			case eSouthPrize.NONE: return eSouthPic.NONE;
			case eSouthPrize.REPLAY: return eSouthPic.REPLAY;
			case eSouthPrize.CHERRY: return eSouthPic.CHERRY;
			case eSouthPrize.REGUBONUS: return eSouthPic.SOUTH;
		}
		return eSouthPic.UNLIMIT;
	}

	/// <summary>
	/// Prize shown by three reels: cells 1 to 9 are reel 1 rows 1-3, reel 2, reel 3, read along
	/// the five lines of SOUTHLINE: South symbols with 7s are the regular bonus, then replays; a
	/// cherry pays on reel 1 alone.
	/// </summary>
	public eSouthPrize GetPrize(rSouthBarPic vBar1, rSouthBarPic vBar2, rSouthBarPic vBar3)
	{
		eSouthPic[] vPics = new eSouthPic[]
		{
			eSouthPic.NONE, vBar1.Pic1, vBar1.Pic2, vBar1.Pic3, vBar2.Pic1, vBar2.Pic2, vBar2.Pic3, vBar3.Pic1, vBar3.Pic2, vBar3.Pic3
		};
		for (int i = 1; i <= 5; i++)
		{
			bool vIsRB = false;
			bool vIsAll = true;
			for (int j = 1; j <= 3; j++)
			{
				eSouthPic vPic = vPics[Const_South.SOUTHLINE[i, j]];
				vIsRB |= vPic == eSouthPic.SOUTH;
				vIsAll &= vPic == eSouthPic.SOUTH || CheckIs7(vPic);
			}
			if (vIsRB && vIsAll)
			{
				return eSouthPrize.REGUBONUS;
			}
		}
		for (int i = 1; i <= 5; i++)
		{
			if (CheckLine(vPics, i, eSouthPic.REPLAY))
			{
				return eSouthPrize.REPLAY;
			}
		}
		if (vBar1.Pic1 == eSouthPic.CHERRY || vBar1.Pic2 == eSouthPic.CHERRY || vBar1.Pic3 == eSouthPic.CHERRY)
		{
			return eSouthPrize.CHERRY;
		}
		return eSouthPrize.NONE;
	}
	#endregion

	#region Set
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		if (mBar1 != null) mBar1.SetAuto(vIsAuto);
		if (mBar2 != null) mBar2.SetAuto(vIsAuto);
		if (mBar3 != null) mBar3.SetAuto(vIsAuto);
		GameObject vButton = mUI.FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Button_Auto/Background");
		if (vButton != null)
		{
			vButton.GetComponent<UISprite>().spriteName = vIsAuto ? "auto_b02" : "auto_b01";
		}
	}

	private void SetSlotAutoStop(TSouthSlotAutoStop vSlotAutoStop)
	{
		mSlotAutoStop = vSlotAutoStop;
		BonusTime = 0;
		CycleTime = 0;
		CoinTime = 0;
	}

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

	protected override void SetCoin(int vCoin)
	{
		base.SetCoin(vCoin);
		if (UI.Coin != null) UI.Coin.Value = vCoin;
		if (UI.Credit != null) UI.Credit.Value = vCoin;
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
	/// Bonus games left: the count lamps (at most MAX_BET) and the counter beside them.
	/// </summary>
	protected override void SetBonusCount(int vBonusCount)
	{
		base.SetBonusCount(vBonusCount);
		if (UI.Count2 != null) UI.Count2.Value = vBonusCount;
		if (mMachine != null) mMachine.SetBonusCountLight((byte)Mathf.Clamp(vBonusCount, 0, Const_South.MAX_BET));
	}

	private void SetBonusData(ushort vBB, ushort vRB)
	{
		mBB = vBB;
		mRB = vRB;
		UI.BB.Value = mBB;
		UI.SB.Value = mRB;
	}

	/// <summary>
	/// Only kind 27 (this machine's jackpot) is shown, and not with no rate or in RegID 1.
	/// </summary>
	public void SetPrize(byte iKind, ulong iValue)
	{
		if (ExchengRate <= 0 || RegID == 1)
		{
			return;
		}
		if (iKind == cJPKind)
		{
			mJPPrize.NumJumper(mJPPrize.Value, (int)iValue, 1f);
		}
	}
	#endregion

	#region Do
	/// <summary>
	/// Field order: total cycles, cycles, BB count, RB count, mode.
	/// </summary>
	public override void DoInto(object vValue = null)
	{
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
		TotalCycle = vMsg.ReadInt();
		Cycle = vMsg.ReadInt();
		ushort vBB = vMsg.ReadUShort();
		ushort vRB = vMsg.ReadUShort();
		SetBonusData(vBB, vRB);
		mNowMode = mNextMode = (eSouthGameKind)vMsg.ReadByte();
		// The coins come with the coin change that the welcome message sends.
		Coin = 0;
		SetPrize(cJPKind, GameInfo.JPMgr.SouthPrize);
		mStatus = eSouthStatus.INIT;
	}

	/// <summary>
	/// Clears the spin and bets the next one when the coins allow it; otherwise the machine waits
	/// in INIT for the coin change.
	/// </summary>
	public override void DoReset()
	{
		mStopCount = 0;
		mIsFaker = false;
		mOpenData = default(rSouthRand);
		mMachine.Reset();
		UI.Count.Value = 0;
		StartTick = 0;
		mStep = cStepNone;
		mStatus = eSouthStatus.INIT;
		if (CheckCanBet())
		{
			DoBet();
		}
	}

	/// <summary>
	/// vValue is a rSouthPrizeData; it sets the symbol, line and stop order of the spin.
	/// </summary>
	public override void DoOpenLottery(object vValue = null)
	{
		rSouthPrizeData vData = (rSouthPrizeData)vValue;
		mOpenData.Prize = (eSouthPrize)vData.PrizeKind;
		mOpenData.Pic = GetPic(mOpenData.Prize);
		mOpenData.Rate = vData.PrizeRate;
		mOpenData.Line = (byte)((mOpenData.Prize == eSouthPrize.NONE) ? 0 : UnityEngine.Random.Range(1, 6));
		mOpenData.Order = mIsRevesel ? 1 : 0;
	}

	/// <summary>
	/// Entering a bonus counts toward the bonus auto-stop limit.
	/// </summary>
	public override void DoRecord(object vValue = null)
	{
		if (!CheckIsBonus(mNowMode) && CheckIsBonus(mNextMode))
		{
			DoAutoStopInfo(1);
		}
	}

	public override void DoBet(object vValue = null)
	{
		if (!CheckCanBet())
		{
			if (Coin < BetRate * GetBetMultiple())
			{
				IsAuto = false;
				DoRate();
			}
			return;
		}
		if (CheckStopAutoRun())
		{
			IsAuto = false;
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(cGameType));
			return;
		}
		mNowMode = mNextMode;
		mBetMultiple = GetBetMultiple();
		mStatus = eSouthStatus.BET;
		UI.Count.Value = mBetMultiple;
		UI.Hit.Value = 0;
		mMachine.Reset();
		StartCoroutine(mMachine.SetBetNum(mBetMultiple));
		mMachine.PlayBetAnimation();
	}

	public override void DoStartup()
	{
		if (!CheckCanStartup())
		{
			return;
		}
		if (IsAutoItem)
		{
			UI.ItemBar.DoAutoUseItem();
		}
		Send_Startup();
	}

	/// <summary>
	/// vValue is a rSouthStopdown. BarID 0 stops the leftmost reel still turning (the rightmost
	/// with mIsRevesel).
	/// </summary>
	public override void DoStopdown(object vValue = null)
	{
		rSouthStopdown vStop = (rSouthStopdown)vValue;
		if (!CheckCanStopdown())
		{
			return;
		}
		OUISouthBar vBar = GetBar(vStop.BarID);
		if (vBar == null || !vBar.IsStart)
		{
			if (mIsRevesel)
			{
				vBar = mBar3.IsStart ? mBar3 : (mBar2.IsStart ? mBar2 : mBar1);
			}
			else
			{
				vBar = mBar1.IsStart ? mBar1 : (mBar2.IsStart ? mBar2 : mBar3);
			}
		}
		mStopCount++;
		vBar.DoStopDown(vStop.Pic, vStop.Line);
	}

	/// <summary>
	/// Once the three reels stand, reports the prize to the server (or pays nothing on a test spin).
	/// </summary>
	public override void DoBalance()
	{
		if (!CheckCanBalance())
		{
			return;
		}
		mStep = cStepBalance;
		if (mIsFaker)
		{
			StartCoroutine(Balancing(Coin, 0, (eSouthGameKind)mDebugMode, BonusCount, mBB, mRB));
			return;
		}
		Send_Stopdown(Prize);
	}

	public override void DoAutoRun()
	{
		if (CheckCanAutoRun())
		{
			DoButton(0);
		}
	}

	/// <summary>
	/// One press moves the spin one step: bet, start, then a stop per press. Presses less than
	/// one second apart are ignored.
	/// </summary>
	public void DoButton(int vBarID = 0)
	{
		long vTicks = DateTime.Now.Ticks;
		if (StartTick + 10000000 > vTicks)
		{
			return;
		}
		switch (mStatus)
		{
			case eSouthStatus.INIT:
				DoBet();
				break;
			case eSouthStatus.BET:
				DoStartup();
				break;
			default:
				if (mStep != cStepRun)
				{
					return;
				}
				DoStopdown(new rSouthStopdown(vBarID, Pic, Line));
				break;
		}
		StartTick = vTicks;
	}

	public void DoAutoStopInfo(byte vKind = 0)
	{
		if (mSlotAutoStop == null)
		{
			return;
		}
		if (vKind == 1 && mSlotAutoStop.Bonuslimit) BonusTime++;
		if (vKind != 1 && mSlotAutoStop.Cyclelimit) CycleTime++;
	}

	/// <summary>
	/// Starts the reels for the drawn prize; a bonus prize sets the butterflies flashing until the
	/// result is paid.
	/// </summary>
	private void DoStartReels(eSouthPrize vPrize, byte vRate)
	{
		DoOpenLottery(new rSouthPrizeData((byte)vPrize, vRate));
		mStopCount = 0;
		mStatus = eSouthStatus.READY;
		mStep = cStepRun;
		mBar1.DoStartUp();
		mBar2.DoStartUp();
		mBar3.DoStartUp();
		mMachine.SetStatusLight(2);
		mMachine.SetStart();
		if (vPrize == eSouthPrize.REGUBONUS)
		{
			mMachine.IsButterFlyLoop = true;
			mMachine.DoButterFlyFlicking();
		}
	}

	/// <summary>
	/// Flashes the winning symbol, pays the win into the coins, and follows the mode change: a
	/// won bonus flashes the top lamp until the bonus starts, a finished one shows its total.
	/// </summary>
	private IEnumerator Balancing(int vHaveCoin, int vGetCoin, eSouthGameKind vMode, int vBonusCount, ushort vBB, ushort vRB)
	{
		eSouthPrize vPrize = Prize;
		mMachine.IsButterFlyLoop = false;
		if (vPrize != eSouthPrize.NONE)
		{
			mBar1.DoFlicking(Pic);
			mBar2.DoFlicking(Pic);
			mBar3.DoFlicking(Pic);
		}
		if (vGetCoin > 0)
		{
			mMachine.SetStatusLight(3);
			if (vPrize == eSouthPrize.CHERRY)
			{
				mMachine.SetPrizeAnimation((byte)((vGetCoin < 10) ? 1 : ((vGetCoin <= 20) ? 2 : 3)));
			}
			else
			{
				mMachine.SetPrizeAnimation((byte)((vGetCoin < 50) ? 4 : 5));
			}
		}
		Coin = vHaveCoin;
		CoinOut += vGetCoin;
		UI.Hit.Value = vGetCoin;
		if (CheckIsBonus(mNowMode))
		{
			BonusMoney += vGetCoin;
		}
		if (vGetCoin > 0)
		{
			yield return new WaitForSeconds(1f);
		}
		mNextMode = vMode;
		BonusCount = vBonusCount;
		SetBonusData(vBB, vRB);
		DoRecord();
		if (vPrize == eSouthPrize.REGUBONUS)
		{
			mMachine.IsTopFlashLoop = true;
			mMachine.DoTopFlickingLoop();
		}
		if (!CheckIsBonus(mNowMode) && CheckIsBonus(mNextMode))
		{
			mMachine.IsTopFlashLoop = false;
			mMachine.TopFlashStatus(false);
			mMachine.ButterFlyStatus(false);
			StartCoroutine(mBar1.DoBarEffect());
			StartCoroutine(mBar2.DoBarEffect());
			StartCoroutine(mBar3.DoBarEffect());
		}
		if (CheckIsBonusOver())
		{
			yield return StartCoroutine(BonusOver());
		}
		if (TotalCycle % Const_South.MAX_CLEAR == 0)
		{
			Resources.UnloadUnusedAssets();
		}
		DoReset();
	}

	/// <summary>
	/// Shows the money won in the bonus for 3 seconds, then clears it.
	/// </summary>
	private IEnumerator BonusOver()
	{
		UI.BonusMoneyTitle.gameObject.SetActive(true);
		UI.BonusMoney.gameObject.SetActive(true);
		UI.BonusMoney.NumJumper(0, BonusMoney, 2f);
		yield return new WaitForSeconds(3f);
		UI.BonusMoneyTitle.gameObject.SetActive(false);
		UI.BonusMoney.gameObject.SetActive(false);
		BonusMoney = 0;
		BonusCount = 0;
		Cycle = 0;
	}

	/// <summary>
	/// Test spin without the server, with the prize and mode chosen in the debug window.
	/// </summary>
	public void FakerStatUp()
	{
		if (mStep != cStepNone)
		{
			return;
		}
		mIsFaker = true;
		mNowMode = (eSouthGameKind)mDebugMode;
		DoStartReels((eSouthPrize)mDebugPrizeKind, 0);
	}

	/// <summary>
	/// Stops the next reel of a test spin.
	/// </summary>
	public void FakerStopDown()
	{
		DoStopdown(new rSouthStopdown(0, Pic, Line));
	}
	#endregion

	#region Send
	protected override void Send_Quit()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			GameInfo.NetMgr.SendMessage(32, 4, new ByteArrayBuffer());
		}
	}

	protected override void Send_Keep()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			GameInfo.NetMgr.SendMessage(32, 9, new ByteArrayBuffer());
		}
	}

	protected override void Send_Info()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(cGameType, new OnUIClickEvent(Button_SlotDataInfo_Close), string.Empty));
		}
	}

	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteInt(vLimitMoney);
			GameInfo.NetMgr.SendMessage(32, 7, vMsg);
		}
	}

	/// <summary>
	/// Sends the bet; the machine runs (READY) from here until the result is paid.
	/// </summary>
	protected override void Send_Startup()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteByte(mBetMultiple);
			GameInfo.NetMgr.SendMessage(32, 5, vMsg);
			mStatus = eSouthStatus.READY;
			mStep = cStepStart;
		}
	}

	/// <summary>
	/// Reports the prize that the reels show.
	/// </summary>
	protected override void Send_Stopdown(object vValue = null)
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			eSouthPrize vPrize = (vValue != null) ? (eSouthPrize)vValue : eSouthPrize.NONE;
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteByte((byte)vPrize);
			GameInfo.NetMgr.SendMessage(32, 6, vMsg);
		}
	}

	/// <summary>
	/// Settles a round that the server still holds open.
	/// </summary>
	public override void Send_SupplyStopdown()
	{
		mStatus = eSouthStatus.READY;
		mStep = cStepBalance;
		Send_Stopdown(Prize);
	}
	#endregion

	#region Rcv
	/// <summary>
	/// Field order: coins after the bet, prize kind, rate.
	/// </summary>
	public override void Rcv_Startup(ByteArrayBuffer vMsg)
	{
		int vCoin = vMsg.ReadInt();
		byte vPrize = vMsg.ReadByte();
		byte vRate = vMsg.ReadByte();
		if (mStep != cStepStart || mBar1.IsStart || mBar2.IsStart || mBar3.IsStart)
		{
			return;
		}
		// Cycle counts only normal spins, TotalCycle every spin.
		if (!IsBonus)
		{
			Cycle++;
		}
		TotalCycle++;
		Coin = vCoin;
		DoStartReels((eSouthPrize)vPrize, vRate);
		DoAutoStopInfo(0);
	}

	/// <summary>
	/// Field order: coins, win, next mode, bonus games left, BB count, RB count.
	/// </summary>
	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		int vHaveCoin = vMsg.ReadInt();
		int vGetCoin = vMsg.ReadInt();
		eSouthGameKind vMode = (eSouthGameKind)vMsg.ReadByte();
		int vBonusCount = vMsg.ReadInt();
		ushort vBB = vMsg.ReadUShort();
		ushort vRB = vMsg.ReadUShort();
		StartCoroutine(Balancing(vHaveCoin, vGetCoin, vMode, vBonusCount, vBB, vRB));
		IsPlayedGame = true;
	}

	/// <summary>
	/// Error 1 offers the shop and 99 shows its message; on success the coins are set, auto play
	/// resumes and the machine bets if it was waiting.
	/// </summary>
	public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		byte vErr = vMsg.ReadByte();
		int vCoin = vMsg.ReadInt();
		if (vErr != 0)
		{
			if (vErr == 1)
			{
				GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, ShopIntroduction + Const_Common.GetDataString(60061), Const_Common.GetDataString(65111), new OnUIClickEvent(Button_OpenShop), true));
			}
			else if (vErr == 99)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null));
			}
			return;
		}
		Coin = vCoin;
		IsOpenAuto = true;
		if (IsPreAuto)
		{
			IsAuto = true;
		}
		if (CheckCanBet())
		{
			DoBet();
		}
	}

	public override void Rcv_UseItem()
	{
		UI.ItemBar.DoUseItem(true);
	}

	/// <summary>
	/// Field order: total cycles, BB count, RB count.
	/// </summary>
	public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
	{
		TotalCycle = vMsg.ReadInt();
		ushort vBB = vMsg.ReadUShort();
		ushort vRB = vMsg.ReadUShort();
		SetBonusData(vBB, vRB);
	}
	#endregion
}
