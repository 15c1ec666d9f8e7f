/*
 * Builds the roulette screen as a coroutine and decides when its back button may close it. BuildUI
 * shows a loading view, loads the panel from the lobby bundle and attaches OUIRoule to the board.
 * It then passes the prize object, gift and quantity from rUI_Roule to that component and sets the
 * title text. Last, it hides the loading view and sets InitFinish. The back button reads the
 * OUIRoule flags before it closes the UI, so BuildUI must have attached that component first.
 */
using System.Collections.Generic;
using UnityEngine;

public class TUI_Roule : TUI_Base
{
    private GameObject      mPanel_Roule;
    private UILabel         mText;
    private OUIRoule        mBaseRoule;
    /// <summary>
    /// Holds false from the start of BuildUI until its last step, and CloseUI clears it, so callers
    /// can poll InitFinish to learn whether the panel is ready.
    /// </summary>
    private bool            mInitFinish;

    public TUI_Roule(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind,
                    int vDepth, int vRank) :
            base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Roule = null;
        mText = null;
        mInitFinish = false;
    }

    public UILabel Text
    {
        get { return mText; }
    }

    public OUIRoule BaseRoule
    {
        get { return mBaseRoule; }
    }

    public bool InitFinish
    {
        get { return mInitFinish; }
    }


    public override void CloseUI()
    {
        mPanel_Roule = null;
        mText = null;
        mInitFinish = false;

        base.CloseUI();
    }

    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mInitFinish = false;
        mShell = vShell;
        // The generic value is cast through object, so the caller must pass an rUI_Roule or the
        // cast throws.
        rUI_Roule zValue = (rUI_Roule)(object)vValue;
        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        // 生成 Control 本體
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,
                                                                 Const_Bundle.Panel_Roule,
                                                                 vObject, true));
        mPanel_Roule = vObject.Obj as GameObject;
        // If the bundle gives no GameObject, the child lookups are skipped, but the mask, depth
        // and HideLoading steps below still run so the loading view is cleared.
        if (mPanel_Roule != null)
        {
            AddToBone(mPanel_Roule, string.Empty, eBone.Orginal);

            mText = FindChild(Const_Bundle.Panel_Roule + "/Title").GetComponent<UILabel>();
            mText.text = Const_Common.GetDataString(45753);

            //基底刻度圖
            mBaseRoule = FindChild(Const_Bundle.Panel_Roule + "/BaseBoard").AddComponent<OUIRoule>();

            //關閉畫面
            OnUIClick(Const_Bundle.Panel_Roule + "/Button_Back", Button_Back);

            //設定獎品的圖片
            ushort vObjID   = zValue.ObjID;
            ushort vGiftID  = zValue.GiftID;
            int vQuantity   = (int)zValue.Quantity;
            mBaseRoule.SetPrizeIcon(vObjID, vGiftID, vQuantity, true);
        }
        SetEventMask(mPanel_Roule);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;

        mInitFinish = true;   
    }

    private void Button_Back(object vObject)
    {
        // The click closes the UI only when the roulette has no server info yet or already has its
        // prize; in between, the click does nothing.
        if (mBaseRoule.IsGetServerInfo == false || mBaseRoule.IsGetPrize == true)
        {
            mUIMgr.CloseUI(mUI);
        } 
    }
}
