using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Machine of the SkySon slot (game 122, packets 36,x): three reels (OUISkySonBar) and the cabinet
/// (OUISkySonMachine). A press bets, the next starts, then each press stops one reel; when the
/// three reels stand, the result goes to the server and its reply is paid out. Status is None
/// with no bet, BET with a bet placed (both may leave) and IDLE while a spin runs.
/// </summary>
public class OSkySonSlot : OBaseSlot
{
	const int cGameType = 122;
	const byte cStepNone = 0;		// no spin
	const byte cStepStart = 1;		// start sent, reply awaited
	const byte cStepRun = 2;		// reels turning or being stopped
	const byte cStepBalance = 3;	// result sent, being paid out

	/// <summary>Prize kind that FakerStatUp spins with (debug window).</summary>
	public byte mDebugPrizeKind;
	/// <summary>LED marquee kind played for the current spin (debug window).</summary>
	public byte mDebugShineKind;

	private bool mIsFinish;
	private bool mIsFaker;
	private byte mStep = cStepNone;
	private eSkySonStatus mStatus = eSkySonStatus.None;
	private byte mGameMode;
	private byte mNowMode;
	private byte mBetMultiple;
	private int mStopCount;
	private ushort mBB;
	private ushort mSB;
	private rSkySonRand mOpenData;
	private OUISkySonBar mBar1;
	private OUISkySonBar mBar2;
	private OUISkySonBar mBar3;
	private OUISkySonMachine mMachine;

	public TUI_SkySonSlot UI { get { return (TUI_SkySonSlot)mUI; } }
	public bool IsFinish { get { return mIsFinish; } }
	public eSkySonStatus Status { get { return mStatus; } set { mStatus = value; } }
	public OUISkySonMachine Machine { get { return mMachine; } }
	public OUISkySonBar FBarI { get { return mBar1; } }
	public OUISkySonBar FBarII { get { return mBar2; } }
	public OUISkySonBar FBarIII { get { return mBar3; } }
	public int StopCount { get { return mStopCount; } }
	public eSkySonPrize Prize { get { return mOpenData.Prize; } }
	public eSkySonPic Pic { get { return mOpenData.Pic; } }
	public byte Line { get { return mOpenData.Line; } }
	/// <summary>Mode the server set for the coming spins; 0 is the normal game.</summary>
	public byte GameMode { get { return mGameMode; } }
	/// <summary>Mode the current spin is played in.</summary>
	public byte NowMode { get { return mNowMode; } }

	public TSkySonSlotAutoStop SlotAutoStopInfo
	{
		get { return (TSkySonSlotAutoStop)mSlotAutoStop; }
		set { SetSlotAutoStop(value); }
	}

	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		mSlotAutoStop = new TSkySonSlotAutoStop();
		Init();
	}

	protected override void Update()
	{
		if (!mIsFinish)
		{
			return;
		}
		base.Update();
	}

	protected override void Init()
	{
		mOpenData = default(rSkySonRand);
		mMachine = gameObject.AddComponent<OUISkySonMachine>();
		mMachine.Slot = this;
		BaseBet = (ushort)Const_SkySon.MAX_BET;
		StartCoroutine(InitSlot());
	}

	/// <summary>
	/// The reel material has to be loaded before the reels get it; the slot counts as ready once
	/// the reels exist.
	/// </summary>
	private IEnumerator InitSlot()
	{
		TResObject vObject = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SkySonSlot/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_SkySonBar", vObject, true));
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
		mIsFinish = true;
		mBar1.TotalMat_Bar = vMat_Bar;
		mBar2.TotalMat_Bar = vMat_Bar;
		mBar3.TotalMat_Bar = vMat_Bar;
	}

	private OUISkySonBar AddBar(string vName, int vBarID)
	{
		OUISkySonBar vBar = transform.Find(vName).gameObject.AddComponent<OUISkySonBar>();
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
		if (mStatus != eSkySonStatus.None)
		{
			return false;
		}
		return Coin >= BetRate * GetBetMultiple();
	}

	public override bool CheckCanStartup()
	{
		return mStatus == eSkySonStatus.BET && !IsReadyQuit && !mBar1.IsStart && !mBar2.IsStart && !mBar3.IsStart;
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
		return mStep == cStepRun && mStopCount >= Const_SkySon.MAX_BAR &&
			mBar1.IsFix && mBar2.IsFix && mBar3.IsFix && !mBar1.IsStart && !mBar2.IsStart && !mBar3.IsStart;
	}

	public override bool CheckCanChangeCoin()
	{
		return true;
	}

	/// <summary>
	/// vValue1 is a mode; every mode but 0 (the normal game) is a bonus.
	/// </summary>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		return vValue1 != null && Convert.ToByte(vValue1) != 0;
	}

	public override bool CheckIsBonusOver(object vValue = null)
	{
		return CheckIsBonus(mNowMode) && !CheckIsBonus(mGameMode);
	}

	protected override bool GetIsBonus()
	{
		return CheckIsBonus(mNowMode);
	}

	private static bool CheckLine(eSkySonPic[] vPics, int vLine, eSkySonPic vPic)
	{
		return vPics[Const_SkySon.SKYSONLINE[vLine, 1]] == vPic && vPics[Const_SkySon.SKYSONLINE[vLine, 2]] == vPic && vPics[Const_SkySon.SKYSONLINE[vLine, 3]] == vPic;
	}
	#endregion

	#region Get
	private OUISkySonBar GetBar(int vBarID)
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
	/// Bonus games are played with a single credit, the others with MAX_BET.
	/// </summary>
	private byte GetBetMultiple()
	{
		return (byte)(CheckIsBonus(mGameMode) ? 1 : Const_SkySon.MAX_BET);
	}

	/// <summary>
	/// Symbol the reels are steered to for a prize; UNLIMIT leaves them free.
	/// </summary>
	public eSkySonPic GetPic(eSkySonPrize vPrize)
	{
		switch (vPrize)
		{
			case eSkySonPrize.NONE:
			case eSkySonPrize.ZERO:
			case eSkySonPrize.CONFIRMYI: return eSkySonPic.NONE;
			case eSkySonPrize.BELL:
			case eSkySonPrize.CENTERBELL: return eSkySonPic.BELL;
			case eSkySonPrize.CHERRY:
			case eSkySonPrize.CENTERCHERRY:
			case eSkySonPrize.CONFIRMCHERRY: return eSkySonPic.CHERRY;
			case eSkySonPrize.REGUBONUS: return eSkySonPic.SKYSON;
			case eSkySonPrize.BIGBONUS: return eSkySonPic.RED7;
		}
		return eSkySonPic.UNLIMIT;
	}

	/// <summary>
	/// Prize shown by three reels: cells 1 to 9 are reel 1 rows 1-3, reel 2, reel 3, read along
	/// the five lines of SKYSONLINE, highest prize first (7s, SkySons, bells). A cherry pays on
	/// reel 1 alone, in the middle row as CENTERCHERRY.
	/// </summary>
	public eSkySonPrize GetPrize(rSkySonBarPic vBar1, rSkySonBarPic vBar2, rSkySonBarPic vBar3)
	{
		eSkySonPic[] vPics = new eSkySonPic[]
		{
			eSkySonPic.NONE, vBar1.Pic1, vBar1.Pic2, vBar1.Pic3, vBar2.Pic1, vBar2.Pic2, vBar2.Pic3, vBar3.Pic1, vBar3.Pic2, vBar3.Pic3
		};
		eSkySonPic[] vOrder = new eSkySonPic[] { eSkySonPic.RED7, eSkySonPic.SKYSON, eSkySonPic.BELL };
		eSkySonPrize[] vPrize = new eSkySonPrize[] { eSkySonPrize.BIGBONUS, eSkySonPrize.REGUBONUS, eSkySonPrize.BELL };
		for (int k = 0; k < vOrder.Length; k++)
		{
			for (int i = 1; i <= 5; i++)
			{
				if (CheckLine(vPics, i, vOrder[k]))
				{
					return vPrize[k];
				}
			}
		}
		if (vBar1.Pic2 == eSkySonPic.CHERRY)
		{
			return eSkySonPrize.CENTERCHERRY;
		}
		if (vBar1.Pic1 == eSkySonPic.CHERRY || vBar1.Pic3 == eSkySonPic.CHERRY)
		{
			return eSkySonPrize.CHERRY;
		}
		return eSkySonPrize.NONE;
	}

	/// <summary>
	/// Line 0 for no prize, the middle line for a centre prize, else a random line 1 to 5.
	/// </summary>
	private byte GetStopLine(eSkySonPrize vPrize)
	{
		if (GetPic(vPrize) == eSkySonPic.NONE || GetPic(vPrize) == eSkySonPic.UNLIMIT)
		{
			return 0;
		}
		if (vPrize == eSkySonPrize.CENTERBELL || vPrize == eSkySonPrize.CENTERCHERRY)
		{
			return 2;
		}
		return (byte)UnityEngine.Random.Range(1, 6);
	}
	#endregion

	#region Set
	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		if (mBar1 != null) mBar1.SetAuto(vIsAuto);
		if (mBar2 != null) mBar2.SetAuto(vIsAuto);
		if (mBar3 != null) mBar3.SetAuto(vIsAuto);
		GameObject vButton = mUI.FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Button_Auto/Background");
		if (vButton != null)
		{
			vButton.GetComponent<UISprite>().spriteName = vIsAuto ? "auto_b02" : "auto_b01";
		}
	}

	private void SetSlotAutoStop(TSkySonSlotAutoStop vSlotAutoStop)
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

	protected override void SetBonusMoney(int vBonusMoney)
	{
		base.SetBonusMoney(vBonusMoney);
		if (UI.TotalBonusMoney != null) UI.TotalBonusMoney.Value = vBonusMoney;
	}

	private void SetBonusCount(ushort vBB, ushort vSB)
	{
		mBB = vBB;
		mSB = vSB;
		UI.BB.Value = mBB;
		UI.SB.Value = mSB;
	}
	#endregion

	#region Do
	/// <summary>
	/// Field order: total cycles, cycles, BB count, SB count, mode.
	/// </summary>
	public override void DoInto(object vValue = null)
	{
		ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
		TotalCycle = vMsg.ReadInt();
		Cycle = vMsg.ReadInt();
		ushort vBB = vMsg.ReadUShort();
		ushort vSB = vMsg.ReadUShort();
		SetBonusCount(vBB, vSB);
		mNowMode = mGameMode = vMsg.ReadByte();
		if (CheckIsBonus(mGameMode))
		{
			mMachine.StartBonusLight();
		}
		// The coins come with the coin change that the welcome message sends.
		Coin = 0;
		mStatus = eSkySonStatus.None;
	}

	/// <summary>
	/// Clears the spin and bets the next one when the coins allow it; otherwise the machine waits
	/// in None for the coin change.
	/// </summary>
	public override void DoReset()
	{
		mStopCount = 0;
		mIsFaker = false;
		mOpenData = default(rSkySonRand);
		mMachine.Reset();
		mMachine.SetSuperFight(false);
		mMachine.SetLedAni(0);
		UI.Count.Value = 0;
		StartTick = 0;
		mStep = cStepNone;
		mStatus = eSkySonStatus.None;
		if (CheckCanBet())
		{
			DoBet();
		}
	}

	/// <summary>
	/// vValue is a rSkySonPrizeData; it sets the symbol, line and stop order of the spin.
	/// </summary>
	public override void DoOpenLottery(object vValue = null)
	{
		rSkySonPrizeData vData = (rSkySonPrizeData)vValue;
		mOpenData.Prize = (eSkySonPrize)vData.PrizeKind;
		mOpenData.Pic = GetPic(mOpenData.Prize);
		mOpenData.Rate = (byte)vData.PrizeRate;
		mOpenData.Line = GetStopLine(mOpenData.Prize);
		mOpenData.Order = 0;
	}

	/// <summary>
	/// Entering a bonus counts toward the bonus auto-stop limit.
	/// </summary>
	public override void DoRecord(object vValue = null)
	{
		if (!CheckIsBonus(mNowMode) && CheckIsBonus(mGameMode))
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
		mNowMode = mGameMode;
		mBetMultiple = GetBetMultiple();
		mStatus = eSkySonStatus.BET;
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
		Send_Startup();
	}

	/// <summary>
	/// vValue is a rSkySonStopdown. BarID 0 (or START) stops the reel whose number is lit next
	/// under the reels, else the leftmost one still turning.
	/// </summary>
	public override void DoStopdown(object vValue = null)
	{
		rSkySonStopdown vStop = (rSkySonStopdown)vValue;
		if (!CheckCanStopdown())
		{
			return;
		}
		OUISkySonBar vBar = GetBar(vStop.BarID);
		if (vBar == null || !vBar.IsStart)
		{
			vBar = GetBar(mMachine.FindBottomNumber(mMachine.StartShineIndex));
			if (vBar == null || !vBar.IsStart)
			{
				vBar = mBar1.IsStart ? mBar1 : (mBar2.IsStart ? mBar2 : mBar3);
			}
		}
		mStopCount++;
		mMachine.StartShineIndex++;
		vBar.DoStopDown(vStop.Pic, vStop.Line);
		mMachine.SetBetLightOff(vBar.BarID);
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
			StartCoroutine(Balancing(Coin, 0, mGameMode, mBB, mSB));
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
			case eSkySonStatus.None:
				DoBet();
				break;
			case eSkySonStatus.BET:
				DoStartup();
				break;
			default:
				if (mStep != cStepRun)
				{
					return;
				}
				DoStopdown(new rSkySonStopdown(vBarID, Pic, Line));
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
	/// Starts the reels for the drawn prize: bonus prizes show the showdown animation and the
	/// fire marquee, other wins a random marquee.
	/// </summary>
	private void DoStartReels(eSkySonPrize vPrize, byte vRate)
	{
		DoOpenLottery(new rSkySonPrizeData((byte)vPrize, vRate));
		mStopCount = 0;
		mStatus = eSkySonStatus.IDLE;
		mStep = cStepRun;
		mBar1.DoStartUp();
		mBar2.DoStartUp();
		mBar3.DoStartUp();
		mMachine.SetStart();
		mMachine.SetBottom();
		bool vIsBonus = vPrize == eSkySonPrize.REGUBONUS || vPrize == eSkySonPrize.BIGBONUS;
		mMachine.SetSuperFight(vIsBonus);
		if (vIsBonus)
		{
			mDebugShineKind = (byte)((vPrize == eSkySonPrize.BIGBONUS) ? 15 : 13);
		}
		else if (GetPic(vPrize) != eSkySonPic.NONE && GetPic(vPrize) != eSkySonPic.UNLIMIT)
		{
			mDebugShineKind = (byte)UnityEngine.Random.Range(1, 13);
		}
		else
		{
			mDebugShineKind = 0;
		}
		mMachine.SetLedAni(mDebugShineKind);
	}

	/// <summary>
	/// Flashes the winning symbol, pays the win into the coins, follows the mode change (bonus
	/// lights on entry, the bonus total on exit) and resets for the next bet.
	/// </summary>
	private IEnumerator Balancing(int vHaveCoin, int vGetCoin, byte vMode, ushort vBB, ushort vSB)
	{
		eSkySonPic vPic = GetPic(Prize);
		if (vPic != eSkySonPic.NONE && vPic != eSkySonPic.UNLIMIT)
		{
			mBar1.DoFlicking(vPic, Prize);
			mBar2.DoFlicking(vPic, Prize);
			mBar3.DoFlicking(vPic, Prize);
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
		mGameMode = vMode;
		SetBonusCount(vBB, vSB);
		DoRecord();
		if (!CheckIsBonus(mNowMode) && CheckIsBonus(mGameMode))
		{
			mMachine.StartBonusLight();
		}
		if (CheckIsBonusOver())
		{
			yield return StartCoroutine(BonusOver());
		}
		if (TotalCycle % Const_SkySon.MAX_CLEAR == 0)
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
		mMachine.StopBonusLight();
		UI.BonusTitle.gameObject.SetActive(true);
		UI.BonusMoney.gameObject.SetActive(true);
		UI.BonusMoney.NumJumper(0, BonusMoney, 2f);
		yield return new WaitForSeconds(3f);
		UI.BonusTitle.gameObject.SetActive(false);
		UI.BonusMoney.gameObject.SetActive(false);
		BonusMoney = 0;
		Cycle = 0;
	}

	/// <summary>
	/// Test spin without the server, with the prize chosen in the debug window.
	/// </summary>
	public void FakerStatUp()
	{
		if (mStep != cStepNone)
		{
			return;
		}
		mIsFaker = true;
		DoStartReels((eSkySonPrize)mDebugPrizeKind, 0);
	}
	#endregion

	#region Send
	protected override void Send_Quit()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			GameInfo.NetMgr.SendMessage(36, 4, new ByteArrayBuffer());
		}
	}

	protected override void Send_Keep()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			GameInfo.NetMgr.SendMessage(36, 9, new ByteArrayBuffer());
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
			GameInfo.NetMgr.SendMessage(36, 7, vMsg);
		}
	}

	/// <summary>
	/// Sends the bet; the machine runs (IDLE) from here until the result is paid.
	/// </summary>
	protected override void Send_Startup()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteByte(mBetMultiple);
			GameInfo.NetMgr.SendMessage(36, 5, vMsg);
			mStatus = eSkySonStatus.IDLE;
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
			eSkySonPrize vPrize = (vValue != null) ? (eSkySonPrize)vValue : eSkySonPrize.NONE;
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteByte((byte)vPrize);
			GameInfo.NetMgr.SendMessage(36, 6, vMsg);
		}
	}

	/// <summary>
	/// Settles a round that the server still holds open.
	/// </summary>
	public override void Send_SupplyStopdown()
	{
		mStatus = eSkySonStatus.IDLE;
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
		DoStartReels((eSkySonPrize)vPrize, vRate);
		DoAutoStopInfo(0);
	}

	/// <summary>
	/// Field order: coins, win, prize kind, next mode, BB count, SB count.
	/// </summary>
	public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
	{
		int vHaveCoin = vMsg.ReadInt();
		int vGetCoin = vMsg.ReadInt();
		vMsg.ReadByte();
		byte vMode = vMsg.ReadByte();
		ushort vBB = vMsg.ReadUShort();
		ushort vSB = vMsg.ReadUShort();
		StartCoroutine(Balancing(vHaveCoin, vGetCoin, vMode, vBB, vSB));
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
	}

	/// <summary>
	/// Field order: total cycles, BB count, SB count.
	/// </summary>
	public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
	{
		TotalCycle = vMsg.ReadInt();
		ushort vBB = vMsg.ReadUShort();
		ushort vSB = vMsg.ReadUShort();
		SetBonusCount(vBB, vSB);
	}
	#endregion
}
