/*
 * Builds the slot-machine screen by loading three asset bundles in turn: the machine panel, the
 * shared lobby item bar and the machine model. It attaches view components to named children and
 * copies the values carried in an rUI_SlotData into the OTSGrilsSlot component. BuildUI is a
 * coroutine that shows a loading overlay and stops early if the panel or model fails to load.
 * Otherwise it waits for the slot to report that its initialisation has finished, then tells the
 * server the player entered and opens a welcome message. The button handlers forward clicks to
 * mSlot, and CloseUI clears the references that BuildUI set.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
 
public class TUI_TSGirlsSlot : TUI_Base
{
    //
    // Fields
    //
 
    public int String_Num = 50201;
    /// <summary>
    /// Model object from the items bundle; it is attached to the Common bone rather than Orginal,
    /// and its UIPanel depth is copied from the machine panel once both exist.
    /// </summary>
    private GameObject mModel_Slot;
 
    // 機台GameObject
 
    private GameObject mPanel_Slot;
 
    // 機台公用GameObject
 
    private GameObject mPanel_ItemBar;
 
    // 機台認證物件
 
    private UILabel mAuthObj;
 
    // [OTSGrilsSlot] 機台實作
 
    private OTSGrilsSlot mSlot;
 
    // [OUISymbol] 角色頭像
 
    private OUISymbol mSymbol;
 
    // [OUIItemBar] 機台公用面版
 
    private OUIItemBar mItemBar;
    private UISprite mEnergyBar;
 
    // [UILabel] 玩家識別碼
 
    private UILabel mID;
 
    // [OUINum] 分館ID
 
    private OUINum mRegID;
 
    // [OUINum] 桌號編號
 
    private OUINum mTableID;
 
    // [OUINum] 幣量
 
    private OUINum mCoin;
 
    // [OUINum] 獲得
 
    private OUINum mGet;
 
    // [OUINum] 下注
 
    private OUINum mBet;
 
    //
    // Properties
    //
 
    public byte GameType { get; private set; }
 
    public OTSGrilsSlot Slot { get { return mSlot; } }
 
    public OUISymbol Symbol { get { return mSymbol; } }
 
    public OUIItemBar ItemBar { get { return mItemBar; } }
 
    public UILabel ID { get { return mID; } }
 
    public OUINum RegID { get { return mRegID; } }
 
    public OUINum TableID { get { return mTableID; } }
 
    public OUINum Coin { get { return mCoin; } }
 
    public OUINum Get { get { return mGet; } }
 
    public OUINum Bet { get { return mBet; } }
 
    //
    // Methods
    //
 
    public TUI_TSGirlsSlot (TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // Every reference starts null and BuildUI fills each one only when the matching bundle
        // object loads, which is why several handlers check mSlot before using it.
        this.mModel_Slot = null;
        this.mPanel_Slot = null;
        this.mPanel_ItemBar = null;
        this.mAuthObj = null;
        this.mSlot = null;
        this.mSymbol = null;
        this.mItemBar = null;
        this.mID = null;
        this.mRegID = null;
        this.mTableID = null;
        this.mCoin = null;
        this.mGet = null;
        this.mBet = null;
    }
 
    public override void CloseUI()
    {
        // Clears every reference BuildUI assigns, then hands teardown to the base class; GameType
        // keeps its last value.
        this.mModel_Slot = null;
        this.mPanel_Slot = null;
        this.mPanel_ItemBar = null;
        this.mAuthObj = null;
        this.mSlot = null;
        this.mSymbol = null;
        this.mItemBar = null;
        this.mID = null;
        this.mRegID = null;
        this.mTableID = null;
        this.mCoin = null;
        this.mGet = null;
        this.mBet = null;
        base.CloseUI();
    }
 
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // T is unconstrained, so the value is boxed to object first, because C# does not allow
        // casting a type parameter straight to a class such as rUI_SlotData.
        object zValue = vValue;
        // One TResObject is reused for all three bundle loads, so each loaded GameObject is read
        // out of vObject.Obj right after its own load, before the next load replaces it.
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        mUIMgr.ShowLoading(mShell, true);
        GameType = ((rUI_SlotData)zValue).GameType;
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.None);
        yield return (object)GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_TsSlot", vObject, true), (EVT_Coroutine)null);
        this.mPanel_Slot = vObject.Obj as GameObject;
        if ((UnityEngine.Object)this.mPanel_Slot != (UnityEngine.Object)null)
        {
            this.AddToBone(this.mPanel_Slot, string.Empty, eBone.Orginal);
            this.mSymbol = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Model").AddComponent<OUISymbol>();
            this.mSymbol.UI = (TUI_Base)this;
            this.mSymbol.GameType = (byte)114;
            this.mSymbol.LoadHeadPic(GameInfo.RoleMgr.Base.PlayerID, false);
            this.mSymbol.OnUIClick((OnUIClickEvent)this.Button_Info, (object)null);
            this.mID = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/ID/Value").GetComponent<UILabel>();
            this.mRegID = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            this.mTableID = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            this.mCoin = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            this.mGet = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Get/Num").AddComponent<OUINum>();
            this.mBet = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Bet/Num").AddComponent<OUINum>();
            this.mAuthObj = this.FindChild("Panel_TsSlot/InfoContainer/SlotInfo/Money/Value").GetComponent<UILabel>();
            this.mRegID.Init(string.Empty, eNumKind.ALL, (byte)2, 0);
            this.mTableID.Init(string.Empty, eNumKind.ALL, (byte)2, 0);
            this.mCoin.Init(string.Empty, eNumKind.LITE, (byte)2, 0);
            this.mGet.Init(string.Empty, eNumKind.LITE, (byte)2, 0);
            this.mBet.Init(string.Empty, eNumKind.LITE, (byte)2, 0);
            this.OnUIClick("Panel_TsSlot/InfoContainer/Button_Quit", (OnUIClickEvent)this.Button_Quit, (object)null);
            this.OnUIClick("Panel_TsSlot/UI_TS00/Button_Auto", (OnUIClickEvent)this.Button_Auto, (object)null);
        }
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        // The item bar comes from the lobby bundle rather than the game bundle, and it is loaded
        // even when the machine panel failed.
        yield return (object)GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, true), (EVT_Coroutine)null);
        this.mPanel_ItemBar = vObject.Obj as GameObject;
        if ((UnityEngine.Object)this.mPanel_ItemBar != (UnityEngine.Object)null)
        {
            this.AddToBone(this.mPanel_ItemBar, string.Empty, eBone.Orginal);
            this.mItemBar = this.mPanel_ItemBar.AddComponent<OUIItemBar>();
            this.mItemBar.UI = (TUI_Base)this;
            this.mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            this.mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
            this.mItemBar.AchKind = (byte)10;
        }
        vPath = Const_Common.GetGameBundle(((rUI_SlotData)zValue).GameType, eBundleKind.Items);
        yield return (object)GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_TsSlot", vObject, true), (EVT_Coroutine)null);
        this.mModel_Slot = vObject.Obj as GameObject;
        if ((UnityEngine.Object)this.mModel_Slot != (UnityEngine.Object)null)
        {
            this.AddToBone(this.mModel_Slot, string.Empty, eBone.Common);
            this.mSlot = this.mModel_Slot.AddComponent<OTSGrilsSlot>();
            this.mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
            this.mSlot.RegID = ((rUI_SlotData)zValue).RegID;
            this.mSlot.TableID = ((rUI_SlotData)zValue).TableID;
            this.mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
            this.mSlot.CoinRate = ((rUI_SlotData)zValue).CoinRate;
            this.mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
            this.mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
            // A VIP level of 0 shows a fixed trial label; any other level shows the exchange rate
            // against one, so an ExchengRate of 100 gives "100:1".
            if ((UnityEngine.Object)this.mAuthObj != (UnityEngine.Object)null)
            {
                if ((int)GameInfo.RoleMgr.VIPLevel == 0)
                    this.mAuthObj.text = "[FFFF00]試玩機台[-]";
                else
                    this.mAuthObj.text = string.Concat((object)this.mSlot.ExchengRate) + ":1";
            }
        }
        this.SetDepth(mShell);
        // Without both the machine panel and the model, the overlay is removed and the resource
        // holder is disposed without entering the scene; a missing item bar does not trigger this
        // exit.
        if ((UnityEngine.Object)this.mPanel_Slot == (UnityEngine.Object)null || (UnityEngine.Object)this.mModel_Slot == (UnityEngine.Object)null)
        {
            this.mUIMgr.HideLoading(mShell);
            vObject.Dispose();
            vObject = null;
            yield break;
        }
        // Gives the model's panel the machine panel's depth so both draw on the same layer; both
        // roots need a UIPanel for this to work.
        UIPanel uiPanel1 = ((Component)this.mPanel_Slot.transform).GetComponent<UIPanel>();
        UIPanel uiPanel2 = ((Component)this.mModel_Slot.transform).GetComponent<UIPanel>();
        uiPanel2.depth = uiPanel1.depth;
        // Polls once at each frame end until the slot finishes its own initialisation, and the
        // loading overlay stays up for the whole wait.
        while (!this.Slot.IsInitFinish)
            yield return (object)new WaitForEndOfFrame();
        this.mUIMgr.HideLoading(mShell);
        // With the slot ready, the game type is recorded and slot history is loaded. The server is
        // then told the player entered, and the welcome message opens with Button_WelcomeMsg as
        // its button handler.
        GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        this.Send_IntoScene();
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), this.mSlot.ShopIntroduction + Const_Common.GetDataString(50007), new OnUIClickEvent(this.Button_WelcomeMsg)));
        vObject.Dispose();
        vObject = null;
    }
 
    public void Send_IntoScene()
    {
        // Sends an empty-bodied message with codes 23 and 10, and only while the player is logged
        // in.
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)23, (byte)10, vMsg);
    }
 
    /// <summary>
    /// Registered on the character head picture in BuildUI; it does nothing until the slot
    /// component exists.
    /// </summary>
    private void Button_Info(object vObject)
    {
        if (!((UnityEngine.Object)this.mSlot != (UnityEngine.Object)null))
            return;
        this.mSlot.Open_Info();
    }
 
    public void Button_Setting(object vObject)
    {
        if (!((UnityEngine.Object)this.mSlot != (UnityEngine.Object)null))
            return;
        this.mSlot.DoOpenUI_Setting();
    }
 
    /// <summary>
    /// Acts only when the slot allows auto play. A press while auto play is running switches it off
    /// directly; otherwise it opens the SlotAuto screen.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (!this.mSlot.IsOpenAuto)
            return;
        if ((UnityEngine.Object)this.mSlot != (UnityEngine.Object)null && this.mSlot.IsAuto)
        {
            this.mSlot.IsAuto = false;
        }
        else
        {
            rUI_SlotAutoStop vAutoStop = new rUI_SlotAutoStop();
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(114));
        }
    }
 
    private void Button_Quit(object vObject)
    {
        // Quits only when a slot exists and its CheckCanQuit agrees, so a refused check leaves the
        // player on the machine.
        if (!((UnityEngine.Object)this.mSlot != (UnityEngine.Object)null) || !this.mSlot.CheckCanQuit())
            return;
        this.mSlot.DoQuit();
    }
 
    private void Button_WelcomeMsg(object vObject)
    {
        // Callback of the welcome message opened at the end of BuildUI: it runs the slot's coin
        // change when a slot exists, and in every case closes the welcome message.
        if ((UnityEngine.Object)this.mSlot != (UnityEngine.Object)null)
            this.mSlot.DoChangeCoin();
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }
}
