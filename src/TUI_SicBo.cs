/*
 * Builds the sic bo table screen and joins the player to the table. BuildUI loads three bundles in
 * turn: the game panel, the shared Panel_PokerBet chip panel and the Item_SicBo table model. It
 * attaches each one and adds OUIBetChipList, OUIPokerBet and OSicBo, giving them this screen and
 * the seat and table from the request. It then waits frame by frame until OSicBo reports
 * IsInitFinish, sends the join message through Send_IntoScene and opens a welcome message whose
 * button calls DoChangeCoin on the table. The properties expose the added components, and CloseUI
 * clears the references.
 */
using System;
using System.Collections;
using UnityEngine;
using CG;

public class TUI_SicBo : TUI_Base
{
	#region -- Variables -----------------------
	/// <summary>
	/// Base id for the screen's strings. SetWords reads ids String_Num + 0 through + 9, so with the
	/// default 50608 it uses 50608 to 50617; for example, both Background labels show 50612.
	/// </summary>
	public int String_Num = 50608;
	GameObject mModel_SB;
	GameObject mPanel_SB;
	GameObject mPanel_PokerBet;
	GameObject mPanel_QuickBar; //快捷列
	GameObject mPanel_Chat; //聊天室
	GameObject mCommandContainer; //指令列
	GameObject mBetContainer;//下注物件區
	/// <summary>
	/// Table component added to the model in BuildUI. The button handlers null-check it, but
	/// Send_IntoScene reads it through SB without a check, so it needs the model loaded first.
	/// </summary>
	OSicBo mSB;
	OUIPokerBet mOUIPokerBet;
	OUIBetChipList mBetList;

	#endregion

	#region -- Functions -----------------------
	//------------------------------------------
	public TUI_SicBo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mModel_SB = null;
		mSB = null;
		mPanel_SB = null;
		mPanel_Chat = null;
		mCommandContainer = null;
		mBetContainer = null;
		mOUIPokerBet = null;
		mBetList = null;
	}
	//-------------------------------------------
	public OSicBo SB
	{
		get { return mSB; }
	}
	//-------------------------------------------
	public OUIBetChipList BetList
	{
		get { return mBetList; }
	}
	
	//-------------------------------------------
	public OUIPokerBet OUIPokerBet
	{
		get { return mOUIPokerBet; }
	}
	
	//-------------------------------------------
	public GameObject PokerBet
	{
		get { return mPanel_PokerBet; }
	}
	
	//-------------------------------------------
	public override void CloseUI()
	{
		mModel_SB = null;
		mSB = null;
		mPanel_SB = null;
		mPanel_PokerBet = null;
		mCommandContainer = null;
		mBetContainer = null;
		mOUIPokerBet = null;
		mBetList = null;
		base.CloseUI();
	}
	//-------------------------------------------
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		//玩家座位索引、桌號
		mShell = vShell;
		// The value must be an rUI_BoardGameData; for any other type, the cast through object
		// throws InvalidCastException.
		rUI_BoardGameData vData = (rUI_BoardGameData)(object)vValue;
		TResObject vObject = new TResObject();
		// One TResObject serves all three loads, and each result is read from Obj right after its
		// own load, before the next one.
		string vPath = string.Empty;

		GameInfo.RoleMgr.GameKind = (int)eGameKind.SicBo;

		mUIMgr.ShowLoading(mShell);
		
        // The game-specific bundles come from the persistent data path under the language folder,
        // while Panel_PokerBet comes from the lobby bundle.
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_SicBo", vObject, true));
		mPanel_SB = vObject.Obj as GameObject;
		// Each load is checked on its own, so a missing bundle skips only its own setup and the
		// build goes on.
		if (mPanel_SB != null)
		{
			AddToBone(mPanel_SB);

			SetWords();

			OnUIClick("Panel_SicBo/InfoContainer/Button_Quit", Button_Quit);

        }

		vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_PokerBet", vObject, true));
		mPanel_PokerBet = vObject.Obj as GameObject;
		if (mPanel_PokerBet != null)
		{
			AddToBone(mPanel_PokerBet);
			// The chip panel is moved 35 units left and then left inactive; other code reaches it
			// through PokerBet.
			mPanel_PokerBet.transform.localPosition = new Vector3(-35, 0, 0);
			
			mBetList = mPanel_PokerBet.transform.FindChild("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();
			mBetList.UI = this;
			mBetList.Item = mPanel_PokerBet.transform.FindChild("Item").gameObject;
			mBetList.GameKind = (int)eGameKind.SicBo;
			
			mOUIPokerBet = mPanel_PokerBet.AddComponent<OUIPokerBet>();
			mOUIPokerBet.UI = this;
			mPanel_PokerBet.SetActive(false);
		}

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/UIs/Items/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_SicBo", vObject, true));
		mModel_SB = vObject.Obj as GameObject;
		if (mModel_SB != null)
		{
			AddToBone(mModel_SB, string.Empty, eBone.Common);
			mSB = mModel_SB.AddComponent<OSicBo>();
			OSicBo mTble = mSB;
			mTble.MineSeatIdx = vData.SeatIdx;
			mTble.TableID = vData.TableID;
			mTble.GameKind = (int)eGameKind.SicBo;

			// Table 10 or lower hides the TableID label; table 12, for example, shows "12".
			if (mSB.TableID <= 10)
			{
				FindChild("Panel_SicBo/InfoContainer/Table/TableID").SetActive(false);
			}
			else
			{
				UILabel vLabel = FindChild("Panel_SicBo/InfoContainer/Table/TableID").GetComponent<UILabel>();
				if (vLabel != null)
				{
					vLabel.text = mSB.TableID.ToString();
				}
			}
		}

		SetDepth(mShell);

		// Waits one frame at a time until OSicBo finishes initializing. If the model failed to
		// load, mSB is null and the loop is skipped.
		while (mSB != null && mSB.IsInitFinish == false)
		{
			yield return new WaitForEndOfFrame();
		}

		// A screen closed during the wait has nothing left to show or enter.
		if (mShell == null)
		{
			vObject.Dispose();
			yield break;
		}
		
		mUIMgr.HideLoading(mShell);

		// Without a table component no join message is sent, but the welcome message below still
		// opens.
		if (mSB != null)
		{
			Send_IntoScene();
		}
		
		vObject.Dispose();
        vObject = null;

		//------------
		string vStr = string.Empty;
		// The welcome body is string 50601, with string 40013 appended when VIPLevel is 0. The
		// title is string 40010.
		vStr = Const_Common.GetDataString(50601);
		if (GameInfo.RoleMgr.VIPLevel == 0)
		{
			vStr += Const_Common.GetDataString(40013);
		}
		
		GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), vStr, Button_WelcomeMsg));
	}

	//--------        details         -----------
	private void SetWords()
	{//Panel_SicBo
		UILabel vLabel = null;

		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/Background_1/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 4);
		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/Background_2/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 4);
		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/Background_3/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 5);
		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_15/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 3);
		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_16/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 3);
		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/TrebleDice/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 2);
		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/DoubleDice/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 1);
		vLabel = FindChild("Panel_SicBo/SBContainer/BetContainer/SingleDice/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 0);

		vLabel = FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Container/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 6);
		vLabel = FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Container/Label3").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 7);
		vLabel = FindChild("Panel_SicBo/InfoContainer/Table/History/Container/History_Buton/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 8);
		vLabel = FindChild("Panel_SicBo/InfoContainer/Table/History/Container/Bet_odds_Button/Label").GetComponent<UILabel>();
		vLabel.text = Const_Common.GetDataString(String_Num + 9);

		UISprite vSprite = null;
		//-------Double點數,Treble點數---------
		vSprite = FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_15/point").GetComponent<UISprite>();
		vSprite.spriteName = "word_7" + GameInfo.RoleMgr.LanguageString;
		vSprite = FindChild("Panel_SicBo/SBContainer/BetContainer/BetKind_16/point").GetComponent<UISprite>();
		vSprite.spriteName = "word_8" + GameInfo.RoleMgr.LanguageString;


	}
	//------------------------------------------
	public void Send_IntoScene()
	{
		// Nothing is sent while logged out.
		if (GameInfo.RoleMgr.IsLogin == false)
		{
			return;
		}
		//玩家座位號、桌號
		LanmeLor.Memory.ByteArrayBuffer vBuff = new LanmeLor.Memory.ByteArrayBuffer();
		// Both values are cast to byte, so only their low 8 bits are sent; a table ID of 300 would
		// go out as 44.
		vBuff.WriteByte((byte)SB.MineSeatIdx);
		vBuff.WriteByte((byte)SB.TableID);
		GameInfo.NetMgr.SendMessage((byte)GameMessageType.BoardGameMsg, (byte)eBoardGame.Action_SicBo, vBuff);
	}
	
	//------------------------------------------
	private void Button_WelcomeMsg(object vObject)
	{
		// Confirming the welcome message has the table run DoChangeCoin, if it exists, before the
		// message closes.
		if (mSB != null)
		{
			mSB.DoChangeCoin(null);
		}
		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}
	//------------------------------------------
	private void Button_Quit(object vObject)
	{
		// Quitting goes through the table's DoQuit; without a table the button does nothing.
		if (mSB != null)
		{
			mSB.DoQuit();
		}
	}
	#endregion
}
