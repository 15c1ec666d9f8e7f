/*
 * Hosts the Myth slot machine screen. BuildUI loads the slot panel, the item bar and the reel
 * model, configures them from an rUI_SlotData2 value, and waits for the reel component to finish
 * initialising. Only after that wait does it announce entry with Send_IntoScene and open a welcome
 * message. The button handlers forward quit, auto and welcome actions to the OMythSlot component.
 * Rcv_MythSlot routes incoming slot commands to that same component by command byte. Both paths
 * rely on mSlot being attached by BuildUI, and CloseUI clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

public class TUI_MythSlot : TUI_Base
{
    GameObject mModel_Slot = null;          //轉輪
    GameObject mPanel_Slot = null;          //上方跟下方按鈕
    GameObject mPanel_ItemBar = null;       //左下selfItem

    //=Info=================================
    UILabel mAuthObj = null;                //等級對應匯率文字
    //======================================

    OMythSlot mSlot = null;                   //控制轉輪
    OUIItemBar mItemBar = null;               //左下selfItem

    byte mSelfSeat = 0;                     //圓卓位子

    OUINum mRegID = null;          //機器編號
    OUINum mTableID = null;        //機器編號

    public TUI_MythSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        //Info
        mAuthObj = null;

        mSlot = null;
        mItemBar = null;

        mRegID = null;
        mTableID = null;
    }

    public OMythSlot Slot
    {
        get { return mSlot; }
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

    public byte SelfSeat
    {
        get { return mSelfSeat; }
    }

    /// <summary>
    /// Set to the Myth game constant in BuildUI; it picks the bundle paths and is copied into
    /// RoleMgr.GameKind.
    /// </summary>
    public byte GameType { get; private set; }

    //======================================================================
    public override void CloseUI()
    {
        // Clears every cached object and component reference before base teardown, including
        // mSlot, which Rcv_MythSlot checks for null.
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        //Info
        mAuthObj = null;

        mSlot = null;
        mItemBar = null;

        mRegID = null;
        mTableID = null;

        base.CloseUI();
    }

    //======================================================================
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        object zValue = vValue;

        TResObject vObject = new TResObject();
        string vPath = string.Empty;


        mUIMgr.ShowLoading(mShell, true);
        // GameType is set before any path is built, because the game bundle paths below are
        // derived from it.
        this.GameType = (byte)Const_Game.GAME_MYTH;

        vPath = Const_Common.GetGameBundle(this.GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_MythSlot", vObject));
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);

            mAuthObj = FindChild("Panel_MythSlot/UI/Magnification/Rate").GetComponent<UILabel>();

            // AddComponent attaches fresh OUINum counters to the two machine labels, and each
            // counter is initialised with its own display kind.
            mRegID = FindChild("Panel_MythSlot/UI/Machine/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_MythSlot/UI/Machine/TableID").AddComponent<OUINum>();

            mRegID.Init("N2_", eNumKind.HIDE);
            mTableID.Init("N2_", eNumKind.ALL);

            // The button paths include the player's language string, so each language's info
            // container wires its own Quit and Auto buttons.
            OnUIClick("Panel_MythSlot/InfoContainer" + GameInfo.RoleMgr.LanguageString + "/Button_Quit", Button_Quit);
            OnUIClick("Panel_MythSlot/InfoContainer" + GameInfo.RoleMgr.LanguageString + "/Button_Auto", Button_Auto);
        }


        vPath = Const_Common.GetLobbyBundle();
        // vObject is reused for all three loads; each LoadBundle refills Obj, and each result is
        // taken before the next load starts.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject));
        mPanel_ItemBar = vObject.Obj as GameObject;
        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);

            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = ((rUI_SlotData2)zValue).IsActivity;
            mItemBar.GameKind = this.GameType;
            mItemBar.AchKind = Const_Achievement.ACH_MYTH;
        }
        //##############################################
        vPath = Const_Common.GetGameBundle(this.GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
                        GameInfo.DataMgr.LoadBundle(vPath, "Item_MythSlot", vObject));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            // The seat and all slot settings are applied only when the reel model loaded.
            mSelfSeat = ((rUI_SlotData2)zValue).Seat;
            AddToBone(mModel_Slot, string.Empty, eBone.Common);

            mSlot = mModel_Slot.AddComponent<OMythSlot>();
            mSlot.IsActivity = ((rUI_SlotData2)zValue).IsActivity;
            mSlot.RegID = ((rUI_SlotData2)zValue).RegID;
            mSlot.TableID = ((rUI_SlotData2)zValue).TableID;
            // The single bet amount is fixed at 200, while the rate, limit and introduction come
            // from the open data.
            mSlot.SingleMoney = 200;
            mSlot.ExchengRate = ((rUI_SlotData2)zValue).ExchengRate;
            mSlot.LimitMoney = ((rUI_SlotData2)zValue).SmallMoney;
            mSlot.ShopIntroduction = ((rUI_SlotData2)zValue).Introduction;

            // VIP level 0 shows a yellow trial-machine label at size 18. Otherwise the label shows
            // the rate against one at size 20; for example, ExchengRate 10 shows "10:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台";
                mAuthObj.fontSize = 18;
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate.ToString() + ":1";
                mAuthObj.fontSize = 20;
            }
        }
        //#############################################

        SetDepth(mShell);

        //同步畫面
        while (!Slot.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        // Reached only once Slot.IsInitFinish is true, checked at each end of frame, so the
        // loading overlay stays up through the reel's setup.
        mUIMgr.HideLoading(mShell);

        // The game kind is recorded before history is loaded and the entry message is sent.
        GameInfo.RoleMgr.GameKind = this.GameType;
        GameInfo.SlotMgr.LoadHistoryRecord();

        //發送進入遊戲訊息
        Send_IntoScene();

        // Confirming the welcome message calls Button_WelcomeMsg, which starts the coin change.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), this.mSlot.ShopIntroduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));

        vObject.Dispose();
        vObject = null;
    }

    //======================================================================
    public void Send_IntoScene()
    {
        // Without a login nothing is sent.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        // The payload is the table ID cast to one byte, followed by this player's seat.
        vMsg.WriteByte((byte)this.mSlot.TableID);
        vMsg.WriteByte(this.mSelfSeat);
        GameInfo.NetMgr.SendMessage((byte)eMessageGoTo.Center, (byte)eCmd_Center.IntoScene, vMsg);
    }

    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting();
        }
    }

    private void Button_Auto(object vObject)
    {
        // Acts only while auto play is open. If auto is running, it turns auto off and clears
        // AutoStop. Otherwise it opens the auto-stop choice UI instead of starting auto directly.
        if(!mSlot.IsOpenAuto)
            return;
        if (mSlot != null)
        {
            if (mSlot.IsAuto)
            {
                mSlot.IsAuto = !mSlot.IsAuto;
                mSlot.AutoStop = false;
            }
            else
            {
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop((int)eMEDIASOURCE_KIND.Slot_Auto));
            }
        }
    }

    private void Button_Quit(object vObject)
    {
        if (mSlot != null)
        {
            // Quitting goes ahead only when CheckCanQuit allows it.
            if (CheckCanQuit())
                mSlot.DoQuit();
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        if (mSlot != null)
        {
            // The coin change starts only after the player confirms the welcome, and the welcome
            // window is closed afterwards either way.
            mSlot.DoChangeCoin();
        }

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    //======================================================================
    bool CheckCanQuit()
    {
        // Quitting is refused during auto play, with a bubble message. It is also refused,
        // silently, while the slot's SendandRcv state is anything but ESS_None.
        if (mSlot.IsAuto)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1.0f);
            return false;
        }

        Debug.Log(mSlot.SendandRcv);
        if (mSlot.SendandRcv != Const_Myth.SectionState.ESS_None)
        {
            return false;
        }

        return true;
    }

    //======================================================================
    public void Rcv_MythSlot(byte vCmd, ByteArrayBuffer vMsg)
    {
        // Stays -1 unless a command reads an error byte. Messages arriving before the slot exists,
        // or after CloseUI, are ignored.
        int zError = -1;
        if (Slot == null)
        {
            return;
        }

        switch (vCmd)
        {
            case (byte)eCmd_MythSlot.LeaveScene:
                // A nonzero error is reported instead of quitting. An error inside the Leave_Error
                // table shows its mapped string as a bubble. If the error is outside the table,
                // 255 shows data string 50501 in a message box, and any other value shows a raw
                // code made of the command and error numbers.
                zError = vMsg.ReadByte();
                if (zError != 0)
                {
                    if (zError < Const_Myth.Leave_Error.Length)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Myth.Leave_Error[zError]), "[FFFF00]", 1.0f);
                    }
                    else if (zError == 255)
                    {
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(50501), null));
                    }
                    else
                    {
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, ("026_" + vCmd.ToString() + "_Err:" + zError.ToString()), null));
                    }
                    break;
                }

                Slot.Rcv_Quit(vMsg);
                break;

            case (byte)eCmd_MythSlot.ActiveInfo:
                 // Error 0 enters the slot with the rest of the message; any other error quits the
                 // slot.
                 zError = vMsg.ReadByte();
                if (zError == 0)
                {
                    Slot.DoInto(vMsg);
                }
                else
                {
                    Slot.Quit_Slot();
                }
                break;

            case (byte)eCmd_MythSlot.ChangeCoin:
                Slot.Rcv_ChangeCoin(vMsg);
                break;
   
            case (byte)eCmd_MythSlot.Startup:
                Slot.Rcv_Startup(vMsg);
                break;
            case (byte)eCmd_MythSlot.Stopdown:
                Slot.Rcv_Stopdown(vMsg);
                break;
            // Commands 11 to 16 are matched by raw number and passed straight to the matching slot
            // method.
            case 11:
                Slot.AtkBossEvent(vMsg);
                break;
            case 12:        //取消攻擊請求
                Slot.bIsCanATK = false;
                break;
            case 13:
                Slot.EndGameSet(vMsg);
                break;
            case 14:
                Slot.NewGameStart(vMsg);
                break;
            case 15:        //進入遊戲
                Slot.PlayerInto(vMsg);
                break;
            case 16:        //離開遊戲
                Slot.PlayerLeave(vMsg);
                break;
            
        }
    }
}
