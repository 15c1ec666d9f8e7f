/*
 * Builds and tears down the gift box screen. BuildUI runs as a coroutine: it loads "Panel_GiftBox"
 * from the lobby bundle, attaches it to the original bone, and wires a list component, a hint
 * label and two buttons. The Button and LabelHint members and the click handlers rely on
 * references that BuildUI fills in and CloseUI clears again, so they are only usable between those
 * two calls. The claim-all button just forwards to the list component, and the back button asks
 * the UI manager to close this screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_GiftBox : TUI_Base
{
    private GameObject mPanel_GiftBox = null;
    private GameObject mPanel_List = null;
    private GameObject mButton = null;

    private OUIGiftBoxList mGiftBoxList = null;

    private UILabel mLabelHint = null;

    // 預設建構式(Start)
    public TUI_GiftBox(TUIMgr vUIMgr, eUI vUI, String vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank) { }

    public GameObject Button
    {
        get
        {
            return mButton;
        }
    }

    /// <summary>
    /// The getter reads the label directly. The setter goes through SetLabelHint so the widget is
    /// resized to fit the new text.
    /// </summary>
    public String LabelHint
    {
        get
        {
            return mLabelHint.text;
        }
        set
        {
            SetLabelHint(value);
        }
    }
    // 關閉 UI(Start)
    public override void CloseUI()
    {
        // References are cleared before base.CloseUI so this page keeps nothing from the panel
        // after it closes.
        mPanel_GiftBox = null;
        mPanel_List = null;
        mButton = null;
        mGiftBoxList = null;
        mLabelHint = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true); // 顯示 Loading

        TResObject vObject = new TResObject();

        // The mask is built and awaited before the panel loads.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask()); // 建立半透明遮罩

        String vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_GiftBox", vObject, true));
        mPanel_GiftBox = vObject.Obj as GameObject;

        // If the bundle yields no GameObject, every child lookup is skipped, but the event mask,
        // depth and HideLoading still run.
        if (mPanel_GiftBox != null)
        {
            AddToBone(mPanel_GiftBox, String.Empty, eBone.Orginal);

            mPanel_List = FindChild("Panel_GiftBox/Panel_List");
            mButton = FindChild("Panel_GiftBox/Button_All");
            // The claim-all button starts hidden; the public Button property exposes it so other
            // code can show it.
            mButton.SetActive(false);

            mGiftBoxList = mPanel_List.AddComponent<OUIGiftBoxList>();
            // The row template is looked up under the panel root, not under Panel_List.
            mGiftBoxList.Item = mPanel_GiftBox.transform.Find("Item").gameObject;

            mLabelHint = mPanel_GiftBox.transform.Find("Hint").GetComponent<UILabel>();

            mPanel_GiftBox.transform.Find("Text").GetComponent<UILabel>().text = Const_Common.GetDataString(45156);

            OnUIClick("Panel_GiftBox/Button_Back", Button_Back);
            OnUIClick("Panel_GiftBox/Button_All", Button_All);
        }

        SetEventMask(mPanel_GiftBox);
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell); // 隱藏 Loading

        vObject.Dispose();
        vObject = null;
    }

    #region Click Events

    // 返回
    void Button_Back(System.Object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// The call passes a null argument, and nothing happens if the list was never created.
    /// </summary>
    void Button_All(System.Object vObject)
    {
        if (mGiftBoxList != null)
        {
            mGiftBoxList.Button_All(null);
        }
    }

    void SetLabelHint(String iValue)
    {
        mLabelHint.text = iValue;
        mLabelHint.MakePixelPerfect();
    }

    //**********[Click](End)**********
    #endregion Click Events
}
