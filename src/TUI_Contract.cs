/*
 * Builds the contract screen. It shows the loading overlay, creates the mask, then loads
 * Panel_Contract from the lobby bundle. It attaches an OUIDraw component to the panel's
 * Mask/Texture child and hands it the main camera, the Mask transform and a fixed rectangle. Depth
 * is set and the overlay hidden even when the panel fails to load.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TUI_Contract : TUI_Base
{
    private GameObject mPanel_Contract = null;
    private GameObject mPanel_Mask = null;

    public TUI_Contract(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Contract = null;
        mPanel_Mask = null;
    }

    public override void CloseUI()
    {
        mPanel_Contract = null;
        mPanel_Mask = null;
        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Contract", vObject, true),null);
        mPanel_Contract = vObject.Obj as GameObject;

        if (mPanel_Contract != null)
        {
            AddToBone(mPanel_Contract, string.Empty, eBone.Orginal);
            OUIDraw draw = FindChild("Panel_Contract/Mask/Texture").AddComponent<OUIDraw>();
            draw.DrawCamera = GameInfo.GameMgr.MainCamera;
            draw.Mask = FindChild("Panel_Contract/Mask").transform;
            // The rectangle starts at the origin and is 702 wide and 324 high.
            draw.Rect = new Rect(0, 0, 702, 324);
        }

        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;
    }
}
