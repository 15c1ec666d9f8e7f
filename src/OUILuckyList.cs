/*
 * Builds and runs the scrolling lucky list on the UserInfo screen. Start reads every luck-effect
 * table entry and keeps those that pass CheckAddLuckData against the role's head marks, storing
 * one rLuckyItem per kept entry in mInfo. It then selects the row whose Num equals the role's
 * HeadID. The base wrap list recycles widgets, so OnUpdateItem copies a record into whichever
 * widget now shows it. Selection is kept in step in two places: the IsSelect flag in mInfo, and
 * the mSelected widget with mSelectIndex.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class OUILuckyList : OUIBaseList
{
    /// <summary>
    /// mSelected can be null while mSelectIndex is valid, when the selected row's widget has been
    /// recycled to show another row.
    /// </summary>
    private OUILuckyInfo mSelected = null;
    private int mSelectIndex = -1;

    public TUI_UserInfo UI
    {
        get { return GetUI(); }
    }
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }
    public OUILuckyInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

	protected override void Awake()
    {
        base.Awake();

        ui = GameInfo.UIMgr.GetUI(eUI.UserInfo);

        Bounds = new Vector4(0.0f, -20.0f, 210.0f, 315.0f);

        Direction = eDirection.Vertical;
        ItemCount = 5;
        ItemHeight = 60.0f;
        ItemWidth = 200.0f;
        FixY = 100.0f;
    }

	protected override void Start()
    {
        base.Start();

        Clear();

        int tCount = GameInfo.DataMgr.Data_LuckEffect.Count;

        List<rLuckEffect> tEffectList = new List<rLuckEffect>();
        List<byte> tLevelList = new List<byte>();

        for (int i = 0; i < tCount; i++)
        {
            rLuckEffect tEffect = GameInfo.DataMgr.Data_LuckEffect.GetDataByIndex(i);

            // tLevelList collects the Level of every entry with no EvolutionID, in table order. It
            // is later read with the same index as tEffectList to fill each record's last
            // constructor argument.
            if (CheckLevel(tEffect) == true)
            {
                tLevelList.Add(tEffect.Level);
            }

            if (CheckAddLuckData(tEffect) == true)
            {
                tEffectList.Add(tEffect);
            }
        }

        for (int i = 0; i < tEffectList.Count; i++)
        {
            Add(new rLuckyItem(false, tEffectList[i].ID, tEffectList[i].Name, tEffectList[i].InfoStr, tEffectList[i].Icon, tEffectList[i].Model, tEffectList[i].EvolutionItem, tEffectList[i].EvolutionNum, tEffectList[i].Level, tLevelList[i]), false);
        }

        Reset();

        for (int i = 0; i < mInfo.Count; i++)
        {
            rLuckyItem tItem = GetInfo<rLuckyItem>(i);

            // The first record whose Num matches the role's HeadID is selected and scrolled to. If
            // none matches, nothing is selected.
            if (GameInfo.RoleMgr.HeadID == tItem.Num)
            {
                Select(i);
                break;
            }
        }
    }

	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rLuckyItem tInfo = GetInfo<rLuckyItem>(realIndex);

        OUILuckyInfo tItem = go.GetComponent<OUILuckyInfo>();

        if (tItem != null)
        {
            tItem.Index = realIndex;
            tItem.IsSelect = tInfo.IsSelect;
            tItem.Num = tInfo.Num;
            tItem.Name = tInfo.Name;

            tItem.EvolutionItem = tInfo.EvolutionItem;
            tItem.EvolutionNum = tInfo.EvolutionNum;

            tItem.Text = tInfo.Text;
            tItem.IconName = tInfo.IconName;
            tItem.ModelName = tInfo.ModelName;

            tItem.NowLevel = tInfo.NowLevel;
            tItem.TopLevel = tInfo.TopLevel;

            // These two checks keep mSelected on the widget that shows mSelectIndex. A widget
            // scrolled onto the selected row is adopted, and one scrolled away is released, while
            // the record keeps its IsSelect flag.
            if (mSelected == null && tItem.Index == mSelectIndex)
            {
                Selected = tItem;
            }

            if (mSelected != null && mSelected.Index != mSelectIndex)
            {
                mSelected = null;
            }
        }
    }

    private TUI_UserInfo GetUI()
    {
        return (TUI_UserInfo)ui;
    }

    private bool CheckLevel(rLuckEffect vData)
    {
        if (vData.EvolutionID == 0)
        {
            return true;
        }

        return false;
    }

    private bool CheckAddLuckData(rLuckEffect vData)
    {
        if (vData.Level == 1)
        {
            // A level-1 entry is listed unless its EvolutionID is marked in HeadMark. A higher
            // level needs its own ID marked and its EvolutionID unmarked. For example, Level 2, ID
            // 7, EvolutionID 8 is listed only when mark 7 is above 0 and mark 8 is 0.
            if (vData.EvolutionID == 0 || (vData.EvolutionID != 0 && Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.HeadMark, vData.EvolutionID) == 0))
            {
                return true;
            }
        }
        else
        {
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.HeadMark, vData.ID) > 0)
            {
                if (vData.EvolutionID == 0 || (vData.EvolutionID != 0 && Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.HeadMark, vData.EvolutionID) == 0))
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void SetSelectIndex(int vSelectIndex)
    {
        // The old record is cleared only while its widget is still held. Each record is read,
        // changed and stored back, so the change holds even if rLuckyItem is a value type.
        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            rLuckyItem tInfo = (rLuckyItem)mInfo[mSelectIndex];
            tInfo.IsSelect = false;
            mInfo[mSelectIndex] = tInfo; ;

            mSelected.IsSelect = false;
            mSelected = null;
        }

        rLuckyItem tItem = (rLuckyItem)mInfo[vSelectIndex];
        tItem.IsSelect = true;
        mInfo[vSelectIndex] = tItem;

        mSelectIndex = vSelectIndex;
    }
    public void Rcv_LuckyUp(ushort vID)
    {
        // The record at the current selection is replaced by table entry vID, keeping the old
        // TopLevel. The new record has IsSelect false, so the refreshed widget shows the
        // unselected look while mSelectIndex still points here.
        int tIndex = mSelectIndex;

        rLuckyItem tItem = GetInfo<rLuckyItem>(tIndex);

        rLuckyItem tInfo;

        rLuckEffect tEffect = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vID);

        tInfo = new rLuckyItem(false, tEffect.ID, tEffect.Name, tEffect.InfoStr, tEffect.Icon, tEffect.Model, tEffect.EvolutionItem, tEffect.EvolutionNum, tEffect.Level, tItem.TopLevel);

        mInfo[tIndex] = tInfo;

        OUILuckyInfo tItemTemp = mSelected != null ? mSelected.GetComponent<OUILuckyInfo>() : null;

        if (tItemTemp != null)
        {
            tItemTemp.Index = tIndex;
            tItemTemp.IsSelect = tInfo.IsSelect;
            tItemTemp.Num = tInfo.Num;
            tItemTemp.Name = tInfo.Name;

            tItemTemp.EvolutionItem = tInfo.EvolutionItem;
            tItemTemp.EvolutionNum = tInfo.EvolutionNum;

            tItemTemp.Text = tInfo.Text;
            tItemTemp.IconName = tInfo.IconName;
            tItemTemp.ModelName = tInfo.ModelName;

            tItemTemp.NowLevel = tInfo.NowLevel;
            tItemTemp.TopLevel = tInfo.TopLevel;
        }

    }

    private void SetSelected(OUILuckyInfo vSelected)
    {
        if (mSelected != null && SelectIndex == vSelected.Index)
        {
            return;
        }

        rLuckyItem tInfo;

        // The previous selection is cleared through its widget when one is held, and otherwise
        // through its record alone.
        if (mSelected != null)
        {
            tInfo = (rLuckyItem)mInfo[mSelectIndex];
            tInfo.IsSelect = false;
            mInfo[mSelectIndex] = tInfo;

            mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            tInfo = (rLuckyItem)mInfo[mSelectIndex];
            tInfo.IsSelect = false;
            mInfo[mSelectIndex] = tInfo;
        }

        tInfo = (rLuckyItem)mInfo[vSelected.Index];
        tInfo.IsSelect = true;
        mInfo[vSelected.Index] = tInfo;

        vSelected.IsSelect = true;

        // SelectIndex runs SetSelectIndex while mSelected is still the old widget, which is why
        // mSelected is assigned after it.
        SelectIndex = vSelected.Index;
        mSelected = vSelected;
    }

    public void Add(rLuckyItem vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        // When the base list needs no more widgets, only the record is stored. For a non-repeating
        // wrap, the index range is also widened to cover every record, so 12 records give 0 to 11.
        if (CheckNeedAddItem() == false)
        {
            if (mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = (mInfo.Count - 1);
            }
            return;
        }

        GameObject tItem = UnityEngine.MonoBehaviour.Instantiate(Item) as GameObject;

        // List is set first so a click on the new widget can reach this list. The copies that
        // follow mirror OnUpdateItem.
        OUILuckyInfo tInfoItem = tItem.AddComponent<OUILuckyInfo>();
        tInfoItem.List = this;
        tInfoItem.IsSelect = vInfo.IsSelect;
        tInfoItem.Num = vInfo.Num;
        tInfoItem.Name = vInfo.Name;

        tInfoItem.EvolutionItem = vInfo.EvolutionItem;
        tInfoItem.EvolutionNum = vInfo.EvolutionNum;

        tInfoItem.Text = vInfo.Text;
        tInfoItem.IconName = vInfo.IconName;
        tInfoItem.ModelName = vInfo.ModelName;

        tInfoItem.NowLevel = vInfo.NowLevel;
        tInfoItem.TopLevel = vInfo.TopLevel;

        Add(tInfoItem, vIsSort);
    }

    public void Select(int vIndex)
    {
        SelectIndex = vIndex;

        MoveToItem(vIndex, 10.0f, true);
    }
}
