/*
 * Builds, fills, animates and closes a family of modal and pop-up message boxes, all hosted by one
 * UI object. BuildUI is the entry coroutine: it looks up the shell name in the Const_UI.BoxName
 * table to get a bundle folder, a bundle name and a box kind, optionally creates a mask, loads the
 * panel bundle, and then runs a fixed chain of setup steps keyed by that kind. SetUISetting picks
 * one Set* method by the exact runtime type of the value record, and each setter returns early
 * unless the table-derived kind matches the one it expects. Update runs per-frame work once a
 * shell is stored, including two timers that share one callback and one label. Close buttons and
 * animations ask the UI manager to close the box by its eUI key, and the overridden CloseUI
 * repeats the table lookup before kind-specific cleanup and the base close.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Per-box state for one message-box instance; mShell, mUI, mUIMgr, FindChild and OnUIClick are not
/// declared here and come from TUI_Base.
/// </summary>
public class TUI_MsgBox : TUI_Base
{
    /// <summary>
    /// Record handed to BuildUI; its runtime type chooses which Set* method fills the box, and it
    /// stays readable through Value afterwards.
    /// </summary>
    private object mValue;

    /// <summary>
    /// Copy of the label text taken when the auto-close timer is armed; UpdateClose rebuilds the
    /// label from this copy each frame rather than from the label's already formatted text.
    /// </summary>
    private string mCloseText = string.Empty;
    /// <summary>
    /// Optional per-frame callback that Update invokes while it is non-null; CloseEvent clears it
    /// when a Download box closes.
    /// </summary>
    private EVT_Update mEVT_Update;

    /// <summary>
    /// Set true only at the end of BuildUI: it stays false if BuildUI exits early on a null shell
    /// or a failed table lookup, but becomes true even when the bundle produced no panel.
    /// </summary>
    private bool mIsFinish;
    /// <summary>
    /// Seconds left before the auto-close callback fires; UpdateClose only ticks it while it is
    /// above zero, so zero or a negative value leaves the timer idle.
    /// </summary>
    private float mCloseTime;
    /// <summary>
    /// One callback shared by both timers; whichever of SetCloseEvent or SetCountDownEvent ran last
    /// owns it, and both substitute MsgBox_Close when given null.
    /// </summary>
    private OnUIClickEvent mCloseEvent;
    /// <summary>
    /// Label rewritten each frame by whichever timer is running; shared by both timers in the same
    /// way as mCloseEvent.
    /// </summary>
    private UILabel mCloseLabelTemp;

    /// <summary>
    /// Seconds left on the countdown armed by SetTransfer; it ticks independently of mCloseTime
    /// inside the same UpdateClose call.
    /// </summary>
    private float mCountDownTime;
    /// <summary>
    /// Button disabled when the countdown runs out; SetCountDownEvent sets it together with
    /// mCountDownTime.
    /// </summary>
    private UIButton mCountDownButton;

    /// <summary>
    /// Passes every placement and ordering argument straight to the base; the value record arrives
    /// later through BuildUI.
    /// </summary>
    public TUI_MsgBox(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mValue = null;
        this.mEVT_Update = null;
    }

    /// <summary>
    /// The record given to BuildUI, or null before BuildUI has stored it.
    /// </summary>
    public object Value
    {
        get { return this.mValue; }
    }

    /// <summary>
    /// Callers can poll this to know BuildUI has reached its end; see mIsFinish for which exits
    /// leave it false.
    /// </summary>
    public bool IsFinish
    {
        get { return this.mIsFinish; }
    }

    /// <summary>
    /// Resolves the same three table entries BuildUI needed, from the stored shell's name. If the
    /// name is not in the table, or its row maps to None, it returns before CloseEvent and
    /// base.CloseUI, so the base close does not run for that box. CloseEvent runs first so
    /// kind-specific cleanup happens while the box is still open.
    /// </summary>
    public override void CloseUI()
    {
        //兩個必要的欄位若缺少, 則不能進行動作
        string vPath = this.FindBoxPath(mShell.Name, this.mValue);
        string vName = this.FindBoxName(mShell.Name);
        eBoxUI vKind = this.FindBoxKind(mShell.Name);
        if (vPath == string.Empty)
        {
            return;
        }
        if (vName == string.Empty)
        {
            return;
        }
        if (vKind == eBoxUI.None)
        {
            return;
        }

        //筆畫關閉事件
        this.CloseEvent(this.mShell, vKind);

        base.CloseUI();
    }

    /// <summary>
    /// Coroutine that builds the box in a fixed order. It exits silently on a null shell or any
    /// failed table lookup, before a mask is made or anything is loaded. The mask coroutine is
    /// awaited before the bundle load, so the mask exists before the panel is attached. If the
    /// loaded object is not a GameObject, every setup step is skipped, yet mIsFinish is still set
    /// and the resource holder is still disposed.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        //如果沒有任何物件則跳出
        if (vShell == null)
        {
            yield break;
        }

        // Storing the shell and value first lets Update and CloseUI act on this instance while the
        // bundle is still loading; the null check in Update depends on this assignment.
        this.mShell = vShell;   //把UI名子存下來, 方便以後的存取
        this.mValue = vValue;

        //兩個必要的欄位若缺少, 則不能進行動作
        string vPath = this.FindBoxPath(vShell.Name, vValue);
        string vName = this.FindBoxName(vShell.Name);
        eBoxUI vKind = this.FindBoxKind(vShell.Name);
        if (vPath == string.Empty)
        {
            yield break;
        }
        if (vName == string.Empty)
        {
            yield break;
        }
        if (vKind == eBoxUI.None)
        {
            yield break;
        }

        //從DataMgr建立一個物件來接收傳回來的指標
        TResObject vObject = new TResObject();

        //判斷這個遮罩是否要建立
        if (this.CheckNeedCreateMask(this.mUI) == true)
        {
            //建立遮罩
            yield return GameInfo.CoroutineMgr.StartCoroutine(this.CreateMask(), null);
        }

        //把UI模型載入到場景上
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObject, true), null);
        GameObject vPanel = vObject.Obj as GameObject;
        // Setup order matters here: SetUISetting writes the message text before SetBoxScale
        // measures that text's height to resize the background, and SetDepth and OpenEvent run
        // only after the box content is complete.
        if (vPanel != null)
        {
            //判斷這個事件遮罩是否要建立
            if (this.CheckNeedEventMask(this.mUI) == true)
            {
                //建立事件遮罩
                this.SetEventMask(vPanel);
            }

            //把東西放到場景上
            this.AddToBone(vPanel, string.Empty, eBone.Orginal);

            //筆畫UI設定事件(首要)
            this.AddBoxEvent(vShell, vKind);

            //指定UI內容的腳本
            this.AddScript(vShell, vKind);

            //設定UI的值
            this.SetUISetting(vShell, vKind, vValue);

            //客製化設定大小
            this.SetBoxScale(vShell, vKind);

            //設定深度
            this.SetDepth(this.mShell);

            //開始事件
            this.OpenEvent(vShell, vKind);
        }

        //標記成已完成
        this.mIsFinish = true;
        // The holder is disposed whether or not a panel was produced.
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Does nothing until BuildUI has stored a shell; after that it runs the optional per-frame
    /// callback and then advances both timers.
    /// </summary>
    public override void Update()
    {
        if (mShell == null)
        {
            return;
        }

        if (this.mEVT_Update != null)
        {
            this.mEVT_Update();
        }

        // Timers advance after the per-frame callback, so a callback that rearms a timer sees it
        // tick in the same frame.
        this.UpdateClose();
    }

    /// <summary>
    /// Advances two independent timers by the frame time. Each ticks only while above zero, clamps
    /// to zero and fires mCloseEvent with a null argument on the frame it drops below zero, then
    /// rewrites the shared label with the rounded remaining seconds. Example: mCloseTime 1.2 with
    /// 0.5-second frames goes 0.7, 0.2, then -0.3, which clamps to 0 and fires the event; the label
    /// shows 1, 0, 0. Math.Round rounds halves to even, so 2.5 shows as 2.
    /// </summary>
    private void UpdateClose()
    {
        if (mCloseTime > 0)
        {
            mCloseTime -= Time.deltaTime;

            if (mCloseTime < 0)
            {
                mCloseTime = 0;
                if (mCloseEvent != null)
                    mCloseEvent(null);
            }
            if (mCloseLabelTemp != null)
            {
                // The format string is looked up by data ID and receives the text captured by
                // SetCloseEvent as {0} and the rounded seconds as {1}; starting from mCloseText
                // keeps each frame's countdown from stacking onto the previous frame's output.
                mCloseLabelTemp.text = string.Format(Const_Common.GetDataString(40068), mCloseText, Math.Round( mCloseTime));
            }
        }

        if (mCountDownTime > 0)
        {
            mCountDownTime -= Time.deltaTime;

            if (mCountDownTime < 0)
            {
                mCountDownTime = 0;
                // The button is disabled before the shared callback runs, so it no longer accepts
                // clicks by the time that callback fires.
                mCountDownButton.isEnabled = false;

                if (mCloseEvent != null)
                    mCloseEvent(null);
            }
            if (mCloseLabelTemp != null)
            {
                // This branch uses a fixed inline format and ignores mCloseText, so the label
                // shows only the remaining seconds; if both timers run at once, this write comes
                // last in the frame and is the one shown.
                mCloseLabelTemp.text = string.Format("倒數結束時間 [ffff00] {0} 秒", Math.Round(mCountDownTime));
            }
        }
    }

    /// <summary>
    /// Scans BoxName rows from index 1, so row 0 never matches, and returns column 2 of the first
    /// row whose column 1 equals the shell name; an unknown name yields string.Empty, which BuildUI
    /// and CloseUI treat as failure.
    /// </summary>
    private string FindBoxName(string vName)
    {
        for (int i = 1; i < Const_UI.BoxName.GetLength(0); i++)
        {
            if (vName == Const_UI.BoxName[i, 1])
            {
                return Const_UI.BoxName[i, 2];
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds the bundle folder for the first matching row. Column 0 picks the root: "Streaming"
    /// gives the streaming-assets folder and "Documents" gives persistentDataPath plus /Resources/,
    /// each followed by the language path; column 3 is then appended. Any other column 0 leaves
    /// only column 3. For example a "Documents" row whose column 3 is "Lobby/" gives
    /// persistentDataPath + "/Resources/" + LangPath + "Lobby/". No match returns string.Empty.
    /// </summary>
    private string FindBoxPath(string vName, object vValue)
    {
        string vPath = string.Empty;
        for (int i = 1; i < Const_UI.BoxName.GetLength(0); i++)
        {
            if (vName == Const_UI.BoxName[i, 1])
            {
                if (Const_UI.BoxName[i, 0] == "Streaming")
                {
                    vPath = Application.streamingAssetsPath + "/" + GameInfo.LangPath;
                }
                if (Const_UI.BoxName[i, 0] == "Documents")
                {
                    vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath;
                }
                vPath += Const_UI.BoxName[i, 3];
                return vPath;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the matching row index itself cast to eBoxUI, so the enum's numeric values must line
    /// up with the table's row order; inserting or reordering a row shifts every later kind. No
    /// match returns eBoxUI.None, which callers treat as failure.
    /// </summary>
    private eBoxUI FindBoxKind(string vName)
    {
        for (int i = 1; i < Const_UI.BoxName.GetLength(0); i++)
        {
            if (vName == Const_UI.BoxName[i, 1])
            {
                return (eBoxUI)i;
            }
        }
        return eBoxUI.None;
    }

    //判斷某UI是否要建立遮罩
    private bool CheckNeedCreateMask(eUI vKind)
    {
        //不必建立遮罩的UI明細
        if (vKind == eUI.Net)
        {
            // Net, BubbleUp, TopMsg, AchiveMsg and BuyMsg get no background mask from CreateMask;
            // every other eUI gets one.
            return false;
        }
        if (vKind == eUI.BubbleUp)
        {
            return false;
        }
        if (vKind == eUI.TopMsg)
        {
            return false;
        }
        if (vKind == eUI.AchiveMsg)
        {
            return false;
        }
        if (vKind == eUI.BuyMsg)
        {
            return false;
        }

        //其他的UI都需要遮罩
        return true;
    }

    //判斷某UI是否要建立事件遮罩
    private bool CheckNeedEventMask(eUI vKind)
    {
        //不必建立遮罩的UI明細
        if (vKind == eUI.BubbleUp)
        {
            // Compared with the mask list above, Net and BuyMsg are not excluded here, so they get
            // an event mask on their panel even though they have no background mask.
            return false;
        }
        if (vKind == eUI.TopMsg)
        {
            return false;
        }
        if (vKind == eUI.AchiveMsg)
        {
            return false;
        }

        //其他的UI都需要遮罩
        return true;
    }

    /// <summary>
    /// Runs last in BuildUI; only a Net box has an open action, which asks the UI manager to
    /// HideNet, and every other kind falls through the default with no effect.
    /// </summary>
    private void OpenEvent(TShell vShell, eBoxUI vKind)
    {
        switch (vKind)
        {
            case eBoxUI.Net:
                this.mUIMgr.HideNet();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Kind-specific teardown called from CloseUI before the base close; only Download has one,
    /// clearing the per-frame callback so Update stops invoking it.
    /// </summary>
    private void CloseEvent(TShell vShell, eBoxUI vKind)
    {
        switch (vKind)
        {
            case eBoxUI.Download:
                this.mEVT_Update = null;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Binds default close handlers that do not come from the value record: the Msg box's back
    /// button, and the whole Panel_Info area for SlotInfo, so a click anywhere on it closes the
    /// box.
    /// </summary>
    private void AddBoxEvent(TShell vShell, eBoxUI vKind)
    {
        switch (vKind)
        {
            case eBoxUI.Msg:
                {
                    OnUIClick("Panel_MessageBox/Button_Back", MsgBox_Close, null);
                }
                break;
            case eBoxUI.SlotInfo:
                {
                    OnUIClick("Panel_Info", MsgBox_Close, null);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Attaches behaviour components to child objects of the loaded panel for Loading and Net
    /// boxes, found by path under the shell's object; Transform.Find returns null for a missing
    /// child, and the .gameObject access would then throw.
    /// </summary>
    private void AddScript(TShell vShell, eBoxUI vKind)
    {
        switch (vKind)
        {
            case eBoxUI.Loading:    //BOX_LOADING
                {
                    GameObject vObject = vShell.Object.transform.Find("Panel_Loading/Loading").gameObject;
                    vObject.AddComponent<OUILoading>();
                }
                break;
            case eBoxUI.Net:       //BOX_NET
                {
                    GameObject vObject = vShell.Object.transform.Find("Panel_Net/Container").gameObject;
                    vObject.AddComponent<OUINet>();
                }
                break;
            default:
                break;
        }
    }

    //設定不同頁面上的值
    private void SetUISetting(TShell vShell, eBoxUI vKind, object vValue)
    {
        // GetType is called directly, so the record must not be null. Matching is by exact type,
        // so a subclass of any record type passes every check without a match and leaves the box
        // unfilled. Each Set* method also checks the box kind, so the record type and the
        // table-derived kind must agree before anything is written.
        Type tValueType = vValue.GetType();
        //設定 Msg 對話盒的內容
        if (tValueType == typeof(rUI_Msg))
        {
            this.SetMsg(vShell, vKind, ((rUI_Msg)vValue).Title, ((rUI_Msg)vValue).Text);
            return;
        }
        //設定 bubbleUp 對話盒的內容
        if (tValueType == typeof(rUI_BubbleUp))
        {
            this.SetBubbleUp(vShell, vKind, ((rUI_BubbleUp)vValue).Text, ((rUI_BubbleUp)vValue).Scale, ((rUI_BubbleUp)vValue).CallBack);
            return;
        }
        //設定 topMsg 對話盒的內容
        if (tValueType == typeof(rUI_TopMsg))
        {
            this.SetTopMsg(vShell, vKind, ((rUI_TopMsg)vValue).Title, ((rUI_TopMsg)vValue).Text);
            return;
        }
        //設定 achiveMsg 對話盒的內容
        if (tValueType == typeof(rUI_AchiveMsg))
        {
            this.SetAchiveMsg(vShell, vKind, ((rUI_AchiveMsg)vValue).Index, ((rUI_AchiveMsg)vValue).Value);
            return;
        }
        //設定 Download 對話盒的內容
        if (tValueType == typeof(rUI_Download))
        {
            this.SetDownload(vShell, vKind, ((rUI_Download)vValue).Title, ((rUI_Download)vValue).Text, ((rUI_Download)vValue).GameKind, ((rUI_Download)vValue).BTN_Confirm, ((rUI_Download)vValue).BTN_Cancel);
            return;
        }
        if (tValueType == typeof(rUI_Remove))
        {
            this.SetRemove(vShell, vKind, ((rUI_Remove)vValue).Title, ((rUI_Remove)vValue).Text, ((rUI_Remove)vValue).GameKind, ((rUI_Remove)vValue).BTN_Confirm, ((rUI_Remove)vValue).BTN_Cancel);
            return;
        }
        //設定 Msg_HaveBtnMsg 對話盒的內容
        if (tValueType == typeof(rUI_HaveBtnMsg))
        {
            this.SetHaveBtnMsg(vShell, vKind, ((rUI_HaveBtnMsg)vValue).Title, ((rUI_HaveBtnMsg)vValue).Text, ((rUI_HaveBtnMsg)vValue).Value, ((rUI_HaveBtnMsg)vValue).BTN_Confirm, ((rUI_HaveBtnMsg)vValue).BTN_Cancel, ((rUI_HaveBtnMsg)vValue).ConfirmTitle, ((rUI_HaveBtnMsg)vValue).CancelTitle, ((rUI_HaveBtnMsg)vValue).ExitBtn, ((rUI_HaveBtnMsg)vValue).fCloseTime, ((rUI_HaveBtnMsg)vValue).CloseEvent);
            return;
        }
        if (tValueType == typeof(rUI_ThreeBtnMsg))
        {
            this.SetThreeBtnMsg(vShell, vKind, ((rUI_ThreeBtnMsg)vValue).Title, ((rUI_ThreeBtnMsg)vValue).Text, ((rUI_ThreeBtnMsg)vValue).Value, ((rUI_ThreeBtnMsg)vValue).BTN_Confirm, ((rUI_ThreeBtnMsg)vValue).BTN_Confirm2, ((rUI_ThreeBtnMsg)vValue).BTN_Cancel, ((rUI_ThreeBtnMsg)vValue).ConfirmTitle, ((rUI_ThreeBtnMsg)vValue).ConfirmTitle2, ((rUI_ThreeBtnMsg)vValue).CancelTitle, ((rUI_ThreeBtnMsg)vValue).ExitBtn);
            return;
        }
        //設定 Msg_QuitTip 對話盒的內容
        if (tValueType == typeof(rUI_QuitTip))
        {
            this.SetQuitTip(vShell, vKind, ((rUI_QuitTip)vValue).Title, ((rUI_QuitTip)vValue).Text, ((rUI_QuitTip)vValue).BTN_Confirm, ((rUI_QuitTip)vValue).BTN_Cancel, ((rUI_QuitTip)vValue).BTN_Back);
            return;
        }
        //使用道具的確認視窗
        if (tValueType == typeof(rUI_UseItem))
        {
            this.SetUseItem(vShell, vKind, ((rUI_UseItem)vValue).Icon, ((rUI_UseItem)vValue).Name, ((rUI_UseItem)vValue).BTN_Confirm, ((rUI_UseItem)vValue).BTN_Cancel);
           return;
        }
        //設定 Msg_Purchase 對話盒的內容
        if (tValueType == typeof(rUI_Purchase))
        {
            this.SetPurchase(vShell, vKind, ((rUI_Purchase)vValue).Title, ((rUI_Purchase)vValue).Text, ((rUI_Purchase)vValue).BTN_Confirm, ((rUI_Purchase)vValue).BTN_Cancel);
            return;
        }
        //設定 WelComeMsg 對話盒的內容
        if (tValueType == typeof(rUI_WelcomeMsg))
        {
            this.SetWelcomeMsg(vShell, vKind, ((rUI_WelcomeMsg)vValue).Title, ((rUI_WelcomeMsg)vValue).Text, ((rUI_WelcomeMsg)vValue).BTN_Confirm);
            return;
        }
        if (tValueType == typeof(rUI_OneBtnMsg))
        {
            this.SetOneBtnMsg(vShell, vKind, ((rUI_OneBtnMsg)vValue).Title, ((rUI_OneBtnMsg)vValue).Text, ((rUI_OneBtnMsg)vValue).ButtnText, ((rUI_OneBtnMsg)vValue).BTN_Confirm, ((rUI_OneBtnMsg)vValue).IsShowClose, ((rUI_OneBtnMsg)vValue).fCloseTime, ((rUI_OneBtnMsg)vValue).CloseEvent);
            return;
        }
        //設定 slotSetting 小視窗的內容
        if (tValueType == typeof(rUI_SlotSetting))
        {
            this.SetSlotSetting(vShell, vKind, ((rUI_SlotSetting)vValue).Text, ((rUI_SlotSetting)vValue).BTN_SlotIntroduce, ((rUI_SlotSetting)vValue).BTN_Info, ((rUI_SlotSetting)vValue).BTN_Close, ((rUI_SlotSetting)vValue).RedPoint);
            return;
        }
        //設定 slotClearing 小視窗的內容
        if (tValueType == typeof(rUI_SlotClearing))
        {
            this.SetSlotClearing(vShell, vKind, ((rUI_SlotClearing)vValue).UI, ((rUI_SlotClearing)vValue).Kind, ((rUI_SlotClearing)vValue).Exp, ((rUI_SlotClearing)vValue).PreMoney, ((rUI_SlotClearing)vValue).AddMoney, ((rUI_SlotClearing)vValue).ObjMoney, ((rUI_SlotClearing)vValue).ViewProduct, ((rUI_SlotClearing)vValue).KeepStartTime, ((rUI_SlotClearing)vValue).KeepEndTime, ((rUI_SlotClearing)vValue).BTN_Confirm);
            return;
        }
        //設定 slotDataInfo 小視窗的內容
        if (tValueType == typeof(rUI_SlotDataInfo))
        {
            this.SetSlotDataInfo(vShell, vKind, ((rUI_SlotDataInfo)vValue).GameType, ((rUI_SlotDataInfo)vValue).BTN_Close, ((rUI_SlotDataInfo)vValue).Num);
            return;
        }
        //設定 成就系統的獎勵
        if (tValueType == typeof(rUI_GetAchPrize))
        {
            this.SetGetAchPrize(vShell, vKind, ((rUI_GetAchPrize)vValue).AchID, ((rUI_GetAchPrize)vValue).NowValue, ((rUI_GetAchPrize)vValue).TotalValue, ((rUI_GetAchPrize)vValue).Prize, ((rUI_GetAchPrize)vValue).IsEffect);
            return;
        }
        //設定 創立角色的視窗
        if (tValueType == typeof(rUI_ChangeName))
        {
            this.SetChangeName(vShell, vKind, ((rUI_ChangeName)vValue).Title, ((rUI_ChangeName)vValue).GameName, ((rUI_ChangeName)vValue).BTN_Confirm);
            return;
        }
        //設定 觀戰
        if (tValueType == typeof(rUI_Watch))
        {
            this.SetWatch(vShell, vKind, ((rUI_Watch)vValue).PlayerID, ((rUI_Watch)vValue).Name, ((rUI_Watch)vValue).BTN_Watch, ((rUI_Watch)vValue).BTN_Talk, ((rUI_Watch)vValue).BTN_Add, ((rUI_Watch)vValue).BTN_Transfer);
            return;
        }
        //設定 BoardGameClearing 的內容
        if (tValueType == typeof(rUI_BoardGameClearing))
        {
            this.SetBoardGameClearing(vShell, vKind, ((rUI_BoardGameClearing)vValue).UI, ((rUI_BoardGameClearing)vValue).Exp, ((rUI_BoardGameClearing)vValue).JoinMoney, ((rUI_BoardGameClearing)vValue).AfterMoney, ((rUI_BoardGameClearing)vValue).BTN_Confirm);
            return;
        }
        //設定 幸運一擊的視窗
        if (tValueType == typeof(rUI_GetLucky))
        {
            // The lucky-hit setter is a coroutine started without being awaited, so BuildUI's
            // later steps and mIsFinish complete before its three-second wait and model load
            // finish.
            GameInfo.CoroutineMgr.StartCoroutine(this.SetGetluck(vShell, vKind, ((rUI_GetLucky)vValue).Prize), null);
            return;
        }
        //設定玩家放棄遊戲的視窗
        if (tValueType == typeof(rUI_AbandonGame))
        {
            // This check and the two below have no early return, but each tests a different exact
            // type, so at most one of them can match.
            this.SetAskAbandonGame(vShell, vKind, ((rUI_AbandonGame)vValue).Index, ((rUI_AbandonGame)vValue).GameOne, ((rUI_AbandonGame)vValue).GameSec, ((rUI_AbandonGame)vValue).BTN_GameChoice, ((rUI_AbandonGame)vValue).BTN_Confirm);
        }

        //設定幸運卡加購的視窗
        if (tValueType == typeof(rUI_BuyMsg))
        {
            this.SetLuckyCardBuyPanel(vShell, vKind, vValue);
        }

        //轉帳確認視窗
        if (tValueType == typeof(rUI_Verification))
        {
            this.SetTransfer(vShell, vKind, ((rUI_Verification)vValue).Text, ((rUI_Verification)vValue).BTN_Transfer, ((rUI_Verification)vValue).BTN_Cancel, ((rUI_Verification)vValue).BTN_Close, ((rUI_Verification)vValue).Txt_Fee, ((rUI_Verification)vValue).Txt_FeeNum);
        }
    }

    //設定 Msg 對話盒的內容
    private void SetMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText)
    {
        // Every Set* method starts with a guard like this one: when the table kind is not the kind
        // the record expects, it returns without touching the panel. Only the back button stays
        // active here, and AddBoxEvent has already bound it to MsgBox_Close, so that is this box's
        // only way out.
        if (vKind != eBoxUI.Msg)
        {
            return;
        }

        //把多餘的按鈕關閉
        FindChild("Panel_MessageBox/Button_Confirm").gameObject.SetActive(false);
        FindChild("Panel_MessageBox/Button_Cancel").gameObject.SetActive(false);

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        // The [FFFFFF] prefix is an NGUI color tag that forces the text white whatever the label's
        // own color; most setters below use the same prefix.
        if (vLabel != null)
        {
            vLabel.text = "[FFFFFF]" + vTitle;
        }

        //說明文字
        vLabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        if (vLabel != null)
        {
            vLabel.text = "[FFFFFF]" + vText;
        }

        //upper
        this.mShell.Transform.localPosition = new Vector3(0, 0, -250);
    }

    //設定 bubbleUp 對話盒的內容
    private void SetBubbleUp(TShell vShell, eBoxUI vKind, string vText, float vScale, EVT_Update vCallBack)
    {
        // Scales the label by vScale, moves it to the centre, holds 0.9 s, then over 0.5 s moves
        // it 100 units up while fading alpha to 0. MoveMsg closes the box 1.0 s after the fade
        // starts and only then runs vCallBack, so the bubble lives about 1.9 s.
        if (vKind != eBoxUI.BubbleUp)
        {
            return;
        }

        UILabel vLabel;
        UIWidget vWidget;

        //按鈕文字
        vLabel = FindChild("Panel_BubbleUp/Value").GetComponent<UILabel>();
        vLabel.text = vText;

        //重新設定底圖的寬
        int vLength = Tools.GetStringLength(vText);
        // The background width follows the string length and the label's font size with integer
        // arithmetic: 10 characters at font size 24 give (10 + 7) * 24 / 2 = 204. The + 7 adds
        // padding beyond the text itself.
        int vnewWidth = (vLength + 7) * vLabel.fontSize / 2;
        vWidget = FindChild("Panel_BubbleUp/Value/Background").GetComponent<UIWidget>();
        vWidget.width = vnewWidth;

        //設定動作
        GameInfo.CoroutineMgr.StartCoroutine(this.MoveMsg(vLabel.gameObject, new Vector3(0, 0, 0), new Vector3(0, 100, 0), 0.9f, 0.5f, vScale, 0f, vCallBack), null);
    }

    //設定 topMsg 對話盒的內容
    private void SetTopMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText)
    {
        // Moves the container to y 250, holds 2 s, then moves it to y 450 in 0.1 s with alpha kept
        // at 1, so it stays opaque; the box closes 0.6 s later, about 2.6 s after opening.
        if (vKind != eBoxUI.TopMsg)
        {
            return;
        }

        UILabel vLabel;

        //Title
        vLabel = FindChild("Panel_TopMessage/Container/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //Msg
        vLabel = FindChild("Panel_TopMessage/Container/Text").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //設定動作
        GameObject vObject = FindChild("Panel_TopMessage/Container");
        GameInfo.CoroutineMgr.StartCoroutine(this.MoveMsg(vObject, new Vector3(0, 250, 0), new Vector3(0, 450, 0), 2f, 0.1f, 1f, 1f), null);
    }

    //設定 achiveMsg 對話盒的內容
    private void SetAchiveMsg(TShell vShell, eBoxUI vKind, int vIndex, string vValue)
    {
        if (vKind != eBoxUI.AchiveMsg)
        {
            return;
        }

        UISprite vSprite;
        UILabel vLabel;

        //金銀銅
        vSprite = FindChild("Panel_AchiveMessage/Container/Icon").GetComponent<UISprite>();
        // Indexes 1–3, 4–6 and 7–9 choose the three medal sprites; any other index hides the icon
        // instead of leaving the loaded sprite in place.
        switch (vIndex)
        {
            case 1:     //獨得達人
            case 2:
            case 3:
                vSprite.spriteName = "icon_g";
                break;
            case 4:     //草根新手
            case 5:
            case 6:
                vSprite.spriteName = "icon_s";
                break;
            case 7:     //樂透好手
            case 8:
            case 9:
                vSprite.spriteName = "icon_c";
                break;
            default:
                vSprite.gameObject.SetActive(false);
                break;
        }

        //金額
        vLabel = FindChild("Panel_AchiveMessage/Container/Value").GetComponent<UILabel>();
        vLabel.text = vValue;

        //設定動作
        int vX = 100 + vLabel.width + 80;
        GameObject vObject = FindChild("Panel_AchiveMessage/Container");
        // vX grows with the value label: a label 200 wide gives vX = 100 + 200 + 80 = 380, so the
        // container first moves to (-380, 265), waits 2 s, then slides to (0, 265) in 0.1 s, and
        // the box closes 0.6 s after that.
        GameInfo.CoroutineMgr.StartCoroutine(this.MoveMsg(vObject, new Vector3(-vX, 265, 0), new Vector3(0, 265, 0), 2f, 0.1f, 1f, 1f), null);
    }

    //設定 Download 對話盒的內容
    private void SetDownload(TShell vShell, eBoxUI vKind, string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        // Hides the back button so the box is left only through confirm or cancel; the confirm
        // handler receives the eResData game kind as its argument, while cancel receives null.
        if (vKind != eBoxUI.Download)
        {
            return;
        }

        //沒有返回鈕
        FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(false);

        //按鈕內容
        FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
        FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40000);

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //說明文字
        vLabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //註冊按鈕動作
        this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vGameKind);     //確認
        this.OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel, null);            //取消
    }
    /// <summary>
    /// Same layout and wiring as SetDownload, applied only for the Remove kind; the confirm handler
    /// again receives the game kind.
    /// </summary>
    private void SetRemove(TShell vShell, eBoxUI vKind, string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        if (vKind != eBoxUI.Remove)
        {
            return;
        }

        //沒有返回鈕
        FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(false);

        //按鈕內容
        FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
        FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40000);

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //說明文字
        vLabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //註冊按鈕動作
        this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vGameKind);     //確認
        this.OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel, null);            //取消
    }

    //設定 Msg_HaveBtnMsg 對話盒的內容
    private void SetHaveBtnMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, string vConfirmTitle, string vCanceltitle, bool vExitBtn, float iCloseTime, OnUIClickEvent CloseEvent)
    {
        // Button labels are first reset to default data strings and then replaced only by custom
        // titles that are not string.Empty; a null title is not equal to string.Empty, so it
        // replaces the default with just the color tag.
        if (vKind != eBoxUI.HaveBtnMsg)
        {
            return;
        }

        //按鈕修正
        FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
        FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40000);

        //檢查離開按鈕
        if (vExitBtn)
        {
            // The back button's visibility follows vExitBtn, but it is bound to MsgBox_Close
            // further down in both cases.
            FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(true);
        }
        else
        {
            FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(false);
        }

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        // Unlike most setters the title carries no color tag; its font and outline colors come
        // from the tab palette's unclicked style instead.
        vLabel.text = vTitle;
        vLabel.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        vLabel.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);

        //說明文字
        UILabel vTextlabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        // This label is kept in its own variable because SetCloseEvent captures its text as the
        // base for the auto-close countdown.
        vTextlabel.text = "[FFFFFF]" + vText;

        //按鈕文字
        if (vConfirmTitle != string.Empty)
        {
            UILabel vConfirmLabel = FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>();
            vConfirmLabel.text = "[FFFFFF]" + vConfirmTitle;
        }
        if (vCanceltitle != string.Empty)
        {
            UILabel vCancelLabel = FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>();
            vCancelLabel.text = "[FFFFFF]" + vCanceltitle;
        }

        //註冊按鈕動作
        this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vValue);
        // Confirm and a custom cancel both receive vValue; without a cancel handler, cancel just
        // closes the box.
        if (vBTN_Cancel != null)
        {
            this.OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel, vValue);
        }
        else
        {
            this.OnUIClick("Panel_MessageBox/Button_Cancel", this.MsgBox_Close, null);
        }

        this.OnUIClick("Panel_MessageBox/Button_Back", this.MsgBox_Close, null);
        // Arms the auto-close timer on the body text; a close time of 0 or less leaves the timer
        // idle, and a null CloseEvent falls back to MsgBox_Close.
        SetCloseEvent(iCloseTime, CloseEvent,vTextlabel);
    }

    /// <summary>
    /// Three-button variant of the prompt: the second confirm button is switched on, both confirm
    /// buttons receive vValue, and a custom cancel receives null rather than vValue as in
    /// SetHaveBtnMsg. No auto-close timer is armed here, and SetBoxScale later narrows and spreads
    /// the three buttons.
    /// </summary>
    private void SetThreeBtnMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Confirm2, OnUIClickEvent vBTN_Cancel, string vConfirmTitle, string vConfirmTitle2, string vCanceltitle, bool vExitBtn)
    {
        if (vKind != eBoxUI.ThreeBtnMsg)
        {
            return;
        }
        FindChild("Panel_MessageBox/Button_Confirm2").gameObject.SetActive(true);
        //檢查離開按鈕
        if (vExitBtn)
            FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(true);
        else
            FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(false);

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //說明文字
        vLabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //按鈕文字選填
        if (vConfirmTitle != string.Empty)
        {
            UILabel vConfirmLabel = FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>();
            vConfirmLabel.text = "[FFFFFF]" + vConfirmTitle;
        }
        if (vConfirmTitle2 != string.Empty)
        {
            UILabel vConfirmLabel = FindChild("Panel_MessageBox/Button_Confirm2/Label").GetComponent<UILabel>();
            vConfirmLabel.text = "[FFFFFF]" + vConfirmTitle2;
        }
        if (vCanceltitle != string.Empty)
        {
            UILabel vCancelLabel = FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>();
            vCancelLabel.text = "[FFFFFF]" + vCanceltitle;
        }

        //註冊按鈕動作
        this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, vValue);
        this.OnUIClick("Panel_MessageBox/Button_Confirm2", vBTN_Confirm2, vValue);
        if (vBTN_Cancel != null)
        {
            this.OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel, null);
        }
        else
        {
            this.OnUIClick("Panel_MessageBox/Button_Cancel", this.MsgBox_Close, null);
        }

        this.OnUIClick("Panel_MessageBox/Button_Back", this.MsgBox_Close, null);
    }

    //設定 Msg_QuitTip 對話盒的內容
    private void SetQuitTip(TShell vShell, eBoxUI vKind, string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Back)
    {
        // Forces the back button visible, labels confirm and cancel from fixed data strings, and
        // binds back to vBTN_Back when given, otherwise to the default close.
        if (vKind != eBoxUI.QuitTip)
        {
            return;
        }

        //離開按鈕
        this.FindChild("Panel_MessageBox/Button_Back").SetActive(true);

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //說明文字
        vLabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //按鈕內容
        vLabel = FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40028);
        vLabel = FindChild("Panel_MessageBox/Button_Cancel/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40029);

        //註冊按鈕動作
        this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, null);  //確認
        this.OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel, null);    //取消

        if (vBTN_Back != null)
        {
            this.OnUIClick("Panel_MessageBox/Button_Back", vBTN_Back, null);  //關掉
        }
        else
        {
            this.OnUIClick("Panel_MessageBox/Button_Back", this.MsgBox_Close, null);    //關掉
        }
    }

    /// <summary>
    /// Starts loading the item icon from the lobby material bundle into Panel_UseItem/Icon without
    /// waiting; the buttons are bound before the texture arrives, and if the load yields nothing
    /// the texture keeps its current image.
    /// </summary>
    private void SetUseItem(TShell vShell, eBoxUI vKind, string vIcon, string vName, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        if (vKind != eBoxUI.UseItem)
        {
            return;
        }

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        UITexture vTexture = FindChild("Panel_UseItem/Icon").GetComponent<UITexture>();

        UILabel vLabel = FindChild("Panel_UseItem/Name").GetComponent<UILabel>();
        vLabel.text = vName;

        // A null, empty or "None" icon name falls back to a fixed default icon, so the load always
        // requests some name.
        if ((vIcon == null) || (vIcon == string.Empty) || (vIcon == "None"))
        {
            vIcon = "slot_00000";   //顯示金幣
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.LoadIcon(vTexture, vPath, "Mat_Object", vIcon), null);
        
        this.OnUIClick("Panel_UseItem/Button_Confirm", vBTN_Confirm, null);  //確認
        this.OnUIClick("Panel_UseItem/Button_Cancel", vBTN_Cancel, null);    //取消
    }

    //設定 Msg_Purchase 對話盒的內容
    private void SetPurchase(TShell vShell, eBoxUI vKind, string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        // Plain confirm and cancel box with the back button hidden; both handlers receive null,
        // and the button labels are not changed here.
        if (vKind != eBoxUI.Purchase)
        {
            return;
        }

        //沒有返回鈕
        this.FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(false);
      


        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //說明文字
        vLabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //註冊按鈕動作
        this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, null);   //確認
        this.OnUIClick("Panel_MessageBox/Button_Cancel", vBTN_Cancel, null);     //取消
    }

    //設定 WelComeMsg 對話盒的內容
    private void SetWelcomeMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, OnUIClickEvent vBTN_Confirm)
    {
        // Single-button box: only confirm is labelled and bound. Cancel is not touched here;
        // SetBoxScale hides it and centres confirm for WelcomeMsg.
        if (vKind != eBoxUI.WelcomeMsg)
        {
            return;
        }

        //沒有返回鈕
        this.FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(false);

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //說明文字
        vLabel = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //按鈕文字
        vLabel = FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40015);

        //註冊按鈕動作
        this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, null);   //確認
    }

    /// <summary>
    /// Single confirm button with an optional back button and optional auto-close. The back button
    /// is hidden only when vIsShowClose is false; when true its active state is left as loaded. A
    /// null confirm handler makes confirm close the box.
    /// </summary>
    private void SetOneBtnMsg(TShell vShell, eBoxUI vKind, string vTitle, string vText, string vButtonText,  OnUIClickEvent vBTN_Confirm, bool vIsShowClose, float iCloseTime, OnUIClickEvent iCloseEvent)
    {
        if (vKind != eBoxUI.OneBtnMsg)
            return;

        //沒有返回鈕
        if (!vIsShowClose)
            this.FindChild("Panel_MessageBox/Button_Back").gameObject.SetActive(false);

        //標題文字
        UILabel vLabel = FindChild("Panel_MessageBox/Title").GetComponent<UILabel>();
        vLabel.text = vTitle;
        vLabel.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        vLabel.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);

        //說明文字
        UILabel vlabelText = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        vlabelText.text = "[FFFFFF]" + vText;

        //按鈕文字
        UILabel vButtonLabel;
        vButtonLabel = FindChild("Panel_MessageBox/Button_Confirm/Label").GetComponent<UILabel>();
        // vButtonText is used as given; a null value leaves only the color tag on the button.
        vButtonLabel.text = "[FFFFFF]" + vButtonText;

        //註冊按鈕動作
        if (vBTN_Confirm != null)
        {
            this.OnUIClick("Panel_MessageBox/Button_Confirm", vBTN_Confirm, null);
        }
        else
        {
            this.OnUIClick("Panel_MessageBox/Button_Confirm",this.MsgBox_Close, null);
        }
        this.OnUIClick("Panel_MessageBox/Button_Back", this.MsgBox_Close, null);
        // Arms the auto-close timer on the body text with the same rules as in SetHaveBtnMsg.
        SetCloseEvent(iCloseTime, iCloseEvent, vlabelText);
    }

    //設定 SlotSetting 小視窗的內容
    private void SetSlotSetting(TShell vShell, eBoxUI vKind, string vText, OnUIClickEvent vBTN_SlotIntroduce, OnUIClickEvent vBTN_Info, OnUIClickEvent vBTN_Close, bool vRedPoint)
    {
        // Every visible text except the body comes from fixed data IDs; the red dot's active state
        // mirrors vRedPoint, and all three buttons get their handlers with a null argument.
        if (vKind != eBoxUI.SlotSetting)
        {
            return;
        }

        //說明文字
        UILabel vLabel = FindChild("Panel_SlotSetting/Label").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vText;

        //標題文字
        vLabel = FindChild("Panel_SlotSetting/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + Const_Common.GetDataString(40061);

        //按鈕文字
        vLabel = FindChild("Panel_SlotSetting/Button_Introduce/Label").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + Const_Common.GetDataString(40062);
        vLabel = FindChild("Panel_SlotSetting/Button_Info/Label").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + Const_Common.GetDataString(40063);

        //註冊按鈕動作
        this.OnUIClick("Panel_SlotSetting/Button_Introduce", vBTN_SlotIntroduce, null);    //遊戲介紹
        this.OnUIClick("Panel_SlotSetting/Button_Info", vBTN_Info, null);                  //遊戲資訊
        this.OnUIClick("Panel_SlotSetting/Button_Close", vBTN_Close, null);                //關閉按鈕

        //設定小紅點
        this.FindChild("Panel_SlotSetting/Dot").SetActive(vRedPoint);
    }

    //設定 SlotClearing 小視窗的內容
    private void SetSlotClearing(TShell vShell, eBoxUI vKind, eUI vUI, byte vUIKind, int vExp, int vPreMoney, int vAddMoney, int vObjMoney, double vViewProduct, double vKeepStartTime, double vKeepEndTime, OnUIClickEvent vBTN_Confirm)
    {
        // Fills the slot result window: experience gain, money change, an optional keep window and
        // an optional view-product line. The confirm handler receives the eUI value vUI.
        if (vKind != eBoxUI.SlotClearing)
        {
            return;
        }

        //上下文字
        FindChild("Panel_SlotClearing/Button_Confirm/Label").GetComponent<UILabel>().text = "[FFFFFF]" + Const_Common.GetDataString(40001);
        FindChild("Panel_SlotClearing/Label_LVTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40002);
        FindChild("Panel_SlotClearing/Label_ViewProductTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40003);
        FindChild("Panel_SlotClearing/Label_MoneyTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40004);
        FindChild("Panel_SlotClearing/Label_KeepTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40005);
        FindChild("Panel_SlotClearing/Label_KeepInfo").GetComponent<UILabel>().text = Const_Common.GetDataString(40006);
        FindChild("Panel_SlotClearing/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(40007);

        //經驗值
        UILabel vLabel = FindChild("Panel_SlotClearing/Label_LV").GetComponent<UILabel>();
        vLabel.text = "+" + vExp.ToString();

        //金幣
        vLabel = FindChild("Panel_SlotClearing/Label_Money").GetComponent<UILabel>();
        // The sign and size of the bracketed change come from vAfter, while the arrow shows
        // vAddMoney. Example: vPreMoney 1000, vAddMoney 1200, vObjMoney -100 give vAfter 1100,
        // shown as "1000 -> 1200(+100)"; with vAddMoney 900 and vObjMoney 0 it shows "1000 ->
        // 900(-100)".
        int vAfter = vAddMoney + vObjMoney; //扣掉負債後的值
        if (vAfter >= vPreMoney)
        {
            vLabel.text = vPreMoney.ToString() + " -> " + vAddMoney.ToString() + "(+" + (vAfter - vPreMoney).ToString() + ")";
        }
        else
        {
            vLabel.text = vPreMoney.ToString() + " -> " + vAddMoney.ToString() + "(-" + (vPreMoney - vAfter).ToString() + ")";
        }

        //遊戲截止時間
        if (vUIKind == (byte)eTUI_Kind.GeneralGame)
        {
            // General games have no keep window, so its three rows are hidden, the background is
            // shortened to 400 and moved up 50, confirm goes to y -75 and the whole panel moves
            // down 50 to stay centred.
            FindChild("Panel_SlotClearing/Label_KeepTitle").SetActive(false);
            FindChild("Panel_SlotClearing/Label_Keep").SetActive(false);
            FindChild("Panel_SlotClearing/Label_KeepInfo").SetActive(false);

            GameObject vObj = FindChild("Panel_SlotClearing/Background").gameObject;
            vObj.GetComponent<UIWidget>().height = 400;
            vObj.transform.localPosition = new Vector3(0, +50, 0);
            this.FindChild("Panel_SlotClearing/Button_Confirm").transform.localPosition = new Vector3(0, -75, 0);
            this.FindChild("Panel_SlotClearing").transform.localPosition = new Vector3(0, -50, 0);
        }
        else
        {
            // Other game kinds show the keep window as month/day plus short time for start and
            // end, joined by an arrow; each field converts the same double again through
            // Extension.ToDateTime.
            vLabel = FindChild("Panel_SlotClearing/Label_Keep").GetComponent<UILabel>();
            string Time = Extension.ToDateTime(vKeepStartTime).Month + "/" + Extension.ToDateTime(vKeepStartTime).Day + " " + Extension.ToDateTime(vKeepStartTime).ToShortTimeString() + " -> ";
            Time += Extension.ToDateTime(vKeepEndTime).Month + "/" + Extension.ToDateTime(vKeepEndTime).Day + " " + Extension.ToDateTime(vKeepEndTime).ToShortTimeString();
            vLabel.text = Time;
        }

        //可看最大獎項
        if (vViewProduct == -1.0f)
        {
            // -1 marks "no view product" and hides both its title and value; any other value is
            // shown with a leading +. The double is compared with the float literal -1.0f, which
            // converts to exactly -1.
            FindChild("Panel_SlotClearing/Label_ViewProductTitle").SetActive(false);
            FindChild("Panel_SlotClearing/Label_ViewProduct").SetActive(false);
        }
        else
        {
            vLabel = FindChild("Panel_SlotClearing/Label_ViewProduct").GetComponent<UILabel>();
            vLabel.text = "+" + vViewProduct.ToString();
        }

        //註冊按鈕動作
        this.OnUIClick("Panel_SlotClearing/Button_Confirm", vBTN_Confirm, vUI);         //確認
    }

    //設定 SlotDataInfo 小視窗的內容
    private void SetSlotDataInfo(TShell vShell, eBoxUI vKind, int vGameType, OnUIClickEvent vBTN_Close, string vNum)
    {
        // Adds a prize-record list component to the record container and configures it by game
        // type: Scratch moves the item and header columns, hides the prize column and sets the
        // issue number, while every other type only relabels the headers. After both branches the
        // list gets the item template and the game type, so Num is assigned only for Scratch.
        if (vKind != eBoxUI.SlotDataInfo)
        {
            return;
        }

        //初始化中獎紀錄的內容
        OUIPrizeRecordList vItemRecord = FindChild("Panel_SlotDataInfo/PrizeRecord/PrizeContent").AddComponent<OUIPrizeRecordList>();

        //中獎記錄標題
        UILabel vLabel = null;
        vLabel = FindChild("Panel_SlotDataInfo/PrizeRecord/Title/DateTitle").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40052);

        // For Scratch the date, machine and money columns move to x -270, -15 and 240 in both the
        // item template and the header, filling the space of the hidden prize column.
        if (vGameType == (int)eGame.Scratch)
        {
            //刮刮樂資訊

            //內容文字置中
            FindChild("Panel_SlotDataInfo/Item/Money").transform.localPosition = new Vector3(240, 0, 0);
            FindChild("Panel_SlotDataInfo/Item/Machine").transform.localPosition = new Vector3(-15, 0, 0);
            FindChild("Panel_SlotDataInfo/Item/Date").transform.localPosition = new Vector3(-270, 0, 0);

            //標題文字
            FindChild("Panel_SlotDataInfo/Title").GetComponent<UILabel>().text = Const_Common.GetDataString(40056);
            FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MachineTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40057);
            FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MachineTitle").transform.localPosition = new Vector3(-15, 0, 0);

            FindChild("Panel_SlotDataInfo/PrizeRecord/Title/PrizeTitle").SetActive(false);

            FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").transform.localPosition = new Vector3(240, 0, 0);
            FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").GetComponent<UILabel>().text = Const_Common.GetDataString(40058);
            FindChild("Panel_SlotDataInfo/PrizeRecord/Title/DateTitle").transform.localPosition = new Vector3(-270, 0, 0);

            //期號
            vItemRecord.Num = vNum;
        }
        else
        {
            //老虎機資訊

            //標題文字
            vLabel = FindChild("Panel_SlotDataInfo/Title").GetComponent<UILabel>();
            vLabel.text = Const_Common.GetDataString(40051);
            vLabel = FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MachineTitle").GetComponent<UILabel>();
            vLabel.text = Const_Common.GetDataString(40053);
            vLabel = FindChild("Panel_SlotDataInfo/PrizeRecord/Title/PrizeTitle").GetComponent<UILabel>();
            vLabel.text = Const_Common.GetDataString(40054);
            vLabel = FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").GetComponent<UILabel>();
            vLabel.text = Const_Common.GetDataString(40055);
        }

        //紀錄本身
        vItemRecord.Item = FindChild("Panel_SlotDataInfo/Item");

        //紀錄類型
        vItemRecord.GameType = vGameType;
        //註冊按鈕動作
        this.OnUIClick("Panel_SlotDataInfo/Button_Close", vBTN_Close, null);        //關閉
    }

    //設定 GetAchPrize 的內容
    private void SetGetAchPrize(TShell vShell, eBoxUI vKind, ushort vAchID, uint vNowValue, uint vTotalValue, rAchievement_Prize[] vPrize, bool vIsEffect)
    {
        // Shows an achievement's name, method, progress, a completed stamp, and up to three prize
        // slots; the confirm button only closes the box.
        if (vKind != eBoxUI.GetAchPrize)
        {
            return;
        }

        // The achievement row is fetched by ID; its Effort_Mark decides below whether the reward
        // has been taken.
        rAchievementData_Load vData = GameInfo.DataMgr.Data_Achievement.GetDataByKey(vAchID);

        //成就名稱
        UILabel vName = FindChild("Panel_GetAchPrize/AchName/Value").GetComponent<UILabel>();
        vName.text = "[FFFFFF]" + vData.NAME;

        //完成方式
        UILabel vMethod = FindChild("Panel_GetAchPrize/AchMethod/Value").GetComponent<UILabel>();
        byte vIsGet = 0; // 0 沒完成 1 完成，領取獎勵

        TManOtherType tMan = (TManOtherType)GameInfo.RoleMgr.OD;
        // Get_ArrayMark reads the player's reward marks at this achievement's mark; any non-zero
        // result counts as done, which drops the progress counts from the method text and shows
        // the goal stamp.
        vIsGet = Tools.Get_ArrayMark(tMan.Effort.RewardMarK, vData.Effort_Mark);

        if (vIsGet > 0)
        {
            vMethod.text = string.Format("[99DD00]{0}", vData.Method);
        }
        else
        {
            vMethod.text = string.Format("[99DD00]{0} [FFFFFF]({1}/{2})", vData.Method, vNowValue, vTotalValue);
        }

        //完成時顯示標記
        UISprite vGoal = FindChild("Panel_GetAchPrize/goal").GetComponent<UISprite>();
        if (vIsGet > 0)
        {
            vGoal.gameObject.SetActive(true);

            if (vIsEffect)
            {
                // A zero-duration tween snaps the stamp to 10x, then the second tween shrinks it
                // back to 1x over 0.3 s; this runs only when vIsEffect is set.
                TweenScale.Begin(vGoal.gameObject, 0f, new Vector3(10, 10, 10));
                TweenScale.Begin(vGoal.gameObject, 0.3f, new Vector3(1f, 1f, 1f));
            }
        }
        else
        {
            vGoal.gameObject.SetActive(false);
        }

        //初始化獎勵物件

        GameObject[] vPrzObject = new GameObject[3];
        UITexture[] vPrzTexture = new UITexture[3];
        UILabel[] vPrzName = new UILabel[3];
        UILabel[] vPrzValue = new UILabel[3];
        OUILoading[] vPrzLoading = new OUILoading[3];

        GameObject modelObject = FindChild("Panel_GetAchPrize/Prize/Model").gameObject;
        modelObject.SetActive(false);

        // Exactly three prize slots, Prize01 to Prize03, are looked up after the Model template is
        // hidden; each slot's icon gets a loading component.
        for (int i = 0; i < 3; i++)
        {

            vPrzObject[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "");
            vPrzTexture[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Icon/Texture").GetComponent<UITexture>();
            vPrzName[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Name").GetComponent<UILabel>();
            vPrzValue[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Value").GetComponent<UILabel>();
            vPrzLoading[i] = FindChild("Panel_GetAchPrize/Prize/Prize0" + (i + 1) + "/Icon/Loading").AddComponent<OUILoading>();
        }
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

     


        //載入獎品
        int vCount = 0;
        rItemData vItemData;

        vItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[0].ItemID);

        // Entries whose item lookup returns ID 0 are skipped without raising vCount, but the slot
        // index still follows the prize index, so slot i always shows prize i. Quantities are
        // zero-padded to three digits, so 5 becomes 005.
        for (int i = 0; i < vPrize.Length; i++)
        {
            vItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[i].ItemID);
            if (vItemData.ID == 0) continue;

            vCount++;
            //道具名稱
            vPrzName[i].text = "[FFFF00]" + Const_Common.GetDataGameString(vItemData.Name);

            //道具數量
            vPrzValue[i].text = "[FFFFFF]" + vPrize[i].ItemNum.ToString("D3");

            //載入道具圖示
            //道具圖示
            if ((vItemData.Icon == null) || (vItemData.Icon == string.Empty) || (vItemData.Icon == "None"))
            {
                // Missing icon or material names fall back to default names before the icon load
                // starts without waiting.
                vItemData.Icon = "slot_00000";

            }
            if ((vItemData.Mat == null) || (vItemData.Mat == string.Empty) || (vItemData.Mat == "None"))
            {
                vItemData.Mat = "Mat_Object";
            }
            GameInfo.CoroutineMgr.StartCoroutine(this.LoadIcon(vPrzTexture[i], vPath, vItemData.Mat, vItemData.Icon), null);

        }

        // One prize centres slot 0 and hides the other two; two prizes sit at x -80 and 80 with
        // slot 2 hidden; any other count leaves the loaded positions and all three slots visible.
        if (vCount == 1)
        {
            vPrzObject[0].transform.localPosition = new Vector3(0, 0, 0);
            vPrzObject[1].SetActive(false);
            vPrzObject[2].SetActive(false);
        }
        else if (vCount == 2)
        {
            vPrzObject[0].transform.localPosition = new Vector3(-80, 0, 0);
            vPrzObject[1].transform.localPosition = new Vector3(80, 0, 0);
            vPrzObject[2].SetActive(false);
        }


        OnUIClick("Panel_GetAchPrize/Button_Confirm", this.MsgBox_Close, null);
    }

    //設定創立角色的視窗
    private void SetChangeName(TShell vShell, eBoxUI vKind, string vTitle, string vGameName, OnUIClickEvent vBTN_Confirm)
    {
        // Prefills the name input with vGameName, binds confirm to the caller and cancel to close,
        // and pushes the shell to z -250 as SetMsg does.
        if (vKind != eBoxUI.ChangeName)
        {
            return;
        }

        //設定標題文字
        UILabel vLabel = FindChild("Panel_ChangeName/Title").GetComponent<UILabel>();
        vLabel.text = "[FFFFFF]" + vTitle;

        //設定輸入框內的文字
        UIInput vInput = FindChild("Panel_ChangeName/GameName/Input").GetComponent<UIInput>();
        vInput.value = vGameName;

        //註冊按鈕動作
        this.OnUIClick("Panel_ChangeName/Button_Confirm", vBTN_Confirm, null);   //確認
        this.OnUIClick("Panel_ChangeName/Button_Cancel", this.MsgBox_Close, null);     //取消

        this.mShell.Transform.localPosition = new Vector3(0, 0, -250);
    }

    //設定 Watch 觀戰功能
    private void SetWatch(TShell vShell, eBoxUI vKind, int vPlayerID, string vName, OnUIClickEvent vBTN_Watch, OnUIClickEvent vBTN_Talk, OnUIClickEvent vBTN_Add, OnUIClickEvent vBTN_Transfer)
    {
        if (vKind != eBoxUI.Watch)
        {
            return;
        }

        // Base data ID for this box's strings: title reads offset 0, body offset 1 as a format
        // taking the player's name as {0}, and the watch, talk and transfer labels offsets 2, 3
        // and 4.
        int vDATA = 40041;

        //設定說明文字
        UILabel vLabel = FindChild("Panel_Watch/Text").GetComponent<UILabel>();
        vLabel.text = string.Format(Const_Common.GetDataString(vDATA + 1), vName);

        //設定標題文字
        vLabel = FindChild("Panel_Watch/Title").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(vDATA + 0);

        //設定按鈕文字
        vLabel = FindChild("Panel_Watch/Button_Watch/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(vDATA + 2);
        vLabel = FindChild("Panel_Watch/Button_Talk/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(vDATA + 3);
        vLabel = FindChild("Panel_Watch/Button_Transfer/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(vDATA + 4);

        //設定按鈕事件
        this.OnUIClick("Panel_Watch/Button_Watch", vBTN_Watch, vPlayerID);
        this.OnUIClick("Panel_Watch/Button_Talk", vBTN_Talk, vPlayerID);
        this.OnUIClick("Panel_Watch/Button_Add", vBTN_Add, vPlayerID);
        this.OnUIClick("Panel_Watch/Button_Back", this.MsgBox_Close, null);
        // Watch, talk and add handlers receive the player ID, while transfer receives the player's
        // name; the Add button's label is not set here.
        this.OnUIClick("Panel_Watch/Button_Transfer", vBTN_Transfer, vName);

        // When the client's IOSCheck switch is on, the transfer button is hidden after its handler
        // has already been bound.
        if (GameInfo.ClientSW.IOSCheck == true)
        {
            FindChild("Panel_Watch/Button_Transfer").SetActive(false);
        }
    }

    //設定 BoardGameClearing 的內容
    private void SetBoardGameClearing(TShell vShell, eBoxUI vKind, eUI vUI, int vExp, int vJoinMoney, int vAfterMoney, OnUIClickEvent vBTN_Confirm)
    {
        // Shows experience gain, money before and after, and the plain difference: joining with
        // 500 and ending with 800 shows 300, ending with 300 shows -200. The confirm handler
        // receives the eUI value.
        if (vKind != eBoxUI.BoardGameClearing)
        {
            return;
        }

        //經驗值
        UILabel vLabel = FindChild("Panel_BoardGameClearing/Label_LV").GetComponent<UILabel>();
        vLabel.text = "+" + vExp.ToString();

        //金幣
        vLabel = FindChild("Panel_BoardGameClearing/Label_Money").GetComponent<UILabel>();
        vLabel.text = vJoinMoney.ToString() + " -> " + vAfterMoney.ToString();

        //金幣(實際獲得)
        vLabel = FindChild("Panel_BoardGameClearing/Label_WinMoney").GetComponent<UILabel>();
        vLabel.text = (vAfterMoney - vJoinMoney).ToString();

        //註冊按鈕動作
        this.OnUIClick("Panel_BoardGameClearing/Button_Confirm", vBTN_Confirm, vUI);         //確認
    }

    //設定幸運一擊的視窗
    private IEnumerator SetGetluck(TShell vShell, eBoxUI vKind, rAchievement_Prize[] vPrize)
    {
        if (vKind != eBoxUI.GetLuck)
        {
            yield break;
        }

        // Only the first prize is used; its item's Value_1 names the model loaded later.
        rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vPrize[0].ItemID);

        // The symbol component is given this UI and the player's current game kind before its
        // effect runs.
        OUISymbol mSymbol = FindChild("Panel_GetLuck/Model").AddComponent<OUISymbol>();
        mSymbol.UI = this;
        mSymbol.GameType = GameInfo.RoleMgr.GameKind;
        yield return GameInfo.CoroutineMgr.StartCoroutine(mSymbol.SetLuckyEffectDeley("Effect_GetLluck", 0f), null);
        yield return new WaitForSeconds(3);
        mSymbol.EffectKind = 1;
        mSymbol.LoadModel(vItem.Value_1);

        // The background click to close is bound only after the effect coroutine, the three-second
        // wait and the model load, so tapping the background does nothing during that time.
        this.OnUIClick("Panel_GetLuck/Background", MsgBox_Close, null);
    }

    //設定玩家放棄遊戲的視窗
    private void SetAskAbandonGame(TShell vShell, eBoxUI vKind, int vIndex, string vGameOne, string vGameTwo, OnUIClickEvent vBTN_GameChoice, OnUIClickEvent vBTN_Confirm)
    {
        // The two checkboxes share vBTN_GameChoice and tell it which game was picked by passing
        // byte 1 or 2; confirm receives vIndex and cancel just closes.
        if (vKind != eBoxUI.AbandonGame)
        {
            return;
        }

        UILabel vLabel;

        //取得遊戲名稱
        vLabel = FindChild("Panel_AbandonGame/AbandonOne/Label").GetComponent<UILabel>();
        vLabel.text = vGameOne;
        vLabel = FindChild("Panel_AbandonGame/AbandonSec/Label").GetComponent<UILabel>();
        vLabel.text = vGameTwo;

        //設定按鈕文字
        vLabel = FindChild("Panel_AbandonGame/Button_Confirm/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40001);
        vLabel = FindChild("Panel_AbandonGame/Button_Cancel/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40000);

        //大標題文字
        vLabel = FindChild("Panel_AbandonGame/Title").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40035);

        //文字
        vLabel = FindChild("Panel_AbandonGame/Text").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(40069);

        //註冊按鈕動作
        this.OnUIClick("Panel_AbandonGame/AbandonOne/CheckBox", vBTN_GameChoice, (byte)1);      //離開第一個遊戲
        this.OnUIClick("Panel_AbandonGame/AbandonSec/CheckBox", vBTN_GameChoice, (byte)2);      //離開第二個遊戲
        this.OnUIClick("Panel_AbandonGame/Button_Confirm", vBTN_Confirm, vIndex);               //確認
        this.OnUIClick("Panel_AbandonGame/Button_Cancel", this.MsgBox_Close, null);             //取消
    }

    //客製化設定大小
    private void SetBoxScale(TShell vShell, eBoxUI vKind)
    {
        // Only the kinds that share the Panel_MessageBox layout are resized; every other kind
        // returns at once.
        switch (vKind)
        {
            case eBoxUI.Msg:            //對話框的大小
            case eBoxUI.QuitTip:        //離開對話
            case eBoxUI.Purchase:       //購買
            case eBoxUI.Download:       //確認開始下載
            case eBoxUI.Remove:         //移除清單
            case eBoxUI.HaveBtnMsg:     //提示訊息
            case eBoxUI.ThreeBtnMsg:
            case eBoxUI.WelcomeMsg:     //歡迎訊息
            case eBoxUI.OneBtnMsg:      //一個按鈕提示訊息
                break;
            default:
                return;
        }

        UILabel vText = FindChild("Panel_MessageBox/Text").GetComponent<UILabel>();
        if (vText == null)
        {
            return;
        }

        //取得說明文字的高度
        float vHeight = NGUIMath.CalculateRelativeWidgetBounds(vText.transform).size.y;

        //把大小套回遮罩上
        UITexture vTextrue = FindChild("Panel_MessageBox/Background").GetComponent<UITexture>();
        if (vTextrue == null)
        {
            return;
        }

        //計算差距
        int vM = 32;
        // vM is how far the body text exceeds 32 units in height: text 80 high gives vM 48, so the
        // background grows by 48 over 0.2 s, the title and back button move up 24 and the buttons
        // move down 24. Text 32 high or less gives 0 and nothing moves. vM / 2 is integer
        // division, so 47 gives 23.
        if (vM <= vHeight)
        {
            vM = (int)(vHeight - vM);
        }
        else
        {
            vM = 0;
        }

        //區塊縮放
        TweenHeight.Begin(vTextrue, 0.2f, vTextrue.height + vM);

        //標題文字
        GameObject vTilte = FindChild("Panel_MessageBox/Title");
        vTilte.transform.localPosition += new Vector3(0, vM / 2, 0);

        //按鈕移動
        GameObject vButton1 = FindChild("Panel_MessageBox/Button_Confirm");
        GameObject vButton2 = FindChild("Panel_MessageBox/Button_Cancel");
        GameObject vButton3 = FindChild("Panel_MessageBox/Button_Back");
        vButton3.transform.localPosition += new Vector3(0, vM / 2, 0);
        switch (vKind)
        {
            case eBoxUI.WelcomeMsg:     //歡迎訊息
            case eBoxUI.OneBtnMsg:      //一個按鈕提示訊息
                // For one-button kinds, subtracting the button's own x centres it horizontally
                // while it moves down, and cancel is hidden.
                vButton1.transform.localPosition -= new Vector3(vButton1.transform.localPosition.x, vM / 2, 0);
                vButton2.SetActive(false);
                break;
            case eBoxUI.ThreeBtnMsg:    //三個按鈕的提示訊息
                GameObject vButton1_1 = FindChild("Panel_MessageBox/Button_Confirm2");
                // For three buttons, confirm shifts 55 left, cancel 55 right and the second
                // confirm is centred on x 0; all three become 175 wide and move down by vM / 2.
                vButton1.transform.localPosition -= new Vector3(55, vM / 2, 0);
                vButton1.transform.FindChild("Background").GetComponent<UISprite>().width = 175;
                vButton1_1.transform.localPosition -= new Vector3(vButton1_1.transform.localPosition.x, vM / 2, 0);
                vButton1_1.transform.FindChild("Background").GetComponent<UISprite>().width = 175;
                vButton2.transform.localPosition -= new Vector3(-55, vM / 2, 0);
                vButton2.transform.FindChild("Background").GetComponent<UISprite>().width = 175;
                break;
            default:
                vButton1.transform.localPosition -= new Vector3(0, vM / 2, 0);
                vButton2.transform.localPosition -= new Vector3(0, vM / 2, 0);
                break;
        }
    }

    //取得 SlotInfo 遊戲資料的路徑
    private string GetSlotPath(int vGameType)
    {
        //先取得遊戲路徑
        switch (vGameType)
        {
            //英雄
            case (byte)eGame.HeroSlot:
                // Maps a game type to that game's panel bundle folder under persistentDataPath;
                // the case labels are byte-cast enum values compared against the int argument.
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Panels/";

            //大三元
            case (byte)eGame.RaltalioSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/RaltalioSlot/UIs/Panels/";

            //水果機
            case (byte)eGame.FruitSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FruitSlot/UIs/Panels/";

            //21點
            case (byte)eGame.BlackJack:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/UIs/Panels/";

            //百家樂
            case (byte)eGame.Baccarat:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/UIs/Panels/";

            //骰寶
            case (byte)eGame.SicBo:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SicBo/UIs/Panels/";

            //深海水族
            case (byte)eGame.OceanSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/OceanSlot/UIs/Panels/";

            //牛牛
            case (byte)eGame.NiuNiu:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/UIs/Panels/";

            //TSGirls
            case (byte)eGame.TSGirlsSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TSGirlsSlot/UIs/Panels/";

            //花旗豪運
            case (byte)eGame.FlowerSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/FlowerSlot/UIs/Panels/";

            //刮刮樂
            case (byte)eGame.Scratch:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/UIs/Panels/";

            //寶藏
            case (byte)eGame.TreasureSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/TreasureSlot/UIs/Panels/";

            //神話
            case (byte)eGame.MythSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/MythSlot/UIs/Panels/";

            //賓果
            case (byte)eGame.Bingo:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Panels/";

            //三國
            case (byte)eGame.SanGoSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/UIs/Panels/";

            //南方
            case (byte)eGame.SouthSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SouthSlot/UIs/Panels/";

            //龍王
            case (byte)eGame.JokerSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/JokerSlot/UIs/Panels/";

            //麻將
            case (byte)eGame.Mahjong:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Mahjong/UIs/Panels/";

            //呼拉
            case (byte)eGame.HulaSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HulaSlot/UIs/Panels/";
            //體育賽事
            case (byte)eGame.SportGame:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SportGame/UIs/Panels/";

            //天降雷神
            case (byte)eGame.SkySonSlot:
                return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SkySonSlot/UIs/Panels/";

            // Unknown game types return string.Empty.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Shared pop-up animation: scales the object uniformly, tweens it to vPos1 in 0.1 s, holds
    /// vTime seconds, then tweens position to vPos2 and alpha to vAlpha over vSpeed seconds. It
    /// waits vSpeed + 0.5 s more, asks the UI manager to close this box, and only then runs
    /// vCallBack, so the total lifetime is vTime + vSpeed + 0.5 s.
    /// </summary>
    private IEnumerator MoveMsg(GameObject vObject, Vector3 vPos1, Vector3 vPos2, float vTime, float vSpeed, float vScale = 1, float vAlpha = 1, EVT_Update vCallBack = null)
    {
        vObject.transform.localScale = new Vector3(vScale, vScale, vScale);
        TweenPosition.Begin(vObject, 0.1f, vPos1);
        yield return new WaitForSeconds(vTime);
        TweenPosition.Begin(vObject, vSpeed, vPos2);
        TweenAlpha.Begin(vObject, vSpeed, vAlpha);
        // The extra 0.5 s keeps the box open briefly after the final tween ends before it is
        // closed.
        float vDelta = vSpeed + 0.5f;
        yield return new WaitForSeconds(vDelta);
        this.mUIMgr.CloseUI(this.mUI);

        if (vCallBack != null)
        {
            vCallBack();
        }
    }

    //讀取 BUNDLE 上的 ICON
    private IEnumerator LoadIcon(UITexture vTex, string vPath, string vName, string vMat)
    {
        //建立容器
        TResObject vObject = new TResObject();

        //載入BUNDLE
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vName, vMat, vObject), null);

        //把取回來的內容放進容器
        Texture vIcon = vObject.Obj as Texture;

        // When the holder yields no Texture, the target keeps its current texture; the holder is
        // disposed either way.
        if (vIcon != null)
        {
            vTex.mainTexture = vIcon;
        }

        //自動垃圾回收
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Ignores the click argument and closes this box through the manager by its eUI key; it is the
    /// default target for back buttons, missing cancel or confirm handlers and expired timers.
    /// </summary>
    private void MsgBox_Close(object vObject)
    {
        this.mUIMgr.CloseUI(this.mUI);
    }

    /// <summary>
    /// Unlike other setters this one receives the raw record and casts it to rUI_BuyMsg each time
    /// it reads a field.
    /// </summary>
    private void SetLuckyCardBuyPanel(TShell vShell, eBoxUI vKind,object vValue)
    {
        if (vKind != eBoxUI.BuyMsg)
        {
            return;
        }

        FindChild("Panel_BuyMessage/Button_Confirm/Label").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).ConfirmTitle;
        FindChild("Panel_BuyMessage/Button_Cancel/Label").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).CancelTitle;
        FindChild("Panel_BuyMessage/Button_Record/Label").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).RecordTitle;
        int depth = 0;
        // When the scratch select UI exists, this box is layered above it: a ScratchSelect panel
        // depth of 10 gives this panel 13, title 14, the text base panel 15 and the text 16.
        // Without it, the panel depth is left as loaded and the title, text base and text get 1, 2
        // and 3.
        TUI_ScratchSelect _tuiss = (TUI_ScratchSelect)GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
        if (_tuiss != null)
        {
            depth = _tuiss.FindChild("Panel_ScratchSelect").GetComponent<UIPanel>().depth;
            depth = FindChild("Panel_BuyMessage").GetComponent<UIPanel>().depth = depth + 3;
        }

        FindChild("Panel_BuyMessage/Title").GetComponent<UILabel>().text = ((rUI_BuyMsg)vValue).Title;
        FindChild("Panel_BuyMessage/Title").GetComponent<UILabel>().depth = depth + 1;
        FindChild("Panel_BuyMessage/TextBase").GetComponent<UIPanel>().depth = depth + 2;

        FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UILabel>().text = Const_Common.GetDataGameString( ((rUI_BuyMsg)vValue).Text);
        FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UILabel>().depth = depth + 3;

        int height = FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UILabel>().height;

        // Text shorter than 286 units has drag-scrolling switched off; taller text stays
        // scrollable.
        if (height < 286) {
            FindChild("Panel_BuyMessage/TextBase/Text").GetComponent<UIDragScrollView>().enabled = false;
        }
        //註冊按鈕動作
        this.OnUIClick(FindChild("Panel_BuyMessage/Button_Confirm"), ((rUI_BuyMsg)vValue).BTN_Confirm, null);   //確認
        // These bindings use the OnUIClick overload that takes the GameObject from FindChild
        // instead of a path string.
        this.OnUIClick(FindChild("Panel_BuyMessage/Button_Cancel"), ((rUI_BuyMsg)vValue).BTN_Cancel, null);     //取消
        this.OnUIClick(FindChild("Panel_BuyMessage/Button_Record"), ((rUI_BuyMsg)vValue).BTN_Record, null); //紀錄
    }

    //設定轉帳確認視窗的內容
    private void SetTransfer(TShell vShell, eBoxUI vKind, string vMoney, OnUIClickEvent vBTN_Transfer, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Close, string vTxt_Fee, string vTxt_FeeNum)
    {
        if (vKind != eBoxUI.Verification)
        {
            return;
        }
        // Re-enabled here because the countdown disables this same button when it runs out.
        UIButton vTransferBtn = FindChild("Panel_Verification/Button_Transfer").GetComponent<UIButton>();
        vTransferBtn.isEnabled = true;
        //倒數文字
        UILabel vLabelCountDown = FindChild("Panel_Verification/Text_CountDown").GetComponent<UILabel>();
        vLabelCountDown.text = string.Empty;

        //發送金額
        UILabel vLabelMoneyNum = FindChild("Panel_Verification/Money/Text_Money_Num").GetComponent<UILabel>();
        vLabelMoneyNum.text = vMoney;

        //手續費文字
        UILabel vLabelFee = FindChild("Panel_Verification/Money/Label_Fee").GetComponent<UILabel>();
        vLabelFee.text = vTxt_Fee;

        //手續費
        UILabel vLabelFeeNum = FindChild("Panel_Verification/Money/Label_FeeNum").GetComponent<UILabel>();
        vLabelFeeNum.text = vTxt_FeeNum;

        // The 30-second countdown runs through UpdateClose; when it ends the transfer button is
        // disabled and vBTN_Close fires, or the box just closes when vBTN_Close is null.
        float vTime = 30f;

        SetCountDownEvent(vTime, vBTN_Close, vLabelCountDown, vTransferBtn);

        //註冊按鈕動作
        this.OnUIClick("Panel_Verification/Button_Transfer", vBTN_Transfer, null);     //發送轉帳確認碼
        this.OnUIClick("Panel_Verification/Button_Cancel", vBTN_Cancel, null);  //取消
    }
    /// <summary>
    /// Arms the auto-close timer and sets its callback and label; the label's current text is
    /// captured so UpdateClose can rebuild it each frame. Calling it again restarts the timer and
    /// replaces the callback and label shared with the countdown.
    /// </summary>
    public void SetCloseEvent(float iCloseTime, OnUIClickEvent iCloseEvent,UILabel iLabel)
    {
        mCloseTime = iCloseTime;
        mCloseEvent = iCloseEvent;
        mCloseLabelTemp = iLabel;
        mCloseText = iLabel.text;
        if (iCloseEvent == null)
            mCloseEvent = MsgBox_Close;
    }
    /// <summary>
    /// Works like SetCloseEvent but drives mCountDownTime and records the button to disable; it
    /// overwrites the callback and label shared with the auto-close timer, so arming both on one
    /// box leaves the last call's callback for both.
    /// </summary>
    public void SetCountDownEvent(float iCloseTime, OnUIClickEvent iCloseEvent,UILabel iLabel, UIButton vButton)
    {
        mCountDownTime = iCloseTime;
        mCloseEvent = iCloseEvent;
        mCloseLabelTemp = iLabel;
        mCloseText = iLabel.text;
        mCountDownButton = vButton;
        if (iCloseEvent == null)
            mCloseEvent = MsgBox_Close;
    }
}
