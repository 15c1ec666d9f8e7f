/*
 * Builds the in-game screen for one slot machine by loading three assets in order: the machine
 * panel from the game bundle, the shared item bar from the lobby bundle, and the machine model
 * from the game's items bundle. Labels, number widgets and click handlers are bound as each asset
 * arrives. The rUI_SlotData argument supplies the game type, IDs, exchange rate, limit money,
 * activity flag and introduction, which are copied into the item bar and the ORaltalioSlot
 * component. Once layout and depth are set, it waits for the machine to finish initialising, then
 * hides loading, loads history, tells the server the player entered and opens a welcome message.
 * The public properties return the bound widgets, which are only set between BuildUI and CloseUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_RaltalioSlot : TUI_Base
{
    //**********[Client](Start)**********
    private GameObject mModel_Slot = null;
    private GameObject mPanel_Slot = null;
    private GameObject mPanel_ItemBar = null;
    private UILabel mAuthObj = null;
    private ORaltalioSlot mSlot = null;
    private OUISymbol mSymbol = null;

    private OUIItemBar mItemBar = null;
    private UISprite mEnergyBar = null;

    private UILabel mMoney = null;
    private UILabel mID = null;
    OUINum mRegID = null;
    OUINum mTableID = null;

    OUINum mCoin = null;
    OUINum mTotalCycle = null;
    OUINum mCycle = null;
    OUINum mBarPrize = null;
    OUINum mSevenPrize = null;
    OUINum mGet = null;
    OUINum mBet = null;

    /// <summary>
    /// Caches the last value; the LuckHp setter goes through SetLuckHp, which also refreshes the
    /// label and the energy bar.
    /// </summary>
    ushort mLuckHp = 0;

    /// <summary>
    /// Indexed in step with the ListName array in BuildUI. Slot 0 ("InfoBGs") is the anchor that
    /// SetInfoListPosition positions the other rows against.
    /// </summary>
    GameObject[] mInfoList = null;
    private OUISettingInfo mSettingInfo = null;
    //**********[Client](End)**********

    // 預設建構式(Start)
    public TUI_RaltalioSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {

    }
    //**********[Client](Start)**********
    public ORaltalioSlot Slot { get { return mSlot; } }
    public OUISymbol Symbol { get { return mSymbol; } }
    public OUIItemBar ItemBar { get { return mItemBar; } }

    public UILabel Money { get { return mMoney; } }
    public UILabel ID { get { return mID; } }
    public OUINum RegID { get { return mRegID; } }
    public OUINum TableID { get { return mTableID; } }

    public OUINum Coin { get { return mCoin; } }
    public OUINum TotalCycle { get { return mTotalCycle; } }
    public OUINum Cycle { get { return mCycle; } }
    public OUINum BarPrize { get { return mBarPrize; } }
    public OUINum SevenPrize { get { return mSevenPrize; } }
    public OUINum Get { get { return mGet; } }
    public OUINum Bet { get { return mBet; } }

    public ushort LuckHp { get { return mLuckHp; } set { SetLuckHp(value); } }

    /// <summary>
    /// Set from the data at the start of BuildUI, before any bundle path is chosen, and copied into
    /// the symbol component.
    /// </summary>
    public byte GameType { get; private set; }
    //**********[Client](End)**********

    //**********[Client](Start)**********
    public GameObject[] InfoList
    {
        get
        {
            return mInfoList;
        }
    }
    //**********[Client](End)**********

    // 關閉 UI(Start)
    //**********[Client](Start)**********
    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mAuthObj = null;
        mSlot = null;
        mSymbol = null;

        mItemBar = null;
        mEnergyBar = null;

        mMoney = null;
        mID = null;
        mRegID = null;
        mTableID = null;

        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mBarPrize = null;
        mSevenPrize = null;
        mGet = null;
        mBet = null;

        mInfoList = null;
        mSettingInfo = null;

        base.CloseUI();
    } 
    //**********[Client](End)**********

    // 建立介面(Start)
    //**********[Client](Start)**********
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The boxed copy lets the generic value be cast to rUI_SlotData; an argument of any other
        // type throws InvalidCastException at the first cast.
        object zValue = vValue;
        TResObject vObject = new TResObject();
        String vPath = String.Empty;

        mUIMgr.ShowLoading(mShell, true); // 顯示 Loading

        GameType = ((rUI_SlotData)zValue).GameType;
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_RaltalioSlot", vObject, true));
        mPanel_Slot = vObject.Obj as GameObject;

        if (mPanel_Slot != null) // 有載到機台介面
        {
            // 傳送機台介面位置
            AddToBone(mPanel_Slot, String.Empty, eBone.Orginal);
            // The symbol component gets this UI, the game type and the player's head picture, and
            // its click opens the machine info through Button_Info.
            mSymbol = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
            mSymbol.UI = this;
            mSymbol.GameType = GameType;
            mSymbol.LoadHeadPic(GameInfo.RoleMgr.PlayerID);
            mSymbol.OnUIClick(Button_Info);

            // 綁定機台介面物件
            mMoney = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Money/Value").GetComponent<UILabel>();
            mID = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/ID/Value").GetComponent<UILabel>();
            mEnergyBar = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Money/Background2").GetComponent<UISprite>();
            mRegID = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();

            mCoin = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mBarPrize = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/BarPrize/Num").AddComponent<OUINum>();
            mSevenPrize = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/SevenPrize/Num").AddComponent<OUINum>();
            mGet = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
            mBet = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
            mSettingInfo = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();
            
            mAuthObj = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();
            // The array is created at full length when the first child is found. Entries for
            // missing children stay null, so each index still matches ListName; for example,
            // "Coin" is always index 2.
            string[] ListName = new string[] { "InfoBGs", "Auth", "Coin", "BarPrize", "SevenPrize", "Get", "Bet" };
            for (int i = 0; i < ListName.Length; i++)
            {
                if (FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/" + ListName[i]) != null)
                {
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[ListName.Length];
                    }
                    mInfoList[i] = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/" + ListName[i]).gameObject;
                }
            }

            // 總局數和局數原本有兩個，只保留總局數而已
            mCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle = FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();
            
            // The two ID widgets use eNumKind.ALL and every other counter uses LITE, all with the
            // same third argument, 2.
            mRegID.Init(String.Empty, eNumKind.ALL, 2);
            mTableID.Init(String.Empty, eNumKind.ALL, 2);

            mCoin.Init(String.Empty, eNumKind.LITE, 2);
            mTotalCycle.Init(String.Empty, eNumKind.LITE, 2);
            mCycle.Init(String.Empty, eNumKind.LITE, 2);
            mBarPrize.Init(String.Empty, eNumKind.LITE, 2);
            mSevenPrize.Init(String.Empty, eNumKind.LITE, 2);
            mGet.Init(String.Empty, eNumKind.LITE, 2);
            mBet.Init(String.Empty, eNumKind.LITE, 2);
            
            mSettingInfo.Init(Button_Setting, this);
            
            yield return GameInfo.CoroutineMgr.StartCoroutine(SetWords()); // 設定文字
            // Registers Button_Quit as the handler for the shared game exit.
            Const_Common.SetGameExit(Button_Quit); // 設定退出按鈕

            OnUIClick("Panel_RaltalioSlot/InfoContainer/Button_Auto", Button_Auto);
        }

        // vObject is reused for every load, so each loaded Obj is read right after its load,
        // before the next load overwrites it.
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, true));
        mPanel_ItemBar = vObject.Obj as GameObject;

        if (mPanel_ItemBar != null) // 有載到道具欄
        {
            // 傳送道具欄位置
            AddToBone(mPanel_ItemBar, String.Empty, eBone.Orginal);

            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mItemBar.GameRate = ((rUI_SlotData)zValue).ExchengRate;
            mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            mItemBar.AchKind = 3;
        }

        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_RaltalioSlot", vObject, true));
        mModel_Slot = vObject.Obj as GameObject;

        if (mModel_Slot != null) // 有載到機台
        {
            // 放置機台位置
            AddToBone(mModel_Slot, String.Empty, eBone.Common);

            mSlot = mModel_Slot.AddComponent<ORaltalioSlot>();
            mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            // SingleMoney is a fixed 8, not taken from the slot data.
            mSlot.SingleMoney = 8;
            mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;

            // Players at VIP level 0 see a yellow trial-machine label; everyone else sees the
            // exchange rate as "rate:1", e.g. a rate of 100 shows "100:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
            }
        }

        // Row layout runs only after all three loads, so it sees the final active state of each
        // row.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);

        // Waits one frame at a time until the machine reports it is ready; with a missing model
        // there is nothing to wait for.
        while (Slot != null && !Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell); // 隱藏 Loading

        // GameKind is set before LoadHistoryRecord and the scene-entry message.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        Send_IntoScene();

        // The title is string 40010 and the body is the introduction followed by string 50007. Its
        // button handler changes coins and then closes the message.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), ((rUI_SlotData)zValue).Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));
        
        vObject.Dispose();
        vObject = null;
    }
    //**********[Client](End)**********
    // 建立介面(End)

    IEnumerator SetWords()
    {
        FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(50001);
        FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(50002);
        FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Get/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(50005);
        FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/Bet/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(50006);
        
        // Only for the TW language: the Word objects are hidden and the prize rows get text
        // labels. Other languages keep the Word objects.
        if (GameInfo.LangKind == eLangKind.TW)
        {
            FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/BarPrize/Word").gameObject.SetActive(false);
            FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/SevenPrize/Word").gameObject.SetActive(false);
            FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/BarPrize/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(50003);
            FindChild("Panel_RaltalioSlot/InfoContainer/SlotInfo/SevenPrize/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(50004);
        }

        // The routine never waits, so it completes in the same frame it is started.
        yield break;
    }

    /// <summary>
    /// Example: vHp 30 with ExtreLuckHp 120 shows "30/120" and sets fillAmount to 0.25. The float
    /// cast keeps the ratio fractional, and the ratio is computed even when neither widget exists.
    /// </summary>
    public void SetLuckHp(ushort vHp)
    {
        mLuckHp = vHp;

        if (mMoney != null)
        {
            mMoney.text = vHp.ToString() + "/" + GameInfo.RoleMgr.ExtreLuckHp;
        }
        float zEnergy = (float)vHp / GameInfo.RoleMgr.ExtreLuckHp;

        if (mEnergyBar != null)
        {
            mEnergyBar.fillAmount = zEnergy;
        }
    }

    /// <summary>
    /// 通報Server玩家進入場景
    /// </summary>
    public void Send_IntoScene()
    {
        // Nothing is sent unless the player is logged in.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        // Sends an empty payload under codes 15 and 10.
        LanmeLor.Memory.ByteArrayBuffer zStream = new LanmeLor.Memory.ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(15, 10, zStream);
    }

    //**********[Click](Start)**********
    void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// Does nothing unless auto play is open on the machine. While auto play runs, a click clears
    /// both IsAuto and AutoStop; otherwise it opens the SlotAuto screen with the argument 111.
    /// </summary>
    void Button_Auto(object vObject)
    {
        if (!mSlot.IsOpenAuto)
        {
            return;
        }
        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            mSlot.AutoStop = false;
        }
        else
        {
            rUI_SlotAutoStop zUI = new rUI_SlotAutoStop();
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(111));
        }
    }

    /// <summary>
    /// Quitting needs a machine and a passing CheckCanQuit before DoQuit is called.
    /// </summary>
    void Button_Quit(object vObject)
    {
        if (mSlot != null)
        {
            if (!CheckCanQuit()) { return; };
            mSlot.DoQuit();
        }
    }

    /// <summary>
    /// The welcome message is closed whether or not a machine exists; coins are only changed when
    /// one does.
    /// </summary>
    void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Refuses to quit during auto play and shows string 60059 in yellow. It also refuses silently
    /// while SendandRcv is 1 or 2; values 0 and 3 or above allow quitting.
    /// </summary>
    bool CheckCanQuit()
    {
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1);
            return false;
        }
        Debug.Log(mSlot.SendandRcv);
        if (mSlot.SendandRcv >= 1 && mSlot.SendandRcv < 3)
            return false;

        return true;
    }

    /// <summary>
    /// Entry 0 stays where it is and serves as the anchor. Each later active entry keeps its own x
    /// and z and gets the y value anchor + 140 − 40 × (number of active entries placed before it).
    /// With an anchor y of 0, the first two active rows land at 140 and 100; inactive rows take no
    /// slot.
    /// </summary>
    void SetInfoListPosition(GameObject[] m_InfoList)
    {
        Vector3 zPos = m_InfoList[0].transform.localPosition;
        int index = 0;
        for (int i=0; i<m_InfoList.Length; i++)
        {
            Vector3 zPos2 = m_InfoList[i].transform.localPosition;
            if (i == 0)
            {
                continue;
            }
            if (m_InfoList[i].activeSelf)
            {
                m_InfoList[i].transform.localPosition =
                    new Vector3(zPos2.x,
                    zPos.y + 140 - index * 40,
                    zPos2.z);
                index++;
            }
        }
    }
    //**********[Click](End)**********
}
