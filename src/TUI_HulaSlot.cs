/*
 * Builds and runs the screen for one slot machine game. The BuildUI coroutine loads three bundle
 * prefabs in turn: the info panel, the shared item bar and the machine model. It wires their child
 * widgets into fields, then waits until the machine component reports it has finished
 * initializing. Only then does it hide the loading screen, tell the server the player entered and
 * open the welcome message. Button callbacks forward player actions to the OHulaSlot component,
 * and Rcv_HulaSlot hands incoming network commands to it by command number. CloseUI drops every
 * reference before the base class closes the UI, so the accessors return null afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

public class TUI_HulaSlot : TUI_Base
{
    private GameObject mModel_Slot;
    private GameObject mPanel_Slot;
    private GameObject mPanel_ItemBar;
    /// <summary>
    /// Found under the panel's button bar in BuildUI and bound there to Button_Auto.
    /// </summary>
    public GameObject mButton_AutoObj;
    /// <summary>
    /// Component added to the machine model in BuildUI; it stays null if that bundle fails to load,
    /// which is why most callbacks and Rcv_HulaSlot check it before forwarding.
    /// </summary>
    private OHulaSlot mSlot;
    private OUIItemBar mItemBar;
    private OUISymbol mSymbol;
    private UILabel mAuthObj;
    private OUINum mRegID;
    private OUINum mTableID;
    private OUINum mTotalCycle;
    private OUINum mCycle;
    /// <summary>
    /// Entries follow the order of the name list in BuildUI (InfoBGs, Rate, Coin, Bet, Get). The
    /// array stays null when none of those children exists, and an entry stays null when its child
    /// is absent.
    /// </summary>
    private GameObject[] mInfoList;
    private OUISettingInfo mSettingInfo;

    /// <summary>
    /// Only clears fields; every UI object is created later by BuildUI.
    /// </summary>
    public TUI_HulaSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mSlot = null;
        mItemBar = null;
        mSymbol = null;
        mAuthObj = null;
        mRegID = null;
        mTableID = null;
        mTotalCycle = null;
        mCycle = null;
        mInfoList = null;
        mSettingInfo = null;
    }

    public OHulaSlot Slot
    {
        get { return mSlot; }
    }

    public OUIItemBar ItemBar
    {
        get { return mItemBar; }
    }

    public OUISymbol Symbol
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
    public OUINum TotalCycle
    {
        get { return mTotalCycle; }
    }
    public OUINum Cycle
    {
        get { return mCycle; }
    }


    #region Property
    /// <summary>
    /// Set from the build data at the start of BuildUI, before any bundle is loaded.
    /// </summary>
    public byte GameType { get; private set; }
    public GameObject[] InfoList
    {
        get { return mInfoList; }
    }
    #endregion

    //摧毀
    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;
        mSlot = null;
        mItemBar = null;
        mSymbol = null;
        mAuthObj = null;
        mRegID = null;
        mTableID = null;
        mTotalCycle = null;
        mCycle = null;
        mInfoList = null;
        mSettingInfo = null;

        //最後關閉UI
        base.CloseUI();
    }

    //建造
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        // The double cast through object is what lets the generic T be converted; a value of any
        // other type than rUI_SlotData throws an InvalidCastException here.
        var zValue = (rUI_SlotData)(object)vValue;
        // One TResObject is reused for all three loads, so each result is read into its field
        // right after its own yield, before the next load replaces Obj.
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        // Paired with HideLoading further down, which only runs after the machine has finished
        // initializing.
        mUIMgr.ShowLoading(mShell);
        GameType = zValue.GameType;

        //--------------------------------------------------------
        //載入PanelSlot
        vPath = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_HulaSlot", vObject));
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);

            mAuthObj = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Rate/Value").GetComponent<UILabel>();
            mRegID = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mSettingInfo = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            //當鈔(七G拿掉)
            mCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle.transform.parent.gameObject.SetActive(false);
            // The Cycle and TotalCycle rows are hidden, and mTotalCycle is then re-pointed at the
            // number under TotalCycle1. The public TotalCycle accessor therefore refers to that
            // visible row, and the component on the hidden row is left unused.
            mTotalCycle = FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();


            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            // The settings widget gets Button_Setting as its callback, so a click on it opens the
            // settings through the slot with this widget passed along.
            mSettingInfo.Init(Button_Setting, this);

            //獨立輸出auto按鈕物件只是為了盡量不去調動所有包含所有遊戲prefab的類別
            mButton_AutoObj = this.FindChild("Panel_HulaSlot/InfoContainer/Button/04/B04");

            // Indexes in mInfoList match this list, so index 0 is always InfoBGs, the fixed anchor
            // that SetInfoListPosition stacks the others against.
            string[] vList = { "InfoBGs", "Rate", "Coin", "Bet", "Get" };
            for (int i = 0; i < vList.Length; i++)
            {
                if (this.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/" + vList[i]) != null)
                {
                    // The array is allocated at full length only when the first existing child is
                    // found.
                    if (mInfoList == null)
                        mInfoList = new GameObject[vList.Length];
                    mInfoList[i] = this.FindChild("Panel_HulaSlot/InfoContainer/SlotInfo/" + vList[i]).gameObject;
                }
            }
            Const_Common.SetGameExit(Button_Quit);
            OnUIClick(mButton_AutoObj, Button_Auto);
        }


        //--------------------------------------------------------
        //載入Item
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject));
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);
            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = zValue.IsActivity;
            mItemBar.GameKind = zValue.GameType;
            mItemBar.AchKind = 14;
        }

        //--------------------------------------------------------
        //載入ModelSlot，按鈕列
        vPath = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_HulaSlot", vObject));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, string.Empty, eBone.Common);
            mSlot = mModel_Slot.AddComponent<OHulaSlot>();
            mSlot.IsActivity = zValue.IsActivity;
            mSlot.RegID = zValue.RegID;
            mSlot.TableID = zValue.TableID;
            mSlot.BaseBet = 9;
            mSlot.ExchengRate = zValue.ExchengRate;
            mSlot.LimitMoney = zValue.SmallMoney;
            mSlot.ShopIntroduction = zValue.Introduction;

            //Slot Limite
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                // VIP level 0 shows a fixed trial label in yellow at size 18. Any other level
                // shows the exchange rate as a ratio at size 20; for example, ExchengRate 5
                // displays "5:1".
                mAuthObj.text = "[FFFF00]試玩機台";
                mAuthObj.fontSize = 18;
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate + ":1";
                mAuthObj.fontSize = 20;
            }
        }

        // Runs after all loads, so it sees which info rows the prefab and the code above left
        // active.
        SetInfoListPosition(mInfoList);

        //--------------------------------------------------------

        //Setting 深度
        this.SetDepth(mShell);
        this.FindChild("Panel_HulaSlot").transform.localPosition = new Vector3(0, 0, 11);

        while (Slot != null && !Slot.IsInitFinish) yield return new WaitForEndOfFrame();

        // Reached only once Slot is null or reports IsInitFinish; the check repeats at the end of
        // each frame.
        mUIMgr.HideLoading(mShell);
        // TUI_Item reads this RoleMgr.GameKind when it decides whether to show its use button.
        GameInfo.RoleMgr.GameKind = zValue.GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();
        this.Send_IntoScene();
        // The welcome window's close callback is Button_WelcomeMsg, which starts the coin-change
        // step.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zValue.Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        // Disposed only after the last load, because the same object served all three.
        vObject.Dispose();
        vObject = null;

    }

    //找Server 驗證登入
    public void Send_IntoScene()
    {
        // Nothing is sent when the player is not logged in; otherwise an empty body goes out as
        // message 35/10.
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(35, 10, vMsg);
    }

    //**********************************************************************************************
    //Button
    //Info
    private void Button_Info(object vObject)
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

    //自動轉
    private void Button_Auto(object vObject)
    {
        // Returns at once unless the slot allows auto spin. A running auto spin is stopped by
        // clearing both IsAuto and AutoStop; otherwise the stop-condition dialog opens.
        if (!mSlot.IsOpenAuto) return;

        if (mSlot != null && mSlot.IsAuto)
        {
            mSlot.IsAuto = false;
            mSlot.AutoStop = false;
        }
        else
        {
            //開啟一個選擇停止條件的UI
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(121));
        }
    }

    //離開遊戲
    private void Button_Quit(object vObject)
    {
        if (mSlot != null)
        {
            // Quitting goes through CheckCanQuit, so it is refused during auto spin or while a
            // send/receive state is pending.
            if (CheckCanQuit()) mSlot.DoQuit();
        }
    }

    //歡迎視窗關閉
    private void Button_WelcomeMsg(object vObject)
    {
        //跳出碼錶
        if (mSlot != null)
        {
            // The coin change runs before the welcome window is closed.
            mSlot.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    //檢測自動轉跟轉動狀態
    private bool CheckCanQuit()
    {
        // During auto spin the player gets a bubble message. Any SendandRcv state other than
        // ESS_None refuses silently.
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1);
            return false;
        }
        UnityEngine.Debug.Log(mSlot.SendandRcv);
        if (mSlot.SendandRcv != Const_Hula.SectionState.ESS_None) return false;

        return true;
    }
    //**********************************************************************************************
    //Rcv_Message
    public void Rcv_HulaSlot(byte vCmd, ByteArrayBuffer vMsg)
    {
        // Only used to log the status byte of commands 4 and 9.
        int vState = -1;
        // Messages that arrive before the model loads or after CloseUI are dropped.
        if (Slot == null)
            return;
        switch (vCmd)
        {
            case 4: //離開
                // For commands 4 and 9, the first byte is read and logged here before the buffer
                // is handed to the slot.
                vState = vMsg.ReadByte();
                Debug.Log("Hula_004 Err: " + vState);
                Slot.Rcv_Quit(vMsg);
                break;
            case 5: //開始
                Slot.Rcv_Startup(vMsg);
                break;
            case 6: //停止
                Slot.Rcv_Stopdown(vMsg);
                break;
            case 7: //轉換的幣值回傳
                Slot.Rcv_ChangeCoin(vMsg);
                break;
            case 8: //搖獎機 查鈔票
                Slot.Rcv_GetJPMoney(vMsg);
                break;
            case 9: //保留機台
                vState = vMsg.ReadByte();
                Debug.Log("Hula_009 Err: " + vState);
                Slot.Rcv_Keep(vMsg);
                break;
            case 10: //某機台遊戲進入
                Slot.DoInto(vMsg);
                break;
            // Unknown command numbers are ignored.
            default:
                break;
        }
    }

    /// <summary>
    /// 設置InfoList位置
    /// </summary>
    /// <param name="m_InfoList"></param>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        // Entry 0 is the anchor and is never moved. Each later active entry is placed 140 above
        // the anchor's y, then 40 lower for each active entry before it. Example: with the anchor
        // at y 0 and Rate, Coin and Bet active, they land at 140, 100 and 60. If Coin is inactive,
        // Rate lands at 140 and Bet at 100.
        Vector3 vInitialPos = m_InfoList[0].transform.localPosition;
        int vIndex = 0;
        for (int i = 0; i < m_InfoList.Length; i++)
        {
            Vector3 vPos = m_InfoList[i].transform.localPosition;
            if (i != 0)
            {
                // Inactive entries keep their position and do not use up a row, so the active ones
                // close the gap.
                if (m_InfoList[i].activeSelf)
                {
                    m_InfoList[i].transform.localPosition = new Vector3(vPos.x, vInitialPos.y + 140 - (vIndex * 40), vPos.z);
                    vIndex++;
                }
            }
        }
    }

}
