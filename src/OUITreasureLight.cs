/*
 * Drives the treasure slot machine's lamp ring as a per-frame state machine keyed on the slot's
 * TreasureStatus and TreasureGameKind. In general mode the main lamp runs forward, speeding up,
 * then slowing down onto the server-given prize. The two three-lamp bottom rows then step until
 * both match their prize lamps. If the prize has light cycles, a coroutine switches to JP mode,
 * where the lamp runs backward for each bonus round and then once more to a random end position.
 * Control then returns to general mode in the BALANCE state. Many states hand off to coroutines
 * and park in CHANGEMODE, which does nothing, until the coroutine sets the next status.
 */
using UnityEngine;
using System.Collections;

public class OUITreasureLight : MonoBehaviour
{
	private TUI_TreasureSlot mUI;            // 寶箱機UI
	private OTreasureSlot mSlot;             // 寶箱機物件         
	private OShake mShake;                   // 震動物件
	
	private GameObject[] mFlashLight;        // 寶箱主跑燈
	private GameObject[] mFlashLightJP;      // 寶箱主跑燈
	private GameObject[] mBotLeftLight;      // 寶箱左下燈
	private GameObject[] mBotRightLight;     // 寶箱右下燈
	
	private float mDelayTime;                // 延遲時間
	private float mCheckTime;                // 判斷時間
	private byte  mFlashIdx;                 // 跑燈索引值
	private byte[] mFlashBonusIdx;           // bonus跑燈索引值
	private byte  mTempFlashIndex;           // 特別用的跑燈索引值
	/// <summary>
	/// Lamp index at the start of the current general round; SetFlashLight only draws the trailing
	/// lamp while the running index is above it.
	/// </summary>
	private byte  mLastGameGoal = 0;         // 最後禮物箱索引位置
	private byte  mBotRightIdx;              // 右下跑燈索引值
	private byte  mBotLeftIdx;               // 左下跑燈索引值
	public float  mControlTime = 0.5f;       // 控制跑燈時間
	public float  mStepTime = 0.25f;         // 一般速度跑燈時間
	private float mSpeedCheckTime;           // 控制原速度的時間
	private byte  mTurningTime = 0;          // 總共走幾圈
	private float mLastStep = 0.33f;         // 每次移動格子時間
	private float mRunningLight;             // 跑燈秒數
	private byte  mSlowMark = 0;             // 速度控制
	
	private byte  mSlowCheck;                // 速度檢查
	private byte  mBonusIdx;                 // bonus控制
	/// <summary>
	/// Number of steps (6 or 7) the slow phase takes to reach the prize lamp; CheckGoal triggers
	/// the slowdown when the lamp is exactly this many steps before it.
	/// </summary>
	private byte  mGoalStop;                 // 使剩餘步數
	private int   mBonusMoney;               // bonus幣值
	private bool  mIsBonusEnd = false;       // bonus結束獎
	private byte  mStopBonusIdx;             // 結束轉盤轉到的索引值
	private bool  mSetBoxEffect = false;     // 設定打開寶箱特效
	public byte   mTempGoal = 0;                   // 暫時禮物箱獎項位置
	public byte   mTempBotLeft = 0;                // 暫時左下燈獎項位置
	public byte   mTempBotRight = 0;               // 暫時右下燈獎項位置
	/// <summary>
	/// Running count of gold coins added through SetGoldCoinEffect; cleared when a general round
	/// starts after server data arrives.
	/// </summary>
	private int mTotalCoinCreated;
	// Use this for initialization
	void Start()
	{
		// mUI is used later for the bonus money display and as the parent of loaded effects, so
		// the TreasureSlot UI must already be registered when this starts.
		mUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
		
		//----- 產生跑燈 -----
		mFlashLight = new GameObject[Const_Treasure._MAX_FLASHLIGHT];
		mFlashLightJP = new GameObject[Const_Treasure._MAX_FLASHLIGHT];
		mBotLeftLight = new GameObject[Const_Treasure._MAX_BOTLIGHT];
		mBotRightLight = new GameObject[Const_Treasure._MAX_BOTLIGHT];
		
		for (int i = 0; i < mFlashLight.Length; i++)
		{
			mFlashLight[i] = transform.Find("Light_1/" + (i + 1).ToString()).gameObject;
			mFlashLight[i].SetActive(false);
			mFlashLightJP[i] = transform.Find("Light_1_JP/" + (i + 1).ToString()).gameObject;
			mFlashLightJP[i].SetActive(false);
		}
		
		// 左下燈
		for (int j = 0; j < mBotLeftLight.Length; j++)
		{
			mBotLeftLight[j] = transform.Find("Light_2/" + (j + 1).ToString()).gameObject;
		}
		
		// 右下燈
		for (int j = 0; j < mBotRightLight.Length; j++)
		{
			// The right row shares the Light_2 parent with the left row and uses the child names
			// that follow it, starting at 4.
			mBotRightLight[j] = transform.Find("Light_2/" + (j + 4).ToString()).gameObject;
		}
		
		// 設定預設亮燈
		mFlashIdx = (byte)Random.Range(1, 24);
		
		// 設定預設亮燈
		mFlashBonusIdx = new byte[23];
		
		// 設定預設捨入燈
		mBotRightIdx = (byte)Random.Range(1, 3);
		// Random.Range with ints excludes the upper bound, so each bottom row starts on lamp 1 or
		// 2.
		mBotLeftIdx = (byte)Random.Range(1, 3);
		
		// 初始化
		DelayTime = 0f;
		mCheckTime = 0f;
		mRunningLight = 0f;
		mSpeedCheckTime = 2f;
		mTurningTime = 0;
		mLastStep = 0.33f;
		mSlowMark = 0;
		mLastGameGoal = mFlashIdx;
		mSetBoxEffect = false;
		
		// 震動物件
		mShake = gameObject.AddComponent<OShake>();
		
		// 亮燈
		StartCoroutine(SetDelayEffect(mFlashLight[mFlashIdx]));
		// With no time argument SetDelayEffect only switches the lamp on and ends, so these three
		// lamps stay lit.
		StartCoroutine(SetDelayEffect(mBotLeftLight[mBotLeftIdx]));
		StartCoroutine(SetDelayEffect(mBotRightLight[mBotRightIdx]));
		
		
		mSlowMark = 0;
	}
	
	
	/// <summary>
	/// 初始化
	/// </summary>
	public void Reset()
	{
		for (int i = 0; i < mFlashLight.Length; i++)
		{
			mFlashLight[i].SetActive(false);
			mFlashLightJP[i].SetActive(false);
		}
		// Leaves exactly one main lamp lit, at the current index, and no JP overlay lamp.
		mFlashLight[mFlashIdx].SetActive(true);
	}
	
	/// <summary>
	/// 寶箱機物件
	/// </summary>
	public OTreasureSlot Slot
	{
		get { return mSlot; }
		// Update reads Slot without a null check, so Slot must be assigned before the first frame.
		set { SetSlot(value); }
	}
	
	/// <summary>
	/// 延遲時間
	/// </summary>
	public float DelayTime
	{
		get { return mDelayTime; }
		set { SetDelayTime(value); }
	}
	
	/// <summary>
	/// 判斷時間
	/// </summary>
	/// <value>The check time.</value>
	public float CheckTime
	{
		get { return mCheckTime; }
		set { mCheckTime = value; }
	}
	
	/// <summary>
	/// 跑燈時間
	/// </summary>
	/// <value>The running light.</value>
	public float RunningLight
	{
		get { return mRunningLight; }
		set { mRunningLight = value; }
	}
	
	/// <summary>
	/// 控制原速度時間
	/// </summary>
	/// <value>The speed check time.</value>
	public float SpeedCheckTime
	{
		get { return mSpeedCheckTime; }
		set { mSpeedCheckTime = value; }
	}
	
	/// <summary>
	/// 控制標記
	/// </summary>
	/// <value>The slow mark.</value>
	public byte SlowMark
	{
		get { return mSlowMark; }
		set { mSlowMark = value; }
	}
	
	/// <summary>
	/// 最後跑燈索引位置
	/// </summary>
	/// <value>The flash index.</value>
	public byte FlashIdx
	{
		get { return mFlashIdx; }
		set { mFlashIdx = value; }
	}
	
	/// <summary>
	/// 產生goldcoin的個數
	/// </summary>
	public int TotalCoinCreated
	{
		get {return mTotalCoinCreated; }
	}
	
	/// <summary>
	/// 最後速度
	/// </summary>
	/// <value>The last step.</value>
	public float LastStep
	{
		get { return mLastStep; }
		set { mLastStep = value; }
	}
	
	#region 當前update函式
	/// <summary>
	/// 每幀依遊戲模式執行跑燈機制
	/// </summary>
	void Update()
	{
		// Relies on the enum order: every status declared before WAIT_RESULT leaves the lamps
		// idle.
		if (Slot.TreasureStatus < eTreasureStatus.WAIT_RESULT)
			return;
		
		// 跑燈機制判斷
		if (Slot.TreasureGameKind == eTreasureGameKind.FGMKind_General)
		{
			OnLightRunning(Slot.TreasureStatus, Time.deltaTime);
		}
		else 
		{
			OnLightReverseRunning(Slot.TreasureStatus, Time.deltaTime);
		}
	}
	#endregion
	
	#region 一般跑燈模式
	/// <summary>
	/// 跑燈機制
	/// </summary>
	/// <param name="vStatus">v status.</param>
	/// <param name="vDeltaTime">v delta time.</param>
	private void OnLightRunning(eTreasureStatus vStatus, float vDeltaTime)
	{
		switch (vStatus)
		{
		// 不動
		case eTreasureStatus.NONE:
			break;
			
		// 壓注
		case eTreasureStatus.BET:
			break;
			
		// 開始
		case eTreasureStatus.STARTUP:
			DelayTime += vDeltaTime;
			// STARTUP keeps waiting here until the server result is in; only then are the prize
			// targets copied and the round state cleared.
			if (Slot.GetServerdata)
			{
				Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP1;
				DelayTime = 0f;
				mRunningLight = 0f;
				mCheckTime = 0f;
				mLastGameGoal = mFlashIdx;
				mSetBoxEffect = false;
				mTotalCoinCreated = 0;
				mLastStep = 0.33f;
				// Gives 6 or 7, because the upper bound is exclusive.
				mGoalStop = (byte)Random.Range(6, 8);
				mTempGoal = Slot.PrizeData.PrizeKind; 
				mTempBotLeft = Slot.PrizeData.PrizeLight1;
				mTempBotRight = Slot.PrizeData.PrizeLight2;
				mBotLeftIdx = mTempBotLeft;
				// The bottom rows start from their prize indices, but SetFlashLight steps both
				// rows on every main-lamp step, so they have usually moved off target by STOPDOWN.
				mBotRightIdx = mTempBotRight;
			}
			break;
			
		// 快速跑燈
		case eTreasureStatus.STARTUPSTEP1:
			mRunningLight += vDeltaTime;
			// Fast phase: each step shortens the interval by 0.03 s, e.g. 0.33, 0.30, 0.27 …,
			// until it is held at 0.03 s after about ten steps.
			if(mRunningLight >= mLastStep)
			{
				mRunningLight = 0f;
				SetFlashLight();
				Slot.PlaySound(5);
				mLastStep -= 0.03f;
				mTurningTime++;
				if (mLastStep <= 0.03)
				{
					mLastStep = 0.03f;
				}
			}
			
			// 一般模式		
			if(Slot.SendandRcv == 3 && mTurningTime >= 64 && CheckGoal())
			{
				// Slowdown starts only after the server exchange reaches 3, at least 64 steps have
				// run, and the lamp is exactly mGoalStop steps before the prize lamp.
				Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP4;
				DelayTime = 0f;
				mRunningLight = 0f;
				mTurningTime = 0;
				// Slow phase starts at mStepTime (0.25 s by default).
				mLastStep = mStepTime;
			}
			break;
			
		// 正常跑燈2
		case eTreasureStatus.STARTUPSTEP2:
			break;
			
		// 正常跑燈3
		case eTreasureStatus.STARTUPSTEP3:
			break;
			
		// 特別慢速跑燈
		case eTreasureStatus.STARTUPSTEP4:
			mRunningLight += vDeltaTime;
			if(mRunningLight >= mLastStep)
			{
				mRunningLight = 0f;
				SetFlashLight();
				if (mFlashIdx == mTempGoal)
				{
					Slot.PlaySound(7);
				}
				else
				{
					Slot.PlaySound(5);
				}
				
				// Each slow step is 1.25 times longer than the last, e.g. 0.25, 0.3125, 0.390625
				// s.
				mLastStep += mLastStep / 4f;
			}
			
			// Checked every frame, not only on a step, so the state switches the frame the lamp
			// lands on the prize.
			if(mFlashIdx == mTempGoal)
			{
				Slot.TreasureStatus = eTreasureStatus.STOPDOWN;
				mRunningLight = 0f;
			}
			break;
			
		// 停燈
		case eTreasureStatus.STOPDOWN:
			mRunningLight += vDeltaTime;
			if(mRunningLight >= mLastStep)
			{
				mRunningLight = 0f;
				
				// Each bottom row stops stepping once it matches its prize lamp; the step sound is
				// played only for the right row.
				if (!CheckBotGoal(1))
				{
					SetBotFlashLight(1);
				}
				
				if (!CheckBotGoal(2))
				{
					SetBotFlashLight(2);
					Slot.PlaySound(5);
				}
			
				// Argument 3 checks both rows; the prize is credited once, on the step where both
				// rows are on target.
				if (CheckBotGoal(3))
				{
					// 要開始算錢
					if (Slot.TreasureLightData.PrizeLightCycle > 0)
					{
						// A prize with light cycles goes through the bonus path; without cycles it
						// goes straight to balance.
						Slot.TreasureStatus = eTreasureStatus.STOPDOWN2;
					}
					else 
					{
						Slot.TreasureStatus = eTreasureStatus.BALANCE;
					}
					
					Slot.DoSetGetCount(Slot.GetPrizeMoney);
					Slot.TreasureMachine.SetEffectByLightPrize(Slot.PrizeColorKind);
				}
			}
			break;
		
		// 特別慢速跑燈
		case eTreasureStatus.STOPDOWN2:
			// Waits for TreasureBar2 to finish before the bonus starts; CHANGEMODE then holds the
			// state until ReadyBonus sets STARTUP.
			if (Slot.TreasureBar2.IsRunning == false)
			{	
				Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;
				StartCoroutine(ReadyBonus());
			}
			break;
		// Parking state: nothing runs here while a coroutine owns the sequence.
		case eTreasureStatus.CHANGEMODE:
			break;
		case eTreasureStatus.BALANCE:
				// BALANCE is also reached when JP mode hands control back to general mode, so this
				// branch finishes bonus rounds too.
				if (Slot.TreasureBar2.IsRunning == false)
				{
					if (Slot.OnceMoreKind > 0)
					{
						Slot.PlaySound(14);
						Slot.TreasureMachine.SetOnceMore(Slot.OnceMoreKind);
						Reset();
						Slot.OnceMoreStartUp();
						Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;		// 為了不要進到STARTUP2
						Slot.IsOnceMoreSaveBet = true;
					}
					else
					{
						Slot.TreasureStatus = eTreasureStatus.END;
						Reset();
					}
				}
			break;
		case eTreasureStatus.END:
			if (Slot.LottoryMoney > 0)
			{
				Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;
				StartCoroutine(GetLottory());
			}
			else
			{
				// DelayTime builds up only while in END with no lottery money, and drives the
				// 2-second auto-play pause.
				DelayTime += vDeltaTime;
			
				if(!Slot.IsWinMoney)
				{
					// Without a win the round ends at once.
					Slot.Send_End();
				}
				else if(Slot.IsAuto)
				{
					if (Slot.CheckStopAutoRunForTreasureSlot())
					{
						Slot.IsAuto = false;
						GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(116));

						return;
					}
					
					// In auto play, the next round is requested after 2 seconds unless a stop
					// condition opened the auto-stop UI.
					if(DelayTime >= 2f)
					{
						Slot.Send_End();
						DelayTime = 0f;
					}
					
				}
				else if (!mSetBoxEffect)
				{
					// In manual play the box effects are set only once, guarded by mSetBoxEffect,
					// while waiting in END.
					Slot.TreasureMachine.SetBoxEffect();
					Slot.TreasureMachine.SetTopBoxEffect();
					mSetBoxEffect = true;
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Load_s the lottory.
	/// </summary>
	/// <returns>The lottory.</returns>
	IEnumerator GetLottory()
	{
		// The full sequence takes about 6 seconds: the number counts up over 2 s, the coin effect
		// lasts 3 s, the money is credited at 3 s, and the display hides at 6 s before Send_End.
		Slot.BonusKind = 3;
		Slot.DoRecord((int)Slot.LottoryMoney);
		Slot.DoAutoStopInfo(1);

		mUI.BonusMoneyTitle.gameObject.SetActive(true);
		mUI.BonusMoney.gameObject.SetActive(true);
		mUI.BonusMoney.NumJumper(0, (int)Slot.LottoryMoney, 2f);				// 設定跳躍數字
		DoEffect("Effect_Coin", 3f);
		Slot.PlaySound(4);
		yield return new WaitForSeconds(3f);
		
		Slot.DoSetGetCount((int)Slot.LottoryMoney);
		
		yield return new WaitForSeconds(3f);
		mUI.BonusMoneyTitle.gameObject.SetActive(false);
		mUI.BonusMoney.gameObject.SetActive(false);
		Slot.Send_End();
	}
	
	/// <summary>
	/// 出現金色特效
	/// </summary>
	/// <param name="vName"></param>
	/// <param name="vTime"></param>
	/// <returns></returns>
	public void DoEffect(string vName, float vTime)
	{
		// The loading coroutine runs on the shared coroutine manager, not on this component.
		GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
	}
	
	/// <summary>
	/// 出現金色特效
	/// </summary>
	/// <param name="vName"></param>
	/// <param name="vTime"></param>
	/// <returns></returns>
	IEnumerator Load_Effect(string vName, float vTime)
	{
		TResObject vObj = new TResObject();
		
		string vPath = Application.persistentDataPath + "/Resources/" 
			+ GameInfo.LangPath + "Games/TreasureSlot/UIs/Effects/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj));
		
		GameObject vObject = vObj.Obj as GameObject;
		if (vObject != null)
		{
			// Setting transform.parent keeps the world position, so the prefab's local position,
			// rotation and scale are saved first and restored under the new parent.
			Vector3 vPosition = vObject.transform.localPosition;
			Vector3 vEuler = vObject.transform.localEulerAngles;
			Vector3 vScale = vObject.transform.localScale;
			
			vObject.transform.parent = mUI.Shell.Transform;
			vObject.transform.localPosition = vPosition;
			vObject.transform.localEulerAngles = vEuler;
			vObject.transform.localScale = vScale;
			
			vObject.GetComponent<Renderer>().sortingOrder = 1;
			// The effect object is destroyed vTime seconds after loading; if the bundle yields no
			// GameObject, nothing is shown.
			Destroy(vObject, vTime);
		}
		
		vObj.Dispose();
		vObj = null;
	}
	
	IEnumerator ReadyBonus()
	{
		// The JP lamp marks the landing position during the blink; the blink does not touch JP
		// lamps.
		mFlashLightJP[FlashIdx].SetActive(true);
		yield return StartCoroutine(BonusLightEffect());
		mFlashLight[FlashIdx].SetActive(true);
		// Switching the game kind makes Update use the reverse runner, starting from STARTUP with
		// bonus round 0.
		Slot.TreasureGameKind = eTreasureGameKind.FGMKind_JPMode;
		mBonusIdx = 0;
		// mBonusMoney is paid when this bonus round stops, in SetGetBonusCount.
		mBonusMoney = Slot.TreasureLightData.PrizeCoin[mBonusIdx];
		Slot.TreasureStatus = eTreasureStatus.STARTUP;
		mIsBonusEnd = false;
		mShake.DoShake(1f, 5);
		Slot.DoShake(1f, 5);
		
		GameInfo.GoldCoinMgr.Play();
		SetGoldCoinEffect(Slot.GetPrizeMoney);
	}
	
	IEnumerator BonusLightEffect()
	{
		// Two off-on-off blinks of 0.3 s each, then a 0.5 s pause: about 1.7 s in total, ending
		// with every main lamp off.
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < Const_Treasure._MAX_FLASHLIGHT; j++)
				mFlashLight[j].SetActive(false);
			yield return new WaitForSeconds(0.3f);
			for (int j = 0; j < Const_Treasure._MAX_FLASHLIGHT; j++)
				mFlashLight[j].SetActive(true);
			yield return new WaitForSeconds(0.3f);
			for (int j = 0; j < Const_Treasure._MAX_FLASHLIGHT; j++)
				mFlashLight[j].SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
	}
	#endregion
	
	#region 倒跑燈模式
	/// <summary>
	/// 跑燈機制
	/// </summary>
	/// <param name="vStatus">v status.</param>
	/// <param name="vDeltaTime">v delta time.</param>
	private void OnLightReverseRunning(eTreasureStatus vStatus, float vDeltaTime)
	{
		// 跑燈機制不能太過於流暢先做fix
		mSlowMark++;
		// mSlowMark is reset to 0 after each pass, so the increment leaves it at 1 and the return
		// is taken only if SlowMark was set to 255 from outside.
		if(mSlowMark < 1)
			return;
		
		mSlowMark = 0;
		
		switch(vStatus)
		{
		// 不動
		case eTreasureStatus.NONE:
			break;
			
		// 開始
		case eTreasureStatus.STARTUP:
			DelayTime += vDeltaTime;
			if(DelayTime >= 0.5f)
			{
				Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP1;
				DelayTime = 0f;
				mRunningLight = 0f;
				mCheckTime = 0f;
			}
			break;
			
		// 跑燈2
		case eTreasureStatus.STARTUPSTEP1:
			// STARTUPSTEP1 always moves on to STARTUPSTEP2 on the same frame; it may take one step
			// first.
			mCheckTime += vDeltaTime;
			if(mCheckTime <= mSpeedCheckTime)
			{
				// Within the first mSpeedCheckTime seconds the gain is mCheckTime² × deltaTime;
				// e.g. at 60 fps the first frame adds about 0.000004, far below deltaTime, so no
				// step is taken.
				mRunningLight += Mathf.Pow(mCheckTime, 2f) * vDeltaTime;
			}
			else
			{
				mRunningLight += vDeltaTime;
			}
			
			if(mRunningLight >= vDeltaTime) // 設定在這邊，不然前面等於5秒速度太快
			{
				mRunningLight = 0f;
				SetFlashLight();
				Slot.PlaySound(12);
			}
			
			// The unconditional change means this case runs for a single frame.
			Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP2;
			mRunningLight = 0f;
			break;
			
		// 變速
		case eTreasureStatus.STARTUPSTEP2:
			mCheckTime = 0f;
			SetFlashLight();
			Slot.PlaySound(12);
			Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP3;
			// In the final run after all bonus rounds, the target is the random end position;
			// otherwise it is the prize position of the current bonus round.
			if (mIsBonusEnd)
			{
				mTempGoal = mStopBonusIdx;
			}
			else
			{
				mTempGoal = Slot.TreasureLightData.PrizeKind[mBonusIdx];
			}
			break;
			
		// 最慢的跑燈
		case eTreasureStatus.STARTUPSTEP3:
			SetFlashLight();
			Slot.PlaySound(12);
			// In the reverse runner the lamp moves one position every frame; the slow phase starts
			// when the target is 4 or 5 steps behind the current lamp.
			if(CheckJumpGoal())
			{
				Slot.TreasureStatus = eTreasureStatus.STARTUPSTEP4;
			}
			break;
			
		// 最慢的跑燈
		case eTreasureStatus.STARTUPSTEP4:
			SetFlashLight();
			if (mFlashIdx == mTempGoal)
			{
				Slot.PlaySound(13);
			}
			else 
			{
				Slot.PlaySound(12);
			}
			
			// Arrival plays sound 13 instead of 12 and ends the run.
			if (mFlashIdx == mTempGoal)
			{
				Slot.TreasureStatus = eTreasureStatus.STOPDOWN;
			}
			break;
			
		// 停燈
		case eTreasureStatus.STOPDOWN:
			// 一定BONUS GAME
			if(Slot.TreasureLightData.PrizeLightCycle > mBonusIdx + 1)
			{
				// More bonus rounds remain: pay this round and let KeepBonus advance to the next
				// one.
				Slot.TreasureStatus = eTreasureStatus.STOPDOWN2;
				SetGetBonusCount();
			}
			else if(mIsBonusEnd)
			{
				Slot.TreasureStatus = eTreasureStatus.BALANCE;
				mBonusIdx = 0;
				Slot.PlaySound(14);
			}
			else
			{
				// Random.Range(1, 10) gives 1–9, so the end position is 9 for 6–9 (4 of 9
				// outcomes) and 21 for 1–5 (5 of 9).
				int vRound = Random.Range(1, 10);
				if (vRound > 5)
				{
					mStopBonusIdx = 9;
				}
				else
				{
					mStopBonusIdx = 21;
				}
				
				SetGetBonusCount();
				// StopBonus marks the bonus as ending and restarts the reverse run toward
				// mStopBonusIdx; the next STOPDOWN then takes the BALANCE branch.
				Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;
				StartCoroutine(StopBonus());
			}
			break;
			
		case eTreasureStatus.STOPDOWN2:
			// KeepBonus blinks, moves to the next bonus index and money, then restarts from
			// STARTUP.
			Slot.TreasureStatus = eTreasureStatus.CHANGEMODE;
			StartCoroutine(KeepBonus());
			break;
			
		case eTreasureStatus.CHANGEMODE:
			break;
			
		// 最後結算
		case eTreasureStatus.BALANCE:
			// mCheckTime was zeroed in STARTUPSTEP2 and not used since, so this waits about 3
			// seconds after entering BALANCE.
			mCheckTime += vDeltaTime;
			if(mCheckTime >= 3f)
			{
				mBonusIdx = 0;
				// The status stays BALANCE, so on the next frame the general runner's BALANCE case
				// takes over with the restored game kind.
				Slot.TreasureGameKind = eTreasureGameKind.FGMKind_General;
				mCheckTime = 0f;
				GameInfo.GoldCoinMgr.BackCoin();
				
				// Only bonuses of at least five light cycles with a positive total are recorded.
				if (Slot.TotalRunLightMoney > 0 && Slot.TreasureLightData.PrizeLightCycle >= 5)
				{
					Slot.BonusKind = 1;
					Slot.DoRecord(Slot.TotalRunLightMoney);
					GameInfo.SlotMgr.StartCount = true;
				}
			}
			break;
		}
	}
	
	IEnumerator StopBonus()
	{
		// Set before the blink so that STARTUPSTEP2 of the restarted run targets the end position.
		mIsBonusEnd = true;
		mFlashLightJP[FlashIdx].SetActive(true);
		yield return StartCoroutine(BonusLightEffect());
		// Restarting from STARTUP while still in JP mode runs one more backward pass.
		Slot.TreasureStatus = eTreasureStatus.STARTUP;
	}
	
	IEnumerator KeepBonus()
	{
		mFlashLightJP[FlashIdx].SetActive(true);
		yield return StartCoroutine(BonusLightEffect());
		// PrizeCoin must have an entry for each index up to PrizeLightCycle - 1, because the index
		// grows once per extra round.
		mBonusIdx++;
		mBonusMoney = Slot.TreasureLightData.PrizeCoin[mBonusIdx];
		Slot.TreasureStatus = eTreasureStatus.STARTUP;
	}
	
	void SetGetBonusCount()
	{
		mSlot.DoSetGetCount(mBonusMoney);
		SetGoldCoinEffect(mBonusMoney);
	}
	
	void SetGoldCoinEffect(int vMoney)
	{
		// Coins per payout: 0 gives 0, 1–29 (and negatives) give 2, 30–99 give 3, and 100 or more
		// give 5; e.g. 45 gives 3.
		int count = 2;
		if (vMoney >= 100)
		{
			count = 5;
		}
		else if (vMoney >= 30 && vMoney < 100)
		{
			count = 3;
		}
		else if (vMoney == 0)
		{
			count = 0;
		}
		else
		{
			count = 2;
		}
		// The same count is added to the running total and sent to the coin manager.
		mTotalCoinCreated += count;
		GameInfo.GoldCoinMgr.AddCoin(count);
	}
	
	#endregion
	
	/// <summary>
	/// 設定物件
	/// </summary>
	/// <param name="vSlot"></param>
	private void SetSlot(OTreasureSlot vSlot)
	{
		mSlot = vSlot;
	}
	
	/// <summary>
	/// 設定延遲時間
	/// </summary>
	/// <param name="vDelayTime">v delay time.</param>
	private void SetDelayTime(float vDelayTime)
	{
		mDelayTime = vDelayTime;
	}

	private IEnumerator SetDelayEffect(GameObject vObj, float vTime = 0f)
	{
		vObj.SetActive(true);
		if (vTime == 0)
			yield break;
		
		yield return new WaitForSeconds(vTime);
		vObj.SetActive(false);

		yield break;
	}
	
	/// <summary>
	/// 設定跑燈
	/// </summary>
	private void SetFlashLight()
	{
		// 一般遊戲跑燈方法
		if(Slot.TreasureGameKind == eTreasureGameKind.FGMKind_General)
		{
			// General mode clears the whole ring each step, so at most the current lamp and its
			// trailing lamp stay lit.
			for(int i = 0; i < Const_Treasure._MAX_FLASHLIGHT; i++)
			{
				mFlashLight[i].SetActive(false);
			}
			
			// The ring index wraps from 23 to 0, so the ring is treated as 24 lamps (0–23).
			mFlashIdx++;
			if(mFlashIdx > 23)
			{
				mFlashIdx = 0;
			}

			// The trailing lamp is shown only in the fast phase.
			if (Slot.TreasureStatus == eTreasureStatus.STARTUPSTEP1 || Slot.TreasureStatus == eTreasureStatus.STARTUPSTEP2)
			{
				// Uses int arithmetic, so the trail is drawn only while the index is above the
				// round's start; e.g. with start 5, index 6 lights lamp 5, but index 2 after
				// wrapping lights no trail.
				if (mFlashIdx - mLastGameGoal >= 1)
				{
					if (mFlashIdx != 0)
					{
						mTempFlashIndex = (byte)(mFlashIdx - 1);
					}
					else
					{
						mTempFlashIndex = 23;
					}
					mFlashLight[mTempFlashIndex].SetActive(true);
				}
			}
			
			mFlashLight[mFlashIdx].SetActive(true);

			SetBotFlashLight(1);
			SetBotFlashLight(2);
		}
		// JP遊戲跑燈方法
		else
		{
			// JP mode switches off only the current lamp, so other lamps keep their state; the
			// blink clears them all before this runs.
			mFlashLight[mFlashIdx].SetActive(false);
			if(mFlashIdx - 1 >= 0)
			{
				mFlashIdx--;
			}
			else
			{
				mFlashIdx = 23;
			}
			
			mFlashLight[mFlashIdx].SetActive(true);
		}
	}
	
	/// <summary>
	/// 設定底下燈
	/// </summary>
	/// <param name="vIndex">v index.</param>
	private void SetBotFlashLight(byte vIndex)
	{
		// Index 1 selects the left row; any other value steps the right row. Each row cycles 0, 1,
		// 2.
		if (vIndex == 1)
		{
			mBotLeftLight[mBotLeftIdx].SetActive(false);
			mBotLeftIdx++;
			if (mBotLeftIdx > 2)
			{
				mBotLeftIdx = 0;
			}
			mBotLeftLight[mBotLeftIdx].SetActive(true);
		}
		else
		{
			mBotRightLight[mBotRightIdx].SetActive(false);
			mBotRightIdx++;
			if (mBotRightIdx > 2)
			{
				mBotRightIdx = 0;
			}
			mBotRightLight[mBotRightIdx].SetActive(true);
		}
	}
	
	/// <summary>
	/// 檢查位置是否達到標準
	/// </summary>
	/// <returns><c>true</c>, if goal was checked, <c>false</c> otherwise.</returns>
	private bool CheckGoal()
	{
		// 算出剩餘跑幾步
		byte vGoal = (byte)(mFlashIdx + mGoalStop);
		// The index is at most 23 and the step count at most 7, so the sum is at most 30 and one
		// subtraction of 24 wraps it; e.g. 20 + 7 = 27 becomes 3.
		if(vGoal >= 24) // 超過為基本上不管
		{
			vGoal -= 24;
		}

		if(vGoal == mTempGoal)
		{
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// 檢查位置是否達到標準
	/// </summary>
	/// <returns><c>true</c>, if goal was checked, <c>false</c> otherwise.</returns>
	/// <param name="vIndex">v index.</param>
	private bool CheckBotGoal(byte vIndex)
	{
		if (vIndex == 1)
		{
			if (mBotLeftIdx == Slot.PrizeData.PrizeLight1)
			{
				return true;
			}
		}
		else if (vIndex == 2)
		{
			if (mBotRightIdx == Slot.PrizeData.PrizeLight2)
			{
				return true;
			}
		}
		else 
		{
			// Any index other than 1 or 2 asks whether both rows are on target.
			if (CheckBotGoal(1) && CheckBotGoal(2))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// 檢查Goal跳變(倒轉)
	/// </summary>
	/// <returns><c>true</c>, if jump goal was checked, <c>false</c> otherwise.</returns>
	private bool CheckJumpGoal()
	{
		// 隨機跳幾格(4, 5)不用在去決定但是確定幾個有不同的
		byte vRandomStep = (byte)Random.Range(4, 6);
		// The step count is drawn anew on each call, so the remaining distance when the slowdown
		// starts is 4 or 5.
		byte vCheckIndex = 0;
		
		// The byte subtraction is done in int, so a negative result is detected here.
		if(mFlashIdx - vRandomStep >= 0)
		{
			vCheckIndex = (byte)(mFlashIdx - vRandomStep);
		}
		else
		{
			// Wraps backward over 24 positions; e.g. index 2 with 5 steps gives 23 + 2 - 5 + 1 =
			// 21.
			vCheckIndex = (byte)(23 + mFlashIdx - vRandomStep + 1);  // 要+1要不會少一步
		}

		if(vCheckIndex == mTempGoal)
		{
			return true;
		}

		return false;
	}
}
