/*
 * Client-side controller for a four-seat mahjong-tile betting table: Awake finds the UI root and
 * creates audio wrappers, and the Init coroutine locates panels, attaches the helper components,
 * registers click handlers and loads five audio groups before setting IsInitFinish. Server packets
 * arrive through Rcv_Status, which dispatches on a stage byte to the Handle* methods, and through
 * the Rcv_* replies to the bet, clear, continue, banker and coin requests that the Send_* methods
 * post. mStage gates betting, and mOwnBet and mOtherBet hold per-area totals for positions 1 to 3.
 * Update does nothing until init finishes, then deals tiles once the mahjong animation reports
 * completion and runs the single pending delayed action.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;
/// <summary>
/// Overrides the OBaseTableGame hooks; many of them are left empty, so base calls to those hooks
/// have no effect for this table.
/// </summary>
public class OPushDots : OBaseTableGame
{
	#region UI 宣告

	/// <summary>
	/// Holds the EF2 panel's layout position, captured in Init before the panel is parked
	/// off-screen at y 10000.
	/// </summary>
	Vector3 mBigPrizePostion = Vector3.zero;
	
	/// <summary>
	/// Slides between x 880 (off-screen, set in Init) and x -30 through ShowBet.
	/// </summary>
	GameObject mPanel_BetClip;
	GameObject mPanel_Option;
	/// <summary>
	/// Hidden by moving it to y 10000 rather than deactivating it; CheckIsShowCleaner forces it
	/// back there every frame outside OpenCard2.
	/// </summary>
	GameObject mPanel_Cleaner;
	Animation mAnim_Cleaner;
	GameObject mPanel_BigPrize;
	Animation mAnim_BigPrize;
	UIButton mBtn_ClearBet; 
	UIButton mBtn_ContinueBet;
	UIButton mBtn_Banker;
	UIButton mBtn_Auto;
	UILabel mAutoTimeLable;
	/// <summary>
	/// Its text also acts as the "already queued for banker" flag: Button_Banker does nothing while
	/// it is non-empty.
	/// </summary>
	UILabel mBankerOrder;
	
	//[限制] 預設使用 simple (二階層架構)
	OPushDots_Player[] mOPlayers;
	OPushDots_Mahjong mOMahjong;
	OPushDots_Banker mOBanker;
	OPushDots_Records mORecords;
	OPushDots_Prepaid mOUIMoney;
	OPushDots_TableInfo mOTableInfo;
	OPushDots_Billing mOBilling;
	OPushDots_MoneySelect mOSelect;
	/// <summary>
	/// Four slots, but Init fills only 1 to 3 and every loop over it starts at 1; slot indices
	/// equal the byte passed to Send_Bet.
	/// </summary>
	OPushDots_BetArea[] mOBetArea;
	OPushDots_Effect4 mOEffect4;
	OPushDots_HandEff mOHand;
	
	
	GameObject mHistory;
	
	//音效
	TAudio[] mAudio;
	/// <summary>
	/// Per-seat voice banks of 30 entries each; LoadAllAudio hands them to mOPlayers 0 to 3.
	/// </summary>
	TAudio[] mAudio_Banker;
	TAudio[] mAudio_West;
	TAudio[] mAudio_East;
	TAudio[] mAudio_Sounth;
	/// <summary>
	/// Parallel to mAudiosName: entry i names the child object and the clip matched for it. Code
	/// uses fixed indices (0 cleaner, 1 bet, 2 deal, 4 dice, 5 draw, 6 open door, 7 push, 8 turn, 9
	/// please bet, 10 countdown, 11 billing), so reordering breaks the wiring.
	/// </summary>
	string[] mAudioPrefab = new string[]{"Aud_Allkill", "Aud_Bet", "Aud_Deal", "Aud_Diamond", "Aud_Die", "Aud_Draw", "Aud_Open", "Aud_Push", "Aud_Turn", "Aud_PlzBet", "Aud_Countdown", "Aud_Billing"};
	string[] mAudiosName = new string[]{"allkill", "Bet", "deal", "diamond", "die", "draw", "open", "push", "turn", "PlzBet", "Countdown", "billing"};
	
	/// <summary>
	/// Path prefix built in Init from the language string; player and bet-area lookups and click
	/// registrations all depend on it.
	/// </summary>
	public string PlayerStirng = string.Empty;
	#endregion Panel個數
	

	#region 跨檔案變數
	//[狀態]
	Const_PushDots.Stage mStage;
	/// <summary>
	/// Written only by the Handle* methods and Rcv_Clearing; CheckCanBet and CheckIsShowCleaner
	/// read it.
	/// </summary>
	public Const_PushDots.Stage Stage{
		get{return mStage;}	
	}
	
	//[籌碼]
	int[] mOwnBet;		// 自己下注額 
	/// <summary>
	/// Both arrays are indexed by bet position 1 to 3; RoundStartInit also zeroes index 0.
	/// </summary>
	int[] mOtherBet;		// 他人下注額 
	/// <summary>
	/// Passed to mOSelect by Button_Banker; in this file it is only ever set to zeros in Init.
	/// </summary>
	public int[] mSelectMoney;        //可下注金額
	/// <summary>
	/// Entries 1 to 3 are filled in HandleOpenCard; ShowVictoryOrDefeat sums them and a total of 6
	/// triggers the cleaner effect.
	/// </summary>
	public int[] mVictory;
	/// <summary>
	/// Per-area throttle where -1 means ready. Send_Bet sets 0.5 and DoSendBetDelay subtracts
	/// RealTick until the value drops below 0, then snaps it to -1. Example: 0.5 → 0.2 → -0.1 → -1,
	/// and only then is another bet on that area accepted.
	/// </summary>
	float[] mBetDelayTime;

	/// <summary>
	/// Set in HandleStartBet when the round's banker ID equals the own player ID; it blocks betting
	/// and HandleQuit.
	/// </summary>
	public bool IsBanker;					//是否為莊家
	
	//[旗號]
	public int mBankerID;
	
	//[快速下注]
	bool mIsAutoBet = false;
	/// <summary>
	/// Remaining auto-continue rounds; Button_Auto starts it at 20 and Rcv_ChipContinue counts it
	/// down.
	/// </summary>
	int mAutoBetTime = 0;
	/// <summary>
	/// Marks that the pending continue reply came from the manual button, so Rcv_ChipContinue does
	/// not charge it against mAutoBetTime.
	/// </summary>
	bool mIsBtnContinue = false;
	
	#endregion
	
	#region 繼承變數
	
	
	#endregion 繼承變數	
	

	#region 流程變數
	//[控制流程]
	float mDelayTime = -1.0f;
	/// <summary>
	/// Only one slot exists, so a second SetDelayByTime call replaces any action still waiting.
	/// </summary>
	System.Action mDelayAction;
	//[發牌]
	byte mOpenDoor;
	/// <summary>
	/// Row index into mDealOrder, read in HandleStartCard; mOpenDoor does the same for mCardOrder.
	/// Row 0 of both tables is all zeros.
	/// </summary>
	byte mDealIndex;
	/// <summary>
	/// Entry i is the seat that receives the i-th tile. Example: row 2 {1,2,3,0} deals seats 1, 2
	/// and 3 first and banker seat 0 last.
	/// </summary>
	int[][] mDealOrder = new int[][]
	{
		new int[4],		//詐金花使用
		new int[4]{0,1,2,3},//琵琶使用 AD為最後一輪拿牌的玩家。H為第一輪拿牌的玩家
		new int[4]{1,2,3,0},
		new int[4]{2,3,0,1},
		new int[4]{3,0,1,2},
	};
	/// <summary>
	/// mCardOrder[mOpenDoor][i] picks the mCardStartPos column the i-th dealt tile flies from.
	/// </summary>
	int[][] mCardOrder = new int[][]{
		new int[4],
		new int[4]{0,1,2,3},		//第一回合拿牌順序
		new int[4]{0,1,2,3},		
		new int[4]{2,1,0,3},
		new int[4]{3,2,1,0},
	};
	/// <summary>
	/// Row 0 holds start positions and row 1 holds assist positions; each column shares its x value
	/// and row 1 sits 15 units higher.
	/// </summary>
	Vector3[][] mCardStartPos = new Vector3[][]{
		new Vector3[]{new Vector3(-45,60,0),new Vector3(-5,60,0), new Vector3(34,60,0), new Vector3(72.5f,60,0)},
		new Vector3[]{new Vector3(-45,75,0),new Vector3(-5,75,0), new Vector3(34,75,0), new Vector3(72.5f,75,0)}
	};
	byte mRound;
	/// <summary>
	/// L points come from HandleStartCard and drive dealing; R points come from HandleOpenCard and
	/// drive opening. Both are indexed by seat 0 to 3.
	/// </summary>
	int[] mMahjong_L_Point;
	int[] mMahjong_R_Point;
	
	//[已下注紀錄]
	bool mBetRecord = false;
	#endregion 流程變數

	/// <summary>
	/// InitAudio must follow the mTableUI lookup because it searches children of that UI; Init then
	/// runs as a coroutine.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		mTableUI = GameInfo.UIMgr.GetUI(eUI.PushDots);

		InitAudio();
		StartCoroutine(Init());
	}
	
	//音效
	void InitAudio()
	{
		// Creates TAudio wrappers around existing child objects only; LoadAllAudio assigns their
		// clips later.
		string vBaseString = "Panel_PushDots/InfoContainer/Audios01/";
		string vAudioName = string.Empty;
		
		mAudio = new TAudio[mAudioPrefab.Length];
		for(int i=0;i<mAudioPrefab.Length;i++)
		{
			vAudioName = vBaseString + mAudioPrefab[i];
			mAudio[i] = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioName),eAudio.Sound);
		}		
		
		vBaseString = "Panel_PushDots/InfoContainer/Audios02/";
		mAudio_Banker = new TAudio[30];
		for(int i=0;i<mAudio_Banker.Length;i++)
		{
			// The "00" format gives child names Sound00 through Sound29.
			vAudioName = vBaseString + "Sound" + i.ToString("00");
			mAudio_Banker[i] = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioName),eAudio.Sound);
		}
	
		vBaseString = "Panel_PushDots/InfoContainer/Audios03/";
		mAudio_West = new TAudio[30];
		for(int i=0;i<mAudio_West.Length;i++)
		{
			vAudioName = vBaseString + "Sound" + i.ToString("00");
			mAudio_West[i] = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioName),eAudio.Sound);
		}
		
		vBaseString = "Panel_PushDots/InfoContainer/Audios04/";
		mAudio_Sounth = new TAudio[30];
		for(int i=0;i<mAudio_Sounth.Length;i++)
		{
			vAudioName = vBaseString + "Sound" + i.ToString("00");
			mAudio_Sounth[i] = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioName),eAudio.Sound);
		}
			
		vBaseString = "Panel_PushDots/InfoContainer/Audios05/";
		mAudio_East = new TAudio[30];
		for(int i=0;i<mAudio_East.Length;i++)
		{
			vAudioName = vBaseString + "Sound" + i.ToString("00");
			mAudio_East[i] = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioName),eAudio.Sound);
		}
	}
	
	/// <summary>
	/// Loads every clip in the folder vName under the persistent data path and language path, then
	/// matches clips by name into the TAudio arrays built in InitAudio. After matching, it wires
	/// the shared sounds into the helper components and hands each seat its voice bank. Init calls
	/// it once for each of the five folder names, in sequence.
	/// </summary>
	IEnumerator LoadAllAudio(string vName)
	{
		TResObject vObject = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/"+ GameInfo.LangPath + "Games/PushDots/Audios/";

		yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

		string vAudioName = string.Empty;
		
		// When nothing loads, no clips are assigned, but the component wiring below still runs.
		if(vObject.Objs != null)
		{
			for(int i=0;i<vObject.Objs.Length;i++)
			{
				if(vName == "Audios")
				{
					for(int j=0;j<mAudiosName.Length;j++)
					{
						if(vObject.Objs[i].name == mAudiosName[j])
						{
							mAudio[j].clip = vObject.Objs[i] as AudioClip;
							mAudio[j].playOnAwake = false;
							mAudio[j].loop = false;								
						}
					}
				}
				
				if(vName == "Banker")
				{
					for(int j=0;j<mAudio_Banker.Length;j++)
					{
						// The index here is unpadded, unlike the child names. Example: j = 3
						// matches a clip named "makers_3" into mAudio_Banker[3].
						vAudioName = "makers_" + j.ToString();
						if(vObject.Objs[i].name == vAudioName)
						{
							mAudio_Banker[j].clip = vObject.Objs[i] as AudioClip;
							mAudio_Banker[j].playOnAwake = false;
							mAudio_Banker[j].loop = false;
						}
					}
				}
				
				if(vName == "West")
				{
					for(int j=0;j<mAudio_Banker.Length;j++)
					{
						vAudioName = "west_" + j.ToString();
						if(vObject.Objs[i].name == vAudioName)
						{
							mAudio_West[j].clip = vObject.Objs[i] as AudioClip;
							mAudio_West[j].playOnAwake = false;
							mAudio_West[j].loop = false;
						}
					}
				}
				
				if(vName == "South")
				{
					for(int j=0;j<mAudio_Banker.Length;j++)
					{
						vAudioName = "south_" + j.ToString();
						if(vObject.Objs[i].name == vAudioName)
						{
							mAudio_Sounth[j].clip = vObject.Objs[i] as AudioClip;
							mAudio_Sounth[j].playOnAwake = false;
							mAudio_Sounth[j].loop = false;
						}
					}
				}
				
				if(vName == "East")
				{
					for(int j=0;j<mAudio_Banker.Length;j++)
					{
						vAudioName = "east_" + j.ToString();
						if(vObject.Objs[i].name == vAudioName)
						{
							mAudio_East[j].clip = vObject.Objs[i] as AudioClip;
							mAudio_East[j].playOnAwake = false;
							mAudio_East[j].loop = false;
						}
					}
				}
			}
		}
		
		// Depends on mOMahjong, mOHand, mOBilling, mOEffect4 and mOPlayers, which Init creates
		// before its first yield.
		if(vName == "Audios")
		{
			mOMahjong.mAud_OpenDoor = mAudio[6];
			mOMahjong.mAud_Dice = mAudio[4];
			mOHand.mAud_Draw    = mAudio[5];
			mOBilling.mAud_Billing = mAudio[11];
			
			mOEffect4.mAud_PlzBet = mAudio[9];
			mOEffect4.mAud_CountDonw = mAudio[10];
			
			for(int i=0;i<mOPlayers.Length;i++)
			{
				mOPlayers[i].mAud_Deal = mAudio[2];
				mOPlayers[i].mAud_Turn = mAudio[8];
			}
		}
		

		if(vName == "Banker")
		{
			// Seat mapping: Banker goes to 0, West to 1, South to 2 and East to 3.
			mOPlayers[0].mSound = mAudio_Banker;	
		}
		if(vName == "West")
		{
			mOPlayers[1].mSound = mAudio_West;	
		}
		if(vName == "South")
		{
			mOPlayers[2].mSound = mAudio_Sounth;	
		}
		if(vName == "East")
		{
			mOPlayers[3].mSound = mAudio_East;	
		}
		
		
		vObject.Dispose();
		vObject = null;
	}
	
	/// <summary>
	/// Runs resets, lookups and component attachment first, then click registration, then the five
	/// sequential audio loads. IsInitFinish is set last, so Update stays idle until all audio
	/// groups are loaded.
	/// </summary>
	protected override IEnumerator Init()
	{
		PlayerStirng = "Panel_PushDots/players" + GameInfo.RoleMgr.LanguageString + "/";
		mTableUI.FindChild(PlayerStirng).transform.localPosition = Vector3.zero;
		
		//[籌碼]
		mBetDelayTime = new float[]{-1.0f,-1.0f,-1.0f,-1.0f};
		IsBanker = false;
		mOwnBet = new int[] { 0, 0, 0, 0 };
		mOtherBet = new int[] { 0, 0, 0, 0 };
		mSelectMoney = new int[] { 0, 0, 0, 0 };
		mMahjong_L_Point = new int[]{0,0,0,0};
		mMahjong_R_Point = new int[]{0,0,0,0};
		mVictory = new int[]{0,0,0,0};
		//[已下注紀錄]
		mBetRecord = false;
		//尋找物件
		#region 尋找物件

		mPanel_BetClip = mTableUI.FindChild("Panel_PokerBet/Container_ChipButton");
		// Same off-screen positions as ShowBet(false), so the toolbars start hidden.
		mPanel_BetClip.transform.localPosition = new Vector3(880,-272,0);
		
		mPanel_Option = mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer");
		mPanel_Option.transform.localPosition = new Vector3(880,15,0);
		
		mPanel_Cleaner = mTableUI.FindChild("Panel_PushDots/EF3"+GameInfo.RoleMgr.LanguageString);
		mAnim_Cleaner = mPanel_Cleaner.GetComponent<Animation>();
		mPanel_Cleaner.transform.localPosition = new Vector3(0.0f,10000,0);
		
		mPanel_BigPrize = mTableUI.FindChild("Panel_PushDots/EF2");
		mAnim_BigPrize = mTableUI.FindChild("Panel_PushDots/EF2").GetComponent<Animation>();
		// Captured before the next line moves the panel away.
		mBigPrizePostion = mPanel_BigPrize.transform.localPosition;
		mPanel_BigPrize.transform.localPosition = new Vector3(0.0f,10000,0);
		//中特效
		mOEffect4 = mTableUI.FindChild("Panel_PushDots/EF4").AddComponent<OPushDots_Effect4>();
		
		//控制pk物件開關
		mOMahjong = mTableUI.FindChild("Panel_PushDots/Mahjong").AddComponent<OPushDots_Mahjong>();
		//[限制] simple (二階層架構時使用)
		mOMahjong.UI = mTableUI;


		mORecords = mTableUI.FindChild("Panel_PushDots/UI_M/01").AddComponent<OPushDots_Records>();
		
		mOUIMoney = mTableUI.FindChild("Panel_PushDots/UI_M/UI_Money").AddComponent<OPushDots_Prepaid>();
		
		mOTableInfo = mTableUI.FindChild("Panel_PushDots/UI_M/03").AddComponent<OPushDots_TableInfo>();
		// Shows zero limits until SetBetRange supplies the real ones.
		mOTableInfo.SetBetInfo(0,0);
		
		mOBilling = mTableUI.FindChild("Panel_PushDots/UI_M/04" + GameInfo.RoleMgr.LanguageString).AddComponent<OPushDots_Billing>();
		
		mOSelect = mTableUI.FindChild("Panel_PushDots/UI_M/05").AddComponent<OPushDots_MoneySelect>();
		mOSelect.UI = mTableUI;
		
		
		//玩家控制
		mOPlayers = new OPushDots_Player[4];
		// Seat 0 is the "Player-4" object; it is the banker seat, which HandleOpenCard skips and
		// opens last.
		mOPlayers[0] = mTableUI.FindChild(PlayerStirng + "Player-4").AddComponent<OPushDots_Player>();	
		mOPlayers[1] = mTableUI.FindChild(PlayerStirng + "Player-1").AddComponent<OPushDots_Player>();	
		mOPlayers[2] = mTableUI.FindChild(PlayerStirng + "Player-2").AddComponent<OPushDots_Player>();	
		mOPlayers[3] = mTableUI.FindChild(PlayerStirng + "Player-3").AddComponent<OPushDots_Player>();	

		
		mOBanker = mTableUI.FindChild("Panel_PushDots/Banker").AddComponent<OPushDots_Banker>();
		mOBanker.SetSystemBanker(Const_Common.GetDataString("50951"));
		mOHand = mTableUI.FindChild("Panel_PushDots/Hand").AddComponent<OPushDots_HandEff>();		
		//繼續下注
		mBtn_ContinueBet = mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button1").GetComponent<UIButton>();
		mBtn_ContinueBet.normalSprite = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;
		mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button1/Background").GetComponent<UISprite>().spriteName = "08_01_normal_90" + GameInfo.RoleMgr.LanguageString;
		// Continue and clear bets stay disabled until a bet exists; the banker button is the only
		// one enabled at start.
		mBtn_ContinueBet.isEnabled = false;
		
		//清除下注
		mBtn_ClearBet = mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button2").GetComponent<UIButton>();
		mBtn_ClearBet.normalSprite = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
		mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button2/Background").GetComponent<UISprite>().spriteName = "09_01_normal" + GameInfo.RoleMgr.LanguageString;
		mBtn_ClearBet.isEnabled = false;
		mBtn_Banker = mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button3").GetComponent<UIButton>();
		mBtn_Banker.normalSprite = "Butten" + GameInfo.RoleMgr.LanguageString;
		mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button3/Background").GetComponent<UISprite>().spriteName = "Butten" + GameInfo.RoleMgr.LanguageString;
		mBtn_Banker.isEnabled = true;
		mBtn_Auto = mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button4").GetComponent<UIButton>();
		mBtn_Auto.normalSprite = "Stop_01" + GameInfo.RoleMgr.LanguageString;
		mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button4/Background").GetComponent<UISprite>().spriteName = "Stop_01" + GameInfo.RoleMgr.LanguageString;
		mBtn_Auto.isEnabled = false;
		mAutoTimeLable = mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Button4/Count").GetComponent<UILabel>();
		mHistory = mTableUI.FindChild("Panel_PushDots/InfoContainer/Button_History");

		// 下注區
		mOBetArea = new OPushDots_BetArea[4];
		//[限制] simple (二階層架構時使用)
		mOBetArea[1] = mTableUI.FindChild(PlayerStirng + "BetArea/D_South").AddComponent<OPushDots_BetArea>();
		mOBetArea[2] = mTableUI.FindChild(PlayerStirng + "BetArea/D_Westerm").AddComponent<OPushDots_BetArea>();
		mOBetArea[3] = mTableUI.FindChild(PlayerStirng + "BetArea/D_North").AddComponent<OPushDots_BetArea>();
		
		mBankerOrder = mTableUI.FindChild("Panel_PushDots/InfoContainer/ButtonContainer/Label_Order").GetComponent<UILabel>();
		mBankerOrder.text = string.Empty;

		#endregion
		//下注區與按鈕事件
		
		mTableUI.OnUIClick(PlayerStirng + "BetArea/D_North", new OnUIClickEvent(Send_Bet), (byte)3);
		mTableUI.OnUIClick(PlayerStirng + "BetArea/D_Westerm", new OnUIClickEvent(Send_Bet), (byte)2);
		mTableUI.OnUIClick(PlayerStirng + "BetArea/D_South", new OnUIClickEvent(Send_Bet), (byte)1);
		
		mTableUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button1",new OnUIClickEvent(Button_Continue), null);
		mTableUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button2",new OnUIClickEvent(Button_ClearBet), null);
		mTableUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button3",new OnUIClickEvent(Button_Banker), null);
		mTableUI.OnUIClick("Panel_PushDots/InfoContainer/ButtonContainer/Button4",new OnUIClickEvent(Button_Auto), null);	
		mTableUI.OnUIClick("Panel_PushDots/InfoContainer/Button_History",new OnUIClickEvent(Button_History), null);
		
		// Each group waits for the previous one to finish; the order only matters for which seat
		// array gets assigned when.
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio("Audios"), null);
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio("Banker"), null);
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio("West"), null);
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio("South"), null);
		yield return GameInfo.CoroutineMgr.StartCoroutine(LoadAllAudio("East"), null);

		IsInitFinish = true;
	}
	
	/// <summary>
	/// Swaps three background sprites to the language-suffixed variants.
	/// </summary>
	void SetPic()
	{
		mOSelect.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "M-10" + GameInfo.RoleMgr.LanguageString;
		mOTableInfo.GetComponent<UISprite>().spriteName = "M-07" + GameInfo.RoleMgr.LanguageString;
		mORecords.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "M-03"  + GameInfo.RoleMgr.LanguageString;
		
	}
	
	/// <summary>
	/// The early return keeps base.Update and the per-frame checks from touching objects that Init
	/// has not yet created.
	/// </summary>
	protected override void Update()
	{
		if(IsInitFinish == false){
			return;
		}

		base.Update();

		//檢查麻將是否已經洗完牌
		CheckMahjongIsFinish();
		//依照時間延遲做事
		HandleDelayByTime();
		//檢查是否要顯示cleaner
		CheckIsShowCleaner();
	}

	/// <summary>
	/// Keeps the cleaner effect visible only during OpenCard2; any later stage hides it on the next
	/// frame.
	/// </summary>
	void CheckIsShowCleaner()
	{
		if(Stage != Const_PushDots.Stage.OpenCard2){
			mPanel_Cleaner.transform.localPosition = new Vector3(0.0f,10000,0);
		}
	}

	#region 繼承類別實做
	
	protected override void DoBetTimeReciprocal()
	{
		
	}
	
	protected override void DoDealDisplay()
	{
		
	}
	
	/// <summary>
	/// Updates only the other players' chips on areas 1 to 3; own chips are redrawn in
	/// Rcv_BetResult and Rcv_ChipContinue.
	/// </summary>
	protected override void DoChipUpdate()
	{
		//自己的籌碼已經在做完動作的時候更新了
		for(int i=1;i<mOtherBet.Length;i++)
		{
		    mOBetArea[i].DoChipUpdate();
		}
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
	
	public override void DoInto(object vValue = null)
	{
		
	}
	
	public override void Rcv_PlayerLeave (ByteArrayBuffer vMsg)
	{
		
	}
	
	public override  void DoSetCoinData(object vValue = null)
	{
		
	}

	protected override void DoNewGame()
	{
		
	}

	/// <summary>
	/// All three checks return true, so DoChangeCoin always goes straight to Send_ChangeCoin.
	/// </summary>
	protected override bool CheckIsInGame()
	{
		return true;
	}
	
	protected override bool CheckCanAction()
	{
		return true;
	}

	protected override bool CheckCanChangeCoin()
	{
		return true;
	}

	/// <summary>
	/// Ticks the per-area throttle started by Send_Bet; index 0 is skipped.
	/// </summary>
	protected override void DoSendBetDelay()
	{
		for(int i=1;i<mBetDelayTime.Length;i++)
		{
			if(mBetDelayTime[i]>=0)
			{
				mBetDelayTime[i]-=RealTick;
			}
			else
			{
				mBetDelayTime[i]=-1.0f;
			}
		}
	}
	
	public override  void DoChangeCoin(object vValue=null)
	{
		if (CheckCanChangeCoin()==false)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("50952"), null));
			return;
		}
		Send_ChangeCoin();
	}
	
	/// <summary>
	/// Gates run in this order: stage and banker, area throttle, nonzero chip value, balance, then
	/// table limit. Local totals are not changed here; mOwnBet updates only when Rcv_BetResult
	/// arrives.
	/// </summary>
	protected override void Send_Bet(object iObject=null)
	{
		//尚未投注時間或是莊家
		if (CheckCanBet()==false)
		{
			return;
		}
		//[籌碼]
		byte vPos = (byte)iObject;
		if(mBetDelayTime[vPos]!=-1.0f) return;
		int vChip = Const_BetChip.Common_ChipKind[(int)GetBetChipKind_SendBet()];
		if(vChip == 0){
			return;
		}
		// The balance must cover three times the chip. Example: chip 100 with PlayerMoney 250 is
		// rejected because 300 > 250.
		if(vChip*3 > PlayerMoney)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_PushDots.ErrMsg[3]),"[FFFF00]",1);
			return;
		}
		//自己的下注加上這次下注超過ChipLimit
		int vTotalOwnBet = mOwnBet[1] + mOwnBet[2] + mOwnBet[3];
		// Example: own bets 1000 + 500 + 0 with chip 100 against LimitMaxBet 1500 gives 1600,
		// which is rejected.
		if(vTotalOwnBet + vChip > BoardGameInfo.LimitMaxBet){
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_PushDots.ErrMsg[5]),"[FFFF00]",1);
			return;
		}
		//發送下注封包
		ByteArrayBuffer vBuffer = new ByteArrayBuffer();
		vBuffer.WriteByte(vPos);
		vBuffer.WriteInt(vChip);
		GameInfo.NetMgr.SendMessage(33,2, vBuffer);
		// The throttle starts only after a packet is actually sent.
		mBetDelayTime[vPos]=0.5f;
	}
	
	/// <summary>
	/// Sends only if some own bet exists, and stops auto bet right away without waiting for
	/// Rcv_ChipClear.
	/// </summary>
	protected override void Send_ClearBet()
	{
		//尚未投注時間或是莊家
		if (CheckCanBet()==false)
		{
			return;
		}
		//尚未下注
		int vTotalBet=0;
		for(int i=1;i<mOwnBet.Length;i++)
		{
			vTotalBet+=mOwnBet[i];
		}
		if(vTotalBet==0)
		{
			return;
		}
		//發送封包
		ByteArrayBuffer vBuffer = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(33,15,vBuffer);
		//清除下注後關閉快速下注
		StopAuotBet();
	}
	
	protected override void Send_ContinueBet()
	{
		//尚未投注時間或是莊家
		if (CheckCanBet()==false)
		{
			return;
		}
		ByteArrayBuffer vBuffer = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(33,16,vBuffer);
	}
	
	protected override void Send_Quit()
	{
		ByteArrayBuffer vBuffer = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(33,10, vBuffer);
	}
	
	/// <summary>
	/// The request carries only the table ID; the resulting balance arrives in Rcv_ChangeCoin.
	/// </summary>
	public override  void Send_ChangeCoin()
	{
		ByteArrayBuffer vBuffer = new ByteArrayBuffer();
		vBuffer.WriteByte(TableID);
		
		GameInfo.NetMgr.SendMessage(33,17,vBuffer);
	}
	
	public override void Rcv_OtherPlayer (ByteArrayBuffer vMsg)
	{
		
	}
	
	#endregion 繼承類別實做
		

	#region 主要流程
	//收到投注結果
	public override void Rcv_BetResult (ByteArrayBuffer vMsg)
	{
		// Field order is error byte, position byte, chip int, total chip int, money int; an error
		// stops reading after the first byte.
		byte vErr = vMsg.ReadByte();
		if(vErr > 0){
			ShowErrMsg(vErr);
			return;
		}
		byte vPos = vMsg.ReadByte();
		int vChip = vMsg.ReadInt();
		int vTotalChip = vMsg.ReadInt();
		PlayerMoney = vMsg.ReadInt();
		// Assigned, not added, so the received chip value is treated as the area's new own total.
		mOwnBet[vPos] = vChip;
		
		int vAllBet = mOwnBet[1] + mOwnBet[2] + mOwnBet[3];
		mOUIMoney.SetBetMoney(vAllBet,vTotalChip);
		mOUIMoney.SetNowMoney(PlayerMoney);
		StartCoroutine(this.SetChipObj_ChipClick(mOBetArea[vPos].OwnChip_Sprite,mOwnBet[vPos],new Vector3(0,150,0),Vector3.zero,true,true,false,0.0f));
		mOBetArea[vPos].SetAllBetNum(mOwnBet[vPos],mOtherBet[vPos]);
		mBtn_ClearBet.isEnabled = true;
		// Continue is re-enabled only when an earlier round recorded own bets.
		if(mBetRecord)
		{
			mBtn_ContinueBet.isEnabled = true;
		}

		mAudio[1].Play();
	}
	
	//狀態
	public void Rcv_Status (ByteArrayBuffer vMsg)
	{
		//玩家進入房間後收到最新狀態
		byte vStatus = vMsg.ReadByte();
		//1=下注時間,2=發牌,3=開牌,4=結算,5=玩家色子與窗口,6=下注訊息
		switch(vStatus)
		{
			case 1://下注時間
				HandleStartBet(vMsg);
				break;
			case 2:
				HandleStartCard(vMsg);
				break;
			case 3:
				HandleOpenCard(vMsg);
				break;
			case 4:
				Rcv_Clearing(vMsg);
				break;
			case 5:
				HandleTableInfo(vMsg);
				break;
			case 6://收到最新籌碼狀態
				HandleOtherChip(vMsg);
				break;
			case 7://開局-在下注結束後，拿出麻將開局前
				HandlePushCard(vMsg);
				break;
			case 8://歷史紀錄
				HandleHistoryRecord(vMsg);
				break;
		}
	}
	
	//莊家資訊
	public void Rcv_BankerInfo (ByteArrayBuffer vMsg)
	{
		// All three fields are read before the error check, so the balance below updates even when
		// an error is shown.
		byte vErr = vMsg.ReadByte();
		byte vOrder = vMsg.ReadByte();
		int vCoin = vMsg.ReadInt();
		
		//錯誤碼
		if (vErr>0)
		{
			ShowErrMsg(vErr);
		}
		
		//順序碼
		if (vOrder > 0)
		{
			// A nonzero order means a queue place: it is shown and the banker button is disabled;
			// 0 clears both.
			mBankerOrder.text = string.Format(Const_Common.GetDataString("50957"), vOrder);
			mBtn_Banker.isEnabled = false;
		}
		else
		{
			mBankerOrder.text = string.Empty;
			mBtn_Banker.isEnabled = true;
		}
		
		//個人金額
		PlayerMoney = vCoin;
		mOUIMoney.SetNowMoney(PlayerMoney);
	}

	//收到清除下注
	public void Rcv_ChipClear(ByteArrayBuffer vMsg)
	{
		byte vErr = vMsg.ReadByte();
		if(vErr > 0){
			ShowErrMsg(vErr);
			return;
		}
		PlayerMoney = vMsg.ReadInt();
		mOUIMoney.SetNowMoney(PlayerMoney);
		// Zeroes only the own bets; other players' chips stay displayed.
		InitPlayerBetArea();
		
		mBtn_ClearBet.isEnabled = false;
		if(mBetRecord){
			mBtn_ContinueBet.isEnabled = true;
		}
	}
	
	//接收繼續下注
	public void Rcv_ChipContinue(ByteArrayBuffer vMsg)
	{
		//[籌碼]
		byte vErr = vMsg.ReadByte();
		if(vErr > 0){
			ShowErrMsg(vErr);
			if(mIsAutoBet)
			{
				StopAuotBet();
			}
			mIsBtnContinue = false;
			return;
		}
		// Three ints for areas 1 to 3 come before the total and money fields; the reads must stay
		// in this order.
		for(int i=1; i<mOwnBet.Length; i++)
		{
			mOwnBet[i] = vMsg.ReadInt();
			StartCoroutine(this.SetChipObj_BetData(mOBetArea[i].OwnChip_Sprite, mOwnBet[i], new Vector3(0, 150, 0), Vector3.zero,true, true, false,0.0f));
			mOBetArea[i].SetAllBetNum(mOwnBet[i], mOtherBet[i]);
		}
		
		mAudio[1].Play();
		
		
		int vTotalChip = vMsg.ReadInt();
		PlayerMoney = vMsg.ReadInt();
		
		int vAllBet = mOwnBet[1] + mOwnBet[2] + mOwnBet[3];
		mOUIMoney.SetBetMoney(vAllBet,vTotalChip);
		mOUIMoney.SetNowMoney(PlayerMoney);
		
		mBtn_ClearBet.isEnabled = true;
		mBtn_ContinueBet.isEnabled = false;
		
		//自動下注次數-1,減到0局停止快速下注
		if(mIsBtnContinue==false && mIsAutoBet==true)
		{
			if(mAutoBetTime>0)
			{
				mAutoBetTime--;
			}
			if(mAutoBetTime==0)
			{
				mBtn_Auto.isEnabled = false;
				StopAuotBet();
			}
			else
			{
				mAutoTimeLable.text = Const_Common.GetDataString(50908)+mAutoBetTime;
			}
		}
		
		mIsBtnContinue= false;
		
	}
	
	//收到兌換籌碼
	public void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
	{
		byte vErr = vMsg.ReadByte();
		if(vErr > 0){
			ShowErrMsg(vErr);
			return;
		}
		PlayerMoney = vMsg.ReadInt();
		mOUIMoney.SetNowMoney(PlayerMoney);
	}

	//收到洗牌結果
	public void Rcv_OpenDoor(ByteArrayBuffer vMsg)
	{
		byte vErr = vMsg.ReadByte();
		if(vErr > 0)
		{
			ShowErrMsg(vErr);
			return;
		}
		// The position byte selects where the mahjong helper points its assign arrow.
		int vPos = vMsg.ReadByte();
		mOMahjong.ShowAssignArrow(vPos);
	}
	//收到結算
	public override void Rcv_Clearing(ByteArrayBuffer vMsg)
	{
		mStage = Const_PushDots.Stage.Billing;
		//結束Cleaner
		mPanel_Cleaner.transform.localPosition = new Vector3(0.0f,10000,0);	
		mOHand.DisAppear();
		for(int i=0;i<mOPlayers.Length;i++)
		{
			mOPlayers[i].HideEff();
		}
		
		//結算
		PlayerMoney = vMsg.ReadInt();
		mOUIMoney.SetNowMoney(PlayerMoney);
		// Nine values: indices 0, 2 and 4 are read as bytes and the rest as ints, followed by the
		// banker's money. The reads must match the packet layout exactly.
		int[] vEarn = new int[9];
		for(int i=0;i<vEarn.Length;i++)
		{
			if(i==0 || i ==2 || i==4)
			{
				vEarn[i] = vMsg.ReadByte();
			}
			else
			{
				vEarn[i] = vMsg.ReadInt();
			}
		}
		int vBankerMoney = vMsg.ReadInt();
		// Clears chip visuals and the bet totals display; mOwnBet and mOtherBet keep their values
		// until RoundStartInit.
		InitBetArea();
		
		mOBilling.SetBilling(vEarn);
		mOBilling.Appear();
		mOBanker.SetBankerMoney(vBankerMoney);

	}
	#endregion 主要流程
	
	/// <summary>
	/// Frees each helper before dropping its reference; bet areas start at 1 because slot 0 is
	/// never filled.
	/// </summary>
	protected override void Free()
	{
		mOMahjong.Free();
		mOMahjong = null;
		
		mPanel_BetClip = null;
		mPanel_Option = null;
		mAnim_Cleaner = null;
		mPanel_Cleaner = null;
		mAnim_BigPrize = null;
		mPanel_BigPrize = null;
		
		for(int i=0;i<mOPlayers.Length;i++)
		{
			mOPlayers[i].Free();
			mOPlayers[i] = null;
		}
		
		mOBanker.Free();
		mOBanker = null;
		
		mORecords.Free();
		mORecords = null;
		
		mOUIMoney.Free();
		mOUIMoney = null;
		
		mOTableInfo.Free();
		mOTableInfo = null;
		
		mOBilling.Free();
		mOBilling = null;
		
		mOSelect.Free();
		mOSelect = null;
		
		//[限制] simple (二階層架構時使用)
		mOBetArea[0] = null;
		for(int i=1;i<mOBetArea.Length;i++)
		{
			mOBetArea[i].Free();
			mOBetArea[i] = null;
		}
		
		mOEffect4 = null;
		mBankerOrder = null;
		mBtn_ClearBet = null;
		mBtn_ContinueBet = null;
		mBtn_Banker = null;
		mBtn_Auto = null;
		mAutoTimeLable = null;
		mOHand.Free();
		
		mHistory = null;
		
		
		for(int i=0;i<mAudio.Length;i++)
		{
			mAudio[i].Free();
		}
	
		for(int i=0;i<mAudio_Banker.Length;i++)
		{
			mAudio_Banker[i].Free();
		}
		
		for(int i=0;i<mAudio_East.Length;i++)
		{
			mAudio_East[i].Free();
		}
		
		for(int i=0;i<mAudio_Sounth.Length;i++)
		{
			mAudio_Sounth[i].Free();
		}
		
		for(int i=0;i<mAudio_West.Length;i++)
		{
			mAudio_West[i].Free();
		}
	}
	#region UI按鈕

	/// <summary>
	/// Tweens both toolbars over 0.2 seconds between their on-screen positions and the off-screen x
	/// 880 used in Init.
	/// </summary>
	void ShowBet(bool bShow)
	{
		if (bShow)
		{
			TweenPosition.Begin(mPanel_BetClip,0.2f,new Vector3(-30,-272,0));
			TweenPosition.Begin(mPanel_Option,0.2f,new Vector3(35,15,0));
		}
		else
		{
			TweenPosition.Begin(mPanel_BetClip,0.2f,new Vector3(880,-272,0));
			TweenPosition.Begin(mPanel_Option,0.2f,new Vector3(880,15,0));
		}
	}
	
	//向系統申請莊家
	void Button_Banker(object vObject)
	{
		//檢查是否已經在排隊申請莊家
		if(mBankerOrder.text != string.Empty)
		{
			return;
		}
		mOSelect.SetMoney(mSelectMoney);
		mOSelect.Appear();	
	}
	
	/// <summary>
	/// Toggles auto bet. Turning it on without mBetRecord reverts the toggle at once; otherwise it
	/// sets 20 rounds and sends a continue immediately for the current round.
	/// </summary>
	void Button_Auto(object vObject)
	{
		//尚未投注時間或是莊家
		if (CheckCanBet()==false)
		{
			return;
		}
		
		//開啟自動下注
		mIsAutoBet = !mIsAutoBet;
		if(mIsAutoBet)
		{
			//開啟快速下注時沒有招碼
			if(mBetRecord == false)
			{
				mIsAutoBet = !mIsAutoBet;
				return;
			}
			mBtn_Auto.normalSprite = "Stop_02"+ GameInfo.RoleMgr.LanguageString;
			//20局的次數
			mAutoBetTime = 20;
			mAutoTimeLable.text =Const_Common.GetDataString(50908)+mAutoBetTime;
			//送下次下注封包
			Send_ContinueBet();
		}
		else
		{
			//關閉快速下注
			StopAuotBet();
		}
	}
	
	/// <summary>
	/// Resets the flag, count, label and sprite but leaves the button's enabled state as it was.
	/// </summary>
	void StopAuotBet()
	{
		mIsAutoBet = false;
		mBtn_Auto.normalSprite = "Stop_01"+ GameInfo.RoleMgr.LanguageString;
		mAutoBetTime =0;
		mAutoTimeLable.text = string.Empty;
	}

	#endregion 開關UI

	#region 開啟麻將
	
	//檢查是否麻將已經轉完，開始發牌
	void CheckMahjongIsFinish()
	{
		if(mOMahjong != null && mOMahjong.IsFinish)
		{
			mOMahjong.IsFinish = false;
			DealTheCards();
		}
	}

	/// <summary>
	/// Example with mDealIndex 2 and mOpenDoor 3: for i = 0, seat 1 gets column mCardOrder[3][0] =
	/// 2, start (34,60,0), assist (34,75,0), delays 25 and 0.3. For i = 1, seat 2 gets column 1
	/// with delays 0 and 0.6. Only the first tile gets the 25 delay.
	/// </summary>
	void DealTheCards()
	{
		//飛牌
		for(int i=0;i<mOPlayers.Length;i++)
		{
			int vPlayerIndex = mDealOrder[mDealIndex][i];
			float vDelay1 = 0;
			float vDelay2 = (i+1) * 0.3f;
			int vCardPosIndex = mCardOrder[mOpenDoor][i];
			Vector3 vStartPos = mCardStartPos[0][vCardPosIndex];
			Vector3 vAssitPos = mCardStartPos[1][vCardPosIndex];
			int vNumber = mMahjong_L_Point[vPlayerIndex];
			
			if(i == 0){
				vDelay1 = 25.0f;
			}
			mOPlayers[vPlayerIndex].DealTheCards(vNumber,vStartPos,vAssitPos,vDelay1,vDelay2);
		}
		//關閉麻將的門
		mOMahjong.DisAppear();
		for(int i =1;i<mOBetArea.Length;i++)
		{
			mOBetArea[i].MoveChip();
		}
	}

	#endregion 麻將和發牌相關

	#region 控制訊息相關

	//[點數參考PushCardPoint.xlsx]
	void HandleOpenCard(ByteArrayBuffer vMsg)
	{
		mStage = Const_PushDots.Stage.OpenCard2;
		
		for(int i=0;i<mMahjong_R_Point.Length;i++)
		{
			mMahjong_R_Point[i] = vMsg.ReadByte();
		}
		for(int i=1;i<mVictory.Length;i++)
		{
			mVictory[i] = vMsg.ReadByte();
		}
	
		//先開莊家之外的三家麻將
		int vCount = 0;
		float vDelay = 0;
		
		int vPlayerIndex = 0;
		for(int i = 0; i<mOPlayers.Length; i++)
		{
			int vIndex = mDealOrder[mDealIndex][i];
			if(vIndex == 0)
			{
				continue;
			}
			// Example with deal row {0,1,2,3}: seat 0 is skipped, then seat 1 opens at 1 s, seat 2
			// at 3 s and seat 3 at 5 s.
			vDelay = (vCount * 2 + 1);
			vPlayerIndex = mMahjong_R_Point[vIndex];
			mOPlayers[vIndex].OpenCard(vPlayerIndex,vDelay);
			vCount ++;
		}
	
		//把值傳出去
		vPlayerIndex = mMahjong_R_Point[0];
				
		mOHand.PlayEffect(vPlayerIndex, 7.0f,DoBankerOpenCard);
		
	}
	
	/// <summary>
	/// Opens the banker seat 0.1 seconds after the hand effect ends, then queues the result display
	/// 2 seconds later.
	/// </summary>
	void DoBankerOpenCard()
	{
		mOHand.DisAppear();
		mOPlayers[0].OpenCard(mMahjong_R_Point[0],0.1f);
		
				
		SetDelayByTime(2f,ShowVictoryOrDefeat);
	}
	
	void ShowVictoryOrDefeat()
	{
		int vVs = 0;
		for(int i=1;i<mOPlayers.Length;i++)
		{
			mOPlayers[i].ShowVictoryOrDefeat(mVictory[i]);
			vVs += mVictory[i];
		}

		// Example: victory values 2, 2, 2 sum to 6 and queue the cleaner effect; 2, 2, 1 sums to 5
		// and shows nothing more.
		if(vVs == 6)
		{
			SetDelayByTime(2.0f,ShowCleanerEff);
		}
	}
	
	/// <summary>
	/// Stop rewinds the animation before it is shown again; the effect stays visible only while the
	/// stage is still OpenCard2.
	/// </summary>
	void ShowCleanerEff()
	{
		mAnim_Cleaner.Stop();
		mPanel_Cleaner.transform.localPosition = Vector3.zero;
		mAnim_Cleaner.Play();
		
		mAudio[0].Play();
	}
	
	//開始發牌
	void HandleStartCard(ByteArrayBuffer vMsg)
	{
		mStage = Const_PushDots.Stage.OpenCard1;
		
		//關閉選擇工具列
		ShowBet(false);
		mBtn_ClearBet.isEnabled = false;
		//關閉please  bet
		mOEffect4.HidePleaseBet();
		//關閉wait for start bet
		mOEffect4.HidePlzWaitBet();
		//關閉箭頭
		for(int i=1;i<mOBetArea.Length;i++)
		{
			mOBetArea[i].HideArraw();
		}
	
		//读取麻将资料
		mOpenDoor = vMsg.ReadByte();
		mDealIndex = vMsg.ReadByte();
		
		for(int i=0;i<mMahjong_L_Point.Length;i++)
		{
			mMahjong_L_Point[i] = vMsg.ReadByte();
		} 
		byte vLine1 = vMsg.ReadByte();
		byte vLine2 = vMsg.ReadByte();
		byte vDice = vMsg.ReadByte();
		//读取麻将资料结束
	
		//開始開門特效
		mOMahjong.ShowOpenEff(mOpenDoor,vLine1,vLine2,vDice);
	}
	
	/// <summary>
	/// The name is length-prefixed; a zero length leaves it empty and reads no string bytes.
	/// </summary>
	void HandleTableInfo(ByteArrayBuffer vMsg)
	{
		byte vBankerOrder = vMsg.ReadByte();
		mRound = vMsg.ReadByte();
		byte vNameLen = vMsg.ReadByte();
		string vName = string.Empty;
		if(vNameLen>0)
		{
			vName = vMsg.ReadString(vNameLen);
		}
		
		mOBanker.SetInfo(vBankerOrder,mRound,vName);
	}
	
	/// <summary>
	/// Reads three totals and re-animates only the areas whose value changed.
	/// </summary>
	void HandleOtherChip(ByteArrayBuffer vMsg)
	{
		for(int i=1;i<mOtherBet.Length;i++)
		{
			int vNewBet = vMsg.ReadInt();
			if(mOtherBet[i] == vNewBet)
				continue;
			//取得方位
			mOtherBet[i] = vNewBet;
			StartCoroutine(this.SetChipObj_ChipClick(mOBetArea[i].OtherChip_Sprite, mOtherBet[i], new Vector3(0, 150, 0), Vector3.zero, true, true, false,0.0f));
			mOBetArea[i].SetOtherNum(mOtherBet[i]);
		}
	}
	
	//關閉燈光，開啟亮麻將的動畫
	void HandlePushCard(ByteArrayBuffer vMsg)
	{
		mStage = Const_PushDots.Stage.PushCards;
		
		//tool bar
		ShowBet(false);
		//Round
		mRound = vMsg.ReadByte();
		mOMahjong.Play(mRound);
		
		// Runs after betting closes, so it captures whether this round had own bets for later
		// continue and auto use.
		CheckBetRecord();
		
		//箭頭
		for(int i = 1;i<mOBetArea.Length;i++)
		{
			mOBetArea[i].HideArraw();
		}
		
		for(int i=0;i<mOPlayers.Length;i++)
		{
			mOPlayers[i].DisAppear();
		}
		
		//Please Bet
		mOEffect4.HidePleaseBet();
		mOEffect4.HidePlzWaitBet();
		mAudio[7].Play();
	}
	
	void HandleHistoryRecord(ByteArrayBuffer vMsg)
	{		
		// A length byte comes first, then five bytes per entry, read in order.
		int vLen = vMsg.ReadByte();
		rPushDots_History[] vHistory = new rPushDots_History[vLen];
		for(int i = 0; i < vLen; ++ i)
		{
			vHistory[i].Mahjong_L = vMsg.ReadByte();
			vHistory[i].Mahjong_R = vMsg.ReadByte();
			
			vHistory[i].Result1 = vMsg.ReadByte();
			vHistory[i].Result2 = vMsg.ReadByte();
			vHistory[i].Result3 = vMsg.ReadByte();
		}
		mORecords.SetRecord(vLen,vHistory);
	}
	#endregion 訊息相關
	


	#region 區域函式

	/// <summary>
	/// Resets per-round state. The continue and auto buttons depend on mBetRecord, and continue
	/// stays off while auto bet is active because auto sends it.
	/// </summary>
	void RoundStartInit()
	{
		//自己是否為莊家
		IsBanker = false;
		//連續下注
		mIsBtnContinue = false;
		
		mOBilling.DisAppear();

		//[籌碼]
		for (int i = 0; i < 4; ++i)
		{
			mOwnBet[i] = 0;
			mOtherBet[i] = 0;
		}
		InitBetArea();
		
		//玩家牌
		for(int i = 0;i<mOPlayers.Length;i++)
		{
			mOPlayers[i].DisAppear();
		}
		
		//wait
		mOEffect4.HideWaitStart();
		
		if(mBetRecord == true)
		{
			mBtn_Auto.isEnabled = true;
			//自動下注-清除繼續下注按鈕
			if(mIsAutoBet)
			{
				mBtn_ContinueBet.isEnabled = false;
			}
			else
			{
				mBtn_ContinueBet.isEnabled = true;
			}
		}
		else
		{
			mBtn_Auto.isEnabled = false;
			mBtn_ContinueBet.isEnabled = false;
		}
		//清除下注
		mBtn_ClearBet.isEnabled = false;

		//關Hand
		mOHand.DisAppear();
		mPanel_Cleaner.transform.localPosition = new Vector3(0.0f,10000,0);
	}
	
	//避免重新連線的人看到Please Bet
	void HandleStartBet(ByteArrayBuffer vMsg)
	{
		mStage = Const_PushDots.Stage.BetTime;
		RoundStartInit();
		
		//進入房間時倒數投注
		byte vCountDownTime = vMsg.ReadByte();
		//莊家旗號
		mBankerID = vMsg.ReadInt();
		//莊家資訊
		if(mBankerID>0)
		{
			byte len = vMsg.ReadByte();
			string vName = vMsg.ReadString(len);
			int vMoney = vMsg.ReadInt();
			mOBanker.SetPlayerBanker(mBankerID,vName,vMoney);
			//自己為莊家
			if(mBankerID==GameInfo.RoleMgr.PlayerID)
			{
				IsBanker = true;
				mOEffect4.ShowPlzWaitBet();
				ShowBet(false);
				mBankerOrder.text = string.Empty;
				//莊家關閉快速下注
				StopAuotBet();
				return;
			}
		}
		else
		{
			mOBanker.SetSystemBanker(Const_Common.GetDataString("50951"));
		}
		//Please Bet
		mOEffect4.ShowPleaseBet();
		mOEffect4.SetCountDown(vCountDownTime);
		
		//ToolBar
		ShowBet(true);
		
		//箭頭
		for(int i = 1;i<mOBetArea.Length;i++)
		{
			mOBetArea[i].ShowArraw();
		}
		//開啟快速下注時送出自動下注封包
		if(mIsAutoBet)
		{
			// A count of 0 with auto still on means auto has run out, so it is switched off
			// instead of sending.
			if(mAutoBetTime>0)
			{
				Send_ContinueBet();
			}
			else
			{
				//結算扣光籌碼
				StopAuotBet();
			}
		}
	}
	
	/// <summary>
	/// Only ever sets true; nothing in this class sets it back to false after Init.
	/// </summary>
	void CheckBetRecord()
	{
		int vAllBet = mOwnBet[1] + mOwnBet[2] + mOwnBet[3];
		if(vAllBet>0)
		{
			mBetRecord = true;
		}
	}
	#endregion 區域函式

	public void SetBetRange()
	{
		if (mOTableInfo != null)
		{
			mOTableInfo.SetBetInfo(BoardGameInfo.MinBetCoin, BoardGameInfo.LimitMaxBet);
		}
	}
	
	#region 籌碼相關
	
	/// <summary>
	/// Clears both own and other chip visuals; the bet arrays are untouched.
	/// </summary>
	void InitBetArea()
	{
		for(int i=1;i<mOBetArea.Length;i++)
		{
			StartCoroutine(this.SetChipObj_BetData(mOBetArea[i].OtherChip_Sprite, 0, new Vector3(0, 150, 0), Vector3.zero,true, true, false,0.0f));
			StartCoroutine(this.SetChipObj_BetData(mOBetArea[i].OwnChip_Sprite, 0, new Vector3(0, 150, 0), Vector3.zero,true, true, false,0.0f));
			mOBetArea[i].SetAllBetNum(0,0);
		}
		mOUIMoney.SetBetMoney(0,0);
	}
	
	/// <summary>
	/// Zeroes own bets and their visuals while keeping mOtherBet, so the shown totals become other
	/// bets only.
	/// </summary>
	void InitPlayerBetArea()
	{
		for(int i=1;i<mOBetArea.Length;i++)
		{
			mOwnBet[i] = 0;
			StartCoroutine(this.SetChipObj_BetData(mOBetArea[i].OwnChip_Sprite, mOwnBet[i], new Vector3(0, 150, 0), Vector3.zero,true, true, false,0.0f));
			mOBetArea[i].SetAllBetNum(mOwnBet[i],mOtherBet[i]);
		}
		mOUIMoney.SetBetMoney(0,0);
	}
	
	//只有投注時間且不是莊家才能下注
	bool CheckCanBet()
	{
		if(mStage != Const_PushDots.Stage.BetTime)
		{
			return false;
		}
		if(IsBanker)
		{
			return false;
		}
		return true;
	}
	
	#endregion 籌碼相關
	
	#region 延遲做事
	void SetDelayByTime(float vDelayTime, System.Action vFunc)
	{
		mDelayTime = vDelayTime;
		mDelayAction = vFunc;
	}

	/// <summary>
	/// -1 means idle. A positive value counts down by frame time, and the first frame at or below 0
	/// resets it to -1 and runs the action once. Example: 2.0 fires roughly two seconds later.
	/// </summary>
	void HandleDelayByTime()
	{
		if(mDelayTime == -1){
			return;
		} 
		if(mDelayTime > 0)
		{
			mDelayTime-= Time.deltaTime;
		}else{
			mDelayTime = -1;
			if(mDelayAction != null){
				mDelayAction();
			}
		}
	}

	#endregion
	
	/// <summary>
	/// Codes inside the ErrMsg range map to their own message; any larger code falls back to one
	/// generic message.
	/// </summary>
	void ShowErrMsg(byte vErr)
	{
		if(vErr < Const_PushDots.ErrMsg.Length){
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_PushDots.ErrMsg[vErr]),"[FFFF00]",1);
		}else{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("50958"),"[FFFF00]",1);
		}
	}
	
	/// <summary>
	/// The banker may not leave; others go through DoQuit.
	/// </summary>
	public void HandleQuit()
	{
		if(IsBanker)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString("50953"),"[FFFF00]",1);
			return;
		}
		else
		{
			DoQuit();
		}
	}
	
	#region 客戶端按鈕
	
	/// <summary>
	/// Toggles the record panel and mirrors the history button on x to match its shown state.
	/// </summary>
	void Button_History(object vObject)
	{
		mORecords.SetActive();
		if(mORecords.mIsShow)
		{
			mHistory.transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			mHistory.transform.localScale = new Vector3(-1,1,1);
		}
	}
	
	/// <summary>
	/// The flag must be set before the base continue call so Rcv_ChipContinue does not count this
	/// against auto rounds.
	/// </summary>
	void Button_Continue(object vObject)
	{
		mIsBtnContinue = true;
		Button_ContinueBet(null);
	}
	#endregion
}
