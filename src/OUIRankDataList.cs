/*
 * Fetches and displays one leaderboard. Setting RankNum starts the RequestRank coroutine. It posts
 * to the web server, turns the reply into rows through Add, fills the top-three podium and updates
 * the local player's own row. mIsLoading stays true for the whole request: SetRankNum ignores new
 * requests while it is set, and OUIRankItemList checks IsLoading before changing the selected tab.
 * Clicking a podium entry opens a watch popup whose buttons act on the player stored in mPlayer.
 */
using System.Collections;
using UnityEngine;

public class OUIRankDataList : OUIBaseList
{
	private bool mIsLoading;
	private int mRankNum;
	
	/// <summary>
	/// Holds the player from the last podium click; the popup callbacks read it after Button_Look
	/// has returned.
	/// </summary>
	private rRcvRank mPlayer;
	
	public TUI_Rank UI{
		get { return GetUI();}	
	}
	public bool IsLoading{
		get { return mIsLoading;}
	}
	public int RankNum
	{
		get { return mRankNum;}
		set { SetRankNum(value);}
	}
	
	protected override void Awake()
	{
		base.Awake();		
		OUI = GameInfo.UIMgr.GetUI(eUI.Rank);		
		Bounds = new Vector4(0,28,640,157.5f);		
		Direction = eDirection.Vertical;
		ItemCount = 3;
		ItemHeight = 52;
		ItemWidth = 640;	
		FixY = 80;
	}
	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rRcvRank tData = GetInfo<rRcvRank>(realIndex);
		OUIRankDataInfo tInfo = go.GetComponent<OUIRankDataInfo>();
		if(tInfo != null)
		{
			tInfo.Index = realIndex;
			tInfo.PlayerID = tData.PlayerID;
			// RequestRank sets SpecialRank before any Add, so new rows and recycled rows agree on
			// showing either a rank name or a number.
			if(UI.SpecialRank)
				tInfo.RankName = tData.RankName;
			else
				tInfo.Rank = tData.Rank;
			tInfo.Name = tData.NickName;
			tInfo.Value = tData.Value;
			tInfo.FBID = tData.FBID;
			tInfo.IconID = tData.IconID;
			tInfo.Status = (eRank)tData.RankStatus;
		}
	}

	private TUI_Rank GetUI()
	{
		return (TUI_Rank)OUI;
	}
	
	private void SetRankNum(int vRankNum)
	{
		// A selection made during a request is dropped, not queued, and mRankNum keeps the board
		// that is being loaded.
		if(mIsLoading)
			return;
		
		mRankNum = vRankNum;
		GameInfo.CoroutineMgr.StartCoroutine(RequestRank(vRankNum));
	}
	
	
	public void Add(rRcvRank vInfo, bool vIsSort = true)
	{
		if(mInfo == null)
			mInfo = new System.Collections.Generic.List<object>();
		
		mInfo.Add(vInfo);
		if(!CheckNeedAddItem())
		{
			if(!mWrapContent.isRepeat)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;				
			}
			return;		
		}
			
			
		GameObject tItem = (GameObject)Object.Instantiate(Item);
		OUIRankDataInfo tInfo = tItem.AddComponent<OUIRankDataInfo>();
		tInfo.List = this;
		tInfo.PlayerID = vInfo.PlayerID;
		if(UI.SpecialRank)
			tInfo.RankName = vInfo.RankName;
		else
			tInfo.Rank = vInfo.Rank;
		tInfo.Name = vInfo.NickName;
		tInfo.Value = vInfo.Value;
		tInfo.FBID = vInfo.FBID;
		tInfo.IconID = vInfo.IconID;
		tInfo.Status = (eRank)vInfo.RankStatus;
		Add(tInfo, vIsSort);
	}
	
	private IEnumerator RequestRank(int vRankNum)
	{
		mIsLoading = true;
		TResObject vObject = new TResObject();
		// The Hash parameter is the MD5 of the rank number followed by a fixed key string, so each
		// board number gets its own hash.
		string vHash = string.Format("{0}{1}", vRankNum, "RANK_HASH_KEY");
		string vPath = string.Empty;
		
		// LangKind 1 uses one page and every other language uses the other; both pages take the
		// same Kind and Hash.
		if(GameInfo.LangKind == 1)
			vPath = string.Format("http://{0}/DC_Slot/Top.aspx?Kind={1}&Hash={2}",GameInfo.GameMgr.GetWebServerIP(), vRankNum, vHash.ToMD5());
		else	
			vPath = string.Format("http://{0}/DC_Slot/TopEN.aspx?Kind={1}&Hash={2}",GameInfo.GameMgr.GetWebServerIP(), vRankNum, vHash.ToMD5());
		
		yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));
		
		// This is set before parsing, so Add and the self row below read the right field.
		if(vRankNum == 20 || vRankNum == 19)//兩個特殊排行榜用
			UI.SpecialRank = true;
		else
			UI.SpecialRank = false;
		
		if(!vObject.IsErr)
		{
			Clear();
			// Empties the three podium slots, so a board with fewer than three ranked entries
			// shows no leftovers from the previous board.
			for(int i = 0; i < 3; i++)
			{
                UI.SymbolAry[i].Reset();
				UI.TopName[i].text = string.Empty;
				UI.TopValue[i].text = string.Empty;
			}
			rRankPacket tData = Tools.DeserializeObject<rRankPacket>(vObject.Text);
			if(tData.Result.Result == 0)
			{
				bool vIsFound = false;
				int vIndex = 0;
				for(int i = 0; i < tData.Tops.Length; i++)
				{
					Add(tData.Tops[i], false);
					
					// If the player appears more than once, the last match wins.
					if(tData.Tops[i].PlayerID == GameInfo.RoleMgr.PlayerID)
					{
						vIsFound = true;
						vIndex = i;
					}
					
					// Only ranks 1 to 3 go on the podium, and rank r fills slot r - 1; rank 1, for
					// example, goes to slot 0. Each podium click passes the whole record to
					// Button_Look.
					if(tData.Tops[i].Rank >= 1 && tData.Tops[i].Rank <= 3)
					{
						int vSymbolIndex = tData.Tops[i].Rank - 1;
                        UI.SymbolAry[vSymbolIndex].LoadHeadPic(tData.Tops[i].PlayerID, false);
						UI.SymbolAry[vSymbolIndex].OnUIClick(Button_Look, tData.Tops[i]);
						UI.TopName[vSymbolIndex].text = tData.Tops[i].NickName;

						UI.TopValue[vSymbolIndex].text = tData.Tops[i].Value.ToString();
					}
				}
				if(vIsFound)
				{
					if(UI.SpecialRank)
						UI.Num = tData.Tops[vIndex].RankName;
					else
						UI.Num = tData.Tops[vIndex].Rank.ToString();
					
					UI.Name = tData.Tops[vIndex].NickName;
					// Kind 2 moves the name left and shows the value beside it.
					SetNamePlace(2);

					UI.Value = tData.Tops[vIndex].Value.ToString();
				}
				else
				{
					// When the player is not on the board, the row shows dashes and a localized
					// message, and the value is hidden.
					UI.Num = "-";
					UI.Name = Const_Common.GetDataString(45559);
					SetNamePlace(1);
					UI.Value = "-";
				}				
			}
			else
			{
				UI.Num = "-";
				UI.Name = Const_Common.GetDataString(45559);
				SetNamePlace(1);
				UI.Value = "-";
			}
			// The debug message is looked up by the server's Result code.
			GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.RANKMESSAGE[tData.Result.Result]));
			Reset();
		}
		else
		{
			// When the request fails, the list is emptied and the self row shows placeholders.
			Clear();
			UI.Num = "-";
			UI.Name = Const_Common.GetDataString(45559);
			SetNamePlace(1);
			UI.Value = "-";
			GameInfo.BubbleMsgMgr.AddMsg("Server No Response", "[FFFF00]", 1.0f);
		}
		// Disposing the response and clearing mIsLoading run on both the success and the error
		// path, which re-enables SetRankNum and tab changes.
		vObject.Dispose();
		vObject = null;
		mIsLoading = false;
	}
	
	private void Button_Look(object vObject) 
	{	
		mPlayer = (rRcvRank)vObject;
		// Your own entry opens nothing.
		if(GameInfo.RoleMgr.PlayerID == mPlayer.PlayerID)
			return;
		
		// Test players skip the popup and request the profile directly.
		if(!Const_Common.CheckIsTestPlayer())
		{
			GameInfo.UIMgr.OpenUI<rUI_Watch>(eUI.Watch, new rUI_Watch(mPlayer.PlayerID, mPlayer.NickName,
																		new OnUIClickEvent(Button_Watch),
																		new OnUIClickEvent(Button_Talk),
																		new OnUIClickEvent(Button_Invite),
																		new OnUIClickEvent(Button_Transfer))
			);
		}else{
			GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayer.PlayerID);
		}
	}
	private void Button_Watch(object vObject)
	{
		GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}
	private void Button_Talk(object vObject)
	{
		GameInfo.ChatMgr.SetPrivateData(mPlayer.PlayerID, mPlayer.NickName);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}
	private void Button_Invite(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayer.PlayerID, mPlayer.NickName, null));
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}
	private void Button_Transfer(object vObject)
	{
		if (Const_Common.CheckAskPhoneAuth ()) {
			return;
		}

		rAllRecordType tData = new rAllRecordType();
		tData.PlayerID = GameInfo.RoleMgr.PlayerID;
    tData.NickName = (string)vObject;
		GameInfo.UIMgr.OpenUI<rAllRecordType>(eUI.UserInfo, tData);
		
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}
	
	private void SetNamePlace(byte vKind)
	{
		// Kind 1 centres the name with MakePixelPerfect and a zero localPosition, then hides the
		// value. Any other kind places the name at x = -93 and shows the value.
		if(vKind == 1)
		{
			OUI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").GetComponent<UILabel>().MakePixelPerfect();
			OUI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").transform.localPosition = Vector3.zero;
			OUI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Value").gameObject.SetActive(false);
		}else{	
			OUI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").transform.localPosition = new Vector3(-93,0,0);
			OUI.FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Value").gameObject.SetActive(true);
		}
	}
}
