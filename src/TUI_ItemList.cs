/*
 * Shows a pop-up list of items with a title, built from an rUI_ItemList passed to BuildUI. BuildUI
 * shows loading and a mask, then loads the panel prefab from the lobby bundle. It attaches an
 * OUIPopList that clones the panel's Item template for each entry in the item array. It fills the
 * gift-item line and the back button, then hides loading. CloseUI drops every widget reference so
 * the PopList and Title accessors return null afterwards.
 */
using UnityEngine;

public class TUI_ItemList : TUI_Base
{
    private GameObject mPanel_ItemList;
    private GameObject mPanel_List;
    private UILabel mTitle;
    private OUIPopList mPopList;
    private rItemData mItemData;

    public TUI_ItemList(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_ItemList = null;
        mPanel_List = null;
        mTitle = null;
        mPopList = null;
    }

    public OUIPopList PopList
    {
        get { return mPopList; }
    }

    public string Title
    {
        // Throws if read before BuildUI has found the Title label, because mTitle is still null
        // then.
        get { return mTitle.text; }
        set { SetTitle(value); }
    }

    public override void CloseUI()
    {
        mPanel_ItemList = null;
        mPanel_List = null;
        mTitle = null;
        mPopList = null;
        // The references are cleared before base.CloseUI, so nothing here touches the panel after
        // the base class has torn it down.
        base.CloseUI();
    }

    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
        // vValue must be an rUI_ItemList, otherwise this cast throws InvalidCastException.
        rUI_ItemList vData = (rUI_ItemList)zValue;

        mUIMgr.ShowLoading(mShell, true);

        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemList", vObject));
        mPanel_ItemList = vObject.Obj as GameObject;
        if (mPanel_ItemList != null)
        {
            AddToBone(mPanel_ItemList, string.Empty, eBone.Orginal);
            mPanel_List = FindChild("Panel_ItemList/Panel_List");
            mTitle = FindChild("Panel_ItemList/Title").GetComponent<UILabel>();
            mPopList = mPanel_List.AddComponent<OUIPopList>();
            mPopList.Item = FindChild("Panel_ItemList/Item");
            mPopList.ItemAry = vData.ItemData;
            Title = vData.Title;
            mItemData = new rItemData();
            // Every item data row is scanned. Each row whose ID equals the role's gift item ID
            // rewrites the GetItem label as prefix text, then the item's game-string name, then
            // suffix text. If no row matches, the label keeps the text it had in the prefab.
            for (int i = 0; i < GameInfo.DataMgr.Data_ItemData.Count; i++) {
                mItemData = GameInfo.DataMgr.Data_ItemData.GetDataByIndex(i);
                if(mItemData.ID == GameInfo.RoleMgr.GetGiftItemID)
                {
                    FindChild("Panel_ItemList/GetItem").GetComponent<UILabel>().text = Const_Common.GetDataString(45508) + Const_Common.GetDataGameString(mItemData.Name) + Const_Common.GetDataString(45509);
                }
            }
            FindChild("Panel_ItemList/Button_Back/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(40001);
            OnUIClick("Panel_ItemList/Button_Back", Button_Back, null);
        }

        // These run even when the prefab failed to load, so the mask and depth are always set
        // before loading is hidden.
        SetEventMask(mPanel_ItemList);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;
    }

    private void SetTitle(string vTitle)
    {
        // The guard makes setting Title a silent no-op before the panel is built or after CloseUI.
        if (mTitle != null)
        {
            mTitle.text = vTitle;
        }
    }

    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
}
