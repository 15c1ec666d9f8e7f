/*
 * Fills a horizontal, wrapping scroll list of shop cards from an array of rStore records.
 * Assigning StoreAry clears the list, adds every record without sorting, and then calls Reset. Add
 * always stores the record, but it creates a new card object only while the list still needs more
 * visible items. After that the existing cards are recycled: OnUpdateItem rewrites a card's
 * OUISubMapInfo whenever it scrolls to a new data index.
 */
using UnityEngine;

/// <summary>
/// 區域玩法_清單
/// </summary>
public class OUISubMapList : OUIBaseList
{
	#region member
    /// <summary>
    /// Holds the array last assigned through StoreAry. The list draws from mInfo, which SetStoreAry
    /// builds from this array.
    /// </summary>
    private rStore[] mStoreAry = null;                                  // 商店陣列
    #endregion
	
	#region public
    /// <summary>
    /// UI介面
    /// </summary>
    public TUI_SubMap UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// 商店陣列
    /// </summary>
    public rStore[] StoreAry
    {
        get { return this.mStoreAry; }
        set { SetStoreAry(value); }
    }
    #endregion
	
	#region protected
    /// <summary>
    /// Sets up a horizontal list, 680 by 300, with three 230 by 290 items and a FixX of -230 for
    /// repositioning. These values assume the SubMap UI is registered before this Awake runs.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // UI
        mUI = GameInfo.UIMgr.GetUI(eUI.SubMap);

        // 範圍
        Bounds = new Vector4(0, 0, 680, 300);
        // 方向
        Direction = eDirection.Horizontal;
        // 數量
        ItemCount = 3;
        // 項目尺寸
        ItemHeight = 290;
        ItemWidth = 230;
        // 歸位
        FixX = -230;
    }

    /// <summary>
    /// Runs when a recycled card moves to a new data index. It copies the rStore at realIndex into
    /// the card, including Rate.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // Reads entry realIndex of mInfo, which holds the records in the order Add appended them.
        rStore info = this.GetInfo<rStore>(realIndex);

        // 房間按鍵
        OUISubMapInfo comp = go.GetComponent<OUISubMapInfo>();

        if (comp != null)
        {
            // 索引值
            comp.Index = realIndex;
            // 設定
            comp.IsActivity = info.IsActivity;
            comp.RegID = info.RegID;
            comp.CoinRate = info.CoinRate;
            comp.SmallMoney = info.SmallMoney;
            comp.Level = info.Level;
            comp.Vip = info.Vip;
            comp.GameKind = info.GameKind;
            comp.Title = info.ShopName;
            comp.Text = info.Introduction;
            comp.Rate = info.Rate;
        }
    }
    #endregion

    #region private
    /// <summary>
    /// 取得UI
    /// </summary>
    private TUI_SubMap GetUI()
    {
        return (TUI_SubMap)mUI;
    }

    /// <summary>
    /// 設定商店陣列
    /// </summary>
    private void SetStoreAry(rStore[] vStoreAry)
    {
        mStoreAry = vStoreAry;

        // A null array is stored but the existing cards and data are left untouched.
        if (mStoreAry == null)
        return;

        // 清除
        Clear();

        // 加入
        for (int i = 0; i < mStoreAry.Length; i++)
            Add(mStoreAry[i], false);

        // 重新計算
        Reset();
    }
    
    /// <summary>
    /// 加入
    //  vIsSort 是否排序
    /// </summary>
    public void Add(rStore vInfo, bool vIsSort = true)
    {
        // Creates the data list lazily, so Add works even before SetStoreAry has run.
        if (mInfo == null)
            mInfo = new System.Collections.Generic.List<object>();

        mInfo.Add(vInfo);

        // 是否需加入項目
        if (CheckNeedAddItem() == false)
        {
            // 是否可重複
            if (mWrapContent.isRepeat == false)
            {
                // Without repeating, the wrap range is clamped to the data. For example, five
                // records give indices 0 to 4.
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        // Builds a new card from the Item template and attaches OUISubMapInfo at runtime. Its
        // Awake then finds the child widgets before the setters below draw.
        GameObject Data = Instantiate(Item) as GameObject;
        // 房間按鍵
        OUISubMapInfo comp = Data.AddComponent<OUISubMapInfo>();
        // 清單
        comp.List = this;
        // 設定
        comp.IsActivity = vInfo.IsActivity;
        comp.RegID = vInfo.RegID;
        comp.CoinRate = vInfo.CoinRate;
        comp.SmallMoney = vInfo.SmallMoney;
        comp.Level = vInfo.Level;
        comp.Vip = vInfo.Vip;
        comp.GameKind = vInfo.GameKind;
        comp.Title = vInfo.ShopName;
        comp.Text = vInfo.Introduction;

        // 加入項目
        Add(comp, vIsSort);
    }
    #endregion
}
