/*
 * Builds a horizontal scrolling list of store cards from the market table, keeping only version 1,
 * kind 6 records that the table's on/off check accepts. Each record is stored as row data. Add
 * clones a new OUIMyCardInfo only when the base list needs another pooled row. OnUpdateItem
 * rebinds a pooled row to the record at realIndex, setting Kind last so the card refreshes from
 * the fields already assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUIMyCardList : OUIBaseList
{
    /// <summary>
    /// 設定UI
    /// </summary>
    public TUI_MyCard UI { get { return GetUI(); } }

    /// <summary>
    /// 設定初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        UI_BASE = GameInfo.UIMgr.GetUI(eUI.MyCard);
        Bounds = new Vector4(-100f, 0f, 750f, 450f);
        Direction = eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 396f;
        ItemWidth = 236f;
        FixX = -350f;
        // Integer division gives 130.
        FixY = 260/2;   
    }

    /// <summary>
    /// 開始更新
    /// </summary>
    protected override void Start()
    {
        SetData();
    }

    /// <summary>
    /// 執行更新
    /// </summary>
    /// <param name="go">Item</param>
    /// <param name="wrapIndex">包裝遊標</param>
    /// <param name="realIndex">實際遊標</param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rMarket vInfo = this.GetInfo<rMarket>(realIndex);
        OUIMyCardInfo vItem = go.GetComponent<OUIMyCardInfo>();
        vItem.Index = realIndex;
        vItem.GoodsID = vInfo.ID;
        vItem.Status = vInfo.StatusKind;
        vItem.RequireID = vInfo.RequireObj;
        vItem.RequireCount = vInfo.RequireNum;
        vItem.ItemCount = vInfo.ObjNum;
        vItem.ItemID = vInfo.ObjID;
        vItem.IAPObj = vInfo.IAPObj;
        vItem.RequireStr = vInfo.RequireStr;
        vItem.HintStr = vInfo.Explanation;
        vItem.Kind = vInfo.Kind;//rMarket遊戲種類
        // EffectNum is set only on rebinding: row 0 gets 3 and row 2 gets 9.
        vItem.EffectNum = (realIndex + 1) * 3;

    }

    private TUI_MyCard GetUI()
    {
        return (TUI_MyCard)UI_BASE;
    }

    private void SetData()
    {
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            rMarket vInfo = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            // Records of any other version or kind are skipped before the on/off check.
            if (vInfo.Version != 1) continue;
            if (vInfo.Kind != 6) continue;

            if (GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(vInfo))
            {
                // Records are added unsorted so they keep table order, and Reset runs once after
                // the loop.
                Add(vInfo, false);
            }
        }

        Reset();
    }

    public void Add(rMarket vInfo, bool vIsSort = true)
    {
        
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        // When no new row is needed, the record is kept only as data. For a non-repeating wrap the
        // index range is widened to 0..Count-1 so the record can be scrolled to; for example, five
        // records give 0..4.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // Otherwise a new row is cloned from the Item template and bound like OnUpdateItem,
        // without Index or EffectNum, then handed to the base Add overload.
        GameObject vNew = GameObject.Instantiate(Item) as GameObject;
        OUIMyCardInfo vItem = vNew.AddComponent<OUIMyCardInfo>();
        vItem.List = this;
        vItem.GoodsID = vInfo.ID;
        vItem.Status = vInfo.StatusKind;
        vItem.RequireID = vInfo.RequireObj;
        vItem.RequireCount = vInfo.RequireNum;
        vItem.ItemCount = vInfo.ObjNum;
        vItem.ItemID = vInfo.ObjID;
        vItem.IAPObj = vInfo.IAPObj;
        vItem.RequireStr = vInfo.RequireStr;
        vItem.HintStr = vInfo.Explanation;
        vItem.Kind = vInfo.Kind;//rMarket遊戲種類

        Add(vItem, vIsSort);
    }
}
