/*
 * Lists players to pick as a transfer recipient. BuildUI loads the panel from the lobby bundle,
 * attaches an OUITransferListList with a template item, wires the back and submit buttons and
 * moves the shell forward on z. Submitting hands the chosen player's name to the user-info
 * screen's transfer section and closes this list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
 
public class TUI_TransferList : TUI_Base
{
    //
    // Fields
    //
 
    private GameObject mPanel_TransferList;
    private OUITransferListList mTransferItemList;
 
    //
    // Constructors
    //
 
    public TUI_TransferList (TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mPanel_TransferList = null;
        this.mTransferItemList = null;
    }
 
    //
    // Methods
    //
 
    public override void CloseUI()
    {
        this.mPanel_TransferList = null;
        this.mTransferItemList = null;
        base.CloseUI();
    }
 
    public override IEnumerator BuildUI(TShell vShell)
    {
        this.mShell = vShell;
        this.mUIMgr.ShowLoading(this.mShell, true);
        TResObject vObject = new TResObject();
        yield return (object)GameInfo.CoroutineMgr.StartCoroutine(this.CreateMask(), (EVT_Coroutine)null);
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return (object)GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_TransferList", vObject, true), (EVT_Coroutine)null);
        this.mPanel_TransferList = vObject.Obj as GameObject;
        if ((UnityEngine.Object)this.mPanel_TransferList != (UnityEngine.Object)null)
        {
            this.AddToBone(this.mPanel_TransferList, string.Empty, eBone.Orginal);
            this.mTransferItemList = this.FindChild("Panel_TransferList/Panel_Main/Panel_List").AddComponent<OUITransferListList>();
            this.mTransferItemList.Item = this.FindChild("Panel_TransferList/Item_PlayerInfo");
            this.OnUIClick("Panel_TransferList/Button_Back", (OnUIClickEvent)this.Button_Back, (object)null);
            this.OnUIClick("Panel_TransferList/Panel_Main/Button_Submit", (OnUIClickEvent)this.Button_Submit, (object)null);
        }
        this.SetEventMask(this.mPanel_TransferList);
        this.SetDepth(this.mShell);
        this.mUIMgr.HideLoading(this.mShell);
        // Moves the whole shell to z 200 with x and y set to 0, replacing its earlier local
        // position.
        this.mShell.Transform.localPosition = new Vector3(0.0f, 0.0f, 200f);
        vObject.Dispose();
        vObject = null;
    }
 
    private void Button_Back(object vObject)
    {
        this.mUIMgr.CloseUI(this.mUI);
    }
 
    private void Button_Submit(object vObject)
    {
        // Without a selection, only a bubble message is shown and the screen stays open.
        if ((UnityEngine.Object)this.mTransferItemList.Selected == (UnityEngine.Object)null)
        {
            GameInfo.BubbleMsgMgr.AddMsg("尚未選取轉帳對象", "[FFFF00]", 1f);
        }
        else
        {
            // The UserInfo screen must be available from the UI manager, since the result is cast
            // and used without a null check; the name is written before this list closes.
            TUI_UserInfo tuiUserInfo = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);
            tuiUserInfo.OTransfer.Label_Name = this.mTransferItemList.Selected.PlayerName;
            this.mUIMgr.CloseUI(this.mUI);
        }
    }
}
