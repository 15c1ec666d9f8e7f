/*
 * Drives one row of the community list: it shows a player's name, level and head icon, plus the
 * action buttons that fit the row's kind. The owning list fills the row through the property
 * setters. Setting PlayerID loads the icon from the HeadID already set, so HeadID must be assigned
 * first. Buttons start CommunityMgr requests on the shared CoroutineMgr with this row's player ID
 * and name. The EVT_ callbacks then either remove the row from mList at Index or clear a gift flag
 * in both the list data and the row.
 */
using System;
using System.IO;
using UnityEngine;

public class OUIFriendInfo : OUIBaseInfo
{
	#region 變數
	
	private GameObject mButton_Del;
	private GameObject mButton_Gift;
	private GameObject mButton_Get;
	private GameObject mButton_Invite;
	private GameObject mButton_Refuse;
	private GameObject mButton_Confirm;
	
	private OUILoading mLoading;
	private UITexture mIcon;
	private UILabel mUIName;
	private UILabel mUILv;
	
	private string mName = string.Empty;
	private string mFBID = string.Empty;
	private eFriend mKind;
	private int mPlayerID;
	private int mLv;
	private UInt16 mHeadID;
	
	private bool mIsSend;
	private bool mIsGet;

	#endregion

	#region Property

	public eFriend Kind { get { return mKind; } set { SetKind(value); } }

	public int PlayerID { get { return mPlayerID; } set { SetPlayerID(value); } }

	public string Name { get { return mName; } set { SetName(value); } }

	public int Lv { get { return mLv; } set { SetLv(value); } }

	public string FBID { get { return mFBID; } set { SetFBID(value); } }

	public UInt16 HeadID { get { return mHeadID; } set { SetHeadID(value); } }

	public bool IsSend { get { return mIsSend; } set { SetIsSend(value); } }

	public bool IsGet { get { return mIsGet; } set { SetIsGet(value); } }
	
	#endregion

	/// <summary>
	/// Each child path must exist in the item prefab, or the lookup throws here. All clicks are
	/// registered through the Community UI's OnUIClick.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		mUI_Base = GameInfo.UIMgr.GetUI(eUI.Community);
		
		mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
		mUIName = transform.Find("Name").GetComponent<UILabel>();
		mUILv = transform.Find("LV").GetComponent<UILabel>();
		
		mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
		
		mButton_Del = transform.Find("Button_Del").gameObject;
		mButton_Gift = transform.Find("Button_Gift").gameObject;
		mButton_Get = transform.Find("Button_Get").gameObject;
		mButton_Invite = transform.Find("Button_Invite").gameObject;
		mButton_Refuse = transform.Find("Button_Refuse").gameObject;
		mButton_Confirm = transform.Find("Button_Confirm").gameObject;
		
		
		mUI_Base.OnUIClick(mButton_Del, new OnUIClickEvent(Button_Del));
		mUI_Base.OnUIClick(mButton_Gift, new OnUIClickEvent(Button_Gift));
		mUI_Base.OnUIClick(mButton_Get, new OnUIClickEvent(Button_Get));
		mUI_Base.OnUIClick(mButton_Invite, new OnUIClickEvent(Button_Invite));
		mUI_Base.OnUIClick(mButton_Refuse, new OnUIClickEvent(Button_Refuse));
		mUI_Base.OnUIClick(mButton_Confirm, new OnUIClickEvent(Button_Confirm));
		mUI_Base.OnUIClick(mIcon.gameObject, new OnUIClickEvent(Button_Look));
	}
	
	/// <summary>
	/// Reloads the icon on re-enable, because LoadIcon starts nothing while the object is inactive.
	/// </summary>
	private void OnEnable()
	{
		if (mIcon != null)
		{
			LoadIcon(mHeadID, SetIcon);
		}
	}
	
	private void SetKind(eFriend vKind)
	{
		mKind = vKind;
		
		// Sets delete, invite, refuse and confirm visibility per kind; any other kind leaves those
		// buttons as they were.
		switch (mKind)
		{
			case eFriend.FRIEND:
				mButton_Del.SetActive(true);
				mButton_Invite.SetActive(false);
				mButton_Refuse.SetActive(false);
				mButton_Confirm.SetActive(false);
				break;
			case eFriend.CONFIRM:
				mButton_Del.SetActive(false);
				mButton_Invite.SetActive(false);
				mButton_Refuse.SetActive(true);
				mButton_Confirm.SetActive(true);
				break;
			case eFriend.INVITE:
				mButton_Del.SetActive(false);
				mButton_Invite.SetActive(true);
				mButton_Refuse.SetActive(false);
				mButton_Confirm.SetActive(false);
				break;
		}
		
		// Get and Gift follow the current flags. The list sets Kind before IsSend and IsGet, so
		// those setters refine this afterwards.
		mButton_Get.SetActive(mIsGet);
		mButton_Gift.SetActive(mIsSend);
	}
	
	private void SetPlayerID(int vPlayerID)
	{
		mPlayerID = vPlayerID;
		
		// mIcon is assigned in Awake; until then the load is skipped.
		if (mIcon != null)
		{
			LoadIcon(mHeadID, SetIcon);
		}
	}
	
	private void SetName(string vName)
	{
		mName = vName;
		if (mUIName != null)
		{
			mUIName.text = vName;
		}
	}
	
	private void SetLv(int vLv)
	{
		mLv = vLv;
		if (mUILv != null)
		{
			mUILv.text = string.Format("LV {0}", vLv);
		}
	}
	
	private void SetFBID(string vFBID)
	{
		mFBID = vFBID;
	}
	
	private void SetIcon(Texture vTex)
	{
		if (mIcon != null)
		{
			mIcon.mainTexture = vTex;
		}
		// Hides the loading indicator even when mIcon is missing.
		mLoading.IsLoading = false;
	}

	
	private void SetHeadID(UInt16 vHeadID)
	{
		mHeadID = vHeadID;
	}
	
	private void SetIsSend(bool vIsSend)
	{
		mIsSend = vIsSend;
		
		// A row that can collect a gift never shows the send button at the same time; SetIsGet
		// enforces the same rule from its side.
		if (mButton_Gift != null)
		{
			if (mIsGet)
			{
				mButton_Gift.SetActive(false);
			}
			else
			{
				mButton_Gift.SetActive(mIsSend);
			}
		}
	}
	
	private void SetIsGet(bool vIsGet)
	{
		mIsGet = vIsGet;

		if (mButton_Get != null)
		{
			mButton_Get.SetActive(mIsGet);

            if (mIsGet)
            {
                mButton_Gift.SetActive(false);
            }
		}
	}
	
	private void Button_Del(object vObject)
	{
		// Each request handler passes mPlayerID and mName, and the matching EVT_ method handles
		// the reply.
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Del(mPlayerID, mName, EVT_Del));
	}

	private void Button_Gift(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Send(mPlayerID, mName, EVT_Send));
	}

	private void Button_Get(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Get(mPlayerID, mName, EVT_Get));
	}

	private void Button_Invite(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayerID, mName, EVT_Add));
		// Also serves as the Watch popup's invite action, so it closes that popup.
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}

	private void Button_Refuse(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Refuse(mPlayerID, mName, EVT_Refuse));
	}

	private void Button_Confirm(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Confirm(mPlayerID, mName, EVT_Confirm));
	}

	private void Button_Watch(object vObject)
	{
		// vObject must be an int player ID supplied by the Watch popup; any other type throws on
		// the cast.
		GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}

	private void Button_Talk(object vObject)
	{
		GameInfo.ChatMgr.SetPrivateData(mPlayerID, mName);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}

	private void Button_Transfer(object vObject)
	{
		if (Const_Common.CheckAskPhoneAuth())
			return;

		rAllRecordType vData = new rAllRecordType();
		vData.PlayerID = GameInfo.RoleMgr.PlayerID;
		// vObject must be a string; it becomes the nickname, paired with the local player's own
		// ID.
		vData.NickName = (WideChar16)(string)vObject;
		GameInfo.UIMgr.OpenUI<rAllRecordType>(eUI.UserInfo, vData);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}

	private void Button_Look(object vObject)
	{
		// Clicking one's own icon does nothing.
		if (GameInfo.RoleMgr.PlayerID == mPlayerID)
		{
			return;
		}
		
		// Test players skip the popup and request the player info directly.
		if (!Const_Common.CheckIsTestPlayer())
		{
			GameInfo.UIMgr.OpenUI<rUI_Watch>(eUI.Watch, new rUI_Watch(mPlayerID, mName, Button_Watch, Button_Talk, Button_Invite, Button_Transfer));
		}
		else
		{
			GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayerID);
		}
	}
	
	/// <summary>
	/// 讀取FB圖片
	/// </summary>
	/// <param name="vFBID"></param>
	/// <param name="vCallback"></param>
	private void LoadIcon(string vFBID, EVT_SetTex1 vCallback)
	{
		mIcon.mainTexture = null;
		
		if (vFBID == null || vFBID == string.Empty)
		{
			return;
		}
		mLoading.IsLoading = true;
	}
	
    /// <summary>
    /// 讀取頭像
    /// </summary>
    /// <param name="vHeadID"></param>
    /// <param name="vCallback"></param>
    private void LoadIcon(UInt16 vHeadID, EVT_SetTex1 vCallback)
	{
		mIcon.mainTexture = null;
		
		// Head ID 0 means no icon: the texture stays cleared and the indicator is not turned on.
		if (vHeadID == 0)
		{
			return;
		}
		mLoading.IsLoading = true;
		
		string Path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		// The head ID is the key into the LuckEffect table; its Icon names the texture under the
		// language-specific Lobby/Mats folder in persistent data.
		rLuckEffect Data = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vHeadID);
		
		// While the row is inactive nothing is loaded and the indicator stays on until OnEnable
		// calls LoadIcon again.
		if (gameObject.activeSelf)
		{
			GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(Path, "Mat_Luck", Data.Icon, vCallback)); 
		}
	}
	
	//--------
	
	/// <summary>
	/// 增加好友
	/// </summary>
	/// <param name="vPacket"></param>
	private void EVT_Add(rFriendPacket vPacket)
	{
		// On success the entry leaves the list and Reset rebuilds the visible items; Index must
		// still match the entry, as set by OnUpdateItem.
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			mList.Del(Index, true);
			mList.Reset();
		}
	}
	
	/// <summary>
	/// 刪除好友
	/// </summary>
	/// <param name="vPacket"></param>
	private void EVT_Del(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			// Same removal as EVT_Add.
			mList.Del(Index, true);
			mList.Reset();
		}
	}
	
	/// <summary>
	/// 贈送禮物
	/// </summary>
	/// <param name="vPacket"></param>
	private void EVT_Send(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			// Clears the send flag in the list's stored entry as well, so rebinding this index
			// later does not bring the button back, then hides the button on this row.
			rFriend RFriend = (rFriend)mList.Info[Index];
			RFriend.IsSend = false;
			mList.Info[Index] = RFriend;
			IsSend = false;
		}
	}

	/// <summary>
	/// 領取禮物
	/// </summary>
	/// <param name="vPacket"></param>
	private void EVT_Get(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			// As in EVT_Send, for the collect flag; the gift button stays hidden until IsSend is
			// set again.
			rFriend RFriend = (rFriend)mList.Info[Index];
			RFriend.IsGet = false;
			mList.Info[Index] = RFriend;
			IsGet = false;
		}
	}
	
	/// <summary>
	/// 確認邀請
	/// </summary>
	/// <param name="vPacket"></param>
	private void EVT_Confirm(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			// Same removal as EVT_Add.
			mList.Del(Index, true);
			mList.Reset();
		}
	}
	
	/// <summary>
	/// 拒絕邀請
	/// </summary>
	/// <param name="vPacket"></param>
	private void EVT_Refuse(rFriendPacket vPacket)
	{
		if (vPacket.Result.Result == Const_Packet.ePacketResult.OK)
		{
			// Same removal as EVT_Add.
			mList.Del(Index, true);
			mList.Reset();
		}
	}
}
