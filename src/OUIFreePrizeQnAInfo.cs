/*
 * Shows one entry of the prize Q&A text; setting Msg stores the string and writes it into the
 * cached Msg label.
 */
using UnityEngine;

public class OUIFreePrizeQnAInfo : OUIBaseInfo
{
    private UILabel mMsgLabel;
    private string mMsg = string.Empty;

    /// <summary>
    /// 訊息
    /// </summary>
    public string Msg
    {
        get { return mMsg; }
        set { SetMsg(value); }
    }

    /// <summary>
    /// initial info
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
