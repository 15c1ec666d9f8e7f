/*
 * Runs a nine-wheel fruit slot machine inside a Unity scene, from loading its assets to spinning
 * the wheels and paying out wins. Awake registers the audio sources and starts InitSlot; Update
 * does nothing until InitSlot has loaded materials, effects and audio and set mIsInitFinish. A
 * round passes through the mStage states IDLE, START, RUNNING, GOAL, END and back to IDLE. It is
 * driven by a network exchange tracked in mSendandRcv: DoStartup sends the bet, Rcv_Startup
 * replies with chips and triggers Send_Stopdown, and Rcv_Stopdown delivers the mode, win and nine
 * wheel symbols. That last message is what lets the spinning wheels start to stop. mGameKind and
 * mOldGameKind hold the current and previous round's mode, and through CheckIsBonus they pick
 * nearly every material, sound and payout path. Payout and banner animations then play out frame
 * by frame on separate timers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;
using Newtonsoft.Json;

public class OFruitSlot : OBaseSlot
{
		
		/// <summary>
		/// Marker values stored in mPrizeKind for the two jackpot pools; they sit above the diamond
		/// kind 1 so that "mPrizeKind &lt; JP_Bell" in SetGoalPrize separates ordinary outcomes
		/// from jackpot payouts.
		/// </summary>
		public const int JP_Bell = 98;								
		public const int JP_SmallFlower = 99;		
		/// <summary>
		/// Stays false until the last coroutine in InitSlot finishes; Update returns early until
		/// then, so no wheel or effect code runs against unloaded arrays.
		/// </summary>
		private bool mIsInitFinish = false;							
		/// <summary>
		/// Round state: DoStartup or DebugStartSlot leads to ESLOT_START, DoStartRun to RUNNING,
		/// DoRunning to GOAL once every wheel is idle, DoBalance to END, and DoEnd back to IDLE.
		/// </summary>
		private Const_Fruit.SlotStage mStage;						
		/// <summary>
		/// Mode of the current round as last read from the server in DoInto or Rcv_Stopdown.
		/// </summary>
		private Const_Fruit.SlotGameKind mGameKind;	
		/// <summary>
		/// Mode of the previous round; Rcv_Stopdown and DebugStartSlot copy mGameKind here just
		/// before overwriting it, so transitions such as normal-to-RT can be detected.
		/// </summary>
		private Const_Fruit.SlotGameKind mOldGameKind;
		private GameObject[] mSlotWheel;							
		private Transform[] mWheelTransform;						
		private MeshRenderer[] mWheelMesh;							
		private GameObject[] mGoalFrame;						
		private GameObject[] mGoalLine;				
		private GameObject mDiamondEffectObj;						
		private Transform mDiamondTransform;						
		private GameObject mLightningObj;							
		private GameObject mTopLightObj;							
		private GameObject[] mLineEffectObj_Blue;		
		private GameObject[] mLineEffectObj_Gold;		
		private GameObject mAllPrizeFrameObj;			
		private UILabel[] mGoalLight_Lb;						
		private TFruitJPInfo mJPInfo;							
		private OUINum mNum_CherryLine;								
		private OUINum mNum_BellLine;							
		private OUINum mNum_DiamondPrize;							
		private OUINum mNum_RTBonus;							
		private OUINum mNum_Bonus;								
		private OUINum mNum_NowRTBonus;								
		private OUINum mNum_NowBonus;							
		private OUINum mNum_GetMoneyArt;						
		private OUINum mNum_BonusMoney;
		private GameObject mRTBonus;								
		private GameObject mBonus;							
		private GameObject mNowRTBonus;					
		private GameObject mNowBonus;							
		private GameObject mRTBonusEnd;							
		private GameObject mGetMoneyArt;				
		private GameObject mBonusMoney;	
		private GameObject mAutoArt;
		private MeshRenderer mSlotMesh;
		private Material[] mBaseMat;							
		private Material[] mBaseMat_D;						
		private Material[] mBaseMat_H;							
		private Material[] mBaseBonusMat;						
		private Material[] mBaseBonusMat_H;		
		private Material[] mResultMat;							
		private Material[] mSlotMat;							
		private Material[] mUprightLightMat;					
		/// <summary>
		/// Per wheel, the symbol id (1..11) painted on each of its 11 faces, rebuilt by
		/// RandomSlotNdx at every spin start.
		/// </summary>
		private byte[][] mWheelVal;								
		/// <summary>
		/// Nine wheels laid out as a 3x3 grid, and 11 faces per wheel; mWheelPos is measured in
		/// faces, so one full turn is 11.
		/// </summary>
		private readonly byte mWheelMaxCount = 9;				
		private readonly byte mMaterialMaxCount = 11;			
		/// <summary>
		/// Scratch rotation reused for every wheel and for the diamond effect, so only its euler
		/// angles are set before each assignment.
		/// </summary>
		private Quaternion mQuate;								
		/// <summary>
		/// Holds one symbol per wheel in Lottery and the round's win in Rate; everything that
		/// evaluates lines reads Lottery.
		/// </summary>
		private rFruitLottery mFruitResult;		
		/// <summary>
		/// Symbol on wheel 0 when a round enters RT from normal play; DoRecord uses it to pick the
		/// record name, then clears it.
		/// </summary>
		private byte mIntoRTKind = 0;							
		/// <summary>
		/// First bonus number seen in a Rush run, latched while zero and reported and cleared by
		/// DoRecord when the Rush ends.
		/// </summary>
		private ushort mBonusCount = 0;							
		/// <summary>
		/// Prize history, capped at 1000 entries by DoRecord.
		/// </summary>
		private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
		/// <summary>
		/// Local chip balance. Rcv_Stopdown subtracts the pending win and jackpot so the coin
		/// counter can later be animated back up in ShowScoreEffect.
		/// </summary>
		private int mPlayerHaveChip = 0;						
		/// <summary>
		/// Win waiting to be shown; replaced each normal round but summed across consecutive RT or
		/// Rush rounds.
		/// </summary>
		private int mTempGoalMoney = 0;							
		/// <summary>
		/// Prize amount and kind from Rcv_GetPrizeMoney or Rcv_UpdateJP: kind 1 is the diamond
		/// prize, JP_Bell and JP_SmallFlower the pools.
		/// </summary>
		private ulong mPrizeMoney = 0;							
		private byte mPrizeKind = 0;							
		/// <summary>
		/// Countdown, used when not in auto mode, after which DoAutoRun calls DoReset; -1 disables
		/// it, and SetGoalPrize sets it to 5 seconds after a winning line.
		/// </summary>
		private float mClearDelayTime = -1f;					
		/// <summary>
		/// Step of the payout sequence in ShowScoreEffect: 1 counts the win into the coin display,
		/// 2 commits it, 3 and 4 show a jackpot, 5 clears the win display, and 0 is idle.
		/// </summary>
		private byte mGoalPrizeStage = 0;						
		/// <summary>
		/// Network handshake step: 0 idle, 1 start sent, 2 stop sent, 3 result received (wheels may
		/// now stop), 4 forced stop applied.
		/// </summary>
		private byte mSendandRcv = 0;							
		/// <summary>
		/// Bet multiple, kept in 1..10 by DoBet and sent in Send_Startup.
		/// </summary>
		private byte mBetMultiple = 1;							
		/// <summary>
		/// Multiple chosen by the player; DoStartup copies it back into mBetMultiple each round.
		/// </summary>
		private byte mBeforeBetMultiple = 1;					
		/// <summary>
		/// Payout timer: any value at or below -10 means off (-11 is used), a positive value counts
		/// down, and reaching 0 advances mGoalPrizeStage.
		/// </summary>
		private float mScoreBuckleTime = -11f;					
		/// <summary>
		/// Seconds before auto play starts the next spin; a negative value means no start is
		/// pending.
		/// </summary>
		private float mAutoStartDelay = -1f;					
		/// <summary>
		/// Diamond effect step (0 idle, 1..4 running) for ShowDiamondEffect.
		/// </summary>
		private byte mEffectStage = 0;							
		/// <summary>
		/// Spin angle of the diamond in units of 0..100, turned into degrees by multiplying by 3.6;
		/// mEffectAct is the stage timer.
		/// </summary>
		private float mEffectPos = 0f;							
		private float mEffectAct = 0f;							
		/// <summary>
		/// Banner step for ShowArtWordEffect; odd steps show a banner, even steps hold it for
		/// mArtWordAct seconds.
		/// </summary>
		private byte mArtWordEffectStage = 0;					
		private float mArtWordAct = 0;							
		/// <summary>
		/// Delay before the rush animation; above -10 it is live, and once it reaches 0
		/// ShowRushEffect runs every frame until it resets this to -11.
		/// </summary>
		private float mGoalRushDelayTime = -11f;				
		/// <summary>
		/// Per-wheel phase timer whose meaning depends on mWheelStage: acceleration time, coasting
		/// time left, or ease progress.
		/// </summary>
		private float[] MAct = new float[9];						
		/// <summary>
		/// Allows only one forced stop per spin; DoStartRun clears it.
		/// </summary>
		private bool mWheelForcedStop;							
		/// <summary>
		/// Integer face a stopping wheel settles on.
		/// </summary>
		private int[] mMemPos = new int[9];						
		/// <summary>
		/// Per-wheel state in TickWheel: 0 stopped, 1 prepare strip, 2 accelerate and spin, 3
		/// forced stop, 5 coast, 6 place result, 7 ease in, 8 and 9 bounce.
		/// </summary>
		private byte[] mWheelStage = new byte[9];				
		/// <summary>
		/// Quick-stop setting from the auto-stop options; when set, DoRunning forces a stop as soon
		/// as the result arrives.
		/// </summary>
		private bool mAutoStop;									
		/// <summary>
		/// Wheel angle in faces, kept in 0..11; face (pos + 2) % 11 is the one shown as the result.
		/// </summary>
		private float[] mWheelPos = new float[9];				
		/// <summary>
		/// Last frame's wheel angle; comparing its integer part with the current one tells
		/// TickWheel that a face boundary was crossed this frame.
		/// </summary>
		private float[] mOldWheelPos = new float[9];			
		/// <summary>
		/// Symbol each wheel last showed; RandomSlotNdx puts it on the front face of the next strip
		/// so the visible symbol does not jump when a spin begins.
		/// </summary>
		private byte[] mOldResult = new byte[9];				
		/// <summary>
		/// True while the rush animation plays; it blocks ShowScoreEffect and CheckCanStartup.
		/// </summary>
		private bool mRunRTEffect;								
		/// <summary>
		/// Rush animation step counter; the step is mLoopNum / 3, or mLoopNum / 2 when the previous
		/// round was RT, and mLoopNum % 3 or % 2 picks the flash frame.
		/// </summary>
		private int mLoopNum = 0;								
		/// <summary>
		/// Slow-down counter for the rush animation; once it reaches 20 the step delay grows
		/// instead of shrinking.
		/// </summary>
		private int mDecLoopNum;								
		/// <summary>
		/// Rush animation phase: 1 speeding up, 2 slowing down, 3 finished.
		/// </summary>
		private byte mLoopStage = 1;							
		/// <summary>
		/// Seconds until the next rush step, and between repeated tick sounds.
		/// </summary>
		private float mDelaytime = 0.15f;						
		private float mSoundTime = 0.05f;						
		/// <summary>
		/// Per-wheel highlight code written by CheckLine: 0 none, 1 frame with strip reset, 2 line,
		/// 3 full screen, 4 frame and line, 5 line on a cell not already marked.
		/// </summary>
		private byte[] mFruitOnOff = new byte[9];				
		/// <summary>
		/// Material names, one row per table: row 0 fills mBaseMat, row 1 mBaseMat_D, row 2
		/// mBaseMat_H, rows 3 and 4 the bonus tables. The bonus rows have two extra entries,
		/// indices 11 and 12, used as filler faces.
		/// </summary>
		private string[][] mWheelMatName = new string[][] 		
		{
			new string[] {"slot_wheel_01_a","slot_wheel_02_a","slot_wheel_03_a","slot_wheel_04_a","slot_wheel_05_a","slot_wheel_06_a","slot_wheel_07_a","slot_wheel_08_a","slot_wheel_09_a","slot_wheel_10_a","slot_wheel_11_a"},
			new string[] {"slot_wheel_down_01_fl","slot_wheel_down_02_fl","slot_wheel_down_03_fl","slot_wheel_down_04_fl","slot_wheel_down_05_fl","slot_wheel_down_06_fl","slot_wheel_down_07_fl","slot_wheel_down_08_fl","slot_wheel_down_09_fl","slot_wheel_down_10_fl","slot_wheel_down_11_fl"},
			new string[] {"slot_wheel_01_fl","slot_wheel_02_fl","slot_wheel_03_fl","slot_wheel_04_fl","slot_wheel_05_fl","slot_wheel_06_fl","slot_wheel_07_fl","slot_wheel_08_fl","slot_wheel_09_fl","slot_wheel_10_fl","slot_wheel_11_fl"},
			new string[] {"0001_a","0002_a","0003_a","0004_a","0005_a","0006_a","0007_a","0008_a","0009_a","0010_a","0011_a","0000_a","0000_b"},
			new string[] {"0001_b","0002_b","0003_b","0004_b","0005_b","0006_b","0007_b","0008_b","0009_b","0010_b","0011_b","0000_a","0000_b"}
		};
		/// <summary>
		/// RT total before and after the latest Rcv_Stopdown; their difference says whether the
		/// round added RT plays.
		/// </summary>
		private ushort mRushTotalNum_Now;							
		private ushort mRushTotalNum_Before;						
		/// <summary>
		/// 0 or 1, set by Rcv_Stopdown; it chooses which flash frame the rush animation stops on.
		/// </summary>
		private byte mRushKind;									
		private ushort mBonusNum;								
		private ushort mRushCount;								
		private bool mSmallPrizeCanSkip;						
		private int mSingleMoney;								
		private bool mIsOffLineStage;							
		/// <summary>
		/// Palette from which SetTopLight draws three distinct colours; with 11 entries its retry
		/// loops always find them.
		/// </summary>
		private Color[] mPrizeLightColor = new Color[] 			
		{
			Color.blue,new Color(1.0f, 0.27058825f, 0.0f, 1.0f),Color.green,new Color(0.54509807f, 0, 1f, 1f),
			Color.grey,new Color(0.60784316f, 0.41960785f, 0.121568628f, 1),Color.yellow,Color.red,
			Color.white,Color.cyan,Color.magenta
		};

		private TAudio mAud_Button_Exit;							
		private TAudio mAud_Button_Stop;							
		private TAudio mAud_Button_Single;							
		private TAudio mAud_Button_Max;							
		private TAudio mAud_Button_Start;						
		private TAudio mAud_GetMoney;								
		private TAudio mAud_GetJP;								
		private TAudio mAud_ShowLine;								
		private TAudio mAud_WheelStop;							
		private TAudio mAud_OtherPrize;							
		private TAudio mAud_EnterBonus;							
		private TAudio mAud_ArtWord;								
		private TAudio mAud_Bonus1;								
		private TAudio mAud_Bonus2;								
		private TAudio mAud_Music;								

		/// <summary>
		/// Casts the generic mUI to the fruit slot UI on every access.
		/// </summary>
		public TUI_FruitSlot UI
		{							
			get { return this.GetUI(); }
		}
		
		
		public bool IsInitFinish
		{
			get { return mIsInitFinish; }	
		}
		
	
		public TFruitSlotInfo[] SlotInfo
		{
			get { return this.GetSlotInfo(); }
			set { this.SetSlotInfo(value); }
		}
		
	
		public int SingleMoney
		{
			get { return mSingleMoney; }				
			set { mSingleMoney = value; }				
		}
		
		
		public bool IsOffLineStage
		{
			get { return mIsOffLineStage; }				
			set { mIsOffLineStage = value; }			
		}
		
		
		/// <summary>
		/// Win of the last result read by Rcv_Stopdown.
		/// </summary>
		public int PrizeRate
		{
			get { return mFruitResult.Rate; }			
		}
		
		
		public TFruitSlotAutoStop SlotAutoStopInfo
		{
			get { return this.GetSlotAutoStop(); }		
			set { this.SetSlotAutoStop(value); }
		}
		
		
		public byte SendandRcv
		{
			get { return mSendandRcv; }					
			set { mSendandRcv = value; }				
		}
		
		
		public bool AutoStop
		{
			get { return mAutoStop; }				
			set { mAutoStop = value; }				
		}
		

		/// <summary>
		/// Runs base.Awake first. mUI must be resolved before the audio lookups because they find
		/// their sources by child path under it. The machine itself is placed at a fixed local
		/// position and scale.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			
			transform.localPosition = new Vector3(63f, -21f, 0);
			transform.localEulerAngles = new Vector3(0, 0, 0);
			transform.localScale = new Vector3(0.675f, 0.675f, 0.675f);
			
			mUI = GameInfo.UIMgr.GetUI(eUI.FruitSlot);
			
			mAud_Button_Exit = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Button_Exit"), eAudio.Sound);
			mAud_Button_Stop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Button_Stop"), eAudio.Sound);
			mAud_Button_Single = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Button_Single"), eAudio.Sound);
			mAud_Button_Max = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Button_Max"), eAudio.Sound);
			mAud_Button_Start = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Button_Start"), eAudio.Sound);
			mAud_GetMoney = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_GetMoney"), eAudio.Sound);
			mAud_GetJP = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_GetJP"), eAudio.Sound);
			mAud_ShowLine = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_ShowLine"), eAudio.Sound);
			mAud_WheelStop = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_WheelStop"), eAudio.Sound);
			mAud_OtherPrize = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_OtherPrize"), eAudio.Sound);
			mAud_EnterBonus = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_EnterBonus"), eAudio.Sound);
			mAud_ArtWord = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_ArtWord"), eAudio.Sound);
			mAud_Bonus1 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Bonus1"), eAudio.Sound);
			mAud_Bonus2 = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Bonus2"), eAudio.Sound);
			mAud_Music = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_FruitSlot/InfoContainer/Audios/Aud_Music"), eAudio.Music);
			
			// Loading is asynchronous; Update stays inert until InitSlot sets mIsInitFinish.
			StartCoroutine(InitSlot());
		}
		
		protected override void Start()
		{
			
		}
		
		/// <summary>
		/// Before init finishes even base.Update is skipped. Effects run first, then the stage
		/// handlers in round order, so a round set to START begins ticking its wheels in the same
		/// frame that DoStartRun moves it to RUNNING.
		/// </summary>
		protected override void Update()
		{
			if(!mIsInitFinish)
			{
				return;
			}
			
			base.Update();
			ShowAnyEffect();
			DoStartRun();
			DoRunning(); 
			DoEnd();
		}
		
		private void OnClick()
		{

		}
		
		/// <summary>
		/// Releases the audio sources registered in Awake.
		/// </summary>
		private void OnDestroy()
		{
			mAud_Button_Exit.Free();
			mAud_Button_Stop.Free();
			mAud_Button_Single.Free();
			mAud_Button_Max.Free();
			mAud_Button_Start.Free();
			mAud_GetMoney.Free();
			mAud_GetJP.Free();
			mAud_ShowLine.Free();
			mAud_WheelStop.Free();
			mAud_OtherPrize.Free();
			mAud_EnterBonus.Free();
			mAud_ArtWord.Free();
			mAud_Bonus1.Free();
			mAud_Bonus2.Free();
			mAud_Music.Free();
		}
		
		protected override void Init()
		{

		}
		
		/// <summary>
		/// Sizes every table, then waits for LoadMatWheel, because the wheel and body materials
		/// read below come from it. Payline objects use 8 slots, matching the eight lines in
		/// CheckLine, and the bonus material tables use 13 to hold the two filler faces.
		/// </summary>
		private IEnumerator InitSlot()
		{
			mSlotWheel = new GameObject[mWheelMaxCount];
			mWheelTransform = new Transform[mWheelMaxCount];
			mWheelMesh = new MeshRenderer[mWheelMaxCount];
			mGoalFrame = new GameObject[mWheelMaxCount];
			mGoalLine = new GameObject[mWheelMaxCount - 1];
			mGoalLight_Lb = new UILabel[mWheelMaxCount - 1];
			mWheelVal = new byte[mWheelMaxCount][];
			mBaseMat = new Material[mMaterialMaxCount];
			mBaseMat_D = new Material[mMaterialMaxCount];
			mBaseMat_H = new Material[mMaterialMaxCount];
			mBaseBonusMat = new Material[mMaterialMaxCount + 2];
			mBaseBonusMat_H = new Material[mMaterialMaxCount + 2];
			mResultMat = new Material[mMaterialMaxCount];
			mSlotMat = new Material[5];
			mUprightLightMat = new Material[2];
			mFruitResult = new rFruitLottery(true);
			mSlotMesh = mUI.FindChild("Item_FruitSlot/slot_01h").GetComponent<MeshRenderer>();
			mJPInfo = new TFruitJPInfo();
			mLineEffectObj_Blue = new GameObject[mWheelMaxCount - 1];
			mLineEffectObj_Gold = new GameObject[mWheelMaxCount - 1];
			mDiamondEffectObj = mUI.FindChild("Item_FruitSlot/diamond").gameObject;
			mDiamondEffectObj.SetActive(false);
			mDiamondTransform = mDiamondEffectObj.transform;
			yield return StartCoroutine(LoadMatWheel());

		
			// Initial tint of body materials 2 and 3 red and 4 blue, through the colour floats of
			// the flicker shader that LoadMatWheel assigns to these slots.
			for(int i = 2; i < 5; i++)
			{
				if(i != 4)
				{
					mSlotMesh.materials[i].SetFloat("_R", 1f);
					mSlotMesh.materials[i].SetFloat("_G", 0f);
					mSlotMesh.materials[i].SetFloat("_B", 0f);
				}
				else
				{
					mSlotMesh.materials[i].SetFloat("_R", 0f);
					mSlotMesh.materials[i].SetFloat("_G", 0f);
					mSlotMesh.materials[i].SetFloat("_B", 1f);
				}
			}
			
			mNum_CherryLine = mUI.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/CherryPrize/CherryLine").AddComponent<OUINum>();
			mNum_BellLine = mUI.FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/BellPrize/BellLine").AddComponent<OUINum>();
			mNum_DiamondPrize = mUI.FindChild("Panel_FruitSlot/SlotContainer/DiamondPrize").AddComponent<OUINum>();
			mNum_CherryLine.Init("title_num_", eNumKind.LITE, 18, 0);
			mNum_BellLine.Init("title_num_", eNumKind.LITE, 18, 0);
			mNum_DiamondPrize.Init(string.Empty, eNumKind.LITE, 18, 0);

			// Each banner is found by a path with the language suffix appended. It is scaled to
			// one before its number component is set up, then hidden by zero scale; TweenScale
			// later grows it back to show it.
			mRTBonus = mUI.FindChild("Panel_FruitSlot/SlotContainer/RTBonus" + GameInfo.RoleMgr.LanguageString);
			mRTBonus.transform.localScale = Vector3.one;
			mBonus = mUI.FindChild("Panel_FruitSlot/SlotContainer/Bonus" + GameInfo.RoleMgr.LanguageString);
			mBonus.transform.localScale = Vector3.one;
			mNowRTBonus = mUI.FindChild("Panel_FruitSlot/SlotContainer/NowRTCount");
			mNowBonus = mUI.FindChild("Panel_FruitSlot/SlotContainer/NowBonusCount" + GameInfo.RoleMgr.LanguageString);
			mNowBonus.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
			mRTBonusEnd = mUI.FindChild("Panel_FruitSlot/SlotContainer/RTBonusEnd" + GameInfo.RoleMgr.LanguageString);
			mRTBonusEnd.transform.localScale = Vector3.one;
			mGetMoneyArt = mUI.FindChild("Panel_FruitSlot/SlotContainer/GetMoneyArt" + GameInfo.RoleMgr.LanguageString);
			mGetMoneyArt.transform.localScale = Vector3.one;
			mBonusMoney = mUI.FindChild("Panel_FruitSlot/SlotContainer/BonusMoney");
			mNum_RTBonus = mRTBonus.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
			mNum_Bonus = mBonus.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
			mNum_NowRTBonus = mNowRTBonus.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
			mNum_NowBonus = mNowBonus.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
			mNum_GetMoneyArt = mGetMoneyArt.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
			mNum_BonusMoney = mBonusMoney.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
			mNum_RTBonus.Init("Diamond", eNumKind.ALL, 0, 0);
			mNum_Bonus.Init("Delivery times", eNumKind.ALL, 0, 0);
			mNum_NowRTBonus.Init("Diamond", eNumKind.ALL, 0, 0);
			mNum_NowBonus.Init("Delivery times", eNumKind.ALL, 0, 0);
			mNum_GetMoneyArt.Init("Get gold", eNumKind.HIDE, 0, 0);
			mNum_BonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);
			mRTBonus.transform.localScale = new Vector3(0, 0, 0);
			mBonus.transform.localScale = new Vector3(0, 0, 0);
			mNowRTBonus.transform.localScale = new Vector3(0, 0, 0);
			mNowBonus.transform.localScale = new Vector3(0, 0, 0);
			mRTBonusEnd.transform.localScale = new Vector3(0, 0, 0);
			mGetMoneyArt.transform.localScale = new Vector3(0, 0, 0);
			mBonusMoney.transform.localScale = new Vector3(0, 0, 0);
			
			// Builds each wheel with a random strip. Since mWheelPos starts at 0, the shown face
			// is (0 + 2) % 11 = 2, so face 2 becomes both the starting result and the remembered
			// old result.
			for(int i = 0; i < mWheelMaxCount; i++)
			{
				mSlotWheel[i] = mUI.FindChild("Item_FruitSlot/whell_01h_" + (i+1)).gameObject;
				mGoalFrame[i] = mUI.FindChild("Item_FruitSlot/bar_0" + (i+1)).gameObject;
				mGoalFrame[i].SetActive(false);
				if (i < 8)
				{
					mGoalLine[i] = mUI.FindChild("Item_FruitSlot/line_01_a" + (i+1)).gameObject;
					mGoalLine[i].SetActive(false);
					mGoalLight_Lb[i] = mUI.FindChild("Panel_FruitSlot/SlotContainer/font_b" + (i+1)).GetComponent<UILabel>();
					mGoalLight_Lb[i].text = "1";
				}
				mWheelTransform[i] = mSlotWheel[i].transform;
				mWheelMesh[i] = mSlotWheel[i].GetComponent<MeshRenderer>();
				mWheelVal[i] = new byte[mMaterialMaxCount];
				RandomSlotNdx(i, 0);
				mOldResult[i] = mFruitResult.Lottery[i] = mWheelVal[i][2];

				for(int j = 0; j < mMaterialMaxCount; j++)
				{
					// Symbol ids are 1-based while material tables are 0-based, so symbol 4 uses
					// mBaseMat[3].
					mResultMat[j] = mBaseMat[mWheelVal[i][j] - 1];
				}
				mWheelMesh[i].materials = mResultMat;
			}
			ShowPrizeLight(0);
			
			// Buttons 1..4 reach Button_Click as kinds 1 start, 2 stop, 3 maximum bet, 4 single
			// bet step.
			for(int i = 0; i < 4; i++)
			{
				mUI.OnUIClick("Panel_FruitSlot/SlotContainer/Button_0" + (i+1), Button_Click, (byte)(i+1));
			}
			
			mQuate = Quaternion.identity;
			BoxCollider vCollider = gameObject.AddComponent<BoxCollider>();
			vCollider.isTrigger = true;
			vCollider.center = new Vector3(0f, 125f, 0f);
			vCollider.size = new Vector3(850, 1150, 3);

			// Creates the auto-stop options here, so mSlotAutoStop is set before Rcv_GetPrizeMoney
			// writes to it.
			LoadPrizeRecord();
			SlotAutoStopInfo = new TFruitSlotAutoStop();

			// Effects and audio load one after another; init is only marked finished after the
			// last one.
			yield return StartCoroutine(Load_LineEffect("Effect_Line_Blue"));
			yield return StartCoroutine(Load_AllPrizeFrame("Effect_AllPrizeFrame"));
			yield return StartCoroutine(Load_TopLight("Effect_TopLight"));
			yield return StartCoroutine(Load_GoldLine("Effect_Line"));
			yield return StartCoroutine(LoadAudio("Aud_Background", "BG_001"));
			yield return StartCoroutine(LoadAllAudio("Aud_Button"));
			yield return StartCoroutine(LoadAllAudio("Aud_Prize"));
			yield return StartCoroutine(LoadAutoArt(mUI.UIName.Replace("UI", "Panel") + "/InfoContainer/Button_Auto", "Effect_Auto"));
			mIsInitFinish = true;
		}
		
		/// <summary>
		/// Waits for Load_AutoEffect, finds the child named veffectName under vparent, and hides
		/// it; SetIsAuto shows and hides it later.
		/// </summary>
		private IEnumerator LoadAutoArt(string vparent, string veffectName)
		{
			yield return StartCoroutine(Load_AutoEffect(vparent, veffectName));
			mAutoArt = mUI.FindChild(vparent + "/" + veffectName);
			mAutoArt.SetActive(false);
		}
		
		/// <summary>
		/// Switches the four buttons to language-specific sprites, then loads the localized body
		/// texture.
		/// </summary>
		private IEnumerator SetPic()
		{
			for(int i = 0; i < 4; i++)
			{
				mUI.FindChild("Panel_FruitSlot/SlotContainer/Button_0" + (i+1) + "/Background").GetComponent<UISprite>().spriteName = "button_a0" + (i+1) + GameInfo.RoleMgr.LanguageString;
				mUI.FindChild("Panel_FruitSlot/SlotContainer/Button_0" + (i+1)).GetComponent<UIButton>().normalSprite = "button_a0" + (i+1) + GameInfo.RoleMgr.LanguageString;
			}
			
			yield return StartCoroutine(LoadBase());
		}
		
		/// <summary>
		/// Puts the localized texture on body material 0 and also on mSlotMat[0]. The copy is
		/// needed because later code reassigns mSlotMesh.materials from mSlotMat and would
		/// otherwise lose it.
		/// </summary>
		private IEnumerator LoadBase()
		{
			TResObject vObject = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" +  GameInfo.LangPath + "Games/FruitSlot/Mats/";
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_FruitBase", "slot_f01h_d01" + GameInfo.RoleMgr.LanguageString, vObject));
			
			mSlotMesh.materials[0].mainTexture = vObject.Obj as Texture;
			mSlotMat[0].mainTexture = mSlotMesh.materials[0].mainTexture;

			vObject.Dispose();
			vObject = null;
			
		}
		
		/// <summary>
		/// Only the background name is acted on: a loaded clip loops and plays at once, and a
		/// failed load leaves the music without a clip.
		/// </summary>
		private IEnumerator LoadAudio(string vName, string vAudioName)
		{
			TResObject vObject = new TResObject();
			
			string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
			yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
			
			if(vName == "Aud_Background")
			{
				if(vObject.Obj != null)
				{
					mAud_Music.clip = vObject.Obj as AudioClip;
					mAud_Music.playOnAwake = false;
					mAud_Music.loop = true;
					mAud_Music.Play();
				}
				else
				{
					mAud_Music.clip = null;
				}
			}
			
			vObject.Dispose();
			vObject = null;
		}
		
		/// <summary>
		/// Assigns loaded clips to the audio sources by clip name, each as a non-looping one-shot;
		/// names not matched here are ignored.
		/// </summary>
		private IEnumerator LoadAllAudio(string vName)
		{
			TResObject vObject = new TResObject();
			
			string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);
			yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));
			
			if(vName == "Aud_Button")
			{
				if(vObject.Objs != null)
				{
					for(int i = 0; i < vObject.Objs.Length; i++)
					{
						if(vObject.Objs[i].name == "BTN_001")
						{
							mAud_Button_Exit.clip = vObject.Objs[i] as AudioClip;
							mAud_Button_Exit.playOnAwake = false;
							mAud_Button_Exit.loop = false;
						}
						if(vObject.Objs[i].name == "BTN_002")
						{
							mAud_Button_Single.clip = vObject.Objs[i] as AudioClip;
							mAud_Button_Single.playOnAwake = false;
							mAud_Button_Single.loop = false;
						}
						if(vObject.Objs[i].name == "BTN_003")
						{
							mAud_Button_Max.clip = vObject.Objs[i] as AudioClip;
							mAud_Button_Max.playOnAwake = false;
							mAud_Button_Max.loop = false;
						}
						if(vObject.Objs[i].name == "BTN_004")
						{
							mAud_Button_Stop.clip = vObject.Objs[i] as AudioClip;
							mAud_Button_Stop.playOnAwake = false;
							mAud_Button_Stop.loop = false;
						}
						if(vObject.Objs[i].name == "BTN_005")
						{
							mAud_Button_Start.clip = vObject.Objs[i] as AudioClip;
							mAud_Button_Start.playOnAwake = false;
							mAud_Button_Start.loop = false;
						}
					}
				}
			}
			
			if(vName == "Aud_Prize")
			{
				if(vObject.Objs != null)
				{
					for(int i = 0; i < vObject.Objs.Length; i++)
					{
						if(vObject.Objs[i].name == "PZ_008")
						{
							mAud_GetJP.clip = vObject.Objs[i] as AudioClip;
							mAud_GetJP.playOnAwake = false;
							mAud_GetJP.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_010")
						{
							mAud_GetMoney.clip = vObject.Objs[i] as AudioClip;
							mAud_GetMoney.playOnAwake = false;
							mAud_GetMoney.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_011")
						{
							mAud_ShowLine.clip = vObject.Objs[i] as AudioClip;
							mAud_ShowLine.playOnAwake = false;
							mAud_ShowLine.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_013")
						{
							mAud_WheelStop.clip = vObject.Objs[i] as AudioClip;
							mAud_WheelStop.playOnAwake = false;
							mAud_WheelStop.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_014")
						{
							mAud_OtherPrize.clip = vObject.Objs[i] as AudioClip;
							mAud_OtherPrize.playOnAwake = false;
							mAud_OtherPrize.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_021")
						{
							mAud_EnterBonus.clip = vObject.Objs[i] as AudioClip;
							mAud_EnterBonus.playOnAwake = false;
							mAud_EnterBonus.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_022")
						{
							mAud_ArtWord.clip = vObject.Objs[i] as AudioClip;
							mAud_ArtWord.playOnAwake = false;
							mAud_ArtWord.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_023")
						{
							mAud_Bonus1.clip = vObject.Objs[i] as AudioClip;
							mAud_Bonus1.playOnAwake = false;
							mAud_Bonus1.loop = false;
						}
						if(vObject.Objs[i].name == "PZ_023")
						{
							mAud_Bonus2.clip = vObject.Objs[i] as AudioClip;
							mAud_Bonus2.playOnAwake = false;
							mAud_Bonus2.loop = false;
						}
					}
				}
			}
			
			
			vObject.Dispose();
			vObject = null;
		}
		
		/// <summary>
		/// Reparenting to the UI shell keeps the world position by default, so the prefab's own
		/// local transform is saved and restored afterwards. The instance destroys itself after
		/// vTime seconds.
		/// </summary>
		private IEnumerator Load_Effect(string vName, float vTime)
		{
			TResObject vObj = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Effects/";
			yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
			
			GameObject vObject = vObj.Obj as GameObject;
			if(vObject != null)
			{
				Vector3 vlocalPos = vObject.transform.localPosition;
				Vector3 vlocalRot = vObject.transform.localEulerAngles;
				Vector3 vlocalScale = vObject.transform.localScale;
				
				vObject.transform.parent = mUI.Shell.Transform;
				
				vObject.transform.localPosition = vlocalPos;
				vObject.transform.localEulerAngles = vlocalRot;
				vObject.transform.localScale = vlocalScale;
				vObject.GetComponent<Renderer>().sortingOrder = 1;
				GameObject.Destroy(vObject, vTime);
			}
			
			vObj.Dispose();
			vObj = null;
		}
		
		/// <summary>
		/// Loaded hidden; SetTopLight shows it and ShowPrizeLight(0) hides it again.
		/// </summary>
		private IEnumerator Load_TopLight(string vName)
		{
			TResObject vObj = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Effects/";
			yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));

			mTopLightObj = vObj.Obj as GameObject;	
			if(mTopLightObj != null)
			{
				Vector3 vlocalPos = mTopLightObj.transform.localPosition;
				Vector3 vlocalRot = mTopLightObj.transform.localEulerAngles;
				Vector3 vlocalScale = mTopLightObj.transform.localScale;

				mTopLightObj.transform.parent = mUI.Shell.Transform;
				
				mTopLightObj.transform.localPosition = vlocalPos;
				mTopLightObj.transform.localEulerAngles = vlocalRot;
				mTopLightObj.transform.localScale = vlocalScale;
				mTopLightObj.GetComponent<Renderer>().sortingOrder = 1;
				mTopLightObj.SetActive(false);
			}	
			
			vObj.Dispose();
			vObj = null;
		}
		
		/// <summary>
		/// Loaded hidden; CheckLine shows it for full-screen results and ResetActorHidden hides it.
		/// </summary>
		private IEnumerator Load_AllPrizeFrame(string vName)
		{
			TResObject vObj = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Effects/";
			yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));

			mAllPrizeFrameObj = vObj.Obj as GameObject;	
			if(mAllPrizeFrameObj != null)
			{
				Vector3 vlocalPos = mAllPrizeFrameObj.transform.localPosition;
				Vector3 vlocalRot = mAllPrizeFrameObj.transform.localEulerAngles;
				Vector3 vlocalScale = mAllPrizeFrameObj.transform.localScale;

				mAllPrizeFrameObj.transform.parent = mUI.Shell.Transform;

				mAllPrizeFrameObj.transform.localPosition = vlocalPos;
				mAllPrizeFrameObj.transform.localEulerAngles = vlocalRot;
				mAllPrizeFrameObj.transform.localScale = vlocalScale;
				mAllPrizeFrameObj.GetComponent<Renderer>().sortingOrder = 1;
				mAllPrizeFrameObj.SetActive(false);
			}	
			
			vObj.Dispose();
			vObj = null;
		}
		
		/// <summary>
		/// Left visible. ShowPrizeLight(0) loads it in non-normal modes only when none is present,
		/// and destroys it on returning to normal play.
		/// </summary>
		private IEnumerator Load_Lightning(string vName)
		{
			TResObject vObj = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Effects/";
			yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
			
			mLightningObj = vObj.Obj as GameObject;	
			if(mLightningObj != null)
			{
				Vector3 vlocalPos = mLightningObj.transform.localPosition;
				Vector3 vlocalRot = mLightningObj.transform.localEulerAngles;
				Vector3 vlocalScale = mLightningObj.transform.localScale;

				mLightningObj.transform.parent = mUI.Shell.Transform;
				
				mLightningObj.transform.localPosition = vlocalPos;
				mLightningObj.transform.localEulerAngles = vlocalRot;
				mLightningObj.transform.localScale = vlocalScale;
				mLightningObj.GetComponent<Renderer>().sortingOrder = 1;
			}	
			
			vObj.Dispose();
			vObj = null;
		}		
		
		/// <summary>
		/// The prefab's children named "1".."8" are the eight payline glows, stored in the same
		/// order as the lines in CheckLine.
		/// </summary>
		private IEnumerator Load_LineEffect(string vName)
		{
			TResObject vObj = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Effects/";
			yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
			
			GameObject vObject = vObj.Obj as GameObject;
			if(vObject != null)
			{
				Vector3 vlocalPos = vObject.transform.localPosition;
				Vector3 vlocalRot = vObject.transform.localEulerAngles;
				Vector3 vlocalScale = vObject.transform.localScale;

				vObject.transform.parent = mUI.Shell.Transform;

				vObject.transform.localPosition = vlocalPos;
				vObject.transform.localEulerAngles = vlocalRot;
				vObject.transform.localScale = vlocalScale;
				vObject.GetComponent<Renderer>().sortingOrder = 1;	

				for(int i = 0; i < 8; i++)
				{
					mLineEffectObj_Blue[i] = vObject.transform.FindChild((i + 1).ToString()).gameObject;
					mLineEffectObj_Blue[i].SetActive(false);
				}
			}	
			
			vObj.Dispose();
			vObj = null;
		}		
		
		/// <summary>
		/// Same layout as the blue set; CheckLine always switches on both glows of a line together.
		/// </summary>
		private IEnumerator Load_GoldLine(string vName)
		{
			TResObject vObj = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Effects/";
			yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
			
			GameObject vObject = vObj.Obj as GameObject;
			if(vObject != null)
			{
				Vector3 vlocalPos = vObject.transform.localPosition;
				Vector3 vlocalRot = vObject.transform.localEulerAngles;
				Vector3 vlocalScale = vObject.transform.localScale;

				vObject.transform.parent = mUI.Shell.Transform;

				vObject.transform.localPosition = vlocalPos;
				vObject.transform.localEulerAngles = vlocalRot;
				vObject.transform.localScale = vlocalScale;
				vObject.GetComponent<Renderer>().sortingOrder = 1;	
		
				for(int i = 0; i < 8; i++)
				{
					mLineEffectObj_Gold[i] = vObject.transform.FindChild((i + 1).ToString()).gameObject;
					mLineEffectObj_Gold[i].SetActive(false);
				}
			}	
			
			vObj.Dispose();
			vObj = null;
		}
		
		/// <summary>
		/// Sorts every loaded material by name into the body slots, the two upright-light variants
		/// and the symbol tables. Body slots 2..4 and both upright variants get the flicker shader
		/// whose _Speed1, _R, _G and _B values the light code sets.
		/// </summary>
		private IEnumerator LoadMatWheel()
		{
			TResObject vObject = new TResObject();
			
			string vPath = Application.persistentDataPath + "/Resources/" +   GameInfo.LangPath + "Games/FruitSlot/Mats/";
			yield return StartCoroutine(GameInfo.DataMgr.LoadAllMat(vPath, "Mat_Wheel", vObject));

			Shader aNewShader = Shader.Find("Unlit/Texture");
			string[] aWheelMatName = new string[] {"slot_f01h_mat","slot_f02h_mat","slot_a02h_mat","slot_a01h_mat","slot_a03h_mat"};
		
			for(int i = 0; i < vObject.Objs.Length; i++)
			{
				if(vObject.Objs[i].name == aWheelMatName[4])
				{
					mUprightLightMat[0] = vObject.Objs[i] as Material;
					mUprightLightMat[0].shader = Shader.Find("Custom/Flicking");
				}
				if(vObject.Objs[i].name == "slot_a03h_mat_a")
				{
					mUprightLightMat[1] = vObject.Objs[i] as Material;
					mUprightLightMat[1].shader = Shader.Find("Custom/Flicking");
				}
				
				for(int j = 0; j < 5; j++)
				{
					if(vObject.Objs[i].name == aWheelMatName[j])
					{
						mSlotMat[j] = vObject.Objs[i] as Material;
						if(j >= 2)
						{
							mSlotMat[j].shader = Shader.Find("Custom/Flicking");
						}
					}
				}

				mSlotMesh.materials = mSlotMat;
				
				for(int j = 0; j < mMaterialMaxCount; j++)
				{
					if(vObject.Objs[i].name == mWheelMatName[0][j])
					{
						mBaseMat[j] = vObject.Objs[i] as Material;
					}	
					if(vObject.Objs[i].name == mWheelMatName[1][j])
					{
						mBaseMat_D[j] = vObject.Objs[i] as Material;
					}	
					if(vObject.Objs[i].name == mWheelMatName[2][j])
					{
						mBaseMat_H[j] = vObject.Objs[i] as Material;
					}  
				}
				
				for(int j = 0; j < mMaterialMaxCount + 2; j++)
				{
					if(vObject.Objs[i].name == mWheelMatName[3][j])
					{
						mBaseBonusMat[j] = vObject.Objs[i] as Material;
					}	
					if(vObject.Objs[i].name == mWheelMatName[4][j])
					{
						mBaseBonusMat_H[j] = vObject.Objs[i] as Material;
					}  
				}
			}
			
			vObject.Dispose();
			vObject = null;
		}
		
		private void LoadPrizeRecord()
		{
		}
		
		private void SavePrizeRecord()
		{
		}
		
		public void DebugStartSlot()
		{
			mStage = Const_Fruit.SlotStage.ESLOT_START;
			ShowPrizeLight(0);
			mSendandRcv = 2;
			mOldGameKind = mGameKind;
			mGameKind = Const_Fruit.SlotGameKind.FGMKind_NormalGame;
			string vStrDebug = "Wheel  ";
			for(int i = 0; i < mWheelMaxCount; i++)
			{
				mFruitResult.Lottery[i] = (byte)UnityEngine.Random.Range(1, 12);
				vStrDebug = vStrDebug + mFruitResult.Lottery[i].ToString() + ",";
			}
			Debug.Log(vStrDebug);
			mSendandRcv = 3;
		}
		
		/// <summary>
		/// Kind 0 reports auto play; any other kind reports quick stop.
		/// </summary>
		public bool DebugAutoStage(byte iKind)
		{
			if(iKind == 0)
			{
				return IsAuto;
				
			}
			return mAutoStop;
		}
		
		/// <summary>
		/// Fills a wheel's 11 faces with a permutation of symbols 1..11, giving each symbol a
		/// random start face and taking the next empty one after it. Zeroing first is required
		/// because 0 marks a face as empty.
		/// </summary>
		private void RandomSlotNdx(int ndx, byte Rv = 0)
		{
			for(int i = 0; i < mMaterialMaxCount; i++)
			{
				mWheelVal[ndx][i] = 0;
			}
			
			int vRndPos, vFillPos;

			// With Rv set, Rv goes on the face that will be shown, (pos + 2) % 11, and is skipped
			// in the loop below. For example pos 3.6 puts Rv on face 5. Rv 12 puts symbol 1 there;
			// since no loop index matches 12, eleven symbols then compete for ten faces and symbol
			// 11 finds no empty face.
			if(Rv != 0)
			{
				vFillPos = ((int)mWheelPos[ndx] + 2) % mMaterialMaxCount;
				if (Rv != 12)
				{
					mWheelVal[ndx][vFillPos] = Rv;
				}
				else
				{
					mWheelVal[ndx][vFillPos] = 1; 
				}
			}
			
			for(int i = 0; i < mMaterialMaxCount; i++)
			{
				if(Rv != 0)
				{
					if(i + 1 == Rv)
					{
						continue;
					}
				}
				vRndPos = UnityEngine.Random.Range(0, mMaterialMaxCount);
				for(int j = 0; j < mMaterialMaxCount; j++)
				{
					vFillPos = (vRndPos + j) % mMaterialMaxCount;
					if(mWheelVal[ndx][vFillPos] == 0)
					{
						mWheelVal[ndx][vFillPos] = (byte)(i + 1);
						break;
					}		
				}
			}
		}
		
		/// <summary>
		/// Hides frames, paylines, line glows and the full-screen frame, and stops the prize
		/// sounds; button sounds, the wheel stop sound and music keep playing.
		/// </summary>
		private void ResetActorHidden()
		{
			for (int i = 0; i < mWheelMaxCount; i++)
			{
				mGoalFrame[i].SetActive(false);
				if (i < 8)
				{
					mGoalLine[i].SetActive(false);
					mLineEffectObj_Blue[i].SetActive(false);
					mLineEffectObj_Gold[i].SetActive(false);
				}
				mAllPrizeFrameObj.SetActive(false);
			}
			
			mAud_GetMoney.Stop();
			mAud_GetJP.Stop();
			mAud_ShowLine.Stop();
			mAud_OtherPrize.Stop();
			mAud_EnterBonus.Stop();
			mAud_ArtWord.Stop();
			mAud_Bonus1.Stop();
			mAud_Bonus2.Stop();
		}
		
		/// <summary>
		/// Kind 0 sets the idle lights: the normal upright material, material 3 white at speed 20,
		/// material 2 red. Material 4 depends on mode: white at speed 20 with no lightning in
		/// normal play, otherwise a fast light blue with the lightning effect. Any other kind shows
		/// random prize colours through SetTopLight.
		/// </summary>
		private void ShowPrizeLight(byte aKind)
		{
			if(aKind == 0)
			{
				for(int aIndex = 2; aIndex < 5; aIndex++)
				{
					mSlotMesh.materials[aIndex].SetFloat("_Speed1", 0);
					mSlotMat[4] = mUprightLightMat[0];
					mSlotMesh.materials = mSlotMat;
					if(aIndex != 4)
					{
						if(aIndex == 3)
						{
							mSlotMesh.materials[aIndex].SetFloat("_Speed1", 20);
							mSlotMesh.materials[aIndex].SetFloat("_R", 1f);
							mSlotMesh.materials[aIndex].SetFloat("_G", 1f);
							mSlotMesh.materials[aIndex].SetFloat("_B", 1f);
							if(mTopLightObj != null)
							{
								mTopLightObj.SetActive(false);
							}
						}
						else
						{
							mSlotMesh.materials[aIndex].SetFloat("_R", 1f);
							mSlotMesh.materials[aIndex].SetFloat("_G", 0f);
							mSlotMesh.materials[aIndex].SetFloat("_B", 0f);		
						}
					}
					else
					{
						if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
						{
							mSlotMesh.materials[aIndex].SetFloat("_Speed1", 20);
							mSlotMesh.materials[aIndex].SetFloat("_R", 1f);
							mSlotMesh.materials[aIndex].SetFloat("_G", 1f);
							mSlotMesh.materials[aIndex].SetFloat("_B", 1f);
							if(mLightningObj != null)
							{
								GameObject.Destroy(mLightningObj);
								mLightningObj = null;
							}
						}	
						else
						{
							mSlotMesh.materials[aIndex].SetFloat("_Speed1", 500);
							mSlotMesh.materials[aIndex].SetFloat("_R", 0f);
							mSlotMesh.materials[aIndex].SetFloat("_G", 0.7490196f);
							mSlotMesh.materials[aIndex].SetFloat("_B", 1f);
							if(mLightningObj == null)
							{
								StartCoroutine(Load_Lightning("Effect_Lightning"));
							}
						}
					}
				}
			}
			else
			{
				SetTopLight();
			}
		}
		
		/// <summary>
		/// While the rush delay is live it counts down; after that, ShowRushEffect runs every frame
		/// with Cycle reset to 0. The payout, diamond and banner effects then get their per-frame
		/// update.
		/// </summary>
		private void ShowAnyEffect()
		{
			
			if(mGoalRushDelayTime > -10f)
			{
				if(mGoalRushDelayTime > 0f)
				{
					mGoalRushDelayTime -= Time.deltaTime;
				}
				else
				{
					Cycle = 0;
					ShowRushEffect();
				}
			}
			
			
			ShowScoreEffect();
			ShowDiamondEffect();
			ShowArtWordEffect();
		}
		
		/// <summary>
		/// Flashes every wheel's shown face and slows down like a roulette before stopping on a
		/// chosen frame. After a previous round that was not RT there are three frames and step =
		/// mLoopNum / 3; after a previous RT round there are two frames and step = mLoopNum / 2.
		/// </summary>
		private void ShowRushEffect()
		{
			
			if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
			{
				
				// Between steps 4 and 25, while still fast, a tick sound repeats every 0.1 seconds
				// independent of the step rate; steps 0..3 tick once per step instead.
				if(mLoopNum / 3 > 3 && mLoopNum / 3 <= 25 && mDecLoopNum < 20)
				{
					if(mSoundTime > 0f)
					{
						mSoundTime -= Time.deltaTime;
					}
					else
					{
						mAud_Button_Single.Play();
						mSoundTime = 0.1f;
					}
				}
			}
			else
			{
				
				if(mLoopNum / 2 > 3 && mLoopNum / 2 <= 25 && mDecLoopNum < 20)
				{
					if (mSoundTime > 0f)
					{
						mSoundTime -= Time.deltaTime;
					}
					else
					{
						mAud_Button_Single.Play();
						mSoundTime = 0.1f;
					}
				}
			}

			if(mDelaytime > 0f)
			{
				mDelaytime -= Time.deltaTime;
			}
			else
			{
				
				// The counter stops advancing once phase 3 is reached, so the last frame stays on
				// screen until the finish block runs on the next step.
				if(mLoopStage < 3)
				{
					mLoopNum++;
				}
				if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
				{
					
					// Steps up to 15 shorten the delay by one frame per step. For example, at 60
					// frames per second step 6 waits 0.15 - 6 x 0.0167, about 0.05 seconds.
					if(mLoopNum / 3 <= 15)
					{
						mDelaytime = 0.15f - (mLoopNum / 3) * Time.deltaTime;
						if(mLoopNum / 3 <= 3)
						{
							mAud_Button_Single.Play();
							mSoundTime = 0.05f;
						}
					}
					else if(mLoopNum / 3 <= 25)
					{
						// Steps 16..25 add 1 (or 3 from step 23) to the slow-down counter; the gap
						// step - counter shrinks the speed-up, and from a counter of 20 the delay
						// grows by a frame per count.
						if(mLoopNum / 3 < 23)
						{
							mDecLoopNum += 1;
						}
						else
						{
							mDecLoopNum += 3;
						}
						if(mDecLoopNum < 20)
						{
							mDelaytime = 0.15f - (mLoopNum / 3 - mDecLoopNum) * Time.deltaTime;
						}
						else
						{
							mDelaytime = 0.15f + (mDecLoopNum - 20) * Time.deltaTime;
							mAud_Button_Single.Play();
						}
					}
					else if(mLoopStage == 2)
					{
						mDecLoopNum += 3;
						mDelaytime = 0.15f + (mDecLoopNum - 20) * Time.deltaTime;
						mAud_Button_Single.Play();
					}
					
					// Phase 1 turns to 2 on entering steps 16..25, or past step 30.
					if((mLoopNum / 3 > 15 && mLoopNum / 3 <= 25) || mLoopNum / 3 > 30)
					{
						if(mLoopStage == 1)
						{
							mLoopStage = 2;
						}
					}
				}
				else
				{
					
					if(mLoopNum / 2 <= 15)
					{
						mDelaytime = 0.15f - (mLoopNum / 2) * Time.deltaTime;
						if(mLoopNum / 2 <= 3)
						{
							mAud_Button_Single.Play();
							mSoundTime = 0.05f;
						}
					}
					else if(mLoopNum / 2 <= 25)
					{
						if(mLoopNum / 2 < 23)
						{
							mDecLoopNum += 1;
						}
						else
						{
							mDecLoopNum += 3;
						}
						if(mDecLoopNum < 20)
						{
							mDelaytime = 0.15f - (mLoopNum / 2 - mDecLoopNum) * Time.deltaTime;
						}
						else
						{
							mDelaytime = 0.15f + (mDecLoopNum - 20) * Time.deltaTime;
							mAud_Button_Single.Play();
						}
					}
					else if(mLoopStage == 2)
					{
						mDecLoopNum += 3;
						mDelaytime = 0.15f + (mDecLoopNum - 20) * Time.deltaTime;
						mAud_Button_Single.Play();
					}
					
					if((mLoopNum / 2 > 15 && mLoopNum / 2 <= 25) || mLoopNum / 2 > 30)
					{
						if(mLoopStage == 1)
						{
							mLoopStage = 2;
						}
					}
				}
				
				int aResult;
				int aFontPosPlus;
				// The shown face of each wheel cycles through base-highlight, bonus and
				// bonus-highlight materials. After RT only symbols 9 and 10 keep their image, and
				// the rest show filler faces 11 and 12.
				for(int i = 0; i < 9; i++)
				{
					aResult = mFruitResult.Lottery[i] - 1;
					aFontPosPlus = ((int)mWheelPos[i] + 2) % 11;
					if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
					{
						switch(mLoopNum % 3)
						{
						case 1:
							mResultMat[aFontPosPlus] = mBaseBonusMat[aResult];
							break;
						case 2:
							mResultMat[aFontPosPlus] = mBaseBonusMat_H[aResult];
							break;
						default:
							mResultMat[aFontPosPlus] = mBaseMat_H[aResult];
							break;
						}
					}
					else
					{
						switch(mLoopNum % 2)
						{
						case 0:
							if(aResult + 1 == 9 || aResult + 1 == 10)
							{
								mResultMat[aFontPosPlus] = mBaseBonusMat[aResult];
							}
							else
							{
								mResultMat[aFontPosPlus] = mBaseBonusMat[11];
							}
							break;
						case 1:
							if(aResult + 1 == 9 || aResult + 1 == 10)
							{
								mResultMat[aFontPosPlus] = mBaseBonusMat_H[aResult];
							}
							else
							{
								mResultMat[aFontPosPlus] = mBaseBonusMat_H[12];
							}
							break;
						}
					}
					mWheelMesh[i].materials = mResultMat;
				}

				
				// On finishing, a gain of more than one RT play shows the RT banner. A single or
				// no gain plays a sound when leaving a bonus mode, or shows the money banner after
				// normal play. Counters are then reset, the rush delay is switched off and the RT
				// counter refreshed.
				if(mLoopStage == 3)
				{
					if(mRushTotalNum_Now - mRushTotalNum_Before > 1)
					{
						mArtWordEffectStage = 3;
						if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
						{
							mAud_EnterBonus.Play();
						}
						else
						{
							mAud_Bonus2.Play();
						}
					}
					else if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
					{
						mAud_Bonus2.Play();
					}
					else
					{
						mArtWordEffectStage = 7;
					}
					mDelaytime = 0.15f;
					mDecLoopNum = 0;
					mLoopNum = 0;
					mGoalRushDelayTime = -11f;
					mRunRTEffect = false;
					SetNowRTBonus((ushort)mRushTotalNum_Now);
					UI.ItemBar.DoUseItem(false);
				}
				
				// Picks the frame to stop on. Without RT, mRushKind 1 gives target 2 (the
				// bonus-highlight frame) and 0 gives target 0 (the base-highlight frame). After
				// RT, no gain in the RT total gives 0, otherwise mRushKind. Phase 3 starts at the
				// first step past 25 whose frame matches.
				byte vFontResetPosPlus = 0;
				if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
				{
					if(mRushKind > 0)
					{
						vFontResetPosPlus = (byte)(mRushKind + 1);
					}
					else
					{
						vFontResetPosPlus = 0;
					}
					if(mLoopNum % 3 == vFontResetPosPlus && mLoopNum / 3 > 25 && mLoopStage == 2)
					{
						mLoopStage = 3;
					}
				}
				else
				{
					if(mRushTotalNum_Before >= mRushTotalNum_Now)
					{
						vFontResetPosPlus = 0;
					}
					else
					{
						vFontResetPosPlus = mRushKind;
					}
					if(mLoopNum % 2 == vFontResetPosPlus && mLoopNum / 2 > 25 && mLoopStage == 2)
					{
						mLoopStage = 3;
					}
				}
			}
		}
		
		/// <summary>
		/// Waits until the diamond, rush and banner effects are idle, then steps the payout
		/// sequence whenever its timer expires.
		/// </summary>
		private void ShowScoreEffect()
		{
			
			if(mEffectStage > 0 || mRunRTEffect || mArtWordEffectStage > 0)
			{
				return;
			}
			
			if(mScoreBuckleTime > -10f)
			{
				if(mScoreBuckleTime > 0f)
				{
					mScoreBuckleTime -= Time.deltaTime;
				}
				else
				{
					// Setting -11 first means stages that set no new time (2 and 5) end the
					// sequence; the check after the switch then returns the stage to 0.
					mScoreBuckleTime = -11f;
					switch(mGoalPrizeStage)
					{
					// Stage 1 counts the win display down and the coin display up over 1 second,
					// and commits the win 1.5 seconds later in stage 2. Example: 9500 chips and a
					// 500 win animate to 10000, then mPlayerHaveChip becomes 10000 and the pending
					// win 0.
					case 1:
						mScoreBuckleTime = 1.5f;
						mGoalPrizeStage = 2;
						mAud_GetMoney.Play();
						UI.Get.NumJumper(mTempGoalMoney, 0, 1f);
						UI.Coin.NumJumper(mPlayerHaveChip, mPlayerHaveChip + mTempGoalMoney, 1f);
						break;
					case 2:
						mPlayerHaveChip += mTempGoalMoney;
						mTempGoalMoney = 0;
						mAud_GetMoney.Stop();
						break;
					// Stages 3 and 4 show a jackpot for 2.5 seconds, then add it to the pending
					// win and return to stage 1 after 2 seconds. Example: a 500 win plus a 2000
					// jackpot pays 2500 in stage 1.
					case 3:
						mScoreBuckleTime = 2.5f;
						mGoalPrizeStage = 4;
						mAud_GetJP.Play();
						SetGetPrizeMoney();
						break;
					case 4:
						mTempGoalMoney += (int)mPrizeMoney;
						mPrizeMoney = 0;
						mGoalPrizeStage = 1;
						mScoreBuckleTime = 2f;
						mAud_GetJP.Stop();
						// After a jackpot, refreshes the matching pool display: the diamond pool
						// also records the win and shows the money banner, and the bell and
						// small-flower pools refresh their counters.
						switch(mPrizeKind)
						{
						case 1:
							SetPrize(1, GameInfo.JPMgr.DiamondPrize);
							mArtWordEffectStage = 7;
							DoRecord(mTempGoalMoney);
							break;
						case JP_Bell:
							UI.BellPrize.Value = (int)mJPInfo.Bell_JP;
							mNum_BellLine.Value = mJPInfo.Bell_Count;
							break;
						case JP_SmallFlower:
							UI.CherryPrize.Value = (int)mJPInfo.SmallFlower_JP;
							mNum_CherryLine.Value = mJPInfo.SmallFlower_Count;
							break;
						}
						break;
					case 5:
						UI.Get.Value = 0;
						break;
					}	
				}
				if(mScoreBuckleTime < -10f)
				{
					mGoalPrizeStage = 0;
				}
			}
		}
		
		/// <summary>
		/// Shows the diamond, spins it for 5 seconds at 10 units per second (36 degrees per second
		/// after the 3.6 factor), advances one last step, holds it for 3 seconds, then hides it and
		/// resets the angle.
		/// </summary>
		private void ShowDiamondEffect()
		{
			switch(mEffectStage)
			{
			case 1:
				mDiamondEffectObj.SetActive(true);
				mEffectStage = 2;
				mEffectAct = 5;
				break;
			case 2:
				mEffectPos += 10 * Time.deltaTime;
				mEffectAct -= Time.deltaTime;
				if(mEffectAct <= 0f)
				{
					mEffectAct = 0f;
					mEffectStage = 3;
				}
				break;
			case 3:
				mEffectPos += 10 * Time.deltaTime;
				mEffectStage = 4;
				mEffectAct = 3;
				break;
			case 4:
				mEffectAct -= Time.deltaTime;
				if(mEffectAct <= 0f)
				{	
					mEffectAct = 0;
					mEffectStage = 0;
					mEffectPos = 0;
					mDiamondEffectObj.SetActive(false);				
				}
				break;
			}
			
			// Wraps the angle at 100 units, which is 360 degrees.
			if(mEffectPos > 100)
			{
				mEffectPos -= 100;
			}
			
			if(mDiamondEffectObj.activeSelf)
			{
				mQuate.eulerAngles = new Vector3(-90, mEffectPos * 3.6f, 0);		
				mDiamondTransform.rotation = mQuate;
			}
		}
		
		/// <summary>
		/// Each banner pair grows the banner in over 0.5 seconds, holds it for 3 seconds, then
		/// shrinks it and shows the running counter. Steps 1..2 are the bonus count, 3..4 the RT
		/// plays gained, 5..6 the RT end and 7..8 the money won with a coin effect.
		/// </summary>
		private void ShowArtWordEffect()
		{
			switch(mArtWordEffectStage)
			{
			case 1:
				mNum_Bonus.Value = mBonusNum;
				TweenScale.Begin(mBonus, 0.5f, new Vector3(1f, 1f, 1f));
				mArtWordEffectStage = 2;
				mArtWordAct = 3;
				mAud_EnterBonus.Play();
				break;
			case 2:
				mArtWordAct -= Time.deltaTime;
				if(mArtWordAct <= 0f)
				{
					mBonus.transform.localScale = Vector3.zero;
					mNowBonus.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
					mBonusMoney.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					mNum_NowBonus.Value = mBonusNum;
					mNum_BonusMoney.Value = mTempGoalMoney;
					mArtWordEffectStage = 0;
					mArtWordAct = 0;
				}
				break;
			// With earlier RT plays, the gain counts one more than the difference. For example,
			// before 5 and now 12 shows 8; the shown gain is also added to mRushCount.
			case 3:
				if(mRushTotalNum_Before > 0)
				{
					mNum_RTBonus.Value = mRushTotalNum_Now - mRushTotalNum_Before + 1;
				}
				else
				{
					mNum_RTBonus.Value = mRushTotalNum_Now - mRushTotalNum_Before;
				}
				mNowRTBonus.transform.localScale = Vector3.zero;
				mRushCount += (ushort)mNum_RTBonus.Value;
				TweenScale.Begin(mRTBonus, 0.5f, new Vector3(1f, 1f, 1f));
				mArtWordEffectStage = 4;
				mArtWordAct = 3;
				break;
			case 4:
				mArtWordAct -= Time.deltaTime;
				if(mArtWordAct <= 0f)
				{
					mRTBonus.transform.localScale = Vector3.zero;
					mNowRTBonus.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
					mBonusMoney.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
					SetNowRTBonus((ushort)mRushTotalNum_Now);
					mArtWordEffectStage = 0;
					mArtWordAct = 0;
				}
				break;
			case 5:
				mNowRTBonus.transform.localScale = Vector3.zero;
				mNum_BonusMoney.Value = mTempGoalMoney;
				mRushTotalNum_Now = 0;
				TweenScale.Begin(mRTBonusEnd, 0.5f, new Vector3(1f, 1f, 1f));
				mArtWordEffectStage = 6;
				mArtWordAct = 3;
				break;
			case 6:
				mArtWordAct -= Time.deltaTime;
				if(mArtWordAct <= 0f)
				{
					mRTBonusEnd.transform.localScale = Vector3.zero;
					mBonusMoney.transform.localScale = Vector3.zero;
					mArtWordEffectStage = 7;
					mArtWordAct = 0;
				}
				break;
			case 7:
				TweenScale.Begin(mGetMoneyArt, 0.5f, new Vector3(1f, 1f, 1f));
				mNum_GetMoneyArt.Value = mTempGoalMoney;
				mArtWordEffectStage = 8;
				mArtWordAct = 3;
				mAud_ArtWord.Play();
				DoEffect("Effect_Coin", 3);
				break;
			case 8:
				mArtWordAct -= Time.deltaTime;
				if(mArtWordAct <= 0f)
				{
					mGetMoneyArt.transform.localScale = Vector3.zero;
					mArtWordEffectStage = 0;
					mArtWordAct = 0;
				}
				break;
			}
		}
		
		/// <summary>
		/// Advances one wheel's stop sequence by deltaTime. After the state's work it wraps the
		/// angle, turns it into a rotation and remembers it, so the next frame can detect face
		/// crossings.
		/// </summary>
		private void TickWheel(int ndx, float deltaTime = 0)
		{
			 if (mWheelStage[ndx] == 0)
			{
				
			}
			else if (mWheelStage[ndx] == 1)
			{
				
				MAct[ndx] = 0f;
				mWheelStage[ndx] = 2;
				RandomSlotNdx(ndx, mOldResult[ndx]);
			
				for(int j = 0; j < mMaterialMaxCount; j++)
				{
					if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
					{
						mResultMat[j] = GetFruitMat(mWheelVal[ndx][j], 1);
					}
					else if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
					{
						if(((int)mWheelPos[ndx] + 2) % mMaterialMaxCount == j)
						{
							mResultMat[j] = GetFruitMat(mWheelVal[ndx][j], 1);
						}
						else if(ndx % 2 == 0)
						{
							if(j % 2 == 0)
							{
								byte vResultRandom = (byte)UnityEngine.Random.Range(0, 100);
								if(vResultRandom <= 50)
								{
									mResultMat[j] = mBaseBonusMat[9];
								}
								else
								{
									mResultMat[j] = mBaseBonusMat[8];
								}
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}
						else
						{
							if(j % 2 == 1)
							{
								byte vResultRandom = (byte)UnityEngine.Random.Range(0, 100);
								if(vResultRandom <= 50)
								{
									mResultMat[j] = mBaseBonusMat[9];
								}
								else
								{
									mResultMat[j] = mBaseBonusMat[8];
								}
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}
					}
					else
					{
						if(((int)mWheelPos[ndx] + 2) % mMaterialMaxCount == j)
						{
							mResultMat[j] = GetFruitMat(mWheelVal[ndx][j], 1);
						}
						else if(ndx % 2 == 0)
						{
							if(j % 2 == 0)
							{
								mResultMat[j] = mBaseBonusMat[10];
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}
						else
						{
							if(j % 2 == 1)
							{
								mResultMat[j] = mBaseBonusMat[10];
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}	
					}
				}
				
				mWheelMesh[ndx].materials = mResultMat;
			}
			else if (mWheelStage[ndx] == 2)
			{
				// Speeds up as 11 x t squared faces per second until t reaches 0.5 (2.75 faces per
				// second), then spins at a steady 11 faces per second, one turn per second.
				MAct[ndx] += deltaTime;
				if(MAct[ndx] <= 0.5f)
				{
					mWheelPos[ndx] += 11 * Mathf.Pow(MAct[ndx], 2) * deltaTime;			
				}
				else
				{
					mWheelPos[ndx] += 11 * deltaTime;			
				}
				
				// After the minimum spin, and only once the server result is in, the wheel snaps
				// to a whole face at the next boundary. It then coasts for 1 + ndx x 5 / 11
				// seconds: wheel 0 coasts 1 second and wheel 8 about 4.6 seconds, so the wheels
				// stop in sequence.
				if(MAct[ndx] >= 0.5f)
				{
					if(mSendandRcv == 3 && (int)mWheelPos[ndx] != (int)mOldWheelPos[ndx])
					{
						mWheelPos[ndx] = (int)mWheelPos[ndx];
						MAct[ndx] = 1f + ndx * 5 / 11f;
						mWheelStage[ndx] = 5;
					}
				}
			}
			else if (mWheelStage[ndx] == 3)
			{
				MAct[ndx] = 0f;
				mWheelStage[ndx] = 5;
			}
			else if (mWheelStage[ndx] == 5)
			{
				// Keeps spinning until the coast time is used up and a face boundary has just been
				// crossed, then records that whole face.
				MAct[ndx] -= deltaTime;
				mWheelPos[ndx] += 11 * deltaTime;
				if (MAct[ndx] <= 0f)
				{
					if((int)mWheelPos[ndx] != (int)mOldWheelPos[ndx])
					{
						mMemPos[ndx] = (int)mWheelPos[ndx];
						mWheelStage[ndx] = 6;
					}

				}
			}
			else if (mWheelStage[ndx] == 6)
			{
				MAct[ndx] = 0f;
				mWheelStage[ndx] = 7;
				
				int nfr = (mMemPos[ndx] + 4) % mMaterialMaxCount;
			
				byte aFruitResult = mFruitResult.Lottery[ndx];
				mResultMat = mWheelMesh[ndx].materials;
				mResultMat[nfr] = GetFruitMat(aFruitResult, 2);
				
				// The face that passes just before the result gets a random symbol differing from
				// both the result and the strip's symbol at mem + 2.
				byte aResultNeighbor = mWheelVal[ndx][(mMemPos[ndx] + 2) % mMaterialMaxCount];
				byte vRandom = 0;
				byte vRndPos = (byte)UnityEngine.Random.Range(0, mMaterialMaxCount);
				for(int i = 0; i < mMaterialMaxCount; i++)
				{
					vRandom = (byte)((vRndPos + i) % mMaterialMaxCount + 1);
					if(vRandom != aResultNeighbor)
					{
						if(vRandom != aFruitResult)
						{
							int aFontPosPlus = (mMemPos[ndx] + 3) % mMaterialMaxCount;
							mResultMat[aFontPosPlus] = GetFruitMat(vRandom, 2);
							break;
						} 
					}
				}
				mWheelMesh[ndx].materials = mResultMat;
			}
			else if (mWheelStage[ndx] == 7)
			{
				// Eases two faces forward over 0.5 seconds along a square-root curve, fast at
				// first and slowing into the stop, then plays the stop sound.
				MAct[ndx] += deltaTime * 2;
				if (MAct[ndx] >= 1f)
				{
					MAct[ndx] = 1f;
				}
				mWheelPos[ndx] = mMemPos[ndx] + Mathf.Pow(MAct[ndx], 0.5f) * 2;
				if (MAct[ndx] >= 1f)
				{
					MAct[ndx] = 0f;
					mWheelStage[ndx] = 8;
					mMemPos[ndx] = (int)mWheelPos[ndx];
					mAud_WheelStop.Play();
				}
			}
			else if (mWheelStage[ndx] == 8)
			{
				float maxactx = 0.1f;
				MAct[ndx] += deltaTime;
				mWheelPos[ndx] += 0.2f * deltaTime;
				if (MAct[ndx] > maxactx)
				{
					MAct[ndx] = 0f;
					mWheelStage[ndx] = 9;
				}
			}
			else if (mWheelStage[ndx] == 9)
			{
				float maxactx = 0.1f;
				MAct[ndx] += deltaTime;
				mWheelPos[ndx] -= 0.5f * deltaTime;
				if (MAct[ndx] > maxactx)
				{
					MAct[ndx] = 0f;
					mWheelStage[ndx] = 0;
					mWheelPos[ndx] = Mathf.Ceil(mWheelPos[ndx]); 
					mWheelPos[ndx] = mMemPos[ndx];
					mOldResult[ndx] = mFruitResult.Lottery[ndx];
				}
			}
			
			if(mWheelPos[ndx] > 11)
			{
				mWheelPos[ndx] -= 11;
			}
			// Converts faces to degrees at 360 / 11 per face. For example pos 5.5 gives -90 + 180
			// = 90 degrees.
			mQuate.eulerAngles = new Vector3(-90f + mWheelPos[ndx] * 360 / 11, 180, 180);
			mWheelTransform[ndx].rotation = mQuate;
			mOldWheelPos[ndx] = mWheelPos[ndx];
		}
		
		/// <summary>
		/// Decides which of the nine cells to highlight and which paylines to light, for the
		/// previous round's mode. vDiamondCount is the number of symbol 11 cells, and vAllPrize the
		/// number of equal neighbouring pairs (8 means all nine are the same). Returns whether
		/// anything was found, and sets mFruitOnOff, sounds and mSmallPrizeCanSkip.
		/// </summary>
		private bool CheckLine(byte vDiamondCount, byte vAllPrize)
		{
			// The eight lines over the row-major 3x3 grid (rows, columns, diagonals);
			// mLineBeforeIndex holds the first cell of each line, and a symbol 1 there counts as a
			// win for that line.
			byte[] mLineBeforeIndex = { 0, 3, 6, 0, 1, 2, 0, 6 };
			byte[][] mAllLines = { 
				new byte[] {0, 1, 2}, 
				new byte[] {3, 4, 5}, 
				new byte[] {6, 7, 8}, 
				new byte[] {0, 3, 6}, 
				new byte[] {1, 4, 7}, 
				new byte[] {2, 5, 8}, 
				new byte[] {0, 4, 8}, 
				new byte[] {6, 4, 2} };
			byte[] mCheckList = { 1, 2, 3, 4 };
			byte vFindIndex = 0;
			byte vSmallPrizeCount = 0;
			byte vBsGmPrizeCount = 0;
			byte vDaSmlPrizeCount = 0;
			byte vBsGmPrizeCount_Neighbor = 0;
			byte vDaSmlPrizeCount_Neighbor = 0;
			for(int i = 0; i < 9; i++)
			{	
				mFruitOnOff[i] = 0;
			}
			bool vFindLine = false;
			// vFindIndex counts cells showing symbols 1..4; a value of 9 means every cell shows
			// one of them.
			for(int i = 0; i < 9; i++)
			{
				for(int j = 0; j < 4; j++)
				{
					if(mFruitResult.Lottery[i] == mCheckList[j])
					{
						vFindIndex++;
						break;
					}
				}

				if(mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
				{
					vBsGmPrizeCount++;
				}
				
				if(mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8)
				{
					vDaSmlPrizeCount++;
				}

				if(i < 8)
				{
					if(mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
					{
						if(mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
						{
							vBsGmPrizeCount_Neighbor++;
						}
					}
					
					if(mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8)
					{
						if(mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
						{
							vDaSmlPrizeCount_Neighbor++;
						}
					}
				}
			}
			
			// A full screen means all nine cells are equal, all nine are 9 or 10, or all nine are
			// in 6..8; it shows the frame and shakes the machine.
			if(vAllPrize == 8 || vBsGmPrizeCount == 9 || vDaSmlPrizeCount == 9)
			{
				mAllPrizeFrameObj.SetActive(true);
				DoShake(1f, 5f);
			}
			
			for(int i = 0; i < 8; i++)
			{
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
				{
					if(vAllPrize == 8 || vBsGmPrizeCount == 9 || vDaSmlPrizeCount == 9)
					{
						mFruitOnOff[mAllLines[i][0]] 
							= mFruitOnOff[mAllLines[i][1]] 
							= mFruitOnOff[mAllLines[i][2]] = 3;
						vFindLine = true;
					}
					else
					{
						// After normal play, a line of only 9s and 10s gets code 4 and jumps past
						// the other checks for this line.
						if(mFruitResult.Lottery[mAllLines[i][0]] == 9 || mFruitResult.Lottery[mAllLines[i][0]] == 10)
						{
							if(mFruitResult.Lottery[mAllLines[i][1]] == 9 || mFruitResult.Lottery[mAllLines[i][1]] == 10)
							{
								if(mFruitResult.Lottery[mAllLines[i][2]] == 9 || mFruitResult.Lottery[mAllLines[i][2]] == 10)
								{
									mLineEffectObj_Blue[i].SetActive(true);
									mLineEffectObj_Gold[i].SetActive(true);
									mFruitOnOff[mAllLines[i][0]] 
										= mFruitOnOff[mAllLines[i][1]] 
										= mFruitOnOff[mAllLines[i][2]] = 4;
									vFindLine = true;
									goto Bonus_1_End;
								}
							}
						}
						
						if((mFruitResult.Lottery[mAllLines[i][0]] >= 6 && mFruitResult.Lottery[mAllLines[i][0]] <= 8) 
							&& (mFruitResult.Lottery[mAllLines[i][1]] >= 6 && mFruitResult.Lottery[mAllLines[i][1]] <= 8)
							&& (mFruitResult.Lottery[mAllLines[i][2]] >= 6 && mFruitResult.Lottery[mAllLines[i][2]] <= 8)
							|| (mFruitResult.Lottery[mAllLines[i][0]] == mFruitResult.Lottery[mAllLines[i][1]] 
							&& mFruitResult.Lottery[mAllLines[i][1]] == mFruitResult.Lottery[mAllLines[i][2]] 
							&& mFruitResult.Lottery[mAllLines[i][0]] != 11))
						{
							mLineEffectObj_Blue[i].SetActive(true);
							mLineEffectObj_Gold[i].SetActive(true);
							mFruitOnOff[mAllLines[i][0]] 
								= mFruitOnOff[mAllLines[i][1]] 
								= mFruitOnOff[mAllLines[i][2]] = 2;
							vFindLine = true;
						}
						else
						{
							// When all nine cells show 1..4, every line counts: equal or
							// symbol-1-led lines get code 4 and the rest code 1. Otherwise a line
							// led by symbol 1 marks its still-unmarked cells with 5.
							if(vFindIndex == 9)
							{
								if((mFruitResult.Lottery[mAllLines[i][0]] == mFruitResult.Lottery[mAllLines[i][1]]
									&& mFruitResult.Lottery[mAllLines[i][1]] == mFruitResult.Lottery[mAllLines[i][2]])
									|| mFruitResult.Lottery[mLineBeforeIndex[i]] == 1)
								{
									mLineEffectObj_Blue[i].SetActive(true);
									mLineEffectObj_Gold[i].SetActive(true);
									mFruitOnOff[mAllLines[i][0]] 
										= mFruitOnOff[mAllLines[i][1]] 
										= mFruitOnOff[mAllLines[i][2]] = 4;
								}
								else
								{
									mFruitOnOff[mAllLines[i][0]] 
										= mFruitOnOff[mAllLines[i][1]] 
										= mFruitOnOff[mAllLines[i][2]] = 1;
								}
								vFindLine = true;
							}
							else if(mFruitResult.Lottery[mLineBeforeIndex[i]] == 1)
							{
								if(mFruitOnOff[mAllLines[i][0]] == 0)
								{
									mFruitOnOff[mAllLines[i][0]] = 5;
								}
								if(mFruitOnOff[mAllLines[i][1]] == 0)
								{
									mFruitOnOff[mAllLines[i][1]] = 5;
								}
								if(mFruitOnOff[mAllLines[i][2]] == 0)
								{
									mFruitOnOff[mAllLines[i][2]] = 5;
								}
								mLineEffectObj_Blue[i].SetActive(true);
								mLineEffectObj_Gold[i].SetActive(true);
								vFindLine = true;
							}
						}
						Bonus_1_End: ;
						// Anywhere from 2 to 8 cells of 9 or 10, or 3 to 8 cells of symbol 11, are
						// framed wherever they are, whatever the lines show.
						if(vBsGmPrizeCount >= 2 && vBsGmPrizeCount <= 8)
						{
							for(int j = 0; j < 9; j++)
							{
								if(mFruitResult.Lottery[j] == 9 || mFruitResult.Lottery[j] == 10)
								{
									mFruitOnOff[j] = 1;
								}
							}
							vFindLine = true;
						}
						if(vDiamondCount >= 3 && vDiamondCount <= 8)
						{
							for(int j = 0; j < 9; j++)
							{
								if(mFruitResult.Lottery[j] == 11)
								{
									mFruitOnOff[j] = 1;
								}
							}
							vFindLine = true;
						}
					}
				}
				else
				{
					// After a Rush round only a full screen or any symbol 11 cells count; after an
					// RT round a full screen, an all-9-and-10 grid, lines of 9 and 10, or 2..8
					// such cells count.
					if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 2))
					{
						if(vAllPrize == 8)
						{
							mFruitOnOff[mAllLines[i][0]] 
								= mFruitOnOff[mAllLines[i][1]] 
								= mFruitOnOff[mAllLines[i][2]] = 1;
							vFindLine = true;
						}

						if(vDiamondCount >= 1 && vDiamondCount <= 8)
						{
							for(int j = 0; j < 9; j++)
							{
								if(mFruitResult.Lottery[j] == 11)
								{
									mFruitOnOff[j] = 1;
								}
							}
							vFindLine = true;
						}
					}
					
					if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
					{
						if(vAllPrize == 8|| vBsGmPrizeCount == 9)
						{
							mFruitOnOff[mAllLines[i][0]] 
								= mFruitOnOff[mAllLines[i][1]] 
								= mFruitOnOff[mAllLines[i][2]] = 1;
							vFindLine = true;
						}
						else
						{
							if(mFruitResult.Lottery[mAllLines[i][0]] == 9 || mFruitResult.Lottery[mAllLines[i][0]] == 10)
							{
								if(mFruitResult.Lottery[mAllLines[i][1]] == 9 || mFruitResult.Lottery[mAllLines[i][1]] == 10)
								{
									if(mFruitResult.Lottery[mAllLines[i][2]] == 9 || mFruitResult.Lottery[mAllLines[i][2]] == 10)
									{
										mLineEffectObj_Blue[i].SetActive(true);
										mLineEffectObj_Gold[i].SetActive(true);
										mFruitOnOff[mAllLines[i][0]] 
											= mFruitOnOff[mAllLines[i][1]] 
											= mFruitOnOff[mAllLines[i][2]] = 4;
										vFindLine = true;
									}
								}
							}
							if(vBsGmPrizeCount >= 2 && vBsGmPrizeCount <= 8)
							{
								for(int j = 0; j < 9; j++)
								{
									if(mFruitResult.Lottery[j] == 9 || mFruitResult.Lottery[j] == 10)
									{
										mFruitOnOff[j] = 1;
									}
								}
								vFindLine = true;
							}
						}
					}
				}
			}
			if(vFindLine)
			{	
				// In normal play the line sound plays, except on a full screen, which only plays a
				// sound when all nine are symbol 11.
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
				{
					if(vAllPrize < 8)
					{
						mAud_ShowLine.Play();
					}
					else
					{
						if(vDiamondCount == 9)
						{
							mAud_OtherPrize.Play();
						}
					}
				}
				else
				{
					if(vAllPrize < 8 || vBsGmPrizeCount == 9)
					{
						if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
						{
							mAud_Bonus1.Play();
						}
					}
					else
					{
						if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 1))
						{
							mAud_Bonus2.Play();
						}
					}
				}
				
				// Only when both rounds are normal can a small win be skipped by pressing start; a
				// full screen cannot.
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 3))
				{
					if(vAllPrize == 8 || vBsGmPrizeCount == 9 || vDaSmlPrizeCount == 9)
					{
						mSmallPrizeCanSkip = false;
					}
					else
					{
						mSmallPrizeCanSkip = true;
					}
				}
			}
			return vFindLine;
		}
		
		public override bool CheckCanAutoRun()
		{
			if(!IsAuto)
			{
				return false;
			}
			return true;
		}
		
		public override bool CheckCanBet()
		{
		    // Bets may change only in normal play and between rounds.
		    if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1) || mStage != Const_Fruit.SlotStage.ESLOT_IDLE)
		    {
		        return false;
		    }
		    return true;		
		}
		
		public override bool CheckCanStartup()
		{
			// A new round needs the machine idle, with no diamond effect, payout timer, rush
			// animation or banner in progress, and no quit pending.
			if(mStage != Const_Fruit.SlotStage.ESLOT_IDLE || mEffectStage > 0 || mScoreBuckleTime > -10f || mRunRTEffect || mArtWordEffectStage > 0 || IsReadyQuit)
			{
				return false;
			}
			return true;
		}
		
		public override bool CheckCanStopdown()
		{
			return true;
		}
		
		public override bool CheckCanBalance()
		{
			if(mStage != Const_Fruit.SlotStage.ESLOT_GOAL)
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
		/// vValue1 is unboxed as a mode and vValue2 as an int selector, so both must be passed;
		/// unboxing null throws. Selector 1 tests the current mode, 2 the previous, 3 both, 4
		/// neither, 5 only the current, 6 only the previous. For example, entering RT from normal
		/// makes (NormalGame, 2), (RT, 1) and (RT, 5) true. Any other selector gives false.
		/// </summary>
		public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
		{
			Const_Fruit.SlotGameKind vFirstKind = (Const_Fruit.SlotGameKind)vValue1;
			switch (((int)vValue2))
			{
				case 1:
					if(mGameKind == vFirstKind)
					{
						return true;			    // first = nt
					}
					break;
				case 2:
					if(mOldGameKind == vFirstKind)
					{
						return true;			// old = nt
					}
					break;
				case 3:
					if(mGameKind == vFirstKind && mOldGameKind == vFirstKind)
					{
						return true;			// first = nt &  old = nt
					}
					break;
				case 4:
					if(mGameKind != vFirstKind && mOldGameKind != vFirstKind)
					{
						return true;			// first # nt & old # nt
					}
					break;
				case 5:
					if(mGameKind == vFirstKind && mOldGameKind != vFirstKind)
					{
						return true;			// first = nt & old # nt
					}
					break;
				case 6:
					if(mGameKind != vFirstKind && mOldGameKind == vFirstKind)
					{
						return true;			// first # nt & old = nt
					}
					break;
			}
			return false;
		}
		
		public override bool CheckIsBonusOver(object vValue = null)
		{
			return true;
		}
		

		/// <summary>
		/// Ends auto play when a set limit is reached: bonus count, coin display above the limit,
		/// cycle count, or a lottery hit flagged by Rcv_GetPrizeMoney.
		/// </summary>
		public bool CheckStopAutoRun()
		{
			if(!IsAuto)
			{
				return false;
			}
			
			if(mSlotAutoStop == null)
			{
				return false;
			}
			
			if(mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime)
			{
				return true;
			}
		
			if(mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < UI.Coin.Value)
			{
				return true;
			}
			
			if(mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
			{
				return true;
			}
			
			if(mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet)
			{
				return true;
			}
			
			return false;
		}
		

		
		protected override bool GetIsBonus()
		{
			return true;
		}
		
	
		private TUI_FruitSlot GetUI()
		{
			return (TUI_FruitSlot)mUI;
		}
		
		private TFruitSlotInfo[] GetSlotInfo()
		{
			return (TFruitSlotInfo[])mSlotInfo;
		}
		
		private TFruitSlotAutoStop GetSlotAutoStop()
		{
			return (TFruitSlotAutoStop)mSlotAutoStop;
		}

		/// <summary>
		/// Picks a symbol's material by kind and mode. Kinds 1 and 6 follow the current mode, and
		/// kind 6 shows 12 as symbol 1. Kinds 2..5 follow the previous mode: 2 and 4 use base
		/// materials, 3 highlighted ones and 5 dimmed ones. In RT only symbols 9 and 10 keep their
		/// image; in Rush only symbol 11 (index 10) does, and others get filler face 11. Kind 3 in
		/// Rush with no symbol 11 counted gives filler 12, and unknown kinds give null. Symbols
		/// must be 1..11 (12 only for kind 6), since 0 would index -1.
		/// </summary>
		private Material GetFruitMat(byte vValue, byte vKind, byte vDiamondCount = 0)
		{
			switch(vKind)
			{
			case 1:
			case 6:
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
				{
					if(vKind == 1)
					{
						return mBaseMat[vValue - 1];
					}
					else
					{
						if(vValue == 12)
						{
							return mBaseMat[0];
						}
						return mBaseMat[vValue - 1];
					}
				}
				else if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
				{
					if(vValue == 9 || vValue == 10)
					{
						return mBaseBonusMat[vValue - 1];
					}
					else
					{
						return mBaseBonusMat[11];
					}	
				}
				else
				{
					if(vValue == mMaterialMaxCount)
					{
						return mBaseBonusMat[vValue - 1];
					}
					else
					{
						return mBaseBonusMat[11];
					}	
				}
			case 2:
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
				{
					return mBaseMat[vValue - 1];
				}
				else if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
				{
					if(vValue == 9 || vValue == 10)
					{
						return mBaseBonusMat[vValue - 1];
					}
					else
					{
						return mBaseBonusMat[11];
					}	
				}
				else
				{
					if(vValue == mMaterialMaxCount)
					{
						return mBaseBonusMat[vValue - 1];
					}
					else
					{
						return mBaseBonusMat[11];
					}	
				}
			case 3:
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
				{
					return mBaseMat_H[vValue - 1];
				}
				else if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
				{
					if(vValue == 9 || vValue == 10)
					{
						return mBaseBonusMat_H[vValue - 1];
					}
					else
					{
						return mBaseBonusMat_H[11];
					}	
				}
				else if(vDiamondCount > 0)
				{
					if(vValue == mMaterialMaxCount)
					{
						return mBaseBonusMat_H[vValue - 1];
					}
					else
					{
						return mBaseBonusMat_H[11];
					}	
				}
				return mBaseBonusMat_H[12];
			case 4:
			case 5:
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
				{
					if(vKind == 4)
					{
						return mBaseMat[vValue - 1];
					}
					else
					{
						return mBaseMat_D[vValue - 1];
					}
				}
				else if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
				{
					if(vValue == 9 || vValue == 10)
					{
						return mBaseBonusMat[vValue - 1];
					}
					else
					{
						return mBaseBonusMat[11];
					}	
				}
				else
				{
					if(vValue == mMaterialMaxCount)
					{
						return mBaseBonusMat[vValue - 1];
					}
					else
					{
						return mBaseBonusMat[11];
					}	
				}
			}
			return null;
		}
		
		/// <summary>
		/// The setters below pass the value to the base class and mirror it to the UI label when
		/// that label exists.
		/// </summary>
		protected override void SetRegID(ushort vRegID)
		{
			base.SetRegID(vRegID);
			if(UI.RegID != null)
			{
				UI.RegID.Value = vRegID;
			}
		}
		
		protected override void SetTableID(ushort vTableID)
		{
			base.SetTableID(vTableID);
			if(UI.TableID != null)
			{
				UI.TableID.Value = vTableID;
			}
		}
		
		protected override void SetLuckHp(ushort vLuckHp)
		{
			base.SetLuckHp(vLuckHp);
			UI.LuckHp = vLuckHp;
		}
		
		private void SetSlotInfo(TFruitSlotInfo[] vSlotInfo)
		{
			mSlotInfo = vSlotInfo;
		}
		
		/// <summary>
		/// Repaints all nine wheels for the current mode, in the same patterns TickWheel uses when
		/// a spin starts, and is called after DoInto restores a session. It then enters the hold
		/// step of the RT or bonus banner; with the hold timer normally at 0, the next frame skips
		/// the banner and shows the running counter.
		/// </summary>
		private void SetSlotMode()
		{
			for(int i = 0; i < mWheelMaxCount; i++)
			{
				for(int j = 0; j < mMaterialMaxCount; j++)
				{
					if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
					{
						mResultMat[j] = GetFruitMat(mWheelVal[i][j], 1);
					}
					else if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
					{
						if(((int)mWheelPos[i] + 2) % mMaterialMaxCount == j)
						{
							mResultMat[j] = GetFruitMat(mWheelVal[i][j], 1);
						}
						else if(i % 2 == 0)
						{
							if(j % 2 == 0)
							{
								byte vResultRandom = (byte)UnityEngine.Random.Range(0, 100);
								if(vResultRandom <= 50)
								{
									mResultMat[j] = mBaseBonusMat[9];
								}
								else
								{
									mResultMat[j] = mBaseBonusMat[8];
								}
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}
						else
						{
							if(j % 2 == 1)
							{
								byte vResultRandom = (byte)UnityEngine.Random.Range(0, 100);
								if(vResultRandom <= 50)
								{
									mResultMat[j] = mBaseBonusMat[9];
								}
								else
								{
									mResultMat[j] = mBaseBonusMat[8];
								}
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}
					}
					else
					{
						if(((int)mWheelPos[i] + 2) % mMaterialMaxCount == j)
						{
							mResultMat[j] = GetFruitMat(mWheelVal[i][j], 1);
						}
						else if(i % 2 == 0)
						{
							if(j % 2 == 0)
							{
								mResultMat[j] = mBaseBonusMat[10];
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}
						else
						{
							if(j % 2 == 1)
							{
								mResultMat[j] = mBaseBonusMat[10];
							}
							else
							{
								mResultMat[j] = mBaseBonusMat[11];
							}
						}	
					}
				}
				mWheelMesh[i].materials = mResultMat;
			}
			
			switch(mGameKind)
			{
				case Const_Fruit.SlotGameKind.FGMKind_RT:
					mArtWordEffectStage = 4;
					break;
				case Const_Fruit.SlotGameKind.FGMKind_Rush:
					mArtWordEffectStage = 2;
					break;
			}
		}

		/// <summary>
		/// Only animates the diamond pool between rounds, with a positive exchange rate and a RegID
		/// other than 1. The value counts from its shown value to iValue over 1 second.
		/// </summary>
		public void SetPrize(byte iKind, ulong iValue)
		{
			
			if(mStage != Const_Fruit.SlotStage.ESLOT_IDLE)
			{
				return;
			}
			
			if(ExchengRate <= 0)
			{
				return;
			}

			if(RegID == 1)
			{
				return;
			}
			
			switch(iKind)
			{
			case 1:
				mNum_DiamondPrize.NumJumper(mNum_DiamondPrize.Value, (int)iValue, 1f);
				break;
			}	
		}
		
		/// <summary>
		/// Picks three different random palette colours for body materials 2, 3 and 4 at fast
		/// flicker, and shows the top light; after normal play the upright light first switches to
		/// its second material.
		/// </summary>
		private void SetTopLight()
		{
			if(CheckIsBonus(Const_Raltalio.SlotGameKind.FGMKind_NormalGame, 2))
			{
				mSlotMat[4] = mUprightLightMat[1];
				mSlotMesh.materials = mSlotMat;
			}
			int vFirstPrizeColor = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
			Color vLightColor = mPrizeLightColor[vFirstPrizeColor];
			
			mSlotMesh.materials[2].SetFloat("_Speed1", 500);
			mSlotMesh.materials[2].SetFloat("_R", vLightColor.r);
			mSlotMesh.materials[2].SetFloat("_G", vLightColor.g);
			mSlotMesh.materials[2].SetFloat("_B", vLightColor.b);

			int vSecPrizeColor = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
			while(vSecPrizeColor == vFirstPrizeColor)
			{
				vSecPrizeColor = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
			}
			vLightColor = mPrizeLightColor[vSecPrizeColor];
			
			mSlotMesh.materials[3].SetFloat("_Speed1", 500);
			mSlotMesh.materials[3].SetFloat("_R", vLightColor.r);
			mSlotMesh.materials[3].SetFloat("_G", vLightColor.g);
			mSlotMesh.materials[3].SetFloat("_B", vLightColor.b);

			if(mTopLightObj != null)
			{
				mTopLightObj.SetActive(true);
			}

			int vThirdPrizeColor = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
			while(vThirdPrizeColor == vFirstPrizeColor || vThirdPrizeColor == vSecPrizeColor)
			{
				vThirdPrizeColor = UnityEngine.Random.Range(0, mPrizeLightColor.Length);
			}
			vLightColor = mPrizeLightColor[vThirdPrizeColor];
			
			mSlotMesh.materials[4].SetFloat("_Speed1", 500);
			mSlotMesh.materials[4].SetFloat("_R", vLightColor.r);
			mSlotMesh.materials[4].SetFloat("_G", vLightColor.g);
			mSlotMesh.materials[4].SetFloat("_B", vLightColor.b);
		}
		
		/// <summary>
		/// Turning auto on sets a 1-second delay before the next automatic start and presses start
		/// at once; turning it off restores the normal sprites and hides the auto effect.
		/// </summary>
		protected override void SetIsAuto(bool vIsAuto)
		{
			base.SetIsAuto(vIsAuto);
			UIButton vBtn_Auto = mUI.FindChild("Panel_FruitSlot/InfoContainer/Button_Auto").GetComponent<UIButton>();
			if(!vIsAuto)
			{
				vBtn_Auto.normalSprite = "auto_b01";
				vBtn_Auto.hoverSprite = "autoHover_b01";
				mAutoArt.SetActive(false);
			}
			else
			{		
				vBtn_Auto.normalSprite = "auto_b02";
				vBtn_Auto.hoverSprite = vBtn_Auto.normalSprite;
				mAutoStartDelay = 1;
				Button_Click((byte)1);
				mAutoArt.SetActive(true);
			}
		}
		
		/// <summary>
		/// Animates the prize leaving its pool (the diamond pool drops by the prize, the bell or
		/// flower pool counts down to 0) while the win display counts up by the same amount over 1
		/// second.
		/// </summary>
		private void SetGetPrizeMoney()
		{
			switch(mPrizeKind)
			{
			case 1:
				SetPrize(1, (ulong)mNum_DiamondPrize.Value - mPrizeMoney);
				break;
			case JP_Bell:
				UI.BellPrize.NumJumper((int)mPrizeMoney, 0, 1f);
				break;
			case JP_SmallFlower:
				UI.CherryPrize.NumJumper((int)mPrizeMoney, 0, 1f);
				break;
			}
			UI.Get.NumJumper(mTempGoalMoney, mTempGoalMoney + (int)mPrizeMoney, 1f);
		}
		
		/// <summary>
		/// Evaluates the finished round and starts the matching payout, banner or rush animation.
		/// Counts are taken first: equal neighbouring pairs (8 means all nine equal) and symbol 11
		/// cells are passed to CheckLine.
		/// </summary>
		private void SetGoalPrize()
		{
			int aResult;
			int aFontPosPlus;
			byte vBsGmPrizeCount = 0;
			byte vDaSmlPrizeCount = 0;
			for(int i = 0; i < 9; i++)
			{
				if(i + 1 < 9)
				{
					if(mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
					{
						vBsGmPrizeCount++;
					}
				}
				
				if(mFruitResult.Lottery[i] == 11)
				{
					vDaSmlPrizeCount++;
				}
			}
			
			bool isLine = CheckLine(vDaSmlPrizeCount, vBsGmPrizeCount);
			if(isLine)
			{
				// Repaints each shown face from its highlight code: 5 uses kind 4, 0 uses kind 5
				// (dimmed after normal play), and any other code uses highlighted kind 3. Codes 4
				// and 1 also get a frame unless all nine are equal, and code 1 first resets the
				// strip to the base materials in face order.
				for(int i = 0; i < 9; i++)
				{
					aResult = mFruitResult.Lottery[i];
					aFontPosPlus = ((int)mWheelPos[i] + 2) % mMaterialMaxCount;
					if (mFruitOnOff[i] == 5)
					{
						mResultMat[aFontPosPlus] = GetFruitMat((byte)aResult, 4);
					}
					else if(mFruitOnOff[i] == 0)
					{
						mResultMat[aFontPosPlus] = GetFruitMat((byte)aResult, 5);
					}
					else
					{
						if(mFruitOnOff[i] == 4 || mFruitOnOff[i] == 1)
						{
							if(vBsGmPrizeCount < 8)
							{
								mGoalFrame[i].SetActive(true);
							}
						}
						if(mFruitOnOff[i] == 1)
						{
							for(int aLopIndex = 0; aLopIndex < mMaterialMaxCount; aLopIndex++)
							{
								mResultMat[aLopIndex] = mBaseMat[aLopIndex];
							}
						}
						mResultMat[aFontPosPlus] = GetFruitMat((byte)aResult, 3, vDaSmlPrizeCount);
					}
					
					mWheelMesh[i].materials = mResultMat;
					ShowPrizeLight(1);
				}
				mClearDelayTime = 5;

				if(mFruitResult.Rate > 0 || mPrizeKind > 0)
				{
					UI.Get.Value = mTempGoalMoney;
				}
				
				// In normal play, an ordinary win starts the payout after 1 second and is
				// recorded; a diamond prize starts the jackpot stage after 2 seconds and the
				// diamond effect.
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
				{
					if(mPrizeKind != 1)
					{
						mGoalPrizeStage = 1;
						mScoreBuckleTime = 1f;
						DoRecord(mTempGoalMoney);
					}
					else
					{
						mGoalPrizeStage = 3;
						mScoreBuckleTime = 2f;
						mEffectStage = 1;
					}
				}
				
				// Outside Rush, all nine equal with fewer than nine symbol 11 cells starts the
				// rush animation 1 second later and cancels the reset timer. After RT this needs
				// symbol 12 on wheel 0.
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 4))
				{
					if(vBsGmPrizeCount == 8 && vDaSmlPrizeCount < 9)
					{
						if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2))
						{
							if(mFruitResult.Lottery[0] == 12)
							{
								mRunRTEffect = true;
								mGoalRushDelayTime = 1f;
								mLoopStage = 1;
								mClearDelayTime = -1f;
							}
						}
						else
						{
							mRunRTEffect = true;
							mGoalRushDelayTime = 1f;
							mLoopStage = 1;
							mClearDelayTime = -1f;
						}
					}
				}
				else
				{
					mNum_NowBonus.Value = mBonusNum;
					mNum_BonusMoney.Value = mTempGoalMoney;
				}
				
				// Entering Rush from normal play shows the bonus count banner.
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 1) 
					&& CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2))
				{
					mArtWordEffectStage = 1;
				}
			}
			
			// With no winning line on the first normal round after RT, the win collected during RT
			// is paid out and recorded.
			if(!isLine && (CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2) 
				&& CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1)))
			{
				mGoalPrizeStage = 1;
				mScoreBuckleTime = 2f;
				DoRecord(mTempGoalMoney);
			}
			
			// While the rush animation is still to run, the RT counter shows one less than the old
			// total; ShowRushEffect sets the final value when it ends.
			if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
			{
				if(!mRunRTEffect)
				{
					SetNowRTBonus((ushort)mRushTotalNum_Now);
				}
				else
				{
					SetNowRTBonus((ushort)(mRushTotalNum_Before - 1));
				}
			}
			
			// Without a pool jackpot the pool displays are simply refreshed; with one, the jackpot
			// stage runs in 2 seconds with the amount from Rcv_UpdateJP, and the winning pool's
			// counter shows 0.
			if(mPrizeKind < JP_Bell)
			{
				UI.CherryPrize.Value = (int)mJPInfo.SmallFlower_JP;
				mNum_CherryLine.Value = mJPInfo.SmallFlower_Count;
				UI.BellPrize.Value = (int)mJPInfo.Bell_JP;
				mNum_BellLine.Value = mJPInfo.Bell_Count;
			} 
			else
			{
				mGoalPrizeStage = 3;
				mScoreBuckleTime = 2;
				mPrizeMoney = (ulong)mJPInfo.GetJPMoney;

				switch(mPrizeKind)
				{
				case JP_Bell:
					mNum_BellLine.Value = 0;
					break;
				case JP_SmallFlower:
					mNum_CherryLine.Value = 0;
					break;
				}
			}
			// The item bar is released here unless the rush animation is running, in which case
			// ShowRushEffect releases it.
			if(!mRunRTEffect)
			{
				UI.ItemBar.DoUseItem(false);
			}

		}

		/// <summary>
		/// Works once per spin and only after the result has arrived. Wheels still accelerating or
		/// coasting (states 1..5) jump to the forced stop; wheels already placing their result
		/// finish normally. Step 4 records that the stop was applied.
		/// </summary>
		public void SetForcedStop()
		{
			if(!mWheelForcedStop)
			{
				if(mSendandRcv == 3)
				{
					mWheelForcedStop = true;
					for(int i = 0; i < mWheelMaxCount; i++)
					{
						if(mWheelStage[i] > 0 && mWheelStage[i] < 6)
						{
							mWheelStage[i] = 3;
						}
					}
					mSendandRcv = 4;
				}
			}
		}	
		
		/// <summary>
		/// The RT counter shows at most 999; the bonus money display is refreshed too.
		/// </summary>
		private void SetNowRTBonus(ushort vValue)
		{
			if(vValue <= 999)
			{
				mNum_NowRTBonus.Value = (int)vValue;
			}
			else
			{
				mNum_NowRTBonus.Value = 999;
			}
			mNum_BonusMoney.Value = mTempGoalMoney;
		}
		
		/// <summary>
		/// New auto-stop options reset the bonus, cycle and coin counters, and set quick stop from
		/// the options.
		/// </summary>
		private void SetSlotAutoStop(TFruitSlotAutoStop vSlotAutoStop)
		{
			mSlotAutoStop = vSlotAutoStop;
			BonusTime = 0;
			CycleTime = 0;
			CoinTime = 0;
			if(vSlotAutoStop.QuickStop)
			{
				mAutoStop = true;
			}
			else
			{
				mAutoStop = false;
			}
		}

		public void DoEffect(string vName, float vTime)
		{
			StartCoroutine(Load_Effect(vName, vTime));
		}
		
		/// <summary>
		/// Only allowed for a small win in normal play: ends the number animations, shows the
		/// current chips and drops the pending win.
		/// </summary>
		public void DoSkipSmallPrize()
		{
			if(!mSmallPrizeCanSkip)
			{
				return;
			}
			UI.Get.StopNumJumper();
			UI.Get.Value = 0;
			UI.Coin.StopNumJumper();
			UI.Coin.Value = mPlayerHaveChip;
			if(mTempGoalMoney != 0)
			{
				mTempGoalMoney = 0;
			}
			mScoreBuckleTime = -11;
			mGoalPrizeStage = 0;
			mSmallPrizeCanSkip = false;
		}
		
		/// <summary>
		/// Restores a session from the server's buffer, read in this fixed order: bell pool
		/// (double), bell count (byte), small-flower pool (double), its count (byte), mode (byte),
		/// extra value (ushort), bet multiple (byte), total cycles (int), cycles (int). The extra
		/// value is the RT total in RT mode and the bonus number in Rush mode, and a bet multiple
		/// of 0 is treated as 1.
		/// </summary>
		public override void DoInto(object vValue = null)
		{
			ByteArrayBuffer vInfo = (ByteArrayBuffer)vValue;
			mJPInfo.Bell_JP = vInfo.ReadDouble();
			mJPInfo.Bell_Count = vInfo.ReadByte();
			mJPInfo.SmallFlower_JP = vInfo.ReadDouble();
			mJPInfo.SmallFlower_Count = vInfo.ReadByte();
			mGameKind = (Const_Fruit.SlotGameKind)vInfo.ReadByte();
			ushort vMsgExtraData = vInfo.ReadUShort();
			switch (mGameKind)
			{
				case Const_Fruit.SlotGameKind.FGMKind_RT:
					mRushTotalNum_Now = vMsgExtraData;
					mRushCount = (ushort)mRushTotalNum_Now;
					break;
				case Const_Fruit.SlotGameKind.FGMKind_Rush:
					mBonusNum = vMsgExtraData;
					break;
			}
			mBetMultiple = vInfo.ReadByte();
			if(mBetMultiple == 0)
			{
				mBetMultiple = 1;
			}
			mBeforeBetMultiple = mBetMultiple;
			for(int i = 0; i < 8; i++)
			{
				mGoalLight_Lb[i].text = mBetMultiple.ToString();
			}
			UI.BellPrize.Value = (int)mJPInfo.Bell_JP;
			mNum_BellLine.Value = mJPInfo.Bell_Count;
			UI.CherryPrize.Value = (int)mJPInfo.SmallFlower_JP;
			mNum_CherryLine.Value = mJPInfo.SmallFlower_Count;
			UI.Coin.Value = mPlayerHaveChip;
			LuckHp = GameInfo.RoleMgr.LuckHP;
			TotalCycle = vInfo.ReadInt();
			Cycle = vInfo.ReadInt();
			SetPrize(1, GameInfo.JPMgr.DiamondPrize);
			
			SetSlotMode();
		}
		
		/// <summary>
		/// Acts only when a new round may start. In auto play the start delay counts down and then
		/// starts a round online or offline; outside auto play the reset timer counts down and then
		/// clears the win display.
		/// </summary>
		public override void DoAutoRun()
		{
			if(CheckCanStartup())
			{
				if(CheckCanAutoRun() && mAutoStartDelay >= 0)
				{
					mAutoStartDelay -= Time.deltaTime;
					if(mAutoStartDelay < 0)
					{
						mAutoStartDelay = -1;
						if(!mIsOffLineStage)
						{
							DoStartup();
						}
						else
						{
							DebugStartSlot();
						}
					}
				}
				else if(!CheckCanAutoRun() && mClearDelayTime >= 0)
				{
					mClearDelayTime -= Time.deltaTime;
					if(mClearDelayTime < 0)
					{
						DoReset();
					}
				}
			}
		}
		
		/// <summary>
		/// Hides last round's highlights, restores idle lights and sends every wheel to its prepare
		/// state before moving to RUNNING.
		/// </summary>
		private void DoStartRun()
		{
			if(mStage != Const_Fruit.SlotStage.ESLOT_START)
			{
				return;
			}
			
			ResetActorHidden();
			ShowPrizeLight(0);

			for(int i = 0; i < mWheelMaxCount; i++)
			{
				mWheelStage[i] = 1;
			}

			mClearDelayTime = -1;
			mWheelForcedStop = false;
			
			mStage = Const_Fruit.SlotStage.ESLOT_RUNNING;
		}
		
		/// <summary>
		/// Ticks each wheel; when all nine are back at state 0 the round moves to GOAL. With quick
		/// stop, a forced stop is issued once the result is in.
		/// </summary>
		private void DoRunning()
		{
			if(mStage != Const_Fruit.SlotStage.ESLOT_RUNNING)
			{
				return;
			}
			bool isBalance = true;
			for(int i = 0; i < mWheelMaxCount; i++)
			{
				TickWheel(i, Time.deltaTime);
				if(mWheelStage[i] != 0)
				{
					isBalance = false;
				}
			}
			if(isBalance)
			{
				mStage = Const_Fruit.SlotStage.ESLOT_GOAL;
			}
			else if(mAutoStop && mSendandRcv == 3)
			{
				SetForcedStop();
			}
		}
		
		/// <summary>
		/// Clears the handshake so the next round starts from step 0.
		/// </summary>
		private void DoEnd()
		{
			if(mStage != Const_Fruit.SlotStage.ESLOT_END)
			{
				return;
			}
			
			mSendandRcv = 0;
			
			mStage = Const_Fruit.SlotStage.ESLOT_IDLE;
		}
		
		/// <summary>
		/// Repaints each wheel that has shown a result with its strip and its last result on the
		/// shown face. For example pos 9 gives face (9 + 2) % 11 = 0. Wheels with no old result are
		/// left as they are.
		/// </summary>
		public override void DoReset()
		{
			ShowPrizeLight(0);
			ResetActorHidden();
			byte vFontPosPlus;
			for(int i = 0; i < mWheelMaxCount; i++)
			{
				vFontPosPlus = (byte)((mWheelPos[i] + 2) % 11);
				if(mOldResult[i] > 0)
				{
					for(int j = 0; j < mMaterialMaxCount; j++)
					{
						if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
						{
							mResultMat[j] = mBaseMat[mWheelVal[i][j] - 1];
						}
						else
						{
							mResultMat[j] = mBaseBonusMat[mWheelVal[i][j] - 1];
						}
					}
					mResultMat[vFontPosPlus] = GetFruitMat(mOldResult[i], 6);
					mWheelMesh[i].materials = mResultMat;
				}
			}
			mClearDelayTime = -1;
		}
		
		public override void DoOpenLottery(object vValue = null)
		{
			
		}
		

		/// <summary>
		/// Adds a prize record in three cases: a normal-play full screen (all equal, all 9 or 10,
		/// or all 6..8), the end of a Rush run, or the end of an RT run. Time is written as MM/dd
		/// HH:mm and the id as RegID-TableID, e.g. 3 and 45 give "03-045".
		/// </summary>
		public override void DoRecord(object vValue = null)
		{
			int vWinMoney = (int)vValue;
			byte vBsGmPrizeCount = 0;
			byte vDaSmlPrizeCount = 0;
			byte vBsGmFruitCount = 0;
			byte vDaSmlFruitCount = 0;
			byte vBsGmPrizeCount_Neighbor = 0;
			byte vDaSmlPrizeCount_Neighbor = 0;
			string vTime = string.Empty;
			string vId = string.Empty;
			string vPrizeName = string.Empty;
			string vGetMoney = string.Empty;
			bool vRecordCanWrite = false;

			for(int i = 0; i < 9; i++)
			{
				if(i + 1 < 9)
				{
					if(mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
					{
						vBsGmPrizeCount++;
					}
				}

				if(mFruitResult.Lottery[i] == 11)
				{
					vDaSmlPrizeCount++;
				}	
				if(mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
				{
					vBsGmFruitCount++;
				}
				
				if(mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8)
				{
					vDaSmlFruitCount++;
				}

				if(i < 8)
				{
					if(mFruitResult.Lottery[i] == 9 || mFruitResult.Lottery[i] == 10)
					{
						if(mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
						{
							vBsGmPrizeCount_Neighbor++;
						}
					}
					
					if(mFruitResult.Lottery[i] >= 6 && mFruitResult.Lottery[i] <= 8)
					{
						if(mFruitResult.Lottery[i] == mFruitResult.Lottery[i + 1])
						{
							vDaSmlPrizeCount_Neighbor++;
						}
					}
				}
			}

			if((vBsGmPrizeCount == 8) || (vBsGmFruitCount == 9 || vDaSmlFruitCount == 9))
			{
				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 3))
				{
					vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " 
						+ GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
					vId = RegID.ToString("00") + "-" + TableID.ToString("000");
					vGetMoney = vWinMoney.ToString();
					// Nine 9s and 10s that are not all identical take prize name 12, and nine 6..8
					// that are not all identical take name 13; otherwise the name comes from wheel
					// 0's symbol.
					if(vBsGmFruitCount == 9 && vBsGmPrizeCount_Neighbor < 8)
					{
						vPrizeName = Const_Common.GetDataString(Const_Raltalio.mPrizeItemName[0][12]);
						mArtWordEffectStage = 7;
					}
					else if(vDaSmlFruitCount == 9 && vDaSmlPrizeCount_Neighbor < 8)
					{
						vPrizeName = Const_Common.GetDataString(Const_Raltalio.mPrizeItemName[0][13]);
						mArtWordEffectStage = 7;
					}
					else
					{    
						vPrizeName = Const_Common.GetDataString(Const_Raltalio.mPrizeItemName[0][mFruitResult.Lottery[0]]);
					}

					vRecordCanWrite = true;
				}
			}

			// Leaving Rush or RT also hides the running counters and starts the matching banner,
			// then clears the counters the record used.
			if (CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 6))
			{
				vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " 
					+ GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
				vId = RegID.ToString("00") + "-" + TableID.ToString("000");
				vPrizeName = string.Format(Const_Common.GetDataString(50057), mBonusCount);
				vGetMoney = vWinMoney.ToString();
				vRecordCanWrite = true;
				mNowBonus.transform.localScale = new Vector3(0,0,0);
				mBonusMoney.transform.localScale = Vector3.zero;
				mArtWordEffectStage = 7;
				mBonusCount = 0;
			}

			if (CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 6))
			{
				vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " 
					+ GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");
				vId = RegID.ToString("00") + "-" + TableID.ToString("000");
				if(mIntoRTKind == 0)
				{
					vPrizeName = "RT" + "(" + Const_Common.GetDataString(60062) + ")";
				}
				else
				{
					vPrizeName = Const_Common.GetDataString(Const_Raltalio.mPrizeItemName[2][mIntoRTKind]) + "(" + mRushCount.ToString() + ")";
				}
				vGetMoney = vWinMoney.ToString();
				vRecordCanWrite = true;
				mArtWordEffectStage = 5;
				mIntoRTKind = 0;
				mRushCount = 0;
			}

			if(vRecordCanWrite)
			{
				// At 1000 records every entry shifts down one place, dropping the oldest, and the
				// new record takes the last slot.
				if(mPrizeList.Count >= 1000)
				{
					for(int i = 0; i < mPrizeList.Count; i++)
					{
						if(i != mPrizeList.Count - 1)
						{
							mPrizeList[i] = mPrizeList[i + 1];
						}
						else
						{
							mPrizeList[i] = new rSlotPrizeRecord(vTime, vId, vPrizeName, vGetMoney);
						}
					}
				}
				else
				{
					mPrizeList.Add(new rSlotPrizeRecord(vTime, vId, vPrizeName, vGetMoney));
				}
				SavePrizeRecord();
			}
		}
		
		/// <summary>
		/// Kind 0 resets the multiple to 1, kind 1 jumps to 10, and kind 2 steps up by one,
		/// wrapping 10 back to 1. Kind 3 keeps the multiple and only refreshes the displays. If
		/// chips cannot cover the maximum (10 x single) or the next step, DoRate runs instead.
		/// Example: single 100, multiple 3 and 350 chips cannot step to 400.
		/// </summary>
		public override void DoBet(object vValue = null)
		{
	   
			byte vKind = (byte)vValue;


		    if(!CheckCanBet())
		    {
		        return;
		    }
			
			if(vKind == 1 && mPlayerHaveChip < mSingleMoney * 10)
			{
				DoRate();
				return;
			}
			else if(vKind == 2 && mBetMultiple + 1 <= 10 && mPlayerHaveChip < mSingleMoney * (mBetMultiple + 1))
			{
				DoRate();
				return;
			}
			
			switch (vKind)
			{
				case 0:
					mBetMultiple = 1;
					break;
				case 1:
					if(mBetMultiple < 10 && mBetMultiple >= 0)
					{
						mBetMultiple = 10;
						mBeforeBetMultiple = mBetMultiple;
					}
					break;
				case 2:
					if (mBetMultiple < 10 && mBetMultiple >= 0)
					{
						mBetMultiple++;
						mBeforeBetMultiple = mBetMultiple;
					}
					else if(mBetMultiple == 10)
					{
						mBetMultiple = 1;
						mBeforeBetMultiple = mBetMultiple;
					}
					break;
			}
			
			UI.Bet.Value = mBetMultiple * mSingleMoney;
			for(int i = 0; i < 8; i++)
			{
				mGoalLight_Lb[i].text = mBetMultiple.ToString();
			}
			
			
			// Outside Rush the coin display previews the balance after the bet; mPlayerHaveChip
			// itself is unchanged.
			if(!CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 1))
			{
				int vNewPlayerMoney = mPlayerHaveChip;
				vNewPlayerMoney -= mBetMultiple * mSingleMoney;
				UI.Coin.Value = vNewPlayerMoney;
			}
		}
		

		/// <summary>
		/// Starts a round from idle: skips any small win, refreshes the diamond pool, and clears a
		/// finished jackpot. It may stop auto play and open the auto-stop dialog instead of
		/// starting. It then reapplies the chosen bet and sends the start request.
		/// </summary>
		public override void DoStartup()
		{
			if(mStage != Const_Fruit.SlotStage.ESLOT_IDLE)
			{
				return;
			}
			DoSkipSmallPrize();
			SetPrize(1, GameInfo.JPMgr.DiamondPrize);
			
			if(mPrizeKind > 0)
			{
				UI.CherryPrize.Value = (int)mJPInfo.SmallFlower_JP;
				mNum_CherryLine.Value = mJPInfo.SmallFlower_Count;
				UI.BellPrize.Value = (int)mJPInfo.Bell_JP;
				mNum_BellLine.Value = mJPInfo.Bell_Count;
				mPrizeKind = 0;
				mJPInfo.GetJPMoney = 0;
			}
			
			if(CheckStopAutoRun())
			{
				rUI_SlotAutoStop vParam = new rUI_SlotAutoStop();
				GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(112));
				return;
			}

			if(IsAutoItem)
			{
				UI.ItemBar.DoAutoUseItem();
			}
			
		       
			if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
			{
				
				// In normal play a remembered bet of 0 shows a message. If chips cannot cover the
				// remembered bet, it is reset to 1 and the wheels repainted, and the round is not
				// started.
				if(mBeforeBetMultiple == 0)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60060)));
					return;
				}
				else
				{	
					if(mPlayerHaveChip >= mBeforeBetMultiple * mSingleMoney)
					{
						mBetMultiple = mBeforeBetMultiple;
						DoBet((byte)3);
					}
					else
					{
						mBetMultiple = 1;
						DoReset();
						DoRate();
						return;
					}
				}
			    mSendandRcv = 1;
			}
			else
			{
				if(mBeforeBetMultiple > 0 && mBeforeBetMultiple <= 10)
				{
					mBetMultiple = mBeforeBetMultiple;
					DoBet((byte)3);
				}
				mSendandRcv = 1;
			}
			
			Send_Startup();
		}
		
		public override void DoStopdown(object vValue = null)
		{
			
		}
		
		/// <summary>
		/// Only from GOAL: evaluates the result and ends the round, unloading unused assets on
		/// every tenth total cycle (e.g. 20 but not 21), and schedules the next auto start 1 second
		/// later.
		/// </summary>
		public override void DoBalance()
		{
			if(!CheckCanBalance())
			{
				return;
			}
			SetGoalPrize();
			mStage = Const_Fruit.SlotStage.ESLOT_END;
			if(TotalCycle % 10 == 0)
			{
				Resources.UnloadUnusedAssets();
			}
			if(IsAuto)
			{
				mAutoStartDelay = 1;
			}
		}

		/// <summary>
		/// Kind 1 counts a bonus entry and any other kind a cycle, each only if that limit is
		/// enabled.
		/// </summary>
		public void DoAutoStopInfo(byte vKind = 0)
		{
			if(mSlotAutoStop == null)
			{
				return;
			}
			
			if(vKind == 1)
			{
				if(mSlotAutoStop.Bonuslimit)
				{
					BonusTime++;
				}
			}
			else
			{
				if(mSlotAutoStop.Cyclelimit)
				{
					CycleTime++;
				}
			}
		}
		
		/// <summary>
		/// Start while a small win can be skipped bypasses CheckCanStartup, which would otherwise
		/// block on the running payout timer. Stop is always accepted, and the bet buttons are
		/// ignored during auto play.
		/// </summary>
		private void Button_Click(object iObject)
		{
	
			byte iKind = (byte)iObject;
		    
			if(iKind == 1 && mSmallPrizeCanSkip)
			{
				mAud_Button_Start.Play();
				if(!mIsOffLineStage)
				{
					DoStartup();
				}
				else
				{
					DebugStartSlot();
				}
				return;
			}
			
			if (iKind != 2 && !CheckCanStartup())
			{
				return;
			}

			if(iKind > 2 && IsAuto)
			{
				return;
			}
			
			switch (iKind)
			{
				case 1:
					mAud_Button_Start.Play();
					if(!mIsOffLineStage)
					{
						DoStartup();
					}
					else
					{
						DebugStartSlot();
					}
					break;	
				case 2:
					mAud_Button_Stop.Play();
					SetForcedStop();
					break;
				case 3:
					mAud_Button_Max.Play();
					DoBet((byte)1);
					break;	
				case 4:
					mAud_Button_Single.Play();
					DoBet((byte)2);
					break;
			}  
		}
		
		protected override void Send_Info()
		{
			GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(112, Button_SlotDataInfo_Close));
		}
		
		protected override void Send_Quit()
		{
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage((byte)Const_Net.EVENT_TYPE.EVT_GAME, (byte)Const_Slot.SLOT_CLIENT.MSG_INOUT, vMsg);
		}
		
		protected override void Send_Keep()
		{
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage((byte)Const_Net.EVENT_TYPE.EVT_GAME, (byte)Const_Slot.SLOT_CLIENT.MSG_KEEP, vMsg);
		}
		
		/// <summary>
		/// Needs both RegID and TableID set, otherwise nothing is sent. The request carries only
		/// the bet multiple.
		/// </summary>
		protected override void Send_Startup()
		{
		    if (0 == RegID || 0 == TableID)
		    {
		        Debug.Log("Not Enter Slot");
		        return;
		    }
		    ByteArrayBuffer vMsg = new ByteArrayBuffer();
		    vMsg.WriteByte(mBetMultiple);
		    GameInfo.NetMgr.SendMessage((byte)Const_Net.EVENT_TYPE.EVT_GAME, (byte)Const_Slot.SLOT_CLIENT.MSG_START, vMsg);

			mSendandRcv = 1;
		}
		
		/// <summary>
		/// Sending the stop request also puts the round into START, so the wheels begin spinning
		/// while the result is on its way.
		/// </summary>
		protected override void Send_Stopdown(object vValue = null)
		{
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
		    mStage = Const_Fruit.SlotStage.ESLOT_START;
		    GameInfo.NetMgr.SendMessage((byte)Const_Net.EVENT_TYPE.EVT_GAME, (byte)Const_Slot.SLOT_CLIENT.MSG_STOP, vMsg);
			mSendandRcv = 2;
		}
		
		public override void Send_SupplyStopdown()
		{
			Send_Stopdown();
		}
		
		protected override void Send_ChangeCoin(int vLimitMoney)
		{
			if(!GameInfo.RoleMgr.IsLogin)
			{
				return;
			}
			
			ByteArrayBuffer vMsg = new ByteArrayBuffer();
			vMsg.WriteInt(vLimitMoney);
			GameInfo.NetMgr.SendMessage((byte)Const_Net.EVENT_TYPE.EVT_GAME, (byte)Const_Slot.SLOT_CLIENT.MSG_Money, vMsg);
		}
		
		/// <summary>
		/// Reads the chip balance and counts the cycle (not during RT), then asks for the result
		/// right away.
		/// </summary>
		public override void Rcv_Startup(ByteArrayBuffer vMsg)
		{
			mPlayerHaveChip = vMsg.ReadInt();
			if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
			{
				UI.Coin.Value = mPlayerHaveChip;
			}
			if(mGameKind != Const_Fruit.SlotGameKind.FGMKind_RT)
			{
				Cycle++;
			}
			TotalCycle++;

			Send_Stopdown();
		}
		
		/// <summary>
		/// Reads in this fixed order: chips (int), new mode (byte), win (int), nine wheel symbols
		/// (bytes), then a ushort RT total in RT or a bonus number in Rush. The previous mode is
		/// saved before the new one is read.
		/// </summary>
		public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
		{
			mPlayerHaveChip = vMsg.ReadInt();
			mOldGameKind = mGameKind;
			mGameKind = (Const_Fruit.SlotGameKind)vMsg.ReadByte();
			mFruitResult.Rate = vMsg.ReadInt();

			Debug.Log("Get Money:"+ mFruitResult.Rate.ToString());
			string vStrDebug = "Wheel  ";
			for(int i = 0; i < mWheelMaxCount; i++)
			{
				mFruitResult.Lottery[i] = vMsg.ReadByte();
				vStrDebug = vStrDebug + mFruitResult.Lottery[i].ToString() + ",";
			}
			Debug.Log(vStrDebug);

			if(mOldGameKind != mGameKind && CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
			{
				DoAutoStopInfo(1);
			}
			
			
			if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
			{
				mRushTotalNum_Before = mRushTotalNum_Now;
				mRushTotalNum_Now = vMsg.ReadUShort();
			}
			else if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 1))
			{
				mBonusNum = vMsg.ReadUShort();
				
				if(mBonusCount == 0)
				{
					mBonusCount = mBonusNum;
				}				
			}

			// Wins add up while the previous round was RT or Rush (e.g. 200 then 300 gives 500)
			// and are replaced otherwise.
			if((CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 2) || CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_Rush, 2)))
			{
				mTempGoalMoney += mFruitResult.Rate;
			}
			else
			{
				mTempGoalMoney = mFruitResult.Rate;
			}
			
			mRushKind = 0;

			
			// mRushKind becomes 1 on entering RT from normal play or when the RT total grew; on
			// entering RT the symbol on wheel 0 is kept for the record.
			if((CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2) 
				&& CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1)) 
				|| mRushTotalNum_Now > mRushTotalNum_Before)
			{
				mRushKind = 1;

				if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 2) 
					&& CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
				{
					mIntoRTKind = mFruitResult.Lottery[0];
				}
			}	
			
			// The pending win and jackpot are taken off the local balance, to be counted back up
			// by the payout. Example: 10000 chips with 500 pending gives 9500. Only RT rounds, or
			// the first normal round after RT, show this at once.
			mPlayerHaveChip = (mPlayerHaveChip - mTempGoalMoney) - mJPInfo.GetJPMoney;
			Debug.Log(mPlayerHaveChip);

			if(CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_RT, 1))
			{
				UI.Coin.Value = mPlayerHaveChip;
			}
			if(mOldGameKind == Const_Fruit.SlotGameKind.FGMKind_RT && CheckIsBonus(Const_Fruit.SlotGameKind.FGMKind_NormalGame, 1))
			{
				UI.Coin.Value = mPlayerHaveChip;
			}
			// Step 3 lets the spinning wheels start stopping in TickWheel.
			mSendandRcv = 3;

			DoAutoStopInfo(0);
			
			if(!IsPlayedGame)
			{
				IsPlayedGame = true;
			}
       
		}
		
		/// <summary>
		/// Type 0 is a successful exchange that updates chips and may restart auto play. Type 1
		/// offers the shop, and JP_SmallFlower's value shows a message. Any nonzero type ends auto
		/// play.
		/// </summary>
		public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
		{
			byte vType = vMsg.ReadByte();
			if(vType == 0)
			{
				mPlayerHaveChip = vMsg.ReadInt();
				UI.Coin.Value = mPlayerHaveChip;
				IsOpenAuto = true;
				if(IsAuto)
				{
					DoStartup();
				}
			}
			else
			{
				if (vType == 1)
				{
					string vContent = ShopIntroduction + Const_Common.GetDataString(60061);
					GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, vContent, Const_Common.GetDataString(65111), Button_OpenShop, true));
				}
				else if (vType == JP_SmallFlower)
				{
					GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292)));
				}
				IsAuto = false;
			}
		}
		
		/// <summary>
		/// A leading 1 means a pool was won: the next byte picks bell (1) or small flower (2),
		/// followed by the int amount. The four pool values always follow.
		/// </summary>
		public void Rcv_UpdateJP(ByteArrayBuffer vMsg)
		{
			byte vKind = vMsg.ReadByte();
			if(vKind == 1)
			{
				vKind = vMsg.ReadByte();
				switch (vKind)
				{
					case 1:
						mPrizeKind = JP_Bell;
						break;
					case 2:
						mPrizeKind = JP_SmallFlower;
						break;
				}
				mJPInfo.GetJPMoney = vMsg.ReadInt();
			}
			mJPInfo.Bell_JP = vMsg.ReadDouble();
			mJPInfo.Bell_Count = vMsg.ReadByte();
			mJPInfo.SmallFlower_JP = vMsg.ReadDouble();
			mJPInfo.SmallFlower_Count = vMsg.ReadByte();
		}
		
		/// <summary>
		/// Kind 1, the diamond prize, flags a lottery hit for the auto-stop check, which needs
		/// mSlotAutoStop set as InitSlot does.
		/// </summary>
		public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
		{
			mPrizeKind = vMsg.ReadByte();
			if(mPrizeKind == 1)
			{
				mSlotAutoStop.LottoryGet = true;
			}
			mPrizeMoney = vMsg.ReadULong();
		}
		
		public override void Rcv_UseItem()
		{
			UI.ItemBar.DoUseItem(true);
		}
		
		/// <summary>
		/// Destroys the wheels and loaded effects and drops references to the material tables and
		/// prize list.
		/// </summary>
		public void Free()
		{
			if(mSlotWheel != null)
			{
				for(int i = 0; i< mWheelMaxCount; i++)
				{
					GameObject.Destroy(mSlotWheel[i]);
					mSlotWheel[i] = null;
				}
			}
			mSlotWheel = null;
			mWheelTransform = null;
			mWheelMesh = null;
			mGoalFrame = null;
			mGoalLine = null;
			GameObject.Destroy(mLightningObj);
			mLightningObj = null;
			GameObject.Destroy(mTopLightObj);
			mTopLightObj = null;
			mLineEffectObj_Blue = null;
			mLineEffectObj_Gold = null;
			GameObject.Destroy(mAllPrizeFrameObj);
			mAllPrizeFrameObj = null;
			mGoalLight_Lb = null;
			mWheelVal = null;
			mBaseMat = null;
			mBaseMat_D = null;
			mBaseMat_H = null;
			mBaseBonusMat = null;
			mBaseBonusMat_H = null;
			mAutoArt = null;
			mPrizeList.Clear();
			mPrizeList = null;
		}
		
		/// <summary>
		/// Mirrors the cycle counters to their UI labels when those labels exist.
		/// </summary>
		protected override void SetCycle(int vCycle)
		{
			base.SetCycle(vCycle);
			if(UI.Cycle != null)
			{
				UI.Cycle.Value = vCycle;
			}
		}
		
		protected override void SetTotalCycle(int vTotalCycle)
		{
			base.SetTotalCycle(vTotalCycle);
			if(UI.TotalCycle != null)
			{
				UI.TotalCycle.Value = vTotalCycle;
			}
		}
}
