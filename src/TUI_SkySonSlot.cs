/*
 * Builds and runs the screen for one slot machine. BuildUI loads three prefabs in turn: the game
 * panel, the shared item bar from the lobby bundle, and the machine model. It wires their number
 * displays and buttons, and copies values from the rUI_SlotData argument into the item bar and the
 * OSkySonSlot component. It then waits for the model to finish, notifies the server, opens the
 * welcome message and only then enables the auto button. Most button handlers forward to the
 * OSkySonSlot instance after checking that it exists.
 */
using UnityEngine;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;
using System.Collections.Generic;

public class TUI_SkySonSlot : TUI_Base {

    /// <summary>
    /// Base text-table id used by SetWord, which reads ids 51051 to 51054 for the machine label and
    /// the Coin, TotalCycle and Cycle labels.
    /// </summary>
    public int SkySon_Num = 51051;

    GameObject mModel_Slot;
    GameObject mPanel_Slot;
    GameObject mPanel_ItemBar;
    OUISymbol mSymbol;
    OSkySonSlot mSlot;
    OUIItemBar mItemBar;
    OUINum mRegID;
    OUINum mTableID;
    OUINum mCoin;
    OUINum mTotalCycle;
    OUINum mCycle;
    OUINum mSB;
    OUINum mBB;
    
    OUINum mCredit;
    OUINum mCount;
    OUINum mHit;
    OUINum mTotalBonusMoney;
    OUINum mBonusMoney;

    UILabel mAuthObj;
    UISprite mBonusTitle;

    /// <summary>
    /// Holds the SlotInfo rows named in BuildUI in the order InfoBGs, Auth, Coin, BB, SB. The array
    /// is allocated only if at least one row exists, and a missing row leaves its slot null.
    /// </summary>
    GameObject[] mInfoList;
    OUISettingInfo mSettingInfo;

    /// <summary>
    /// Starts with every UI reference null; BuildUI fills them and CloseUI clears them again.
    /// </summary>
    public TUI_SkySonSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind,
                            int vDepth, int vRank)
       : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Slot = null;
        mSymbol = null;
        mSlot = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mSB = null;
        mBB = null;
        mPanel_ItemBar = null;
        mItemBar = null;
        mModel_Slot = null;
        mAuthObj = null;

        mCredit = null;
        mHit = null;
        mCount = null;
        mTotalBonusMoney = null;
        mBonusMoney = null;
        mBonusTitle = null;
        mInfoList = null;
        mSettingInfo = null;
    }

    public OSkySonSlot Slot
    {
        get { return mSlot; }
    }

    public OUISymbol SymBol
    {
        get { return mSymbol; }
    }

    public OUINum RegID
    {
        get { return mRegID; }
    }

    public OUINum TableID
    {
        get { return mTableID; }
    }

    public OUINum Coin
    {
        get { return mCoin; }
    }

    public OUINum TotalCycle
    {
        get { return mTotalCycle; }
    }

    public OUINum Cycle
    {
        get { return mCycle; }
    }

    public OUINum SB
    {
        get { return mSB; }
    }

    public OUINum BB
    {
        get { return mBB; }
    }

    public OUINum Credit
    {
        get { return mCredit; }
    }

    public OUINum Hit
    {
        get { return mHit; }
    }

    public OUINum Count
    {
        get { return mCount; }
    }

    public OUINum TotalBonusMoney
    {
        get { return mTotalBonusMoney; }
    }

    public OUINum BonusMoney
    {
        get { return mBonusMoney; }
    }

    public UISprite BonusTitle
    {
        get { return mBonusTitle; }
    }

    /// <summary>
    /// Set from the rUI_SlotData at the start of BuildUI, before any bundle is loaded.
    /// </summary>
    public byte GameType
    {
        get;
        private set;
    }

    public GameObject[] InfoList
    {
        get { return mInfoList; }
    }

    /// <summary>
    /// Drops every reference that BuildUI filled before the base class closes the UI, so a later
    /// BuildUI starts from nulls; GameType keeps its last value.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Slot = null;
        mSymbol = null;
        mSlot = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mSB = null;
        mBB = null;
        mPanel_ItemBar = null;
        mItemBar = null;
        mModel_Slot = null;
        mAuthObj = null;

        mCredit = null;
        mHit = null;
        mCount = null;
        mTotalBonusMoney = null;
        mBonusMoney = null;
        mBonusTitle = null;
        mInfoList = null;
        mSettingInfo = null;

        base.CloseUI();
    }

    /// <summary>
    /// All three loads go through the same TResObject, so each Obj must be read right after its own
    /// yield, before the next load replaces it. The order matters too: the model step writes into
    /// mAuthObj, which only exists if the panel step succeeded.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue as object;        
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        mUIMgr.ShowLoading(mShell, true);

        GameType = ((rUI_SlotData)zValue).GameType;

        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
            GameInfo.DataMgr.LoadBundle(vPath, "Panel_SkySonSlot", vObject, true), null);

        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            // The panel goes under eBone.Orginal, while the model below goes under eBone.Common.
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);

            // Paths are relative to the loaded panel. Each call expects its child to exist, and
            // the OUINum components are added at runtime rather than taken from the prefab.
            mBonusTitle = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            mRegID = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/TableID").AddComponent<OUINum>();
            mCoin = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mSB = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
            mBB = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
            mCredit = FindChild("Panel_SkySonSlot/UI/N/Credit").AddComponent<OUINum>();
            mHit = FindChild("Panel_SkySonSlot/UI/N/Win").AddComponent<OUINum>();
            mBonusMoney = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mSettingInfo = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
            mCount = FindChild("Panel_SkySonSlot/UI/N/N_4").AddComponent<OUINum>();
            mTotalBonusMoney = FindChild("Panel_SkySonSlot/UI/N/N_4").AddComponent<OUINum>();
            mAuthObj = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            // Row order here fixes the indices in mInfoList; index 0 is the anchor in
            // SetInfoListPosition, so InfoBGs has to stay first.
            string[] vControlName = new string[] { "InfoBGs", "Auth", "Coin", "BB", "SB" };
            for (int i = 0; i < vControlName.Length; ++i)
            {
                if (FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/" + vControlName[i]) != null)
                {
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[vControlName.Length];
                    }
                    mInfoList[i] = FindChild("Panel_SkySonSlot/InfoContainer/SlotInfo/" + vControlName[i]).gameObject;
                }
            }

            // Init has to run after every AddComponent above; the bonus number is set up
            // differently from the rest and, with its title, starts hidden.
            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mSB.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBB.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCredit.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCount.Init(string.Empty, eNumKind.LITE, 2, 0);
            mHit.Init(string.Empty, eNumKind.LITE, 2, 0);
            mTotalBonusMoney.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);
            // The setting button gets Button_Setting as its callback and this UI as its owner.
            mSettingInfo.Init(Button_Setting, this);

            mBonusTitle.gameObject.SetActive(false);
            mBonusMoney.gameObject.SetActive(false);

            // Quit is bound through Const_Common.SetGameExit, while Button_Auto is bound by its
            // path in the panel.
            Const_Common.SetGameExit(Button_Quit);
            OnUIClick("Panel_SkySonSlot/InfoContainer/SlotInfo/Button_Auto", Button_Auto, null);
        }

        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
            GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, true), null);

        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);

            // The item bar receives the activity flag, exchange rate and game type from the same
            // slot data; AchKind is fixed at 11 here.
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.NewItemObj = true;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;

            mItemBar.GameRate = ((rUI_SlotData)zValue).ExchengRate;

            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;

            mItemBar.AchKind = 11;
        }

        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
            GameInfo.DataMgr.LoadBundle(vPath, "Item_SkySonSlot", vObject, true), null);

        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, string.Empty, eBone.Common);

            // Copies table settings from the slot data into the machine component; CoinRate
            // becomes BetRate and SmallMoney becomes LimitMoney.
            mSlot = mModel_Slot.AddComponent<OSkySonSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;

            // At VIP level 0 the label shows a fixed highlighted notice instead of the exchange
            // ratio; otherwise, for an ExchengRate of 100, the label reads 100:1.
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }                
        }

        // Restacks the info rows once all panels are built, then applies depth to the shell.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);

        // Waits each frame until the machine model is ready; after a failed model load Slot is null
        // and there is nothing to wait for.
        while (Slot != null && !Slot.IsFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        // Loading stays on screen until the model is finished; the game kind and history are set
        // only after that, before the server is told of the entry.
        mUIMgr.HideLoading(mShell);
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        Send_IntoScene();

        // The welcome text joins the machine's Introduction with a fixed data string; its button
        // callback Button_WelcomeMsg starts the coin change.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), ((rUI_SlotData)zValue).Introduction + Const_Common.GetDataString(50007),
                                                          Button_WelcomeMsg));
        
        // Auto is enabled last, so Button_Auto ignores clicks for the whole build.
        if (mSlot != null)
            mSlot.IsOpenAuto = true;

        // Releases the shared loader once all three loads are done.
        vObject.Dispose();
        vObject = null;
    }

 

    //傳送進機台
    public void Send_IntoScene()
    {
        // Without a login no message is sent; the buffer is empty, so the number pair alone
        // carries the notice.
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        ByteArrayBuffer vSendBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(36, 10, vSendBuffer);//已進入場景
    }

    //資訊面板
    void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    void Button_Quit(object vObject)
    {
        // Quits only when a machine exists and CheckCanQuit agrees; a refusal shows a bubble
        // message instead.
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    bool CheckCanQuit()
    {
        // Auto mode blocks quitting first; after that only the None and BET states allow it, and
        // any other state shows the machine-running message.
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg("請先停止自動轉", "[FFFF00]", 1f);
            return false;
        }
        else if(mSlot.Status == eSkySonStatus.None || mSlot.Status == eSkySonStatus.BET)
        {
            return true;
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg("機台運轉中", "[FFFF00]", 1f);
            return false;
        }
    }

    /// <summary>
    /// Callback for the welcome message button opened at the end of BuildUI: starts the coin change
    /// when a machine exists, then closes the welcome UI either way.
    /// </summary>
    void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    void Button_Auto(object vObject)
    {
        // Ignored until BuildUI sets IsOpenAuto; while auto runs, a click stops it directly, and
        // otherwise the auto-setting UI opens.
        if (!mSlot.IsOpenAuto)
            return;
        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
        }
        else
        {
			rUI_SlotAutoStop data = new rUI_SlotAutoStop ();
			GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(122));
        }
    }

    /// <summary>
    /// Callback handed to mSettingInfo in BuildUI; passes that setting info component to the
    /// machine.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// Fills four labels from consecutive text-table ids starting at SkySon_Num.
    /// </summary>
    void SetWord()
    {
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/MachinelLabel").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num);
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num+1);
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num + 2);
        FindChild("Panel_SkySon/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(SkySon_Num + 3);
        
    }

    /// <summary>
    /// Keeps each row's x and z and sets its y from the first entry's y0. Active rows from index 1
    /// take y0+140, y0+100, y0+60 and so on, and inactive rows are skipped without using a step.
    /// For example, if Auth is hidden, Coin gets y0+140, BB y0+100 and SB y0+60.
    /// </summary>
    void SetInfoListPosition(GameObject[] m_InfoList)
    {
        Vector3 vFirstPosition = m_InfoList[0].transform.localPosition;
        int vCount = 0;
        for (int i = 0; i < m_InfoList.Length; ++i)
        {
            Vector3 vPosition = m_InfoList[i].transform.localPosition;
            if (i == 0)
                continue;

            if (m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(vPosition.x, vFirstPosition.y + 140 - vCount * 40 ,vPosition.z);
                vCount++;
            }
        }
    }
}
