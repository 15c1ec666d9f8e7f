/*
 * Shows one prize record row with four labels: date, machine, prize item and money amount. Awake
 * finds each child label and blanks it. Each string property stores its value and writes it to the
 * matching label when that label exists, so the stored value is kept even if a label is missing.
 */
using UnityEngine;

public class OUIPrizeRecordInfo : OUIBaseInfo
{
    private UILabel mUIDate;
    private UILabel mUIMachine;
    private UILabel mUIPrizeItem;
    private UILabel mUIMoney;

    private string mDate = string.Empty;
    private string mMachine = string.Empty;
    private string mPrizeItem = string.Empty;
    private string mMoney = string.Empty;

    /// <summary>
    /// 時間
    /// </summary>
    public string Date { get { return mDate; } set { SetDate(value); } }

    /// <summary>
    /// 機台名稱
    /// </summary>
    public string Machine { get { return mMachine; } set { SetMachine(value); } }

    /// <summary>
    /// 道具名稱
    /// </summary>
    public string PrizeItem { get { return mPrizeItem; } set { SetPrizeItem(value); } }

    /// <summary>
    /// 獲得金額
    /// </summary>
    public string Money { get { return mMoney; } set { SetMoney(value); } }

    /// <summary>
    /// 設定初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        UI_BASE = GameInfo.UIMgr.GetUI(eUI.SlotDataInfo);

        mUIDate = transform.Find("Date").GetComponent<UILabel>();
        // Labels start blank, so a newly cloned row shows nothing until its setters run.
        if (mUIDate != null)
        {
            mUIDate.text = string.Empty;
        }

        mUIMachine = transform.Find("Machine").GetComponent<UILabel>();
        if (mUIMachine != null)
        {
            mUIMachine.text = string.Empty;
        }

        // 獎項目
        mUIPrizeItem = transform.Find("PrizeItem").GetComponent<UILabel>();
        // Uses Unity's object truth test, which is false for a missing component, matching the !=
        // null checks on the other labels.
        if (mUIPrizeItem)
        {
            mUIPrizeItem.text = string.Empty;
        }

        // 轉大獎金額
        mUIMoney = transform.Find("Money").GetComponent<UILabel>();
        if (mUIMoney != null)
        {
            mUIMoney.text = string.Empty;
        }
    }

    /// <summary>
    /// 設定排列順序
    /// </summary>
    /// <param name="vIndex"></param>
    protected override void SetIndex(int vIndex)
    {
        // Only the base index handling runs; these rows have no alternating background.
        base.SetIndex(vIndex);
        
    }

    /// <summary>
    /// 設定時間
    /// </summary>
    /// <param name="vDate"></param>
    private void SetDate(string vDate)
    {
        // The value is stored even when the label is missing, so Date still returns it.
        mDate = vDate;
        if (mUIDate != null)
        {
            mUIDate.text = vDate;
        }
    }

    /// <summary>
    /// 設定機台
    /// </summary>
    /// <param name="vMachine"></param>
    private void SetMachine(string vMachine)
    {
        mMachine = vMachine;
        if (mUIMachine != null)
        {
            mUIMachine.text = vMachine;
        }
    }

    /// <summary>
    /// 設定道具
    /// </summary>
    /// <param name="vPrizeItem"></param>
    private void SetPrizeItem(string vPrizeItem)
    {
        mPrizeItem = vPrizeItem;
        if (mUIPrizeItem != null)
        {
            mUIPrizeItem.text = vPrizeItem;
        }
    }

    /// <summary>
    /// 設定獲得金額
    /// </summary>
    /// <param name="vMoney"></param>
    private void SetMoney(string vMoney)
    {
        mMoney = vMoney;
        if (mUIMoney != null)
        {
            mUIMoney.text = vMoney;
        }
    }
}
