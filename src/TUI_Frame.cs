/*
 * Loads the "Panel_Frame" object from the streaming UI panel bundle and attaches it to the Common
 * bone. It then applies the shell's depth and disposes the load holder. There is no state of its
 * own, and closing defers entirely to the base class.
 */
using System.Collections;
using UnityEngine;

public class TUI_Frame : TUI_Base
{
    public TUI_Frame(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        this.mShell = vShell;

        TResObject vObject = new TResObject();

        string vPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Frame", vObject, true));
        GameObject vFrame = vObject.Obj as GameObject;
        // A failed load skips the attach, but the depth is still set and the holder is still
        // disposed.
        if (vFrame != null)
        {
            this.AddToBone(vFrame, string.Empty, eBone.Common);
        }

        SetDepth(mShell);

        vObject.Dispose();
        vObject = null;
    }
}
