/*
 * Runs one three-reel slot game on the client. It wires a machine, a movie player and three reel
 * components to this slot, and moves each round through the stages None, Bet, StartUp, StopBar1,
 * StopBar2 and StopBar3. Button presses and auto-run both go through DoButton, which chooses the
 * next step from the current stage. Server replies arrive in Rcv_Startup and Rcv_Stopdown: the
 * first starts the reels with the drawn prize, and the second starts the Balancing coroutine.
 * Mode, next mode and video data are shared between the steps. DoBet promotes NextMode into Mode
 * and picks a video, DoOpenLottery may swap that video for the prize, and DoChangeMode applies the
 * server's next mode after balancing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ONewHeroSlot : OBaseSlot
{
	/// <summary>
	/// Incremented for each startup request sent and set back to 0 once Rcv_Startup handles a
	/// reply.
	/// </summary>
	public int SendStartCount;

	public int SendStopCount;

	public bool bIntoStart;

	public int StartCoin;

	public byte StartPrize;

	public byte StartRate;

	public bool bIntoStopDown;

	public int StopHaveCoin;

	public int StopGetCoin;

	public byte StopPrize1;

	public byte StopMode;

	public byte StopStatus1;

	public byte StopStatus2;

	public byte StopEnding;

	public int StopBonusCount;

	private byte mStage1;

	private byte mStage2;

	/// <summary>
	/// Counts the reels stopped this round and is zeroed in DoReset.
	/// </summary>
	private byte mStopCount;

	private byte mStoryID;

	private byte mStopPrize;

	/// <summary>
	/// Bets left in the current video story. It is reloaded from the movie when the story changes
	/// and otherwise decremented in DoBet. A value above 1 postpones a pending scene change.
	/// </summary>
	private byte mMovieCycle;

	/// <summary>
	/// Story whose cycle count mMovieCycle currently holds, so that DoBet can tell when a new story
	/// begins.
	/// </summary>
	private byte mCycleStoryID;

	private bool mInitFinish;

	/// <summary>
	/// Stays true until the first DoReset. While it is true, SetMode does not flag a scene change,
	/// so the mode loaded in DoInto never triggers one.
	/// </summary>
	private bool mFirstCycle = true;

	private bool mBalanceEnd;

	/// <summary>
	/// Set by SetMode on a real change into MODEA, MODEB or HEAVEN. It makes DoBet pick a change
	/// video and stops DoOpenLottery from swapping videos. DoReset clears it only after a story 3
	/// to 5 video has run.
	/// </summary>
	private bool mChangeSence;

	/// <summary>
	/// Set while a scene change waits for the current story to use up its cycles, which keeps DoBet
	/// on the scene-change branch.
	/// </summary>
	private bool mDelayChangeScene;

	private ulong mPrizeMoney;

	private ushort mNowVideoID;

	/// <summary>
	/// Picked by the weighted draw in SetVideoData and passed to the movie on the next bet.
	/// </summary>
	private ushort mNextVideoID;

	private int mRateIndex;

	/// <summary>
	/// Holds Cycle at the moment an ANY7 or HERO round turns into its bonus. Save_Record clears it.
	/// </summary>
	private int mTmpCycle;

	private ONewHeroBar mBar1;

	private ONewHeroBar mBar2;

	private ONewHeroBar mBar3;

	private ONewMachine mMachine;

	private ONewHeroMovie mMovie;

	private eHeroSlotStage mStage;

	private eHeroMode mMode;

	private eHeroMode mNextMode;

	/// <summary>
	/// The next-mode value that was in effect just before PORTENT was first set.
	/// </summary>
	private eHeroMode mBeforeMode;

	/// <summary>
	/// Mode that raised the pending scene change. DoBet uses it to request the change video.
	/// </summary>
	private eHeroMode mChangeMode;

	private eHeroEnding mEndingStage;

	/// <summary>
	/// Scene saved before a change video plays, restored in DoReset.
	/// </summary>
	private eHeroScene mTmpScene;

	private eHeroScene mScene = eHeroScene.STREET;

	private eHeroPrize mBonusPrize;

	/// <summary>
	/// Result of the current round (prize, picture, rate, stop line and order). DoOpenLottery fills
	/// it and DoReset clears it.
	/// </summary>
	private rNewHeroRand mOpenData;

	private rHeroVideoData mVideoData;

	/// <summary>
	/// Server counters shown in the BB and SB fields by UpdateBonusCount.
	/// </summary>
	private ushort mBBNowCount;

	private ushort mSBNowCount;

	/// <summary>
	/// Jackpot records, saved as one serialized array per player.
	/// </summary>
	private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

	public bool InitFinish
	{
		get
		{
			return mInitFinish;
		}
		set
		{
			mInitFinish = value;
		}
	}

	public bool BalanceEnd
	{
		get
		{
			return mBalanceEnd;
		}
		set
		{
			mBalanceEnd = value;
		}
	}

	public byte Stage1
	{
		get
		{
			return mStage1;
		}
		set
		{
			SetVideoStage1(value);
		}
	}

	public byte Stage2
	{
		get
		{
			return mStage2;
		}
		set
		{
			SetVideoStage2(value);
		}
	}

	public byte StopCount => mStopCount;

	/// <summary>
	/// Meaningful only after DoOpenLottery has filled mOpenData for this round.
	/// </summary>
	public byte Line => mOpenData.Line;

	public byte Rate => mOpenData.Rate;

	public byte StoryID => mStoryID;

	public byte StopPrize
	{
		get
		{
			return mStopPrize;
		}
		set
		{
			mStopPrize = value;
		}
	}

	public ushort NowVideoID => mNowVideoID;

	public ushort NextVideoID => mNextVideoID;

	public int Order => mOpenData.Order;

	public int RateIndex => mRateIndex;

	public eHeroPrize Prize => mOpenData.Prize;

	public eHeroPic Pic => mOpenData.Pic;

	public eHeroPrize BonusPrize
	{
		get
		{
			return mBonusPrize;
		}
		set
		{
			mBonusPrize = value;
		}
	}

	public TUI_NewHeroSlot UI => GetUI();

	public TNewHeroSlotAutoStop SlotAutoStop
	{
		get
		{
			return GetSlotAutoStop();
		}
		set
		{
			SetSlotAutoStopInfo(value);
		}
	}

	public eHeroMode Mode
	{
		get
		{
			return mMode;
		}
		set
		{
			SetMode(value);
		}
	}

	public eHeroMode NextMode
	{
		get
		{
			return mNextMode;
		}
		set
		{
			SetNextMode(value);
		}
	}

	public eHeroMode BeforeMode => mBeforeMode;

	public eHeroSlotStage Stage
	{
		get
		{
			return mStage;
		}
		set
		{
			mStage = value;
		}
	}

	public eHeroScene Scene
	{
		get
		{
			return mScene;
		}
		set
		{
			mScene = value;
		}
	}

	public ONewHeroBar Bar1 => mBar1;

	public ONewHeroBar Bar2 => mBar2;

	public ONewHeroBar Bar3 => mBar3;

	public rHeroVideoData VideoData
	{
		get
		{
			return mVideoData;
		}
		set
		{
			SetVideoData(value);
		}
	}

	public eHeroEnding EndingStage => mEndingStage;

	public ONewHeroMovie Movie => mMovie;

	protected override void Awake()
	{
		base.Awake();
		// The UI must be resolved before Init, because Init finds its children through UI.
		mUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
		Init();
	}

	protected override void Init()
	{
		mOpenData = default(rNewHeroRand);
		mSlotAutoStop = new TNewHeroSlotAutoStop();
		// Each component gets a back-reference to this slot. The reel IDs 1 to 3 are the values
		// GetBar and rNewHeroStopdown.BarID use.
		mMachine = UI.FindChild("Item_HeroSlot/Machine").AddComponent<ONewMachine>();
		mMachine.Slot = this;
		mMovie = UI.FindChild("Item_HeroSlot/Movie").AddComponent<ONewHeroMovie>();
		mMovie.Slot = this;
		mBar1 = UI.FindChild("Item_HeroSlot/Bar1").AddComponent<ONewHeroBar>();
		mBar1.Slot = this;
		mBar1.BarID = 1;
		mBar1.Speed = Speed;
		mBar2 = UI.FindChild("Item_HeroSlot/Bar2").AddComponent<ONewHeroBar>();
		mBar2.Slot = this;
		mBar2.BarID = 2;
		mBar2.Speed = Speed;
		mBar3 = UI.FindChild("Item_HeroSlot/Bar3").AddComponent<ONewHeroBar>();
		mBar3.Slot = this;
		mBar3.BarID = 3;
		mBar3.Speed = Speed;
		// One bet costs BetRate * BaseBet coins, the amount CheckCanBet checks against Coin.
		BaseBet = 3;
		LoadPrizeRecord();
		// Starting in None makes the first accepted press a bet.
		mStage = eHeroSlotStage.None;
	}

	private void OnClick()
	{
		// While auto is on, manual clicks are ignored and DoAutoRun drives DoButton instead.
		if (IsAuto)
		{
			return;
		}
		DoButton();
	}

	private void UpdateBonusCount()
	{
		UI.BB.Value = mBBNowCount;
		UI.SB.Value = mSBNowCount;
	}

	public override bool CheckCanAutoRun()
	{
		if (GameInfo.NetMgr.Status != Const_Net.NET_NORMAL)
		{
			return false;
		}
		if (IsReadyQuit)
		{
			return false;
		}
		if (!IsAuto)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Returns true once any enabled auto-stop limit is reached. The limits are checked in the
	/// order bonus, coin, cycle, lottery.
	/// </summary>
	public bool CheckStopAutoRun()
	{
		if (!IsAuto)
		{
			return false;
		}
		if (mSlotAutoStop == null)
		{
			return false;
		}
		// Bonus and cycle limits use <=, so a bonus limit of 3 stops auto-run as soon as BonusTime
		// reaches 3.
		if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime)
		{
			return true;
		}
		// The coin limit is strict: with CoinTime 500, a Coin of 501 stops auto-run and a Coin of
		// 500 does not.
		if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < Coin)
		{
			return true;
		}
		if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
		{
			return true;
		}
		if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet)
		{
			return true;
		}
		
		return false;
	}

	public override bool CheckCanBet()
	{
		if (GameInfo.NetMgr.Status != Const_Net.NET_NORMAL)
		{
			return false;
		}
		if (mStage != eHeroSlotStage.None)
		{
			return false;
		}
		// Example: with BetRate 2 and BaseBet 3, betting needs at least 6 coins.
		if (Coin < BetRate * BaseBet)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Allowed only in the Bet stage with all three reels idle. Rcv_Startup calls this again, so a
	/// reply that arrives in any other stage is dropped.
	/// </summary>
	public override bool CheckCanStartup()
	{
		if (IsReadyQuit)
		{
			return false;
		}
		if (mStage != eHeroSlotStage.Bet)
		{
			return false;
		}
		if (mBar1.IsStart)
		{
			return false;
		}
		if (mBar2.IsStart)
		{
			return false;
		}
		if (mBar3.IsStart)
		{
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// True while any reel is still spinning, whatever the stage.
	/// </summary>
	public override bool CheckCanStopdown()
	{
		if (IsReadyQuit)
		{
			return false;
		}
		if (mBar1.IsStart)
		{
			return true;
		}
		if (mBar2.IsStart)
		{
			return true;
		}
		if (mBar3.IsStart)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Balancing needs the third stop and all three reels settled.
	/// </summary>
	public override bool CheckCanBalance()
	{
		if (GameInfo.NetMgr.Status != Const_Net.NET_NORMAL)
		{
			return false;
		}
		if (mStage != eHeroSlotStage.StopBar3)
		{
			return false;
		}
		if (!mBar1.IsFix)
		{
			return false;
		}
		if (!mBar2.IsFix)
		{
			return false;
		}
		if (!mBar3.IsFix)
		{
			return false;
		}
		
		return true;
	}

	public override bool CheckCanChangeCoin()
	{
		
		return true;
	}

	/// <summary>
	/// A null argument counts as NONE and gives false.
	/// </summary>
	public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
	{
		eHeroMode eHeroMode = eHeroMode.NONE;
		if (vValue1 != null)
		{
			eHeroMode = (eHeroMode)vValue1;
		}
		if (eHeroMode == eHeroMode.BIGBONUS)
		{
			return true;
		}
		if (eHeroMode == eHeroMode.CRAZYBONUS)
		{
			return true;
		}
		if (eHeroMode == eHeroMode.SUPERBONUS)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True only on the step from a bonus mode into a non-bonus next mode. It depends on
	/// DoChangeMode having already stored the server's next mode.
	/// </summary>
	public override bool CheckIsBonusOver(object vValue = null)
	{
		bool flag = CheckIsBonus(mMode);
		bool flag2 = CheckIsBonus(mNextMode);
		if (flag && !flag2)
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Checks rows 1 to 5 of HEROLINE. Each row names three cell indices into the 10-slot array
	/// built by GetPrize. A row matches when every cell is BLUE7 or RED7 in any mix, so RED7,
	/// BLUE7, RED7 wins.
	/// </summary>
	private bool CheckAny7Line(eHeroPic[] vPrizePic)
	{
		eHeroPic eHeroPic = eHeroPic.NONE;
		eHeroPic eNewHeroPic2 = eHeroPic.NONE;
		eHeroPic eNewHeroPic3 = eHeroPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			eHeroPic = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 1]];
			eNewHeroPic2 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 2]];
			eNewHeroPic3 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 3]];
			if (eHeroPic != eHeroPic.BLUE7 && eHeroPic != eHeroPic.RED7)
			{
				continue;
			}
			if (eNewHeroPic2 != eHeroPic.BLUE7 && eNewHeroPic2 != eHeroPic.RED7)
			{
				continue;
			}
			if (eNewHeroPic3 != eHeroPic.BLUE7 && eNewHeroPic3 != eHeroPic.RED7)
			{
				continue;
			}
			
			return true;
		}
		
		return false;
	}

	private bool CheckPicLine(eHeroPic[] vPrizePic, eHeroPic vPic, bool vBonus = false)
	{
		eHeroPic eHeroPic = eHeroPic.NONE;
		eHeroPic eNewHeroPic2 = eHeroPic.NONE;
		eHeroPic eNewHeroPic3 = eHeroPic.NONE;
		// With vBonus set, a match is possible only while the current mode is a bonus. This splits
		// BONUSBELL from plain BELL.
		if (vBonus && mMode != eHeroMode.BIGBONUS && mMode != eHeroMode.SUPERBONUS && mMode != eHeroMode.CRAZYBONUS)
		{
			return false;
		}
		for (int i = 1; i < 6; i++)
		{
			eHeroPic = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 1]];
			eNewHeroPic2 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 2]];
			eNewHeroPic3 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 3]];
			if (eHeroPic != vPic)
			{
				continue;
			}
			if (eNewHeroPic2 != vPic)
			{
				continue;
			}
			if (eNewHeroPic3 != vPic)
			{
				continue;
			}
			
			return true;
		}
		
		return false;
	}

	private bool CheckFlower1(eHeroPic[] vPrizePic)
	{
		// Index 2 is the second cell of reel 1 (Pic2 of the first reel).
		eHeroPic eHeroPic = vPrizePic[2];
		if (eHeroPic == eHeroPic.FLOWER)
		{
			return true;
		}
		
		return false;
	}

	private bool CheckFlower2(eHeroPic[] vPrizePic)
	{
		// Indices 1 and 3 are the first and third cells of reel 1.
		eHeroPic eHeroPic = vPrizePic[1];
		eHeroPic eNewHeroPic2 = vPrizePic[3];
		if (eHeroPic == eHeroPic.FLOWER || eNewHeroPic2 == eHeroPic.FLOWER)
		{
			return true;
		}
		
		return false;
	}

	protected override bool GetIsBonus()
	{
		
		return false;
	}

	private TUI_NewHeroSlot GetUI()
	{
		return (TUI_NewHeroSlot)mUI;
	}

	private ONewHeroBar GetBar(int vBarID)
	{
		if (vBarID == 1)
		{
			return mBar1;
		}
		if (vBarID == 2)
		{
			return mBar2;
		}
		if (vBarID == 3)
		{
			return mBar3;
		}
		
		return null;
	}

	/// <summary>
	/// Counts rows whose three cells are equal, including rows of NONE. The result is only logged.
	/// </summary>
	private int GetLineCount(eHeroPic[] vPrizePic)
	{
		int num = 0;
		eHeroPic eHeroPic = eHeroPic.NONE;
		eHeroPic eNewHeroPic2 = eHeroPic.NONE;
		eHeroPic eNewHeroPic3 = eHeroPic.NONE;
		for (int i = 1; i < 6; i++)
		{
			eHeroPic = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 1]];
			eNewHeroPic2 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 2]];
			eNewHeroPic3 = vPrizePic[Const_NewHeroSlot.HEROLINE[i, 3]];
			if (eHeroPic != eNewHeroPic2 || eHeroPic != eNewHeroPic3)
			{
				continue;
			}
			num++;
		}
		
		return num;
	}

	public eHeroPic GetPic(byte vPrize)
	{
		return GetPic((eHeroPrize)vPrize);
	}

	/// <summary>
	/// FLOWER1 and FLOWER2 both show FLOWER, BONUSGRAY and BONUSBELL both show BELL, and unlisted
	/// prizes give UNLIMIT.
	/// </summary>
	public eHeroPic GetPic(eHeroPrize vPrize)
	{
		switch (vPrize)
		{
		case eHeroPrize.NONE:
			return eHeroPic.NONE;
		case eHeroPrize.REPLAY:
			return eHeroPic.REPLAY;
		case eHeroPrize.BELL:
			return eHeroPic.BELL;
		case eHeroPrize.FLOWER1:
			return eHeroPic.FLOWER;
		case eHeroPrize.FLOWER2:
			return eHeroPic.FLOWER;
		case eHeroPrize.MELON:
			return eHeroPic.MELON;
		case eHeroPrize.ANY7:
			return eHeroPic.ANY7;
		case eHeroPrize.HERO:
			return eHeroPic.HERO;
		case eHeroPrize.BONUSGRAY:
			return eHeroPic.BELL;
		case eHeroPrize.BONUSBELL:
			return eHeroPic.BELL;
		default:
			
			return eHeroPic.UNLIMIT;
		}
	}

	public eHeroPrize GetPrize(rNewHeroBarPic vBar1, rNewHeroBarPic vBar2, rNewHeroBarPic vBar3)
	{
		eHeroPic[] array = new eHeroPic[10];
		// Slot 0 stays NONE. Reel 1 fills slots 1 to 3, reel 2 slots 4 to 6 and reel 3 slots 7 to
		// 9, matching the indices HEROLINE supplies.
		array[0] = eHeroPic.NONE;
		array[1] = vBar1.Pic1;
		array[2] = vBar1.Pic2;
		array[3] = vBar1.Pic3;
		array[4] = vBar2.Pic1;
		array[5] = vBar2.Pic2;
		array[6] = vBar2.Pic3;
		array[7] = vBar3.Pic1;
		array[8] = vBar3.Pic2;
		array[9] = vBar3.Pic3;
		
		return GetPrize(array);
	}

	/// <summary>
	/// The check order sets priority. A grid with both an ANY7 line and a bell line returns ANY7.
	/// The flower checks look only at reel 1 and apply only when no full line matched.
	/// </summary>
	public eHeroPrize GetPrize(eHeroPic[] vPrizePic)
	{
		int lineCount = GetLineCount(vPrizePic);
		if (lineCount > 1)
		{
			GameInfo.DebugMsg("Get Line Count: " + lineCount);
		}
		if (CheckAny7Line(vPrizePic))
		{
			return eHeroPrize.ANY7;
		}
		if (CheckPicLine(vPrizePic, eHeroPic.HERO))
		{
			return eHeroPrize.HERO;
		}
		if (CheckPicLine(vPrizePic, eHeroPic.REPLAY))
		{
			return eHeroPrize.REPLAY;
		}
		if (CheckPicLine(vPrizePic, eHeroPic.MELON))
		{
			return eHeroPrize.MELON;
		}
		if (CheckPicLine(vPrizePic, eHeroPic.BELL, vBonus: true))
		{
			return eHeroPrize.BONUSBELL;
		}
		if (CheckPicLine(vPrizePic, eHeroPic.BELL))
		{
			return eHeroPrize.BELL;
		}
		if (CheckFlower1(vPrizePic))
		{
			return eHeroPrize.FLOWER1;
		}
		if (CheckFlower2(vPrizePic))
		{
			return eHeroPrize.FLOWER2;
		}
		
		return eHeroPrize.NONE;
	}

	private int GetStopOrder()
	{
		if (IsBonus)
		{
			// Int Range excludes the maximum, so the order is 0 to 5 in a bonus and always 0
			// otherwise.
			return UnityEngine.Random.Range(0, 6);
		}
		
		return 0;
	}

	private byte GetStopLine(byte vPrize)
	{
		return GetStopLine((eHeroPrize)vPrize);
	}

	private byte GetStopLine(eHeroPrize vPrize)
	{
		int num = 0;
		if (vPrize != 0 && vPrize != eHeroPrize.UNLIMIT)
		{
			num = UnityEngine.Random.Range(0, 5) + 1;
			if (vPrize == eHeroPrize.FLOWER1)
			{
				num = 2;
			}
			if (vPrize == eHeroPrize.FLOWER2)
			{
				int[] array = new int[4] { 1, 3, 4, 5 };
				num = array[UnityEngine.Random.Range(0, 4)];
			}
		}
		
		return (byte)num;
	}

	private TNewHeroSlotAutoStop GetSlotAutoStop()
	{
		
		return (TNewHeroSlotAutoStop)mSlotAutoStop;
	}

	protected override void SetIsAuto(bool vIsAuto)
	{
		base.SetIsAuto(vIsAuto);
		// The null checks cover calls made before Init has created the reels.
		if (mBar1 != null)
		{
			mBar1.SetAuto(vIsAuto);
		}
		if (mBar2 != null)
		{
			mBar2.SetAuto(vIsAuto);
		}
		if (mBar3 != null)
		{
			mBar3.SetAuto(vIsAuto);
		}
		if (vIsAuto)
		{
			// The Auto button sprite shows the current auto state.
			mUI.FindChild("Panel_HeroSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b02";
		}
		else
		{
			mUI.FindChild("Panel_HeroSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = "auto_b01";
		}
	}

	protected override void SetRegID(ushort vRegID)
	{
		base.SetRegID(vRegID);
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
		base.SetBonusCount(vBonusCount);
		// Bonus count is shown on the movie panel, while bonus money below goes to both the movie
		// and the main UI.
		if (mMovie.BonusCount != null)
		{
			mMovie.BonusCount.Value = vBonusCount;
		}
	}

	protected override void SetBonusMoney(int vBonusMoney)
	{
		base.SetBonusMoney(vBonusMoney);
		if (mMovie.BonusMoney != null)
		{
			mMovie.BonusMoney.Value = vBonusMoney;
		}
		if (UI.BonusMoney != null)
		{
			UI.BonusMoney.Value = vBonusMoney;
		}
	}

	private void SetMode(eHeroMode vMode)
	{
		// A scene change is flagged only for a real change into a normal mode after the first
		// round.
		if (mMode != vMode && !mFirstCycle && (vMode == eHeroMode.MODEA || vMode == eHeroMode.MODEB || vMode == eHeroMode.HEAVEN))
		{
			mChangeSence = true;
			mChangeMode = vMode;
		}
		mMode = vMode;
		// Bonus modes turn on the movie's bonus display. Other modes leave it as is, and
		// SetNextMode turns it off.
		if (vMode == eHeroMode.BIGBONUS)
		{
			mMovie.IsBonus = true;
		}
		else if (vMode == eHeroMode.SUPERBONUS)
		{
			mMovie.IsBonus = true;
		}
		else if (vMode == eHeroMode.CRAZYBONUS)
		{
			mMovie.IsBonus = true;
		}
	}

	private void SetNextMode(eHeroMode vMode)
	{
		// mBeforeMode is recorded only when entering PORTENT, so a repeated PORTENT keeps the
		// earlier mode.
		if (vMode == eHeroMode.PORTENT && mNextMode != eHeroMode.PORTENT)
		{
			mBeforeMode = mNextMode;
		}
		mNextMode = vMode;
		if (vMode == eHeroMode.MODEA)
		{
			mMovie.IsBonus = false;
		}
		else if (vMode == eHeroMode.MODEB)
		{
			mMovie.IsBonus = false;
		}
		else if (vMode == eHeroMode.HEAVEN)
		{
			mMovie.IsBonus = false;
		}
		else if (vMode == eHeroMode.PORTENT)
		{
			mMovie.IsBonus = false;
		}
	}

	private void SetVideoStage1(byte vStage)
	{
		mStage1 = vStage;
		if (mMovie.BonusStatus1 != null)
		{
			mMovie.BonusStatus1.Value = mStage1;
		}
	}

	private void SetVideoStage2(byte vStage)
	{
		mStage2 = vStage;
		if (mMovie.BonusStatus2 != null)
		{
			mMovie.BonusStatus2.Value = mStage2;
		}
	}

	private void SetVideoData(rHeroVideoData vData)
	{
		mVideoData = vData;
		int num = 0;
		int num2 = 0;
		int[] obj = new int[12]
		{
			vData.Rate1,
			vData.Rate2,
			vData.Rate3,
			vData.Rate4,
			vData.Rate5,
			vData.Rate6,
			vData.Rate7,
			vData.Rate8,
			vData.Rate9,
			vData.Rate10,
			vData.Rate11,
			vData.Rate12
		};
		// Takes weights in order up to the first non-positive one. Example: with rates 3, 5, 2, 0,
		// count is 3 and the total is 10.
		for (int i = 0; i < obj.Length && obj[i] > 0; i++)
		{
			num++;
			num2 += obj[i];
		}
		mNextVideoID = 0;
		mRateIndex = 0;
		int num3 = 0;
		// Range(1, 10) yields 1 to 9. A draw of 4 passes cumulative 3 and stops at 8 on index 1.
		// With no positive weight, the loop never runs and the index stays 0.
		int num4 = UnityEngine.Random.Range(1, num2);
		for (int j = 0; j < num; j++)
		{
			num3 += obj[j];
			if (num3 >= num4)
			{
				mRateIndex = j;
				break;
			}
		}
		byte isOrigin = mVideoData.IsOrigin;
		// The movie gets a 1-based rate index, the story and IsOrigin + 1.
		mNextVideoID = mMovie.GetVideoID(mRateIndex + 1, mVideoData.Story, (byte)(isOrigin + 1));
		mNowVideoID = vData.ID;
		mStoryID = vData.Story;
		mScene = (eHeroScene)vData.Scene;
	}

	private void SetSlotAutoStopInfo(TNewHeroSlotAutoStop mAutoStop)
	{
		// New auto-stop settings restart all three counters.
		mSlotAutoStop = mAutoStop;
		BonusTime = 0;
		CycleTime = 0;
		CoinTime = 0;
	}

	public void SetJP(byte vKind, ulong vMoney)
	{
		// Skipped when ExchengRate is negative or RegID is 1. Otherwise the amount is cast to int
		// and counted up from the displayed value over 1 second.
		if (ExchengRate < 0 || RegID == 1)
		{
			return;
		}
		int value = (int)vMoney;
		UI.JPMoney.NumJumper(UI.JPMoney.Value, value, 1f);
	}

	public override void DoInto(object vValue = null)
	{
		// The fields are read in a fixed order that must match the sender: total cycle, cycle, BB,
		// SB, mode, bonus count, stage 1, stage 2, ending, bonus money.
		LanmeLor.Memory.ByteArrayBuffer byteArrayBuffer = (LanmeLor.Memory.ByteArrayBuffer)vValue;
		TotalCycle = byteArrayBuffer.ReadInt();
		Cycle = byteArrayBuffer.ReadInt();
		mBBNowCount = byteArrayBuffer.ReadUShort();
		mSBNowCount = byteArrayBuffer.ReadUShort();
		Mode = (eHeroMode)byteArrayBuffer.ReadByte();
		// Next mode equals the current mode, so the first DoBet keeps the mode loaded here.
		NextMode = Mode;
		BonusCount = byteArrayBuffer.ReadInt();
		Stage1 = byteArrayBuffer.ReadByte();
		// Stage 2 is stored as the received value + 1, capped at 8. A received 3 becomes 4, and a
		// received 9 becomes 8.
		byte b = (byte)(byteArrayBuffer.ReadByte() + 1);
		if (b > 8)
		{
			b = 8;
		}
		Stage2 = b;
		mEndingStage = (eHeroEnding)byteArrayBuffer.ReadByte();
		LuckHp = GameInfo.RoleMgr.LuckHP;
		// Bonus money is always read to keep the buffer in step, but it is applied only in a bonus
		// mode.
		int bonusMoney = byteArrayBuffer.ReadInt();
		if (CheckIsBonus(mMode))
		{
			BonusMoney = bonusMoney;
		}
		Coin = 0;
		SetJP(5, GameInfo.JPMgr.HeroPrize);
		UpdateBonusCount();
	}

	/// <summary>
	/// Ends a round and returns to None, so the next press bets.
	/// </summary>
	public override void DoReset()
	{
		ResetTest();
		mStopCount = 0;
		mMovie.Reset();
		mOpenData.Clear();
		mFirstCycle = false;
		mBalanceEnd = false;
		// The saved scene is restored only once the playing video is from story 3 to 5. Otherwise
		// the pending change carries over to the next bet.
		if (mChangeSence && mVideoData.Story >= 3 && mVideoData.Story <= 5)
		{
			mChangeSence = false;
			mDelayChangeScene = false;
			mScene = mTmpScene;
		}
		// Resetting StartTick makes DoButton wait one second before taking the next press.
		StartTick = DateTime.Now.Ticks;
		mStage = eHeroSlotStage.None;
	}

	public override void DoOpenLottery(object vValue = null)
	{
		rNewHeroPrize rNewHeroPrize = (rNewHeroPrize)vValue;
		mOpenData.Prize = (eHeroPrize)rNewHeroPrize.Prize;
		byte vPrize = (byte)mOpenData.Prize;
		mOpenData.Pic = GetPic(rNewHeroPrize.Prize);
		mOpenData.Rate = rNewHeroPrize.Rate;
		mOpenData.Line = GetStopLine(rNewHeroPrize.Prize);
		mOpenData.Order = GetStopOrder();
		// With no scene change pending, the movie may supply a video fixed for this prize. An ID
		// of 0 means none, and the current video is kept.
		if (!mChangeSence)
		{
			rHeroVideoData fixVideoData = mMovie.GetFixVideoData(mNowVideoID, (eHeroPrize)rNewHeroPrize.Prize, mScene, mStoryID);
			if (fixVideoData.ID != 0)
			{
				GameInfo.DebugMsg(string.Format("Movie Change {0} -> {1}", mVideoData.ID, fixVideoData.ID));
				VideoData = fixVideoData;
			}
		}
	}

	public override void DoRecord(object vValue = null)
	{
		if (vValue == null)
		{
			return;
		}
		eHeroPrize eHeroPrize = (eHeroPrize)vValue;
		// Only ANY7 and HERO are remembered as mBonusPrize. BonusOver clears it.
		switch (eHeroPrize)
		{
		case eHeroPrize.ANY7:
			mBonusPrize = eHeroPrize;
			break;
		case eHeroPrize.HERO:
			mBonusPrize = eHeroPrize;
			break;
		}
	}

	public override void DoBet(object vValue = null)
	{
		if (!CheckCanBet())
		{
			// Running short of coins turns auto off and calls DoRate. Other refusals just return.
			if (Coin < BaseBet * BetRate)
			{
				IsAuto = false;
				DoRate();
			}
			return;
		}
		if (CheckStopAutoRun())
		{
			// A reached auto-stop limit opens the dialog and leaves the stage at None.
			GameInfo.UIMgr.OpenUI(eUI.SlotAuto, new rUI_SlotAutoStop(110));
			return;
		}
		mStage = eHeroSlotStage.Bet;
		// Applies the next mode that the server sent at the last balance.
		Mode = mNextMode;
		if (mMode == eHeroMode.ANY7 || mMode == eHeroMode.HERO)
		{
			// ANY7 and HERO rounds count toward the bonus auto-stop limit.
			DoAutoStopInfo(1);
		}
		mMachine.DoBet(mMode);
		if (mChangeSence || mDelayChangeScene)
		{
			// If the current story has more than one bet left, the change is postponed and the
			// normal video continues. Otherwise the scene is saved and a change video (ID 0,
			// UNLIMIT scene) is requested for mChangeMode.
			if (mMovieCycle > 1)
			{
				mDelayChangeScene = true;
				VideoData = mMovie.GetVideoData(mNextVideoID, mMode, mScene, mStage1, mStage2, mEndingStage, mNextMode);
			}
			else
			{
				mTmpScene = mScene;
				VideoData = mMovie.GetVideoData(0, mChangeMode, eHeroScene.UNLIMIT, mStage1, mStage2, mEndingStage, mNextMode);
			}
		}
		else
		{
			VideoData = mMovie.GetVideoData(mNextVideoID, mMode, mScene, mStage1, mStage2, mEndingStage, mNextMode);
		}
		// A new story loads its cycle count, and the same story counts down by one per bet.
		if (mCycleStoryID != mVideoData.Story)
		{
			mCycleStoryID = mVideoData.Story;
			mMovieCycle = mMovie.GetVideoCycle(mMode, mScene, mCycleStoryID);
		}
		else
		{
			mMovieCycle--;
		}
		bool isLoop = false;
		// The loop flag is used only when the stage has exactly one clip.
		if (mVideoData.Bet1Count == 1)
		{
			isLoop = Convert.ToBoolean(mVideoData.Play1);
		}
		if (mVideoData.Bet1Count > 0)
		{
			// Rounds without startup or stop clips get the shorter start offset of -0.5 instead of
			// -2.
			if (CheckWalkMovie())
			{
				mMovie.MoviePlayTime = -0.5f;
			}
			else
			{
				mMovie.MoviePlayTime = -2f;
			}
			mMovie.DoPlay(mVideoData.Bet1, isLoop);
		}
	}

	public override void DoStartup()
	{
		if (CheckCanStartup())
		{
			Send_Startup();
		}
	}

	public override void DoStopdown(object vValue = null)
	{
		rNewHeroStopdown rNewHeroStopdown = (rNewHeroStopdown)vValue;
		if (!CheckCanStopdown())
		{
			return;
		}
		// Bar ID 0 picks the first reel still spinning, in the order 1, 2, 3.
		if (rNewHeroStopdown.BarID == 0)
		{
			if (mBar1.IsStart)
			{
				rNewHeroStopdown.BarID = 1;
			}
			else if (mBar2.IsStart)
			{
				rNewHeroStopdown.BarID = 2;
			}
			else if (mBar3.IsStart)
			{
				rNewHeroStopdown.BarID = 3;
			}
		}
		ONewHeroBar bar = GetBar(rNewHeroStopdown.BarID);
		bool isLoop = false;
		// An unknown ID or an already stopped reel returns before any counter or stage changes.
		if (!(bar != null) || !bar.IsStart)
		{
			return;
		}
		mStopCount++;
		// Stepping the enum assumes StopBar1 to StopBar3 follow StartUp, so the third stop lands
		// on StopBar3.
		mStage++;
		switch (mStage)
		{
		case eHeroSlotStage.StopBar1:
			mMovie.MovieStage = eHeroMovieStage.None;
			if (mVideoData.Stop1Count == 1)
			{
				isLoop = Convert.ToBoolean(mVideoData.Play3);
			}
			if (mVideoData.Stop1Count > 0)
			{
				mMovie.MoviePlayTime = -2f;
				mMovie.DoPlay(mVideoData.Stop1, isLoop);
			}
			break;
		case eHeroSlotStage.StopBar2:
			mMovie.MovieStage = eHeroMovieStage.None;
			if (mVideoData.Stop2Count == 1)
			{
				isLoop = Convert.ToBoolean(mVideoData.Play4);
			}
			if (mVideoData.Stop2Count > 0)
			{
				mMovie.MoviePlayTime = -2f;
				mMovie.DoPlay(mVideoData.Stop2, isLoop);
			}
			break;
		case eHeroSlotStage.StopBar3:
			mMovie.MovieStage = eHeroMovieStage.None;
			if (mVideoData.Stop3Count == 1)
			{
				isLoop = Convert.ToBoolean(mVideoData.Play5);
				// With no third-stop clip, a 1.5 second balance timer is set instead, and the
				// movie is marked finished in both branches.
				mMovie.AllMovieIsEnd = true;
			}
			if (mVideoData.Stop3Count > 0)
			{
				mMovie.MoviePlayTime = -2f;
				mMovie.DoPlay(mVideoData.Stop3, isLoop);
			}
			else
			{
				mMovie.CanBalanceTimer = 1.5f;
				if (CheckWalkMovie())
				{
					mMovie.MoviePlayTime = -0.5f;
				}
				mMovie.AllMovieIsEnd = true;
			}
			break;
		}
		// The reel stops on the picture and line that DoButton took from mOpenData.
		bar.DoStopDown(rNewHeroStopdown.Pic, rNewHeroStopdown.Line);
		mMachine.DoStopDown(rNewHeroStopdown.BarID);
	}

	public override void DoBalance()
	{
	}

	public override void DoAutoRun()
	{
		if (CheckCanAutoRun())
		{
			DoButton();
		}
	}

	private void DoChangeMode(eHeroMode vMode, byte vStatus1, byte vStatus2, eHeroEnding vEnding)
	{
		NextMode = vMode;
		Stage1 = vStatus1;
		byte b = (byte)(vStatus2 + 1);
		if (b > 8)
		{
			b = 8;
		}
		Stage2 = b;
		mEndingStage = vEnding;
		// When an ANY7 round leads into BIGBONUS, or a HERO round into SUPERBONUS, the cycle is
		// stored and the counters refreshed.
		switch (mMode)
		{
		case eHeroMode.ANY7:
			if (mNextMode == eHeroMode.BIGBONUS)
			{
				mTmpCycle = Cycle;
				UpdateBonusCount();
			}
			break;
		case eHeroMode.HERO:
			if (mNextMode == eHeroMode.SUPERBONUS)
			{
				mTmpCycle = Cycle;
				UpdateBonusCount();
			}
			break;
		}
	}

	public void DoButton(int vBarID = 0)
	{
		// 10,000,000 ticks make one second, so presses within a second of the last accepted press
		// or reset are ignored.
		long num = StartTick + 10000000;
		long ticks = DateTime.Now.Ticks;
		if (!(num > ticks))
		{
			// StopBar3 has no case, because balancing starts from the server reply. StartTick
			// still moves forward for every accepted press.
			switch (mStage)
			{
			case eHeroSlotStage.None:
				DoBet();
				break;
			case eHeroSlotStage.Bet:
				DoStartup();
				break;
			case eHeroSlotStage.StartUp:
				DoStopdown(new rNewHeroStopdown(vBarID, Pic, Line));
				break;
			case eHeroSlotStage.StopBar1:
				DoStopdown(new rNewHeroStopdown(vBarID, Pic, Line));
				break;
			case eHeroSlotStage.StopBar2:
				DoStopdown(new rNewHeroStopdown(vBarID, Pic, Line));
				break;
			}
			StartTick = ticks;
		}
	}

	public void DoEffect(int vKind, string vName, float vTime)
	{
		// Kinds 1 and 2 load from different bundle folders, and 99 destroys by name. Other kinds
		// do nothing.
		switch (vKind)
		{
		case 1:
			GameInfo.CoroutineMgr.StartCoroutine(Load_Effect01(vName, vTime));
			break;
		case 2:
			GameInfo.CoroutineMgr.StartCoroutine(Load_Effect02(vName, vTime));
			break;
		case 99:
			Destroy_Effect(vName);
			break;
		}
	}

	public void DoAutoStopInfo(byte vKind = 0)
	{
		if (mSlotAutoStop != null)
		{
			// Kind 1 counts bonuses and any other kind counts cycles, each only if that limit is
			// enabled.
			if (vKind == 1 && mSlotAutoStop.Bonuslimit)
			{
				BonusTime++;
			}
			if (vKind != 1 && mSlotAutoStop.Cyclelimit)
			{
				CycleTime++;
			}
		}
	}

	private IEnumerator BonusOver()
	{
		Save_Record();
		UI.Panel_Bonus.gameObject.SetActive(value: true);
		UI.BonusMoney.gameObject.SetActive(value: true);
		// The count-up gets BonusMoney before the fields below reset it. The panel stays up for 5
		// seconds and then DoReset starts the next round.
		UI.BonusMoney.NumJumper(0, BonusMoney, 2f);
		mBonusPrize = eHeroPrize.NONE;
		BonusCount = 0;
		BonusMoney = 0;
		Cycle = 0;
		DoEffect(2, "Effect_Coin", 3f);
		yield return new WaitForSeconds(5f);
		UI.Panel_Bonus.gameObject.SetActive(value: false);
		UI.BonusMoney.gameObject.SetActive(value: false);
		DoReset();
	}

	private IEnumerator Balancing(int vHaveCoin, int vGetCoin, eHeroPrize vPrize, eHeroMode vMode, byte vStatus1, byte vStatus2, eHeroEnding vEnding)
	{
		// Waits for the win flash before paying out.
		eHeroPic vPic = GetPic(vPrize);
		yield return GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPrize, vPic));
		Coin = vHaveCoin;
		CoinOut += vGetCoin;
		// The mode is checked before DoChangeMode, so the last bonus round's win still goes into
		// BonusMoney. Outside a bonus, a win adds a 0.5 second pause.
		if (CheckIsBonus(mMode))
		{
			BonusMoney += vGetCoin;
		}
		else if (vGetCoin > 0)
		{
			yield return new WaitForSeconds(0.5f);
		}
		DoChangeMode(vMode, vStatus1, vStatus2, vEnding);
		if (CheckIsBonusOver())
		{
			yield return GameInfo.CoroutineMgr.StartCoroutine(BonusOver());
		}
		// Unused assets are unloaded every MAX_CLEAR total cycles.
		if (TotalCycle % Const_Hero.MAX_CLEAR == 0)
		{
			Resources.UnloadUnusedAssets();
		}
		// Signals that this round's balancing has finished.
		mBalanceEnd = true;
	}

	public IEnumerator Flicking(eHeroPrize vPrize, eHeroPic vPic)
	{
		// A nonzero prize flashes the machine and reels, and HERO and ANY7 also shake the screen
		// and show an overlay. Prize 0 resets the machine colour and state.
		if (vPrize != 0)
		{
			mMachine.DoFlicking(vPrize);
			mBar1.DoFlicking(vPic);
			mBar2.DoFlicking(vPic);
			mBar3.DoFlicking(vPic);
			if (vPrize == eHeroPrize.HERO)
			{
				DoShake(1f, 5f);
				DoEffect(1, "Item_Hero001", 1.1f);
			}
			if (vPrize == eHeroPrize.ANY7)
			{
				DoShake(1f, 5f);
				DoEffect(1, "Item_Hero005" + GameInfo.RoleMgr.LanguageString, 1.1f);
			}
		}
		else
		{
			mMachine.DoChangeColor(eHeroPrize.NONE);
			mMachine.DoReset();
		}
		yield return new WaitForSeconds(0.2f);
	}

	private void Destroy_Effect(string vName)
	{
		try
		{
			// A missing child makes this line throw inside the try, and the exception is only
			// logged.
			GameObject gameObject = mUI.Shell.Transform.Find(vName).gameObject;
			if (gameObject != null)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		catch (Exception ex)
		{
			GameInfo.DebugMsg(ex.Message);
		}
	}

	private IEnumerator Load_Effect01(string vName, float vTime)
	{
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Items/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj));
		GameObject vObject = vObj.Obj as GameObject;
		if (vObject != null)
		{
			vObject.transform.parent = mUI.Shell.Transform;
			// Placed in front at z -100, scaled to 1.5 and faded out over 1 second, then destroyed
			// after vTime.
			vObject.transform.localPosition = new Vector3(0f, 0f, -100f);
			vObject.transform.localEulerAngles = Vector3.zero;
			vObject.transform.localScale = new Vector3(1f, 1f, 1f);
			TweenScale.Begin(vObject, 1f, new Vector3(1.5f, 1.5f, 1.5f));
			TweenAlpha.Begin(vObject, 1f, 0f);
			UnityEngine.Object.Destroy(vObject, vTime);
		}
		vObj.Dispose();
		vObj = null;
	}

	private IEnumerator Load_Effect02(string vName, float vTime)
	{
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Effects/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj));
		GameObject vObject = vObj.Obj as GameObject;
		if (vObject != null)
		{
			// Setting parent keeps the world position, so the prefab's own local values are saved
			// and written back.
			Vector3 localPosition = vObject.transform.localPosition;
			Vector3 localEulerAngles = vObject.transform.localEulerAngles;
			Vector3 localScale = vObject.transform.localScale;
			vObject.transform.parent = mUI.Shell.Transform;
			vObject.transform.localPosition = localPosition;
			vObject.transform.localEulerAngles = localEulerAngles;
			vObject.transform.localScale = localScale;
			vObject.GetComponent<Renderer>().sortingOrder = 1;
			UnityEngine.Object.Destroy(vObject, vTime);
		}
		vObj.Dispose();
		vObj = null;
	}

	/// <summary>
	/// Reads the file that SaveJPInfo writes and appends its entries. If there is no file, the list
	/// is left unchanged.
	/// </summary>
	private void Load_Record()
	{
		if (mPrizeList == null)
		{
			mPrizeList = new List<rSlotPrizeRecord>();
		}
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Save/";
		string file = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
		byte[] array = Tools.Load(vPath, file);
		if (array == null)
		{
			return;
		}
		rSlotPrizeRecord[] array2 = null;
		string @string = System.Text.Encoding.UTF8.GetString(array);
		array2 = Tools.DeserializeObject<rSlotPrizeRecord[]>(@string);
		for (int i = 0; i < array2.Length; i++)
		{
			mPrizeList.Add(array2[i]);
		}
	}

	private void Save_Record()
	{
		// Only the cycle counters are cleared here.
		Cycle = 0;
		mTmpCycle = 0;
	}

	private void SavePrizeRecord()
	{
	}

	private void LoadPrizeRecord()
	{
	}

	protected override void Send_Quit()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage(37, 4, vMsg);
		}
	}

	protected override void Send_Keep()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage(37, 9, vMsg);
		}
	}

	protected override void Send_Info()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			GameInfo.UIMgr.OpenUI(eUI.SlotDataInfo, new rUI_SlotDataInfo(110, Button_SlotDataInfo_Close, string.Empty));
		}
	}

	protected override void Send_ChangeCoin(int vLimitMoney)
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			LanmeLor.Memory.ByteArrayBuffer byteArrayBuffer = new LanmeLor.Memory.ByteArrayBuffer();
			byteArrayBuffer.WriteInt(vLimitMoney);
			GameInfo.NetMgr.SendMessage(37, 7, byteArrayBuffer);
		}
	}

	protected override void Send_Startup()
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			// The counter is set back to 0 when Rcv_Startup handles the reply.
			SendStartCount++;
			LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage(37, 5, vMsg);
		}
	}

	protected override void Send_Stopdown(object vValue = null)
	{
		if (GameInfo.RoleMgr.IsLogin)
		{
			eHeroPrize eHeroPrize = eHeroPrize.NONE;
			if (vValue != null)
			{
				eHeroPrize = (eHeroPrize)vValue;
			}
			SendStopCount++;
			LanmeLor.Memory.ByteArrayBuffer byteArrayBuffer = new LanmeLor.Memory.ByteArrayBuffer();
			// Sends the prize the client computed from the reel pictures in StartShine.
			byteArrayBuffer.WriteByte((byte)eHeroPrize);
			GameInfo.NetMgr.SendMessage(37, 6, byteArrayBuffer);
		}
	}

	public override void Send_SupplyStopdown()
	{
	}

	public override void Rcv_Startup(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		bIntoStart = true;
		// All three fields are read before the stage check, so a stale reply is fully consumed and
		// then ignored.
		int coin = vMsg.ReadInt();
		byte vPrize = vMsg.ReadByte();
		byte vRate = vMsg.ReadByte();
		if (!CheckCanStartup())
		{
			return;
		}
		// Cycle counts only non-bonus spins, while TotalCycle counts every spin.
		if (!IsBonus)
		{
			Cycle++;
		}
		TotalCycle++;
		Coin = coin;
		// The prize, stop line and order are set before the reels start, because DoButton later
		// passes Pic and Line to each stop.
		DoOpenLottery(new rNewHeroPrize(vPrize, vRate));
		bool isLoop = false;
		if (mVideoData.StartupCount == 1)
		{
			isLoop = Convert.ToBoolean(mVideoData.Play2);
		}
		if (mVideoData.StartupCount > 0)
		{
			mMovie.MoviePlayTime = -2f;
			mMovie.DoPlay(mVideoData.Startup, isLoop);
		}
		mBar1.DoStartUp();
		mBar2.DoStartUp();
		mBar3.DoStartUp();
		mMachine.DoStartup();
		mStage = eHeroSlotStage.StartUp;
		DoAutoStopInfo();
		SendStartCount = 0;
	}

	public override void Rcv_Stopdown(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		bIntoStopDown = true;
		// Field order: coins held, coins won, prize, mode, stage 1, stage 2, ending, bonus count,
		// BB, SB.
		int vHaveCoin = vMsg.ReadInt();
		int vGetCoin = vMsg.ReadInt();
		byte vPrize = vMsg.ReadByte();
		byte vStatus = vMsg.ReadByte();
		byte vStatus2 = vMsg.ReadByte();
		byte vStatus3 = vMsg.ReadByte();
		byte vEnding = vMsg.ReadByte();
		int bonusCount = vMsg.ReadInt();
		ushort bBNowCount = vMsg.ReadUShort();
		ushort sBNowCount = vMsg.ReadUShort();
		mStopPrize = vPrize;
		mBBNowCount = bBNowCount;
		mSBNowCount = sBNowCount;
		if (bonusCount != 0)
		{
			Debug.Log("BonusCount " + bonusCount);
		}
		BonusCount = bonusCount;
		// Balancing runs as a coroutine, so this method returns before the payout is shown.
		GameInfo.CoroutineMgr.StartCoroutine(Balancing(vHaveCoin, vGetCoin, (eHeroPrize)vPrize, (eHeroMode)vStatus, vStatus2, vStatus3, (eHeroEnding)vEnding));
		if (!IsPlayedGame)
		{
			IsPlayedGame = true;
		}
		SendStopCount = 0;
	}

	public override void Rcv_ChangeCoin(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		int coin = vMsg.ReadInt();
		// Result 0 is success. Result 1 offers the shop, 99 shows a message, and any other nonzero
		// value returns silently.
		if (b != 0)
		{
			if (b == 1)
			{
				string vMsg2 = ShopIntroduction + Const_Common.GetDataString(60061);
				GameInfo.UIMgr.OpenUI(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, vMsg2, Const_Common.GetDataString(65111), Button_OpenShop));
			}
			else if (b == 99)
			{
				GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292)));
			}
			return;
		}
		Coin = coin;
		// On success, auto becomes available and is switched on if it was requested earlier.
		IsOpenAuto = true;
		if (IsPreAuto)
		{
			IsAuto = true;
		}
	}

	public override void Rcv_UseItem()
	{
	}

	public void Rcv_GetPrizeMoney(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		// Kind 5 marks the lottery as won for the auto-stop check. The amount is cast to int for
		// the record.
		if (b == 5)
		{
			mSlotAutoStop.LottoryGet = true;
		}
		mPrizeMoney = vMsg.ReadULong();
		SaveJPInfo((int)mPrizeMoney);
	}

	public void Rcv_UpdataSlotData(LanmeLor.Memory.ByteArrayBuffer vMsg)
	{
		int totalCycle = vMsg.ReadInt();
		ushort bBNowCount = vMsg.ReadUShort();
		ushort sBNowCount = vMsg.ReadUShort();
		TotalCycle = totalCycle;
		mBBNowCount = bBNowCount;
		mSBNowCount = sBNowCount;
		UpdateBonusCount();
	}

	/// <summary>
	/// Rebuilds the prize from what the reels actually show. If it differs from the server-drawn
	/// Prize, auto is turned off, and the shown prize is recorded and sent.
	/// </summary>
	public void StartShine()
	{
		rNewHeroBarPic barPic = mBar1.GetBarPic();
		rNewHeroBarPic barPic2 = mBar2.GetBarPic();
		rNewHeroBarPic barPic3 = mBar3.GetBarPic();
		eHeroPrize prize = GetPrize(barPic, barPic2, barPic3);
		if (prize != Prize)
		{
			IsAuto = false;
		}
		DoRecord(prize);
		Send_Stopdown(prize);
	}

	/// <summary>
	/// True only outside a bonus when the video has no startup clips and no stop clips.
	/// </summary>
	private bool CheckWalkMovie()
	{
		if (CheckIsBonus(mMode))
		{
			return false;
		}
		if (mVideoData.StartupCount > 0)
		{
			return false;
		}
		if (mVideoData.Stop1Count > 0)
		{
			return false;
		}
		if (mVideoData.Stop2Count > 0)
		{
			return false;
		}
		if (mVideoData.Stop3Count > 0)
		{
			return false;
		}
		
		return true;
	}

	private void ResetTest()
	{
		bIntoStart = false;
		bIntoStopDown = false;
		StartCoin = 0;
		StartPrize = 0;
		StartRate = 0;
		StopHaveCoin = 0;
		StopGetCoin = 0;
		StopPrize1 = 0;
		StopMode = 0;
		StopStatus1 = 0;
		StopStatus2 = 0;
		StopEnding = 0;
		StopBonusCount = 0;
	}

	private void SaveJPInfo(int vJPMoney)
	{
		if (mPrizeList == null)
		{
			mPrizeList = new List<rSlotPrizeRecord>();
		}
		// Server time is formatted as MM/dd HH:mm. RegID 3 with TableID 12 gives the ID "03-012".
		string vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
		string vID = RegID.ToString("00") + "-" + TableID.ToString("000");
		string vMoney = vJPMoney.ToString();
		string text = string.Empty;
		text = "英雄彩金";
		// At 1000 entries, each record shifts down one place, dropping the oldest, and the new one
		// takes the last place, so the list stays at 1000. The whole list is rewritten on every
		// win.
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
					mPrizeList[i] = new rSlotPrizeRecord(vTime, vID, text, vMoney);
				}
			}
		}
		else
		{
			mPrizeList.Add(new rSlotPrizeRecord(vTime, vID, text, vMoney));
		}
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Save/";
		string file = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
		string text2 = Tools.SerializeObject(mPrizeList.ToArray());
		Tools.Save(vPath, file, System.Text.Encoding.UTF8.GetBytes(text2));
	}
}
