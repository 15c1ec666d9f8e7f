/*
 * Builds and runs a chat window that has two public tabs and one private tab. BuildUI first loads
 * two symbol atlases, then loads the window prefab, finds its child widgets, wires the click
 * handlers, and hands the common, private and player list components to GameInfo.ChatMgr.
 * AllButton, Button_Exchange and PrivateButton switch tabs by moving panels between x = 0 and x =
 * -2000 and by setting mTag; SendContent and sentSymbol read mTag to choose a public or a private
 * send. The two public tabs differ only in the ChannelID they set on the shared common list (1 or
 * 2). BuildUI has to finish before the other methods run, because they use the fields it fills
 * without checking them; CloseUI clears those fields again.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class TUI_ChatWindows : TUI_Base
{
    // Fields
    private int mAutoIndex;
    private GameObject mBtn_Exchange;
    /// <summary>
    /// Root of the pop-message switch; AllButton and Button_Exchange show it and PrivateButton
    /// hides it, so it is only reachable on the public tabs.
    /// </summary>
    private GameObject mBtn_MsgSwith;
    /// <summary>
    /// Index (0 or 1) of the active symbol set. It picks the atlas in mSp_Atlas and the name prefix
    /// in Const_Chat.SymbolName, and it is appended to every symbol message. Only LoadBundle and
    /// SelectSymbol change it.
    /// </summary>
    private int mSelectKind;
    /// <summary>
    /// Number of symbol slots. BuildUI and ChangeSymbol look up children Symbol00 through Symbol08
    /// from this count, so the prefab must hold that many.
    /// </summary>
    private int mSymbolCount = 9;
    /// <summary>
    /// Two sprites that only carry the atlases loaded in LoadBundle; ChangeSymbol copies their
    /// atlas onto the visible slots.
    /// </summary>
    private UISprite[] mSp_Atlas;
    /// <summary>
    /// Visible symbol slot sprites; ChangeSymbol sets their atlas and sprite name again whenever
    /// the set changes.
    /// </summary>
    private UISprite[] mSp_Symbol;
    /// <summary>
    /// Backgrounds of the two symbol-set tabs; SelectSymbol swaps them between the A and B sprite
    /// variants.
    /// </summary>
    private UISprite[] mSp_Select;

    //Windows
    private GameObject mPanel_Chatwindows;

    //Panels
    private GameObject mPanel_SymbolMenu;
    private GameObject mPanel_Private;
    private GameObject mPanel_privateList;
    /// <summary>
    /// Panel for the channel 1 tab; AllButton places it at x = 0 and the other tabs move it to x =
    /// -2000.
    /// </summary>
    private GameObject mPanel_Common;
    /// <summary>
    /// Panel for the channel 2 tab shown by Button_Exchange.
    /// </summary>
    private GameObject mPanel_Common2;
    private GameObject mPanel_CommonList;
    private GameObject mPanel_Player;
    private GameObject mPanel_PlayerList;
    private GameObject mItemPlayer;
    private GameObject mPanel_PopList;
    /// <summary>
    /// Holds the shared public input and send button, so it is shown with both public tabs and
    /// moved away for the private tab.
    /// </summary>
    private GameObject mPanel_ButtonMgr;
    /// <summary>
    /// Activated with the symbol menu; clicking it calls SymbolButton, which closes the menu.
    /// </summary>
    private GameObject mPanel_SymbolMask;
    private GameObject mPanel_Symbol;

    //Button
    private GameObject mBtn_Exit;
    private GameObject mBtn_CommonSend;
    private GameObject mBtn_PrivateSend;
    private GameObject mBtn_All;
    private GameObject mBtn_Private;
    private GameObject mBtn_CommonSymbol;
    private GameObject mBtn_PrivateSymbol;

    //Label
    private UILabel mLbl_PrivateButton;
    private UILabel mLbl_AllButton;
    private UILabel mLbl_PrivateTarget;
    private UILabel mLbl_ExchangeButton;

    //UIInput
    private UIInput mInput_Common;
    private UIInput mInput_Private;

    //Sprite
    private GameObject mBtn_MsgSwithBg;
    private UISprite mSp_Swith;
    private UISprite mSp_privateButton;
    private UISprite mSp_AllButton;
    private UISprite mSp_ExchangeButton;
    private UISprite mSp_PrivateRed_dog;


    //List
    private OUIChatWindowsCommonList mCommonList;
    private OUIChatWindowsPlayerList mPlayerList;
    private OUIChatWindowsPrivateList mPrivateList;
    /// <summary>
    /// Collider of the player list button. It is resized each time the list slides, so its
    /// clickable width follows the panel: 680 wide when open, 50 when closed.
    /// </summary>
    private BoxCollider mBox_PlayerList;

    //PopupList
    private UIPopupList mPopupList;

    //bool
    private bool bIsOpenSymbol;
    /// <summary>
    /// Tracks whether the player list is slid open. PlayerListButton toggles it, and
    /// PlayerListAutoHide checks it so that it never reopens a closed list.
    /// </summary>
    private bool bIsOpenPlayerList;

    /// <summary>
    /// Filled by CheckCanSend when sending is refused, and placed in front of the refusal bubble
    /// text.
    /// </summary>
    private string mGameName = string.Empty;

    /// <summary>
    /// One-shot flag. When it is true, the next PlayerListButton call forces the list closed,
    /// resets its scroll and clears the flag. BuildUI sets it before a Kind 2 open so that
    /// PrivateButton closes the list instead of opening it.
    /// </summary>
    private bool bDontOpen;
    /// <summary>
    /// Only read and written through FirstOpen; nothing in this class acts on it.
    /// </summary>
    private bool bFirsteOpen = true;
    /// <summary>
    /// True while the window is shown. ShowWindow uses it to set OPEN on the private list only when
    /// the window goes from closed to open.
    /// </summary>
    private bool bOpenChatWindow;
    /// <summary>
    /// Set once UiWidgetInit has set up the anchors, so SetUiWidget runs that setup at most once.
    /// </summary>
    private bool bWidgetFinish;
    /// <summary>
    /// Makes the body of LoadMask run only once per instance.
    /// </summary>
    private bool bLoadMask;

    /// <summary>
    /// 1 for both public tabs and 2 for the private tab; read through Tag when sending.
    /// PrivateButton also compares against the old value to detect entry from another tab.
    /// </summary>
    private int mTag = 1;
    /// <summary>
    /// Anchored container widget that SetUiWidget and UiWidgetInit configure and enable.
    /// </summary>
    private UIWidget mUiWidget;



    // Methods
    public TUI_ChatWindows(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Every reference starts null; BuildUI fills them after the prefab loads.
        this.mPanel_Chatwindows = null;
        this.mPanel_Common = null;
        this.mPanel_Common2 = null;
        this.mPanel_Private = null;
        this.mPanel_SymbolMenu = null;
        this.mPanel_privateList = null;
        this.mPanel_CommonList = null;
        this.mPanel_PopList = null;
        this.mPanel_Player = null;
        this.mPanel_PlayerList = null;
        this.mBtn_Exit = null;
        this.mBtn_CommonSymbol = null;
        this.mBtn_CommonSend = null;
        this.mBtn_All = null;
        this.mBtn_Private = null;
        this.mBtn_PrivateSymbol = null;
        this.mBtn_PrivateSend = null;
        this.mBtn_MsgSwith = null;
        this.mSp_Swith = null;
        this.mPanel_ButtonMgr = null;
        this.mLbl_PrivateButton = null;
        this.mLbl_AllButton = null;
        this.mLbl_PrivateTarget = null;
        this.mSp_privateButton = null;
        this.mSp_AllButton = null;
        this.mSp_Atlas = null;
        this.mSp_PrivateRed_dog = null;
        this.mInput_Common = null;
        this.mInput_Private = null;
        this.mCommonList = null;
        this.mPlayerList = null;
        this.mPrivateList = null;
        this.mItemPlayer = null;
        this.mPopupList = null;
        this.mPanel_SymbolMask = null;
        this.mPanel_Symbol = null;
        this.mBox_PlayerList = null;
        this.mSp_Symbol = null;
        this.mBtn_Exchange = null;
        this.mSp_ExchangeButton = null;
        this.mLbl_ExchangeButton = null;
        this.mUiWidget = null;
    }

    /// <summary>
    /// Write-only; forwards to SetPriReddogVisible, which shows or hides the Red_dog sprite on the
    /// private tab button.
    /// </summary>
    public bool PriReddogVisible
    {
        set
        {
            this.SetPriReddogVisible(value);
        }
    }

    public int Tag
    {
        get
        {
            return this.mTag;
        }
    }
    public OUIChatWindowsPlayerList ChatPlayerList
    {
        get
        {
            return this.mPlayerList;
        }
    }

    public OUIChatWindowsPrivateList ChatPrivateList
    {
        get
        {
            return this.mPrivateList;
        }
    }
    /// <summary>
    /// Write-only setter for bDontOpen, so assigning true makes the next PlayerListButton call
    /// close the list instead of toggling it.
    /// </summary>
    public bool SetOpen
    {
        set
        {
            this.bDontOpen = value;
        }
    }

    public bool IsOpenPlayerList
    {
        get
        {
            return this.bIsOpenPlayerList;
        }
    }
    public UIPopupList PopupList
    {
        get
        {
            return this.mPopupList;
        }
    }

    public bool OpenChatWindow
    {
        get
        {
            return this.bOpenChatWindow;
        }
    }
    public int SelectKind
    {
        get
        {
            return this.mSelectKind;
        }
    }

    public UISprite[] Sp_Atlas
    {
        get
        {
            return this.mSp_Atlas;
        }
    }

    public UIWidget UiWidget
    {
        get
        {
            return this.mUiWidget;
        }
    }

    /// <summary>
    /// Stored only; other classes may read or set it, but nothing here uses the value.
    /// </summary>
    public bool FirstOpen
    {
        get
        {
            return this.bFirsteOpen;
        }
        set
        {
            this.bFirsteOpen = value;
        }
    }


    /// <summary>
    /// Drops the references that BuildUI set, then lets the base class close. After this, methods
    /// such as ShowWindow or the click handlers would dereference null fields, so they must not run
    /// until BuildUI runs again.
    /// </summary>
    public override void CloseUI()
    {
        this.mPanel_Chatwindows = null;
        this.mPanel_Common = null;
        this.mPanel_Private = null;
        this.mPanel_SymbolMenu = null;
        this.mPanel_privateList = null;
        this.mPanel_PopList = null;
        this.mPanel_CommonList = null;
        this.mPanel_Common2 = null;
        this.mPanel_Player = null;
        this.mPanel_PlayerList = null;
        this.mBtn_Exit = null;
        this.mBtn_CommonSymbol = null;
        this.mBtn_CommonSend = null;
        this.mBtn_All = null;
        this.mBtn_Private = null;
        this.mBtn_PrivateSymbol = null;
        this.mBtn_PrivateSend = null;
        this.mBtn_MsgSwith = null;
        this.mSp_Swith = null;
        this.mPanel_ButtonMgr = null;
        this.mLbl_PrivateButton = null;
        this.mLbl_AllButton = null;
        this.mLbl_PrivateTarget = null;
        this.mSp_privateButton = null;
        this.mSp_AllButton = null;
        this.mSp_Atlas = null;
        this.mSp_PrivateRed_dog = null;
        this.mInput_Common = null;
        this.mInput_Private = null;
        this.mCommonList = null;
        this.mPanel_SymbolMask = null;
        this.mPlayerList = null;
        this.mPrivateList = null;
        this.mPopupList = null;
        this.mItemPlayer = null;
        this.mBox_PlayerList = null;
        this.mPanel_Symbol = null;
        this.mSp_Symbol = null;
        this.mBtn_Exchange = null;
        this.mSp_ExchangeButton = null;
        this.mLbl_ExchangeButton = null;
        this.mUiWidget = null;
        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // The atlases must be loaded before setup, because ChangeSymbol at the end of setup reads
        // mSp_Atlas.
        yield return GameInfo.CoroutineMgr.StartCoroutine(this.LoadBundle(), null);
        this.mShell = vShell;
        // The generic value is boxed to object so it can be cast to rChat; any other type makes
        // the cast throw.
        object zValue = vValue; 
        rChat vData = (rChat)zValue; 

        TResObject vObject = new TResObject();
        //載入Prefab
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        // At this point mPanel_Chatwindows is still null. Passing false skips LoadMask's tween
        // branch, so the call only hides the small chat and sets bLoadMask.
        if (vData.Open)
        {
            this.LoadMask(0, false);
        }
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ChatWindows", vObject, true), null);
        this.mPanel_Chatwindows = vObject.Obj as GameObject;
        // All child lookups and handler wiring are inside this check.
        if (this.mPanel_Chatwindows != null)
        {
            this.AddToBone(this.mPanel_Chatwindows, string.Empty, eBone.Orginal);
            // When opened directly, the widget is set up and enabled now; otherwise its anchors
            // are set up but it stays disabled until a later SetUiWidget(true).
            if (vData.Open)
            {
                this.SetUiWidget(true);
            }
            else
            {
                this.UiWidgetInit(false);
            }
            this.mPanel_SymbolMenu = this.FindChild("Panel_ChatWindows/Container/Panel_Symbol");
            this.mPanel_Private = this.FindChild("Panel_ChatWindows/Container/Panel_Private");
            this.mPanel_Common = this.FindChild("Panel_ChatWindows/Container/Panel_Common1");
            this.mPanel_Common2 = this.FindChild("Panel_ChatWindows/Container/Panel_Common2");
            this.mPanel_CommonList = this.FindChild("Panel_ChatWindows/Container/Panel_Common1/ChatWindow");
            this.mPanel_privateList = this.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatWindow");
            this.mPanel_Player = this.FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList/Panel_Player");
            this.mPanel_PlayerList = this.FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList");
            this.mPanel_PopList = this.FindChild("Panel_ChatWindows/Container/Panel_PopupList");
            this.mPanel_ButtonMgr = this.FindChild("Panel_ChatWindows/Container/ButtonMgr");
            this.mPanel_SymbolMask = this.FindChild("Panel_ChatWindows/Container/Panel_Symbol/SymbolMask");
            this.mPanel_Symbol = this.FindChild("Panel_ChatWindows/Container/Panel_Symbol/Item");
            this.mLbl_AllButton = this.FindChild("Panel_ChatWindows/Container/Button_All/Label").GetComponent<UILabel>();
            this.mLbl_PrivateButton = this.FindChild("Panel_ChatWindows/Container/Button_Private/Label").GetComponent<UILabel>();
            this.mLbl_PrivateTarget = this.FindChild("Panel_ChatWindows/Container/Panel_Private/Target").GetComponent<UILabel>();
            this.mLbl_ExchangeButton = this.FindChild("Panel_ChatWindows/Container/Button_Exchange/Label").GetComponent<UILabel>();
            // Tab labels use an NGUI colour prefix: white for the active tab, [C3C3C3] for
            // inactive tabs.
            this.mLbl_ExchangeButton.text = "[FFFFFF]" + Const_Common.GetDataString(45142);
            this.mLbl_ExchangeButton.MakePixelPerfect();
            this.mLbl_PrivateTarget.text = string.Empty;
            this.mSp_privateButton = this.FindChild("Panel_ChatWindows/Container/Button_Private/background").GetComponent<UISprite>();
            this.mSp_AllButton = this.FindChild("Panel_ChatWindows/Container/Button_All/background").GetComponent<UISprite>();
            this.mSp_PrivateRed_dog = this.FindChild("Panel_ChatWindows/Container/Button_Private/Red_dog").GetComponent<UISprite>();
            this.mSp_PrivateRed_dog.enabled = false;
            this.mSp_ExchangeButton = this.FindChild("Panel_ChatWindows/Container/Button_Exchange/background").GetComponent<UISprite>();
            // Starts the Red_dog sprite in the state ChatMgr already holds for received private
            // messages.
            if (GameInfo.ChatMgr != null)
            {
                this.mSp_PrivateRed_dog.enabled = GameInfo.ChatMgr.IsGetPrivateMsg;
            }
            this.mInput_Common = this.FindChild("Panel_ChatWindows/Container/ButtonMgr/ChatInput").GetComponent<UIInput>();
            this.mInput_Common.activeTextColor = Color.black;
            this.mInput_Common.caretColor = Color.black;
            this.mInput_Common.label.effectStyle = UILabel.Effect.None;
            this.mInput_Private = this.FindChild("Panel_ChatWindows/Container/Panel_Private/ChatInput").GetComponent<UIInput>();
            this.mInput_Private.activeTextColor = Color.black;
            this.mInput_Private.caretColor = Color.black;
            this.mInput_Private.label.effectStyle = UILabel.Effect.None;



            this.mBtn_Exit = this.FindChild("Panel_ChatWindows/Container/Button_Back");
            this.mBtn_CommonSend = this.FindChild("Panel_ChatWindows/Container/ButtonMgr/Button_Send");
            this.mBtn_CommonSymbol = this.FindChild("Panel_ChatWindows/Container/ButtonMgr/Symbol_Button");
            this.mBtn_PrivateSymbol = this.FindChild("Panel_ChatWindows/Container/Panel_Private/Symbol_Button");
            this.mBtn_PrivateSend = this.FindChild("Panel_ChatWindows/Container/Panel_Private/Button_Send");
            this.mBtn_All = this.FindChild("Panel_ChatWindows/Container/Button_All");
            this.mBtn_Private = this.FindChild("Panel_ChatWindows/Container/Button_Private");
            this.mBtn_Exchange = this.FindChild("Panel_ChatWindows/Container/Button_Exchange");
            this.mBtn_MsgSwith = this.FindChild("Panel_ChatWindows/Container/Button_Switch");

            this.mBtn_MsgSwithBg = this.FindChild("Panel_ChatWindows/Container/Button_Switch/Background");
            this.mSp_Swith = this.FindChild("Panel_ChatWindows/Container/Button_Switch/Background").GetComponent<UISprite>();
            // Below VIP level 4 the hide flag is forced off, so the switch sprite set next always
            // shows closed for such players.
            if (GameInfo.RoleMgr.VIPLevel < 4)
                GameInfo.ChatMgr.bIsHidePopMsg = false;
            if (!GameInfo.ChatMgr.bIsHidePopMsg)
            {
                this.mSp_Swith.spriteName = "switch_close";
            }
            else
            {
                this.mSp_Swith.spriteName = "switch_open";
            }
            // For LangKind 2 the switch background is moved to x = 200.
            if (GameInfo.LangKind == 2)
                this.mBtn_MsgSwithBg.transform.localPosition = new Vector3(200, 0);


            this.mBox_PlayerList = this.FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList/Button_Player").GetComponent<BoxCollider>();
            // The frame sprite name carries the language suffix, e.g. "PlayerList_frame" plus
            // RoleMgr.LanguageString.
            this.FindChild("Panel_ChatWindows/Container/Panel_Private/PlayerList/Button_Player/Background").GetComponent<UISprite>().spriteName ="PlayerList_frame" + GameInfo.RoleMgr.LanguageString;

            // bIsOpenSymbol is false at this point, so the symbol menu starts hidden.
            this.mPanel_SymbolMenu.SetActive(this.bIsOpenSymbol);
            this.mLbl_PrivateButton.text = "[C3C3C3]" + Const_Common.GetDataString(45141);
            this.mLbl_PrivateButton.MakePixelPerfect();
            this.mLbl_AllButton.text = "[FFFFFF]" + Const_Common.GetDataString(45140);
            this.mLbl_AllButton.MakePixelPerfect();

            this.mLbl_AllButton.effectStyle = UILabel.Effect.Outline8;
            this.mLbl_PrivateButton.effectStyle = UILabel.Effect.Outline8;

            this.mSp_privateButton.spriteName = "nickname_gray";
            this.mSp_AllButton.spriteName = "nickname_bg";
            this.mPanel_SymbolMask.SetActive(false);
            this.mItemPlayer = this.FindChild("Panel_ChatWindows/Container/Item_Player");
            this.mPopupList = this.FindChild("Panel_ChatWindows/Container/Panel_PopupList/Popup_List").GetComponent<UIPopupList>();
            // Sort runs on every popup selection change; MoveButton later deactivates the popup.
            EventDelegate.Add(this.mPopupList.onChange, new EventDelegate.Callback(this.Sort));
            this.mPopupList.fontSize = 26;
            // The list components are added at runtime and then registered with ChatMgr (lines
            // below). Other methods reach the common list through GameInfo.ChatMgr.CommonChatList,
            // which is this same object.
            this.mCommonList = this.mPanel_CommonList.AddComponent<OUIChatWindowsCommonList>();
            this.mLbl_AllButton.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
          
            this.mCommonList.setFont(this.mLbl_AllButton.trueTypeFont);
            this.mCommonList.SetButton(0);

            this.mPrivateList = this.mPanel_privateList.AddComponent<OUIChatWindowsPrivateList>();
            this.mLbl_PrivateButton.bitmapFont = GameInfo.GameMgr.Word_Chinese01;

            this.mPrivateList.setFont(this.mLbl_AllButton.trueTypeFont);


            // The player list gets the Item_Player child, which it can copy for each entry.
            this.mPlayerList = this.mPanel_Player.AddComponent<OUIChatWindowsPlayerList>();
            this.mPlayerList.Item = this.mItemPlayer;
            GameInfo.ChatMgr.ChatPlayerList = this.mPlayerList;
            GameInfo.ChatMgr.CommonChatList = this.mCommonList;
            GameInfo.ChatMgr.PrivateChatList = this.mPrivateList;

            // Both symbol buttons and the mask share SymbolButton, and both send buttons share
            // SendContent; the handlers tell the tabs apart through mTag.
            this.OnUIClick(this.mBtn_Exit, Exit, null);
            this.OnUIClick(this.mBtn_CommonSymbol, SymbolButton, null);
            this.OnUIClick(this.mBtn_All, AllButton, null);
            this.OnUIClick(this.mBtn_Private, PrivateButton, null);
            this.OnUIClick(this.mBtn_CommonSend, SendContent, null);
            this.OnUIClick(this.mBtn_PrivateSend, SendContent, null);
            this.OnUIClick(this.mBtn_PrivateSymbol, SymbolButton, null);
            this.OnUIClick(this.mBox_PlayerList.gameObject, PlayerListButton, null);
            this.OnUIClick(this.mBtn_MsgSwithBg, SwitchButton, null);
            this.OnUIClick(this.mPanel_SymbolMask, SymbolButton, null);
            this.OnUIClick("Panel_ChatWindows/Container/Panel_Private/PlayerList/Button_Player", PlayerListButton, null);
            this.OnUIClick(this.mBtn_Exchange, Button_Exchange, null);

            // Each symbol-set tab passes its index j as the click argument; SelectSymbol unboxes
            // it back to an int.
            this.mSp_Select = new UISprite[2];
            for (int j = 0; j < 2; j++)
            {
                this.OnUIClick("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button" + j, SelectSymbol, j);
                this.mSp_Select[j] = this.FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button" + j + "/background").GetComponent<UISprite>();
            }
            // For any LangKind other than 1, only the first set tab stays: it moves to
            // Const_Chat.SymbolPos[0] and the second is hidden.
            if (GameInfo.LangKind != 1)
            {
                this.FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button0").transform.localPosition = (Vector3)Const_Chat.SymbolPos[0];
                this.FindChild("Panel_ChatWindows/Container/Panel_Symbol/Button_Select/Button1").gameObject.SetActive(false);
            }
            // Slot keys are zero-padded. For i = 3 the child is "Symbol03", and its click argument
            // "@03" is what sentSymbol sends, followed by mSelectKind.
            this.mSp_Symbol = new UISprite[this.mSymbolCount];
            for (int i = 0; i < this.mSymbolCount; i++)
            {
                string key = string.Empty;
                if (i < 10)
                {
                    key = "0" + i.ToString();
                }
                else
                {
                    key = i.ToString();
                }
                this.mSp_Symbol[i] = this.FindChild("Panel_ChatWindows/Container/Panel_Symbol/Item/Symbol" + key + "/background").GetComponent<UISprite>();
                this.OnUIClick("Panel_ChatWindows/Container/Panel_Symbol/Item/Symbol" + key, sentSymbol, "@" + key);
            }
            // Fills the slots from set mSelectKind, which LoadBundle reset to 0.
            this.ChangeSymbol();
            this.SetWords();
        }

        #region 聊天界面Button
        // Kind 1 opens the public tab. Kind 2 opens the private tab with the given player
        // preselected. Any other kind keeps the prefab's initial layout with mTag 1.
        if (vData.Kind == 1)
            this.AllButton(null);
        else if (vData.Kind == 2)
        {
            // Makes the PlayerListButton call inside PrivateButton close the list and reset its
            // scroll rather than open it.
            this.bDontOpen = true;
            this.PrivateButton(null);
            this.mPlayerList.Select(new rChatPlayerItem(false, vData.PlayerID, 0, vData.Name, false), true);
        }
        #endregion

        // Tab positions are fixed after the Kind handling; MoveButton also hides the channel
        // popup.
        this.MoveButton();
        this.SetEventMask(this.mPanel_Chatwindows);
        this.SetDepth(this.mShell);
        this.mUIMgr.HideLoading(this.mShell);
        vObject.Dispose();
        vObject = null;
        // A window built closed is placed at (20000, 20000) instead of being destroyed, and
        // bOpenChatWindow stays false.
        if (!vData.Open)
        {
            this.mPanel_Chatwindows.transform.localPosition = new Vector3(20000f, 20000, 0f);
        }
        else if (GameInfo.ChatMgr != null)
        {
            // Opening directly replaces the small chat, which Exit shows again.
            GameInfo.ChatMgr.Chat.Hide();
            this.bOpenChatWindow = true;
            
        }

        // If the root has a collider, it is widened to 3000 by 3000 units.
        BoxCollider vBox = this.mPanel_Chatwindows.GetComponent<BoxCollider>();
        if (vBox != null)
        {
            vBox.size = new Vector2(3000, 3000);
        }
    }

    /// <summary>
    /// Needs the two send buttons found earlier; both get the same data string 45148.
    /// </summary>
    private void SetWords()
    {
        FindChild("Panel_ChatWindows/Container/Button_Switch/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(45147);
        mBtn_CommonSend.transform.FindChild("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45148);
        mBtn_PrivateSend.transform.FindChild("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45148);
    }

    /// <summary>
    /// Hides the window with 0.1-second tweens: the scale goes to zero, and the position goes to
    /// the small chat container offset by (-195, -40), or to (-480, -300) when there is no small
    /// chat. For example, a container at (100, 50) gives a target of (-95, 10). The list flags set
    /// here are the ones ShowWindow sets back.
    /// </summary>
    public void Exit(object vObject)
    {
        SetUiWidget(false);
        TweenScale.Begin(this.mPanel_Chatwindows, 0.1f, new Vector3(0f, 0f, 0f));
        if (GameInfo.ChatMgr.Chat != null)
        {
            GameInfo.ChatMgr.Chat.Show();

            Vector3 v1 = GameInfo.ChatMgr.Chat.Container.localPosition;
            TweenPosition.Begin(this.mPanel_Chatwindows, 0.1f, new Vector3(v1.x - 195, v1.y - 40));
        }
        else
        {
            TweenPosition.Begin(this.mPanel_Chatwindows, 0.1f, new Vector3(-480f, -300f, 0f));
        }
        this.mPrivateList.CLOSE = true;
        this.mPrivateList.ReTable = false;
        this.mCommonList.ReTable = false;
        this.bOpenChatWindow = false;
    }

    /// <summary>
    /// Scrolls both common tables to value 1 after repositioning them, and hides the small chat.
    /// OPEN on the private list is set only on a transition from closed, then both lists get
    /// ReTable again.
    /// </summary>
    public void ShowWindow()
    {
        if (this.mCommonList != null)
        {
            for (int i = 0; i < 2; i++)
            {
                this.mCommonList.Table[i].Reposition();
                this.mCommonList.ScrollBar[i].value = 1;
            }
            
        }
        if (GameInfo.ChatMgr.Chat != null)
            GameInfo.ChatMgr.Chat.Hide();
        if (!this.bOpenChatWindow)
        {
            this.mPrivateList.OPEN = true;
        }
        this.mPrivateList.ReTable = true;
        this.mCommonList.ReTable = true;
        this.bOpenChatWindow = true;
    }

    /// <summary>
    /// Below VIP level 4 it opens an upgrade dialog built from data strings and VIPNAME[4], and
    /// leaves the flag untouched. Otherwise it flips ChatMgr.bIsHidePopMsg and shows "switch_open"
    /// when hiding is on and "switch_close" when it is off.
    /// </summary>
    public void SwitchButton(object vObject)
    {
        if (GameInfo.RoleMgr.VIPLevel < 4)
        {
            int level = 4;
            string str = Const_Common.GetDataString(60004) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[level]) + "」?";
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003), str, 0, Const_Common.Button_OpenVipDetail, Const_Common.Button_OpenShop, "VIP特權", "前往升級", true, 0f, null));
        }
        else
        {
            if (!GameInfo.ChatMgr.bIsHidePopMsg)
            {
                GameInfo.ChatMgr.bIsHidePopMsg = true;
                this.mSp_Swith.spriteName = "switch_open";
            }
            else
            {
                GameInfo.ChatMgr.bIsHidePopMsg = false;
                this.mSp_Swith.spriteName = "switch_close";
            }
        }
    }

    /// <summary>
    /// Toggles from bIsOpenSymbol rather than from activeSelf, so every path that hides the menu
    /// must also clear that flag, as AllButton, PrivateButton and sentSymbol do. The mask follows
    /// the menu's active state.
    /// </summary>
    public void SymbolButton(object vObject)
    {
        this.mPanel_SymbolMenu.SetActive(!this.bIsOpenSymbol);
        if (this.mPanel_SymbolMenu.activeSelf)
        {
            this.mPanel_SymbolMask.SetActive(true);
        }
        else
        {
            this.mPanel_SymbolMask.SetActive(false);
        }
        

        this.bIsOpenSymbol = !this.bIsOpenSymbol;
    }

    /// <summary>
    /// Shows the channel 1 public tab: it highlights the All tab, greys the others, and sets
    /// ChannelID 1 on the shared common list.
    /// </summary>
    public void AllButton(object vObject)
    {
        this.mLbl_PrivateButton.text = "[C3C3C3]" + Const_Common.GetDataString(45141);
        this.mLbl_AllButton.text = "[FFFFFF]" + Const_Common.GetDataString(45140);
        this.mLbl_ExchangeButton.text = "[C3C3C3]" + Const_Common.GetDataString(45142);
        this.mSp_privateButton.spriteName = "nickname_gray";
        this.mSp_AllButton.spriteName = "nickname_bg";
        this.mSp_ExchangeButton.spriteName = "nickname_gray";

        this.mBtn_MsgSwith.SetActive(true);
        GameInfo.ChatMgr.CommonChatList.ChannelID = 1;

        this.mPanel_Private.transform.localPosition = new Vector3(-2000, 0, 0);
        this.mPanel_Common2.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        this.mPanel_Common.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.mPanel_ButtonMgr.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.mTag = 1;
        // Closing the tab's symbol menu also clears its flag (next line), which keeps
        // SymbolButton's toggle in step.
        this.mPanel_SymbolMenu.SetActive(false);
        if (this.bIsOpenSymbol)
        {
            this.bIsOpenSymbol = false;
        }
        // Only the flag is cleared here; the player list panel is not tweened, so the next
        // PlayerListButton call will open it.
        if (bIsOpenPlayerList)
        {
            this.bIsOpenPlayerList = !this.bIsOpenPlayerList;
        }
    }

    /// <summary>
    /// Shows the private tab and moves both public panels and the shared input to x = -2000.
    /// </summary>
    public void PrivateButton(object vObject)
    {
        this.mLbl_PrivateButton.text = "[FFFFFF]" + Const_Common.GetDataString(45141);
        this.mLbl_AllButton.text = "[C3C3C3]" + Const_Common.GetDataString(45140);
        this.mLbl_ExchangeButton.text = "[C3C3C3]" + Const_Common.GetDataString(45142);
        this.mSp_privateButton.spriteName = "nickname_bg";
        this.mSp_AllButton.spriteName = "nickname_gray";
        this.mSp_ExchangeButton.spriteName = "nickname_gray";
        this.mBtn_MsgSwith.SetActive(false);
        this.mPanel_Private.transform.localPosition = new Vector3(0f, 0f, 0f);

        this.mPanel_Common.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        this.mPanel_Common2.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        this.mPanel_ButtonMgr.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        // Toggles the list only when arriving from another tab. Normally this opens the list; with
        // bDontOpen set it closes it. A repeated press on the private tab skips the toggle but
        // still restarts the auto-hide below.
        if (mTag != 2)
            PlayerListButton(null);
        mTag = 2;
        this.mPanel_SymbolMenu.SetActive(false);
        if (this.bIsOpenSymbol)
        {
            this.bIsOpenSymbol = false;
        }
        // The new counter value replaces any earlier pending auto-hide, whose coroutine then does
        // nothing.
        this.mAutoIndex++;
        GameInfo.CoroutineMgr.StartCoroutine(this.PlayerListAutoHide(this.mAutoIndex), null);
        // Opening the private tab clears the Red_dog marker.
        this.SetPriReddogVisible(false);
    }

    /// <summary>
    /// Sends the typed message on the current tab; the input is cleared only after a send.
    /// </summary>
    private void SendContent(object vObject)
    {
        // A true result from CheckAskPhoneAuth stops the send on both tabs.
        if (Const_Common.CheckAskPhoneAuth())
        {
            return;
        }
        switch (this.Tag)
        {
            case 1:
                // Empty public input is ignored. Without phone auth, a MasterID of 0 triggers the
                // auth request instead of sending.
                if (string.IsNullOrEmpty(this.mInput_Common.value))
                {
                    return;
                }
                if (!Const_Common.CheckIsPhoneAuth())
                {
                    if (GameInfo.RoleMgr.OD.MasterID == 0)
                    {
                        Const_Common.AskPhoneAuth();
                        return;
                    }
                }
                string st = this.mInput_Common.value.ToString();
                // Keeps the first 50 UTF-16 characters; a 60-character input sends characters 0 to
                // 49.
                if (st.Length > 50)
                {
                    string outstring = string.Empty;
                    char[] charArray = st.ToCharArray();
                    for (int i = 0; i < 50; i++)
                        outstring += charArray[i].ToString();
                    st = outstring;
                }
                GameInfo.ChatMgr.Send_PublicMsg(st);
                this.mInput_Common.value = string.Empty;
                break;
            case 2:
                // A private send needs a selected player and CheckCanSend to pass; on refusal a
                // yellow bubble shows mGameName plus data string 45143.
                if (this.mPlayerList.Selected == null)
                {
                    return;
                }
                if (!CheckCanSend())
                {
                    GameInfo.BubbleMsgMgr.AddMsg(mGameName + Const_Common.GetDataString(45143), "[FFFF00]", 1f);
                    return;
                }
                int pID = this.mPlayerList.Selected.PlayerID;
                if (string.IsNullOrEmpty(this.mInput_Private.value))
                {
                    return;
                }
                string msg = this.mInput_Private.value.ToString();
                // Same 50-character cut as the public branch.
                if (msg.Length > 50)
                {
                    string outstring = string.Empty;
                    char[] charArray = msg.ToCharArray();
                    for (int i = 0; i < 50; i++)
                        outstring += charArray[i].ToString();
                    msg = outstring;
                }
                GameInfo.ChatMgr.Send_PrivateMsg(pID, msg);
                this.mInput_Private.value = string.Empty;
                break;
        }
    }

    private void sentSymbol(object vObject)
    {
        // On the auth check the menu is closed before returning, so the flag stays in step.
        if (Const_Common.CheckAskPhoneAuth())
        {
            mPanel_SymbolMenu.SetActive(false);
            this.bIsOpenSymbol = false;
            return;
        }
        switch (this.Tag)
        {
            case 1:
                // When phone auth is requested here, the method returns with the symbol menu still
                // open.
                if (!Const_Common.CheckIsPhoneAuth())
                {
                    if (GameInfo.RoleMgr.OD.MasterID == 0)
                    {
                        Const_Common.AskPhoneAuth();
                        return;
                    }
                }
                GameInfo.ChatMgr.Send_PublicMsg(vObject.ToString() + this.mSelectKind.ToString());
                break;
            case 2:
                if (this.mPlayerList.Selected == null)
                {
                    return;
                }
                // On refusal the menu closes and the bubble uses data string 45144.
                if (!CheckCanSend())
                {
                    this.mPanel_SymbolMenu.SetActive(false);
                    GameInfo.BubbleMsgMgr.AddMsg(mGameName + Const_Common.GetDataString(45144), "[FFFF00]", 1f);
                    this.bIsOpenSymbol = false;
                    return;
                }
                int pID = this.mPlayerList.Selected.PlayerID;
                GameInfo.ChatMgr.Send_PrivateMsg(pID, vObject.ToString() + this.mSelectKind.ToString());
                break;
            // An unknown mTag leaves the menu as it is.
            default:
                return;
        }
        // A successful send closes the menu and clears the flag.
        this.mPanel_SymbolMenu.SetActive(false);
        this.bIsOpenSymbol = false;
    }

    /// <summary>
    /// Accesses the sprite directly, so it must only run after BuildUI.
    /// </summary>
    private void SetPriReddogVisible(bool value)
    {
        this.mSp_PrivateRed_dog.enabled = value;
    }

    /// <summary>
    /// Slides the list open regardless of bDontOpen and sets the same open geometry as
    /// PlayerListButton. With more than one entry that cannot be dragged, it jumps to the top, but
    /// unlike PlayerListButton it never scrolls to the selection.
    /// </summary>
    public void OpenPlayerList()
    {
        TweenPosition.Begin(this.mPanel_PlayerList, 0.2f, new Vector3(-180f, 23.5f, 0f));
        this.mBox_PlayerList.center = new Vector3(345f, 0f, 0f);
        this.mBox_PlayerList.size = new Vector3(680f, 420f, 0f);
        this.bIsOpenPlayerList = true;
        if (this.mPlayerList.Container.Count > 1)
        {
            if (!mPlayerList.CheckCanDrag())
                this.mPlayerList.MoveToTop();
        }
    }

    /// <summary>
    /// Open and closed states differ only in x (-180 versus -393, at y 23.5) and in the collider
    /// (centre 345 and width 680 versus centre 30 and width 50), with tweens of 0.2 seconds.
    /// </summary>
    public void PlayerListButton(object vObject)
    {
        if (!this.bDontOpen)
        {
            this.bIsOpenPlayerList = !this.bIsOpenPlayerList;
            if (this.bIsOpenPlayerList)
            {
                TweenPosition.Begin(this.mPanel_PlayerList, 0.2f, new Vector3(-180f, 23.5f, 0f));
                this.mBox_PlayerList.center = new Vector3(345f, 0f, 0f);
                this.mBox_PlayerList.size = new Vector3(680f, 420f, 0f);
                // With more than one entry, a draggable list scrolls to the selected index;
                // otherwise it resets to the top.
                if (this.mPlayerList.Container.Count > 1)
                {
                    if (mPlayerList.CheckCanDrag())
                        this.mPlayerList.MoveToItem(mPlayerList.SelectIndex, 100f, true);
                    else
                        this.mPlayerList.MoveToTop();
                }
            }
            else
            {
                TweenPosition.Begin(this.mPanel_PlayerList, 0.2f, new Vector3(-393f, 23.5f, 0f));
                this.mBox_PlayerList.center = new Vector3(30f, 0f, 0f);
                this.mBox_PlayerList.size = new Vector3(50f, 420f, 0f);
            }
        }
        else
        {
            // Forced close: the list is hidden, its scroll is reset, and both flags are cleared,
            // so the bDontOpen effect lasts one call.
            TweenPosition.Begin(this.mPanel_PlayerList, 0.2f, new Vector3(-393f, 23.5f, 0f));
            this.mBox_PlayerList.center = new Vector3(30f, 0f, 0f);
            this.mBox_PlayerList.size = new Vector3(50f, 420f, 0f);
            this.mPlayerList.ScrollView.ResetPosition();
            this.bDontOpen = false;
            this.bIsOpenPlayerList = false;
        }
    }

    /// <summary>
    /// Only string.Empty clears the target. A null name is not equal to it, so the label then shows
    /// data string 45145 and the colour prefix with no name.
    /// </summary>
    public void SetTarget(string vName)
    {
        if (vName == string.Empty)
        {
            this.TargetClear();
        }
        else
		{
            this.mLbl_PrivateTarget.text = Const_Common.GetDataString(45145) + ":[F900F9]" + vName;
        }
    }

    public void TargetClear()
    {
        this.mLbl_PrivateTarget.text = string.Empty;
    }

    /// <summary>
    /// PrivateButton increments mAutoIndex and passes the new value here. After 5 seconds the list
    /// closes only if no later PrivateButton call changed the counter and the list is still open.
    /// For example, two taps pass 1 and then 2, and only the second coroutine acts. The open check
    /// matters because PlayerListButton toggles, and calling it on a closed list would open it.
    /// </summary>
    private IEnumerator PlayerListAutoHide(int vIndex)
    {
        int vNowIndex = vIndex;
        yield return new WaitForSeconds(5f);
        if ((vNowIndex == mAutoIndex) && bIsOpenPlayerList)

        {
            this.PlayerListButton(null);
        }
    }

    /// <summary>
    /// Null-tolerant helper that shows or hides a marker sprite.
    /// </summary>
    private void SetNewMsgShow(UISprite sp, bool bShow)
    {
        if (sp != null)
        {
            sp.enabled = bShow;
        }
    }

    /// <summary>
    /// Matches the popup value against data string 45150 followed by "-01" or "-02" to pick channel
    /// 1 or 2. It returns early if the list is missing or already on that channel; any other value
    /// opens a message box with data string 45011.
    /// </summary>
    private void Sort()
    {
        string mValue = this.mPopupList.value;
        if (mValue == Const_Common.GetDataString(45150) + "-01")
        {
            if (GameInfo.ChatMgr.CommonChatList == null)
            {
                return;
            }
            if (GameInfo.ChatMgr.CommonChatList.ChannelID == 1)
            {
                return;
            }
            GameInfo.ChatMgr.CommonChatList.ChannelID = 1;
        }
        else if (mValue == Const_Common.GetDataString(45150) + "-02")
        {
            if (GameInfo.ChatMgr.CommonChatList == null)
            {
                return;
            }
            if (GameInfo.ChatMgr.CommonChatList.ChannelID == 2)
            {
                return;
            }
            GameInfo.ChatMgr.CommonChatList.ChannelID = 2;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(45011), null));
        }
    }

    /// <summary>
    /// Runs once per instance. Every call in this class passes vOpen false, so only the small-chat
    /// hide takes effect; the tween branch would scale the window to 1 and move it to (-235, 0).
    /// </summary>
    private void LoadMask(int vDepth = 0, bool vOpen = false)
    {
        if (!this.bLoadMask)
        {
            this.bLoadMask = true;
            if (GameInfo.ChatMgr.Chat != null)
            {
                GameInfo.ChatMgr.Chat.Hide();
            }
            if (vOpen)
            {
                TweenScale.Begin(this.mPanel_Chatwindows, 0.2f, new Vector3(1f, 1f, 1f));
                TweenPosition.Begin(this.mPanel_Chatwindows, 0.2f, new Vector3(-235f, 0f, 0f));
            }
        }
    }

    /// <summary>
    /// Returns the old tab to its A sprite at depth 1, and raises the new tab to its B sprite at
    /// depth 2 so it draws on top. For example, going from 0 to 1 gives tab 0 the name
    /// SymbolName[0] + "A" + language suffix.
    /// </summary>
    private void SelectSymbol(object vObject)
    {
        this.mSp_Select[this.mSelectKind].spriteName = Const_Chat.SymbolName[this.mSelectKind] + "A" + GameInfo.RoleMgr.LanguageString;
        this.mSp_Select[this.mSelectKind].depth = 1;
        this.mSelectKind = (int)vObject;
        this.mSp_Select[this.mSelectKind].spriteName = Const_Chat.SymbolName[this.mSelectKind] + "B" + GameInfo.RoleMgr.LanguageString;
        this.mSp_Select[this.mSelectKind].depth = 2;
        this.ChangeSymbol();
    }

    /// <summary>
    /// Points each slot at the active atlas with a zero-padded name: set 1, slot 4 becomes
    /// SymbolName[1] + "04".
    /// </summary>
    private void ChangeSymbol()
    {
        string key = string.Empty;
        for (int i = 0; i < this.mSymbolCount; i++)
        {
            if (i < 10)
            {
                key = "0" + i.ToString();
            }
            else
            {
                key = i.ToString();
            }
            this.mSp_Symbol[i].atlas = this.mSp_Atlas[this.mSelectKind].atlas;
            this.mSp_Symbol[i].spriteName = Const_Chat.SymbolName[this.mSelectKind] + key;
        }
    }

    /// <summary>
    /// Loads both symbol atlases from the language folder under persistentDataPath. Only set 0 uses
    /// the language-suffixed bundle name. One TResObject is reused, so each atlas is read right
    /// after its own load finishes, before the next load replaces Obj.
    /// </summary>
    private IEnumerator LoadBundle()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        TResObject vObject = new TResObject();
        GameObject vObj = null;
        this.mSp_Atlas = new UISprite[2];
        for (int j = 0; j < 2; j++)
        {
            this.mSp_Atlas[j] = new UISprite();
        }
        for (int i = 0; i < 2; i++)
        {
            if (i == 0)
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, Const_Chat.SymbolBundleName[i] + GameInfo.RoleMgr.LanguageString, vObject, true), null);
            else
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, Const_Chat.SymbolBundleName[i], vObject, true), null);
            vObj = vObject.Obj as GameObject;
            this.mSp_Atlas[i].atlas = vObj.GetComponent<UIAtlas>();
        }
        // Every build starts on symbol set 0.
        this.mSelectKind = 0;
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Does anything only while the Rank UI exists. It places this window above Panel_Rank: a Rank
    /// depth of 5 gives 15, and then 16 is passed to Update_Depth.
    /// </summary>
    public void SetChatWindowDepth()
    {
        TUI_Rank vRank = (TUI_Rank)GameInfo.UIMgr.GetUI(eUI.Rank);
        if (vRank != null)
        {
            // GameObject.Find only finds active objects, so Panel_Rank must be active in the
            // scene.
            int vDepth = GameObject.Find("Panel_Rank").GetComponent<UIPanel>().depth + 10;
            int vIndex = vDepth;
            ++vDepth;
            bool[] vScrollBar = new bool[2];
            // Records which scroll bars were visible so their state can be restored after the
            // depth update.
            bool vScrollBar2 = this.mPrivateList.Panel_ScrollBar.activeSelf;
            for (int i = 0; i < 2; i++)
            {
                vScrollBar[i] = this.mCommonList.ScrollBar[i].gameObject.activeSelf;
                // Scroll bars, new-message panels and the symbol panels are switched on so they
                // are active while Update_Depth runs.
                this.mCommonList.ScrollBar[i].gameObject.SetActive(true);
                this.mCommonList.Panel_NewMsg[i].gameObject.SetActive(true);
            }
            this.mPrivateList.Panel_NewMsg.SetActive(true);
            this.mPrivateList.Panel_ScrollBar.SetActive(true);
            this.mPanel_SymbolMenu.SetActive(true);
            this.mPanel_Symbol.SetActive(true);

            this.Update_Depth(vDepth);
            // Restores the scroll bars' earlier state; the new-message panels and the symbol menu
            // are switched off either way.
            for (int j = 0; j < 2; j++)
            {
                if (!vScrollBar[j])
                {
                    this.mCommonList.ScrollBar[j].gameObject.SetActive(false);
                }
                this.mCommonList.Panel_NewMsg[j].gameObject.SetActive(false);
            }
            this.mPanel_SymbolMenu.SetActive(false);
            this.mPrivateList.Panel_NewMsg.SetActive(false);
            if (!vScrollBar2)
            {
                this.mPrivateList.Panel_ScrollBar.SetActive(false);
            }
            this.LoadMask(0, false);
        }
    }

    /// <summary>
    /// Sending is limited only when GameKind is 18. Then the Mahjong UI must exist and report
    /// CanChat; otherwise mGameName gets data string 45146 and the result is false. Every other
    /// kind may send.
    /// </summary>
    private bool CheckCanSend()
    {
        if (GameInfo.RoleMgr.GameKind == 18)
        {
            TUI_Mahjong vMahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
            if (vMahjong != null)
            {
                if (vMahjong.MahJong.CanChat)
                {
                    return true;
                }
                else
                {
                    this.mGameName = Const_Common.GetDataString(45146);
                    return false;
                }
            }
            else
            {
                this.mGameName = Const_Common.GetDataString(45146);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Puts the three tabs on one row at y 275, 100 units apart (All -35, Exchange 65, Private
    /// 165), and hides the popup list whose onChange drives Sort.
    /// </summary>
    private void MoveButton()
    {
        this.mBtn_All.transform.localPosition = new Vector3(-35f, 275f, 0f);
        this.mBtn_Exchange.transform.localPosition = new Vector3(65f, 275f, 0);
        this.mBtn_Private.transform.localPosition = new Vector3(165f, 275f, 0f);
        this.mPopupList.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the channel 2 public tab with the shared input. mTag 1 keeps sends public, and
    /// ChannelID 2 selects the second channel. Unlike AllButton it leaves the symbol menu and the
    /// player list flag as they are.
    /// </summary>
    private void Button_Exchange(object vObject)
    {
        this.mPanel_Private.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        this.mPanel_Common.transform.localPosition = new Vector3(-2000f, 0f, 0f);
        this.mPanel_Common2.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.mPanel_ButtonMgr.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.mSp_privateButton.spriteName = "nickname_gray";
        this.mSp_AllButton.spriteName = "nickname_gray";
        this.mSp_ExchangeButton.spriteName = "nickname_bg";
        this.mLbl_PrivateButton.text = "[C3C3C3]" + Const_Common.GetDataString(45141);
        this.mLbl_AllButton.text = "[C3C3C3]" + Const_Common.GetDataString(45140);
        this.mLbl_ExchangeButton.text = "[FFFFFF]" + Const_Common.GetDataString(45142);

        this.mBtn_MsgSwith.SetActive(true);
        this.mTag = 1;
        GameInfo.ChatMgr.CommonChatList.ChannelID = 2;
    }

    /// <summary>
    /// The first show runs UiWidgetInit, which enables the widget; later calls only toggle enabled.
    /// A hide also sets the anchors to update only on start, which requires mUiWidget to have been
    /// set up before.
    /// </summary>
    public void SetUiWidget(bool vShow = false)
    {
        if (!bWidgetFinish && vShow)
            UiWidgetInit();
        else if (mUiWidget != null)
        {
            mUiWidget.enabled = vShow;
        }
        if (!vShow)
        {
            mUiWidget.updateAnchors = UIRect.AnchorUpdate.OnStart;
        }
    }

    /// <summary>
    /// Anchors the container to the main camera with fixed absolute offsets and per-frame anchor
    /// updates. BuildUI calls it with false for a closed build, so a later SetUiWidget(true) finds
    /// bWidgetFinish already set and only enables it.
    /// </summary>
    private void UiWidgetInit(bool vShow = true)
    {
        mUiWidget = FindChild("Panel_ChatWindows/Container").GetComponent<UIWidget>();
        mUiWidget.enabled = vShow;
        mUiWidget.SetAnchor(GameInfo.GameMgr.MainCamera.gameObject);
        mUiWidget.leftAnchor.absolute = -3163;
        mUiWidget.rightAnchor.absolute = -6322;
        mUiWidget.bottomAnchor.absolute = -121;
        mUiWidget.topAnchor.absolute = -525;
        mUiWidget.updateAnchors = UIRect.AnchorUpdate.OnUpdate;
        bWidgetFinish = true;
    }
}
