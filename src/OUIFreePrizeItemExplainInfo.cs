/*
 * Shows one wrapped line of a prize's explanation text; the list sets Msg, which is stored and
 * written into the cached Msg label.
 */
using UnityEngine;

public class OUIFreePrizeItemExplainInfo : OUIBaseInfo
{
    private string mMsg = string.Empty;
    private UILabel mMsgLabel;

    /// <summary>
    /// 訊息
    /// </summary>
    public string Msg
    {
        get { return mMsg; }
        set { SetMsg(value); }
    }

    /// <summary>
    /// initial list
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);

        mMsgLabel = transform.Find("Msg").GetComponent<UILabel>();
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
    /// 設定訊息
    /// </summary>
    /// <param name="vMsg"></param>
    private void SetMsg(string vMsg)
    {
        mMsg = vMsg;

        // Msg set before the label is cached is stored but not displayed.
        if (mMsgLabel != null)
        {
            mMsgLabel.text = mMsg;
        }
    }
}
