/*
 * Builds the activity panel's list from every Data_Activity record. Start keeps the records that
 * pass CheckNeedAdd and fills in their times from TActivityMgr. FilterData orders the kept
 * records: club activities (ClubNum > 0) first, one per ClubNum, then general ones (ClubNum 0).
 * Each kept record is added as an rActivity row, and every item created for a row is tracked in
 * mActivityInfo. If the iOS check flag is set or no item was created, a bubble message is shown
 * and the panel closes. Otherwise the first item runs its click path and row 0 is selected.
 */
using UnityEngine;

// System
using System;
using System.Collections.Generic;

public class OUIActivityList : OUIBaseList
{
    /// <summary>
    /// Items created by Add, in the order they were added; GetActivityInfo searches them by Index.
    /// </summary>
    private List<OUIActivityInfo>     mActivityInfo     = null;
    /// <summary>
    /// mTempData holds the candidates that pass CheckNeedAdd; mActivityData holds the filtered,
    /// ordered rows.
    /// </summary>
    private List<rActivity>           mTempData         = null;
    private List<rActivity>           mActivityData     = null;

    /// <summary>
    /// -1 means no row has been selected yet.
    /// </summary>
    private int          mSelectIndex      = -1;

    private string       mSelectPicName    = String.Empty;

    //----------------------------------------
    protected override void Awake()
    {
        base.Awake();

        // UI
        mUI = GameInfo.UIMgr.GetUI(eUI.Activity);

        // ScrollView
        Bounds      = new Vector4(0, 0, 275, 480);
        Direction   = eDirection.Vertical;
        ItemCount   = 6;
        ItemHeight  = 90;
        FixY        = 180;
    }

    //----------------------------------------
    protected override void Start()
    {
        base.Start();

        Clear();

        //暫存資料
        mActivityInfo = new List<OUIActivityInfo>();
        mTempData     = new List<rActivity>();
        mActivityData = new List<rActivity>();

        //依讀取自database_activity的資料比較後，是否加入到暫存的陣列中，方便資料處理
        for (int i = 0; i < GameInfo.DataMgr.Data_Activity.Count; ++i)
        {
            rActivity dData = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);

            //檢查是否需要加入
            if (CheckNeedAdd(dData) == false)
                continue;

            //取得開始時間
            dData.StartTime  = TActivityMgr.GetStartTime(dData);
            //取得結束時間
            dData.EndTime    = TActivityMgr.GetEndTime(dData);

            mTempData.Add(dData);
        }

        //篩選活動資料
        FilterData();

        //加入排序的資料
        for (int i = 0; i < mActivityData.Count; ++i)
        {
            Add(mActivityData[i], false);
        }

        //OS審查沒有活動
        if ((GameInfo.ClientSW.IOSCheck) || (mActivityInfo.Count == 0))
        {
            //系統提示
            GameInfo.BubbleMsgMgr.AddMsg("目前沒有活動!", "[FFFF00]", 1f);

            // Returning here also keeps mActivityInfo[0] from being read when no item exists.
            GameInfo.UIMgr.CloseUI(eUI.Activity);

            return;
        }

        //點播活動
        mActivityInfo[0].Init();

        SetSelectIndex(0);
        Reset();
    }

    //----------------------------------------
    public TUI_Activity UI
    {
        get { return GetUI(); }
    }

    //----------------------------------------
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    //----------------------------------------
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        var dItem = GetInfo<rActivity>(realIndex);

        var dActivityInfo = go.GetComponent<OUIActivityInfo>();
        if (dActivityInfo != null)
        {
            dActivityInfo.Index      = realIndex;
            // rActivity has no selection flag, so the highlight comes from comparing realIndex
            // with mSelectIndex.
            dActivityInfo.IsSelect   = (realIndex == mSelectIndex);

            dActivityInfo.Name        = dItem.Name;
            dActivityInfo.StartTime   = dItem.StartTime;
            dActivityInfo.EndTime     = dItem.EndTime;
            dActivityInfo.GameKind    = dItem.GameKind;
            dActivityInfo.PicName     = dItem.PicName;
            dActivityInfo.Detail      = dItem.Detail;
        }
    }

    //----------------------------------------
    private bool CheckNeedAdd(rActivity vData)
    {
        //開啟活動
        if (vData.IsShow == 0)
            return false;

        //取得時間 - 天
        double dStartTime = (int)TActivityMgr.GetStartTime(vData);
        // The int cast truncates the start to midnight of its day: 45000.75 becomes 45000, so the
        // record passes from the start of that day. The end keeps its time of day.
        double dEndTime   = TActivityMgr.GetEndTime(vData);

        //Server時間
        if (GameInfo.GameMgr.ServerTime.ToOADate() < dStartTime && vData.ClubNum == 0)
            return false;

        // The end is inclusive here: a server time equal to EndTime still passes. Both time checks
        // apply only to ClubNum 0; club records pass them and are later filtered by end time in
        // FilterData.
        if (GameInfo.GameMgr.ServerTime.ToOADate() > dEndTime && vData.ClubNum == 0)
            return false;

        return true;
    }

    //----------------------------------------
    private TUI_Activity GetUI()
    {
        return (TUI_Activity)mUI;
    }

    //----------------------------------------
    private void SetSelectIndex(int vSelectIndex)
    {
        // The old row is unselected only if an item still shows it.
        if (mSelectIndex != -1)
        {
            var dOldInfo = GetActivityInfo(mSelectIndex);
            if (dOldInfo != null)
                dOldInfo.IsSelect = false;
        }

        mSelectIndex = vSelectIndex;

        // Centering
        UI.Panel_Info.transform.FindChild("Panel_Comment").GetComponent<UIScrollView>().ResetPosition();

        //Change picture
        var dInfo = GetActivityInfo(mSelectIndex);
        // The picture and highlight change only when an item shows the new row.
        if (dInfo != null)
        {
            dInfo.UpdatePic(dInfo.PicName);

            dInfo.IsSelect = true;
        }
    }

    //----------------------------------------
    private OUIActivityInfo GetActivityInfo(int vIndex)
    {
        // Linear search that returns the first item whose Index matches, or null if none does.
        for (int i = 0; i < mActivityInfo.Count; ++i)
        {
            if (mActivityInfo[i].Index == vIndex)
                return mActivityInfo[i];
        }

        return null;
    }

    //----------------------------------------
    public void Add(rActivity vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();

        mInfo.Add(vInfo);

        // When no new item is needed, only the wrap range grows in non-repeating mode, as in the
        // achievement list.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        var dInitItem = (GameObject)GameObject.Instantiate(Item);
        var dActivityInfo = dInitItem.AddComponent<OUIActivityInfo>();
        dActivityInfo.List   = this;

        dActivityInfo.Name        = vInfo.Name;
        dActivityInfo.StartTime   = vInfo.StartTime;
        dActivityInfo.EndTime     = vInfo.EndTime;
        dActivityInfo.GameKind    = vInfo.GameKind;
        dActivityInfo.PicName     = vInfo.PicName;
        dActivityInfo.Detail      = vInfo.Detail;

        // Only rows that get their own item are appended to mActivityInfo, in the order added.
        // SetSelectIndex looks an entry up by the row Index it shows.
        mActivityInfo.Add(dActivityInfo);

        Add(dActivityInfo, vIsSort);
    }

    //----------------------------------------
    private void FilterData()
    {
        //依清單排序加入
        for (int i = 0; i < mTempData.Count; ++i)
        {
            if (mTempData[i].ClubNum > 0)
            {
                //若是結束時間大於著服器時間則顯示
                DateTime dNow     = GameInfo.GameMgr.ServerTime;
                // Club records are kept only while now < EndTime. Among unexpired records sharing
                // a ClubNum, the first is added and later ones go through CheckChangeData.
                double   dNowTick = dNow.ToOADate();
                //初值
                if (mActivityData.Count > 0)
                {
                    if (dNowTick < mTempData[i].EndTime)
                    {
                        if (CheckAddList(mTempData[i])) //檢查是否有一樣的，加入
                            mActivityData.Add(mTempData[i]);
                        else   //比較開始結束時間，留下接近現在的
                            CheckChangeData(mTempData[i]);
                    }
                }
                else
                {
                    if (dNowTick < mTempData[i].EndTime)
                        mActivityData.Add(mTempData[i]);
                }
            }
        }

        //一般活動的內容加入
        for (int i = 0; i < mTempData.Count; ++i)
        {
            // CheckNeedAdd rejects only IsShow 0, so general records with other IsShow values
            // reach this pass but are left out by it.
            if (mTempData[i].IsShow == 1)
            {
                if (mTempData[i].ClubNum == 0)
                    mActivityData.Add(mTempData[i]);
            }
        }
    }

    //----------------------------------------
    private bool CheckAddList(rActivity vActivity)
    {
        // Returns true when no kept row has the same ClubNum. This keeps at most one row per club.
        for (int i = 0; i < mActivityData.Count; ++i)
        {
            if (mActivityData[i].ClubNum == vActivity.ClubNum)
            {
                return false;
            }
        }

        return true;
    }

    //----------------------------------------
    private void CheckChangeData(rActivity vActivity)
    {
        DateTime dNow     = GameInfo.GameMgr.ServerTime;
        double   dNowTick = dNow.ToOADate();

        for (int i = 0; i < mActivityData.Count; ++i)
        {
            if (mActivityData[i].ClubNum != vActivity.ClubNum)
            {
                continue;
            }

            //活動開始時間，誰比較小，則更動資料
            if (vActivity.StartTime < mActivityData[i].StartTime)
            {
                // If the kept row starts at 45010 and a new record starts at 45003, the new record
                // replaces it. Only one kept row can match, because CheckAddList allows one row
                // per ClubNum.
                mActivityData[i] = vActivity;
            }
        }
    }
}
