/*
 * Represents one row of the rank table. It caches its three labels in Awake, and each property
 * setter stores the value and, where a label exists, writes it straight to the display.
 * OUIRankDataList assigns these properties both when it creates a row and when it recycles the row
 * for another record. Rank and RankName share the rank label, so whichever is set last is the one
 * shown. Clicking the row's button asks the community manager for that player's info, unless the
 * row belongs to the local player.
 */
using UnityEngine;

public class OUIRankDataInfo : OUIBaseInfo
{
	private UILabel mUIRank;
	private UILabel mUIName;
	private UILabel mUIValue;	
	
	private string mName = string.Empty;
	private string mFBID = string.Empty;
	private string mRankName = string.Empty;
	private int mPlayerID;
	private int mRank;
	private int mValue;
	private ushort mIconID;
	private eRank mStatus;
	
	public TUI_Rank UI{
		get { return GetUI();}
	}

  /// <summary>
  /// Writes the same label as Rank; the list sets this one instead of Rank when the board is a
  /// special ranking.
  /// </summary>
  public string RankName
	{
		get { return mRankName;}
		set { SetRankName(value);}
	}	
	public int PlayerID
	{
		get { return mPlayerID;}
		set { SetPlayerID(value);}
	}
	public int Rank
	{
		get { return mRank;}
		set { SetRank(value);}
	}
	public string Name
	{
		get { return mName;}
		set { SetName(value);}
	}
	public int Value
	{
		get { return mValue;}
		set { SetValue(value);}
	}
	public string FBID
	{
		get { return mFBID;}
		set { SetFBID(value);}
	}
	public ushort IconID
	{
		get { return mIconID;}
		set { SetIconID(value);}
	}
	public eRank Status
	{
		get { return mStatus;}
		set { SetStatus(value);}
	}
	protected override void Awake()
	{
		base.Awake();		
		OUI = GameInfo.UIMgr.GetUI(eUI.Rank);		
		mUIRank = transform.Find("Rank").GetComponent<UILabel>();
		mUIName = transform.Find("Name").GetComponent<UILabel>();
		mUIValue = transform.Find("Value").GetComponent<UILabel>();		
		
		OUI.OnUIClick(transform.Find("Button").gameObject, Button_Look);
	}
	
	private TUI_Rank GetUI()
	{
		return (TUI_Rank)OUI;
	}
	private void SetRankName(string vRankName)
	{
		mRankName = vRankName;
		// If the label is missing, only the field is updated; the same pattern holds for the other
		// label setters.
		if(mUIRank != null)
			mUIRank.text = vRankName;
	}
	private void SetPlayerID(int vPlayerID)
	{
		mPlayerID = vPlayerID; 
	}
	private void SetRank(int vRank)
	{
		mRank = vRank;
		// The rank number is formatted into a localized template string rather than shown bare.
		if(mUIRank != null)
			mUIRank.text = string.Format(Const_Common.GetDataString(45558), vRank);
	}
	private void SetName(string vName)
	{
		mName = vName;
		if(mUIName != null)
			mUIName.text = vName;
	}
	private void SetValue(int vValue)
	{
		mValue = vValue;
		if(mUIValue != null)
			mUIValue.text = vValue.ToString();
	}
	private void SetFBID(string vFBID)
	{
		mFBID = vFBID;
	}
	private void SetIconID(ushort vIconID)
	{
		mIconID = vIconID;
	}
	private void SetStatus(eRank vStatus)
	{
		mStatus = vStatus;
	}
	private void Button_Look(object vObject)
	{
		// Clicking your own row does nothing.
		if(GameInfo.RoleMgr.PlayerID == mPlayerID)
			return;
		
		GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayerID);
	}
	private void Button_Watch(object vObject)
	{
    GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}
	private void Button_Talk(object vObject)
	{
		GameInfo.ChatMgr.SetPrivateData(mPlayerID, mName);
		GameInfo.UIMgr.CloseUI(eUI.Watch);
	}
	private void Button_Invite(object vObject)
	{
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayerID, mName, null));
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
}
