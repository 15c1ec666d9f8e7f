/*
 * Builds the MowCow slot-machine screen from three bundles loaded in sequence: the main panel with
 * its number displays and info rows, the shared item bar, and the slot model. Each part is
 * configured from the rUI_SlotData passed in as vValue. Once the info rows are stacked and the
 * slot model reports that it is initialised, BuildUI hides the loading screen, records the game
 * kind, loads history, sends the into-scene message and opens a welcome message. The button
 * handlers forward to the OMowCowSlot component, and quitting is gated by CheckCanQuit on that
 * component's auto flag and status.
 */
using UnityEngine;
using System.Collections;

public class TUI_MowCowSLot : TUI_Base
{
    //物件
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;

    private UISprite mBonusMoneyTitle;

    // 元件
    private OMowCowSlot mSlot;
    private OUISymbol mSymbol;
    private OUIItemBar mItemBar;
    private OUINum mRegID;
    private OUINum mTableID;
    private OUINum mCoin;
    private OUINum mTotalCycle;
    private OUINum mCycle;
    private OUINum mRB;
    private OUINum mBB;
    private OUINum mBonusMoney;
    private OUINum mCredit;
    private OUINum mCount;
    private OUINum mCount2;
    private OUINum mCount3;
    private OUINum mHit;
    private UILabel mAuthObj;

    /// <summary>
    /// Holds the optional info rows at the same indices as the panel names in BuildUI; element 0 is
    /// the anchor that SetInfoListPosition stacks the other rows against.
    /// </summary>
    private GameObject[] mInfoList;

    private OUISettingInfo mSettingInfo;

    /// <summary>
    /// Base text ID for SetWords, which reads this ID and the next three.
    /// </summary>
    public int MowCow_Num = 50251; //牛牛拉霸 機率表 文字 Num

    public TUI_MowCowSLot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
       : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mRB = null;
        mBB = null;
        mBonusMoney = null;
        mCredit = null;
        mHit = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;

        mSymbol = null;
        mItemBar = null;

        mInfoList = null;

        mSettingInfo = null;
    }

    #region//--Get Property--

    public UISprite BonusMoneyTitle
    {
        get { return this.mBonusMoneyTitle; }
    }


    public OMowCowSlot Slot
    {
        get { return this.mSlot; }
    }
    public OUISymbol SymBol
    {
        get { return this.mSymbol; }
    }

    public OUIItemBar ItemBar
    {
        get { return this.mItemBar; }
    }
    public OUINum RegID
    {
        get { return this.mRegID; }
    }
    public OUINum TableID
    {
        get { return this.mTableID; }
    }
    public OUINum Coin
    {
        get { return this.mCoin; }
    }
    public OUINum TotalCycle
    {
        get { return this.mTotalCycle; }
    }
    public OUINum Cycle
    {
        get { return this.mCycle; }
    }
    public OUINum RB
    {
        get { return this.mRB; }
    }
    public OUINum BB
    {
        get { return this.mBB; }
    }
    public OUINum BonusMoney
    {
        get { return this.mBonusMoney; }
    }
    public OUINum Credit
    {
        get { return this.mCredit; }
    }
    public OUINum Count
    {
        get { return this.mCount; }
    }
    public OUINum Count2
    {
        get { return this.mCount2; }
    }
    public OUINum Count3
    {
        get { return this.mCount3; }
    }
    public OUINum Hit
    {
        get { return this.mHit; }
    }

    /// <summary>
    /// Set from the slot data at the start of BuildUI, before any bundle is loaded.
    /// </summary>
    public byte GameType { get; private set; }

    public GameObject[] InfoList
    {
        get { return this.mInfoList; }
    }

    #endregion

    //----------------------------------------------

    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mRB = null;
        mBB = null;
        mBonusMoney = null;
        mCredit = null;
        mHit = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;

        mSymbol = null;
        mItemBar = null;

        mInfoList = null;
        mSettingInfo = null;

        base.CloseUI();
    }

    //----------------------------------------------

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        // One TResObject is reused for all three loads, so each load's Obj is taken right after
        // its yield and before the next load replaces it.
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        // vValue must be an rUI_SlotData; any other type makes this cast throw an
        // InvalidCastException.
        GameType = ((rUI_SlotData)zValue).GameType;

        // Panel_MowCowSlot
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_MowCowSlot", vObject, true), null);
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);
            //---------------------------

            mRegID = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            // The RB display is bound to the SB row's number child.
            mRB = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
            mBB = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
            mCredit = this.FindChild("Panel_MowCowSlot/UI/N04/CREDIT").AddComponent<OUINum>();
            mCount = this.FindChild("Panel_MowCowSlot/UI/N04/COUNT/COUNT").AddComponent<OUINum>();
            mCount2 = this.FindChild("Panel_MowCowSlot/UI/N04/COUNT/COUNT2").AddComponent<OUINum>();
            mCount3 = this.FindChild("Panel_MowCowSlot/UI/N04/COUNT2/COUNT").AddComponent<OUINum>();
            mHit = this.FindChild("Panel_MowCowSlot/UI/N04/HIT").AddComponent<OUINum>();
            mSettingInfo = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            mBonusMoneyTitle = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            // The sprite name is "Get gold" plus the current language suffix; the title and the
            // bonus amount both start hidden.
            mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);
            mAuthObj = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
            //---------------------------
            string[] zPanelNameList = new string[5]{
                "InfoBGs",
                "Auth",
                "Coin",
                "BB",
                "SB"
            };
            // The array is allocated on the first row found, with the full name count, so indices
            // stay aligned with the names; rows that are not found leave null entries.
            for (int i = 0; i < zPanelNameList.Length; i++)
            {
                if (this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/" + zPanelNameList[i]) != null)
                {
                    if (mInfoList == null)
                        mInfoList = new GameObject[zPanelNameList.Length];

                    mInfoList[i] = this.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/" + zPanelNameList[i]).gameObject;                    
                }
            }
            //---------------------------
            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mRB.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBB.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCredit.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCount.Init(string.Empty, eNumKind.ALL, 0, 0);
            mCount2.Init(string.Empty, eNumKind.ALL, 0, 0);
            mCount3.Init(string.Empty, eNumKind.ALL, 2, 0);
            mHit.Init(string.Empty, eNumKind.ALL, 2, 0);
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);
            // Button_Setting is handed to the settings component together with this UI instance.
            mSettingInfo.Init(Button_Setting, this); 

            // Button_Quit is passed to SetGameExit here; it is not bound as a click on this panel.
            Const_Common.SetGameExit(Button_Quit);
            
            this.OnUIClick("Panel_MowCowSlot/InfoContainer/SlotInfo/Button_Auto", Button_Auto, null);
        }

        // Panel_ItemBar
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, true), null);
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);
            // The item bar gets a back-reference to this UI and takes its activity flag, exchange
            // rate and game kind from the same slot data as the model.
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.NewItemObj = true;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameRate = ((rUI_SlotData)zValue).ExchengRate;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = 11;
        }

        // Model_MowCowSlot
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_MowCowSlot", vObject, true), null);
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            // The slot model goes on the Common bone, while both panels use Orginal.
            AddToBone(mModel_Slot, string.Empty, eBone.Common);
            mSlot = mModel_Slot.AddComponent<OMowCowSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            // The auth label shows the exchange rate against one; for example, a rate of 100
            // displays "100:1".
            mAuthObj.text = mSlot.ExchengRate + ":1";
        }

        // This runs after all three loads and reads mInfoList, which stays null if the main panel
        // failed to load or none of its rows were found.
        SetInfoListPosition(mInfoList);
        this.SetDepth(mShell);

        // Waits until the slot model reports ready; if the model failed to load, Slot is null and
        // there is nothing to wait for.
        while (Slot != null && Slot.IsInitFinish == false)
        {
            yield return new WaitForEndOfFrame();
        }			            

        mUIMgr.HideLoading(mShell);

        // Everything from here on runs only after the slot model has finished initialising, so the
        // into-scene message goes out once the model exists.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();
        // The welcome text is the slot introduction followed by a fixed data string, and the
        // welcome dialog's button routes to Button_WelcomeMsg.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), ((rUI_SlotData)zValue).Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));
        // Free Memory
        vObject.Dispose();
        vObject = null;
    }

    //翻譯文字

    private void SetWords()
    {
        // The labels use consecutive text IDs from MowCow_Num. With 50251, the ID row uses 50251,
        // Coin 50252, TotalCycle 50253 and Cycle 50254.
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num);
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num + 1);
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num + 2);
        FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(MowCow_Num + 3);
    }

    #region ☆封包傳送 (Send)-----------------------------------------
    /// <summary>
    /// Sends nothing unless the role is logged in; when it does send, the message carries the
    /// command with an empty body under the MowCowSlot game kind.
    /// </summary>
    public void Send_IntoScene()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        LanmeLor.Memory.ByteArrayBuffer buf = new LanmeLor.Memory.ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage((byte)eGameKind.MowCowSlot, (byte)eNetCommand.CG_SlotIntoScene, buf);
    }

    #endregion------------------------------------------------------

    /// <summary>
    /// Does nothing when the slot model is missing.
    /// </summary>
    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    /// <summary>
    /// Public so it can be passed to the settings component; it opens settings through the slot
    /// only when the model exists.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// Clicking while auto-play is running only switches it off; the auto-stop dialog opens only
    /// when auto-play is allowed and not currently running.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        // 沒開放自動跑
        if (mSlot == null || mSlot.IsOpenAuto == false) return;

        // 停止自動跑
        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            return;
        }

        // 開啟自動跑後停止自動跑
        rUI_SlotAutoStop _AutoStop = new rUI_SlotAutoStop(123);
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, _AutoStop);
    }

    /// <summary>
    /// Quits only when the slot exists and CheckCanQuit approves; on refusal, CheckCanQuit has
    /// already shown the reason as a bubble message.
    /// </summary>
    private void Button_Quit(object vObject)
    {
        if (mSlot != null)
        {
            if (CheckCanQuit())
                mSlot.DoQuit();
        }
    }

    /// <summary>
    /// The welcome message closes whether or not the slot exists; the coin change runs only when it
    /// does.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Expects mSlot to be non-null, which both callers ensure. Running auto-play refuses the quit
    /// regardless of status; otherwise only the NONE and BET statuses allow it, and any other
    /// status shows a different message and refuses.
    /// </summary>
    private bool CheckCanQuit()
    {
        // bet 時可以退
        // 未開始狀態也可以退
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1);
            return false;
        }
        else
        {
            if (mSlot.Status == eMowCowStatus.NONE || mSlot.Status == eMowCowStatus.BET)
                return true;

            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1);
            return false;
        }
    }

    //調整顯示資訊位置

    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Element 0 stays in place and serves as the anchor. Each later active row keeps its own x
        // and z but gets a y stepping down by 40 from 140 above the anchor, and inactive rows do
        // not use up a step. For example, with Auth hidden and Coin, BB and SB shown, their y
        // values become anchor + 140, anchor + 100 and anchor + 60.
        Vector3 _3originY = m_InfoList[0].transform.localPosition;

        int onuse = 0;

        for (int i = 0; i < m_InfoList.Length; i++)
        {
            Vector3 _3Pos = m_InfoList[i].transform.localPosition;

            if (i == 0)
                continue;

            if (m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(_3Pos.x, _3originY.y + 140 - onuse * 40, _3Pos.z);
                onuse++;
            }
        }
    }
}
