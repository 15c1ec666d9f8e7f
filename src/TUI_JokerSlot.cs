/*
 * Builds and runs the screen for one joker slot machine. BuildUI loads three prefabs in order,
 * each set up as soon as it arrives: the slot panel from the game bundle, the item bar from the
 * lobby bundle, and the slot model from the game's Items bundle. Once the OJokerSlot model reports
 * it has finished initialising, BuildUI tells the server the player entered the scene and opens a
 * welcome message. Public getters expose the number widgets so other components can update them.
 * Button handlers forward to the slot model and check its state before quitting or toggling
 * auto-play.
 */
using UnityEngine;

public class TUI_JokerSlot : TUI_Base
{
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;
    private UISprite mBonusMoneyTitle;
    private OJokerSlot mSlot;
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
    private OUINum mHit;
    private UILabel mAuthObj;
    private UISprite mLevel;
    private GameObject mActCycleObj;  //活動轉次
    private UILabel mActCycleLabel;  //活動轉次


    /// <summary>
    /// Parallel to the name array in BuildUI. Index 0 is the background row and serves as the
    /// layout anchor. A name missing from the prefab leaves a null slot. The whole array stays null
    /// if none of the names are found.
    /// </summary>
    private GameObject[] mInfoList;

    private OUISettingInfo mSettingInfo;

    // 變身女郎 Text Index
    public int Joker_Num = 50151;

    public TUI_JokerSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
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
        mCount = null;
        mLevel = null;
        mHit = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSymbol = null;
        mItemBar = null;
        mSettingInfo = null;
    }

    public UISprite BonusMoneyTitle
    {
        get { return mBonusMoneyTitle; }
    }

    public OJokerSlot Slot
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

    public OUINum RB
    {
        get { return mRB; }
    }

    public OUINum BB
    {
        get { return mBB; }
    }

    public OUINum BonusMoney
    {
        get { return mBonusMoney; }
    }

    /// <summary>
    /// Set from the slot data at the very start of BuildUI, before any bundle is loaded.
    /// </summary>
    public byte GameType { get; private set; }

    public OUINum Credit
    {
        get { return mCredit; }
    }

    public OUINum Count
    {
        get { return mCount; }
    }

    public OUINum Hit
    {
        get { return mHit; }
    }

    public UISprite Level
    {
        get { return mLevel; }
    }

    public GameObject ActCycleObj
    {
        get { return mActCycleObj; }
    }

    public UILabel ActCycleLabel
    {
        get { return mActCycleLabel; }
    }

    public GameObject[] InfoList
    {
        get { return mInfoList; }
    }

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
        mCount = null;
        mLevel = null;
        mHit = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSymbol = null;
        mItemBar = null;
        mSettingInfo = null;
        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotData. It is cast again at each use, and any other type throws
    /// InvalidCastException.
    /// </summary>
    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        // One TResObject serves all three loads. Each LoadBundle call overwrites Obj, so each
        // result is read straight after its own load. It is disposed only once, at the end.
        TResObject vObject = new TResObject();

        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        GameType = ((rUI_SlotData)zValue).GameType;
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_JokerSlot", vObject));
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);
            mRegID = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mRB = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/RB/Num").AddComponent<OUINum>();
            mBB = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
            mCredit = FindChild("Panel_JokerSlot/UI/N_CREDIT").AddComponent<OUINum>();
            mCount = FindChild("Panel_JokerSlot/UI/N_COUNT").AddComponent<OUINum>();
            mHit = FindChild("Panel_JokerSlot/UI/N_PAYOUT").AddComponent<OUINum>();
            mSettingInfo = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
            mLevel = FindChild("Panel_JokerSlot/UI/N_LEVEL/01").GetComponent<UISprite>();
            mBonusMoneyTitle = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            // The sprite name is "Get gold" plus the role's language suffix, so each language
            // picks its own sprite. Both the title and the number start hidden.
            mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);

            mAuthObj = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            // Index 0 must be the background row, because SetInfoListPosition anchors on it. The
            // array is created on the first name that is found, with the full length, so each
            // index always matches its name.
            string[] zInfoAry = { "InfoBGs", "Auth", "Coin", "BB", "RB", "ActLimited" };
            for (int i = 0; i < zInfoAry.Length; i++)
            {
                if (FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/" + zInfoAry[i]) != null)
                {
                    if (mInfoList == null) { mInfoList = new GameObject[zInfoAry.Length]; }
                    mInfoList[i] = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/" + zInfoAry[i]).gameObject;
                }
            }
          

            mRegID.Init(string.Empty, eNumKind.ALL, 2);
            mTableID.Init(string.Empty, eNumKind.ALL, 2);
            mCoin.Init(string.Empty, eNumKind.LITE, 2);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2);
            mCycle.Init(string.Empty, eNumKind.LITE, 2);
            mRB.Init(string.Empty, eNumKind.LITE, 2);
            mBB.Init(string.Empty, eNumKind.LITE, 2);
            mCredit.Init("N_N", eNumKind.ALL, 1);
            mCount.Init("N_N", eNumKind.ALL, 4);
            mHit.Init("N_N", eNumKind.ALL, 1);
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0);
            mSettingInfo.Init(Button_Setting, this);

            // Registers Button_Quit as the game's exit handler, so every exit goes through
            // CheckCanQuit.
            Const_Common.SetGameExit(Button_Quit);

            OnUIClick("Panel_JokerSlot/InfoContainer/SlotInfo/Button_Auto", Button_Auto, null);           
        }

        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject));
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.NewItemObj = true;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameRate = ((rUI_SlotData)zValue).ExchengRate;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = 11;
        }

        // The model comes from the game's Items bundle. It is attached to the Common bone, while
        // both panels use the Orginal bone.
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_JokerSlot", vObject));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, string.Empty, eBone.Common);
            mSlot = mModel_Slot.AddComponent<OJokerSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            // Labels are written only after the model has loaded. mAuthObj was found in the panel
            // block above, so that block has to run first.
            SetWords();
            // A VIP level of 0 shows a fixed notice in yellow, using NGUI colour tags. Otherwise
            // the label shows the exchange rate, for example a rate of 100 gives "100:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }

            // ActLimited is optional in the prefab. It becomes visible only when
            // GetActCycleShowOff allows it. Its label is kept only if a Value child exists,
            // otherwise ActCycleLabel stays null.
            if (FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ActLimited") != null)
            {
                mActCycleObj = FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ActLimited").gameObject;
                if (mActCycleObj.transform.Find("Value") != null)
                    mActCycleLabel = mActCycleObj.transform.Find("Value").GetComponent<UILabel>();
                mActCycleObj.SetActive(GetActCycleShowOff());
            }
        }

        // Runs after the model block, so the ActLimited row already has its final visibility when
        // the rows are stacked.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);

        // Blocks until the slot model finishes its own setup; if the slot model failed to load,
        // Slot is null and there is nothing to wait for.
        while (Slot != null && Slot.IsInitFinish == false)
        {
            // Waits one frame at a time, so the loading screen stays up while the model finishes
            // its own setup.
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);
        // GameKind and the history record are set only after the model is ready and loading is
        // hidden. Entering the scene is sent after that.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        Send_IntoScene();

        // The message text is the machine's introduction followed by a text entry. Its button
        // calls Button_WelcomeMsg.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), ((rUI_SlotData)zValue).Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Uses four consecutive text entries starting at Joker_Num: the ID label, then Coin (+1),
    /// TotalCycle (+2) and Cycle (+3). With the default 50151 these are 50151 to 50154.
    /// </summary>
    private void SetWords()
    {
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Joker_Num);
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Joker_Num + 1);
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Joker_Num + 2);
        FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Joker_Num + 3);
    }

    /// <summary>
    /// Does nothing while the role is not logged in. The message has an empty payload and carries
    /// only its module and command bytes.
    /// </summary>
    public void Send_IntoScene()
    {
        if (GameInfo.RoleMgr.IsLogin == false) { return; }
        LanmeLor.Memory.ByteArrayBuffer zByteArrayBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eGameMoudle.IntoScene, (byte)eIntoScene.Into_Scene, zByteArrayBuffer);
    }


    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    /// <summary>
    /// Public because it is passed to OUISettingInfo.Init as its callback.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// Does nothing unless the model allows auto-play. If auto is running it is switched off here
    /// directly. If it is off, this only opens the SlotAuto dialog with 120 and does not set IsAuto
    /// itself.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if(mSlot.IsOpenAuto == false) { return; }
        if (mSlot != null)
        {
            if (mSlot.IsAuto)
            {
                mSlot.IsAuto = false;
            }
            else
            {
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(120));
            }
        }
    }

    private void Button_Quit(object vObject)
    {
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }

    /// <summary>
    /// Closes the welcome message even when no model exists. The coin change happens only when one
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
    /// Quitting is refused while auto-play is on, and only the ANIM_END and BET states allow it.
    /// Either refusal shows its own yellow bubble message for one second.
    /// </summary>
    private bool CheckCanQuit()
    {
        if(mSlot.IsAuto == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1.0f);
            return false;
        }
        if ((mSlot.Status == eJokerStatus.ANIM_END) || (mSlot.Status == eJokerStatus.BET))
        {
            return true;
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1.0f);
            return false;
        }
    }

    /// <summary>
    /// Visibility is checked again on every call. The label and the row layout are updated only
    /// when the row ends up visible, for example vCycle 7 writes the counter with 7.
    /// </summary>
    public void SetActLimited(int vCycle)
    {
        if (mActCycleObj != null)
        {
            mActCycleObj.SetActive(GetActCycleShowOff());
            if (mActCycleObj.activeSelf && ActCycleLabel != null)
            {
                ActCycleLabel.text = string.Format("活動轉次:{0}", vCycle);
                SetInfoListPosition(mInfoList);
            }
        }
    }

    /// <summary>
    /// The row is hidden outside activity 22, and also on machines whose exchange rate is 50. It
    /// reads mSlot, so it is called only after the model exists.
    /// </summary>
    private bool GetActCycleShowOff()
    {
        if (TActivityMgr.IsInActivity_ByActID(22) == false) { return false; }
        if (mSlot.ExchengRate == 50) { return false; }
        return true;
    }

    /// <summary>
    /// Stacks the visible rows downward from the anchor's y. The first visible row goes to y + 140,
    /// and each later visible row goes 40 lower. Hidden or missing rows are skipped and leave no
    /// gap. Example: with the anchor at y 0, Auth visible, Coin hidden and BB visible, Auth goes to
    /// 140 and BB to 100. x and z keep their own values. Index 0 itself never moves.
    /// </summary>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        if (m_InfoList == null || m_InfoList[0] == null) { return; }
        Vector3 zPosition = m_InfoList[0].transform.localPosition;
        int zCnt = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null) { continue; }
            Vector3 zChildPosition = m_InfoList[i].transform.localPosition;
            if (i == 0) { continue; }
            if (m_InfoList[i].activeSelf == true)
            {
                m_InfoList[i].transform.localPosition = new Vector3(zChildPosition.x, zPosition.y + 140 - (zCnt * 40), zChildPosition.z);

                zCnt++;
            }
        }
    }


}
