/*
 * Acts as the central game manager: the constructor registers this instance in GameInfo, records
 * the language and builds the subsystem managers and SDK components. Init then loads the
 * per-language saved records and waits for the language flag, and Update forwards each frame to
 * the network, UI, HTTP, billing and slot managers. Three records persist as serialized UTF-8 text
 * under persistentDataPath/Resources/<language folder>: downloaded-game flags, audio and effect
 * settings, and save data. Each setting toggle and the store point time rewrite their file on
 * every change. Session flows close the socket and clear chat, marquee and UI state before
 * reconnecting or returning to login. Server time is a received value advanced by local elapsed
 * ticks.
 */
using UnityEngine;
using System.Collections;
using System;
using LanmeLor.SocketTool;
using LanmeLor.Memory;

/// <summary>
/// 遊戲管理者
/// </summary>
public class EldaRaMgr
{
	/// <summary>
	/// 遊戲引擎元件
	/// </summary>
	private MonoBehaviour mMono;

	/// <summary>
	/// 除錯用管理者
	/// </summary>
	private TDebugMgr mDebugMgr;

	/// <summary>
	/// 網路管理者
	/// </summary>
	private TNetMgr mNetMgr;

	/// <summary>
	/// 客戶端與伺服器端的溝通協定管理者
	/// </summary>
	private TProtocolMgr mProtocolMgr;

	/// <summary>
	/// 協同程序管路者
	/// </summary>
	private TCoroutineMgr mCoroutineMgr;

	/// <summary>
	/// HTTP 管理者
	/// </summary>
	private THTTPMgr mHTTPMgr;

	/// <summary>
	/// 資料管理者
	/// </summary>
	private TDataMgr mDataMgr;

	/// <summary>
	/// UI 管理者
	/// </summary>
	private TUIMgr mUIMgr;

	/// <summary>
	/// 聲音與音樂的管理者
	/// </summary>
	private TAudioMgr mAudioMgr;

	/// <summary>
	/// 角色管理者
	/// </summary>
	private TRoleMgr mRoleMgr;

	/// <summary>
	/// FB管理者
	/// </summary>
	private TFBMgr mFBMgr;

	/// <summary>
	/// 粉絲團管理者
	/// </summary>
	private TCommunityMgr mCommunityMgr;

	/// <summary>
	/// 達成滿額送管理者
	/// </summary>
	private TAchievementMgr mAchievementMgr;

	/// <summary>
	/// JP管理者
	/// </summary>
	private TJPMgr mJPMgr;

	/// <summary>
	/// 聊天管理者
	/// </summary>
	private TChatMgr mChatMgr;

	/// <summary>
	/// 跑馬燈管理者
	/// </summary>
	private TMarqueeMgr mMarqueeMgr;

	/// <summary>
	/// 訊息提醒泡泡管理者
	/// </summary>
	private TBubbleMsgMgr mBubbleMsgMgr;

	/// <summary>
	/// 金幣特效管理者
	/// </summary>
	private TGoldCoinMgr mGoldCoinMgr;

	/// <summary>
	/// 會員大頭尋找者
	/// </summary>
	private THeadPicMgr mHeadPicMgr;

	/// <summary>
	/// 老虎機管理者
	/// </summary>
	private TSlotMgr mSlotMgr;

	/// <summary>
	/// google IAB管理者
	/// </summary>
	private TIABMgr mIABMgr;

	/// <summary>
	/// mycard管理者
	/// </summary>
	private TMyCardSDK mMyCardSDK;

	/// <summary>
	/// webview管理者
	/// </summary>
	private TWebViewSDK mWebViewSDK;

	/// <summary>
	/// appsflyer管理者
	/// </summary>
	private TAppsFlyerSDK mAppsFlyerSDK;

	/// <summary>
	/// facebook管理者
	/// </summary>
	private TFacebookSDK mFacebookSDK;

	/// <summary>
	/// Built in the constructor like the other managers and released near the end of Free.
	/// </summary>
	private TLittleGameMgr mLittleGameMgr;

	/// <summary>
	/// 遊戲個設定資訊資料
	/// </summary>
	private rGame mGame;

	/// <summary>
	/// 音樂與音效的設定資訊資料
	/// </summary>
	private rSetting mSetting;

	/// <summary>
	/// 遊戲存檔的設定資訊資料
	/// </summary>
	private rSave mSave;

	/// <summary>
	/// 語系
	/// </summary>
	private eLang mLang;

	/// <summary>
	/// 伺服器時間
	/// </summary>
	private DateTime mServerTime;

	/// <summary>
	/// 伺服器時間備份.
	/// </summary>
	private long mRevTick;

	/// <summary>
	/// 標題字型-中文01
	/// </summary>
	private UIFont mWord_Chinese01;

	/// <summary>
	/// 標題字型-中文02
	/// </summary>
	private UIFont mWord_Chinese02;

	/// <summary>
	/// 標題字型-特殊符號
	/// </summary>
	private UIFont mWord_Symbol;

	/// <summary>
	/// 主攝影機.
	/// </summary>
	private Camera mMainCamera;

	/// <summary>
	/// 箱子攝影機.
	/// </summary>
	private Camera mBoxCamera;

	/// <summary>
	/// 聊天室符號.
	/// </summary>
	public GameObject[] mChatWindowsSymbol;

	/// <summary>
	/// 上一個遊戲
	/// </summary>
	private int mLastGame;

	/// <summary>
	/// Only stored and returned through SERVERIP_1; nothing in this class reads it.
	/// </summary>
	private string mSERVERIP_1 = string.Empty;

	private string mSERVERIP_2 = string.Empty;

	/// <summary>
	/// Becomes true only inside SaveBundleCheck, which runs on both branches of CheckBunndle, so it
	/// reports that the bundle check has run this session.
	/// </summary>
	private bool mCheckBundleOK = false;

	/// <summary>
	/// Created in the constructor and released in Free; the public setter can swap in another
	/// instance, and Free releases whichever instance is held then.
	/// </summary>
	private OTemporaryData mTemporaryData;

	/// <summary>
	/// Player ID of the latest keeper request. The dialog's button callbacks take only an object
	/// argument, so they read the ID from here. A second request arriving before the first is
	/// answered overwrites it, and the answer then goes to the newer ID.
	/// </summary>
	private int mKeeperTempID;

	/// <summary>
	/// Created once in the constructor and kept for the object's lifetime; the ChangeHallData
	/// setter copies fields into it rather than replacing it.
	/// </summary>
	private rChangeHallData mChangeHallData;

	/// <summary>
	/// 是否已設定語系
	/// </summary>
	private bool mIsSettingLanguage;

	/// <summary>
	/// 檢查遠端資源是否有異動
	/// </summary>
	public byte mCheckFtp;

	/// <summary>
	/// 建構子
	/// </summary>
	/// <param name="vMono">遊戲引擎元件</param>
	/// <param name="vLang">語系</param>
	public EldaRaMgr(MonoBehaviour vMono, eLang vLang)
	{
		// GameInfo is filled before any manager is created, so managers built below that read
		// GameInfo.GameMgr, Lang or LangPath during construction already see this instance and the
		// chosen language.
		GameInfo.GameMgr = this;
		GameInfo.Lang = vLang;
		GameInfo.LangPath = GetLangPath(vLang);

		mMono = vMono;
		mLang = vLang;

		// The network manager takes the debug message source rather than the engine component; the
		// other managers below all receive vMono.
		mNetMgr = new TNetMgr(GameInfo.DebugMsg);
		mProtocolMgr = new TProtocolMgr(vMono);
		mCoroutineMgr = new TCoroutineMgr(vMono);
		mDataMgr = new TDataMgr(vMono);
		mHTTPMgr = new THTTPMgr(vMono);
		mUIMgr = new TUIMgr(vMono);
		mAudioMgr = new TAudioMgr(vMono);
		mRoleMgr = new TRoleMgr(vMono);
		mFBMgr = new TFBMgr(vMono);
		mCommunityMgr = new TCommunityMgr(vMono);
		mAchievementMgr = new TAchievementMgr(vMono);
		mJPMgr = new TJPMgr(vMono);
		mChatMgr = new TChatMgr(vMono);
		mMarqueeMgr = new TMarqueeMgr(vMono);
		mBubbleMsgMgr = new TBubbleMsgMgr(vMono);
		mGoldCoinMgr = new TGoldCoinMgr(vMono);
		mHeadPicMgr = new THeadPicMgr(vMono);
		mSlotMgr = new TSlotMgr(vMono);
		mIABMgr = new TIABMgr(vMono);
		mLittleGameMgr = new TLittleGameMgr(vMono);

		// Each SDK is a MonoBehaviour, so it needs its own new GameObject to be attached to; the
		// object's name is the string passed here.
		GameObject tempMyCardObj = new GameObject("MyCardSDK");
		mMyCardSDK = tempMyCardObj.AddComponent<TMyCardSDK>();

		GameObject tempWebViewObj = new GameObject("WebViewSDK");
		mWebViewSDK = tempWebViewObj.AddComponent<TWebViewSDK>();

		GameObject tempAppsFlyerObj = new GameObject("AppsFlyerSDK");
		mAppsFlyerSDK = tempAppsFlyerObj.AddComponent<TAppsFlyerSDK>();

		mTemporaryData = new OTemporaryData();
		mChangeHallData = new rChangeHallData();

		GameObject tempFacebookObj = new GameObject("FacebookSDK");
		mFacebookSDK = tempFacebookObj.AddComponent<TFacebookSDK>();

		// Two empty slots, filled elsewhere through the public field; Free nulls each slot and
		// then the array.
		mChatWindowsSymbol = new GameObject[2];
	}

	/// <summary>
	/// 是否已設定語系
	/// </summary>
	public bool IsSettingLanguage
	{
		get{ return mIsSettingLanguage; }
		set{ mIsSettingLanguage = value; }
	}

	public TMyCardSDK MyCardSDK
	{
        get { return mMyCardSDK; }
	}

	public TAppsFlyerSDK AppsFlyerSDK
	{
        get { return mAppsFlyerSDK; }
	}

	public TWebViewSDK WebViewSDK
	{
		get{ return mWebViewSDK; }
	}

	public TFacebookSDK FacebookSDK
	{
        get { return mFacebookSDK; }
	}

	public OTemporaryData TemporaryData
	{
		get{ return mTemporaryData; }
		set{ mTemporaryData = value; }
	}

	/// <summary>
	/// 遊戲個設定資訊資料
	/// </summary>
	/// <value>The game.</value>
	public rGame Game
	{
		get { return mGame; }
	}

	/// <summary>
	/// 音樂與音效的設定資訊資料
	/// </summary>
	/// <value>The setting.</value>
	public rSetting Setting
	{
		get { return mSetting; }
		// Goes through SetSetting, so assigning a whole record also pushes its music and sound
		// flags into the audio manager, but does not write Setting.txt.
		set { SetSetting(value); }
	}

	/// <summary>
	/// 遊戲存檔的設定資訊資料
	/// </summary>
	/// <value>The save.</value>
	public rSave Save
	{
		get { return mSave; }
		set { SetSave(value); }
	}

	/// <summary>
	/// 語系
	/// </summary>
	/// <value>The lang.</value>
	public eLang Lang
	{
		get { return mLang; }
	}

	/// <summary>
	/// 音樂是否開啟
	/// </summary>
	/// <value>The setting.</value>
	public bool IsMusic
	{
		get { return mSetting.IsMusic; }
		// Each toggle below updates mSetting and then rewrites Setting.txt through Save_Setting;
		// IsMusic and IsSound also update the audio manager immediately.
		set { SetIsMusic(value); }
	}

	/// <summary>
	/// 音效是否開啟
	/// </summary>
	/// <value>The setting.</value>
	public bool IsSound
	{
		get { return mSetting.IsSound; }
		set { SetIsSound(value); }
	}

	/// <summary>
	/// 是否開啟飯金效果
	/// </summary>
	/// <value>The setting.</value>
	public bool IsMoney
	{
		get { return mSetting.IsMoney; }
		set { SetIsMoney(value); }
	}

	/// <summary>
	/// 是否開啟活動效果
	/// </summary>
	/// <value>The setting.</value>
	public bool IsActivity
	{
		get { return mSetting.IsActivity; }
		set { SetIsActivity(value); }
	}

	/// <summary>
	/// 是否接受財神轉運
	/// </summary>
	/// <value>The setting.</value>
	public bool IsKeeper
	{
		get { return mSetting.IsKeeper; }
		set { SetIsKeeper(value); }
	}

	/// <summary>
	/// 儲值點遊戲倒數計時的時間
	/// </summary>
	/// <value>The store point time.</value>
	public double StorePointTime
	{
		// SPCloseTime holds an OLE Automation date, a double counting days, as compared in
		// CheckClientStorePoint.
		get { return mSave.SPCloseTime; }
		set { SetStorePointTime(value); }
	}

	/// <summary>
	/// 伺服器時間
	/// </summary>
	/// <value>The server time.</value>
	public DateTime ServerTime
	{
		// Computed on every read rather than stored, so it keeps advancing between server updates;
		// see GetServerTime.
		get { return GetServerTime(); }
		set { SetServerTime(value); }
	}

	/// <summary>
	/// 標題字型-中文01
	/// </summary>
	/// <value>The word_ chinese01.</value>
	public UIFont Word_Chinese01
	{
		get { return mWord_Chinese01; }
		set { mWord_Chinese01 = value; }
	}

	/// <summary>
	/// 標題字型-中文02
	/// </summary>
	/// <value>The word_ chinese02.</value>
	public UIFont Word_Chinese02
	{
		get { return mWord_Chinese02; }
		set { mWord_Chinese02 = value; }
	}

	/// <summary>
	/// 標題字型-符號
	/// </summary>
	/// <value>The word_ symbol.</value>
	public UIFont Word_Symbol
	{
		get { return mWord_Symbol; }
		set { mWord_Symbol = value; }
	}

	/// <summary>
	/// 主攝影機.
	/// </summary>
	/// <value>The main camera.</value>
	public Camera MainCamera
	{
		get { return mMainCamera; }
		set { mMainCamera = value; }
	}

	/// <summary>
	/// 箱子攝影機.
	/// </summary>
	/// <value>The box camera.</value>
	public Camera BoxCamera
	{
		get { return mBoxCamera; }
		set { mBoxCamera = value; }
	}

	/// <summary>
	/// 上一個遊戲
	/// </summary>
	public int LastGame
	{
		get { return mLastGame; }
		// Only assigns the field; no file is written.
		set { SetLastGame(value); }
	}

	public rChangeHallData ChangeHallData
	{
		get { return mChangeHallData; }
		// Copies the incoming record's three fields into the held instance instead of replacing
		// the reference.
		set { SetChangeHallData(value); }
	}

	public string SERVERIP_1
	{
		get { return mSERVERIP_1; }
		set { mSERVERIP_1 = value; }
	}

	public string SERVERIP_2
	{
		get { return mSERVERIP_2; }
		set { mSERVERIP_2 = value; }
	}

	public bool CheckBundleOK
	{
		// Read-only; see the field.
		get { return mCheckBundleOK; }
	}

	/// <summary>
	/// 遊戲銷毀時要呼叫的函式
	/// </summary>
	public void Free()
	{
		// Shared references are dropped first; then each manager that is still present is released
		// through its own Free and nulled, so a second call skips them.
		mWord_Chinese01 = null;
		mWord_Chinese02 = null;
		mWord_Symbol = null;

		mMainCamera = null;
		mBoxCamera = null;

		mMono = null;

		if (mDebugMgr != null)
		{
			mDebugMgr.Free();
			mDebugMgr = null;
		}

		if (mNetMgr != null)
		{
			mNetMgr.Free();
			mNetMgr = null;
		}

		if (mProtocolMgr != null)
		{
			mProtocolMgr.Free();
			mProtocolMgr = null;
		}

		if (mCoroutineMgr != null)
		{
			mCoroutineMgr.Free();
			mCoroutineMgr = null;
		}

		if (mHTTPMgr != null)
		{
			mHTTPMgr.Free();
			mHTTPMgr = null;
		}

		if (mDataMgr != null)
		{
			mDataMgr.Free();
			mDataMgr = null;
		}

		if (mUIMgr != null)
		{
			mUIMgr.Free();
			mUIMgr = null;
		}

		if (mAudioMgr != null)
		{
			mAudioMgr.Free();
			mAudioMgr = null;
		}

		if (mRoleMgr != null)
		{
			mRoleMgr.Free();
			mRoleMgr = null;
		}

		if (mFBMgr != null)
		{
			mFBMgr.Free();
			mFBMgr = null;
		}

		if (mCommunityMgr != null)
		{
			mCommunityMgr.Free();
			mCommunityMgr = null;
		}

		if (mAchievementMgr != null)
		{
			mAchievementMgr.Free();
			mAchievementMgr = null;
		}

		if (mJPMgr != null)
		{
			mJPMgr.Free();
			mJPMgr = null;
		}

		if(mChatMgr != null)
		{
			mChatMgr.Free();
			mChatMgr = null;
		}

		if(mMarqueeMgr != null)
		{
			mMarqueeMgr.Free();
			mMarqueeMgr = null;
		}

		if(mBubbleMsgMgr != null)
		{
			mBubbleMsgMgr.Free();
			mBubbleMsgMgr = null;
		}

		if(mGoldCoinMgr != null)
		{
			mGoldCoinMgr.Free();
			mGoldCoinMgr = null;
		}

		if(mHeadPicMgr != null)
		{
			mHeadPicMgr.Free();
			mHeadPicMgr = null;
		}

		if(mSlotMgr != null)
		{
			mSlotMgr.Free();
			mSlotMgr = null;
		}

		if(mIABMgr != null)
		{
			mIABMgr.Free();
			mIABMgr = null;
		}

		// Only the reference is dropped here; no Free call is made on this component.
		if (mMyCardSDK != null) {
			mMyCardSDK = null;
		}

		if (mTemporaryData != null) {
			mTemporaryData.Free ();
			mTemporaryData = null;
		}

		if (mChatWindowsSymbol != null) {
			for (int i = 0; i < mChatWindowsSymbol.Length; i ++) {
				mChatWindowsSymbol [i] = null;
			}
			mChatWindowsSymbol = null;
		}

		if(mLittleGameMgr != null)
		{
			mLittleGameMgr.Free();
			mLittleGameMgr = null;
		}

		// Cleared last so managers freeing themselves above can still reach the game manager
		// through GameInfo.
		GameInfo.GameMgr = null;
	}

	/// <summary>
	/// 每幀更新
	/// </summary>
	/// <param name="vTime">經過時間</param>
	public void Update(float vTime)
	{
		// Each manager is null-checked, so Update is a no-op after Free instead of throwing. Only
		// the slot manager receives the elapsed time.
		if (mNetMgr != null)
		{
			mNetMgr.Update();
		}

		if (mUIMgr != null)
		{
			mUIMgr.Update();
		}

		if (mHTTPMgr != null)
		{
			mHTTPMgr.Update();
		}

		if (mIABMgr != null)
		{
			mIABMgr.Update();
		}

		if (mSlotMgr != null)
		{
			mSlotMgr.Update(vTime);
		}
	}

	public void OnApplicationPause(bool vIsPause)
	{
	}

	/// <summary>
	/// 是否檢查遊戲資源
	/// </summary>
	/// <returns><c>true</c>, if file was checked, <c>false</c> otherwise.</returns>
	public bool CheckFile()
	{
		return true;
	}

	/// <summary>
	/// 檢查遊戲是否已下載
	/// </summary>
	/// <returns><c>true</c>, 回傳是否已下載, <c>false</c> 回傳是否沒有下載.</returns>
	/// <param name="vKind">遊戲種類</param>
	public bool CheckGame(eResData vKind)
	{
		return CheckGame((int)vKind);
	}

	/// <summary>
	/// 檢查遊戲是否已下載
	/// </summary>
	/// <returns><c>true</c>, 回傳是否已下載, <c>false</c> 回傳是否沒有下載.</returns>
	/// <param name="vGameType">遊戲種類</param>
	public bool CheckGame(int vGameType)
	{
		// Maps a game kind to its downloaded flag in mGame. The literals 1 and 3 are matched
		// directly; 3 asks the role manager instead of mGame, and 999 always reports true. Because
		// case labels must be distinct constants, no listed eResData value may equal 1, 3 or 999,
		// or the switch will not compile. Unknown kinds return false.
		switch(vGameType)
		{
		case 1:
			return mGame.Lobby;
		case 3:
			return mRoleMgr.CheckCanShowMeMoney();
		case (int)eResData.HEROSLOT:
			return mGame.HeroSlot;
		case (int)eResData.GIBOWSLOT:
			return mGame.RaltalioSlot;
		case (int)eResData.FRUITSLOT:
			return mGame.FruitSlot;
		case (int)eResData.OCEANSLOT:
			return mGame.OceanSlot;
		case (int)eResData.BLACKJACK:
			return mGame.BlackJack;
        case (int)eResData.BACCARAT:
            return mGame.Baccarat;
		case (int)eResData.SICBO:
			return mGame.Sicbo;
		case (int)eResData.NIUNIU:
			return mGame.NiuNiu;
		case (int)eResData.FLOWERSLOT:
			return mGame.FlowerSlot;
		case (int)eResData.TREASURESLOT:
			return mGame.TreasureSlot;
		case (int)eResData.MYTHSLOT:
			return mGame.MythSlot;
		case 999:
			return true;
		case (int)eResData.TSGSSLOT:
			return mGame.TsGirlsSlot;
		case (int)eResData.LUCKYCARD:
			return mGame.LuckyCard;
		case (int)eResData.REDDOG:
			return mGame.RedDog;
		case (int)eResData.BINGO:
			return mGame.Bingo;
		case (int)eResData.SOUTHSLOT:
			return mGame.SouthSlot;
		case (int)eResData.PUSHDOTS:
			return mGame.PushDots;
		case (int)eResData.SANGOSLOT:
			return mGame.SanGoSlot;
        case (int)eResData.JOKERSLOT:
            return mGame.JokerSlot;
        case (int)eResData.MAHJONG:
            return mGame.Mahjong;
        case (int)eResData.HULASLOT:
            return mGame.HulaSlot;
        case (int)eResData.SPORTGAME:
            return mGame.SportGame;
        case (int)eResData.SKYSONSLOT:
            return mGame.SkySonSlot;
        case (int)eResData.HORSERACE:
            return mGame.HorseRace;
        case (int)eResData.ASKGOD:
            return mGame.AskGod;
        case (int)eResData.LITTLEGAMELIST:
            return mGame.LittleGameList;
        case (int)eResData.BASKETBALL:
            return mGame.Basketball;
        case (int)eResData.MOWCOWSLOT:
            return mGame.MowCowSlot;
		default:
			return false;
		}
	}

	/// <summary>
	/// Returns true when Const_Common reports the phone as authenticated. Otherwise it returns
	/// false and, unless ibOpenUI is false, opens the PhoneAuth UI with argument 1.
	/// </summary>
	public bool CheckPhoneAuth(bool ibOpenUI=true)
	{
		if(Const_Common.CheckIsPhoneAuth())
		{			
			return true;
		}
		else
		{
			if(ibOpenUI)
			{
				GameInfo.UIMgr.OpenUI(eUI.PhoneAuth, 1);
			}
			return false;
		}
	}

	/// <summary>
	/// True only for eight slot kinds: HERO, FRUIT, GIBOW, OCEAN, TSGS, FLOWER, TREASURE and MYTH.
	/// Every other kind, including the other slots, returns false.
	/// </summary>
	public bool IsNeedCheckPhone(int vGameType)
	{
		if (vGameType == (int)eResData.HEROSLOT) {
			return true;
		}
		if (vGameType == (int)eResData.FRUITSLOT) {
			return true;
		}
		if (vGameType == (int)eResData.GIBOWSLOT) {
			return true;
		}
		if (vGameType == (int)eResData.OCEANSLOT) {
			return true;
		}
		if (vGameType == (int)eResData.TSGSSLOT) {
			return true;
		}
		if (vGameType == (int)eResData.FLOWERSLOT) {
			return true;
		}
		if (vGameType == (int)eResData.TREASURESLOT) {
			return true;
		}
		if (vGameType == (int)eResData.MYTHSLOT) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// 打開商店
	/// </summary>
	/// <param name="vObject">V object.</param>
	public void OpenShop(object vObject=null)
	{
		// vObject is ignored; the shop always opens with the same rUI_Shop arguments.
		GameInfo.UIMgr.OpenUI(eUI.ShopList, new rUI_Shop(1, 5));
	}

	/// <summary>
	/// Handles an incoming keeper request. If the player has IsKeeper off, it replies 2 at once
	/// without showing anything. Otherwise it shows a two-button message: confirm replies 1, cancel
	/// replies 0. Button_Keeper_Cancel is also passed as the final callback after the 5f value.
	/// </summary>
	public void OpenKeeperMsgBox(int iPlayerID, string iName)
	{
		mKeeperTempID = iPlayerID;
		if(!GameInfo.GameMgr.IsKeeper)
		{
			Send_Keeper_Answer(mKeeperTempID, 2);

			GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
			return;
		}

		// Text entry 40066 is a format string whose {0} receives the requester's name.
		string TempStr = string.Format(Const_Common.GetDataString(40066), iName);
		GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(string.Empty, TempStr, 
					iPlayerID, Button_Keeper_Confirm, Button_Keeper_Cancel, Const_Common.GetDataString(40067), Const_Common.GetDataString(45128), false, 
					5f, Button_Keeper_Cancel));
	}
	private void Button_Keeper_Confirm(object vObject)
	{
		Send_Keeper_Answer(mKeeperTempID, 1);

		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}
	private void Button_Keeper_Cancel(object vObject)
	{
		Send_Keeper_Answer(mKeeperTempID, 0);

		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}

	/// <summary>
	/// Wire layout is the player ID as an int followed by the answer byte, sent as MsgEvent /
	/// Keeper_Answer.
	/// </summary>
	private void Send_Keeper_Answer(int iPlayerID, byte iAnswer)
	{
		ByteArrayBuffer tempBuffer = new ByteArrayBuffer();

		tempBuffer.WriteInt(iPlayerID);
		tempBuffer.WriteByte(iAnswer);

		GameInfo.NetMgr.SendMessage((byte)ePROTOCOLKIND.MsgEvent, (byte)ePROTOCOL_MsgEvent.Keeper_Answer, tempBuffer);
	}

	/// <summary>
	/// 取得倒數計時儲值時間
	/// </summary>
	/// <returns>字串時間</returns>
	public string GetStorePointStr()
	{
		// Empty once server time passes BigStoredTime. Otherwise it shows the difference's Hours,
		// Minutes and Seconds components, two digits each; the Days component is not included,
		// unlike GetStorePointStr2.
		if(GameInfo.GameMgr.ServerTime > GameInfo.RoleMgr.OD.BigStoredTime)
		{
			return string.Empty;
		}
		
		return string.Format("{0}:{1}:{2}", (GameInfo.RoleMgr.OD.BigStoredTime - GameInfo.GameMgr.ServerTime).Hours.ToString("00")
			, (GameInfo.RoleMgr.OD.BigStoredTime - GameInfo.GameMgr.ServerTime).Minutes.ToString("00")
		                     , (GameInfo.RoleMgr.OD.BigStoredTime - GameInfo.GameMgr.ServerTime).Seconds.ToString("00"));
	}

	/// <summary>
	/// 取得倒數計時儲值時間
	/// </summary>
	/// <returns>字串時間</returns>
	public string GetStorePointStr2()
	{
		// Counts down to three days after account creation.
		DateTime aDateTime = GameInfo.RoleMgr.OD.Createtime.AddDays(3);
		TimeSpan aTimeSpan = aDateTime - GameInfo.GameMgr.ServerTime;
		if(aTimeSpan.TotalSeconds < 0)
		{
			return string.Empty;
		}
		// Days are folded into hours so spans over a day still read correctly. Example: 1 day 2 h
		// 5 min 9 s left gives aHour 26 and "26:05:09".
		double aHour = aTimeSpan.Days * 24 + aTimeSpan.Hours;
		return string.Format("{0}:{1}:{2}", aHour.ToString("00"), aTimeSpan.Minutes.ToString("00"), aTimeSpan.Seconds.ToString("00"));
	}

	/// <summary>
	/// 是否該開啟儲值點畫面
	/// </summary>
	/// <returns><c>true</c>, if store point was checked, <c>false</c> otherwise.</returns>
	public bool CheckStorePoint()
	{
		// The IOSCheck switch suppresses the store point entirely, before any role data is read.
		if (GameInfo.ClientSW.IOSCheck) {
			return false;
		}
		// Open only while the doubleVIPfirst forever mark is still 0 and server time is before
		// BigStoredTime.
		if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.ForeverMark, (int)eForeverMark.doubleVIPfirst) == 0)
		{
			if(GameInfo.GameMgr.ServerTime < GameInfo.RoleMgr.OD.BigStoredTime)
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckStorePoint2(int vMarkID)
	{
		if (GameInfo.ClientSW.IOSCheck) {
			return false;
		}
		// ID 0 is treated as "no mark" and never opens the store point.
		if(vMarkID == 0)
		{
			return false;
		}
		if(Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, vMarkID) == 0)
		{
			TimeSpan aTimeSpan = GameInfo.GameMgr.ServerTime - GameInfo.RoleMgr.OD.Createtime;
			// TimeSpan.Days truncates, so 2 days 23 hours after creation still gives 2 and returns
			// true; at 3 full days it returns false.
			if(aTimeSpan.Days < 3)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 客戶端第一次的儲值點開啟狀態
	/// </summary>
	/// <returns><c>true</c>, if client store point was checked, <c>false</c> otherwise.</returns>
	public bool CheckClientStorePoint()
	{
		// Both sides are OLE dates in days, so this is true once a full day has passed since the
		// stored close time. Example: stored 45000.5, now 45001.5 gives 1, which is true; now
		// 45001.4 gives 0.9, which is false.
		if(GameInfo.GameMgr.ServerTime.ToOADate() - GameInfo.GameMgr.StorePointTime >= 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 開啟儲值點畫面
	/// </summary>
	/// <param name="vKind">開啟種類</param>
	public void OpenStorePoint(byte vKind = 1)
	{
		GameInfo.UIMgr.OpenUI(eUI.StorePoint, new rUI_OpenWithKind(vKind));
	}

	/// <summary>
	/// 設定玩家的設定資訊資料
	/// </summary>
	/// <param name="vSave">屬性介面</param>
	private void SetSave(rSave vSave)
	{
		// Plain assignment with no file write; Save_Save is called separately by the setters that
		// need persistence.
		mSave = vSave;
	}

	/// <summary>
	/// 設定玩家的設定資訊資料
	/// </summary>
	/// <param name="vSetting">屬性介面</param>
	private void SetSetting(rSetting vSetting)
	{
		// The audio manager is told about music and sound here, so loading settings also applies
		// them. mAudioMgr must already exist, which the constructor ensures before Init.
		mSetting = vSetting;
		mAudioMgr.IsMusic = vSetting.IsMusic;
		mAudioMgr.IsSound = vSetting.IsSound;
		mSetting.IsMoney = vSetting.IsMoney;
        mSetting.IsKeeper = vSetting.IsKeeper;
	}

	/// <summary>
	/// 設定音樂開關
	/// </summary>
	/// <param name="vIsMusic">音樂開關</param>
	private void SetIsMusic(bool vIsMusic)
	{
		mSetting.IsMusic = vIsMusic;
		mAudioMgr.IsMusic = vIsMusic;
		// The settings file path follows mLang, the language fixed at construction.
		Save_Setting(mLang);
	}

	/// <summary>
	/// 設定音效開關
	/// </summary>
	/// <param name="vIsSound">音效開關</param>
	private void SetIsSound(bool vIsSound)
	{
		mSetting.IsSound = vIsSound;
		mAudioMgr.IsSound = vIsSound;
		Save_Setting(mLang);
	}

	/// <summary>
	/// 設定飯金效果開關
	/// </summary>
	/// <param name="vIsMoney">飯金效果開關</param>
	private void SetIsMoney(bool vIsMoney)
	{
		mSetting.IsMoney = vIsMoney;
		Save_Setting(mLang);
	}

	/// <summary>
	/// 設定活動效果開關
	/// </summary>
	/// <param name="vIsActivity">活動效果開關</param>
	private void SetIsActivity(bool vIsActivity)
	{
		mSetting.IsActivity = vIsActivity;
		Save_Setting(mLang);
	}

	/// <summary>
	/// 設定是否接受財神轉運開關
	/// </summary>
	/// <param name="vIsKeeper">開關</param>
	private void SetIsKeeper(bool vIsKeeper)
	{
		mSetting.IsKeeper = vIsKeeper;
		Save_Setting(mLang);
	}


	/// <summary>
	/// 設定儲值點時間
	/// </summary>
	/// <param name="vDateTime">儲值點時間</param>
	private void SetStorePointTime(double vDateTime)
	{
		mSave.SPCloseTime = vDateTime;
		// Persists immediately, so the store point close time survives restarts.
		Save_Save(mLang);
	}

	/// <summary>
	/// 設定伺服器時間
	/// </summary>
	/// <param name="vServerTime">伺服器時間</param>
	private void SetServerTime(DateTime vServerTime)
	{
		mServerTime = vServerTime;
		// Records the local clock when the server time arrives; GetServerTime adds the local ticks
		// elapsed since then.
		mRevTick = DateTime.Now.Ticks;
	}

	/// <summary>
	/// 設定自動換版本的函式
	/// </summary>
	/// <param name="vData">V data.</param>
	private void SetChangeHallData(rChangeHallData vData)
	{
		// Field-by-field copy into the existing record, so DoChangeHallEvent assigning a new
		// instance replaces the stored kind, callback and IP with that instance's values.
		mChangeHallData.GameKind = vData.GameKind;
		mChangeHallData.ChangeHallEvent = vData.ChangeHallEvent;
		mChangeHallData.ToServerIP = vData.ToServerIP;
	}

	/// <summary>
	/// 設定上一個遊戲
	/// </summary>
	/// <param name="iLastGame">I last game.</param>
	private void SetLastGame(int iLastGame)
	{
		mLastGame = iLastGame;
	}

	/// <summary>
	/// 取得__語系存檔的資料夾路徑
	/// </summary>
	/// <returns>The lang path.</returns>
	/// <param name="vLang">語系</param>
	private string GetLangPath(eLang vLang)
	{
		// The result is used as a folder prefix with a trailing slash. NONE and unknown languages
		// yield an empty string, so their files land directly under Resources/.
		switch(vLang)
		{
			case eLang.NONE:
				return string.Empty;
			case eLang.TW:
				return "TW/";
			case eLang.EN:
				return "EN/";
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// 取得檔案儲存路徑
	/// 停在檔案的資料夾上
	/// </summary>
	/// <returns>The file path.</returns>
	/// <param name="vLang">語系</param>
	/// <param name="vKind">遊戲種類</param>
	private string GetResFilePath(eLang vLang, eResData vKind)
	{
		// Unlike the load and save helpers, an empty language folder makes this return an empty
		// path instead of falling back to Resources/.
		string tempLangStr = GetLangPath(vLang);
		if(tempLangStr == string.Empty)
		{
			return string.Empty;
		}

		// Example for TW: persistentDataPath + "/Resources/TW/" followed by Const_Common's folder
		// for the kind.
		string tempPath = Application.persistentDataPath + 
			"/Resources/" + 
				tempLangStr;

		return tempPath + Const_Common.GetResFilePath(vKind);
	}

	/// <summary>
	/// 取得網頁伺服器位址
	/// </summary>
	/// <returns>The web server IP.</returns>
	public string GetWebServerIP()
	{
		return GameInfo.RoleMgr.WebIP;
	}

	/// <summary>
	/// 取得伺服器時間
	/// </summary>
	/// <returns>The server time.</returns>
	private DateTime GetServerTime()
	{
		// Server time at the last update plus local ticks elapsed since then. Example: server said
		// 12:00:00, and 90 s later locally this returns 12:01:30. Before any update, both fields
		// are zero, so the result equals the local clock's value.
		return mServerTime.AddTicks(DateTime.Now.Ticks-mRevTick);
	}

	/// <summary>
	/// 遊戲初始化
	/// </summary>
	public IEnumerator Init()
	{
		// The screen is kept awake and the frame rate capped at 30 before any loading starts.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	// 不許螢幕睡眠
		Application.targetFrameRate = 30;
		
		// 載入遊戲存檔資訊.
		Load_Game(mLang);

		// 載入設定資料
		Load_Setting(mLang);

		// 載入遊戲存檔檔
		Load_Save(mLang);

		// Data initialization runs as a nested coroutine through the coroutine manager, and Init
		// resumes only after it completes, so the Root UI opens with data ready.
		GCMMgr.Start();	// GCM啟動

		yield return mCoroutineMgr.StartCoroutine(mDataMgr.Init());	// 初始化資料

		// 開啟遊戲UI
		mUIMgr.OpenUI(eUI.Root, eDirection.Horizontal);

		// 設定語系
		while(!mIsSettingLanguage)
		{
			// Polls once per frame until IsSettingLanguage or CheckLanguageSetting sets the flag;
			// the HTTP UI is opened only after that.
			yield return new WaitForEndOfFrame();
		}
        
        mUIMgr.OpenUI(eUI.HTTP);             
	}

	public void SetLanguage()
	{  
        // Opens the Language UI only when CheckLanguageSetting returns false.
        if(!(CheckLanguageSetting()))
        {
            GameInfo.UIMgr.OpenUI(eUI.Language);
        }
	}

    private bool CheckLanguageSetting()
	{
        // Sets English as the language kind and raises the flag that releases the wait loop in
        // Init.
        GameInfo.LangKind = (int)eLangKind.Eng;
		mIsSettingLanguage = true;
		return true;
	}

	public void Save_Language(byte vLang)
	{
        // Written directly under Resources/ without a language folder, unlike the other save
        // files.
        string i_sPath = Application.persistentDataPath + "/Resources/";
        string i_sName = "Language.txt";
		rLanguageData i_SaveData = new rLanguageData(vLang);
		string i_sSave = Tools.SerializeObject(i_SaveData);
        Tools.Save(i_sPath, i_sName, System.Text.Encoding.UTF8.GetBytes(i_sSave));
	}

	/// <summary>
	/// 登入遊戲(收到Login成功後呼叫)
	/// </summary>
	public void Login()
	{
		// Called after a successful login reply. It marks the session, enables network pinging and
		// phone-auth prompts, and registers notifications and the marquee. The login time is taken
		// from the extrapolated server time.
		mRoleMgr.IsLogin = true;	// 玩家已登入

		mNetMgr.IsCanPing = true;	// 開始偵測網路

		mRoleMgr.IsAskPhoneAuth = true;	// 卷商需求圖形驗證

		GCMMgr.Register();	// GCM註冊
		mMono.StartCoroutine(GameInfo.DataMgr.Data_Notification.SetLocalNotification());	// 設定本地提醒
		GameInfo.DataMgr.Data_Notification.LoadRouleInfo();	// 跑馬燈

		mChatMgr.LoadPlayerList();	// 聊天室相關

		GameInfo.RoleMgr.PlayerLoginTime = GameInfo.GameMgr.ServerTime;		// 會員登入時間
	}

	/// <summary>
	/// 重新登入(TCP連線斷線後呼叫)
	/// </summary>
	public void ReLogin(object vObject)
	{
		// The session is marked logged out and the socket closed before chat and marquee state are
		// cleared, so nothing from the old connection is processed afterward. It then reconnects
		// at once to the role manager's stored IP and login type.
		mRoleMgr.IsLogin = false;	// 登出遊戲
		mNetMgr.CloseSocket(1, true);	// 關閉連線

		mChatMgr.Clear();	//重新登入時清除相關設定
		mMarqueeMgr.Clear();//重新登入時清除相關設定
		mUIMgr.ResetALL(0, eUI.None);	// 重置UI
        mNetMgr.StartConnect(GameInfo.RoleMgr.IP, GameInfo.RoleMgr.LoginType);	//重新登入
	}

	/// <summary>
	/// 登出
	/// </summary>
	public void Logout()
	{
		GameInfo.DataMgr.Data_Notification.SetRouleActNotifi();	// 設定跑馬燈

		Send_Logout();		// 通知伺服器登出
	}

    /// <summary>
    /// Same teardown as Logout2 without the sport save and keeper clearing. Written as a coroutine,
    /// but everything before yield break runs on its first step.
    /// </summary>
    public IEnumerator ChangeLanguage()
    {
		mRoleMgr.IsLogin = false;	// 登出遊戲
		mNetMgr.CloseSocket(1, true);	// 關閉連線
		mNetMgr.mRouleSendCheck = false;

		mChatMgr.Clear();
		mMarqueeMgr.Clear();
		GameInfo.UIMgr.CloseUI(eUI.Common);

		// The login UI is reset, if it exists, before ResetALL switches the UI to Login.
		TUI_Login tUI =  (TUI_Login)(object)mUIMgr.GetUI (eUI.Login);
		if (tUI != null) {
			tUI.Reset ();
		}

		mUIMgr.ResetALL(1, eUI.Login); // 重置UI
        yield break;
    }   

	/// <summary>
	/// 登出2
	/// </summary>
	public void Logout2(object vObject=null)
	{
        // Full logout back to the login screen. Sport save data and keeper state are cleared in
        // addition to the common teardown, and no reconnect is started.
        mRoleMgr.IsLogin = false;	// 登出遊戲
        mRoleMgr.ClearSportSaveData();
		mRoleMgr.SportSaveData = null;
		GameInfo.RoleMgr.ClearKeeper();
	    mNetMgr.CloseSocket(1, true);	// 關閉連線
		mNetMgr.mRouleSendCheck = false;

		mChatMgr.Clear();	//重新登入時清除相關設定
		mMarqueeMgr.Clear();//重新登入時清除相關設定
		GameInfo.UIMgr.CloseUI(eUI.Common);

		TUI_Login tUI =  (TUI_Login)(object)mUIMgr.GetUI (eUI.Login);
		if (tUI != null) {
			tUI.Reset ();
		}

		mUIMgr.ResetALL(1, eUI.Login); // 重置UI
	}

	/// <summary>
	/// 切換伺服器
	/// </summary>
	/// <param name="vServerIP">V server IP.</param>
	public IEnumerator ChangeHall(string vServerIP)
	{
		mRoleMgr.IsLogin = false;	// 登出遊戲
		mNetMgr.CloseSocket(1, true);	// 關閉連線
		mNetMgr.mRouleSendCheck = false;

		mChatMgr.Clear();
		mMarqueeMgr.Clear();
		// After the reset, the Root UI's shell shows the loading indicator. The 1.5 s wait runs
		// before connecting to the new server with the existing login type.
		mUIMgr.ResetALL(0, eUI.None);	// 重置UI

		// 顯示Load畫面
		TUI_Root vUI = (TUI_Root)(object)mUIMgr.GetUI (eUI.Root);
		if (vUI != null) {
			mUIMgr.ShowLoading (vUI.Shell, true);
		}

		yield return new WaitForSeconds (1.5f);

		mNetMgr.StartConnect(vServerIP, GameInfo.RoleMgr.LoginType);	// 切換伺服器
	}

	/// <summary>
	/// 執行自動轉換後執行內部轉換遊戲的事件
	/// </summary>
	public void DoChangeHallEvent()
	{
		// The stored callback receives the stored game kind; the record is then reset through the
		// setter so that callback is not run again unless set anew.
		if(ChangeHallData.ChangeHallEvent != null)
		{
			ChangeHallData.ChangeHallEvent(ChangeHallData.GameKind);
			ChangeHallData = new rChangeHallData();
		}
	}

	/// <summary>
	/// 通知伺服器登出
	/// </summary>
	private void Send_Logout()
	{
		// The logout request has an empty body; Logout sets the marquee notification before
		// sending it.
		ByteArrayBuffer tempBuffer = new ByteArrayBuffer();

		GameInfo.NetMgr.SendMessage((byte)ePROTOCOLKIND.Login, (byte)ePROTOCOL_Login.Logout, tempBuffer);
	}

	/// <summary>
	/// Google Play更新
	/// </summary>
	/// <param name="vObject">V object.</param>
	public void UpdataNewVersion(object vObject)
	{
		// Closes the one-button message, then opens a fixed store page address in the platform's
		// handler.
		GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.casinoapp");
	}

	/// <summary>
	/// 載入已下載遊戲的資料
	/// </summary>
	/// <param name="vLang">語系</param>
	private void Load_Game(eLang vLang)
	{
		string tempLangStr = GetLangPath(vLang);
		string vPath = Application.persistentDataPath + "/Resources/" + tempLangStr + "Versions/";
		string vName = "Ver_Game.res";

		// If the file is missing, mGame is left as it was; otherwise it is replaced by the
		// deserialized record.
		byte[] vBuffer = Tools.Load(vPath, vName, 0, false);
		if(vBuffer == null)
		{
			return;
		}

		string vContext = System.Text.Encoding.UTF8.GetString(vBuffer);
		mGame = Tools.DeserializeObject<rGame>(vContext);
	}

	/// <summary>
	/// 儲存已下載遊戲的資料
	/// </summary>
	/// <param name="vLang">語系</param>
	private void Save_Game(eLang vLang)
	{
		string tempLangStr = GetLangPath(vLang);
		string vPath = Application.persistentDataPath + "/Resources/" + tempLangStr + "Versions/";
		string vName = "Ver_Game.res";
		// Serializes the whole downloaded-games record and overwrites Ver_Game.res in the Versions
		// folder of the given language.
		string vContext = Tools.SerializeObject(mGame);
		Tools.Save(vPath, vName, System.Text.Encoding.UTF8.GetBytes(vContext));
	}

	/// <summary>
	/// 載入音樂與音效的設定資料
	/// </summary>
	/// <param name="vLang">語系</param>
	private void Load_Setting(eLang vLang)
	{
		// Defaults are applied first, through the Setting property, so a missing Setting.txt
		// leaves the default record applied to the audio manager; a present file replaces it the
		// same way.
		Setting = new rSetting(true);

		string tempLangStr = GetLangPath(vLang);
		string vPath = Application.persistentDataPath + "/Resources/" + tempLangStr + "Lobby/Save/";
		string vName = "Setting.txt";

		byte[] vBuffer = Tools.Load(vPath, vName, 0, false);
		if(vBuffer == null)
		{
			return;
		}

		string vContext = System.Text.Encoding.UTF8.GetString(vBuffer);
		Setting = Tools.DeserializeObject<rSetting>(vContext);
	}

	/// <summary>
	/// 儲存音樂與音效的設定資料
	/// </summary>
	/// <param name="vLang">語系</param>
	private void Save_Setting(eLang vLang)
	{
		string tempLangStr = GetLangPath(vLang);
		string vPath = Application.persistentDataPath + "/Resources/" + tempLangStr + "Lobby/Save/";
		string vName = "Setting.txt";
		string vContext = Tools.SerializeObject(mSetting);
		Tools.Save(vPath, vName, System.Text.Encoding.UTF8.GetBytes(vContext));
	}

	/// <summary>
	/// 載入遊戲存檔
	/// </summary>
	/// <param name="vLang">語系</param>
	private void Load_Save(eLang vLang)
	{
		// Defaults first, so a missing Save.txt still leaves a usable record.
		Save = new rSave(true);

		string tempLangStr = GetLangPath(vLang);
		string vPath = Application.persistentDataPath + "/Resources/" + tempLangStr + "Lobby/Save/";
		string vName = "Save.txt";

		byte[] vBuffer = Tools.Load(vPath, vName, 0, false);
		if(vBuffer == null)
		{
			return;
		}

		string vContext = System.Text.Encoding.UTF8.GetString(vBuffer);
		Save = Tools.DeserializeObject<rSave>(vContext);
	}

	/// <summary>
	/// 儲存遊戲存檔
	/// </summary>
	/// <param name="vLang">語系</param>
	private void Save_Save(eLang vLang)
	{
		string tempLangStr = GetLangPath(vLang);
		string vPath = Application.persistentDataPath + "/Resources/" + tempLangStr + "Lobby/Save/";
		string vName = "Save.txt";
		// Logs the save folder as a warning on every write.
		Debug.LogWarning(vPath);
		string vContext = Tools.SerializeObject(mSave);
		Tools.Save(vPath, vName, System.Text.Encoding.UTF8.GetBytes(vContext));
	}

	/// <summary>
	/// 設定遊戲是否已下載
	/// </summary>
	/// <returns><c>true</c>, 設定成功, <c>false</c> 未知的遊戲種類.</returns>
	/// <param name="vKind">遊戲種類</param>
	/// <param name="vIsAdd">是否已下載</param>
	public bool SetGame(eResData vKind, bool vIsAdd = true)
	{
		// Sets one downloaded flag in memory only; callers persist it with Save_Game. NONE
		// succeeds without changing anything, and unknown kinds return false so Add_Game and
		// Del_Game stop before saving.
		switch(vKind)
		{
		case eResData.NONE:
			return true;
		case eResData.LOBBY:
			mGame.Lobby = vIsAdd;
			return true;
		case eResData.HEROSLOT:
			mGame.HeroSlot = vIsAdd;
			return true;
		case eResData.GIBOWSLOT:
			mGame.RaltalioSlot = vIsAdd;
			return true;
		case eResData.FRUITSLOT:
			mGame.FruitSlot = vIsAdd;
			return true;
		case eResData.BLACKJACK:
			mGame.BlackJack = vIsAdd;
			return true;
		case eResData.BACCARAT:
			mGame.Baccarat = vIsAdd;
			return true;
		case eResData.SICBO:
			mGame.Sicbo = vIsAdd;
			return true;
		case eResData.OCEANSLOT:
			mGame.OceanSlot = vIsAdd;
			return true;
		case eResData.NIUNIU:
			mGame.NiuNiu = vIsAdd;
			return true;
		case eResData.TSGSSLOT:
			mGame.TsGirlsSlot = vIsAdd;
			return true;
		case eResData.FLOWERSLOT:
			mGame.FlowerSlot = vIsAdd;
			return true;
		case eResData.LUCKYCARD:
			mGame.LuckyCard = vIsAdd;
			return true;
		case eResData.TREASURESLOT:
			mGame.TreasureSlot = vIsAdd;
			return true;
		case eResData.SANGOSLOT:
			mGame.SanGoSlot = vIsAdd;
			return true;
		case eResData.MYTHSLOT:
			mGame.MythSlot = vIsAdd;
			return true;
		case eResData.REDDOG:
			mGame.RedDog = vIsAdd;
			return true;
		case eResData.BINGO:
			mGame.Bingo = vIsAdd;
			return true;
		case eResData.SOUTHSLOT:
			mGame.SouthSlot = vIsAdd;
			return true;
		case eResData.PUSHDOTS:
			mGame.PushDots = vIsAdd;
			return true;
		case eResData.JOKERSLOT:
			mGame.JokerSlot = vIsAdd;
			return true;
		case eResData.MAHJONG:
			mGame.Mahjong = vIsAdd;
			return true;
		case eResData.HULASLOT:
			mGame.HulaSlot = vIsAdd;
			return true;
		case eResData.SPORTGAME:
			mGame.SportGame = vIsAdd;
			return true;
		case eResData.SKYSONSLOT:
			mGame.SkySonSlot = vIsAdd;
			return true;
		case eResData.HORSERACE:
			mGame.HorseRace = vIsAdd;
			return true;
		case eResData.ASKGOD:
			mGame.AskGod = vIsAdd;
			return true;
		case eResData.LITTLEGAMELIST:
			mGame.LittleGameList = vIsAdd;
			return true;
		case eResData.BASKETBALL:
			mGame.Basketball = vIsAdd;
			return true;
		case eResData.MOWCOWSLOT:
			mGame.MowCowSlot = vIsAdd;
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// 新增已下載的遊戲
	/// </summary>
	/// <param name="vLang">語系</param>
	/// <param name="vKind">遊戲種類</param>
	public void Add_Game(eLang vLang, eResData vKind)
	{
		// Unknown kinds are ignored and nothing is written.
		if(!SetGame(vKind, true))
		{
			return;
		}

		Save_Game(vLang);
	}

	/// <summary>
	/// 移除已下載的遊戲
	/// </summary>
	/// <param name="vLang">語系</param>
	/// <param name="vKind">遊戲種類</param>
	/// <param name="vIsDel">是否刪除檔案</param>
	public void Del_Game(eLang vLang, eResData vKind, bool vIsDel = true)
	{
		if(!SetGame(vKind, false))
		{
			return;
		}

		// The flag is cleared and persisted before any files are touched. With vIsDel false, as on
		// download error or cancel, only the flag changes.
		Save_Game(vLang);

		if(!vIsDel)
		{
			return;
		}

		// Deletes the kind's resource folder recursively and its version file in the Versions
		// folder.
		string tempLangStr = GetLangPath(mLang);
		string tempResPath = GetResFilePath(vLang, vKind);
		string tempVerPath = Application.persistentDataPath + "/Resources/" + tempLangStr + "Versions/";
		string tempVerName = Const_Common.GetResFileName(vKind);

		System.IO.Directory.Delete(tempResPath, true);
		System.IO.File.Delete(tempVerPath + tempVerName);
	}

	/// <summary>
	/// 下載進度更新
	/// </summary>
	public void Event_Update()
	{
		// Progress callback from the HTTP manager: current and total sizes of the game being
		// downloaded are pushed to that game's icon, if the game list is showing.
		float tempTotalSize = GameInfo.HTTPMgr.TotalSize;
		float tempNowSize = GameInfo.HTTPMgr.NowSize;
		eResData tempKind = GameInfo.HTTPMgr.GameKind;

		TUI_Game tempUI = (TUI_Game)(object)GameInfo.UIMgr.GetUI(eUI.Game);
		if(tempUI != null && tempUI.GameList != null)
		{
			OUIGameInfoDG tempInfo = tempUI.GameList.GetInfoDG(tempKind);
			if(tempInfo != null)
			{
				tempInfo.Update_Icon(tempTotalSize, tempNowSize, tempKind);
			}
		}
	}

	/// <summary>
	/// 下載完成
	/// </summary>
	/// <param name="vObject">遊戲種類</param>
	private void EVT_Finish(object vObject)
	{
		// Completion callback. It refreshes the finished game's icon and the removal list in
		// Settings, if those UIs are open, and then shows text entry 45654 as a bubble.
		eResData tempKind = (eResData)vObject;

		TUI_Game tempUI = (TUI_Game)(object)GameInfo.UIMgr.GetUI(eUI.Game);
		if(tempUI != null)
		{
			OUIGameInfoDG tempInfo = tempUI.GameList.GetInfoDG(tempKind);
			if(tempInfo != null)
			{
				tempInfo.Update_Icon();
			}
		}

		TUI_Setting tempSetting = (TUI_Setting)(object)GameInfo.UIMgr.GetUI(eUI.Setting);
		if(tempSetting != null)
		{
			tempSetting.GameRemove.GameRemoveList.Reset();
		}

		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45654), "[FFFF00]", 1f);
	}

	/// <summary>
	/// 下載失敗
	/// </summary>
	/// <param name="vObject">遊戲種類</param>
	private void EVT_Error(object vObject)
	{
		eResData tempKind = (eResData)vObject;

		// Download failure clears the flag without deleting files and flags the HTTP manager to
		// cancel, then refreshes the icon.
		GameInfo.GameMgr.Del_Game(GameInfo.Lang, tempKind, false);
		GameInfo.HTTPMgr.IsCancel = true;

		TUI_Game tempUI = (TUI_Game)(object)GameInfo.UIMgr.GetUI(eUI.Game);
		if(tempUI != null)
		{
			OUIGameInfoDG tempInfo = tempUI.GameList.GetInfoDG(tempKind);
			if(tempInfo != null)
			{
				tempInfo.Update_Icon();
			}
		}
	}

	/// <summary>
	/// 取消下載視窗
	/// </summary>
	public void EVT_Download_Cancel(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.Download);
	}

	/// <summary>
	/// 下載中取消
	/// </summary>
	/// <param name="vObject">遊戲種類</param>
	private void EVT_Downloading_Cancel(object vObject)
	{
		eResData tempKind = (eResData)vObject;

		// Same unmark-and-cancel as EVT_Error, but closes the download dialog instead of
		// refreshing an icon.
		GameInfo.GameMgr.Del_Game(GameInfo.Lang, tempKind, false);
		GameInfo.HTTPMgr.IsCancel = true;
		GameInfo.UIMgr.CloseUI(eUI.Download);
	}

	/// <summary>
	/// 下載遊戲
	/// </summary>
	/// <param name="vObject">遊戲種類</param>
	public void EVT_Download_Game(object vObject)
	{
		eResData tempKind = (eResData)vObject;

		// Download starts only if the HTTP manager allows it, with EVT_Finish, Event_Update and
		// EVT_Error as callbacks. Either branch shows a different bubble text, and the download
		// dialog closes in both cases.
		if(GameInfo.HTTPMgr.CheckCanDownload())
		{
			mCoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, tempKind, new EVT_Result(EVT_Finish), new EVT_Update(Event_Update), new EVT_Result(EVT_Error)));
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60258), "[FFFF00]", 1f);
		}
		else
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60257), "[FFFF00]", 1f);
		}

		GameInfo.UIMgr.CloseUI(eUI.Download);
	}

	/// <summary>
	/// 移除遊戲
	/// </summary>
	/// <param name="vObject">遊戲種類</param>
	public void EVT_Remove_Game(object vObject)
	{
		eResData tempKind = (eResData)vObject;

		// Files are deleted only for a game marked downloaded; the icon, removal list and message
		// update either way.
		if(GameInfo.GameMgr.CheckGame(tempKind))
		{
			GameInfo.GameMgr.Del_Game(GameInfo.Lang, tempKind, true);
		}

		TUI_Game tempUI = (TUI_Game)(object)GameInfo.UIMgr.GetUI(eUI.Game);
		if(tempUI != null)
		{
			OUIGameInfoDG tempInfo = tempUI.GameList.GetInfoDG(tempKind);
			if(tempInfo != null)
			{
				tempInfo.Update_Icon();
			}
		}

		TUI_Setting tempSetting = (TUI_Setting)(object)GameInfo.UIMgr.GetUI(eUI.Setting);
		if(tempSetting != null)
		{
			tempSetting.GameRemove.GameRemoveList.Reset();
		}

		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60256), "[FFFF00]", 1f);
		GameInfo.UIMgr.CloseUI(eUI.Remove);
	}

	/// <summary>
	/// 取消移除遊戲
	/// </summary>
	public void EVT_Remove_Cancel(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.Remove);
	}

    public void CheckBunndle()
	{
        // When a reset is needed, every game in GAMESET is unmarked and the downloaded list is
        // saved. No files are deleted.
        if(!(CheckNeedResetAllGame()))
        {
            // Unmarking, then saving the list, then writing stage 2 to BundleCheck.txt means later
            // launches find stage 2 and skip the reset.
            ReMoveGame();
            Save_Game(mLang);
            SaveBundleCheck();
            // The confirm button only logs and closes the message; the reset has already happened.
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, "因調整遊戲版本，所有遊戲的下載資料將被清除，請玩家重新下載遊戲後，再進行遊玩！", "確定", Button_RemoveAllVes, false, 0f, null));
        }
        else
        {
            SaveBundleCheck();
        }
	}

	private void ReMoveGame()
	{
		for(int i = 0; i < Const_Common.GAMESET.Length; i ++)
		{
			// Kinds that SetGame does not know are skipped silently.
			SetGame(Const_Common.GAMESET[i].ResKind, false);
		}
	}

	private bool CheckNeedResetAllGame()
	{
		// Returns true (no reset) on desktop and editor platforms. It also returns true when
		// Account.txt is absent or BundleCheck.txt holds a stage other than 1. It returns false,
		// which triggers the reset, when Account.txt exists and BundleCheck.txt is missing or
		// holds stage 1.
		if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			return true;
		}
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
		string vName = "Account.txt";
		
		byte[] vBuffer = Tools.Load(vPath, vName, 0, false);
		
		if(vBuffer == null)
		{
			return true;
		}
		
		vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
		vName = "BundleCheck.txt";
		
		vBuffer = Tools.Load(vPath, vName, 0, false);
		
		if(vBuffer == null)
		{
			return false;
		}
		
		string vContext = System.Text.Encoding.UTF8.GetString(vBuffer);
		
		rCheckBundle vData = Tools.DeserializeObject<rCheckBundle>(vContext);
		
		if(vData.CheckStage != 1)
		{
			return true;
		}

		return false;
	}

	private void Button_RemoveAllVes(object vObject)
	{
		Debug.Log("Remove");
		GameInfo.UIMgr.CloseUI (eUI.OneBtnMsg);
	}

	private void SaveBundleCheck()
	{
		// Writes stage 2 to BundleCheck.txt, the value that makes later checks skip the reset, and
		// marks the check as done for this session.
		mCheckBundleOK = true;
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
		string vName = "BundleCheck.txt";
		byte vStage = 2;
		rCheckBundle vData = new rCheckBundle(vStage);
		string vContext = Tools.SerializeObject(vData);
		Tools.Save(vPath, vName, System.Text.Encoding.UTF8.GetBytes(vContext));
	}
}
