/*
 * Shows one item in an item bar: its icon, loaded asynchronously from a folder under persistent
 * data, and, for items whose data has Allot 998 or 999, a remaining-time number computed from role
 * timestamps and server time. Setting ItemID stores the id and starts the load. SetIcon, the load
 * callback, clears the loading indicator and re-evaluates the timer, which Update keeps refreshing
 * while the object is active. Setting UI registers press handlers that receive the current ItemID,
 * so ItemID should be set first.
 */
using UnityEngine;
using LanmeLor.Memory;

public class OUIItemBarInfo : OUIBaseInfo
{
    private UITexture mIcon;
    private OUILoading mLoading;
    private GameObject mItemTime;  //道具可用時間(寶箱專用)
    private OUINum mNum_ItemTime;

    private int mItemID;

    public OUIItemBarInfo()
    {
    }

    public TUI_Base UI
    {
        get { return mUI_Base; }
        set { SetUI(value); }
    }

    public int ItemID
    {
        get { return mItemID; }
        set { SetItemID(value); }
    }

    protected override void Awake()
    {
        base.Awake();

        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        // AddComponent runs on each Awake, so the loading and number helpers are created here and
        // not found.
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
        mItemTime = transform.Find("Time").gameObject;

        mNum_ItemTime = mItemTime.AddComponent<OUINum>();
        mNum_ItemTime.Init("Diamond", eNumKind.ALL, 0, 0);
    }

    protected override void Update()
    {
        if (!gameObject.activeSelf)
            return;

        SetItemTime();
    }

    private void OnEnable()
    {
        rItemData mData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        // LoadIcon starts no coroutine while the object is inactive, so enabling it loads the icon
        // again for any positive id.
        if (mIcon != null && mItemID > 0)
            LoadIcon(mData.Icon, mData.Mat, SetIcon);
    }

    #region Func

    private void LoadIcon(string vIconName, string vMat, EVT_SetTex1 vCallback)
    {
        // The texture is cleared and the loading state shown before the load; if the object is
        // inactive, both stay that way until OnEnable loads again.
        mIcon.mainTexture = null;
        mLoading.IsLoading = true;

        string mPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        if (gameObject.activeSelf == true)
        {
            //資源載入
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(mPath, vMat, vIconName, vCallback));
        }
    }

    #endregion

    #region Other Func

    /// <summary>
    /// 道具可用時間(寶箱專用)
    /// </summary>
    private void SetItemTime()
    {
        rItemData mData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(ItemID);
        // Other Allot values leave the time display as SetIcon left it, which is hidden.
        if (mData.Allot == 998 || mData.Allot == 999)   //顯示體驗金或VIP試玩時長
        {
            if (!mItemTime.activeSelf)
                mItemTime.SetActive(true);

            if (mData.Allot == 998)   //體驗金
            {
                // Both timestamps are compared as OLE Automation day counts; after expiry the
                // number keeps its last value.
                if (GameInfo.RoleMgr.Base.Slot_ObjTimeExp >= GameInfo.GameMgr.ServerTime.ToOADate())
                {
                    //判斷是否過期
                    double mTempTime = GameInfo.RoleMgr.Base.Slot_ObjTimeExp - GameInfo.GameMgr.ServerTime.ToOADate(); //剩餘時間減去現在時間 = 剩餘時間分鐘
                    mNum_ItemTime.Value = mTempTime.ToDateTime().Minute;
                }
            }
            else//VIP體驗
            {
                if (GameInfo.RoleMgr.Base.Slot_ObjTimeMode >= GameInfo.GameMgr.ServerTime.ToOADate())
                {
                    //判斷是否過期
                    double mTempTime = GameInfo.RoleMgr.Base.Slot_ObjTimeMode - GameInfo.GameMgr.ServerTime.ToOADate(); //剩餘時間減去現在時間 = 剩餘時間分鐘
                    mNum_ItemTime.Value = mTempTime.ToDateTime().Minute;
                }


            }
        }
    }
    #endregion

    private void SetUI(TUI_Base vTUI_Base)
    {
        mUI_Base = vTUI_Base;
        // List is cast to OUIItemBarList, and ItemID is captured at registration, so a later
        // ItemID change does not update the handlers.
        mUI_Base.OnUIPress(transform.gameObject, ((OUIItemBarList)List).ItemBar.Button_Show, ((OUIItemBarList)List).ItemBar.Button_Hide, null, ItemID);
    }

    private void SetItemID(int vItemID)
    {
        mItemID = vItemID;
        rItemData mData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vItemID);
        LoadIcon(mData.Icon, mData.Mat, SetIcon);
    }

    private void SetIcon(Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }
        mLoading.IsLoading = false;

        // Hide the time first; SetItemTime shows it again only for Allot 998 or 999.
        mItemTime.SetActive(false);
        SetItemTime();
    }

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI_Base;
    }

}
