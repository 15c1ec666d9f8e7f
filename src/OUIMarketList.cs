/*
 * Runs the shop's market list of rMarketSet records. Setting Kind resets the shop list and
 * rebuilds this list from the Const_Market.MARKETSET entries of that kind. Each Add can preselect
 * a row, and selecting a row passes its Num to UI.ShopList.Kind, so the market choice drives the
 * shop list. Selection is held both as IsSelect in the records and as the mSelected widget with
 * mSelectIndex.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class OUIMarketList : OUIBaseList
{
    private int mKind = 0;
    /// <summary>
    /// Num names the market row that Add preselects, so it only takes effect if it is set before
    /// Kind triggers the rebuild.
    /// </summary>
    private int mNum = 0;
    private OUIMarketInfo mSelected = null;
    private int mSelectIndex = -1;

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    public int Num
    {
        get { return mNum; }
        set { SetNum(value); }
    }

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }
    
    public OUIMarketInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

	protected override void Awake()
    {
        base.Awake();

        ui = GameInfo.UIMgr.GetUI(eUI.Shop);

        Bounds = new Vector4(0.0f, 0.0f, 185.0f, 400.0f);

        Direction = eDirection.Vertical;
        ItemCount = 8;
        ItemHeight = 62.0f;
        ItemWidth = 178.0f;
        FixX = -296.0f;
        FixY = 170.0f;
    }


	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rMarketSet tInfo = GetInfo<rMarketSet>(realIndex);

        OUIMarketInfo tItem = go.GetComponent<OUIMarketInfo>();

        if (tItem != null)
        {
            tItem.Index = realIndex;
            tItem.IsSelect = tInfo.IsSelect;
            // Kind comes from the list, not from the record.
            tItem.Kind = mKind;
            tItem.Num = tInfo.MarketNum;
            tItem.Name = tInfo.Name;
        }
    }

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)ui;
    }

    private void SetKind(int vKind)
    {
        mKind = vKind;

        // The old selection is forgotten and the shop list is reset to Kind 0 before the rebuild.
        mSelectIndex = -1;
        mSelected = null;

        if (UI.ShopList != null)
        {
            UI.ShopList.Kind = 0;
        }
        
        #region TEST
        Clear();

        for (int i = 0; i < Const_Market.MARKETSET.Length; i++)
        {
            if (mKind != Const_Market.MARKETSET[i].Kind)
            {
                continue;
            }

            Add(Const_Market.MARKETSET[i], false);
        }
        #endregion

        Reset();
    }

    private void SetNum(int vNum)
    {
        mNum = vNum;
    }

    private void SetSelectIndex(int vSelectIndex)
    {
        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            rMarketSet tInfo = (rMarketSet)mInfo[mSelectIndex];
            tInfo.IsSelect = false;
            mInfo[mSelectIndex] = tInfo; ;

            mSelected.IsSelect = false;
            mSelected = null;
        }
        else if (mSelected == null && mSelectIndex != -1 && mSelectIndex != vSelectIndex)
        {
            rMarketSet tInfo = (rMarketSet)mInfo[mSelectIndex];
            tInfo.IsSelect = false;
            mInfo[mSelectIndex] = tInfo;
        }

        rMarketSet tItem = (rMarketSet)mInfo[vSelectIndex];
        tItem.IsSelect = true;
        mInfo[vSelectIndex] = tItem;

        mSelectIndex = vSelectIndex;
    }

    private void SetSelected(OUIMarketInfo vSelected)
    {
        rMarketSet tInfo;

        if (mSelected != null)
        {
            tInfo = (rMarketSet)mInfo[mSelectIndex];
            tInfo.IsSelect = false;
            mInfo[mSelectIndex] = tInfo;

            mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            tInfo = (rMarketSet)mInfo[mSelectIndex];
            tInfo.IsSelect = false;
            mInfo[mSelectIndex] = tInfo;
        }

        tInfo = (rMarketSet)mInfo[vSelected.Index];
        tInfo.IsSelect = true;
        mInfo[vSelected.Index] = tInfo;

        vSelected.IsSelect = true;

        mSelectIndex = vSelected.Index;
        mSelected = vSelected;

        // Every selection, including the automatic one in Add, sets the shop list's Kind to this
        // row's market number.
        UI.ShopList.Kind = mSelected.Num;
    }

    public void Add(rMarketSet vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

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

        OUIMarketInfo tInfoItem = tItem.AddComponent<OUIMarketInfo>();
        tInfoItem.List = this;
        tInfoItem.IsSelect = vInfo.IsSelect;
        tInfoItem.Kind = mKind;
        tInfoItem.Num = vInfo.MarketNum;
        tInfoItem.Name = vInfo.Name;
        
        Add(tInfoItem, vIsSort);

        // Only rows that get a widget are preselected. If nothing is selected, Info holds one
        // entry and Num is 0, the new row is selected. Otherwise the row is selected when its
        // MarketNum equals Num, so Num 3 picks the row with MarketNum 3.
        if(Selected == null && Info.Count == 1 && Num == 0)
        {
            Selected = tInfoItem;
        }
        else if(tInfoItem.Num == Num)
        {
            Selected = tInfoItem;
        }
    }
}
