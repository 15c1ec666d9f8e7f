/*
 * Writes the table's bet limits to the BetInfo label.
 */
using UnityEngine;

public class OPushDots_TableInfo : MonoBehaviour
{
    #region 欄位宣告
    private UILabel mBetInfo;
    #endregion

    #region 事件函式
    private void Awake()
    {
        mBetInfo = transform.FindChild("BetInfo").GetComponent<UILabel>();
    }

    public void SetBetInfo(int vMin, int vMax)
    {
        // The maximum comes first; for example, min 10 and max 500 show "500/10".
        string text = string.Format("{0}/{1}", vMax, vMin);
        mBetInfo.text = text;
    }

    public void Free()
    {
        mBetInfo = null;
    }
    #endregion
}
