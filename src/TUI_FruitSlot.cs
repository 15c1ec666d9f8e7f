/*
 * Builds and runs the screen for a fruit slot game. BuildUI loads three assets from bundles in
 * turn: the game panel, the lobby item bar and the slot model. It binds number and label
 * components found by fixed child paths, then copies the settings from the slot data onto the
 * OFruitSlot component. Once the slot reports that its setup is done, it hides the loading mask,
 * sends the join-room message and opens a welcome message. Button handlers pass their work to the
 * slot component, and CloseUI drops every reference before the base class closes the UI.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 水果拉霸UI。
/// </summary>
public class TUI_FruitSlot : TUI_Base
{
    #region Variable
    /// <summary>
    /// Root of the slot model loaded from the game's Items bundle; it carries the OFruitSlot
    /// component and is attached under the Common bone.
    /// </summary>
    private GameObject mModel_Slot      = null; // 拉霸物件
    private GameObject mPanel_Slot      = null; // UI介面
    /// <summary>
    /// Attached to the same node as the game panel, but it comes from the lobby bundle rather than
    /// the game bundle.
    /// </summary>
    private GameObject mPanel_ItemBar   = null; // 下方道具列
    private UILabel mAuthObj            = null;
    private OFruitSlot mSlot            = null;
    private OUISymbol mSymbol           = null;
    private OUIItemBar mItemBar         = null;
    /// <summary>
    /// Sprite whose fillAmount shows the ratio of the current luck HP to the role's maximum;
    /// SetLuckHp sets it.
    /// </summary>
    private UISprite mEnergyBar         = null;
    private UILabel mMoney              = null;
    private UILabel mID                 = null;
    private OUINum mRegID               = null;
    private OUINum mTableID             = null;
    private OUINum mCoin                = null;
    private OUINum mTotalCycle          = null;
    private OUINum mCycle               = null;
    private OUINum mCherryPrize         = null;
    private OUINum mBellPrize           = null;
    private OUINum mGet                 = null;
    private OUINum mBet                 = null;
    /// <summary>
    /// Last value passed to SetLuckHp; the LuckHp setter goes through that method, so the label and
    /// bar stay in step with it.
    /// </summary>
    private ushort mLuckHp              = 0;
    /// <summary>
    /// Rows of the info panel, in the same order as the child names in BuildUI; index 0 is the
    /// background and acts as the layout anchor.
    /// </summary>
    private GameObject[] mInfoList      = null;
    private OUISettingInfo mSettingInfo = null;
    #endregion
    #region Constructor
    public TUI_FruitSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot     = null;
        mPanel_Slot     = null;
        mPanel_ItemBar  = null;
        mAuthObj        = null;
        mSlot           = null;
        mSymbol         = null;
        mItemBar        = null;
        mEnergyBar      = null;
        mMoney          = null;
        mID             = null;
        mRegID          = null;
        mTableID        = null;
        mCoin           = null;
        mTotalCycle     = null;
        mCycle          = null;
        mCherryPrize    = null;
        mBellPrize      = null;
        mGet            = null;
        mBet            = null;
        mInfoList       = null;
        mSettingInfo    = null;
    }
    #endregion

    #region Properity
    public OFruitSlot Slot          { get { return mSlot; } }
    public OUISymbol Symbol         { get { return mSymbol; } }
    public OUIItemBar ItemBar       { get { return mItemBar; } }
    public UILabel Money            { get { return mMoney; } }
    public UILabel ID               { get { return mID; } }
    public OUINum RegID             { get { return mRegID; } }
    public OUINum TableID           { get { return mTableID; } }
    public OUINum Coin              { get { return mCoin; } }
    public OUINum TotalCycle        { get { return mTotalCycle; } }
    public OUINum Cycle             { get { return mCycle; } }
    public OUINum CherryPrize       { get { return mCherryPrize; } }
    public OUINum BellPrize         { get { return mBellPrize; } }
    public OUINum Get               { get { return mGet; } }
    public OUINum Bet               { get { return mBet; } }
    /// <summary>
    /// Writing this property also refreshes the money label and the energy bar, not just the field.
    /// </summary>
    public ushort LuckHp            { get { return mLuckHp; } set { SetLuckHp(value); } }
    /// <summary>
    /// SetWords reads four consecutive text ids starting here, this value through this value plus
    /// 3.
    /// </summary>
    public int Fruit_Num = 50051; //文字起始編號
    public byte GameType            { get; private set; }
    public GameObject[] InfoList    { get { return mInfoList; } } // 資訊表清單
    #endregion


    #region UnityFunction
    #endregion

    #region UIFunction
    public override void CloseUI()
    {
        mModel_Slot      = null;
        mPanel_Slot      = null;
        mPanel_ItemBar   = null;
        mAuthObj         = null;
        mSlot            = null;
        mSymbol          = null;
        mItemBar         = null;
        mEnergyBar       = null;
        mMoney           = null;
        mID              = null;
        mRegID           = null;
        mTableID         = null;
        mCoin            = null;
        mTotalCycle      = null;
        mCycle           = null;
        mCherryPrize     = null;
        mBellPrize       = null;
        mGet             = null;
        mBet             = null;
        mInfoList        = null;
        mSettingInfo     = null;

        base.CloseUI();
    }

    /// <summary>
    /// The same TResObject is passed to every bundle load, so each result is taken out of Obj
    /// before the next load starts. The method ends only after the slot component reports that its
    /// setup is done.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        // Boxing into object lets the generic argument be cast to rUI_SlotData at each use below.
        object zValue = vValue;

        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        // 顯示讀取中
        mUIMgr.ShowLoading(mShell);
        GameType = ((rUI_SlotData)zValue).GameType;
        #region Panel_Slot
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        // 載入Panel_Slot
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_FruitSlot", vObject));

        mPanel_Slot = vObject.Obj as GameObject;

        if (mPanel_Slot != null)
        {
            // 把Panel_Slot掛到正確的節點上
            AddToBone(mPanel_Slot);
            // Every lookup below uses a fixed path under the loaded panel, so renaming a child in
            // the prefab breaks the matching binding.
            mSymbol = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
            mSymbol.UI = this;
            mSymbol.GameType = GameType;
            mSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID);
            mSymbol.OnUIClick(Button_Info);
            mMoney = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Money/Value").GetComponent<UILabel>();
            mID = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/Value").GetComponent<UILabel>();
            mEnergyBar = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Money/Background2").GetComponent<UISprite>();
            mRegID = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mCherryPrize = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/CherryPrize/Num").AddComponent<OUINum>();
            mBellPrize = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/BellPrize/Num").AddComponent<OUINum>();
            mGet = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
            mBet = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
            mAuthObj = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
            mSettingInfo = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            // 資訊與說明清單
            string[] vChildNameList = 
            {
                "InfoBGs",
                "Auth",
                "Coin",
                "CherryPrize",
                "BellPrize",
                "Get",
                "Bet",
            };

            // The array is created on the first child that exists; a name with no matching child
            // leaves its slot null, and if none exist the array stays null.
            for (int i = 0; i < vChildNameList.Length; i++)
            {
                if (FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/" + vChildNameList[i]) != null)
                {
                    if (mInfoList == null)
                        mInfoList = new GameObject[vChildNameList.Length];

                    mInfoList[i] = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/" + vChildNameList[i]).gameObject;
                }
            }
            // Hides the rows of the original Cycle and TotalCycle counters by deactivating their
            // parents. The next line then binds mTotalCycle to the TotalCycle1 row, so the
            // TotalCycle property and its Init call refer to that row.
            mCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle.transform.parent.gameObject.SetActive(false);

            mTotalCycle = FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();

            // 設定數字
            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCherryPrize.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBellPrize.Init(string.Empty, eNumKind.LITE, 2, 0);
            mGet.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBet.Init(string.Empty, eNumKind.LITE, 2, 0);
            mSettingInfo.Init(Button_Setting, this);

            // 按鈕處理 - 退出1
            Const_Common.SetGameExit(Button_Quit);
            // 按鈕處理 - 自動遊戲
            OnUIClick("Panel_FruitSlot/InfoContainer/Button_Auto", Button_Auto);
        }
        // 讀取下方道具列
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        // 載入Panel_ItemBar
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject));

        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            // 把Panel_ItemBar掛到正確的節點上
            AddToBone(mPanel_ItemBar);
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();

            // 設定父UI
            mItemBar.UI = this;

            // The item bar gets the same activity flag and game type as the slot, plus the fruit
            // achievement kind.
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = Const_Achievement.ACH_FRUIT;
        }

        #endregion

        #region Item_Slot
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        // 載入Item_Slot
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_FruitSlot", vObject));

        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            // 把Item_Slot掛到正確的節點上
            AddToBone(mModel_Slot, string.Empty, eBone.Common);

            mSlot = mModel_Slot.AddComponent<OFruitSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.SingleMoney = 8;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            // Labels are filled only when the model loaded, although the lookups target children
            // of the panel.
            SetWords();
            // At VIP level 0 the auth row shows a fixed yellow color-tagged label; otherwise it
            // shows the exchange rate against one, so a rate of 100 reads "100:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }
        }
        #endregion

        // 動態擺放位置
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);

        // 等待遊戲初始化完成
        while (Slot != null && !Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        // 關閉遮罩
        mUIMgr.HideLoading(mShell);
        // Game kind is stored and the history record loaded only after setup, just before the
        // join-room message goes out.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();

        // 開啟歡迎訊息
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, 
                                              new rUI_WelcomeMsg(   Const_Common.GetDataString(40010),
                                                                    ((rUI_SlotData)zValue).Introduction + Const_Common.GetDataString(50007),
                                                                    Button_WelcomeMsg )
                                              );
        vObject.Dispose();
        vObject = null;
    }
    #endregion

    /// <summary>
    /// Shows the value as "current/max" and fills the bar with their float ratio: 30 with a maximum
    /// of 120 gives "30/120" and a fill of 0.25. A maximum of 0 gives Infinity or NaN under float
    /// division rather than an exception.
    /// </summary>
    public void SetLuckHp(ushort vHp)
    {
        mLuckHp = vHp;
        if (mMoney != null)
            mMoney.text = vHp.ToString() + "/" + GameInfo.RoleMgr.ExtreLuckHp.ToString();
        float vRange = (float)vHp / (float)GameInfo.RoleMgr.ExtreLuckHp;
        if (mEnergyBar != null)
            mEnergyBar.fillAmount = vRange;
    }

    /// <summary>
    /// Returns without sending when the role is not logged in; otherwise it sends an empty buffer
    /// under the slot main type and the join-room subtype.
    /// </summary>
    public void Send_IntoScene()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        LanmeLor.Memory.ByteArrayBuffer zByteBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eCG.GAME_MAINTYPE.SLOT_ID, (byte)eCG.GAME_SUBTYPE.SLOT_JOINROOM, zByteBuffer);
    }

    // 開啟資訊表
    void Button_Info(object vObject)
    {
        if (mSlot != null)
            mSlot.Open_Info();
    }

    // 按鈕處理 - 設定按鈕
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
            mSlot.DoOpenUI_Setting(mSettingInfo);
    }

    // 按鈕處理 - 自動遊戲
    void Button_Auto(object vObject)
    {
        // Auto play toggles only when the slot allows it: a running auto session is stopped at
        // once, and otherwise the auto-stop dialog opens so the player can start one.
        if (mSlot.IsOpenAuto == false)
            return;

        if (mSlot != null && mSlot.IsAuto == true)
        {
            mSlot.IsAuto = false;
            mSlot.AutoStop = false;
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(112));
        }
    }

    /// <summary>
    /// 按鈕處理 - 遊戲退出並跳轉到大廳
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Quit(object vObject)
    {
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    /// <summary>
    /// 按鈕處理 - 進遊戲
    /// </summary>
    /// <param name="vObject"></param>
    void Button_WelcomeMsg(object vObject)
    {
        //標記首次進遊戲完成，換分動畫完畢再進遊戲
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// 判斷能不能跳出遊戲目前狀態
    /// </summary>
    /// <returns></returns>
    bool CheckCanQuit()
    {
        // Quitting is refused during auto play, with a yellow bubble message shown for 1 second.
        // It is also refused silently while SendandRcv is 1 or 2; a value of 0 or 3 or more lets
        // the quit go ahead.
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }
        Debug.Log(mSlot.SendandRcv);
        if (mSlot.SendandRcv >= 1 && mSlot.SendandRcv < 3)
            return false;

        return true;
    }

    private void SetWords()
    {
        // Each label gets the text whose id is Fruit_Num plus its offset; with Fruit_Num at 50051,
        // the Bet label reads id 50054.
        FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num);//房號
        FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num + 1);//投幣數
        FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Get/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num + 2);//倍數
        FindChild("Panel_FruitSlot/InfoContainer/SlotInfo/Bet/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Fruit_Num + 3);//可押注金額
    }

    /// <summary>
    /// 設置上方資訊坐標位置
    /// </summary>
    /// <param name="m_InfoList"></param>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Entry 0 is not moved and supplies the base y. Each active entry after it goes to base y
        // + 140 minus 40 for every active entry placed before it. With a base y of 0, active Auth
        // and CherryPrize rows and an inactive Coin row in between, Auth lands at 140 and
        // CherryPrize at 100.
        var vVec = m_InfoList[0].transform.localPosition;
        int vCount = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            var vItemVec = m_InfoList[i].transform.localPosition;
            //不執行第一個 0BG
            if (i == 0)
                continue;

            //檢查到物件
            if (m_InfoList[i].activeSelf == true)
            {
                //調整坐標位置
                m_InfoList[i].transform.localPosition = new Vector3(vItemVec.x, (vVec.y + 140) - (vCount * 40), vItemVec.z);
                vCount++;
            }
        }
    }
}
