/*
 * Builds and runs the screen for one flower slot machine: BuildUI loads the game panel, the lobby
 * item bar and the machine model one after another and wires their widgets to OUINum fields and
 * button handlers. The rUI_SlotData passed in supplies the game type, rates, IDs and introduction
 * text, which are copied onto the item bar and the OFlowerSlot component. The loading screen stays
 * up until the slot reports IsInitFinish; the code then sends the enter-scene message and opens a
 * welcome message. Button handlers and SetActLimited all go through mSlot. CloseUI drops the
 * widget references before handing off to the base class.
 */
using System;
using System.Collections;
using UnityEngine;

public class TUI_FlowerSlot : TUI_Base
{
    /// <summary>
    /// Every widget reference starts null. BuildUI fills them only if the bundles load and the
    /// named children exist, so getters can return null.
    /// </summary>
    public TUI_FlowerSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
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
        mJPMoney = null;
        mCredit = null;
        mCount = null;
        mCount2 = null;
        mCount3 = null;
        mHit = null;
        mLEDNum = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mSymbol = null;
        mItemBar = null;
        GameType = 0;
        mInfoList = null;
        mSettingInfo = null;
    }

    public int Flower_Num = 50201; // 花球名稱編號內容編號開始值

    public UISprite BonusMoneyTitle
    {
        get { return mBonusMoneyTitle; }
    }

    public OFlowerSlot Slot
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
		get {	return mBonusMoney;}
	}
	public OUINum JPMoney
	{
		get {	return mJPMoney;}
	}
    public OUINum Credit
    {
        get { return mCredit; }
    }
    public OUINum Count
    {
        get { return mCount; }
    }
	public OUINum Count2
	{
		get { return mCount2; }
	}
	public OUINum Count3
	{
		get { return mCount3; }
	}
    public OUINum Hit
    {
        get { return mHit; }
    }
    public OUINum LEDNum
    {
        get { return mLEDNum; }
    }
    public GameObject ActCycleObj
    {
        get { return mActCycleObj; }
    }
    public UILabel ActCycleLabel
    {
        get { return mActCycleLabel; }
    }
    /// <summary>
    /// Copied from rUI_SlotData in BuildUI and reset to 0 by the constructor and CloseUI.
    /// </summary>
    public byte GameType { get; private set; }
    public GameObject [] InfoList
    {
        get { return mInfoList; }
    }
    /// <summary>
    /// Releases the same references the constructor nulls, then runs the base close. Getters return
    /// null after the UI is closed.
    /// </summary>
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
        mJPMoney = null;
        mCredit = null;
        mCount = null;
        mCount2 = null;
		mCount3 = null;
        mHit = null;
        mLEDNum = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mInfoList = null;
        mSymbol = null;
        mItemBar = null;
        GameType = 0;
        mSettingInfo = null;
        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_SlotData. It is cast through object at each use, so any other type
    /// throws InvalidCastException. The three bundle loads reuse one TResObject and run in
    /// sequence: game panel, lobby item bar, machine model. Each result is null-checked on its own,
    /// so a failed load skips only its own wiring.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        this.mShell = vShell;

        object zValue = vValue;

        TResObject vObject = new TResObject();


        string vPath = string.Empty;
        mUIMgr.ShowLoading(mShell, true);

        // Read before any loading so the game type is available as soon as the coroutine starts.
        GameType = (((rUI_SlotData)zValue).GameType);

        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        // The panel is loaded from the game bundle chosen by GameType with eBundleKind.None.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_FlowerSlot", vObject, true));
        mPanel_Slot = vObject.Obj as GameObject;
        // Every FindChild lookup below assumes this panel layout. A missing child makes
        // AddComponent or GetComponent fail on a null result.
        if (mPanel_Slot != null)
        {
            this.AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);
            //ID
            mRegID = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            //桌號
            mTableID = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            //投注金額
            mCoin = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            //總轉次數
            mTotalCycle = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            //目前轉次
            mCycle = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            //RB、BB次數
            mRB = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/RB/Num").AddComponent<OUINum>();
            mBB = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
            //分數
            mCredit = this.FindChild("Panel_FlowerSlot/UI/F_numeral/CREDIT").AddComponent<OUINum>();
            //拉霸轉次
            mCount = this.FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT/COUNT").AddComponent<OUINum>();
            mCount2 = this.FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT/COUNT2").AddComponent<OUINum>();
            mCount3 = this.FindChild("Panel_FlowerSlot/UI/F_numeral/COUNT2/COUNT").AddComponent<OUINum>();
            //剩餘
            mHit = this.FindChild("Panel_FlowerSlot/UI/F_numeral/HIT").AddComponent<OUINum>();
            //跑馬燈
            mLEDNum = this.FindChild("Panel_FlowerSlot/UI/F_L/LEDNUM/numeral").AddComponent<OUINum>();
            //說明
            mSettingInfo = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
            mBonusMoneyTitle = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();

            // The sprite name is "Get gold" followed by the player's language string, so each
            // language needs its own sprite. The title and the number both start hidden.
            mBonusMoneyTitle.spriteName = "Get gold"+GameInfo.RoleMgr.LanguageString;

            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);

            //授權編號
            mAuthObj = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            // Index order matters: SetInfoListPosition never moves entry 0 ("InfoBGs"), uses its
            // position as the anchor, and stacks the rest in this order.
            string[] vInfoList = { "InfoBGs", "Auth", "Coin", "BB", "RB", "ActLimited" };
            for (int i = 0; i < vInfoList.Length; i++)
            {
                if (this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/" + vInfoList[i]) != null)
                {
                    // The array is created on the first child found and sized for all six names.
                    // Names that are not found leave null slots, and if none are found mInfoList
                    // stays null.
                    if(mInfoList == null)
                        mInfoList = new GameObject[vInfoList.Length];
                    mInfoList[i] =this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/" + vInfoList[i]).gameObject;
                }
            }
           
            // The ID fields use eNumKind.ALL and the info counters use LITE. The credit and count
            // readouts use ALL with both numeric arguments set to 0.
            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);

            mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);

            mRB.Init(string.Empty, eNumKind.LITE, 2, 0);

            mBB.Init(string.Empty, eNumKind.LITE, 2, 0);

            mCredit.Init(string.Empty, eNumKind.ALL, 0, 0);

            mCount.Init(string.Empty, eNumKind.ALL, 0, 0);

			mCount2.Init(string.Empty, eNumKind.ALL, 0, 0);

			mCount3.Init(string.Empty, eNumKind.ALL, 0, 0);

            mHit.Init(string.Empty, eNumKind.ALL, 0, 0);

            mLEDNum.Init(string.Empty, eNumKind.ALL, 0, 0);

            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);


            // Registers Button_Quit as the exit handler, so quitting goes through CheckCanQuit.
            Const_Common.SetGameExit(Button_Quit);

            string vButton = "Panel_FlowerSlot/InfoContainer/Button_Auto";
            base.OnUIClick(vButton, Button_Auto);

            //新版說明介面
            
            mSettingInfo.Init(Button_Setting, this);
        }

        
        // The item bar comes from the shared lobby bundle rather than the game bundle. It gets
        // this UI, the activity flag, the exchange rate and the game type.
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, true));
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            this.AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;

            mItemBar.IsActivity = (((rUI_SlotData)zValue).IsActivity);
            mItemBar.GameRate = (((rUI_SlotData)zValue).ExchengRate);
            mItemBar.GameKind = (((rUI_SlotData)zValue).GameType);
            //成就
            mItemBar.AchKind = 11;
        }

        //開始載入機台
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        // The machine model comes from the game's Items bundle and attaches to the Common bone,
        // not Orginal like the panels.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_FlowerSlot", vObject, true));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            this.AddToBone(mModel_Slot, string.Empty, eBone.Common);
            mSlot = mModel_Slot.AddComponent<OFlowerSlot>();
            mSlot.IsActivity = (((rUI_SlotData)zValue).IsActivity);

            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;

            mSlot.BetRate = (((rUI_SlotData)zValue).CoinRate);

            mSlot.LimitMoney = (((rUI_SlotData)zValue).SmallMoney);
            mSlot.ExchengRate = (((rUI_SlotData)zValue).ExchengRate);
            mSlot.ShopIntroduction = (((rUI_SlotData)zValue).Introduction);
            // SetWords runs only after the slot exists, but it reads labels from the panel loaded
            // earlier.
            SetWords();
                
            // A VIP level of 0 shows a yellow colour-tagged trial label. Otherwise the exchange
            // rate is shown as a ratio, for example 10 gives "10:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }

            // mActCycleObj is assigned only here, after mSlot exists. That is why
            // GetActCycleShowOff, which reads mSlot, is safe whenever SetActLimited finds
            // mActCycleObj non-null.
            if(this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ActLimited") != null)
            {
                mActCycleObj = this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ActLimited").gameObject;
                if(mActCycleObj.transform.Find("Value") != null)
                {
                    mActCycleLabel = mActCycleObj.transform.Find("Value").GetComponent<UILabel>();
                }
                mActCycleObj.SetActive(GetActCycleShowOff());
            }
        }

        // Runs after ActLimited's visibility is set, so the stacking reflects which entries are
        // active.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);
        // Hiding the loading screen waits for the machine's own setup. If the machine model failed
        // to load, Slot is null and there is nothing to wait for.
        while (Slot != null && !Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }
        
        // The loading screen was shown at the start of BuildUI. Everything after this line happens
        // with the machine ready.
        mUIMgr.HideLoading(mShell);
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;

        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();

        // The welcome message's button calls Button_WelcomeMsg, which starts the coin change on
        // the slot and closes the message.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,new rUI_WelcomeMsg(Const_Common.GetDataString(40010), ((rUI_SlotData)zValue).Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        // Disposed only once all three loads have finished, since each one writes into the same
        // holder.
        vObject.Dispose();
        vObject = null;
    }



    /// <summary>
    /// 設定機台名稱、投注金額、累積次數、已轉次數
    /// </summary>
    private void SetWords() 
    {
        // Reads four consecutive string IDs from Flower_Num. With 50201 these are 50201 for ID,
        // 50202 for Coin, 50203 for TotalCycle and 50204 for Cycle.
        this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num);
        this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num + 1);
        this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num + 2);
        this.FindChild("Panel_FlowerSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(Flower_Num + 3);
    }


    public void Send_IntoScene()
    {
        // Nothing is sent when the player is not logged in. Otherwise an empty buffer goes out as
        // message 24/10.
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        LanmeLor.Memory.ByteArrayBuffer vBuffer = new LanmeLor.Memory.ByteArrayBuffer();

        GameInfo.NetMgr.SendMessage(24, 10, vBuffer);
    }

    /// <summary>
    /// Forwards to the slot only when the machine model has loaded.
    /// </summary>
    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    /// <summary>
    /// Passed to mSettingInfo.Init in BuildUI. It forwards the setting info component to the slot
    /// so the slot can open the setting UI.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }


	/// <summary>
	/// Acts as a toggle. A click while auto-play is on only turns it off; a click while it is off
	/// opens the auto-stop setup UI.
	/// </summary>
	private void Button_Auto(object vObject)
	{
        // 獎金結果尚未結算完成時不開啟自動設定畫面
        if (mSlot == null || mSlot.IsOpenAuto == false)
            return;

		// After the guard above, mSlot is already known to be non-null here.
		if(mSlot != null  && mSlot.IsAuto)
		{
			mSlot.IsAuto = false;
			
			return;
		}

        rUI_SlotAutoStop vlValue = new rUI_SlotAutoStop();

          // Opens the auto setup screen with a value of 115 passed to rUI_SlotAutoStop.
          GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(115));
	}

    /// <summary>
    /// Quits only when a slot exists and CheckCanQuit allows it. CheckCanQuit shows its own message
    /// when it refuses.
    /// </summary>
    void Button_Quit(object vObject)
    {
        if (mSlot != null && CheckCanQuit())
        {
            mSlot.DoQuit();
        }
    }
    /// <summary>
    /// Closes the welcome message even when the slot is missing, so the dialog can always be
    /// dismissed.
    /// </summary>
    void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();  
        }

        // 關閉歡迎訊息UI
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// 機台檢查是否可退出遊戲
    /// </summary>
    bool CheckCanQuit()
    {
        // Expects mSlot to be non-null; Button_Quit checks this before calling. Auto-play blocks
        // quitting first, with its own message.
        if(mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }
        // Only the IDLE and BET states allow quitting. Any other state shows a different message
        // and refuses.
        if (mSlot.Status == eFlowerStatus.IDLE ||
             mSlot.Status == eFlowerStatus.BET)
        {
            return true;
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
            return false;
        }
    }

    /// <summary>
    /// Re-evaluates visibility on each call, so the activity row can appear or disappear between
    /// calls.
    /// </summary>
    public void SetActLimited(int vCycle)
    {
        if (mActCycleObj != null)
        {
            mActCycleObj.SetActive(GetActCycleShowOff());
            // The label text and the re-stacking happen only while the row is visible. Otherwise
            // vCycle is dropped.
            if (mActCycleObj.activeSelf && ActCycleLabel != null)
            {
                ActCycleLabel.text = string.Format("活動轉次:{0}", vCycle);
                SetInfoListPosition(mInfoList);
            }
        }
    }

    /// <summary>
    /// Returns true only when activity 19 is running and the slot's exchange rate is not 50. For
    /// example, a rate of 50 hides the row even during that activity.
    /// </summary>
    bool GetActCycleShowOff()
    {
        if (!TActivityMgr.IsInActivity_ByActID(19))
            return false;
        if (mSlot.ExchengRate == 50)
            return false;
        return true;
    }

    /// <summary>
    /// 動態調整InfoList的位置
    /// </summary>
    void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Entry 0 is the anchor. If it is missing, nothing is moved at all.
        if (m_InfoList[0] == null)
            return;
        Vector3 firstPosition = m_InfoList[0].transform.localPosition;
        int addHeight = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            if (m_InfoList[i] == null)
                continue;
            Vector3 thisPos = m_InfoList[i].transform.localPosition;
            // Entries above index 0 that are inactive or null are skipped and keep their old
            // positions. Active ones are packed downward from the anchor: the first goes to anchor
            // y + 140, the next to y + 100, then y + 60, each one 40 lower.
            if (i != 0)
            {
                if (m_InfoList[i].activeSelf)
                {
                    m_InfoList[i].transform.localPosition = new Vector3(thisPos.x, firstPosition.y + 140 - addHeight * 40, thisPos.z);
                    addHeight++;
                }
            }
        }
    }

    /// <summary>
    /// Root objects of the three loaded bundles, kept so CloseUI can release them.
    /// </summary>
    private GameObject mModel_Slot;

    private GameObject mPanel_Slot;

    private GameObject mPanel_ItemBar;

    private UISprite mBonusMoneyTitle;

    private OFlowerSlot mSlot;

    private OUISymbol mSymbol;

    private OUIItemBar mItemBar;

    //SLOT資訊
    private OUINum mRegID;
    private OUINum mTableID;
    private OUINum mCoin;
    private OUINum mTotalCycle;
    private OUINum mCycle;
    private OUINum mRB;
    private OUINum mBB;
	private OUINum mBonusMoney;
	private OUINum mJPMoney;

    private OUINum mCredit;
    private OUINum mCount;

    //次數加減
	private OUINum mCount2;
	private OUINum mCount3;
    private OUINum mHit;
    //跑馬燈
    private OUINum mLEDNum;
    //授權
    private UILabel mAuthObj;

    //活動轉次
    private GameObject mActCycleObj;
    private UILabel mActCycleLabel;


    /// <summary>
    /// Parallel to the name array in BuildUI: index i holds the child named at position i, or null
    /// if that child was not found.
    /// </summary>
    private GameObject [] mInfoList;

     //說明按鈕
    private OUISettingInfo mSettingInfo;
}
