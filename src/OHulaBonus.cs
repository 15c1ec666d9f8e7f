/*
 * Runs the bonus round of a Hula slot game: a light that steps around a ring of 26 prize slots and
 * the payout display that follows. Each frame, Update drives two step-based state machines.
 * Running moves the highlight, speeding up along a sine curve, holding speed until all four wheels
 * stop, then slowing down to land on a slot of the result's prize kind. ShowPrize plays the prize
 * animation, counts up the winnings and returns coins to the player. The two machines share the
 * timer mKegTime, and ReNewRound resets both for the next round.
 */
using System;
using System.Collections;
using UnityEngine;

public class OHulaBonus : MonoBehaviour
{
	public const byte PrizeNUM = 26;
	
	/// <summary>
	/// An angle in degrees that drives the speed curve: the highlight's step rate follows the sine
	/// of mCHGTime, so 90 is full speed.
	/// </summary>
	public const float RightAngle = 90;
	
	/// <summary>
	/// Fetched in Awake, before Start calls InitSet, because InitWheel looks up the wheel objects
	/// through it.
	/// </summary>
	protected TUI_Base mUI;
	public TUI_HulaSlot BaseUI
	{
		get{return (TUI_HulaSlot)mUI;}
	}
	
	private GameObject mWheelBase;
	private OHulaWheel[] mSlotWheel;
	private GameObject mPrizeBase;
	private UISpriteAnimation[][] mPrizePic;
	private GameObject[] mTasselMat;
	
	private GameObject[] mPrizeFrame;
	private UISprite[] mPrizeBG;
	
	private OUINum mTotalWin;
	private OUINum mBetNum;
	private OUINum mTimes;
	
	/// <summary>
	/// Prize kind (0..9) of each of the 26 board slots. InitSet turns this table into per-kind slot
	/// lists. Kinds 1 and 10 appear nowhere, so they get no slots.
	/// </summary>
	public static byte[] IndexPrize = {0,5,2,6,4, 9,3,7,0,4,
		6,8,9,0,2, 3,4,5,8,6,
		9,0,2,7,3, 4};
	
	/// <summary>
	/// Count of board slots per prize kind. It is sized 11 so kinds 0..10 can index it.
	/// </summary>
	private byte[] mAllPrizeNum;
	/// <summary>
	/// For each kind, the board indices of its slots, with at most 4 per kind. Unused entries stay
	/// 255.
	/// </summary>
	private byte[][] mAllPrizeLoc;
	//=================================================
	//控制區塊
	private byte mDesPrizeIndex;
		
	/// <summary>
	/// Board slot currently lit, 0..25. ReNewRound does not reset it, so each round starts stepping
	/// from where the last one stopped.
	/// </summary>
	private byte mNowPrizeIndex;
	
	//0:在Wheel上等待
	//1:啟動Wheel
	//2:Wheel轉動加速中
	//3:Wheel轉動中
	//4:Wheel啟動收尾中
	//5:Wheel減速度開始~
	private byte mRunStep;
	
	/// <summary>
	/// Shared timer. Running adds to it until one step is due. ShowPrize subtracts deltaTime from
	/// it every frame while mShowStep is nonzero, and uses it as a countdown.
	/// </summary>
	private float mKegTime;
	
	/// <summary>
	/// Current angle of the speed curve in degrees. The step rate is 3·sin(angle) per second,
	/// measured against fOnceTime.
	/// </summary>
	private float mCHGTime;
	
	private byte mPreStopNum;
	
	private byte mPreStopR1; //減1
	
	private byte mPreStopR2; //減2
 
	private byte mPreStopIndex;
	
	private float mSlowRate1;
	
	private float mSlowRate2;
	
	private float mSlowOnce1;
	
	private float mSlowOnce2;
	
	//====================================================
	//0:未再顯示Prize:1:進入顯示Prize流程:2:號碼開始跳動
	//3:號碼停止:4:無得獎,閃爍次數:5:檢查是否繼續Bonus
	//6:Total呈現金額彈跳玩及顯示數字3D動畫:7:跳動完成
	private byte mShowStep;
	
	public byte ShowStep{get{return mShowStep;}}
	
	//在數字展現的時候出現
	private int mBonusTotal;
	
	/// <summary>
	/// Winnings of the current spin, PrizeRate × BetNum.
	/// </summary>
	private int mOneceTotal;
	
	/// <summary>
	/// Keeps ShowPrize step 4 from starting the blink coroutine again on every frame while it runs.
	/// </summary>
	private bool mBlinkRunning;
	
	protected void Awake()
	{
		mUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
	}
	
	protected void Start()
	{
		InitSet();//正式的初始化
	}
	
	//=============================================================
	public void InitSet()
	{
		// Builds the per-kind slot lists by walking the 26 slots in order. For example, kind 0
		// sits at slots 0, 8, 13 and 21, so mAllPrizeLoc[0] becomes {0,8,13,21} and
		// mAllPrizeNum[0] becomes 4.
		InitWheel();
		
		mAllPrizeNum = new byte[11];
		mAllPrizeLoc = new byte[11][];
		for(int i=0;i<11;i++)
		{
			mAllPrizeNum[i] = 0;
			mAllPrizeLoc[i] = new byte[4];
			for(int j=0;j<4;j++)
			{
				mAllPrizeLoc[i][j] = 255;
			}
		}
		mPrizeFrame = new GameObject[26];
		mPrizeBG = new UISprite[26];
		for(byte i=0;i<26;i++)
		{
			// Slot objects are children named "Prize/1" to "Prize/26". The lit-or-dark background
			// is each slot's child "1".
			mPrizeFrame[i] = transform.Find("Prize/" + (i+1).ToString()).gameObject;
			mPrizeBG[i] = transform.Find("Prize/" + (i+1).ToString() + "/1").GetComponent<UISprite>();
			byte PrizeKind = IndexPrize[i];
			byte PrizeIndex = mAllPrizeNum[PrizeKind];
			mAllPrizeLoc[PrizeKind][PrizeIndex] = i;
			mAllPrizeNum[PrizeKind]++;
		}
		
		//====================================
		mTotalWin = transform.Find("InfoNum/01").gameObject.AddComponent<OUINum>();
		mBetNum = transform.Find("InfoNum/02").gameObject.AddComponent<OUINum>();
		mTimes = transform.Find("InfoNum/03").gameObject.AddComponent<OUINum>();
		mTotalWin.Init("UIN2_0",eNumKind.LITE);
		mBetNum.Init("UIN2_0",eNumKind.LITE);
		mTimes.Init("UIN2_0",eNumKind.HIDE);
	}
	
	/// <summary>
	/// Hides the wheel group, attaches an OHulaWheel to each of the four wheel parts "01".."04",
	/// and caches the prize pictures and tassels in a hidden state.
	/// </summary>
	private void InitWheel()
	{
		mWheelBase = mUI.FindChild("Item_HulaSlot/BonusWheel");
		mWheelBase.transform.localScale = Vector3.zero;
		mSlotWheel = new OHulaWheel[4];
		for(int i=0; i<4; ++i)
		{
			string PartName = "Item_HulaSlot/BonusWheel/" + (i+1).ToString("00");				
			mSlotWheel[i] = mUI.FindChild(PartName).gameObject.AddComponent<OHulaWheel>();
			mSlotWheel[i].InitSet(i);
		}
		
		//Prize圖
		mPrizeBase = transform.Find("PrizePic").gameObject;
		
		//10個預製物件
		if(mPrizePic == null)
		{
			// Prize pictures are indexed [wheel][Lottery value − 1], so Lottery values 1..10 map
			// to children "1".."10" of each wheel's picture group.
			mPrizePic = new UISpriteAnimation[4][];
			for(int j=0; j<4; ++j)
			{
				mPrizePic[j] = new UISpriteAnimation[10];
				for(int k=0;k<10;++k)
				{
					string PartName = "PrizePic/" + (j+1).ToString("D2");
					PartName += "/" + (k+1).ToString();
					mPrizePic[j][k] = transform.Find(PartName).GetComponent<UISpriteAnimation>();
					mPrizePic[j][k].gameObject.SetActive(false);
				}
			}
		}
		
		//優雅的絲帶
		mTasselMat = new GameObject[4];
		for(int i=0;i<4;i++)
		{
			mTasselMat[i] = transform.Find("Tassel/" + (i+1).ToString()).gameObject;
			mTasselMat[i].SetActive(false);
		}
	}
	
	//=============================================================
	protected void Update()
	{
		// Does nothing until the slot UI has finished initialising. The order within a frame is:
		// step the light, paint it, then advance the payout display.
		if(BaseUI == null || BaseUI.Slot == null || BaseUI.Slot.IsInitFinish == false)
			return;
		
		Running();
		MovePrizeLoc();
		ShowPrize();
	}
	//=============================================================
	
	public void MovePrizeLoc()
	{
		// Paints the lit slot red at 1.1× scale and every other slot black at normal scale. It
		// only writes when a colour differs, and only while the light is running.
		if(mRunStep == 0)
			return;
		for(byte i=0;i<26;i++)
		{
			if(mNowPrizeIndex == i)
			{
				if(mPrizeBG[i].color != Color.red)
				{
					mPrizeBG[i].color = Color.red;
					mPrizeFrame[i].transform.localScale = new Vector3(1.1f,1.1f,1.1f);
				}
			}
			else
			{
				if(mPrizeBG[i].color != Color.black)
				{
					mPrizeBG[i].color = Color.black;
					mPrizeFrame[i].transform.localScale = Vector3.one;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Advances the light one slot, wrapping 25 back to 0, and plays the step sound.
	/// </summary>
	private void MoveOne()
	{
		mNowPrizeIndex = (byte)((mNowPrizeIndex+1)%26);
		BaseUI.Slot.mAud_BonusRun.PlayOneShot();
	}
	
	/// <summary>
	/// Steps the light until it lands on the prize. Step 1 eases in, step 2 reaches full speed, and
	/// step 3 waits for the wheels. Step 4 chooses a target slot, step 6 takes four fixed slowing
	/// steps, step 7 creeps to a prize slot, and step 8 finishes. SetGameStart begins it by setting
	/// step 1.
	/// </summary>
	public void Running()
	{
		if(mRunStep == 0)
			return;
		
		// The threshold per step rises as the light slows: 0.15 up to step 4, 0.175 in steps 5 and
		// 6, 0.2 from step 7. At 90°, mKegTime grows by 3 per second, giving one step every 0.05
		// s.
		float fOnceTime = 0.15f;
		float fWaveValue = 3;
		float fWaveTime = 0.5f;//1秒幾度
		if(mRunStep > 4)
			fOnceTime = 0.175f;
		if(mRunStep > 6)
			fOnceTime = 0.2f;
		//起步
		if(mRunStep == 1)
		{
			// The angle climbs at 90/0.5 = 180° per second, so it passes 45° after about 0.25 s.
			mCHGTime += RightAngle/fWaveTime*Time.deltaTime;
			float Radian = (float)(mCHGTime*Math.PI/180);
			mKegTime += fWaveValue*(float)Math.Sin(Radian)*Time.deltaTime;
			if(mKegTime >= fOnceTime)
			{
				MoveOne();
				mKegTime = 0;
				// Moving to the next phase is only checked on a frame that takes a step, so the
				// angle may overshoot 45° a little.
				if(mCHGTime >= RightAngle*0.5f)
				{
					mRunStep = 2;
				}
			}
		}
		//加速
		else if(mRunStep == 2)
		{
			mCHGTime += RightAngle/fWaveTime*Time.deltaTime;
			float Radian = (float)(mCHGTime*Math.PI/180);
			mKegTime += fWaveValue*(float)Math.Sin(Radian)*Time.deltaTime;
			if(mKegTime >= fOnceTime)
			{
				MoveOne();
				mKegTime = 0;
				// The angle is clamped to exactly 90° so that sin is 1 and step 3 runs at a
				// constant rate.
				if(mCHGTime >= RightAngle)
				{
					mCHGTime = RightAngle;
					mRunStep = 3;
				}
			}
		}
		//等待最後
		else if(mRunStep == 3)
		{
			float Radian = (float)(mCHGTime*Math.PI/180);
			mKegTime += fWaveValue*(float)Math.Sin(Radian)*Time.deltaTime;
			if(mKegTime >= fOnceTime)
			{
				MoveOne();
				mKegTime = 0;
				// Once every wheel reports WheelStage 0, the spin result is taken to be available
				// and step 4 can read PrizeResult.
				if(GetWheelEnd())
				{
					//結果出來了?
					mPreStopNum = 0;
					mPreStopIndex = 0;
					mRunStep = 4;
				}
			}
		}
		//減速計算前-設定定量型收尾
		else if(mRunStep == 4)
		{
			// Runs within a single frame. If the kind has no slots (kinds 1 and 10), it logs and
			// returns without changing mRunStep, so the same check repeats on the next frame.
			byte PrizeKind = BaseUI.Slot.PrizeResult.PrizeKind;
			//檢查是否有這種Prize
			if(mAllPrizeNum[PrizeKind] <= 0)
			{
				Debug.Log("Hula Bonus Prize Error!!!!");
				return;
			}
			// Forward distance to the kind's slot. A distance of zero or less gets 26 added, so
			// the slot currently lit counts as a full lap away. Example: light at 20 and kind 0
			// gives distances 6, 14, 19 and 1, so slot 21 is chosen.
			int PreStop = mAllPrizeLoc[PrizeKind][0] - mNowPrizeIndex;
			mDesPrizeIndex = mAllPrizeLoc[PrizeKind][0];
			if(PreStop <= 0)
				PreStop += 26;
			mPreStopNum = (byte)PreStop;
			//挑最近的地點
			for(int i=1;i<mAllPrizeNum[PrizeKind];i++)
			{
				PreStop = mAllPrizeLoc[PrizeKind][i] - mNowPrizeIndex;
				if(PreStop <= 0)
					PreStop += 26;
				if(mPreStopNum > PreStop)
				{
					mPreStopNum = (byte)PreStop;
					mDesPrizeIndex = mAllPrizeLoc[PrizeKind][i];
				}
			}
			// Sets up four slowing steps, each cutting the angle by 90/4 = 22.5°. Control goes
			// straight to step 6.
			mPreStopR1 = 4;
			mSlowRate1 = RightAngle;//4步
			mSlowOnce1 = mSlowRate1/mPreStopR1;
			mKegTime = 0;
			mRunStep = 6;
		}
		//v5預定速度跑
		else if(mRunStep == 5)
		{
			float Radian = (float)(mCHGTime*Math.PI/180);
			mKegTime += fWaveValue*(float)Math.Sin(Radian)*Time.deltaTime;
			if(mKegTime >= fOnceTime)
			{
				MoveOne();
				mKegTime = 0;
				
				if(mPreStopIndex == mNowPrizeIndex)
				{
					mKegTime = 0;
					mRunStep = 6;
				}
				
			}
		}
		//固定步數型減速(2)
		else if(mRunStep == 6)
		{
			float Radian = (float)(mCHGTime*Math.PI/180);
			mKegTime += fWaveValue*(float)Math.Sin(Radian)*Time.deltaTime;
			if(mKegTime >= fOnceTime)
			{
				MoveOne();				
				if(mPreStopR1 > 0)
					mPreStopR1--;
				// The angle falls 90 → 67.5 → 45 → 30 and is floored at 30°. There sin is 0.5, so
				// with a 0.2 threshold a step comes about every 0.133 s.
				if(mCHGTime - mSlowOnce1 <= RightAngle/3)
				{
				    mCHGTime = RightAngle/3;
				}
				else
					mCHGTime -= mSlowOnce1;
				mKegTime = 0;
				if(mPreStopR1 == 0)
				{
					mRunStep = 7;
				}
				
			}
		}
		//固定次數型減速
		else if(mRunStep == 7)
		{
			float Radian = (float)(mCHGTime*Math.PI/180);
			mKegTime += fWaveValue*(float)Math.Sin(Radian)*Time.deltaTime;
			if(mKegTime >= fOnceTime)
			{
				MoveOne();
				if(mCHGTime - mSlowOnce1 <= RightAngle/3)
				{
				    mCHGTime = RightAngle/3;
				}
				else
					mCHGTime -= mSlowOnce1;
				mKegTime = 0;
				// Stops on the chosen slot or on any slot of the result's kind. The four fixed
				// steps may already have passed the chosen slot, so the light can stop on a later
				// slot of the same kind.
				if(mNowPrizeIndex == mDesPrizeIndex)
				{
					mRunStep = 8;
				}
				else
				{
					byte PrizeKind = BaseUI.Slot.PrizeResult.PrizeKind;
					for(int i=0;i<mAllPrizeNum[PrizeKind];i++)
					{
						if(mNowPrizeIndex == mAllPrizeLoc[PrizeKind][i])
						{
							mRunStep = 8;
						}
					}
				}
			}
		}
		else if(mRunStep == 8)
		{
			// Paints the final slot once more, then returns to step 0, which also stops
			// MovePrizeLoc.
			for(byte i=0;i<26;i++)
			{
				if(mNowPrizeIndex == i)
				{
					if(mPrizeBG[i].color != Color.red)
					{
						mPrizeBG[i].color = Color.red;
						mPrizeFrame[i].transform.localScale = new Vector3(1.1f,1.1f,1.1f);
					}
				}
				else
				{
					if(mPrizeBG[i].color != Color.black)
					{
						mPrizeBG[i].color = Color.black;
						mPrizeFrame[i].transform.localScale = Vector3.one;
					}
				}
			}
			
			mRunStep = 0;
		}		
	}

	/// <summary>
	/// Hides the wheel, shows the picture group with each wheel's Lottery picture still, and starts
	/// ShowPrize at step 1.
	/// </summary>
	public void SetGoalPrize()
	{
		mWheelBase.transform.localScale = Vector3.zero;
		mPrizeBase.transform.localScale = Vector3.one;
		for(int i=0; i<4; ++i)
		{			
			byte PreSetNum = BaseUI.Slot.PrizeResult.Lottery[i];
			// Lottery values outside 1..10 have no picture and are skipped. The same guard appears
			// wherever mPrizePic is indexed.
			if(PreSetNum <= 0 || PreSetNum > 10)
				continue;
			mPrizePic[i][PreSetNum-1].ResetToStop();
			mPrizePic[i][PreSetNum-1].gameObject.SetActive(true);
		}
		mShowStep = 1;
	}
	
	/// <summary>
	/// Payout display. Step 1 starts the animations and count-ups, or goes to step 4 on a rate of
	/// 0. Step 2 commits the total, step 3 stops the animations, and step 4 blinks the counter.
	/// Step 5 either ends the bonus through steps 6 and 7 or pays out directly. Step 255 waits and
	/// then calls ReNewRound.
	/// </summary>
	public void ShowPrize()
	{
		if(mShowStep == 0)
		{
			return;
		}
		// Counts down the shared timer that the branches below check for less than 0.
		mKegTime -= Time.deltaTime;
		//Prize動畫
		if(mShowStep == 1)
		{
			//沒數獎,閃3次
			if(BaseUI.Slot.PrizeRate <= 0)
			{
				// Steps 2 and 3 are skipped here, so the still pictures from SetGoalPrize stay
				// shown until ReNewRound hides them.
				mShowStep = 4;
				return;
			}
			//啟動獎項動畫
			for(int i=0; i<4; ++i)
			{
				byte PreSetNum = BaseUI.Slot.PrizeResult.Lottery[i];
				// Only wheels whose Lottery value equals the winning PrizeKind animate and show
				// their tassel.
				if(PreSetNum != BaseUI.Slot.PrizeResult.PrizeKind)
					continue;
				if(PreSetNum <= 0 || PreSetNum > 10)
					continue;
				mPrizePic[i][PreSetNum-1].ResetToBeginning();
				//啟動絲帶
				mTasselMat[i].SetActive(true);
			}
			// Example: rate 5 and bet 20 give 100. The total display counts from mBonusTotal up to
			// mBonusTotal + 100 over 0.8 s, and the 1 s timer lets that finish.
			mOneceTotal = BaseUI.Slot.PrizeRate*BaseUI.Slot.BetNum;
			int FromValue = mBonusTotal;
			int ToValue = mBonusTotal+mOneceTotal;
			mTotalWin.NumJumper(FromValue, ToValue, 0.8f); //0.8秒的Value
			BaseUI.Slot.GetNum.NumJumper(0, mOneceTotal, 0.8f);
			mKegTime = 1;
			mShowStep = 2;
		}
		else if(mShowStep == 2)
		{
			if(mKegTime < 0)
			{
				mBonusTotal = mBonusTotal+mOneceTotal;//這樣子上次跳躍的數值才不會跑掉
				mTotalWin.StopNumJumper();
				// The display is capped at 999999, but mBonusTotal itself keeps the full sum.
				if(mBonusTotal > 999999)
					mTotalWin.Value = 999999;
				else
					mTotalWin.Value = mBonusTotal;
				BaseUI.Slot.GetNum.StopNumJumper();
				BaseUI.Slot.GetNum.Value = mOneceTotal;
				
				mKegTime = 0.2f;
				mShowStep = 3;
			}
		}
		else if(mShowStep == 3)
		{
			if(mKegTime < 0)
			{
				for(int i=0; i<4; ++i)
				{
					byte PreSetNum = BaseUI.Slot.PrizeResult.Lottery[i];
					if(PreSetNum <= 0 || PreSetNum > 10)
						continue;
					mPrizePic[i][PreSetNum-1].ResetToStop();
					if(mTasselMat[i].activeSelf)
					{
						mTasselMat[i].SetActive(false);
					}
				}
				// This timer value is not waited on, because step 5 acts on its first frame.
				mKegTime = 0.1f;
				mShowStep = 5;
			}
		}
		else if(mShowStep == 4)
		{
			// Step 4 is reached only when the prize rate is 0. With kind 0 the coroutine is
			// started once and sets step 5 after 0.8 s.
			if(BaseUI.Slot.PrizeResult.PrizeKind == 0)
			{
				//閃爍特效
				if(!mBlinkRunning)
				{
					mBlinkRunning = true;
					StartCoroutine(SetSSTimes());
				}
			}
			else
			{
				mShowStep = 5;
			}
		}
		else if(mShowStep == 5)
		{
			// If the bonus is over, the accumulated total is shown first (step 6). Otherwise this
			// spin's win is paid into the coin display at once and the round restarts after 0.95
			// s.
			if(BaseUI.Slot.CheckIsBonusOver())
			{
				mShowStep = 6;
			}
			else
			{
				BaseUI.Slot.GetNum.NumJumper(mOneceTotal, 0, 0.8f);
				int FromValue2 = BaseUI.Slot.PlayerCoin.Value;
				int ToValue2 = BaseUI.Slot.PlayerHaveChip;
				BaseUI.Slot.PlayerCoin.NumJumper(FromValue2, ToValue2, 0.8f);
				mKegTime = 0.95f; //停一秒
				mShowStep = 255; //6.直接複不需要下一步的跳分
			}
		}
		//開始呈現Bonus時間跳分
		else if(mShowStep == 6)
		{
			//錢數顯示出來並跳動
			BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive(true);
			BaseUI.Slot.BonusMoney.gameObject.SetActive(true);
			
			BaseUI.Slot.BonusMoney.Value = 0;
			// Counts the bonus total up over 2.3 s, and the 2.5 s wait lets both the count and the
			// coin effect finish before step 7.
			BaseUI.Slot.BonusMoney.NumJumper(0, mBonusTotal, 2.3f);
			BaseUI.Slot.DoEffect("Effect_Coin", 2.5f);
			mKegTime = 2.5f;
			mShowStep = 7;
		}
		else if(mShowStep == 7)
		{
			if(mKegTime < 0)
			{
				// Sets the exact final value in case the count-up was still running, then does the
				// same payout as step 5.
				BaseUI.Slot.BonusMoney.StopNumJumper();
				BaseUI.Slot.BonusMoney.Value = mBonusTotal;
				BaseUI.Slot.GetNum.NumJumper(mOneceTotal, 0, 0.8f);
				BaseUI.Slot.mAud_GetCoin.PlayOneShot();
				int FromValue2 = BaseUI.Slot.PlayerCoin.Value;
				int ToValue2 = BaseUI.Slot.PlayerHaveChip;
				BaseUI.Slot.PlayerCoin.NumJumper(FromValue2, ToValue2, 0.8f);
				mKegTime = 0.95f; //停一秒
				mShowStep = 255; //8.檢查是否已經沒有錢了,或是否再玩一次
			}
		}
		else if(mShowStep == 255)
		{
			// After the last wait, ReNewRound sets mShowStep to 0, which ends this state machine.
			if(mKegTime < 0)
			{
				ReNewRound();
			}
		}
	}
	
	//2016/02/03 Trigger數值閃爍
	private IEnumerator SetSSTimes()
	{
		// Shows the current game count, then hides and reshows it twice at 0.2 s intervals, 0.8 s
		// in all, before handing ShowPrize on to step 5.
		mTimes.Value = BaseUI.Slot.GameCount;			
		yield return new WaitForSeconds(0.2f);
		mTimes.gameObject.SetActive(false);							
		yield return new WaitForSeconds(0.2f);
		mTimes.gameObject.SetActive(true);							
		yield return new WaitForSeconds(0.2f);
		mTimes.gameObject.SetActive(false);							
		yield return new WaitForSeconds(0.2f);
		mTimes.gameObject.SetActive(true);							
		mBlinkRunning = false;
		mShowStep = 5;
		yield break;
	}
	
	/// <summary>
	/// Resets the display and the spin state for the next spin. It shows the wheel again and hides
	/// the prize pictures, tassels and bonus money. mBonusTotal and the lit slot are left
	/// unchanged, so winnings keep adding up across spins.
	/// </summary>
	public void ReNewRound()
	{
		mShowStep = 0;
		mBlinkRunning = false;
		if(!mTimes.gameObject.activeSelf)		
			mTimes.gameObject.SetActive(true);
		mTimes.Value = BaseUI.Slot.GameCount;
		//檢查也總金額
		if(BaseUI.Slot.CheckIsBonusOver())
		{
			// The win display is only zeroed when the bonus is over. Between spins it keeps the
			// running total.
			mTotalWin.StopNumJumper();
			mTotalWin.Value = 0;
		}
		BaseUI.Slot.GetNum.StopNumJumper();
		BaseUI.Slot.GetNum.Value = 0;
		BaseUI.Slot.PlayerCoin.StopNumJumper();
		BaseUI.Slot.PlayerCoin.Value = BaseUI.Slot.PlayerHaveChip;
		
		//更新輪子和獎項
		mWheelBase.transform.localScale = Vector3.one;
		// Relies on PrizeResult.Lottery still holding the last result, so it can find which
		// pictures to hide.
		for(int i=0;i<4;i++)
		{
			byte PreSetNum = BaseUI.Slot.PrizeResult.Lottery[i];
			if(PreSetNum <= 0 || PreSetNum > 10)
				continue;
			if(mPrizePic[i][PreSetNum-1].gameObject.activeSelf)
			{
				mPrizePic[i][PreSetNum-1].gameObject.SetActive(false);
			}
			//優雅的絲帶
			if(mTasselMat[i].activeSelf)
				mTasselMat[i].SetActive(false);
		}
		mPrizeBase.transform.localScale = Vector3.zero;
		if(BaseUI.Slot.BonusMoneyTitle.gameObject.activeSelf)
			BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive(false);
		if(BaseUI.Slot.BonusMoney.gameObject.activeSelf)
			BaseUI.Slot.BonusMoney.gameObject.SetActive(false);
		// Clears the light's motion state. mRunStep 0 stops both Running and MovePrizeLoc.
		mDesPrizeIndex = 0;
		mRunStep = 0;
		mKegTime = 0;
		mCHGTime = 0;
		mPreStopNum = 0;
		mPreStopR1 = 0;
		mPreStopR2 = 0;
		mPreStopIndex = 0;
		mSlowRate1 = 0;
		mSlowRate2 = 0;
		mOneceTotal = 0;
	}
	
	/// <summary>
	/// Starts all four wheels, then the light at step 1. Step 3 later waits for GetWheelEnd.
	/// </summary>
	public void SetGameStart()
	{
		for(int i=0; i<4; ++i)
		{
			mSlotWheel[i].WheelStage = 1;
		}
		mRunStep = 1;
	}
	
	/// <summary>
	/// True only when all four wheels report WheelStage 0.
	/// </summary>
	public bool GetWheelEnd()
	{
		for(int i=0; i<4; ++i)
		{
			if(mSlotWheel[i].WheelStage != 0)
				return false;
		}
		return true;
	}
	
	//如果在0的時候可以跳過Bonus Game
	public bool GetGameStage()
	{
		if(mRunStep == 0)
			return true;
		return false;
	}
	
	/// <summary>
	/// Entry setup for the bonus game: lights slot 0 and resets the round. It then takes over the
	/// normal game's round total as the starting bonus total.
	/// </summary>
	public void FirstInSet()
	{
		for(byte i=0;i<26;i++)
		{
			mPrizeFrame[i].transform.localScale = Vector3.one;
			mPrizeBG[i].color = Color.black;
		}
		mPrizeBG[0].color = Color.red;
		mNowPrizeIndex = 0;
		// ReNewRound runs before the total display is set, because it may zero that display.
		ReNewRound();
		mTotalWin.Value = BaseUI.Slot.mSlotNormal.RoundTotal; //會有之前一般遊戲的總金額
		mBonusTotal = BaseUI.Slot.mSlotNormal.RoundTotal;
		mBetNum.Value = BaseUI.Slot.BetNum;
		mTimes.Value = BaseUI.Slot.GameCount;
		BaseUI.Slot.mSlotNormal.RoundTotal = 0; //歸零沒問題，因為這邊已經有保存
	}
	
	/// <summary>
	/// Scales this object and the wheel group separately, since the wheel is found through mUI and
	/// not under this transform.
	/// </summary>
	public void SetObjHide(bool vHide)
	{
		if(vHide)
		{
			transform.localScale = Vector3.zero;
			mWheelBase.transform.localScale = Vector3.zero;
		}
		else
		{
			transform.localScale = Vector3.one;
			mWheelBase.transform.localScale = Vector3.one;
		}
	}
	
	
}
