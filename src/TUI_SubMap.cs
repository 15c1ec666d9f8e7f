/*
 * Opens a sub-map list screen. BuildUI shows the loading screen and mask, loads Panel_SubMap from
 * the lobby bundle, and attaches OUISubMapList to its list panel with the row template and the
 * rStore array passed as the open value. It then sets the event mask and depth before hiding the
 * loading screen. The back button closes this UI through its own eUI id.
 */
#region

using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

#endregion

public class TUI_SubMap : TUI_Base
{
    private GameObject mPanel_SubMap;
    private GameObject mPanel_List;
    private OUISubMapList mSubMapList;

    #region suto create value

    /// <summary>
    /// [宣告] 建構子
    /// </summary>
    public TUI_SubMap(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_SubMap = null;
        mPanel_List = null;
        mSubMapList = null;
    }

    #endregion
    public GameObject Panel_SubMap
    {
        get { return mPanel_SubMap; }
    }

    public OUISubMapList SubMapList
    {
        get { return mSubMapList; }
    }

    /// <summary>
    /// Clears the cached panel and list references before the base class closes the UI.
    /// </summary>
    public override void CloseUI()
    {
        mPanel_SubMap = null;
        mPanel_List = null;
        mSubMapList = null;
        base.CloseUI();
    }

    /// <summary>
    ///     [初始化] UI
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        object zValue = vValue;

        // 使用Loading畫面
        mUIMgr.ShowLoading(mShell);

        // Init UI
        TResObject vObject = new TResObject();

        // 1. 產生鎖定背景
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //1.讀取Prefab
        string vPath = Const_Common.GetLobbyBundle();
        yield return GameInfo.CoroutineMgr.StartCoroutine(
            GameInfo.DataMgr.LoadBundle(vPath, "Panel_SubMap", vObject, true));

        //2.設定UI 
        mPanel_SubMap = vObject.Obj as GameObject;
        if (mPanel_SubMap != null)
        {
            //1.放到UI相對應的骨架之下
            AddToBone(mPanel_SubMap, string.Empty, eBone.Orginal);

            //--------------------------------------------------------------------------
            //2.初始化相關
            //--------------------------------------------------------------------------
            mPanel_List = FindChild("Panel_SubMap/Panel_List");
            mSubMapList = mPanel_List.AddComponent<OUISubMapList>();
            mSubMapList.Item = FindChild("Panel_SubMap/Item");
            // The open value must be an rStore[]; any other type makes this cast throw.
            mSubMapList.StoreAry = (rStore[]) zValue;
            OnUIClick("Panel_SubMap/Button_Back", Button_Back);
        }

        SetEventMask(mPanel_SubMap);
        SetDepth(mShell);

        //關閉Loading畫面
        mUIMgr.HideLoading(mShell);

        // The loaded-resource holder is disposed only after the panel has been placed and wired.
        vObject.Dispose();
        vObject = null;
    }



    void Button_Back(object vObject)
    {
        // mUI is this screen's own id, so the button closes this screen.
        mUIMgr.CloseUI(mUI);
    }
}
