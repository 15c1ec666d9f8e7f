/*
 * Displays one prize-history row: a time label and a count label, found by child name on wake,
 * cleared, and then set through string properties by the prize list.
 */
using UnityEngine;

public class OUIAskGodPrizeInfo : OUIBaseInfo
{
    // 時間
    private UILabel mDateTime;
    // 次數
    private UILabel mCount;
    /// <summary>
    /// 時間屬性
    /// </summary>
    public string DateTime
    {
        get { return mDateTime.text; }
        set { SetDateTime(value); }
    }

    /// <summary>
    /// 次數屬性
    /// </summary>
    public string Count
    {
        get { return mCount.text; }
        set { SetCount(value); }
    }

    private void Awake()
    {
        base.Awake();

        // Sets the AskGod screen into the base class's UI field when the row wakes.
        UI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
        mDateTime = transform.FindChild("Time").GetComponent<UILabel>();
        mCount = transform.FindChild("Count").GetComponent<UILabel>();

        if (mDateTime != null)
        {
            mDateTime.text = string.Empty;
        }

        if (mCount != null)
        {
            mCount.text = string.Empty;
        }

    }

    /// <summary>
    /// 重新設置時間
    /// </summary>
    /// <param name="vDateTime"></param>
    private void SetDateTime(string vDateTime)
    {
        // The setters do nothing when a label was not found, so a prefab without Time or Count
        // just shows nothing in that field.
        if (mDateTime != null)
        {
            mDateTime.text = vDateTime;
        }
    }

    /// <summary>
    /// 重新設置次數
    /// </summary>
    /// <param name="vCount"></param>
    private void SetCount(string vCount)
    {
        if (mCount != null)
        {
            mCount.text = vCount;
        }
    }
}
