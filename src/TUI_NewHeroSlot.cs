/*
 * Builds and runs the screen for one slot-machine table. BuildUI loads the table panel for the
 * slot data's game type, attaches number displays and buttons to it, loads shared probability and
 * video data once, then loads the machine item and attaches an ONewHeroSlot to it. The displays
 * and the machine component are exposed through read-only properties so other code can update them
 * once BuildUI has run. After the machine reports its setup is done, the loading screen is hidden,
 * history is loaded, the server is told the player entered and a welcome message opens. The button
 * handlers pass their work to the machine component.
 */
using UnityEngine;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;

public class TUI_NewHeroSlot : TUI_Base
{
    /// <summary>
    /// Base string id for SetWords, which reads this id and the next three: 50201 gives the ID,
    /// Coin, TotalCycle and Cycle labels ids 50201 to 50204.
    /// </summary>
    public int Hero_Num = 50201;
    private GameObject mPanel_Slot;
    private GameObject mPanel_Item;
    /// <summary>
    /// Language-specific bonus container found in BuildUI. It starts hidden, and other code reaches
    /// it through Panel_Bonus to show it.
    /// </summary>
    private GameObject mPanel_Bonus;
    private OUISymbol mSymbol;
    private UILabel mLbl_Auth;
    public OUINum BB
    {
        get { return mBB; }
    }

    public OUINum SB
    {
        get { return mSB; }
    }

    public OUINum Cycle
    {
        get { return mCycle; }
    }

    public OUINum BonusMoney
    {
        get { return mBonusMoney; }
    }

    public OUINum JPMoney
    {
        get { return mJPMoney; }
    }

    public OUINum Coin
    {
        get { return mCoin; }
    }

    public OUINum TotalCycle
    {
        get { return mTotalCycle; }
    }

    public OUINum RegID
    {
        get { return mRegID; }
    }

    public OUINum TableID
    {
        get { return mTableID; }
    }

    public OUISymbol SymBol
    {
        get { return mSymbol; }
    }

    public GameObject Panel_Bonus
    {
        get { return mPanel_Bonus; }
    }
    private OUINum mCoin;
    private OUINum mTableID;
    private OUINum mRegID;
    private OUINum mTotalCycle;
    private OUINum mBB;
    private OUINum mSB;
    private OUINum mCycle;
    private OUINum mBonusMoney;
    private OUINum mJPMoney;
    /// <summary>
    /// Copied from the slot data at the start of BuildUI. The setter is private, so only this class
    /// changes it.
    /// </summary>
    private byte mGameType;
    public byte GameType
    {
        get { return mGameType; }
        private set { mGameType = value; }
    }
    private ONewHeroSlot mHeroSlot;
    public ONewHeroSlot HeroSlot
    {
        get { return mHeroSlot; }
    }
    /// <summary>
    /// Only hands identity and placement settings to the base. Every scene object is looked up
    /// later in BuildUI, so the fields start out null.
    /// </summary>
    public TUI_NewHeroSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Slot = null;
        mSymbol = null;
        mCoin = null;
        mTableID = null;
        mRegID = null;
        mTotalCycle = null;
        mBB = null;
        mSB = null;
        mBonusMoney = null;
        mJPMoney = null;
        mLbl_Auth = null;
        mPanel_Item = null;
        mPanel_Bonus = null;
    }

    /// <summary>
    /// Drops the cached panels and displays before the base class tears the UI down, so they are
    /// not used after the screen closes.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Slot = null;
        mSymbol = null;
        mCoin = null;
        mTableID = null;
        mRegID = null;
        mTotalCycle = null;
        mBB = null;
        mSB = null;
        mBonusMoney = null;
        mJPMoney = null;
        mLbl_Auth = null;
        mPanel_Item = null;
        mPanel_Bonus = null;
        base.CloseUI();
    }

    /// <summary>
    /// Coroutine that casts vValue to rUI_SlotData, so any other payload type throws here. One
    /// TResObject is reused for every load, so each result is read out of it before the next load
    /// starts.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
		TResObject vObject = new TResObject();
        string vPath = string.Empty;
        string vLaguahe = string.Empty;

        // The loading overlay stays up until the machine component finishes its setup, further
        // down.
        mUIMgr.ShowLoading(mShell, true);

        rUI_SlotData zData_Slot = (rUI_SlotData)zValue;

        GameType = zData_Slot.GameType;

        // The panel bundle is picked by the slot data's game type. The machine item below comes
        // from a fixed path.
        vPath = Const_Common.GetGameBundle(zData_Slot.GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_HeroSlot", vObject, true));

        // If the bundle yields no GameObject, this whole block is skipped and every display field
        // stays null.
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);
            // The symbol gets its UI back-reference and game type before it loads the player's
            // head picture. A click on it goes to Button_Info.
            mSymbol = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
            mSymbol.UI = this;
            mSymbol.GameType = zData_Slot.GameType;
            mSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID);
            mSymbol.OnUIClick(Button_Info);
            //取得容器
            mPanel_Bonus = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/BonusMoney" + GameInfo.RoleMgr.LanguageString);
            mPanel_Bonus.transform.localScale = Vector3.one;
            // Each number display is added as a component on a child found by its full path under
            // the loaded panel.
            mCoin = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTableID = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mRegID = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mBB = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();
            mSB = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            // Looked up under the chosen bonus container rather than by full path, so it follows
            // whichever language variant was picked.
            mBonusMoney = mPanel_Bonus.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
            mJPMoney = FindChild("Panel_HeroSlot/InfoContainer/JP/Num").AddComponent<OUINum>();
            mLbl_Auth = FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Datas/";

            // Each data set is loaded only while DataMgr holds none, so later visits reuse the
            // first load.
            if (GameInfo.DataMgr.Data_HeroVideoProb == null)
            {
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vPath, vLaguahe + "HeroVideoProb", vObject));
                // The object is created even when the load failed, which leaves the field
                // non-null, so no reload happens on later visits. It is filled from JSON only on
                // success.
                GameInfo.DataMgr.Data_HeroVideoProb = new Data_HeroVideoProb();
                if (!vObject.IsErr)
                {
                    GameInfo.DataMgr.Data_HeroVideoProb.LoadJson(vObject.Data);
                    // Analyze runs only for the probability data. The video data below is only
                    // parsed from JSON.
                    GameInfo.DataMgr.Data_HeroVideoProb.Analyze();
                }
            }

            if (GameInfo.DataMgr.Data_HeroVideoData == null)
            {
                yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vPath, vLaguahe + "HeroVideoData", vObject));
                GameInfo.DataMgr.Data_HeroVideoData = new Data_HeroVideoData();
                if (!vObject.IsErr)
                {
                    GameInfo.DataMgr.Data_HeroVideoData.LoadJson(vObject.Data);
                }
            }

            // Table and register IDs use eNumKind.ALL and the money and cycle counters use LITE.
            // The bonus display uses HIDE with its own label text.
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBB.Init(string.Empty, eNumKind.LITE, 2, 0);
            mSB.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 2, 0);
            mJPMoney.Init(string.Empty, eNumKind.LITE, 2, 0);
            // The bonus number and its container both start hidden, and other code shows them
            // later.
            mBonusMoney.gameObject.SetActive(false);
            mPanel_Bonus.SetActive(false);

            OnUIClick("Panel_HeroSlot/InfoContainer/Button_Quit", Button_Quit);
            OnUIClick("Panel_HeroSlot/InfoContainer/Button_Auto", Button_Auto);
        }

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Items/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_HeroSlot", vObject, true));

        mPanel_Item = vObject.Obj as GameObject;
        if (mPanel_Item != null)
        {
            AddToBone(mPanel_Item, string.Empty, eBone.Common);
            // Position and scale come from constants, because the item is placed on the common
            // bone rather than inside the panel.
            mPanel_Item.transform.localPosition = Const_NewHeroSlot.HeroSlotMachinePos;
            mPanel_Item.transform.localScale = Const_NewHeroSlot.HeroSlotMacineScale;
            // Table settings from the slot data are copied onto the machine component before the
            // code below reads RegID and ExchengRate from it.
            mHeroSlot = mPanel_Item.AddComponent<ONewHeroSlot>();
            mHeroSlot.IsActivity = zData_Slot.IsActivity;
            mHeroSlot.RegID = zData_Slot.RegID;
            mHeroSlot.TableID = zData_Slot.TableID;
            mHeroSlot.BetRate = zData_Slot.CoinRate;
            mHeroSlot.LimitMoney = zData_Slot.SmallMoney;
            mHeroSlot.ExchengRate = zData_Slot.ExchengRate;
            mHeroSlot.ShopIntroduction = zData_Slot.Introduction;
            SetWords();
            // 若VIP等于0 則為試玩機台
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mLbl_Auth.text = "[FFFF00]" + "試玩機台" + "[-]";
            }
            else if (mHeroSlot.RegID == 1)
            {
                mLbl_Auth.text = mHeroSlot.ExchengRate + ":100";
            }
            else
            {
                mLbl_Auth.text = mHeroSlot.ExchengRate + ":1";
            }
        }

        // Runs after both the panel and the item are added, so both receive the depth settings.
        SetDepth(mShell);

        // Waits one frame at a time until the machine finishes its setup. If the item failed to
        // load, mHeroSlot is null and there is nothing to wait for.
        while (mHeroSlot != null && !mHeroSlot.InitFinish)
        {
            yield return new WaitForEndOfFrame();
        }
        mUIMgr.HideLoading(mShell);

        // GameKind is set after the wait and before the history load and the into-scene message.
        GameInfo.RoleMgr.GameKind = zData_Slot.GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        Send_IntoScene();

        //開啟歡迎訊息
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
                new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zData_Slot.Introduction +Const_Common.GetDataString(50007), Button_WelcomeMsg));

        // Disposed only after all loads are done, because the same object served each one.
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// 設定文字
    /// </summary>
    private void SetWords()
    {
        // Sets four caption labels from consecutive string ids, starting at Hero_Num.
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text =
            Const_Common.GetDataString(Hero_Num);
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text =
            Const_Common.GetDataString(Hero_Num + 1);
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text =
            Const_Common.GetDataString(Hero_Num + 2);
        FindChild("Panel_HeroSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text =
            Const_Common.GetDataString(Hero_Num + 3);
    }

    /// <summary>
    /// Wired to the symbol's click in BuildUI. It does nothing if the machine item failed to load.
    /// </summary>
    private void Button_Info(object vObject)
    {
        if (mHeroSlot != null)
        {
            mHeroSlot.Open_Info();
        }
    }

    /// <summary>
    /// Quit goes to the machine only when it exists and CheckCanQuit allows it.
    /// </summary>
    private void Button_Quit(object vObject)
    {
        if (mHeroSlot != null && CheckCanQuit())
        {
            mHeroSlot.DoQuit();
        }
    }

    /// <summary>
    /// Does nothing unless auto play is available. While auto play runs, a press only turns it off.
    /// Otherwise the auto-stop dialog opens with a value of 110.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (!mHeroSlot.IsOpenAuto)
        {
            return;
        }

        if (mHeroSlot != null && mHeroSlot.IsAuto)
        {
            mHeroSlot.IsAuto = false;
            return;
        }
        rUI_SlotAutoStop zData = new rUI_SlotAutoStop();
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(110));
    }

    /// <summary>
    /// Sends the slot into-scene message with an empty payload. Nothing is sent when the player is
    /// not logged in.
    /// </summary>
    public void Send_IntoScene()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer loc_Buffer;
        loc_Buffer = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)eSlot.MsgKind, (byte)SlotApi_IntoScene.MsgKind, loc_Buffer);
    }

    /// <summary>
    /// Confirm handler of the welcome message opened at the end of BuildUI: it applies the coin
    /// setting, then closes the message.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        //設定幣值
        if (mHeroSlot != null)
        {
			mHeroSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Public entry point that opens the machine's settings UI when the machine exists.
    /// </summary>
    public void Button_Setting(object vObject)
    {
        if (mHeroSlot != null)
        {
            mHeroSlot.DoOpenUI_Setting();
        }
    }

    /// <summary>
    /// Called only after Button_Quit has checked mHeroSlot for null. Auto play blocks quitting with
    /// one bubble message. Outside the None and Bet stages, quitting is blocked with another
    /// message.
    /// </summary>
    private bool CheckCanQuit()
    {
        if (mHeroSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }

        if (mHeroSlot.Stage == eHeroSlotStage.None ||
            mHeroSlot.Stage == eHeroSlotStage.Bet)
        {
            return true;
        }

        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
        return false;
    }
}
