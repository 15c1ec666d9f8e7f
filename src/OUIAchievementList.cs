/*
 * Scroll list of achievement categories on the user info screen. Start adds one rAchievementBtn
 * row for each EffortName entry after index 0. Rows live boxed in mInfo, while a small pool of
 * OUIAchievementInfo items (Container) is recycled by OnUpdateItem to display whichever rows are
 * in view. Selection is therefore kept in two places: the IsSelect flag in the row data, and
 * mSelected/mSelectIndex for the item and row. SetSelectIndex and SetSelected keep both places in
 * step. Because rows are structs, each change unboxes a copy, edits it and stores it back into
 * mInfo.
 */
using UnityEngine;

// System
using System.Collections.Generic;

/// <summary>
/// Data for one category row. As a value type, a copy read from mInfo must be written back for an
/// edit to last.
/// </summary>
public struct rAchievementBtn
{
    public bool   IsSelect;
    public byte   MainKind;
    public string Title;

    //----------------------------------------
    public rAchievementBtn(bool vIsSelect, byte vMainKind, string vTitle)
    {
        IsSelect = vIsSelect;
        MainKind = vMainKind;
        Title    = vTitle;
    }
}

public class OUIAchievementList : OUIBaseList
{
    private OUIAchievementInfo mSelected      = null;
    /// <summary>
    /// -1 means no row has been selected yet.
    /// </summary>
    private int             mSelectIndex   = -1;

    //----------------------------------------
    protected override void Awake()
    {
        base.Awake();

        // UI
        mUI = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        // ScrollView
        Bounds      = new Vector4(0, 0, 150, 335);
        Direction   = eDirection.Vertical;
        ItemCount   = 5;
        ItemHeight  = 60;
        ItemWidth   = 130;
        FixY        = 135;
    }

    //----------------------------------------
    protected override void Start()
    {
        base.Start();

        Clear();

        // The loop index becomes MainKind, so the row for kind n sits at mInfo index n - 1. An
        // EffortName of length 6 gives five rows with kinds 1 to 5.
        for (int i = 1; i < Const_Achievement.EffortName.Length; ++i)
        {
            // Sorting is off so rows stay in kind order.
            Add(new rAchievementBtn(false, (byte)i, Const_Achievement.EffortName[i]), false);
        }

        Reset();
    }

    //----------------------------------------
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    public OUIAchievementInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

    //----------------------------------------
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // realIndex addresses the row in mInfo that this pooled item now shows.
        var dItem = GetInfo<rAchievementBtn>(realIndex);

        var dAchievementInfo = go.GetComponent<OUIAchievementInfo>();
        if (dAchievementInfo != null)
        {
            dAchievementInfo.Index      = realIndex;

            // Selection comes from the row data, so a recycled item drops the highlight of the row
            // it showed before.
            dAchievementInfo.IsSelect   = dItem.IsSelect;
            dAchievementInfo.MainKind   = dItem.MainKind;
            dAchievementInfo.Title      = dItem.Title;
        }
    }

    //----------------------------------------
    private void SetSelectIndex(int vSelectIndex)
    {
        // The old row is cleared when it differs from the new one. mSelected is set below only when
        // an item shows the new row; otherwise SetSelected later falls back to mSelectIndex.
        if ((mSelected != null) &&
            (mSelected.Index != vSelectIndex))
        {
            // Clears the stored flag at the previous index before the new row is marked.
            rAchievementBtn dAchievementBtn = (rAchievementBtn)mInfo[mSelectIndex];
            dAchievementBtn.IsSelect        = false;
            mInfo[mSelectIndex]             = dAchievementBtn;

            mSelected.IsSelect               = false;
            mSelected                        = null;
        }
        else if ((mSelected == null) && (mSelectIndex != -1) && (mSelectIndex != vSelectIndex))
        {
            rAchievementBtn dAchievementBtn = (rAchievementBtn)mInfo[mSelectIndex];
            dAchievementBtn.IsSelect        = false;
            mInfo[mSelectIndex]             = dAchievementBtn;
        }

        // The new row is marked in the data even when no pooled item shows it. OnUpdateItem then
        // draws it selected once it scrolls into view.
        rAchievementBtn dAchievementBtn2 = (rAchievementBtn)mInfo[vSelectIndex];
        dAchievementBtn2.IsSelect          = true;
        mInfo[vSelectIndex]                = dAchievementBtn2;

        // Finds the pooled item currently showing the new row, if any, and makes it mSelected.
        for (int i = 0; i < Container.Count; ++i)
        {
            var dAchievementInfo = Container[i].GetComponent<OUIAchievementInfo>();
            if (dAchievementInfo.Index == vSelectIndex)
            {
                dAchievementInfo.IsSelect = true;
                mSelected                 = dAchievementInfo;
                break;
            }
        }

        mSelectIndex                       = vSelectIndex;
    }

    //----------------------------------------
    private void SetSelected(OUIAchievementInfo vSelected)
    {
        // Clears the previous selection in both the row data at mSelectIndex and the previously
        // selected item.
        if (mSelected != null)
        {
            rAchievementBtn dAchievementBtn = (rAchievementBtn)mInfo[mSelectIndex];
            dAchievementBtn.IsSelect        = false;
            mInfo[mSelectIndex]             = dAchievementBtn;

            mSelected.IsSelect              = false;
        }
        else if (mSelectIndex != -1)
        {
            // Covers a selection made through SelectIndex, which may record only the index and no
            // item.
            rAchievementBtn dAchievementBtn2 = (rAchievementBtn)mInfo[mSelectIndex];
            dAchievementBtn2.IsSelect        = false;
            mInfo[mSelectIndex]              = dAchievementBtn2;
        }

        // vSelected must not be null; its Index names the row that is marked selected.
        rAchievementBtn dAchievementBtn3 = (rAchievementBtn)mInfo[vSelected.Index];
        dAchievementBtn3.IsSelect        = true;
        mInfo[vSelected.Index]           = dAchievementBtn3;

        vSelected.IsSelect                = true;

        mSelectIndex                      = vSelected.Index;
        mSelected                         = vSelected;
    }

    //----------------------------------------
    public void Add(rAchievementBtn vInfo, bool vIsSort = true)
    {
        // mInfo is created lazily on the first Add.
        if (mInfo == null)
            mInfo = new List<object>();

        mInfo.Add(vInfo);

        // When no new item is needed, only the wrap range grows in non-repeating mode. After seven
        // rows, for example, minIndex is 0 and maxIndex is 6.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        // Otherwise a new item is cloned from the Item template, filled from the row and handed to
        // the base list.
        var dInitItem = GameObject.Instantiate(Item) as GameObject;
        var dAchievementInfo = dInitItem.AddComponent<OUIAchievementInfo>();
        dAchievementInfo.List = this;

        dAchievementInfo.IsSelect = vInfo.IsSelect;
        dAchievementInfo.MainKind = vInfo.MainKind;
        dAchievementInfo.Title    = vInfo.Title;

        Add(dAchievementInfo, vIsSort);

        // The first row gets selected automatically, but only when an item was created for it.
        if ((Selected == null) && (Info.Count == 1))
        {
            Selected = dAchievementInfo;
        }
    }

    /// <summary>
    /// Refreshes the "New" marker for one category by re-setting MainKind on the item that shows
    /// the matching row. If no item shows that row, nothing changes here, and OnUpdateItem
    /// recomputes the marker when the row scrolls into view. The method returns after the first
    /// item it refreshes.
    /// </summary>
    public void UpdateItem(byte vMainKind)
    {
        for (int i = 0; i < Info.Count; ++i)
        {
            rAchievementBtn dInfo = (rAchievementBtn)Info[i];

            if (dInfo.MainKind == vMainKind)
            {
                for (int j = 0; j < Container.Count; ++j)
                {
                    var dAchievementInfo = Container[j].GetComponent<OUIAchievementInfo>();
                    if (dAchievementInfo.Index == i)
                    {
                        dAchievementInfo.MainKind = dInfo.MainKind;
                        return;
                    }
                }
            }
        }
    }
}
