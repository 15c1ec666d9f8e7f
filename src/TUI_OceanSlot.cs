/*
 * Builds and runs the ocean slot game screen. BuildUI is a coroutine that loads three bundles in
 * turn: the slot panel, the shared item bar and the slot item model. It attaches OUISymbol,
 * OUINum, OUISettingInfo, OUIItemBar and OOceanSlot components to them and keeps the references in
 * fields, which the public properties hand to other code. After loading, it waits until the slot
 * component reports IsInitFinish, then hides the loading screen, loads the history record, sends
 * the scene-entry message and opens a welcome message. The button handlers forward to the
 * OOceanSlot instance, and CloseUI clears the component fields before the base class closes the
 * screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

/// <summary>
/// UI_OceanSlot 畫面
/// </summary>
public class TUI_OceanSlot : TUI_Base
{
	#region Variable
	/// <summary>
	/// The ocean_ num.
	/// </summary>
	public int Ocean_Num = 50051;

	/// <summary>
	/// 物品物件
	/// </summary>
	private GameObject mModel_Slot = null;

	/// <summary>
	/// slot物件
	/// </summary>
	private GameObject mPanel_Slot = null;

	/// <summary>
	/// ItemBar物件
	/// </summary>
	private GameObject mPanel_ItemBar = null;

	/// <summary>
	/// AuthObj物件
	/// </summary>
	private UILabel mAuthObj = null;

	/// <summary>
	/// slot腳本
	/// </summary>
	private OOceanSlot mSlot = null;

	/// <summary>
	/// Symbol腳本
	/// </summary>
	private OUISymbol mSymbol = null;

	/// <summary>
	/// Chat腳本
	/// </summary>
	private OUIChat mChat = null;

	/// <summary>
	/// ItemBar腳本
	/// </summary>
	private OUIItemBar mItemBar = null;

	/// <summary>
	/// _EnergyBar腳本
	/// </summary>
	private UISprite mEnergyBar = null;

	/// <summary>
	/// _LuckPet腳本
	/// </summary>
	private UILabel mLuckyPet = null;

	/// <summary>
	/// 遊戲編號
	/// </summary>
	private UILabel mID = null;

	/// <summary>
	/// 玩家帳號標記
	/// </summary>
	private OUINum mRegID = null;

	/// <summary>
	/// 遊戲局號
	/// </summary>
	private OUINum mTableID = null;

	/// <summary>
	/// 玩家持有團隊幣
	/// </summary>
	private OUINum mCoin = null;

	/// <summary>
	/// 玩家當局進行次數/上限次數
	/// </summary>
	private OUINum mTotalCycle = null;

	/// <summary>
	/// 玩家自動進行次數
	/// </summary>
	private OUINum mCycle = null;

	/// <summary>
	/// 玩家當局贏得 團隊幣
	/// </summary>
	private OUINum mGet = null;

	/// <summary>
	/// 玩家當局下注  團隊幣
	/// </summary>
	private OUINum mBet = null;

	/// <summary>
	/// 玩家幸運值 (用來決定玩家下次老虎機產生物件) (彈珠機瞄準方向)
	/// </summary>
	private ushort mLuckHp = 0;

	/// <summary>
	/// 使用資訊背景
	/// </summary>
	private GameObject[] mInfoList = null;

	/// <summary>
	/// 按下設定開啟的介面
	/// </summary>
	private OUISettingInfo mSettingInfo = null;
	#endregion

	#region Property
	/// <summary>
	/// 取得負責 Slot 的腳本
	/// </summary>
	public OOceanSlot Slot { get { return (mSlot); } }

	/// <summary>
	/// 取得 Symbol
	/// </summary>
	public OUISymbol Symbol { get { return (mSymbol); } }

	/// <summary>
	/// 聊天室
	/// </summary>
	public OUIChat Chat { get { return (mChat); } }

	/// <summary>
	/// 取得 ItemBar 腳本
	/// </summary>
	public OUIItemBar ItemBar { get { return (mItemBar); } }

	/// <summary>
	/// 取得 LuckyPet
	/// </summary>
	public UILabel LuckyPet { get { return mLuckyPet; } }

	/// <summary>
	/// 取得顯示 ID 的元件
	/// </summary>
	public UILabel ID { get { return (mID); } }

	/// <summary>
	/// 取得玩家 ID 的元件
	/// </summary>
	public OUINum RegID { get { return (mRegID); } }

	/// <summary>
	/// 取得桌號的元件
	/// </summary>
	public OUINum TableID { get { return (mTableID); } }

	/// <summary>
	/// 取得上限次數的元件
	/// </summary>
	public OUINum TotalCycle { get { return (mTotalCycle); } }

	/// <summary>
	/// 取得自動次數的元件
	/// </summary>
	public OUINum Cycle { get { return (mCycle); } }

	/// <summary>
	/// 取得玩家 Coin 的元件
	/// </summary>
	public OUINum Coin { get { return (mCoin); } }

	/// <summary>
	/// 取得 Get 的元件
	/// </summary>
	public OUINum Get { get { return (mGet); } }

	/// <summary>
	/// 取得玩家 Bet 的元件
	/// </summary>
	public OUINum Bet { get { return (mBet); } }

	/// <summary>
	/// 取得 InfoList
	/// </summary>
	public GameObject[] InfoList {get {return mInfoList;}}

	/// <summary>
	/// 取得/設定幸運值
	/// </summary>
	public ushort LuckHp 
	{
		get
		{
			return mLuckHp;
		}
		
		// Setting goes through SetLuckHp, so the luck label text and the energy bar fill are
		// refreshed together with the stored value.
		set
		{
			SetLuckHp(value);
		}
	}
	
	/// <summary>
	/// 取得遊戲類別
	/// </summary>
	public byte GameType { get; private set; }
	#endregion
	
	#region Function
	/// <summary>
	/// 建構元
	/// </summary>
	/// <param name="vUIMgr"></param>
	/// <param name="vUI"></param>
	/// <param name="vUIName"></param>
	/// <param name="vCameraKind"></param>
	/// <param name="vDepth"></param>
	/// <param name="vRank"></param>
	public TUI_OceanSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		:base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		// Every reference starts null; the components are only found or added in BuildUI once
		// their bundles have loaded.
		mModel_Slot = null;
		mPanel_Slot = null;
		mPanel_ItemBar = null;
		mAuthObj = null;
		mSlot = null;
		mSymbol = null;
		mChat = null;
		mItemBar = null;
		mEnergyBar = null;
		mLuckyPet = null;
		mID = null;
		mRegID = null;
		mTableID = null;
		mCoin = null;
		mTotalCycle = null;
		mCycle = null;
		mGet = null;
		mBet = null;
		mInfoList = null;
		mSettingInfo = null;
	}
	
	/// <summary>
	/// 釋放資源
	/// </summary>
	public override void CloseUI()
	{
		// Clears the references to the loaded objects and added components before the base class
		// closes the screen, so the properties return null afterwards; the stored luck value is
		// kept.
		mModel_Slot = null;
		mPanel_Slot = null;
		mPanel_ItemBar = null;
		mAuthObj = null;
		mSlot = null;
		mSymbol = null;
		mChat = null;
		mItemBar = null;
		mEnergyBar = null;
		mLuckyPet = null;
		mID = null;
		mRegID = null;
		mTableID = null;
		mCoin = null;
		mTotalCycle = null;
		mCycle = null;
		mGet = null;
		mBet = null;
		mInfoList = null;
		mSettingInfo = null;
		
		base.CloseUI();
	}
	
	/// <summary>
	/// 建立 UI
	/// </summary>
	/// <returns>The UI.</returns>
	/// <param name="vShell">v shell.</param>
	/// <param name="vValue">v value.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		// The shell is kept for the loading screen, SetDepth and the other calls on this screen
		// that need it.
		mShell = vShell;
		// vValue must be an rUI_SlotData; the cast through object lets the generic T be converted,
		// and any other type throws here.
		rUI_SlotData zValue = (rUI_SlotData)(object)vValue;
		// One TResObject is reused for all three bundle loads. Each load's Obj is read before the
		// next load starts, and the object is disposed at the end of BuildUI.
		TResObject vObject = new TResObject();
		string vPath = string.Empty;
		
		mUIMgr.ShowLoading(mShell, true);

		#region 載入slot模型
		// GameType is stored before loading, so the symbol component set up below uses the same
		// value as the later bundle paths.
		GameType = zValue.GameType;
		vPath = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.None);
		// Waits for the slot panel to load; when Obj is not a GameObject, the whole block below is
		// skipped and these fields stay null.
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_OceanSlot", vObject));
		mPanel_Slot = vObject.Obj as GameObject;
		if (mPanel_Slot != null)
		{
			AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);
			// The symbol component shows the player's head picture and calls Button_Info when
			// clicked, which opens the slot info.
			mSymbol = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
			mSymbol.UI = this;
			mSymbol.GameType = GameType;
			mSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID);
			mSymbol.OnUIClick(Button_Info);
			
			mID = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/Value").GetComponent<UILabel>();
			mRegID = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
			mTableID = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
			mCoin = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
			mTotalCycle = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
			mCycle = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
			mGet = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
			mBet = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
			mSettingInfo = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
			mAuthObj = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
			
			// Collects the info rows that exist into mInfoList in the order of these names. A
			// missing row leaves a null entry, and the array is created only when the first row is
			// found.
			string[] mNmaeList = new []{ "InfoBGs", "Auth", "Coin", "Get", "Bet" };
			for (int idx = 0; idx < mNmaeList.Length; idx++)
			{
				if (FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/" + mNmaeList[idx]) != null)
				{
					if (mInfoList == null)
					{
						mInfoList = new GameObject[mNmaeList.Length];
					}
					mInfoList[idx] = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/" + mNmaeList[idx]).gameObject;
				}
			}
			
			// Hides the rows holding the two cycle counters, then points mTotalCycle at the
			// TotalCycle1 row instead. The TotalCycle property and the Init below therefore use
			// that row, while mCycle still refers to the hidden one.
			mCycle.transform.parent.gameObject.SetActive(false);
			mTotalCycle.transform.parent.gameObject.SetActive(false);
			mTotalCycle = FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();
			
			// The two ID numbers use eNumKind.ALL, while the coin and count numbers use LITE; the
			// remaining arguments are the same for all seven.
			mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
			mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
			mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
			mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
			mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
			mGet.Init(string.Empty, eNumKind.LITE, 2, 0);
			mBet.Init(string.Empty, eNumKind.LITE, 2, 0);
			
			mSettingInfo.Init(Button_Setting, this);
			// The quit button is wired through the shared game-exit hook, and auto play through
			// the Button_Auto child of the panel.
			Const_Common.SetGameExit(Button_Quit);
			OnUIClick("Panel_OceanSlot/InfoContainer/Button_Auto", Button_Auto);
		}
		#endregion
		
		#region 載入ItemBar
		vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject));
		mPanel_ItemBar = vObject.Obj as GameObject;
		if (mPanel_ItemBar != null)
		{
			AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);
			
			mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
			mItemBar.UI = this;
			// The item bar gets the same activity flag and game type as the slot, together with
			// the ocean achievement kind.
			mItemBar.IsActivity = zValue.IsActivity;
			mItemBar.GameKind = zValue.GameType;
			mItemBar.AchKind = Const_Achievement.ACH_OCEAN;
		}
		#endregion
		
		#region 載入物品
		vPath = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.Items);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_OceanSlot", vObject));
		mModel_Slot = vObject.Obj as GameObject;
		if (mModel_Slot != null)
		{
			// The slot model goes under the Common bone, unlike the two panels, which use Orginal.
			AddToBone(mModel_Slot, string.Empty, eBone.Common);
			
			// OOceanSlot receives the table, rate and limit data from rUI_SlotData; its
			// IsInitFinish flag decides when BuildUI may finish.
			mSlot = mModel_Slot.AddComponent<OOceanSlot>();
			mSlot.IsActivity = zValue.IsActivity;
			mSlot.RegID = zValue.RegID;
			mSlot.TableID = zValue.TableID;
			mSlot.ExchengRate = zValue.ExchengRate;
			mSlot.CoinRate = zValue.CoinRate;
			mSlot.LimitMoney = zValue.SmallMoney;
			mSlot.ShopIntroduction = zValue.Introduction;
			// SetWords runs here, after the slot model has loaded, and writes to labels inside the
			// slot panel that was loaded first.
			SetWords();
			// Players at VIP level 0 see a fixed trial-machine text. Otherwise the label shows the
			// exchange rate against one; for example, a rate of 100 gives "100:1".
			if (GameInfo.RoleMgr.VIPLevel == 0)
			{
				mAuthObj.text = "[FFFF00]試玩機台[-]";
			}
			else
			{
				mAuthObj.text = mSlot.ExchengRate + ":1";
			}
		}
		#endregion

		// Lays out the collected info rows by their current active state.
		SetInfoListPosition(mInfoList);
		
		SetDepth(mShell);
		
		// Keeps the loading screen up, checking once per frame, until the slot reports its setup
		// done; if no slot was created, the loop ends at once.
		while (Slot != null && !Slot.IsInitFinish)
		{
			yield return new WaitForEndOfFrame();
		}
		
		mUIMgr.HideLoading(mShell);
		// The role manager's game kind is set before the history record loads and before the
		// server is told the player entered.
		GameInfo.RoleMgr.GameKind = zValue.GameType;
		GameInfo.SlotMgr.LoadHistoryRecord();
		Send_IntoScene();

		// The welcome message's button calls Button_WelcomeMsg, which starts the coin change and
		// closes this message.
		GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zValue.Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));
		
		vObject.Dispose();
		vObject = null;
	}

	/// <summary>
	/// 右側 Panel_Info 的文字
	/// </summary>
	private void SetWords()
	{
		// The four labels use consecutive string IDs starting at Ocean_Num, so changing that
		// public field shifts all four together.
		FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Ocean_Num);
		FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Ocean_Num + 1);
		FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Get/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Ocean_Num + 2);
		FindChild("Panel_OceanSlot/InfoContainer/SlotInfo/Bet/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Ocean_Num + 3);
	}
	
	/// <summary>
	/// 設定角色幸運值
	/// </summary>
	/// <param name="vHp"></param>
	public void SetLuckHp(ushort vHp)
	{
		// The value is stored even when the label and the bar are absent.
		mLuckHp = vHp;		
		if (mLuckyPet != null)
		{
			// Shows the value against the role's maximum; for example, 30 and 120 give "30/120".
			mLuckyPet.text = vHp.ToString() + "/" + GameInfo.RoleMgr.ExtreLuckHp.ToString();
		}
		// Float division gives the bar's fill fraction; for example, 30 of 120 fills 0.25.
		float BarLong = (float)vHp / (float)GameInfo.RoleMgr.ExtreLuckHp;
		
		if (mEnergyBar != null)
		{
			mEnergyBar.fillAmount = BarLong;
		}
	}
	
	/// <summary>
	/// 進入遊戲通知Server，再Server發指令過來設定初始值
	/// </summary>
	public void Send_IntoScene()
	{
		// Nothing is sent while the player is not logged in; otherwise an empty buffer goes out
		// with the scene-entry command pair.
		if (!GameInfo.RoleMgr.IsLogin)
		{
			return;
		}
		
		ByteArrayBuffer buffer = new ByteArrayBuffer();
		GameInfo.NetMgr.SendMessage(21, 10, buffer);
	}
	
	/// <summary>
	/// 資訊
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Info(object vObject)
	{
		// The info panel is opened by the slot component; nothing happens if the slot model failed
		// to load.
		if (mSlot != null)
		{
			mSlot.Open_Info();
		}
	}
	
	/// <summary>
	/// 設定
	/// </summary>
	/// <param name="vObject"></param>
	public void Button_Setting(object vObject)
	{
		// The setting panel opens through the slot, which receives the OUISettingInfo attached to
		// the info button.
		if (mSlot != null)
		{
			mSlot.DoOpenUI_Setting(mSettingInfo);
		}
	}

	/// <summary>
	/// 自動玩法
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Auto(object vObject)
	{
		if (! mSlot.IsOpenAuto)
		{
			return;
		}
		
		if (mSlot != null)
		{
			// While auto play is on, pressing the button turns it off directly. Otherwise the auto
			// play setup window opens with a fixed id rather than starting auto play at once.
			if (mSlot.IsAuto)
			{
				mSlot.IsAuto = false;
			}
			else
			{
				const byte GID = 113;
				rUI_SlotAutoStop uiParameter = new rUI_SlotAutoStop(GID);
				GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, uiParameter);
			}
		}
	}
	
	/// <summary>
	/// 離開
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Quit(object vObject)
	{
		if (mSlot != null)
		{
			// Quitting only happens when the slot agrees through CheckCanQuit.
			if (mSlot.CheckCanQuit())
			{
				mSlot.DoQuit();
			}
		}
	}
	
	/// <summary>
	/// 每日登入提示
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_WelcomeMsg(object vObject)
	{
		if (mSlot != null)
		{
			// Closing the welcome message also asks the slot to change coins, before the message
			// is closed.
			mSlot.DoChangeCoin();
		}
		
		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}
	
	/// <summary>
	/// 設定顯示訊息位置
	/// </summary>
	/// <param name="m_InfoList"></param>
	private void SetInfoListPosition(GameObject[] m_InfoList)
	{
		// Row 0 stays where it is and serves as the anchor. Each later active row is placed at
		// anchor y + 140 - 40 × n, where n counts the active rows placed so far. With rows 1, 3
		// and 4 active and the anchor at y 0, they land at 140, 100 and 60. Inactive rows keep
		// their position and take no place, and x and z are kept.
		Vector3 position = m_InfoList[0].transform.localPosition;
		int num = 0;
		for (int i = 0; i < m_InfoList.Length; i++)
		{
			Vector3 temp = m_InfoList[i].transform.localPosition;
			if (i == 0) continue;
			if (m_InfoList[i].activeSelf)
			{
				m_InfoList[i].transform.localPosition = new Vector3
					(temp.x, position.y + 140 - num * 40, temp.z);
				num += 1;
			}
		}
	}
	#endregion
}
