/*
 * Drives the lobby shop screen: it loads the Panel_Shop prefab, wires its buttons and list
 * components, and then shows the main, coin-shop, free-prize, item-detail, fill-out-form or
 * daily-progress container. Containers are swapped by toggling them active and moving the hidden
 * ones to (2000, 1000, 0). The same Panel_Shop/Button_Back button is rebound on every screen
 * change, so the last OnUIClick binding decides where Back leads. Rcv_ExchagneData fills
 * mExchangeList from an incoming buffer, and the detail and barter handlers look entries up by
 * list index. The delivery form is loaded from a per-account local file or a web endpoint, and
 * posted back to that endpoint with an MD5 hash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// One instance backs the Shop UI; the view references it holds are filled by BuildUI and cleared
/// by CloseUI, so they are only valid between those two calls.
/// </summary>
public class TUI_Shop : TUI_Base
{
    private GameObject mPanel_Shop;
    private GameObject mPanel_Main;
    /// <summary>
    /// Parent of mMarketList; it is the node the market list component is attached to.
    /// </summary>
    private GameObject mPanel_Select;//顯示選項資訊
    private GameObject mPanel_Item;//顯示商品
    private GameObject mContainer_Main;
    private GameObject mContainer_Shop;
    private GameObject mContainer_FreePrize;//免費送禮Panel
    private GameObject mContainer_Barter;//兌換商品填寫表單
    private GameObject mContainer_ItemExplain;
    private GameObject mContainer_DailyProgress;
    private GameObject mPanel_Item_FreePrize;
    private GameObject mPanel_Item_Recently;
    private GameObject mPanel_Item_DailyProgress;
    private GameObject mMyCardObj;
    private GameObject mCreditCardObj;
    private GameObject mGoogleCashObj;
    /// <summary>
    /// Declared but not assigned by any member of this class.
    /// </summary>
    private GameObject[] mIndCashObj;
    private UILabel mMonthTitle;
    private UILabel mMonthText;
    private UILabel mMonthBtn;
    private UILabel mItemName;
    private UILabel mLabel_Hint;
    private UILabel mLabel_Change;
    private OUIMarketList mMarketList;
    private OUIShopList mShopList;
    private OUIFreePrizeList mFreePrizeList;
    private OUIRecentlyList mRecentlyList;
    private OUIFreePrizeItemExplainLabel mFreePrizeItemExplainList;
    private OUICoinDailyList mCoinDailyList;
    /// <summary>
    /// Stored and returned by RaffleItemID; nothing else in this class reads it.
    /// </summary>
    private int mRaffleItemID;
    /// <summary>
    /// Current sort mode of the free-prize list, cycled 0 → 1 → 2 → 0 by Sort and copied into
    /// mFreePrizeList.Kind.
    /// </summary>
    private int mChangeKind;
    private byte mDataVer;
    private byte mRaffleTime;
    private bool mIsRaffle;
    /// <summary>
    /// Exchange entries from the latest Rcv_ExchagneData, in buffer order; Button_GoBarter and
    /// Button_DoBarter receive indexes into this list, so it must not be rebuilt between showing an
    /// item and confirming it.
    /// </summary>
    private List<rSendClientData> mExchangeList;
    /// <summary>
    /// Set true while GetFillOutData_SQL or SendFillOutData waits on the web post and set false
    /// once the response is handled.
    /// </summary>
    private bool mIsLoading;
    private UILabel mPopTitle;
    private UITexture mTexture1;
    private UITexture mTexture2;
    /// <summary>
    /// Optional PNG payloads for the form; SendFillOutData attaches them as Pic1/Pic2 only when
    /// non-null, and Button_GoFillOut resets both to null.
    /// </summary>
    private byte[] mBytes1;
    private byte[] mBytes2;
    /// <summary>
    /// Which picture slot (1 or 2) the last Button_Photo press targeted.
    /// </summary>
    private byte mPictureIndex;
    private UIInput mExchangeValue;
    /// <summary>
    /// Cached result of CheckCoinActivity from BuildUI; Rcv_ExchagneData uses it to pick the
    /// daily-progress view over the free-prize list.
    /// </summary>
    private bool mIsCoinActivity;
    private GameObject mButton_DailyProgress;
    private GameObject mButton_RecentlybBarter;
    /// <summary>
    /// Last exchange count the player confirmed; starts at 1 and pre-fills the count input each
    /// time an item detail is opened.
    /// </summary>
    byte mChangeNum = 1;
    private string mPreSort = string.Empty;

    /// <summary>
    /// Later lookups are offsets from this row, e.g. Shop_Num + 4 is row 45655.
    /// </summary>
    public int Shop_Num = 45651;    //此商店在Local.txt表的起始行數

    /// <summary>
    /// Appended as the last part of the MD5 input in both change.aspx requests.
    /// </summary>
    private const string ChangeHashKey = "CHANGE_HASH_KEY_PLACEHOLDER";

    /// <summary>
    /// Only nulls the view references; the lists and labels are created later by BuildUI once the
    /// prefab is loaded.
    /// </summary>
    public TUI_Shop(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : 
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Shop = null; 
        mPanel_Main = null; 
        mPanel_Select = null; 
        mPanel_Item = null; 
        mContainer_Main = null; 
        mContainer_Shop = null;
        mContainer_FreePrize = null;
        mContainer_Barter = null; 
        mContainer_ItemExplain = null;
        mPanel_Item_FreePrize = null;
        mPanel_Item_Recently = null;
        mMonthTitle = null; 
        mMonthText = null; 
        mMonthBtn = null; 
        mItemName = null; 
        mLabel_Hint = null; 
        mMarketList = null; 
        mShopList = null;
        mFreePrizeList = null;
        mRecentlyList = null;
        mExchangeList = null;
        mFreePrizeItemExplainList = null;
        mExchangeValue = null;
        mButton_DailyProgress = null;
        mButton_RecentlybBarter = null;
        mLabel_Change = null;
    }

    #region Property Method
    public string MonthTitle
    {
        // Routes through SetMonthTitle, which formats the value with table row Shop_Num + 4 and
        // does nothing while the label is null; the getter returns the label text as shown, not
        // the raw value.
        set
        {
            SetMonthTitle(value);
        }
        get
        {
            return mMonthTitle.text;
        }
    }

    public string MonthText
    {
        set
        {
            SetMonthText(value);
        }
        get
        {
            return mMonthText.text;
        }
    }

    public string MonthBtn
    {
        // Formatted through table row Shop_Num + 5 by SetMonthBtn.
        set
        {
            SetMonthBtn(value);
        }
        get
        {
            return mMonthBtn.text;
        }
    }

    public OUIMarketList MarketList
    {
        get
        {
            return mMarketList;
        }
    }

    public OUIShopList ShopList
    {
        get
        {
            return mShopList;
        }
    }

    public int RaffleItemID
    {
        set
        {
            mRaffleItemID = value;
        }
        get
        {
            return mRaffleItemID;
        }
    }

    public byte DataVer
    {
        set
        {
            mDataVer = value;
        }
        get
        {
            return mDataVer;
        }
    }

    public byte RaffleTime
    {
        set
        {
            mRaffleTime = value;
        }
        get
        {
            return mRaffleTime;
        }
    }

    public bool IsRaffle
    {
        set
        {
            mIsRaffle = value;
        }
        get
        {
            return mIsRaffle;
        }
    }

    public List<rSendClientData> ExchangeList
    {
        get
        {
            return mExchangeList;
        }
    }

    public byte ChangeNum
    {
        // Button_DoBarter overwrites this with the typed count, truncated to a byte; the input is
        // limited to 1–99 by the step buttons.
        set
        {
            mChangeNum = value;
        }
        get
        {
            return mChangeNum;
        }
    }

    public OUICoinDailyList CoinDailyList
    {
        get
        {
            return mCoinDailyList;
        }
    }

    #endregion

    /// <summary>
    /// Drops every view reference before the base class tears down the UI. mExchangeList is cleared
    /// and then released, which expects BuildUI to have created it first.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Shop = null;
        mPanel_Main = null;
        mPanel_Select = null;
        mPanel_Item = null;
        mContainer_Main = null;
        mContainer_Shop = null;
        mContainer_FreePrize = null;
        mContainer_Barter = null;
        mContainer_ItemExplain = null;
        mPanel_Item_FreePrize = null;
        mPanel_Item_Recently = null;
        mMonthTitle = null;
        mMonthText = null;
        mMonthBtn = null;
        mItemName = null;
        mLabel_Hint = null;
        mMarketList = null;
        mShopList = null;
        mFreePrizeList = null;
        mRecentlyList = null;
        mExchangeList.Clear();
        mExchangeList = null;
        mFreePrizeItemExplainList = null;
        mExchangeValue = null;
        mButton_DailyProgress = null;
        mButton_RecentlybBarter = null;
        mLabel_Change = null;
        base.CloseUI();
    }

    /// <summary>
    /// Coroutine that builds the screen from the lobby bundle and chooses the first container from
    /// vData.ShopKind: 1 opens the main screen, 2 the free-prize screen, 3 the main screen in its
    /// left layout; other values leave the containers as placed by the build. A loading indicator
    /// covers the build and is hidden before the initial screen is chosen.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The generic value is boxed to object first so it can be cast to rUI_Shop.
        object zValue = vValue;
        rUI_Shop vData = (rUI_Shop)zValue;
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Shop", vObject));
        mPanel_Shop = (vObject.Obj as GameObject);
        // When the bundle yields no GameObject, all lookups and bindings are skipped, yet the
        // mask, depth and screen-selection steps below still run.
        if (mPanel_Shop != null)
        {
            AddToBone(mPanel_Shop, string.Empty, eBone.Orginal);
            // The list survives only between BuildUI and CloseUI, so it is created here on each
            // fresh build.
            if (mExchangeList == null )
            {
                mExchangeList = new List<rSendClientData>();
            }
            mPanel_Main = FindChild("Panel_Shop/Container_Main/Panel_Main");
            mPanel_Main.transform.localPosition = Vector3.zero;
            mPanel_Select = FindChild("Panel_Shop/Container_Shop1/Panel_Select");
            mPanel_Item = FindChild("Panel_Shop/Container_Shop1/Panel_Item");
            mContainer_Main = FindChild("Panel_Shop/Container_Main");
            mContainer_Shop = FindChild("Panel_Shop/Container_Shop");
            // Container_Shop is moved off-screen, then the field is reassigned to Container_Shop1,
            // so later navigation moves only Container_Shop1.
            mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
            mContainer_Shop = FindChild("Panel_Shop/Container_Shop1");
            mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
            mContainer_FreePrize = FindChild("Panel_Shop/Container_FreePrize");
            mContainer_Barter = FindChild("Panel_Shop/Container_Barter");
            mContainer_Barter.transform.localPosition = new Vector3(2000, 1000, 0);
            mContainer_ItemExplain = FindChild("Panel_Shop/Container_ItemExplain");
            mContainer_ItemExplain.transform.localPosition = new Vector3(2000, 1000, 0);
            // The component is added once here; LoadIcon later fetches it by the same path to
            // toggle IsLoading.
            OUILoading zOUILoading = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Icon/Loading").gameObject.AddComponent<OUILoading>();
            mPanel_Item_FreePrize = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Item_FreePrize");
            mPanel_Item_Recently = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Item_Recently");
            mItemName = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Icon/Name").GetComponent<UILabel>();
            mLabel_Change = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Popup/Button_Change/Value").GetComponent<UILabel>();
            mLabel_Hint = FindChild("Panel_Shop/Container_Shop1/Label").GetComponent<UILabel>();
			mMarketList = mPanel_Select.AddComponent<OUIMarketList>();
			mMarketList.Item = FindChild("Panel_Shop/Item_Select");
			mShopList = mPanel_Item.AddComponent<OUIShopList>();
			mShopList.Item = FindChild("Panel_Shop/Item_Shop1/Item");
			// The initial shop kind comes from the open request; Button_Cash and Button_CreditCard
			// replace it with 5 or 8.
			mShopList.Kind = vData.ShopNum;
            mFreePrizeList = mPanel_Item_FreePrize.AddComponent<OUIFreePrizeList>();
            // The row template is picked per language by suffixing RoleMgr.LanguageString to the
            // node name; the recently list uses the same template.
            mFreePrizeList.Item = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Item"+GameInfo.RoleMgr.LanguageString);
            mRecentlyList = mPanel_Item_Recently.AddComponent<OUIRecentlyList>();
            mRecentlyList.Item = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Item" + GameInfo.RoleMgr.LanguageString);
            mFreePrizeItemExplainList = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Panel_Item").gameObject.AddComponent<OUIFreePrizeItemExplainLabel>();
            mTexture1 = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture/Texture").GetComponent<UITexture>();
            mTexture2 = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture2/Texture").GetComponent<UITexture>();

            // The daily-progress nodes are optional in the prefab, so each step checks the
            // previous one and every later use of these fields guards against null.
            if (FindChild("Panel_Shop/Container_DailyProgress") != null)
            {
                mContainer_DailyProgress = FindChild("Panel_Shop/Container_DailyProgress");
            }

            if (mContainer_DailyProgress != null)
            {
                mContainer_DailyProgress.transform.localPosition = new Vector3(2000, 1000, 0);
            }

            if (FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily") != null)
            {
                mPanel_Item_DailyProgress = FindChild("Panel_Shop/Container_DailyProgress/Panel_DailyProgress/Panel_Item_Daily");
            }

            if (mPanel_Item_DailyProgress != null)
            {
                mCoinDailyList = mPanel_Item_DailyProgress.AddComponent<OUICoinDailyList>();
            }

            if (mCoinDailyList != null)
            {
                mCoinDailyList.Item = FindChild("Panel_Shop/Container_DailyProgress/Item_DailyProgress" + GameInfo.RoleMgr.LanguageString);
            }

            if (FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress") != null)
            {
                mButton_DailyProgress = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress").gameObject;
            }

            // Needs the free-prize and item-explain header labels found, so it runs after the
            // prefab is attached.
            SetMoneyAndPoint();
            mMyCardObj = FindChild("Panel_Shop/Container_Main/Panel_Main/Point/Background").gameObject;
            mCreditCardObj = FindChild("Panel_Shop/Container_Main/Panel_Main/CreditCard").gameObject;
            mGoogleCashObj = FindChild("Panel_Shop/Container_Main/Panel_Main/Cash").gameObject;

            OnUIClick("Panel_Shop/Container_Main/Panel_Main/Cash/Background", Button_Cash);
            // Point/Background is bound with kind 0, which Button_MyCard maps to the regular
            // top-up list.
            OnUIClick("Panel_Shop/Container_Main/Panel_Main/Point/Background", Button_MyCard, (byte)0);
            OnUIClick("Panel_Shop/Container_Main/Panel_Main/CreditCard/Background", Button_CreditCard);
            mButton_RecentlybBarter = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_RecentlyBarter").gameObject;
            OnUIClick("Panel_Shop/Button_Back", Button_Close);
            OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_RecentlyBarter", Button_RecentlyBarter);
            OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_Filter", Button_FreePrizeFilter);
            OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Panel_Popup/Button_Change", Sort);
            FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_Filter").SetActive(false);
            // Two iterations wire filter buttons 1 and 2 and delivery-time checks 1 and 2, passing
            // 1-based indexes to the handlers.
            for (int i = 0; i < 2; i++)
            {
                OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_FreePrize/Button_" + (i + 1), Button_FreePrizeFilterSelect, (byte)(i + 1));
                OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check" + (i + 1), Button_CheckTime, (byte)(i + 1));
            }

            if (mButton_DailyProgress != null)
            {
                OnUIClick("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress", Button_DailyProgress);
                // The daily button is positioned and hidden here; Rcv_ExchagneData shows it only
                // when a coin activity is running.
                mButton_DailyProgress.transform.localPosition = new Vector3(305, -194);
                mButton_DailyProgress.SetActive(false);
            }

            // Needs mButton_RecentlybBarter and mContainer_ItemExplain, so it runs after both are
            // found.
            SetWords();

        }
        SetEventMask(mPanel_Shop);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
        vObject = null;
        // Issued after the loading indicator is hidden and before the initial screen is chosen.
        GameInfo.ProtocolMgr.Send_Get_OD_Data(68);
        // The activity state is sampled once per build; an activity starting while the shop is
        // open is not picked up until it is rebuilt.
        mIsCoinActivity = CheckCoinActivity();
        if (vData.ShopKind == 1)
        {
            Button_Back((byte)0);
        }
        else if (vData.ShopKind == 2)
        {
            Button_Point(0);
        }
        else if (vData.ShopKind == 3)
        {
            Button_Back((byte)4);
        }

        // Checked last, after the screen is built and a screen may have been shown, so the shop
        // opens and then closes at once with a message for players whose OD.MasterID is positive.
        if(GameInfo.RoleMgr.OD.MasterID > 0)
        {
            GameInfo.RoleMgr.ShowKeeperErrorMsgBox();
            GameInfo.UIMgr.CloseUI(eUI.Shop);
            yield break;
        }
    }

    /// <summary>
    /// Returns true when any one of activities 29, 30 or 31 is running, checked in that order.
    /// </summary>
    bool CheckCoinActivity()
    {
        if (TActivityMgr.IsInActivity_ByActID(29))
        {
            return true;
        }
        if (TActivityMgr.IsInActivity_ByActID(30))
        {
            return true;
        }
        if (TActivityMgr.IsInActivity_ByActID(31))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fills localized button captions from the Local table, row Shop_Num + 8 for the recent-barter
    /// button and Shop_Num + 19 for the confirm button.
    /// </summary>
    void SetWords()
    {
        //兌換按鈕
        UILabel mLabel;
        mLabel = mButton_RecentlybBarter.transform.Find("Label").GetComponent<UILabel>();
        mLabel.text = Const_Common.GetDataString(Shop_Num + 8);
        if(GameInfo.LangKind == 2)//英文的話改字體
        {
            mLabel.fontSize = 20;
        }

        mLabel = mContainer_ItemExplain.transform.FindChild("Panel_FreePrize_ItemExplain/Button_BarterTure/Title").GetComponent<UILabel>();
        mLabel.text = Const_Common.GetDataString(Shop_Num + 19);

        if(mButton_DailyProgress != null)
        {
            mLabel = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_DailyProgress/Label").GetComponent<UILabel>();
            // This caption is a fixed literal rather than a table row, so it does not follow the
            // language setting.
            mLabel.text = "兌換景品";
        }

    }

    /// <summary>
    /// Runs every frame after the base update, so the hint follows changes to the player's pay
    /// totals without a refresh call.
    /// </summary>
    public override void Update()
    {
        base.Update();

        //是否有週告示牌
        if (mLabel_Hint != null)
        {
            // Only shop kind 5 with PayLimitSW on shows the hint, formatted from the Apple plus
            // Google pay total and StoredLevel; any other kind blanks it.
            if (mShopList.Kind == 5 && GameInfo.ClientSW.PayLimitSW)
            {
                int total;
                total = GameInfo.RoleMgr.OD.PlayerProperty.ApplePay + GameInfo.RoleMgr.OD.PlayerProperty.GooglePay;
                mLabel_Hint.text = string.Format(Const_Common.GetDataString(Shop_Num + 1), total, GameInfo.RoleMgr.Base.StoredLevel);
            }
            else
            {
                mLabel_Hint.text = string.Empty;
            }
        }
    }

    //重新下載紅利兌換商品資料
    IEnumerator AgainDownloadData(byte vVer)
    {
        // The shop is closed first, so the reload happens with no shop screen open and the player
        // reopens it after the completion bubble.
        mUIMgr.CloseUI(eUI.Shop);
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 2), "[FFFF00]");
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Load_HTTP());
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.LOBBY, null, null, null));
        // On an HTTP error the coroutine stops before the exchange data is replaced, so the old
        // table stays and no completion message appears.
        if (GameInfo.HTTPMgr.Status == eHTTP.ERROR)
        {
            yield break;
        }
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Datas/";
        string vLaguahe = string.Empty;
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vPath, vLaguahe + "Exchange", vObject));
        // A fresh Data_Exchange replaces the old one, so later version checks in Rcv_ExchagneData
        // compare against the reloaded table.
        GameInfo.DataMgr.Data_Exchange = new Data_Exchange();
        GameInfo.DataMgr.Data_Exchange.LoadJson(vObject.Data);
        vObject.Dispose();
        vObject = null;
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 3), "[FFFF00]");
    }

    /// <summary>
    /// Loads the item-detail icon from the persistent lobby material folder; a null, empty or
    /// "None" material or name skips the load and leaves the old icon untouched.
    /// </summary>
    IEnumerator LoadIcon(string vMat, string vName)
    {
        if (vMat == null || vMat == string.Empty || vMat == "None")
        {
            yield break;
        }
        if (vName == null || vName == string.Empty || vName == "None")
        {
            yield break;
        }
        UITexture vIcon = mContainer_ItemExplain.transform.FindChild("Panel_FreePrize_ItemExplain/Icon/Texture").GetComponent<UITexture>();
        // The old texture is cleared before the yield so the previous item's icon is not shown
        // while the new one loads.
        vIcon.mainTexture = null;
        TResObject vObject = new TResObject();
        OUILoading vLoadIng = mContainer_ItemExplain.transform.FindChild("Panel_FreePrize_ItemExplain/Icon/Loading").GetComponent<OUILoading>();
        vLoadIng.IsLoading = true;
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMat, vName, vObject));
        // The null check runs after the yield, because the detail view may change while the
        // texture is loading.
        if (vIcon != null)
        {
            vIcon.mainTexture = (vObject.Obj as Texture);
        }
        vLoadIng.IsLoading = false;
    }

    /// <summary>
    /// Reads the last delivery form this account saved through SaveRecord, from a file named
    /// "&lt;Account&gt;_ExchangeRecord.txt". When the file is missing the form keeps whatever
    /// values it already shows.
    /// </summary>
    void LoadRecord()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Exchange/Save/";
        string vFile = GameInfo.RoleMgr.Account + "_ExchangeRecord.txt";
        byte[] vByte = Tools.Load(vPath, vFile);
        if (vByte == null)
        {
            return;
        }
        rExchangeRecord vRecord;
        string vString = System.Text.Encoding.UTF8.GetString(vByte);
        vRecord = Tools.DeserializeObject<rExchangeRecord>(vString);
        SetFillOutData(vRecord);
    }

    /// <summary>
    /// Writes the record as serialized UTF-8 text to the same path LoadRecord reads, so the next
    /// local fill-out pre-fills from it.
    /// </summary>
    void SaveRecord(rExchangeRecord vRecord)
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Exchange/Save/";
        string vFile = GameInfo.RoleMgr.Account + "_ExchangeRecord.txt";
        string vString = Tools.SerializeObject(vRecord);
        Tools.Save(vPath, vFile, System.Text.Encoding.UTF8.GetBytes(vString));
    }

    /// <summary>
    /// Copies a saved or server record into the barter form. With vIsCanEditor false (server data)
    /// the record's nickname is shown and the inputs are locked; otherwise the player's current
    /// nickname replaces the saved one and the inputs stay editable.
    /// </summary>
    void SetFillOutData(rExchangeRecord vRecord, bool vIsCanEditor = true)
    {
        string vPath = "Panel_Shop/Container_Barter/Panel_FreePrize_Barter/";
        FindChild(vPath + "Account/Input/Label").GetComponent<UILabel>().text = GameInfo.RoleMgr.Account;
        if (!vIsCanEditor)
        {
            FindChild(vPath + "NickName/Input/Label").GetComponent<UILabel>().text = vRecord.Nickname;
        }
        else
        {
            FindChild(vPath + "NickName/Input/Label").GetComponent<UILabel>().text = GameInfo.RoleMgr.NickName;
        }
        SetInPutData(vIsCanEditor);
        FindChild(vPath + "Name/Input").GetComponent<UIInput>().value = vRecord.Name;
        FindChild(vPath + "IDCard/Input").GetComponent<UIInput>().value = vRecord.IDCard;
        FindChild(vPath + "Phone/Input").GetComponent<UIInput>().value = vRecord.Phone;
        FindChild(vPath + "Address/Input").GetComponent<UIInput>().value = vRecord.Address;
        // CheckTime 1 ticks the first box; any other value, including 0 from an empty record,
        // ticks the second.
        if (vRecord.CheckTime == 1)
        {
            FindChild(vPath + "Check/Button_Check1/Check").SetActive(true);
            FindChild(vPath + "Check/Button_Check2/Check").SetActive(false);
        }
        else
        {
            FindChild(vPath + "Check/Button_Check1/Check").SetActive(false);
            FindChild(vPath + "Check/Button_Check2/Check").SetActive(true);
        }
    }

    /// <summary>
    /// Locks or unlocks the form by toggling the BoxCollider on the four text inputs and the two
    /// time checks, since without a collider they receive no clicks.
    /// </summary>
    void SetInPutData(bool vIsCanEditor = true)
    {
        string vPath = "Panel_Shop/Container_Barter/Panel_FreePrize_Barter/";
        FindChild(vPath + "Name/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
        FindChild(vPath + "IDCard/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
        FindChild(vPath + "Phone/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
        FindChild(vPath + "Address/Input").GetComponent<BoxCollider>().enabled = vIsCanEditor;
        FindChild(vPath + "Check/Button_Check1").GetComponent<BoxCollider>().enabled = vIsCanEditor;
        FindChild(vPath + "Check/Button_Check2").GetComponent<BoxCollider>().enabled = vIsCanEditor;
    }

    void SetMonthTitle(string vTitle)
    {
        if (mMonthTitle != null)
        {
            mMonthTitle.text = string.Format(Const_Common.GetDataString(Shop_Num + 4), vTitle);
        }
    }

    void SetMonthText(string vText)
    {
        if (mMonthText != null)
        {
            mMonthText.text = vText;
        }
    }

    void SetMonthBtn(string vValue)
    {
        if (mMonthBtn != null)
        {
            mMonthBtn.text = string.Format(Const_Common.GetDataString(Shop_Num + 5), vValue);
        }
    }

    /// <summary>
    /// Copies the current GMoney and ViewProduct into the headers of both the free-prize and
    /// item-detail screens; it only runs at build and after each exchange list arrives, so the
    /// values can lag until the next refresh.
    /// </summary>
    void SetMoneyAndPoint()
    {
        //設定兌換中心左上角分數
        UILabel mLabel = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Money/Value").GetComponent<UILabel>();
        mLabel.text = GameInfo.RoleMgr.Base.GMoney.ToString();
        mLabel = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Point/Value").GetComponent<UILabel>();
        // The long cast prints the point value as a whole number.
        mLabel.text = ((long)GameInfo.RoleMgr.Base.ViewProduct).ToString();
        //設定兌換物品介紹畫面左上角分數
        mLabel = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Money/Value").GetComponent<UILabel>();
        mLabel.text = GameInfo.RoleMgr.Base.GMoney.ToString();
        mLabel = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Point/Value").GetComponent<UILabel>();
        mLabel.text = ((long)GameInfo.RoleMgr.Base.ViewProduct).ToString();
    }

    /// <summary>
    /// Asks the change.aspx endpoint for the form already submitted for vRowID. Only a reply with
    /// Result 0 is shown, locked for editing; a transport error or any other result leaves the form
    /// as it was.
    /// </summary>
    IEnumerator GetFillOutData_SQL(int vRowID)
    {
        mIsLoading = true;
        TResObject vObject = new TResObject();
        string vAccount = GameInfo.RoleMgr.Base.Account;
        // The hash input is the plain concatenation of account, player ID, row ID and the key,
        // e.g. account "abc", player 7, row 12 gives "abc712" followed by the key, then MD5.
        string vHash = string.Format("{0}{1}{2}{3}", vAccount, GameInfo.RoleMgr.Base.PlayerID, vRowID, ChangeHashKey);

        string vPath = string.Format("http://{0}/DC_Slot/change.aspx", GameInfo.GameMgr.GetWebServerIP());
        WWWForm vForm = new WWWForm();
        vForm.AddField("Account", vAccount);
        vForm.AddField("PlayerID", GameInfo.RoleMgr.Base.PlayerID.ToString());
        vForm.AddField("RowID", vRowID);
        vForm.AddField("Hash", vHash.ToMD5());
        vForm.AddField("Action", "Get");
        Debug.Log("vPath:" + vPath);
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vForm, vObject));
        if (vObject.IsErr == false)
        {
            rChangeDataPacket vPacket = Tools.DeserializeObject<rChangeDataPacket>(vObject.Text);
            if (vPacket.Result.Result == 0)
            {
                SetFillOutData(vPacket.ChangeData, false);
            }
        }
        vObject.Dispose();
        vObject = null;
        mIsLoading = false;
    }

    //關閉
    void Button_Close(object vObject)
    {
        mUIMgr.CloseUI(eUI.Shop);
    }

    void Button_Nothing(object vObject)
    {
    }

    //回到更動前一個容器
    void Button_Back(object vObject)
    {
        // vObject must be a boxed byte; an int or null here fails the unboxing cast.
        switch ((byte)vObject)
        {
            #region 回到主畫面
            case 0:
                mContainer_Main.SetActive(true);
                mContainer_Main.transform.localPosition = new Vector3(0, 0, 0);
                mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
                mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
                mContainer_FreePrize.SetActive(false);
                // Hiding these two on the main screen leaves only the cash entry visible.
                mMyCardObj.SetActive(false);
                mCreditCardObj.SetActive(false);
                break;
            #endregion
            #region 回到免費送禮畫面
            case 1:
                mContainer_FreePrize.SetActive(true);
                mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
                mContainer_ItemExplain.transform.localPosition = new Vector3(2000, 1000, 0);
                mContainer_ItemExplain.SetActive(false);
                break;
            #endregion
            #region 回到金幣商店
            case 2:
                Button_Point(null);
                break;
            #endregion
            #region 回到免費送禮畫面_From購物表單
            // Leaving the form restores the shared Back button and title that Button_GoFillOut
            // hid, and binds Back to the coin-shop view.
            case 3:
                mContainer_FreePrize.SetActive(true);
                mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
                mContainer_Barter.transform.localPosition = new Vector3(2000, 1000, 0);
                mContainer_Barter.SetActive(false);
                FindChild("Panel_Shop/Button_Back").gameObject.SetActive(true);
                FindChild("Panel_Shop/Title").gameObject.SetActive(true);
                OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)2);
                // Returns early so the binding to Button_Back(2) above is kept instead of being
                // replaced by Button_Close at the end.
                return;
            #endregion
            #region 回到主畫面(左)
            // Left layout: the point entry is shown and moved up to y = 168.7 in place of the cash
            // entry.
            case 4:
                mContainer_Main.SetActive(true);
                mContainer_Main.transform.localPosition = new Vector3(0, 0, 0);
                mContainer_Shop.transform.localPosition = new Vector3(2000, 1000, 0);
                mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
                mContainer_FreePrize.SetActive(false);
                mMyCardObj.SetActive(true);
                mGoogleCashObj.SetActive(false);
                mMyCardObj.transform.localPosition = new Vector3(0, 168.7f, 0);
                break;
            #endregion
            //回到優惠兌換
            case 5:
                // Button_DailyProgress binds Back to Button_Back(2), but the Button_Close binding
                // after the switch replaces it, so after case 5 Back closes the shop.
                Button_DailyProgress(0);
                break;
        }
        // Every case except 3 leaves Back closing the whole shop.
        OnUIClick("Panel_Shop/Button_Back", Button_Close);
    }

    //進入商店
    void Button_Assign(object vObject)
    {
        mContainer_Main.SetActive(false);
        mContainer_Main.transform.localPosition = new Vector3(2000, 1000, 0);
        mContainer_Shop.transform.localPosition = new Vector3(0, 0, 0);
        if (mShopList.Kind == 8)
        {
            // The loading overlay stays up until Finish_QueryCreditCard or Finish_QueryInventory
            // hides it.
            mUIMgr.ShowLoading(mShell,true);
            GameInfo.IABMgr.QueryCreditCard(this.Finish_QueryCreditCard);
            return;
        }
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mUIMgr.ShowLoading(mShell,true);
            GameInfo.IABMgr.QueryInventory(this.Finish_QueryInventory);
        }
    }

    //付費商城
    void Button_Cash(object vObject)
    {
        OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)0);
        int total = GameInfo.RoleMgr.OD.PlayerProperty.ApplePay + GameInfo.RoleMgr.OD.PlayerProperty.GooglePay;
        // When the total Apple plus Google pay has reached StoredLevel under PayLimitSW, the hint
        // reports the limit and Button_Back(0) rebinds Back to close the shop; execution still
        // continues below, so the kind-5 list is opened anyway.
        if (total >= GameInfo.RoleMgr.Base.StoredLevel && GameInfo.ClientSW.PayLimitSW)
        {
            mLabel_Hint.text = string.Format(Const_Common.GetDataString(Shop_Num + 6), GameInfo.RoleMgr.Base.StoredLevel, total);
            Button_Back((byte)0);
        }
        mShopList.Kind = 5;
        Button_Assign(null);
    }

    void Button_MyCard(object vObject)
    {
        // vObject must be a boxed byte; the switch maps the button's code to the list kind sent to
        // the MyCard screen, and unknown codes only log and return.
        byte vKind = (byte)vObject;
        switch (vKind)
        {
            case 0://一般儲值
                vKind = 5;
                break;
            case 1://超級會員
                vKind = 102;
                break;
            case 2://越南超級會員
                vKind = 103;
                break;
            case 3://貴賓
                vKind = 104;
                break;
            case 4://越男貴賓
                vKind = 105;
                break;
            case 5://尊爵
                vKind = 106;
                break;
            default:
                GameInfo.DebugMsg("Error MyCard Kind");
                return;
        }
        GameInfo.UIMgr.OpenUI<rUI_MyCardList>(eUI.MyCard, new rUI_MyCardList(vKind));
    }

    void Button_CreditCard(object vObject)
    {
        OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)0);
        mShopList.Kind = 8;
        Button_Assign(null);
    }

    /// <summary>
    /// Opens the free-prize container, hides the pay hint, binds Back to close the shop and sends
    /// message (10, 11) with an empty buffer; no view list is filled here, that happens when
    /// Rcv_ExchagneData is given the data.
    /// </summary>
    void Button_Point(object vObject)
    {
        mContainer_Main.SetActive(false);
        mContainer_Main.transform.localPosition = new Vector3(2000, 1000, 0);
        mContainer_FreePrize.SetActive(true);
        mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);

        if (mContainer_DailyProgress != null)
        {
            mContainer_DailyProgress.transform.localPosition = new Vector3(2000, 1000, 0);
        }

        mLabel_Hint.gameObject.SetActive(false);

        OnUIClick("Panel_Shop/Button_Back", CloseShop, (byte)0);

        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(10,
                11, vBuffer);
    }

    /// <summary>
    /// vObject is a boxed int index into mExchangeList. The detail view reads that entry's serial,
    /// loads its icon and name, pre-fills the count with ChangeNum, and binds confirm and the count
    /// buttons with the same index.
    /// </summary>
    public void Button_GoBarter(object vObject)
    {
        int vIndex = (int)vObject;
        mContainer_FreePrize.SetActive(false);
        mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
        mContainer_ItemExplain.SetActive(true);
        mContainer_ItemExplain.transform.localPosition = new Vector3(0, 0, 0);

        rSendClientData vSend = mExchangeList[vIndex];
        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(vSend.Serial);
        // The icon load runs as its own coroutine, so the rest of the view is set up before the
        // texture arrives.
        GameInfo.CoroutineMgr.StartCoroutine(LoadIcon("Mat_Exchange", vData.image));
        mFreePrizeItemExplainList.SerialID = vSend.Serial;
        mItemName.text = Const_Common.GetDataGameString(vData.NAME);
        mExchangeValue = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/ExchangeNumber/Item_Input/Input").GetComponent<UIInput>();
        mExchangeValue.value = ChangeNum.ToString();

        OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)1);
        OnUIClick("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/Button_BarterTure", Button_DoBarter, vIndex);
        GameObject vNumberButton = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/ExchangeNumber/Item_Input/Input/Button_UP").gameObject;
        // Each count button gets both a click handler for single steps and a press handler for
        // holding; both use the same 1–99 limits.
        OnUIClick(vNumberButton, Button_NumberChange, (byte)1);
        OnUIEvenPress(vNumberButton, Button_KeepNumberChangeUp);
        vNumberButton = FindChild("Panel_Shop/Container_ItemExplain/Panel_FreePrize_ItemExplain/ExchangeNumber/Item_Input/Input/Button_Down").gameObject;
        OnUIClick(vNumberButton, Button_NumberChange, (byte)2);
        OnUIEvenPress(vNumberButton, Button_KeepNumberChangeDown);
    }

    void Button_RecentlyBarter(object vObject)
    {
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.FreeGift);
    }

    //兌換商品選項跳轉
    void Button_DailyProgress(object vObject)
    {
        // Back from this view returns to the coin-shop view through Button_Back(2).
        OnUIClick("Panel_Shop/Button_Back", Button_Back, (byte)2);
        if (mButton_DailyProgress != null)
        {
            mButton_DailyProgress.SetActive(false);
        }
        // Switches to the plain free-prize list with Kind 0; nothing changes when the list
        // component was never created.
        if (mFreePrizeList != null)
        {
            mPanel_Item_FreePrize.SetActive(true);
            mPanel_Item_Recently.SetActive(false);
            if (mPanel_Item_DailyProgress != null)
            {
                mPanel_Item_DailyProgress.SetActive(false);
            }
            mFreePrizeList.Kind = 0;
            if (mContainer_DailyProgress != null)
            {
                mContainer_DailyProgress.transform.localPosition = new Vector3(2000, 1000);
            }
        }
    }

    void Button_FreePrizeFilter(object vObject)
    {
        // Toggles the filter dropdown that belongs to whichever item panel is active; if both
        // panels were active, both dropdowns would toggle.
        if (mPanel_Item_FreePrize.activeSelf)
        {
            GameObject freePrizeFilterKindList = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_FreePrize");
            if (freePrizeFilterKindList != null)
            {
                if (freePrizeFilterKindList.activeSelf)
                {
                    freePrizeFilterKindList.SetActive(false);
                }
                else
                {
                    freePrizeFilterKindList.SetActive(true);
                }
            }
        }
        if (mPanel_Item_Recently.activeSelf)
        {
            GameObject recentlyFilterKindList = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_Recently");
            if (recentlyFilterKindList != null)
            {
                if (recentlyFilterKindList.activeSelf)
                {
                    recentlyFilterKindList.SetActive(false);
                }
                else
                {
                    recentlyFilterKindList.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Steps the count by one: kind 1 goes up and is capped at 99 (98 → 99, 99 stays 99); any other
    /// kind goes down but returns at 1, so it never goes below 1 from 1.
    /// </summary>
    void Button_NumberChange(object vObject)
    {
        byte vKind = (byte)vObject;
        int val = mExchangeValue.value.ToInt();
        if (vKind == 1)
        {
            val++;
            if (val >= 99)
            {
                val = 99;
            }
        }
        else
        {
            if (val == 1)
            {
                return;
            }
            val--;
        }
        mExchangeValue.value = val.ToString();
    }

    /// <summary>
    /// Same upper limit as Button_NumberChange: 99 is the highest value it writes.
    /// </summary>
    void Button_KeepNumberChangeUp(object vObject)
    {
        int val = mExchangeValue.value.ToInt();
        val++;
        if (val >= 99)
        {
            val = 99;
        }
        mExchangeValue.value = val.ToString();
    }

    /// <summary>
    /// Stops at 1, matching the single-step down button.
    /// </summary>
    void Button_KeepNumberChangeDown(object vObject)
    {
        int val = mExchangeValue.value.ToInt();
        if (val == 1)
        {
            return;
        }
        val--;
        mExchangeValue.value = val.ToString();
    }

    //兌換
    void Button_DoBarter(object vObject)
    {
        int vIndex = (int)vObject;
        rSendClientData vSend = mExchangeList[vIndex];
        if (GameInfo.RoleMgr.Base.LV < vSend.LimitLevel)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60002), "[FFFF00]");
            return;
        }

        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataByKey(1);
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        // The typed count is stored in ChangeNum before validation, so it is remembered even when
        // the request is rejected.
        ChangeNum = (byte)mExchangeValue.value.ToInt();

        if(vSend.ChangeLimitKind == 0 && ChangeNum >1)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 9), "[FFFF00]");
            return;
        }

        vBuffer.WriteByte(vData.Ver);
        vBuffer.WriteInt(vSend.Serial);
        vBuffer.WriteByte(ChangeNum);
        vBuffer.WriteUShort(vSend.Gift_ID);
        GameInfo.NetMgr.SendMessage(10, 15, vBuffer);
    }

    /// <summary>
    /// Returns from the detail view to the free-prize list after an exchange, closes the one-button
    /// message, and re-sends (10, 11) with an empty buffer to ask for fresh exchange data.
    /// </summary>
    public void Button_BarterOver(object vObject)
    {
        mContainer_ItemExplain.SetActive(false);
        mContainer_ItemExplain.transform.localPosition = new Vector3(2000, 1000, 0);
        mContainer_FreePrize.SetActive(true);
        mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
        mUIMgr.CloseUI(eUI.OneBtnMsg);
        OnUIClick("Panel_Shop/Button_Back", Button_Close);

        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(10,
                11, vBuffer);
    }

    //設定填寫內容
    public void Button_GoFillOut(object vObject)
    {
        rProductData vProductData = (rProductData)vObject;
        if (vProductData.IsPost == 0)
        {
            LoadRecord();
        }
        else
        {
            // The coroutine runs until its web post yields, so SetInPutData(true) below unlocks
            // the form first and the reply's SetFillOutData(false) locks it again when it arrives.
            GameInfo.CoroutineMgr.StartCoroutine(GetFillOutData_SQL(vProductData.RowID));
        }

        if (vProductData.IsPost == 0)
        {
            FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Next").SetActive(true);
        }
        else
        {
            FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Next").SetActive(false);
        }
        SetInPutData(true);

        mContainer_FreePrize.SetActive(false);
        mContainer_FreePrize.transform.localPosition = new Vector3(2000, 1000, 0);
        mContainer_Barter.SetActive(true);
        mContainer_Barter.transform.localPosition = new Vector3(0, 45, 0);
        FindChild("Panel_Shop/Button_Back").gameObject.SetActive(false);
        FindChild("Panel_Shop/Title").gameObject.SetActive(false);
        UILabel vLabel = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Account/Input/Label").GetComponent<UILabel>();
        // Fallback for an empty label, e.g. when LoadRecord found no saved file and SetFillOutData
        // never ran.
        if (vLabel.text == string.Empty)
        {
            vLabel.text = GameInfo.RoleMgr.Account;
        }
        vLabel = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/NickName/Input/Label").GetComponent<UILabel>();
        if (vLabel.text == string.Empty)
        {
            vLabel.text = GameInfo.RoleMgr.NickName;
        }
        // Pictures from a previous form are discarded so they are not uploaded with this one.
        mBytes1 = null;
        mBytes2 = null;
        if (mTexture1.mainTexture != null)
        {
            mTexture1.mainTexture = null;
        }

        if (mTexture2.mainTexture != null)
        {
            mTexture2.mainTexture = null;
        }

        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(vProductData.ObjNum);
        vLabel = FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/BarterKind/Input/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataGameString(vData.NAME);
        OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Back", Button_Back, (byte)3);
        OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Button_Next", Button_FillOutNext, vProductData.RowID);
        if (vProductData.IsPost == 0)
        {
            OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture/Button_Photo", Button_Photo, (byte)1);
            OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture2/Button_Photo", Button_Photo, (byte)2);
        }
        else
        {
            OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture/Button_Photo", Button_Nothing, (byte)1);
            OnUIClick("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Picture2/Button_Photo", Button_Nothing, (byte)2);
        }
    }


    /// <summary>
    /// Remembers the target slot and offers two choices through a two-button message; OpenCamera
    /// and OpenPhoto both only close that message.
    /// </summary>
    void Button_Photo(object vObject)
    {
        byte vPictureIndex = (byte)vObject;
        mPictureIndex = vPictureIndex;
        Debug.Log("mPictureIndex = " + mPictureIndex);
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg,
            new rUI_HaveBtnMsg(string.Empty, Const_Common.GetDataString(Shop_Num + 10),
            0, OpenCamera, OpenPhoto, Const_Common.GetDataString(Shop_Num +
            11), Const_Common.GetDataString(Shop_Num + 12)));
    }

    private void imageLoaded(string vImagePath)
    {
        Debug.Log("vImagePath = " + vImagePath);
    }

    IEnumerator LoadImage(string vImagePath)
    {
        yield break;
    }

    void OpenCamera(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    void OpenPhoto(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// Builds a record from the visible label texts, so an unfilled input contributes whatever its
    /// label shows. The record is only sent when CheckSendData accepts all four fields; the time
    /// choice is 1 when the first check is ticked, otherwise 2.
    /// </summary>
    void Button_FillOutNext(object vObject)
    {
        int vRowID = (int)vObject;
        rExchangeRecord vRecord;
        vRecord = new rExchangeRecord();
        string vPath = "Panel_Shop/Container_Barter/Panel_FreePrize_Barter/";
        vRecord.Nickname = FindChild(vPath + "NickName/Input/Label").GetComponent<UILabel>().text;
        vRecord.Name = FindChild(vPath + "Name/Input/Label").GetComponent<UILabel>().text;
        vRecord.IDCard = FindChild(vPath + "IDCard/Input/Label").GetComponent<UILabel>().text;
        vRecord.Phone = FindChild(vPath + "Phone/Input/Label").GetComponent<UILabel>().text;
        vRecord.Address = FindChild(vPath + "Address/Input/Label").GetComponent<UILabel>().text;
        if (FindChild(vPath + "Check/Button_Check1/Check").activeSelf)
        {
            vRecord.CheckTime = 1;
        }
        else
        {
            vRecord.CheckTime = 2;
        }

        if (!CheckSendData(vRecord.Name, vRecord.IDCard, vRecord.Phone, vRecord.Address))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Shop_Num + 13), "[FFFF00]");
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(SendFillOutData(vRecord, vRowID));
        }
    }

    //檢查送出資料是否填寫正確
    bool CheckSendData(string vName, string vName1, string vName2, string vName3)
    {
        if (vName == Const_Common.GetDataString(Shop_Num + 14) || vName == Const_Common.GetDataString(Shop_Num + 15) || vName == Const_Common.GetDataString(Shop_Num + 16) || vName == Const_Common.GetDataString(Shop_Num + 17))
        {
            return false;
        }
        if (vName1 == Const_Common.GetDataString(Shop_Num + 14) || vName1 == Const_Common.GetDataString(Shop_Num + 15) || vName1 == Const_Common.GetDataString(Shop_Num + 16) || vName1 == Const_Common.GetDataString(Shop_Num + 17))
        {
            return false;
        }
        if (vName2 == Const_Common.GetDataString(Shop_Num + 14) || vName2 == Const_Common.GetDataString(Shop_Num + 15) || vName2 == Const_Common.GetDataString(Shop_Num + 16) || vName2 == Const_Common.GetDataString(Shop_Num + 17))
        {
            return false;
        }
        if (vName3 == Const_Common.GetDataString(Shop_Num + 14) || vName3 == Const_Common.GetDataString(Shop_Num + 15) || vName3 == Const_Common.GetDataString(Shop_Num + 16) || vName3 == Const_Common.GetDataString(Shop_Num + 17))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Closes the filter dropdown, shows the chosen filter's sprite sized to its atlas frame, and
    /// applies kind 1 or 2 to the free-prize list; other kinds keep the old sprite but still set
    /// Kind.
    /// </summary>
    void Button_FreePrizeFilterSelect(object vObject)
    {
        byte vKind = (byte)vObject;
        FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/FilterKindList_FreePrize").SetActive(false);
        UISprite vSprite = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Button_Filter/FilterKind").GetComponent<UISprite>();
        if (vKind == 1)
        {
            vSprite.spriteName = "scoll-menu_txt2_off";
        }
        else if (vKind == 2)
        {
            vSprite.spriteName = "scoll-menu_txt3_off";
        }
        vSprite.width = vSprite.GetAtlasSprite().width;
        vSprite.height = vSprite.GetAtlasSprite().height;
        if (mFreePrizeList != null)
        {
            mFreePrizeList.Kind = vKind;
        }
    }

    /// <summary>
    /// Cycles the sort mode; starting from 0 the first press gives 1, and the label shows row
    /// Shop_Num + 20 + mode, e.g. mode 1 reads row 45672.
    /// </summary>
    void Sort(object vObject)
    {
        mChangeKind++;
        if (mChangeKind > 2)
        {
            mChangeKind = 0;
        }

        int dataNum = Shop_Num + 20 + mChangeKind;
        mLabel_Change.text = Const_Common.GetDataString(dataNum);

        mFreePrizeList.Kind = mChangeKind;
    }

    /// <summary>
    /// Keeps the two delivery-time checks mutually exclusive: kind 1 ticks the first, anything else
    /// the second.
    /// </summary>
    void Button_CheckTime(object vObject)
    {
        byte vKind = (byte)vObject;
        if (vKind == 1)
        {
            FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check1/Check").SetActive(true);
            FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check2/Check").SetActive(false);
        }
        else
        {
            FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check1/Check").SetActive(false);
            FindChild("Panel_Shop/Container_Barter/Panel_FreePrize_Barter/Check/Button_Check2/Check").SetActive(true);
        }
    }

    /// <summary>
    /// Runs when the result message is confirmed: it returns to the free-prize container, restores
    /// Back and opens the recent-barter details screen.
    /// </summary>
    void Button_SendFillOutDataTure(object vObject)
    {
        mUIMgr.CloseUI(eUI.OneBtnMsg);
        FindChild("Panel_Shop/Button_Back").gameObject.SetActive(true);
        mContainer_FreePrize.SetActive(true);
        mContainer_FreePrize.transform.localPosition = new Vector3(0, 0, 0);
        mContainer_Barter.transform.localPosition = new Vector3(2000, 1000, 0);
        mContainer_Barter.SetActive(false);
        Button_RecentlyBarter(null);
    }

    /// <summary>
    /// Posts the filled form with the same account, player, row and hash fields as
    /// GetFillOutData_SQL, plus the form fields, any pictures and Action "Post".
    /// </summary>
    IEnumerator SendFillOutData(rExchangeRecord vRecord, int vRowID)
    {
        mIsLoading = true;
        TResObject vObject = new TResObject();
        string vAccount = GameInfo.RoleMgr.Base.Account;
        string vHash = string.Format("{0}{1}{2}{3}", vAccount, GameInfo.RoleMgr.Base.PlayerID, vRowID, ChangeHashKey);

        string vPath = string.Format("http://{0}/DC_Slot/change.aspx", GameInfo.GameMgr.GetWebServerIP());
        WWWForm vForm = new WWWForm();
        vHash = vHash.ToMD5();
        vForm.AddField("Account", vAccount);
        vForm.AddField("PlayerID", GameInfo.RoleMgr.Base.PlayerID.ToString());
        vForm.AddField("RowID", vRowID);
        vForm.AddField("Nickname", vRecord.Nickname);
        vForm.AddField("Name", vRecord.Name);
        vForm.AddField("IDCard", vRecord.IDCard);
        vForm.AddField("Phone", vRecord.Phone);
        vForm.AddField("Address", vRecord.Address);
        vForm.AddField("CheckTime", vRecord.CheckTime);
        if (mBytes1 != null)
        { vForm.AddBinaryData("Pic1", mBytes1, "Shot1.png", "image/png"); }
        if (mBytes2 != null)
        { vForm.AddBinaryData("Pic2", mBytes2, "Shot2.png", "image/png"); }
        vForm.AddField("Hash", vHash);
        vForm.AddField("Action", "Post");
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vForm, vObject));
        if (vObject.IsErr == false)
        {
            rSendChangeDataPacket vPacket = Tools.DeserializeObject<rSendChangeDataPacket>(vObject.Text);
            // Results below 8 are shown to the player from SendFillOutData_ErrMsg, whose confirm
            // button runs Button_SendFillOutDataTure; higher values are only logged.
            if (vPacket.Result.Result < 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(Const_Exchange.SendFillOutData_ErrMsg[vPacket.Result.Result]), Const_Common.GetDataString(40001), Button_SendFillOutDataTure));
            }
            else
            {
                Debug.Log(Const_Common.GetDataString(Const_Exchange.SendFillOutData_ErrMsg[vPacket.Result.Result]));
            }
        }
        vObject.Dispose();
        vObject = null;
        mIsLoading = false;
        // The record is saved locally after every attempt, including failed ones, so the next
        // local form is pre-filled with what was typed.
        SaveRecord(vRecord);
    }

    /// <summary>
    /// Rebuilds mExchangeList from a compressed buffer: a version byte, a ushort count, then per
    /// entry an int serial, a ushort gift ID and an int converted count. Limits, level and kind are
    /// copied from the local exchange table by serial.
    /// </summary>
    public void Rcv_ExchagneData(ByteArrayBuffer vMsg)
    {
        vMsg.Decompress();
        // The list is emptied before the version check, so it stays empty while a mismatched
        // version triggers a reload.
        mExchangeList.Clear();
        rExchange vData;
        byte vVer = vMsg.ReadByte();
        vData = GameInfo.DataMgr.Data_Exchange.GetDataByIndex(0);
        // The received version is compared with the first local record; on a mismatch the shop
        // closes and the table is downloaded again instead of showing the list.
        if (vData.Ver != vVer)
        {
            GameInfo.CoroutineMgr.StartCoroutine(AgainDownloadData(vVer));
            return;
        }
        UILabel vLabel;
        vLabel = FindChild("Panel_Shop/Container_FreePrize/Panel_FreePrize/Info/Value").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataGameString(vData.Detail);
        ushort vTotalNum = vMsg.ReadUShort();
        for (int i = 0; i < vTotalNum; i++)
        {
            rSendClientData vSend;
            vSend = new rSendClientData();
            vSend.Ver = vVer;
            vSend.Serial = vMsg.ReadInt();
            vSend.Gift_ID = vMsg.ReadUShort();
            vSend.ConvertedNum = vMsg.ReadInt();
            // DataIdx is 1-based in buffer order, e.g. three entries get 1, 2 and 3.
            vSend.DataIdx = i + 1;
            vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(vSend.Serial);
            vSend.LimitNum = vData.LimitNum;
            vSend.SelectKind = vData.select;
            vSend.LimitLevel = vData.LimitLevel;
            vSend.ChangeLimitKind = vData.kind;
            mExchangeList.Add(vSend);
        }

        // A running coin activity shows the daily-progress panel and button; otherwise the plain
        // free-prize list with Kind 0 is shown. Each branch changes nothing when its list
        // component is missing.
        if (mIsCoinActivity)
        {
            if (mCoinDailyList != null)
            {
                mPanel_Item_FreePrize.SetActive(false);
                mPanel_Item_Recently.SetActive(false);
                if (mPanel_Item_DailyProgress != null)
                {
                    mPanel_Item_DailyProgress.SetActive(true);
                }
                if (mContainer_DailyProgress != null)
                {
                    // A non-zero position moves the container back on-screen from its hidden
                    // (2000, 1000, 0) spot.
                    mContainer_DailyProgress.transform.localPosition = new Vector3(1, 1, 1);
                }
                if (mButton_DailyProgress != null)
                {
                    mButton_DailyProgress.SetActive(true);
                }
                mButton_RecentlybBarter.SetActive(true);
            }
        }
        else
        {
            if (mFreePrizeList != null)
            {
                mPanel_Item_FreePrize.SetActive(true);
                mPanel_Item_Recently.SetActive(false);
                if (mPanel_Item_DailyProgress != null)
                {
                    mPanel_Item_DailyProgress.SetActive(false);
                }
                mFreePrizeList.Kind = 0;
                if (mButton_DailyProgress != null)
                {
                    mButton_DailyProgress.SetActive(false);
                }
                mButton_RecentlybBarter.SetActive(true);
            }
        }

        
        // The header scores are refreshed whenever a list arrives with a matching version.
        SetMoneyAndPoint();
    }

    void CloseShop(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Shop);
    }

    #region QueryInventory
    /// <summary>
    /// Callback for Button_Assign's inventory query: non-null SKUs go to the shop list, and the
    /// loading overlay is hidden either way.
    /// </summary>
    public void Finish_QueryInventory(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        if(skus != null)
        {
            mShopList.SetSkus(skus);
        }
        mUIMgr.HideLoading(mShell);
    }
    #endregion

    #region QueryMyCard
    /// <summary>
    /// Callback for the card-billing query in Button_Assign: the overlay is hidden whether or not
    /// details came back.
    /// </summary>
    public void Finish_QueryCreditCard(List<rMyCardBillingDetail> skus)
    {
        if (skus != null)
        {
            mShopList.SetMyCardSkus(skus);
        }
        mUIMgr.HideLoading(mShell);
    }
    #endregion
}
