/*
 * Builds the activity screen and handles its two buttons. BuildUI runs as a coroutine: it shows
 * loading, loads a mask and then the Panel_Activity prefab from the lobby bundle, attaches the
 * prefab to the shell, caches its child widgets, adds an OUIActivityList to the list panel and
 * wires the back and enter buttons. The read-only properties expose the cached widgets to other
 * code. The back button closes this UI through the manager. The enter button starts the game kind
 * of the selected list entry, and only does so from the lobby.
 */
using UnityEngine;
using System.Collections;

public class TUI_Activity : TUI_Base
{
    private GameObject mPanel_Activity;

    private GameObject mPanel_List;
    private GameObject mPanel_Info;
    private GameObject mBTN_Enter;
    private UIPanel mPanel_Comment;

    private UILabel mText;
    private UILabel mTex_Enter;
    /// <summary>
    /// Added at build time to Panel_List and given the Item_Select node as its Item; its
    /// SelectIndex picks the entry the enter button uses.
    /// </summary>
    private OUIActivityList mActivityList;

    public int Activity_Num = 45601;

    /// <summary>
    /// Only clears references, because FindChild returns null until BuildUI has set mShell.
    /// </summary>
    public TUI_Activity(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Activity = null;
        mPanel_List = null;
        mPanel_Info = null;
        mBTN_Enter = null;
        mText = null;
        mActivityList = null;
    }

    /// <summary>
    /// 按鈕列表
    /// </summary>
    public GameObject Panel_List
    {
        get { return mPanel_List; }
    }

    /// <summary>
    /// 活動面板
    /// </summary>
    public GameObject Panel_Info
    {
        get { return mPanel_Info; }
    }

    /// <summary>
    /// 立刻前往按鈕
    /// </summary>
    public GameObject BTN_Enter
    {
        get { return mBTN_Enter; }
    }

    /// <summary>
    /// 遊戲活動說明
    /// </summary>
    public UILabel Text
    {
        get { return mText; }
    }

    /// <summary>
    /// 按鈕列表腳本
    /// </summary>
    public OUIActivityList ActivityList
    {
        get { return mActivityList; }
    }

    /// <summary>
    /// 立刻前往按鈕 Label
    /// </summary>
    public UILabel Tex_Enter
    {
        get { return mTex_Enter; }
    }

    /// <summary>
    /// 活動說明面板
    /// </summary>
    public UIPanel Panel_Comment
    {
        get { return mPanel_Comment; }
    }

    /// <summary>
    /// 關閉 UI
    /// </summary>
    public override void CloseUI()
    {
        mPanel_Activity = null;
        mPanel_List = null;
        mPanel_Info = null;
        mBTN_Enter = null;
        mText = null;
        mActivityList = null;
        base.CloseUI();
    }

    /// <summary>
    /// 建立 UI
    /// </summary>
    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        // Loading stays visible until the mask, panel, mask collider and depths are in place;
        // HideLoading near the end is the matching call.
        mUIMgr.ShowLoading(mShell, true);

        TResObject zObject = new TResObject();

        // The mask coroutine finishes loading and attaching the mask before the activity panel is
        // requested.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string zPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        string zStr = "Panel_Activity";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, zStr, zObject, true), null);
        mPanel_Activity = zObject.Obj as GameObject;

        // The child lookups, list setup and click wiring all need the loaded prefab, so they are
        // skipped when the bundle gave no GameObject.
        if (mPanel_Activity != null)
        {
            AddToBone(mPanel_Activity, string.Empty, eBone.Orginal);

            mPanel_List = FindChild("Panel_Activity/Panel_Select/Panel_List");
            mPanel_Info = FindChild("Panel_Activity/Panel_Info");
            mBTN_Enter = FindChild("Panel_Activity/Panel_Info/Button_Enter");
            // GetComponent is called straight on FindChild's result, so these paths must exist in
            // the prefab.
            mPanel_Comment = FindChild("Panel_Activity/Panel_Info/Panel_Comment").GetComponent<UIPanel>();

            mTex_Enter = FindChild("Panel_Activity/Panel_Info/Button_Enter/Label").GetComponent<UILabel>();
            mText = FindChild("Panel_Activity/Panel_Info/Panel_Comment/Text").GetComponent<UILabel>();

            mActivityList = mPanel_List.AddComponent<OUIActivityList>();
            mActivityList.Item = FindChild("Panel_Activity/Item_Select");

            OnUIClick("Panel_Activity/Button_Back", Button_Back, null);
            OnUIClick("Panel_Activity/Panel_Info/Button_Enter", Button_Enter, null);

            //英文按鈕寬度調整
            if (GameInfo.LangKind == eLangKind.EN)
            {
                mBTN_Enter.transform.Find("Background").GetComponent<UISprite>().width = 170;
                mTex_Enter.width = 170;
            }
        }

        // Resizes or adds the panel's box collider, then SetDepth gives each UIPanel in the shell
        // its own depth, counting up from MinDepth.
        SetEventMask(mPanel_Activity);
        SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        zObject.Dispose();
        zObject = null;
    }

    /// <summary>
    /// 返回大廳
    /// </summary>
    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// 立刻前往
    /// </summary>
    private void Button_Enter(object vObject)
    {
        // Any game kind other than Lobby makes the click do nothing.
        if (GameInfo.RoleMgr.GameKind != eGameKind.Lobby)
        {
            return;
        }

        // Reads the rActivity stored at the list's SelectIndex and passes its GameKind to
        // OUIInGame.InGame.
        OUIInGame.InGame(mActivityList.GetInfo<rActivity>(mActivityList.SelectIndex).GameKind);
    }
}
