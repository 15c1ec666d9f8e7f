/*
 * Opens the auto-spin settings panel. BuildUI creates a mask, loads Panel_SlotAuto from the lobby
 * bundle, and attaches an OUISlotAuto set to the requested game type. It also binds the back
 * button, which closes this UI.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using LanmeLor;

public class TUI_SlotAuto : TUI_Base
{
    GameObject mPanel_SlotAuto;
    OUISlotAuto mSlotAuto;

    public TUI_SlotAuto(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind,
                        int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_SlotAuto = null;
        mSlotAuto = null;
    }

    public OUISlotAuto SlotAuto { get { return mSlotAuto; } }

    /// <summary>
    /// Clears both references before the base close, so a reopened panel builds a new component.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_SlotAuto = null;
        mSlotAuto = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue as object;
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        // The mask coroutine finishes before the panel load starts.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(
            GameInfo.DataMgr.LoadBundle(vPath, "Panel_SlotAuto", vObject, true), null);

        mPanel_SlotAuto = vObject.Obj as GameObject;
        if (mPanel_SlotAuto != null)
        {
            AddToBone(mPanel_SlotAuto, string.Empty, eBone.Orginal);

            mSlotAuto = mPanel_SlotAuto.AddComponent<OUISlotAuto>();
            // The game kind comes from the rUI_SlotAutoStop argument passed by the caller.
            mSlotAuto.GameKind = ((rUI_SlotAutoStop)zValue).GameType;
            OnUIClick("Panel_SlotAuto/Button_Back", Button_Back, null);
        }

        // Runs even when the panel failed to load, in which case it receives null.
        SetEventMask(mPanel_SlotAuto);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);
        vObject.Dispose();
        vObject = null;
    }

    void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
