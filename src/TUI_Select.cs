/*
 * Runs the room-selection screen for a family of slot games. BuildUI loads the panel prefab, finds
 * its labels, five rate buttons and a ten-row record board, and attaches an OUITableList that
 * shows table entries in rows. A rate-button click disables every rate button and sends a
 * table-info request. Rcv_TableInfo takes the reply, clears the list and starts the coroutine for
 * the game type. That coroutine reads the rate block, then the table records, fills the list one
 * row at a time and re-enables the rate buttons. mRateData and mIsExperienceSlot carry state from
 * a reply to later clicks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

// 選房
public class TUI_Select : TUI_Base
{
    /// <summary>
    /// Root instance of the loaded prefab. It stays null until BuildUI loads the bundle, and every
    /// other widget is found by a path under it.
    /// </summary>
    private GameObject mPanel_Select = null;
    public GameObject Panel_Select { get { return mPanel_Select; } }

    private GameObject mPanel_Main = null;
    public GameObject Panel_Main { get { return mPanel_Main; } }

    private GameObject mPanel_Info = null;
    public GameObject Panel_Info { get { return mPanel_Info; } }

    /// <summary>
    /// Host object for the OUITableList component that BuildUI adds. Every table-info handler feeds
    /// rows into that component.
    /// </summary>
    private GameObject mPanel_List = null;
    public GameObject Panel_List { get { return mPanel_List; } }

	/// <summary>
	/// Parent of Button_Rate1 to Button_Rate5, whose widgets fill the three parallel arrays
	/// declared below.
	/// </summary>
	private GameObject mPanel_Popup = null;
	public GameObject Panel_Popup { get { return mPanel_Popup; } }
	
	/// <summary>
	/// Created in BuildUI and never replaced until CloseUI. Rcv_TableInfo, the HandleTableInfo
	/// coroutines, the page buttons and ResetPopuplistValue all use this one instance.
	/// </summary>
	private OUITableList mTableList = null;
    public OUITableList TableList { get { return mTableList; } }

    /// <summary>
    /// Flat list of every record read from the latest reply, in arrival order, without the padding
    /// entries added to fill a short last row. Rcv_TableInfo clears it before each refill.
    /// </summary>
    private List<TBaseInfo> mInfo = null;
    public List<TBaseInfo> Info { get { return mInfo; } }

    /// <summary>
    /// The game id copied from the BuildUI argument. It picks the list item template, whether the
    /// record board shows, and which poll message Send_System sends. Rcv_TableInfo uses it to
    /// choose the count layout, but picks the handler from its own vGameType parameter.
    /// </summary>
    private int mGameType = 0;
    public int GameType
    {
    	get { return mGameType; }
    	set { SetGameType(value); }
    }
    
	private bool mIsActivity = false;
    public bool IsActivity
    {
    	get { return mIsActivity; }
    	set { SetIsActivity(value); }
    }
    
	/// <summary>
	/// Set from the BuildUI argument. For game 117 it is overwritten by the first byte of each
	/// table-info reply. Myth records copy it, and DoSetButton_MtyhRate compares it to decide which
	/// rate button looks current.
	/// </summary>
	private ushort mRegID = 0;
    public ushort RegID
    {
    	get { return mRegID; }
    	set { SetRegID(value); }
    }
    
	/// <summary>
	/// BuildUI always sets this to 0. The setter only stores the value.
	/// </summary>
	private ushort mTableID = 0;
    public ushort TableID
    {
    	get { return mTableID; }
    	set { SetTableID(value); }
    }
    
	private string mContent = string.Empty;
    public string Content
    {
    	get { return mContent; }
    	set { SetContent(value); }
    }
    
	/// <summary>
	/// Handed to the table list as BetRate through a ushort cast, so values above 65535 wrap: for
	/// example, 70000 becomes 70000 - 65536 = 4464.
	/// </summary>
	private int mCoinRate = 0;
    public int CoinRate
    {
    	get { return mCoinRate; }
    	set { SetCoinRate(value); }
    }
    
	/// <summary>
	/// Passed unchanged to the table list as IntoTableMoney during BuildUI.
	/// </summary>
	private int mSmallMoney = 0;
    public int SmallMoney
    {
    	get { return mSmallMoney; }
    	set { SetSmallMoney(value); }
    }
    
	/// <summary>
	/// False while BuildUI is running and set to true only as its last step, so callers can poll it
	/// to know the widgets are wired.
	/// </summary>
	private bool mInitFinish = false;
    public bool InitFinish { get { return mInitFinish; } }

    /// <summary>
    /// Column headers of the info area. Each HandleTableInfo coroutine rewrites all four for its
    /// game, and some leave the fourth empty.
    /// </summary>
    private UILabel mTitle1 = null;
    public UILabel Title1 { get { return mTitle1; } }
	
    private UILabel mTitle2 = null;
    public UILabel Title2 { get { return mTitle2; } }
	
    private UILabel mTitle3 = null;
    public UILabel Title3 { get { return mTitle3; } }
	
    private UILabel mTitle4 = null;
    public UILabel Title4 { get { return mTitle4; } }
	
    /// <summary>
    /// Value labels paired with Title1 to Title4. BuildUI ends by setting each to "-".
    /// </summary>
    private UILabel mValue1 = null;
    public UILabel Value1 { get { return mValue1; } }
	
    private UILabel mValue2 = null;
    public UILabel Value2 { get { return mValue2; } }
	
    private UILabel mValue3 = null;
    public UILabel Value3 { get { return mValue3; } }
	
    private UILabel mValue4 = null;
    public UILabel Value4 { get { return mValue4; } }

    /// <summary>
    /// ID and Name value labels, also reset to "-" when BuildUI finishes.
    /// </summary>
    private UILabel mID = null;
    public UILabel ID { get { return mID; } }
	
    private UILabel mName = null;
    public UILabel Name { get { return mName; } }

    /// <summary>
    /// Three arrays of five entries each. Index i refers to Button_Rate(i+1) and its Label and
    /// Label_Level children, so all three must keep the same length and order.
    /// </summary>
    private UIButton[] mButton_Rate = null;
	private UILabel[] mLabel_Rate = null;
	private UILabel[] mLabel_Level = null;

    /// <summary>
    /// Only forwards the window settings to the base class and clears the fields. Nothing is loaded
    /// until BuildUI runs.
    /// </summary>
    public TUI_Select
    (
        TUIMgr vUIMgr,
        eUI vUI,
        string vUIName,
        eCamera vCameraKind,
        int vDepth,
        int vRank
    )
        : base
        (
            vUIMgr,
            vUI,
            vUIName,
            vCameraKind,
            vDepth,
            vRank
        )
    {
        mPanel_Select = null;
        mPanel_Main = null;
        mPanel_Info = null;
        mPanel_List = null;
		mPanel_Popup = null;

        mTableList = null;

        mInfo = null;
        mGameType = 0;
        mRegID = 0;
        mContent = string.Empty;
        mCoinRate = 0;
        mSmallMoney = 0;
        mTitle1 = null;
        mTitle2 = null;
        mTitle3 = null;
        mTitle4 = null;
        mValue1 = null;
        mValue2 = null;
        mValue3 = null;
        mValue4 = null;
        mID = null;
        mName = null;
		mButton_Rate = null;
		mLabel_Rate = null;
		mLabel_Level = null;
    }

    /// <summary>
    /// Drops the references to the prefab widgets and the list, so the next BuildUI starts from
    /// empty fields, then lets the base class close the window.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Select = null;
        mPanel_Main = null;
        mPanel_Info = null;
        mPanel_List = null;
		mPanel_Popup = null;

        mTableList = null;

        mInfo = null;
        mGameType = 0;
        mRegID = 0;
        mContent = string.Empty;
        mCoinRate = 0;
        mSmallMoney = 0;
        mTitle1 = null;
        mTitle2 = null;
        mTitle3 = null;
        mTitle4 = null;
        mValue1 = null;
        mValue2 = null;
        mValue3 = null;
        mValue4 = null;
        mID = null;
        mName = null;
		mButton_Rate = null;
		mLabel_Rate = null;
		mLabel_Level = null;

        base.CloseUI();
    }

	/// <summary>
	/// Coroutine that builds the screen. It shows the loading indicator, starts the mask, loads the
	/// "Panel_Select" prefab from the lobby bundle, wires widgets and click handlers, copies
	/// settings from the rUI_Select argument, and ends with placeholder labels and InitFinish set
	/// to true.
	/// </summary>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mInitFinish = false;
        mShell = vShell;

        // Going through object lets the generic value be cast to rUI_Select further down. Those
        // casts throw if the caller passed a different type.
        object zValue = vValue;

        // Paired with HideLoading near the end, which runs whether or not the prefab loaded.
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine
        (
            GameInfo.DataMgr.LoadBundle(vPath, "Panel_Select", vObject, true),
            null
        );

        // The as-cast yields null when the loader produced no GameObject. In that case all widget
        // wiring below is skipped.
        mPanel_Select = vObject.Obj as GameObject;

	    if (mPanel_Select != null)
        {
            AddToBone(mPanel_Select, string.Empty, eBone.Orginal);

            // These paths are relative to the added prefab root and must match its hierarchy
            // exactly.
            mPanel_Main = FindChild("Panel_Select/Panel_Main").gameObject;
            mPanel_Info = FindChild("Panel_Select/Panel_Info").gameObject;
            mPanel_List = FindChild("Panel_Select/Panel_Main/Panel_List").gameObject;
            mPanel_Popup = FindChild("Panel_Select/Panel_Main/Panel_Popup").gameObject;

            mTitle1 = FindChild("Panel_Select/Panel_Main/Info/Value1/Title").GetComponent<UILabel>();
            mTitle2 = FindChild("Panel_Select/Panel_Main/Info/Value2/Title").GetComponent<UILabel>();
            mTitle3 = FindChild("Panel_Select/Panel_Main/Info/Value3/Title").GetComponent<UILabel>();
            mTitle4 = FindChild("Panel_Select/Panel_Main/Info/Value4/Title").GetComponent<UILabel>();
            mValue1 = FindChild("Panel_Select/Panel_Main/Info/Value1/Value").GetComponent<UILabel>();
            mValue2 = FindChild("Panel_Select/Panel_Main/Info/Value2/Value").GetComponent<UILabel>();
            mValue3 = FindChild("Panel_Select/Panel_Main/Info/Value3/Value").GetComponent<UILabel>();
            mValue4 = FindChild("Panel_Select/Panel_Main/Info/Value4/Value").GetComponent<UILabel>();

            mID = FindChild("Panel_Select/Panel_Main/Info/ID/Value").GetComponent<UILabel>();
            mName = FindChild("Panel_Select/Panel_Main/Info/Name/Value").GetComponent<UILabel>();

			// Five rate slots. The loop builds names from i+1, so i = 0 binds Button_Rate1 and its
			// Label and Label_Level children.
			mButton_Rate = new UIButton[5];
			mLabel_Rate = new UILabel[5];
			mLabel_Level = new UILabel[5];

			for (int i = 0; i < mButton_Rate.Length; ++i)
			{
				mButton_Rate[i] = FindChild("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i+1)).GetComponent<UIButton>();
				mLabel_Rate[i] = FindChild("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i+1) + "/Label").GetComponent<UILabel>();
				mLabel_Level[i] = FindChild("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i+1) + "/Label_Level").GetComponent<UILabel>();
			}

			// The property setters only store each value. TableID starts at 0 for every build.
			GameType = ((rUI_Select)zValue).GameType;
			IsActivity = ((rUI_Select)zValue).IsActivity;
			RegID = ((rUI_Select)zValue).RegID;
			TableID = 0;
			Content = ((rUI_Select)zValue).Content;
			CoinRate = ((rUI_Select)zValue).CoinRate;
			SmallMoney = ((rUI_Select)zValue).SmallMoney;


            // Game 117 uses the "Table" template for list items and every other game uses "Item".
            // The remaining table-list settings are the same in both branches and copy the fields
            // set just above.
            if(GameType == 117)
            {
                mTableList = mPanel_List.AddComponent<OUITableList>();
                mTableList.Item = FindChild("Panel_Select/Table").gameObject;
                mTableList.GameType = mGameType;
                mTableList.IsActivity = mIsActivity;
                mTableList.RegID = mRegID;
                mTableList.BetRate = (ushort)mCoinRate;
                mTableList.IntoTableMoney = mSmallMoney;
            }
            else
            {
                mTableList = mPanel_List.AddComponent<OUITableList>();
                mTableList.Item = FindChild("Panel_Select/Item").gameObject;
                mTableList.GameType = mGameType;
                mTableList.IsActivity = mIsActivity;
                mTableList.RegID = mRegID;
                mTableList.BetRate = (ushort)mCoinRate;
                mTableList.IntoTableMoney = mSmallMoney;
            }

            // Created here, after the list component exists. Rcv_TableInfo clears both objects, so
            // a reply that arrives before this point has nothing to work on.
            mInfo = new List<TBaseInfo>();

            OnUIClick("Panel_Select/Panel_Main/Button_Back", Button_Back);
			// 比率按鈕
			for (int i = 0; i < mButton_Rate.Length; ++i)
			{
				// The extra argument i is the object that Button_Rate later receives and casts
				// back to the slot index.
				OnUIClick("Panel_Select/Panel_Main/Panel_Popup/Button_Rate" + (i+1), Button_Rate, i);
			}
			MoveObject();

            // 界面文字
            SetWords();

			OnUIClick("Panel_Select/Panel_Main/Button_L", Button_L);
			OnUIClick("Panel_Select/Panel_Main/Button_R", Button_R);

            // Ten record rows named with three digits: i = 3 looks up "003". They stay hidden
            // until SetSlotRecordData shows them.
            mRecordList = new GameObject[10];
            for (int i = 0; i < mRecordList.Length; ++i)
            {
                mRecordList[i] = FindChild("Panel_Select/Panel_Main/SlotData/RecordList/" + i.ToString("000")).gameObject;
                mRecordList[i].SetActive(false);
            }

            // The row backgrounds sit under RecordBG with the same three-digit names and start
            // with the "Record_R" sprite.
            mRecordSprite = new UISprite[10];
            for (int i = 0; i < mRecordSprite.Length; ++i)
            {
                mRecordSprite[i] = FindChild("Panel_Select/Panel_Main/SlotData/RecordList/RecordBG/" + i.ToString("000")).gameObject.GetComponent<UISprite>();
                mRecordSprite[i].spriteName = "Record_R";
            }

            mButton_Enter = FindChild("Panel_Select/Panel_Main/Info/Button_Enter").GetComponent<UIButton>();
            mButton_Enter_Label = FindChild("Panel_Select/Panel_Main/Info/Button_Enter/Label").GetComponent<UILabel>();

            mSlotRecodeData = FindChild("Panel_Select/Panel_Main/SlotData").gameObject;
            // The whole record board is shown only for the game ids that SetSlotRecordOnOff
            // accepts.
            mSlotRecodeData.SetActive(SetSlotRecordOnOff(mGameType));
        }

        // The event mask and depth are applied even when the prefab failed to load, using whatever
        // mPanel_Select holds.
        SetEventMask(mPanel_Select);
        SetDepth(mShell);

		mUIMgr.HideLoading(mShell);

		// The loader wrapper is released once its object has been taken into mPanel_Select.
		vObject.Dispose();
		vObject = null;

		// Placeholder text until a table is chosen. These lines use the label properties, which
		// are filled only when the prefab loaded.
		ID.text = "-";
		Name.text = "-";
		Value1.text = "-";
		Value2.text = "-";
		Value3.text = "-";
		Value4.text = "-";

        // Last step of the build, so any caller waiting on InitFinish sees every widget wired.
        mInitFinish = true;
	}

    // 設定卡洞記錄看板是否開啟
    private bool SetSlotRecordOnOff(int iGameType)
    {
        // True only for ids 115, 118, 120, 122 and 123. Any other id, including 117, hides the
        // record board.
        switch (iGameType)
	    {
		    case 115:   
            case 118:   
            case 120:
            case 122:
            case 123:
                return true;
            default:    
                return false;
	    }
    }

	// 界面文字
	private void SetWords()
	{
		// Hides the title's value child and fills the title and enter-button captions from
		// string-table entries.
		FindChild("Panel_Select/Panel_Main/Title/Value").gameObject.SetActive(false);
		FindChild("Panel_Select/Panel_Main/Title/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45001);
		FindChild("Panel_Select/Panel_Main/Info/Button_Enter/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45008);

	}

	//============================================================================================================
    private void MoveObject()
    {

    }

    // ****************************************************************************************************
    #region 相關設定

    private void SetGameType(int vGameType)
    {
    	// The setters only assign. Changing a property after BuildUI does not update the copies
    	// already given to mTableList.
    	mGameType = vGameType;
    }
    
    private void SetIsActivity(bool vIsActivity)
    {
    	mIsActivity = vIsActivity;
    }
    
    private void SetRegID(ushort vRegID)
    {
    	mRegID = vRegID;
    }
    
    private void SetTableID(ushort vTableID)
    {
    	mTableID = vTableID;
    }

    private void SetContent(string vContent)
    {
        mContent = vContent;
    }

    private void SetCoinRate(int vCoinRate)
    {
    	mCoinRate = vCoinRate;
    }

    private void SetSmallMoney(int vSmallMoney)
    {
    	mSmallMoney = vSmallMoney;
    }

    #endregion
    // ****************************************************************************************************

	private void Button_Back(System.Object vObject)
    {
        // Closes this screen through the manager, using the UI id this instance was registered
        // under.
        mUIMgr.CloseUI(mUI);
    }
	
	/// <summary>
	/// Moves one entry back with no lower clamp, so a SelectIndex of 0 asks MovePage for -1.
	/// </summary>
	private void Button_L(System.Object vObject)
	{
        MovePage(TableList.SelectIndex - 1);
	}

    private void Button_R(System.Object vObject)
    {
        // A negative index is first raised to 0, so pressing right from -1 moves to 1, not 0.
        if (TableList.SelectIndex < 0)
        {
            TableList.SelectIndex = 0;
        }

        MovePage(TableList.SelectIndex + 1);
    }
	
    /// <summary>
    /// Scrolls the list with a speed argument of 5.0, then records the new index. Button_L and
    /// Button_R both read that index on their next press.
    /// </summary>
    private void MovePage(int vIndex)
	{
		TableList.MoveToItem(vIndex, 5.0f, true);
		TableList.SelectIndex = vIndex;
	}

    // ****************************************************************************************************
    // 各遊戲系統按鈕「前往」
    private void Button_System(System.Object vObject)
    {
        // Handler for a system "go" button. It only forwards to Send_System.
        Send_System();
    }

	/// <summary>
	/// Requests the tables of the room tied to the clicked rate slot. Experience rooms ignore the
	/// click.
	/// </summary>
	private void Button_Rate(System.Object vObject)
	{	// 體驗場限定
		if(mIsExperienceSlot)
		{
			return;
		}

		// The index comes from the click registration, which binds one index to each rate
		// button.
		int iIndex = (int)vObject;

		// button失效
		for (int i = 0; i < mButton_Rate.Length; ++i)
		{
			// All rate buttons stay disabled until the reply coroutine or the error branch of
			// Rcv_TableInfo calls SetButton_RateOpen, which blocks repeated requests in between.
			mButton_Rate[i].isEnabled = false;
		}	
		
		// Looks up the slot in mRateData, filled by the last DoSetButton_Rate or
		// DoSetButton_MtyhRate call. The slot index runs 0 to 4, so the sixth rate entry is never
		// requested from here.
		Send_TableInfo((byte)mGameType, (ushort)mRateData[iIndex].RegId);
	}

    /// <summary>
    /// Sends a poll-time request with an empty body for the game ids listed in the switch. Ids 116,
    /// 122, 123 and any unlisted id send nothing, and nothing is sent before login.
    /// </summary>
    private void Send_System()
    {
		// 尚未登入
		if(!GameInfo.RoleMgr.IsLogin)
		{
		  return;
		}
		
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();

        switch (mGameType)
        {
            case 110:	{	// 亿万英雄好汉传奇 English Hero
                    GameInfo.NetMgr.SendMessage((byte)NMGE_PRO_SLOTMACHINE.MDM_GAME_SLOTMACHINE, (byte)NMGE_PRO_SLOTMACHINE.SUB_C_GET_POLLTIME, vBuffer);
                }
            	break;
            case 111:{	// 好彩金贏家 Lucky Diamond
                    GameInfo.NetMgr.SendMessage((byte)NMGPR_S_SINGLESYM.MDM_GAME_SINGLESYM, (byte)NMGPR_S_SINGLESYM.SU_C_GET_POLLTIME, vBuffer);
                }
            	break;
            case 112:{	// 超级水果奇趣 Super Fruit
                    GameInfo.NetMgr.SendMessage((byte)NMGPR_THUNDERGODMAN.MDM_GAME_THUNDERGODMAN, (byte)NMGPR_THUNDERGODMAN.SUB_C_GET_POLLTIME , vBuffer);
                }
            	break;
            case 113:	{	// 倚天贪玩蓝月 Oceanmania
                    GameInfo.NetMgr.SendMessage((byte)NMGSLOT_OCEANMANIA.MDM_GAME_OCEANMANIA, (byte)NMGSLOT_OCEANMANIA.SUB_C_GET_POLLTIME, vBuffer);
                }
            	break;
            case 114:     {   // 呆呆萌萌卡哇伊 Princess girls
                    GameInfo.NetMgr.SendMessage((byte)NMGE_PRO_YAJILINGAME.MDM_GAME_YAJILINGAME, (byte)NMGE_PRO_YAJILINGAME.SUB_C_GET_POLLTIME, vBuffer);
                }
            	break;
        	case 115:		{	// 春夏秋冬 Flowers
                    GameInfo.NetMgr.SendMessage((byte)NMGE_PRO_HANAMI.MDM_GAME_HANAMI, (byte)NMGE_PRO_HANAMI.SUB_C_GET_POLLTIME, vBuffer);
                }
        		break;
            case 117:{		// 神话王国系列 Myth
                    GameInfo.NetMgr.SendMessage((byte)NMGE_PRO_EQUINOX.MDM_GAME_EQUINOX, (byte)NMGE_PRO_EQUINOX.SUB_C_GET_POLLTIME , vBuffer);
                }
            	break;
            case 119:{	// 福禄三国 San Guo
                    GameInfo.NetMgr.SendMessage((byte)N_MDM_GPR_DOUBLEFORTUNE.MDM_GAME_DOUBLEFORTUNE, (byte)N_MDM_GPR_DOUBLEFORTUNE.SU_C_GET_POLLTIME, vBuffer);
                }
        		break;
            case 118:		{	// 极速财富 Joker
                    GameInfo.NetMgr.SendMessage((byte)NMGPR_PRO_JOKER.MDM_GAME_JOKER, (byte)NMGPR_PRO_JOKER.SUB_C_GET_POLLTIME, vBuffer);
                }
                break;
            case 120:		{	// 南非 Tropical Joker
                    // This case passes literal channel numbers where the other cases use protocol
                    // enum members.
                    GameInfo.NetMgr.SendMessage((byte)38, (byte)3, vBuffer);
                }
                break;
            case 121:     {   // 花火大会 HULA_GO
                    GameInfo.NetMgr.SendMessage((byte)NMGPR_HULA_GO.MDM_GAME_HULA_GO, (byte)NMGPR_HULA_GO.SUB_C_GET_POLLTIME, vBuffer);
                }
                break;
            default:
                break;
        }
    }
	// **************************************************
	// 送 房間資訊

	public void Send_TableInfo(byte vGameType, ushort vRegID)
    {
		// 尚未登入
		if(!GameInfo.RoleMgr.IsLogin)
		{
		  return;
		}
		
        // Builds the table-info request. Game 117 uses the Myth message with a one-byte register
        // id, and every other game uses the common message. Nothing is sent before login.
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();

		// Myth新版封包
		if(vGameType == 117)
		{
			// Only the low byte of the register id is written, so 300 goes out as 300 - 256 = 44.
			vBuffer.WriteByte((byte)vRegID);
			GameInfo.NetMgr.SendMessage((byte)NMGPR_GAME_MYTH.MDM_GAME_MYTH, (byte)NMGPR_GAME_MYTH.SUB_C_GET_ICON_POLL , vBuffer);			
		}
		else
		{
			// The common layout writes the game id byte followed by a two-byte register id.
			vBuffer.WriteByte(vGameType);
			vBuffer.WriteUShort(vRegID);
			GameInfo.NetMgr.SendMessage((byte)MDM.GMAE, (byte)M.Common.GAME_TABLE_INFO,vBuffer);
		}

	}

	// **************************************************
	// 收 房間資訊

	public void Rcv_TableInfo(ByteArrayBuffer vMsg, byte vErr, byte vGameType, bool vIsExperience = false)
    {
        // A reply with error 0 carries a header followed by a rate block and table records, which
        // must be read in that order from vMsg. Any other error code shows a message and
        // re-enables the rate buttons. The experience flag is stored first because
        // DoSetButton_Rate and Button_Rate read it.
        if (vErr == 0)
		{
			// 體驗場設置
			mIsExperienceSlot = vIsExperience;

			// 用來當房間(電影)總數
			int vTotalCount = 0;

			// Myth新版封包
			if(GameType == 117)
			{
				// The Myth header is two bytes: the register id, which replaces mRegID, and a
				// count, which therefore cannot exceed 255. Other games send only a two-byte
				// count.
				mRegID = vMsg.ReadByte();
				vTotalCount = vMsg.ReadByte();
			}
			else
			{
				vTotalCount = vMsg.ReadUShort();
			}

			// 清除清單(讀清單也會有動作)
            mTableList.Clear();


            // Both the visible list and the flat record list are emptied before refilling, so rows
            // from an earlier reply do not mix with the new ones.
            mInfo.Clear();

            // The handler is chosen by the vGameType parameter. Each handler reads the rest of
            // vMsg and fills the list as a coroutine.
            switch (vGameType)
            {
                case 110:	{	// 亿万英雄好汉传奇 English Hero
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_HeroSlot(vMsg, vTotalCount), null);
                    }
                	break;
                case 111:{	// 好彩金贏家 Lucky Diamond
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_RaltalioSlot(vMsg, vTotalCount), null);
                    }
                	break;
                case 112:{	// 超级水果奇趣 Super Fruit
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_FruitSlot(vMsg, vTotalCount), null);
                    }
                	break;
                case 113:	{	// 倚天贪玩蓝月 Oceanmania
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_OceanSlot(vMsg, vTotalCount), null);
                    }
                	break;
                case 114:     {   // 呆呆萌萌卡哇伊 Princess girls
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_TsGirlsSlot(vMsg, vTotalCount), null);
                    }
                	break;
        		case 115:		{	// 春夏秋冬 Flowers
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_FlowerSlot(vMsg, vTotalCount), null);
                    }
        			break;
                case 116:{ // 神秘藏宝图 Treasure
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_TreasureSlot(vMsg, vTotalCount), null);
                    }
        			break;
                case 117:		{	// 神话王国系列 Myth
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_MythSlot(vMsg, vTotalCount), null);
                    }
                	break;
                case 119:{	// 福禄三国 San Guo
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_SangoSlot(vMsg, vTotalCount), null);
                    }
        			break;
                case 118:		{	// 极速财富 Joker
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_SouthSlot(vMsg, vTotalCount), null);
                    }
        			break;
                case 120:		{	// 南非 Tropical Joker
        				GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_JokerSlot(vMsg, vTotalCount), null);
                    }
        			break;
                case 121:{   // 花火大会 HULA_GO
                        GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_HulaSlot(vMsg, vTotalCount), null);
                    }
                    break;
				case 122:{
						GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_SkySonSlot(vMsg, vTotalCount), null);
                    }
                    break;
                case 123:
                    {
                        GameInfo.CoroutineMgr.StartCoroutine(HandleTableInfo_MowCowSlot(vMsg, vTotalCount), null);
                    }                    
        			break;
                default:            
                    // An unknown game id leaves the list cleared and returns before the list is
                    // reset or its total is set.
                    return;
            }
            // 設定總數(小於總數，則捲軸會捲動)
            mTableList.Reset();
            // The total comes from the header count, not from the number of rows the coroutine has
            // added.
            mTableList.TotalCount = vTotalCount;
        }
        else
        {
            // 各種錯誤
        	switch (vErr)
        	{
            	// Only the codes listed below produce a message. For every error, listed or not,
            	// the rate buttons are re-enabled after the switch.
            	case (byte)ProtocolErrorCode.PortErrCode.CODE_ERR_NO:	// 1
            		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg,
    		            new rUI_Msg("", Const_Common.GetDataString(60001), null)
    					);
					// This code also closes the selection screen after opening the message box.
					GameInfo.UIMgr.CloseUI(eUI.Select);
            		break;
            	case (byte)ProtocolErrorCode.PortErrCode.CODE_ROLENOTREADY:	// 2
                    GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60002), "[FFFF00]", 1.0f);
					break;
				case (byte)ProtocolErrorCode.PortErrCode.CODE_VIP:	// 3
                    // When IOSCheck is set, a plain bubble is shown. Otherwise the VIP level is
                    // read from the message and a dialog is built around it.
                    if (GameInfo.ClientSW.IOSCheck)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60003), "[FFFF00]", 1.0f);
                    }
                    else
                    {
                        // The level read from the message indexes VIPNAME directly, and its
                        // string-table name is placed inside the corner quotes of the prompt. The
                        // dialog offers a cancel button and a VIP guide button.
                        ushort vLevel = vMsg.ReadUShort();
                        string vMsg1 = string.Format("{0}{1}{2}」?", Const_Common.GetDataString(60004), "「", Const_Common.GetDataString(Const_Common.VIPNAME[vLevel]));
                        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg,
                            new rUI_HaveBtnMsg(Const_Common.GetDataString(60003), vMsg1, 0, 
                            Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(40001), Const_Common.GetDataString(60007),
                            false)
                        );
                    }
					break;
				case (byte)ProtocolErrorCode.PortErrCode.CODE_ROOMPLY:	// 99
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, 
    					new rUI_Msg("", Const_Common.GetDataString(60006), null)
    					);
					break;
                case (byte)ProtocolErrorCode.PortErrCode.CODE_STANBACK:
                    {// 5 保留位無法用來體驗遊戲
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60005), "[FFFF00]", 1.0f);
                    }
        			break;
        	}

			// button開放
			SetButton_RateOpen();
        }

    }

    // 收 英雄好漢傳奇
    private IEnumerator HandleTableInfo_HeroSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // IsSorting stays true while the rows are being filled and is cleared once the last row is
        // added.
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50008);
        mTitle2.text = Const_Common.GetDataString(50009);
        // The last two headers are literal text rather than string-table lookups.
        mTitle3.text = "SB";
        mTitle4.text = "BB";

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        // DoSetButton_Rate has already consumed the rate block, so the buffer is positioned at the
        // first record. Records are grouped into rows of UnitCount entries.
        for (int i = 0; i < vTotalCount; ++i)
        {

			// With a UnitCount of 4, records 0 to 3 fill the first row, 4 to 7 the second, and
			// record 8 starts a new array at index 0.
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// ReadObject fills a fresh THeroInfo from the buffer. The field layout of that type
			// must match the server's record exactly, or every later record is misread.
			THeroInfo vData = vMsg.ReadObject<THeroInfo>(new THeroInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				// Each full row is handed over, followed by a one-step pause and a list reset, so
				// a long reply is spread over several steps.
				yield return null;
				mTableList.Reset();
            }
        }

        // Pads a short last row. With a UnitCount of 4 and 10 records, vIndex ends at 1, so slots
        // 2 and 3 get empty entries and the row is added. With 8 records no padding is needed, and
        // with 0 records vIndex stays -1 and nothing is added.
        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new THeroInfo();
            }
            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        // Sorting is re-allowed only after every row, including the padded one, is in the list.
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 限量好彩金
    private IEnumerator HandleTableInfo_RaltalioSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        // Same row-filling steps as the other handlers, using TRaltalioInfo records and four
        // string-table headers.
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50008);
        mTitle2.text = Const_Common.GetDataString(50009);
        mTitle3.text = Const_Common.GetDataString(50010);
        mTitle4.text = Const_Common.GetDataString(50011);

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			TRaltalioInfo vData = vMsg.ReadObject<TRaltalioInfo>(new TRaltalioInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                // Padding uses the same record type as the real entries, so every slot of a row
                // holds that type.
                vInfoAry[i] = new TRaltalioInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 水果奇趣
    private IEnumerator HandleTableInfo_FruitSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50008);
        mTitle2.text = Const_Common.GetDataString(50009);
        mTitle3.text = Const_Common.GetDataString(50055);
        mTitle4.text = Const_Common.GetDataString(50056);
        // For language kind 2, the third header gets a smaller font and a 180 width.
        if (GameInfo.LangKind == 2)
        {
            mTitle3.fontSize = 22;
            mTitle3.width = 180;
        }

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// Reads TFruitInfo records. The rate block has already been taken from the buffer in
			// front of them.
			TFruitInfo vData = vMsg.ReadObject<TFruitInfo>(new TFruitInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TFruitInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 倚天貪玩藍月
    private IEnumerator HandleTableInfo_OceanSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50008);
        mTitle2.text = Const_Common.GetDataString(50009);
        mTitle3.text = Const_Common.GetDataString(50105);
        mTitle4.text = Const_Common.GetDataString(50106);

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// Reads TOceanInfo records with the same grouping and padding rules.
			TOceanInfo vData = vMsg.ReadObject<TOceanInfo>(new TOceanInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TOceanInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 呆萌卡哇伊
    private IEnumerator HandleTableInfo_TsGirlsSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50008);
        mTitle2.text = Const_Common.GetDataString(50009);
        mTitle3.text = Const_Common.GetDataString(50455);
        mTitle4.text = Const_Common.GetDataString(50456);

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// Reads TTSInfo records with the same grouping and padding rules.
			TTSInfo vData = vMsg.ReadObject<TTSInfo>(new TTSInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TTSInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 春夏秋冬
    private IEnumerator HandleTableInfo_FlowerSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        // The first two headers come from 50153 and 50154, which a later group of handlers shares,
        // and the last two are literal.
        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50154);
        mTitle3.text = "BB";
        mTitle4.text = "RB";

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

		for (int i = 0; i < vTotalCount; ++i)
        {
		    vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }
            
			TFlowerInfo vData = vMsg.ReadObject<TFlowerInfo>(new TFlowerInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TFlowerInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 神秘藏宝图
    private IEnumerator HandleTableInfo_TreasureSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50154);
        mTitle3.text = Const_Common.GetDataString(50306);
        mTitle4.text = Const_Common.GetDataString(50307);

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// Reads TTreasureInfo records. Game 116 reaches this handler from Rcv_TableInfo even
			// though Send_System has no request for it.
			TTreasureInfo vData = vMsg.ReadObject<TTreasureInfo>(new TTreasureInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TTreasureInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();

        yield break;
    }

    // 收 神话王国
    private IEnumerator HandleTableInfo_MythSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        // The Myth screen uses only three headers and clears the fourth.
        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50516);
        mTitle3.text = Const_Common.GetDataString(50517);
	  	mTitle4.text = string.Empty;
	
		// 設置底部進選房比率
		DoSetButton_MtyhRate();

        // The rate buttons for this game come from stored data through DoSetButton_MtyhRate, so
        // after the two-byte header the reply holds only table records.
        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// Each Myth record is read by hand: a byte table id, a byte player count, then three
			// four-byte integers, so 14 bytes per record.
			TMythInfo vData = new TMythInfo();

            // The register id is not part of the record. It comes from the reply header stored in
            // mRegID.
            vData.RegID = RegID;

			vData.TableID = vMsg.ReadByte();
			vData.PeopleNow = vMsg.ReadByte();
			vData.TotalCycle = vMsg.ReadInt();
			vData.FreeGame = vMsg.ReadInt();
            vData.OverAll = vMsg.ReadInt();
            // The status is worked out on the client. A count of 0 gives NONE, a count equal to
            // the record's PeopleMAX gives SAVED, and anything else gives USED.
            if (vData.PeopleNow == 0)
            {
                vData.Status = (int)eSlotStatus.NONE;
            }
            else if (vData.PeopleNow == vData.PeopleMAX)
            {
                vData.Status = (int)eSlotStatus.SAVED;
            }
            else
            {
                vData.Status = (int)eSlotStatus.USED;
            }

            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                // Padding entries are default TMythInfo objects with no fields read from the
                // buffer.
                vInfoAry[i] = new TMythInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 西游三国
    private IEnumerator HandleTableInfo_SouthSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50154);
        mTitle3.text = "BB";
        mTitle4.text = "RB";

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// Game 118 is handled with TSouthInfo records and the same grouping rules.
			TSouthInfo vData = vMsg.ReadObject<TSouthInfo>(new TSouthInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TSouthInfo();
            }
            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 福禄三国
    private IEnumerator HandleTableInfo_SangoSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50154);
        mTitle3.text = Const_Common.GetDataString(50352);
        // Only three columns are labeled for game 119, so the fourth header is cleared.
        mTitle4.text = string.Empty;

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			TSanGoInfo vData = vMsg.ReadObject<TSanGoInfo>(new TSanGoInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TSanGoInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 南非 Tropical Joker
    private IEnumerator HandleTableInfo_JokerSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50154);
        mTitle3.text = "BB";
        mTitle4.text = "RB";

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

			// Game 120 reads TJokerInfo records with the same grouping rules.
			TJokerInfo vData = vMsg.ReadObject<TJokerInfo>(new TJokerInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TJokerInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

    // 收 花火大会 HULA_GO
    private IEnumerator HandleTableInfo_HulaSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50154);
        mTitle3.text = Const_Common.GetDataString(50352);
        // Game 121 uses the third header id shared with 119 and adds a fourth header of its own.
        mTitle4.text = Const_Common.GetDataString(50551);

        // 設置底部進選房比率
        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
            vIndex = i % mTableList.UnitCount;
            if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            THulaInfo vData = vMsg.ReadObject<THulaInfo>(new THulaInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
                yield return null;
                mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new THulaInfo();
            }
            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;

        // resume button
        SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }

	// 無盡摩天輪
	private IEnumerator HandleTableInfo_SkySonSlot(ByteArrayBuffer vMsg, int vTotalCount)
	{
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        // The headers for game 122 are literal strings rather than string-table lookups.
        mTitle1.text = "總轉次";
        mTitle2.text = "轉次";
        mTitle3.text = "BB";
        mTitle4.text = "RB";

		// 設置底部進選房比率
		DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
			vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }
            
			TSkySonInfo vData = vMsg.ReadObject<TSkySonInfo>(new TSkySonInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TSkySonInfo();
            }
            mTableList.Add(vInfoAry);
        }
        
        mTableList.Reset();
        mTableList.IsSorting = false;

		// resume button
		SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
	}

    /// <summary>
    /// Fills the list for game 123 with TMowCowInfo records, using the same header, rate-block,
    /// grouping, padding and button-restore steps as the other handlers.
    /// </summary>
    private IEnumerator HandleTableInfo_MowCowSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        mTableList.IsSorting = true;
        TBaseInfo[] vInfoAry = null;
        int vIndex = -1;

        mTitle1.text = Const_Common.GetDataString(50153);
        mTitle2.text = Const_Common.GetDataString(50154);
        mTitle3.text = "BB";
        mTitle4.text = "RB";

        // 設置底部進選房比率
        DoSetButton_Rate(vMsg);

        for (int i = 0; i < vTotalCount; ++i)
        {
            vIndex = i % mTableList.UnitCount;
			if (vIndex == 0)
            {
                vInfoAry = new TBaseInfo[mTableList.UnitCount];
            }

            TMowCowInfo vData = vMsg.ReadObject<TMowCowInfo>(new TMowCowInfo());
            mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            if (vIndex == mTableList.UnitCount - 1)
            {
                mTableList.Add(vInfoAry);
				yield return null;
				mTableList.Reset();
            }
        }

        if (vIndex >= 0 && vIndex < mTableList.UnitCount - 1)
        {
            for (int i = vIndex + 1; i <= mTableList.UnitCount - 1; ++i)
            {
                vInfoAry[i] = new TMowCowInfo();
            }
            mTableList.Add(vInfoAry);
        }

        mTableList.Reset();
        mTableList.IsSorting = false;

        // resume button
        SetButton_RateOpen();

        // 重設選房人數排序
        ResetPopuplistValue();
    }


    private IEnumerator HandleTableInfo_IslandSlot(ByteArrayBuffer vMsg, int vTotalCount)
    {
        yield break;
    }

	// 設置底部進選房比率
	void DoSetButton_Rate(ByteArrayBuffer vMsg)
	{
		// 體驗場
		if(mIsExperienceSlot)
		{
        	// 體驗場重新計算
			int iTemp = vMsg.ReadInt();
			// Reads the rate block at the head of a table reply. An experience room sends one
			// integer, which is shown only on the first button as "1:" plus that value, so 100
			// shows "1:100". All other buttons are hidden and no rate entries are read, so records
			// follow right after that integer.
			mLabel_Rate[0].text = "1:" + iTemp;

			mLabel_Rate[0].transform.localPosition = Vector3.zero;
			mLabel_Level[0].transform.localPosition = Vector3.zero;
			mLabel_Level[0].text = string.Empty;

			for (int i = 0; i < mButton_Rate.Length; ++i)
			{
				mButton_Rate[i].gameObject.SetActive(false);
			}

			mButton_Rate[0].gameObject.SetActive(true);
			mButton_Rate[0].normalSprite = "Button_Rate1";
			return;			
		}



		// The register id of the room being shown. Each rate entry is compared with it to mark the
		// current room's button.
		int iTemp2 = vMsg.ReadInt();

		// 拆解封包
		mRateData = new rExchengRateData[6];
		// All six entries are read so the buffer moves past the whole block. Entries with RegId 0
		// and the sixth entry, which has no button, get no labels.
		for (int i = 0; i < mRateData.Length; ++i)
		{
			mRateData[i] = vMsg.ReadObject<rExchengRateData>(mRateData[i]);

			if(mRateData[i].RegId == 0)
			{
				continue;
			}

			// 體驗場
			if(i >= 5)
			{
				continue;
			}

			// 設置中間
			mLabel_Rate[i].text = mRateData[i].ExchengRate + ":1";
			// The rate is shown as the entry's rate followed by ":1", so a rate of 10 reads
			// "10:1". Both labels are centred first.
			mLabel_Rate[i].transform.localPosition = Vector3.zero;
			mLabel_Level[i].transform.localPosition = Vector3.zero;

			// 如果玩家等級小於目標房等級(設為灰階)
			if(GameInfo.RoleMgr.LV < mRateData[i].Level)
			{
				// 等級不足
				mLabel_Level[i].text = Const_Common.GetDataString(45014) + mRateData[i].Level;
				// When the player's level is below the entry's level, the label shows the required
				// level. The rate label moves up 10 units and the level label moves down 10 so
				// both fit on the button.
				mLabel_Rate[i].transform.localPosition = new Vector3(0.0f, 10.0f, 0.0f);
				mLabel_Level[i].transform.localPosition = new Vector3(0.0f, -10.0f, 0.0f);
			}
			else
			{
				// 清空
				mLabel_Level[i].text = string.Empty;
			}
		}

		// 設置按鈕啟動否
		for (int i = 0; i < mButton_Rate.Length; ++i)
		{
			// Each of the five buttons is shown but left disabled. A RegId of 0 hides the button,
			// the current room gets the "Button_Rate1" sprite, and the others get "Button_Rate2".
			mButton_Rate[i].gameObject.SetActive(true);
			mButton_Rate[i].isEnabled = false;

			// 設置為1格空按鈕
			if(mRateData[i].RegId == 0)			
			{
				mButton_Rate[i].gameObject.SetActive(false);
			}
			// 若為同一房
			else if(iTemp2 == mRateData[i].RegId)
            {
				mButton_Rate[i].normalSprite = "Button_Rate1";
			}
			// 若為不同房
			else
			{
				mButton_Rate[i].normalSprite = "Button_Rate2";
			}
		}


	}

	// 設置底部進選房比率(神話王國)
	void DoSetButton_MtyhRate()
	{
		// 固定6多房
		mRateData = new rExchengRateData[6];

		// The Myth game has no rate block in its reply. Six entries are copied from the shared
		// temporary data instead, and only the first three get rate labels.
		for (int i = 0; i < 6; ++i)
		{
			mRateData[i] = GameInfo.GameMgr.TemporaryData.mSlotExRate[i];
		}

        for (int i = 0; i < 3; ++i)
		{
			// Entries with RegId 0 keep whatever label text was set before, since their buttons
			// are hidden below.
			if(mRateData[i].RegId == 0)
			{
				continue;
			}

			// 體驗場
			if(i >= 3)
			{
				continue;
			}

			// 設置中間
			mLabel_Rate[i].text = mRateData[i].ExchengRate + ":1";
			// Same label layout as DoSetButton_Rate, including the 10-unit shift when the player's
			// level is too low.
			mLabel_Rate[i].transform.localPosition = Vector3.zero;
			mLabel_Level[i].transform.localPosition = Vector3.zero;

			// 如果玩家等級小於目標房等級(設為灰階)
			if(GameInfo.RoleMgr.LV < mRateData[i].Level)
			{
				// 等級不足
				mLabel_Level[i].text = Const_Common.GetDataString(45014) + mRateData[i].Level;
				mLabel_Rate[i].transform.localPosition = new Vector3(0.0f, 10.0f, 0.0f);
				mLabel_Level[i].transform.localPosition = new Vector3(0.0f, -10.0f, 0.0f);
			}
			else
			{
				// 清空
				mLabel_Level[i].text = string.Empty;
			}
		}

		// 設置按鈕啟動否
		for (int i = 0; i < mButton_Rate.Length; ++i)
		{
			// Button visibility and sprite use all five entries. Buttons 3 and 4 can show with
			// label text left from an earlier screen state.
			mButton_Rate[i].gameObject.SetActive(true);
			mButton_Rate[i].isEnabled = false;

			// 設置為1格空按鈕
			if(mRateData[i].RegId == 0)			
			{
				mButton_Rate[i].gameObject.SetActive(false);
			}
			// 若為同一房
			else if(RegID == (ushort)mRateData[i].RegId)
            {
				// The current room is the one whose RegId matches the register id read from the
				// Myth reply header.
				mButton_Rate[i].normalSprite = "Button_Rate1";
			}
			// 若為不同房
			else
			{
				mButton_Rate[i].normalSprite = "Button_Rate2";
			}
		}
	}

	/// <summary>
	/// Re-enables every rate button. It is called at the end of each fill coroutine and after any
	/// error reply, which undoes the disabling done in Button_Rate.
	/// </summary>
	void SetButton_RateOpen()
	{
		// button開放
		for (int i = 0; i < mButton_Rate.Length; ++i)
		{
			mButton_Rate[i].isEnabled = true;
		}	
	}

    /// <summary>
    /// After every refill, resets the popup's value and its change label to string 45004 and sets
    /// ChangeKind to 3.
    /// </summary>
    void ResetPopuplistValue()
    {
        TableList.PopupList.value = Const_Common.GetDataString(45004);
        if (TableList.ChangeLabel != null)
        {
            TableList.ChangeLabel.text = Const_Common.GetDataString(45004);
        }
        // 解除人數排序
        TableList.ChangeKind = 3;
    }

    /// <summary>
    /// Sets the enter button from a table status byte. NONE and any value outside the enum enable
    /// it, while USED and SAVED disable it with the matching caption.
    /// </summary>
    public void SetEnterButton(byte iStatus, int iPlayerID)
    {
        switch ((eSlotStatus)iStatus)
	    {
		    case eSlotStatus.NONE:  mButton_Enter.isEnabled = true;     mButton_Enter_Label.text = "進入遊戲";       break;
            case eSlotStatus.USED:  mButton_Enter.isEnabled = false;    mButton_Enter_Label.text = "有人";             break;
            case eSlotStatus.SAVED: mButton_Enter.isEnabled = false;    mButton_Enter_Label.text = "保留中";           break;
            default:                mButton_Enter.isEnabled = true;     mButton_Enter_Label.text = "進入遊戲";       break;
	    }

        // 防止死鎖，讓本人能重進
        if(iPlayerID == GameInfo.RoleMgr.PlayerID)
        {
            // Applied after the switch so it overrides USED or SAVED when the table is held by the
            // local player.
            mButton_Enter.isEnabled = true;
        }
    }

    

    /// <summary>
    /// Found in BuildUI together with its label and written only by SetEnterButton.
    /// </summary>
    private UIButton mButton_Enter = null;
    private UILabel mButton_Enter_Label = null;

    /// <summary>
    /// Root of the record board, shown or hidden once in BuildUI according to the game type.
    /// </summary>
    private GameObject mSlotRecodeData = null;

    /// <summary>
    /// Ten rows and ten background sprites created in BuildUI. Index 0 holds the current cycle and
    /// higher indexes hold history.
    /// </summary>
    private GameObject[] mRecordList = null;
    private UISprite[] mRecordSprite = null;

    /// <summary>
    /// Hides every row and resets each background to the default kind, which GetPrizeKindString
    /// maps to "Record_R".
    /// </summary>
    private void ResetRecordData()
    {
        for (int i = 0; i < mRecordList.Length; ++i)
        {
            mRecordList[i].SetActive(false);
        }

        for (int i = 0; i < mRecordSprite.Length; ++i)
        {
            mRecordSprite[i].spriteName = GetPrizeKindString();     // 將背燈重設
        }
    }

    // 設置遊戲記錄
    public void SetSlotRecordData(int iNowCycle, rPrizeRecord[] iRecord)
    {
        // Rebuilds the record board each time, so rows from an earlier call never stay visible.
        ResetRecordData();
        
        // Row 0 shows the current cycle only when it is above 0, but history still starts at row 1
        // either way.
        if (iNowCycle > 0)
        {
            mRecordList[0].SetActive(true);
            AddRecordData(mRecordList[0], iNowCycle);
        }

        // History fills rows from 1 upward. With the ten rows built in BuildUI, nine history
        // entries have a row.
        int i = 1;
        // 因為封包送來是反過來的
        for (int j = iRecord.Length - 1; j >= 0; j--)
		{
            // The first entry with both count and kind at 0 ends the list, and entries after it
            // are ignored.
            if (iRecord[j].OpenLotteryCount == 0 && iRecord[j].PrizeKind == 0)
            {
                return;
            }

            // The array is walked from its last element to its first, so the final element lands
            // in row 1.
            AddRecordData(mRecordList[i], iRecord[j].OpenLotteryCount);
            SetPrizeKind(i, iRecord[j].PrizeKind);
            i++;
        }
    }

    // 設定中獎種類背燈
    private void SetPrizeKind(int iIndex, byte iPrizeKind)
    {
        // A missing sprite at the index leaves that row's background unchanged.
        if (mRecordSprite[iIndex] != null)
        {
            mRecordSprite[iIndex].spriteName = GetPrizeKindString(iPrizeKind);
        }
    }

    /// <summary>
    /// Only kind G maps to "Record_G". Every other value, including the default R, maps to
    /// "Record_R", so the initial value is always overwritten.
    /// </summary>
    private string GetPrizeKindString(byte iPrizeKind = (byte)eSlotPrizeKiud.R)
    {
        string iString = "Record_G";

        if ((eSlotPrizeKiud)iPrizeKind == eSlotPrizeKiud.G)
        {
            iString = "Record_G";
        }
        else
        {
            iString = "Record_R";
        }

        return iString;
    }
    
    // 設定卡洞記錄值
    private void AddRecordData(GameObject iItemList, int iPrizeCycle)
    {
        // Draws up to ten cells for a cycle count in the given row. The children named "0" to "9"
        // are looked up on each call and hidden first.
        iItemList.SetActive(true);
        // 初始化，將格子都關閉
        GameObject[] vSlotRecord = new GameObject[10];
        // Each row must have direct children named "0" through "9". The lookup uses i.ToString()
        // with no zero padding.
        for (int i = 0; i < vSlotRecord.Length; ++i)
        {
            vSlotRecord[i] = iItemList.transform.FindChild(i.ToString()).gameObject;
            vSlotRecord[i].SetActive(false);
        }

        // 若是超過顯示位置，視為中獎
        if (iPrizeCycle >= 1000)
        {
            // 開啟格子
            for (int i = 0; i < 10; ++i)
            {
                // A count of 1000 or more lights all ten cells and stops.
                vSlotRecord[i].SetActive(true);
            }
            return;
        }

        // The number of lit cells is the count divided by 100, plus one. For example, 250 gives 2
        // + 1 = 3 cells, 0 gives 1, and 999 gives 10.
        int i1 = 0;
        // 100的位數則為顯示次數
        i1 = iPrizeCycle / 100 + 1;            

        // 開啟格子
        for (int i = 0; i < i1; ++i)
        {
            vSlotRecord[i].SetActive(true);
        }
    }

    private const byte mTotalRate = 5;
    
    // 體驗場判斷
    private bool mIsExperienceSlot = false;

	// 拆解比率封包
	rExchengRateData[] mRateData = null;

}
