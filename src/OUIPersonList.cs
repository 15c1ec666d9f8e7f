/*
 * Lists personal records in a vertical scroll of six pooled rows, each 40 units high. SetPersonAry
 * fills the row data, Add clones a new OUIPersonInfo row only when the base list needs one, and
 * OnUpdateItem rebinds pooled rows to the record at realIndex.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUIPersonList : OUIBaseList
{
    /// <summary>
    /// 個人資料
    /// </summary>
    public rPerson[] PersonAry { get { return mPersonAry; } set { SetPersonAry(value); } }


    /// <summary>
    /// 設定初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        UI_BASE = GameInfo.UIMgr.GetUI(eUI.UserInfo);
        Bounds = new Vector4(0f, 0f, 500f, 250f);
        Direction = eDirection.Vertical;
        ItemCount = 6;
        ItemHeight = 40f;
        ItemWidth = 480f;
        FixY = 100f;
    }

    /// <summary>
    /// 執行更新
    /// </summary>
    /// <param name="go">Item</param>
    /// <param name="wrapIndex">包裝遊標</param>
    /// <param name="realIndex">實際遊標</param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        // The recycled row gets ColorCode here too, so rebound rows show the colour code of
        // the record they are bound to.
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rPerson vInfo = this.GetInfo<rPerson>(realIndex);
        OUIPersonInfo vItem = go.GetComponent<OUIPersonInfo>();
        // Rows without an OUIPersonInfo component are left unchanged.
        if (vItem != null)
        {
            vItem.Index = realIndex;
            vItem.ColorCode = vInfo.ColorCode;
            vItem.Title = vInfo.Title;
            vItem.Text = vInfo.Text;
            vItem.Value = vInfo.Value;
            vItem.IconName = vInfo.IconName;
            // Kind goes last because its setter copies Text into the displayed label.
            vItem.Kind = vInfo.Kind;
        }
    }
    private rPerson[] mPersonAry;

    /// <summary>
    /// 設定個人資料
    /// </summary>
    /// <param name="vPersonAry"></param>
    private void SetPersonAry(rPerson[] vPersonAry)
    {
        // Once an array is stored, later assignments are ignored and the rows stay as they are.
        if (mPersonAry != null) return;

        mPersonAry = vPersonAry;

        // Clears the existing rows, adds every record unsorted, then calls Reset once.
        Clear();
        for (int i = 0; i < mPersonAry.Length; i++)
        {
            Add(mPersonAry[i], false);
        }

        Reset();
    }

    /// <summary>
    /// 添加
    /// </summary>
    /// <param name="vInfo">物件</param>
    /// <param name="vIsSort">是否以排列 (default:true)</param>
    public void Add(rPerson vInfo,bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        // If the pool already has enough rows, the record is kept only as data, and a
        // non-repeating wrap gets its index range widened to cover every record.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // A new row is cloned from Item, bound in the same order as OnUpdateItem, and passed to
        // the base Add overload.
        GameObject vNew = GameObject.Instantiate(Item) as GameObject;
        OUIPersonInfo vItem = vNew.AddComponent<OUIPersonInfo>();
        vItem.List = this;
        vItem.ColorCode = vInfo.ColorCode;
        vItem.Title = vInfo.Title;
        vItem.Text = vInfo.Text;
        vItem.Value = vInfo.Value;
        vItem.IconName = vInfo.IconName;
        vItem.Kind = vInfo.Kind;
        Add(vItem, vIsSort);
    }
}
