/*
 * Manages the scrolling community list of friends, pending confirmations or invites, reusing three
 * pooled OUIFriendInfo rows. Setting Kind requests the matching list from CommunityMgr. The reply
 * callback clears the list, updates the UI's count, adds every entry unsorted and calls Reset
 * once. OnUpdateItem copies an entry into whichever row shows it. The public Button_ methods act
 * on the search box text or post hashed HTTP requests to the web server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIFriendList : OUIBaseList
{
	private UIInput mText;
	private UILabel mLabel;

	private eFriend mKind;

	#region Property

	public TUI_Community UI { get { return GetUI(); } }

	public eFriend Kind { get { return mKind; } set { SetKind(value); } }

	#endregion

	protected override void Awake()
	{
		base.Awake();
		mUI = GameInfo.UIMgr.GetUI(eUI.Community);
		Bounds = new Vector4(0, 20, 720, 325);
		Direction = eDirection.Vertical;

		ItemCount = 3;
		ItemHeight = 106;
        ItemWidth = 710;
        FixY = 120;

		// The search box belongs to the Community UI rather than this list; supportEncoding lets
		// its label render markup such as color tags.
		mText = mUI.FindChild("Panel_Community/Container_Invites/Search/Input").GetComponent<UIInput>();
		mText.value = string.Empty;
		mLabel = mUI.FindChild("Panel_Community/Container_Invites/Search/Input/Label").GetComponent<UILabel>();
		mLabel.supportEncoding = true;
	}

	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);

		rFriend vInfo = GetInfo<rFriend>(realIndex);
		OUIFriendInfo Item = go.GetComponent<OUIFriendInfo>();
		
		if (Item != null)
		{
			// Order matters: HeadID is set before PlayerID, whose setter loads the icon from it.
			// IsSend is set before IsGet, so a collectable gift hides the send button.
			Item.Index = realIndex;
			Item.Kind = mKind;
			Item.Name = vInfo.Name;
			Item.Lv = vInfo.Lv;
			Item.FBID = vInfo.FBID;
			Item.HeadID = vInfo.IconID;
			Item.IsSend = vInfo.IsSend;
			Item.IsGet = vInfo.IsGet;
			Item.PlayerID = vInfo.PlayerID;
		}
	}

	private TUI_Community GetUI()
	{
		return (TUI_Community)mUI;
	}

	private void SetKind(eFriend vKind)
	{
		mKind = vKind;
		
		// Each kind fetches its own list, and each reply refills this same list.
		switch (mKind)
		{
			case eFriend.FRIEND:
				GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Friends(EVT_Friends));
				break;
			case eFriend.CONFIRM:
				GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Confirms(EVT_Confirms));
				break;
			case eFriend.INVITE:
				GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Invites(EVT_Invites));
				break;
		}
	}
	
	public void Add(rFriend vInfo, bool vIsSort = true)
	{
		if (mInfo == null)
		{
			mInfo = new List<object>();
		}

		mInfo.Add(vInfo);
		
		if (!CheckNeedAddItem())
		{
			if (!mWrapContent.isRepeat)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;
			}
			return;
		}
		
		GameObject Obj_Item = GameObject.Instantiate(Item) as GameObject;
		OUIFriendInfo Com_Item = Obj_Item.AddComponent<OUIFriendInfo>();

		Com_Item.List = this;
		// Same field order as OnUpdateItem, for the same reasons.
		Com_Item.Kind = mKind;
		Com_Item.Name = vInfo.Name;
		Com_Item.Lv = vInfo.Lv;
		Com_Item.FBID = vInfo.FBID;
		Com_Item.HeadID = vInfo.IconID;
		Com_Item.IsSend = vInfo.IsSend;
		Com_Item.IsGet = vInfo.IsGet;
		Com_Item.PlayerID = vInfo.PlayerID;

		Add(Com_Item, vIsSort);
	}

	public void Button_FBInvite(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Request_FBInvite());
	}

	public void Button_GetAll(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Request_GetAll());
	}

	public void Button_More(object vObject)
	{
		// Re-requests the invite list, which replaces the rows rather than appending to them.
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Invites(EVT_Invites));
	}

    public void Button_Add(object vObject)
	{
		// The search text is read as a player ID. Empty input is ignored, and with no callback the
		// list is not refreshed afterwards.
		if (mText.value == string.Empty) return;
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(Extension.ToInt(mText.value), string.Empty, null));
    }

    public void Button_Del(object vObject)
	{
		if (mText.value == string.Empty) return;
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Del(Extension.ToInt(mText.value), string.Empty, null));
	}

	//-----------------

	private void EVT_Friends(rFriendPacket vPacket)
	{
		// Clearing first means a failed reply leaves the list empty.
		Clear();
		
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			// The count is set for every kind, so it reflects whichever list was loaded last.
			UI.FriendNCount = vPacket.Friends.Length;
			for (int i = 0; i < vPacket.Friends.Length; i++)
			{
				Add(vPacket.Friends[i], false);
			}
			Reset();
		}
	}

	private void EVT_Confirms(rFriendPacket vPacket)
	{
		// Same refill as EVT_Friends.
		Clear();
		
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			UI.FriendNCount = vPacket.Friends.Length;
			for (int i = 0; i < vPacket.Friends.Length; i++)
			{
				Add(vPacket.Friends[i], false);
			}
			Reset();
		}
	}

	private void EVT_Invites(rFriendPacket vPacket)
	{
		// Same refill as EVT_Friends.
		Clear();
		
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			UI.FriendNCount = vPacket.Friends.Length;
			for (int i = 0; i < vPacket.Friends.Length; i++)
			{
				Add(vPacket.Friends[i], false);
			}
			Reset();
		}
	}

	private IEnumerator Request_GetAll()
	{
		TResObject vObject = new TResObject();
		
		string vIP = GameInfo.GameMgr.GetWebServerIP();
		int vPlayerID = GameInfo.RoleMgr.PlayerID;
		string vName = GameInfo.RoleMgr.NickName;
		// The hash is the MD5 of the player ID, the action name and a fixed suffix. The request
		// names the local player as both sender and target.
		string vHash = String.Format("{0}{1}{2}", vPlayerID, "GetAll", "<FRIEND_HASH_SALT>");
		string vPath = String.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}", vIP, vPlayerID, vPlayerID, vName, "GetAll", Extension.ToMD5(vHash));

		yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));
		
		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			// Reloads the friend list and waits for it, then shows the message for the reply's
			// result code, which indexes FRIENDMESSAGE.
			yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Friends(EVT_Friends));
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}
		// vObject is disposed whether or not the request failed.
		vObject.Dispose();
		vObject = null;
	}
	
	private IEnumerator Request_FBInvite()
	{
		TResObject vObject = new TResObject();

		// Same hashing scheme, with the player ID twice and the action "Detail".
		string vHash = String.Format("{0}{1}{2}{3}", GameInfo.RoleMgr.PlayerID, GameInfo.RoleMgr.PlayerID, "Detail", "<INVITE_HASH_SALT>");
		string vPath = String.Format("http://{0}/DC_Slot/Invited.aspx?PlayerID={1}&PlayerIDs={2}&Action={3}&Hash={4}", GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.PlayerID, GameInfo.RoleMgr.PlayerID, "Detail", Extension.ToMD5(vHash));

		yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));

		if (!vObject.IsErr)
		{
			rInvite vPacket = Tools.DeserializeObject<rInvite>(vObject.Text);
            if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
			{
				// On success, sets the invite count and moves the invite panel to its local
				// origin.
				UI.InviteNCount = vPacket.Players.Length;
				UI.Panel_Invite.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
			// The message for the result code is shown for every result, failures included.
			GameInfo.DebugMsg(Const_Common.INVITEMESSAGE[vPacket.Result.Result]);
		}
		vObject.Dispose();
		vObject = null;
	}
}
