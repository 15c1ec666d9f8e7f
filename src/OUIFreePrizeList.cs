/*
 * Lists the exchange-shop prizes in a horizontal recycling scroll view. Setting Kind rebuilds the
 * list from the shop UI's ExchangeList, keeping only entries whose SelectKind matches, or all
 * entries when Kind is zero or less. Slots are created through the hiding Add and refilled in
 * OnUpdateItem when scrolled, and both paths set each card's DataIdx and SerialID before its
 * IsLimit and RemainNum, since the card's RemainNum setter depends on them.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIFreePrizeList : OUIBaseList
{
    private int mKind;
    private OUIFreePrizeInfo mSelected;
    /// <summary>
    /// Starts at -1 and is set to 1 each time SetKind rebuilds the list.
    /// </summary>
    private int mSelectIndex = -1;

    /// <summary>
    /// UI指標
    /// </summary>
    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// 種類
    /// </summary>
    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    /// <summary>
    /// initial Ｌist
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        Bounds = new Vector4(0, 0, 750, 380);
        Direction = eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 360;
        ItemWidth = 250;
        FixX = -250;
        FixY = 130;
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        rSendClientData vData = GetInfo<rSendClientData>(realIndex);
        OUIFreePrizeInfo vItemInfo = go.GetComponent<OUIFreePrizeInfo>();
        if (vItemInfo != null)
        {
            vItemInfo.Index = realIndex;
            vItemInfo.DataIdx = vData.DataIdx;
            vItemInfo.SerialID = vData.Serial;
            vItemInfo.LimitLevel = vData.LimitLevel;
            // Example with limit 5 and 2 exchanged: the card shows 3 remaining. Without a limit,
            // RemainNum carries the converted count, which the card shows as the second number of
            // its counter.
            if (vData.LimitNum > 0)
            {
                vItemInfo.IsLimit = true;
                vItemInfo.RemainNum = vData.LimitNum - vData.ConvertedNum;
            }
            else
            {
                vItemInfo.IsLimit = false;
                vItemInfo.RemainNum = vData.ConvertedNum;
            }
        }
    }

    /// <summary>
    /// 取得UI
    /// </summary>
    /// <returns></returns>
    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI;
    }

    /// <summary>
    /// 設定種類
    /// </summary>
    /// <param name="vKind"></param>
    private void SetKind(int vKind)
    {
        mKind = vKind;
        Clear();

        mSelectIndex = 1;

        for (int i = 0; i < UI.ExchangeList.Count; i++)
        {
            rSendClientData vData = UI.ExchangeList[i];
            if (mKind > 0)
            {
                if (vData.SelectKind == mKind)
                {
                    Add(vData, false);
                }
            }
            else
            {
                Add(vData, false);
            }
        }

        Reset();

        // After rebuilding, a UICenterOnChild component is added to Container.
        if (transform.Find("Container").gameObject != null)
        {
            transform.Find("Container").gameObject.AddComponent<UICenterOnChild>();
        }
       
    }

    /// <summary>
    /// 新增項目
    /// </summary>
    /// <param name="vInfo"></param>
    public new void Add(rSendClientData vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new List<object>();
        mInfo.Add(vInfo);
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }
        GameObject vSlot = GameObject.Instantiate(Item) as GameObject;
        OUIFreePrizeInfo vInfoSlot = vSlot.AddComponent<OUIFreePrizeInfo>();
        vInfoSlot.List = this;
        vInfoSlot.DataIdx = vInfo.DataIdx;
        vInfoSlot.SerialID = vInfo.Serial;

        if (vInfo.LimitNum > 0)
        {
            vInfoSlot.IsLimit = true;
            vInfoSlot.RemainNum = vInfo.LimitNum - vInfo.ConvertedNum;
        }
        else
        {
            vInfoSlot.IsLimit = false;
            vInfoSlot.RemainNum = vInfo.ConvertedNum;
        }

        Add(vInfoSlot, vIsSort);
    }
}
