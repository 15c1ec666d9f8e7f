/*
 * Splits an item array into groups of three and shows each group as one OUIPopInfo row in a
 * vertical scroll list. SetItemAry builds the groups and adds them as row data. Add clones a new
 * row only when the base list needs one. OnUpdateItem rebinds pooled rows to the group at
 * realIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUIPopList : OUIBaseList
{
    private TManItem[] mItemAry;

    /// <summary>
    /// 道具資料
    /// </summary>
    public TManItem[] ItemAry { get { return mItemAry; } set { SetItemAry(value); } }


    /// <summary>
    /// 設定初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        UI_BASE = GameInfo.UIMgr.GetUI(eUI.Item);
        Bounds = new Vector4(0, 15, 1000, 265);
        Direction = eDirection.Vertical;
        ItemCount = 4;
        ItemHeight = 166f;
        ItemWidth = 350f;
        FixY = 65.5f;
        transform.localPosition = new Vector3(-130f, 0f, 0f);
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

        // On rebinding, the row's index and gifts are updated from the data at realIndex.
        TManItem[] vInfo = this.GetInfo<TManItem[]>(realIndex);
        OUIPopInfo vItem = go.GetComponent<OUIPopInfo>();
        if (vItem != null)
        {
            vItem.Index = realIndex;
            vItem.SetItemInfo(vInfo);
        }
    }

    /// <summary>
    /// 設定道具資料
    /// </summary>
    /// <param name="vItemAry"></param>
    private void SetItemAry(TManItem[] vItemAry)
    {
        mItemAry = vItemAry;
        // A null array is stored, but the existing rows are left in place.
        if (mItemAry == null) return;

        Clear();
        //一次顯示三種道具
        int num = vItemAry.Length;
        int index = 0;
        // num counts the items still to place and index points at the next one to copy. Each pass
        // takes three items or the remainder; for example, seven items give groups of 3, 3 and 1
        // as num goes 7, 4, 1, -2.
        while (num > 0)
        {
            //計算每次顯示的道具數量
            TManItem[] t_vItemAry = null;
            if (num >= 3)
            {
                t_vItemAry = new TManItem[3];
                for (int i = 0; i < 3; i++)
                {
                    t_vItemAry[i] = vItemAry[index];
                    index++;
                }
            }
            else
            {
                t_vItemAry = new TManItem[num];
                for (int i = 0; i < num; i++)
                {
                    t_vItemAry[i] = vItemAry[index];
                    index++;
                }
            }
            // Groups are added unsorted so they keep array order; an empty array adds none before
            // Reset.
            Add(t_vItemAry, false);
            num -= 3;
        }

        Reset();
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="vInfo">物件</param>
    /// <param name="vIsSort">是否以排列 (default:true)</param>
    public void Add(TManItem[] vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        // If the pool has enough rows, the group stays data only, and a non-repeating range is
        // widened to 0..Count-1.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        GameObject vNew = GameObject.Instantiate(Item) as GameObject;
        OUIPopInfo vItem = vNew.AddComponent<OUIPopInfo>();
        vItem.List = this;
        // A new row is cloned from Item and filled through SetItemInfo, which lays out its gift
        // slots for the group size.
        vItem.SetItemInfo(vInfo);
        Add(vItem, vIsSort);
    }
}
