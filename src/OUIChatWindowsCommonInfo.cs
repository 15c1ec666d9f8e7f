/*
 * Drives one row of the chat window: Awake caches the row's child labels, sprite and the name and
 * head-icon objects by path, sets starting colors, and makes clicks on the name or head request
 * that player's info. Callers fill the row through properties. ShowKind recolors labels, and Name
 * writes the name label. Kind 4 is a private message that reads PlayerID, TaName and ShowKind when
 * it formats the name, so those must be set before Name. Text and Symbol are only stored.
 */
using UnityEngine;

public class OUIChatWindowsCommonInfo : OUIBaseInfo
{
    //////////////////////////////

    protected override void Awake()
    {
        base.Awake();

        // The cast chat-window UI is needed before the OnUIClick calls below and by the Talk
        // button's UI property.
        ui = GameInfo.UIMgr.GetUI(eUI.ChatWindows);

        mChat = transform.Find("Chat").gameObject;

        mName = transform.Find("Chat/name").GetComponent<UILabel>();
        mBulletin = transform.Find("Chat/text").GetComponent<UILabel>();
        mBulletin.color = Color.black;

		mName.color = Color.white;
        mName.effectStyle = UILabel.Effect.None;
		// Same object as the mName label, kept as a GameObject so it can be a click target.
		mPanel_Name = transform.Find ("Chat/name").gameObject;
		mPanel_Head = transform.Find ("Chat/Icon/Texture").gameObject;

        mContent = transform.Find("Chat/content").GetComponent<UILabel>();
        mContent.color = Color.black;
        mSymbol = transform.Find("Chat/sprite").GetComponent<UISprite>();

		ui.OnUIClick(mPanel_Name, Button_Look, null);
		ui.OnUIClick(mPanel_Head, Button_Look, null);
    }
	/// <summary>
	/// Registers the head-icon click again. The name click is left as Awake set it.
	/// </summary>
	public void SetOnClick(){
		ui.OnUIClick(mPanel_Head, Button_Look, null);
	}
    void OnEnable()
    {

    }

    /////////////////////////////
    // 属性

    // UI

    public TUI_ChatWindows UI
    {
        get { return GetUI(); }
    }

    // Data

    public int PlayerID
    {
        get { return mPlayerID; }
        set { SetPlayerID(value); }
    }

    public string Name
    {
        get { return mNameValue; }
        set { SetName(value); }
    }

    public string TaName
    {
        get { return mNameValue2; }
        set { SetTaName(value); }
    }

    public string Text
    {
        get { return mTextValue; }
        set { SetText(value); }
    }

    public int ShowKind
    {
        get { return mShowKind; }
        set { SetShowKind(value); }
    }

    public string Symbol
    {
        get { return mSymbolNumber; }
        set { SetSymbol(value); }
    }

    public bool IsSystem
    {
        get { return mIsSystem; }
        set { mIsSystem = value; }
    }

    /////////////////////////////

    TUI_ChatWindows GetUI() { return (TUI_ChatWindows)ui; }

    void SetPlayerID(int vPlayerID) { mPlayerID = vPlayerID; }

    void SetName(string vName)
    {
        mNameValue = vName;

        // For kind 4 the name is formatted from the current PlayerID and TaName. If ShowKind is
        // set after Name, the row keeps the plain "[name]：" form.
        if (mShowKind == 4)
        {
            SetPrivateName();
            return;
        }
        if (mName != null)
        {
            mName.text = "[" + mNameValue + "]：";
        }
    }

    void SetPrivateName()
    {
        if (mName == null)
        {
            return;
        }

		string InputFormat = "[{0} {1}]：";
        // If the local player sent the message it shows the recipient, else the sender. For
        // example, PlayerID 7 equal to the local ID 7 with TaName "Bo" gives "[TO Bo]：".
        if (PlayerID == GameInfo.RoleMgr.PlayerID)
        {
            mName.text = string.Format(InputFormat, "TO", TaName);
        }
        else
        {
            mName.text = string.Format(InputFormat, "FROM", Name);
        }
    }

    void SetTaName(string vName)
    {
        mNameValue2 = vName;
    }

    void SetText(string vText)
    {
        mTextValue = vText;
    }

    void SetShowKind(int vShowKind)
    {
        mShowKind = vShowKind;

        // Kinds 2, 3 and 5 recolor only the bulletin label. Kind 4 and every other value recolor
        // the content and name labels.
        if (mShowKind == 4)
        {
            mContent.color = PrivateColor;
            mName.color = PrivateColor;
        }
        else if (mShowKind == 3 || mShowKind == 2)
        {
            mBulletin.color = BulletinColor;
        }
        // 禁言
        else if (mShowKind == 5)
        {
            mBulletin.color = MutedColor;
        }
        else
        {
            mContent.color = ChatColor;
            mName.color = ChatColor;
        }
    }

    void Button_Watch(object vObject)
    {
        // vObject has to be a boxed int, or the cast throws.
        GameInfo.CommunityMgr.Send_GetPlayerInfo((int)vObject);

        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    void Button_Talk(object vObject)
    {
        UI.PrivateButton(null);

        // Switches to the private tab first, then selects this row's player so a private chat
        // opens with them.
        UI.ChatPlayerList.Select(new rChatPlayerItem(false, mPlayerID, 0, mNameValue, false), true);

        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    void Button_Invite(object vObject)
    {
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.CommunityMgr.Request_Add(mPlayerID, mNameValue, null), null);

        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    void Button_Transfer(object vObject)
    {
        // Stops here when the phone-auth check returns true.
        if (Const_Common.CheckAskPhoneAuth()) return;

        rAllRecordType lData = new rAllRecordType();

        lData.PlayerID = GameInfo.RoleMgr.PlayerID;
        // vObject has to be a string nickname, which becomes the UserInfo target together with the
        // local player's ID.
        lData.NickName = (string)vObject;
        GameInfo.UIMgr.OpenUI<rAllRecordType>(eUI.UserInfo, lData);

        GameInfo.UIMgr.CloseUI(eUI.Watch);
    }

    void Button_Look(object vObject)
    {
        // A click on one's own message does nothing.
        if(GameInfo.RoleMgr.PlayerID == mPlayerID)
            return;
        GameInfo.CommunityMgr.Send_GetPlayerInfo(mPlayerID);
    }

    void SetSymbol(string vStr)
    {
        mSymbolNumber = vStr;
    }

    /////////////////////////////

    Color BulletinColor
    {
        get { return Color.green; }
    }

    Color ChatColor
    {
        get { return Color.yellow; }
    }

    Color PrivateColor
    {
        // Converted implicitly from Color32, so this magenta is 249/255 in red and blue.
        get { return new Color32(249, 0, 249, 255); }
    }

    Color MutedColor
    {
        get { return Color.red; }
    }

    /////////////////////////////

    GameObject mSystem;
    GameObject mChat;

    UILabel mName;
    UILabel mContent;
    UISprite mSymbol;
    UILabel mBulletin;
    string mNameValue = string.Empty;
    /// <summary>
    /// Backs TaName, the other party's name, shown after "TO" in private messages the local player
    /// sent.
    /// </summary>
    string mNameValue2 = string.Empty;
    string mTextValue = string.Empty;
    string mSymbolNumber = string.Empty;

    int mShowKind;
    int mPlayerID;
    bool mIsSystem;

	GameObject mPanel_Name;
	GameObject mPanel_Head;
}
