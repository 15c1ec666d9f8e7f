/*
 * Builds and drives the screen of one treasure slot machine. BuildUI is a coroutine that loads
 * three bundles in turn (the machine panel, the lobby item bar, then the machine model), wires
 * number widgets and button handlers to the loaded objects, waits for the machine to finish
 * initialising, and then hides loading, notifies the server and opens a welcome message. Game
 * state lives in the OTreasureSlot component, and the button handlers here only check that state
 * and forward calls to it. CloseUI drops every widget reference before the base class closes the
 * UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;

// 尋寶機台
public class TUI_TreasureSlot: TUI_Base
{
    // 機台
    private GameObject mModel_Slot;
    
    // 機台
    private GameObject mPanel_Slot;

    // 道具欄
    private GameObject mPanel_ItemBar;

    // 獎金標題
    private UISprite mBonusMoneyTitle;

    // 獎金值
    private OUINum mBonusMoney;
    
    // 機台
    private OTreasureSlot mSlot;

    // 招牌
    private OUISymbol mSymbol;

    // 道具欄
    private OUIItemBar mItemBar;
    
    // 編號
    private OUINum mRegID;

    // 桌號
    private OUINum mTableID;

    // 轉幣率
    private OUINum mCoin;

    // 總局數
    private OUINum mTotalCycle;

    // 局數
    private OUINum mCycle;

    // 押注
    private OUINum mBetPoint;

    // 贏分
    private OUINum mGetPoint;

    // 押注值
    public OUINum[] mBetArray;

    // 說明
    private UILabel mAuthObj;

    // 資訊列
    private GameObject[] mInfoList;

    // 設定資訊
    private OUISettingInfo mSettingInfo;

    // 建構
    public TUI_TreasureSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mAuthObj = null;
        mBetArray = null;
        mBetPoint = null;
        mGetPoint = null;
        mBonusMoney = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSettingInfo = null;

        if (mBetArray != null)
        {
            for (int i = 0; i < mBetArray.Length; ++i)
            {
                mBetArray[i] = null;
            }
        }
    }

    public UISprite BonusMoneyTitle
    {
        get { return mBonusMoneyTitle; }
    }

    public OTreasureSlot Slot
    {
        get { return mSlot; }
    }

    public OUISymbol SymBol
    {
        get { return mSymbol; }
    }

    public OUIItemBar ItemBar
    {
        get { return mItemBar; }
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

    public OUINum BetPoint
    {
        get { return mBetPoint; }
    }

    public OUINum GetPoint
    {
        get { return mGetPoint; }
    }
    public OUINum BonusMoney
    {
        get { return mBonusMoney; }
    }

    public GameObject[] InfoList
    {
        get { return mInfoList; }
    }

    /// <summary>
    /// Set only in BuildUI, from the opening data, before any bundle is loaded.
    /// </summary>
    public byte GameType { get; private set; }
    
    // 關閉
    public override void CloseUI()
    {
        // Clears every cached widget and component reference so that nothing on this object keeps
        // pointing at objects that are being closed.
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mSlot = null;
        mSymbol = null;
        mItemBar = null;
        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mAuthObj = null;
        mBetArray = null;
        mBetPoint = null;
        mGetPoint = null;
        mBonusMoney = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSettingInfo = null;

        if (mBetArray != null)
        {
            for (int i = 0; i < mBetArray.Length; ++i)
            {
                mBetArray[i] = null;
            }
        }
        // Base close runs last, after the references are cleared.
        base.CloseUI();
    }
    
    // 建立
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The generic value is cast through object to the concrete data type, so passing any other
        // type throws an InvalidCastException here.
        rUI_SlotData vData = (rUI_SlotData)(object)vValue;
        // One holder is reused for all three loads, and each load overwrites Obj; the holder is
        // disposed only at the end of the build.
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        mUIMgr.ShowLoading(mShell, true);
        
        // 取得遊戲類型
        GameType = vData.GameType;
        vPath = Const_Common.GetGameBundle(vData.GameType, eBundleKind.None);
        // Yielding on the started coroutine suspends BuildUI until the bundle has finished
        // loading.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_TreasureSlot", vObject, true));
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);

            mRegID = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mBetPoint = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BetPoint/Num").AddComponent<OUINum>();
            mGetPoint = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/GetPoint/Num").AddComponent<OUINum>();
            mSettingInfo = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
            // Nine bet widgets. For i = 3 the path ends in "Num_1/3/03" and the widget is stored
            // at index 2, so indices 0 to 8 match the bet rows 1 to 9.
            mBetArray = new OUINum[9];
            for (int i = 1; i < 10; ++i)
            {
                mBetArray[i - 1] = FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Num_1/" + i + "/" + i.ToString("D2")).AddComponent<OUINum>();
            }
            // The bonus title and value start hidden; other code can reach them through the
            // BonusMoneyTitle and BonusMoney properties.
            mBonusMoneyTitle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);

            mAuthObj = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
            string[] vObjNameList = new string[] { "InfoBGs", "Auth", "Coin", "BetPoint", "GetPoint" };

            // The array is created only when the first named child is found and keeps the name
            // list's length of 5. Each found row lands at the same index as its name, so a missing
            // child leaves a null entry, and if none are found the list stays null.
            for (int i = 0; i < vObjNameList.Length; ++i)
            {
                if (FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/" + vObjNameList[i]) != null)
                {
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[vObjNameList.Length];
                    }
                    mInfoList[i] = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/" + vObjNameList[i]).gameObject;
                }
            }

            // Both cycle rows are hidden. mTotalCycle is then rebound to the TotalCycle1 row, so
            // the component added earlier stays on the hidden row and only the new one is
            // initialised below.
            mCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle = FindChild("Panel_TreasureSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();
            mRegID.Init(string.Empty, eNumKind.ALL, 2);
            mTableID.Init(string.Empty, eNumKind.ALL, 2);
            mCoin.Init(string.Empty, eNumKind.LITE, 2);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2);
            mCycle.Init(string.Empty, eNumKind.LITE, 2);
            mBetPoint.Init(string.Empty, eNumKind.LITE, 2);
            mGetPoint.Init(string.Empty, eNumKind.LITE, 2);
            mBonusMoney.Init("Get gold", eNumKind.HIDE);
            // The setting widget receives Button_Setting as its callback, and that handler passes
            // the same widget back to the machine.
            mSettingInfo.Init(Button_Setting, this);

            for (int i = 0; i < 9; ++i)
            {
                mBetArray[i].Init(string.Empty, eNumKind.LITE, 2);
            }

            // 退出遊戲
            Const_Common.SetGameExit(Button_Quit);
            // 自動遊戲
            OnUIClick("Panel_TreasureSlot/InfoContainer/Button_Auto", Button_Auto);
        }

        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, true));
        // Obj now holds the item bar, replacing the panel loaded into the same holder.
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);

            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = vData.IsActivity;
            mItemBar.GameKind = vData.GameType;
            mItemBar.AchKind = 13;
        }

        vPath = Const_Common.GetGameBundle(vData.GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_TreasureSlot", vObject, true));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            // The model is attached to the Common bone, unlike the two panels, which use Orginal.
            AddToBone(mModel_Slot, string.Empty, eBone.Common);

            mSlot = mModel_Slot.AddComponent<OTreasureSlot>();
            mSlot.IsActivity = vData.IsActivity;
            mSlot.RegID = vData.RegID;
            mSlot.TableID = vData.TableID;
            mSlot.BetRate = vData.CoinRate;
            mSlot.LimitMoney = vData.SmallMoney;
            mSlot.ExchengRate = vData.ExchengRate;
            mSlot.ShopIntroduction = vData.Introduction;

            // Players at VIP level 0 see a fixed yellow label (NGUI colour markup). Everyone else
            // sees the exchange rate as a ratio, for example a rate of 5 shows "5:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]" + "試玩機台" + "[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate.ToString() + ":1";
            }
        }

        // Runs after all loads, once the info rows are known, to restack whichever rows are
        // active.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);

        // Waits frame by frame until the machine reports init done before the loading screen is
        // hidden; if the slot model failed to load there is nothing to wait for.
        while (Slot != null && !Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }
        
        mUIMgr.HideLoading(mShell);
         
        // The role's game kind is set only after the machine reports it is ready.
        GameInfo.RoleMgr.GameKind = vData.GameType;
                
        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();

        // The welcome message's button calls Button_WelcomeMsg, which starts the coin change and
        // closes this message.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010),
            vData.Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        vObject.Dispose();
        vObject = null;
    }

    // 通知場景
    public void Send_IntoScene()
    {
        // Nothing is sent unless the role is logged in. The message carries an empty buffer, so
        // only the two routing numbers identify it.
        if (!GameInfo.RoleMgr.IsLogin) return;
             
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(26, 10, vBuffer);
    }

    // 鍵按-開啟介紹面板
    private void Button_Info(object vObject)
    {
        // Does nothing when the machine model failed to load.
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }
    
    // 鍵按-開啟設定面板
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {           
            // Hands the machine the setting widget found during build.
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    // 按鈕-自動遊戲
    private void Button_Auto(object vObject)
    {
        // Auto play can only be toggled when the machine allows it.
        if (!mSlot.IsOpenAuto) { return; }
        if (mSlot != null)
        {
            // If auto play is running it is stopped at once; otherwise a dialog opens instead of
            // starting auto play directly.
            if (mSlot.IsAuto == true)
            {
                mSlot.IsAuto = false;
            }
            else
            {
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(116));         
            }
        }
    }
    
    // 按鈕-退出
    private void Button_Quit(object vObject)
    {
        if (mSlot != null)
        {
            // Quitting goes through the machine only after CheckCanQuit allows it; a refusal has
            // already shown its own message.
            if (CheckCanQuit())
            {
                mSlot.DoQuit();
            }
        }
    }
    
    // 按鈕-歡迎強制跳出面板
    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            // Asks the machine to change coins before the welcome message is closed, and only when
            // the model exists.
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    // 是否可退出
    private bool CheckCanQuit()
    {
        // Quitting is refused while auto play runs, with a yellow bubble message.
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]");
            return false;
        }

        // Quitting is allowed only in the default status 0 or while betting; any other status
        // shows a different refusal message.
        if (mSlot.TreasureStatus == 0 || mSlot.TreasureStatus == eTreasureStatus.BET)
        {
            return true;
        }

        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]");

        return false;
    }

    // 調整資訊條位置
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Element 0 (InfoBGs) is the anchor: its y sets the base and it is never moved.
        Vector3 vStartPos = m_InfoList[0].transform.localPosition;
        int j = 0;

        for (int i = 0; i < m_InfoList.Length; ++i)
        {
            Vector3 vPos = m_InfoList[i].transform.localPosition;
            if (i == 0)
            {
                continue;
            }

            // Only active rows are stacked, each 40 units below the one before, starting 140 above
            // the anchor. With all four rows active they sit at +140, +100, +60 and +20. If Coin
            // is inactive, Auth gets +140, BetPoint +100 and GetPoint +60. Inactive rows keep
            // their position and use no slot, and x and z are always kept.
            if (m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition = new Vector3(vPos.x, vStartPos.y + (140 - (j * 40)), vPos.z);
                ++j;
            }
        }
    }
}
