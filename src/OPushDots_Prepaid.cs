/*
 * Shows the player's money and bet. Awake caches three labels, blanks the prepaid and bet text and
 * hides both of those groups. SetBetMoney shows them at fixed positions only for a nonzero bet,
 * while the current-money label that SetNowMoney writes is never moved.
 */
using UnityEngine;

public class OPushDots_Prepaid : MonoBehaviour
{
    #region 欄位宣告
    private UILabel mPrepaid;
    private UILabel mNowMoney;
    private UILabel mBetMoney;
    private GameObject mPrepaid_Obj;
    private GameObject mBetMoney_Obj;

    /// <summary>
    /// On-screen positions for the two groups; hiding moves them to y=10000 instead.
    /// </summary>
    private Vector3 mPrePaid_Pos = new Vector3(183, -190, 0);
    private Vector3 mBetMoney_Pos = new Vector3(5, -190, 0);
    #endregion

    #region 實作函式
    private void Awake()
    {
        mPrepaid_Obj = transform.FindChild("PrePaidMoney").gameObject;
        mBetMoney_Obj = transform.FindChild("BetMoney").gameObject;

        mPrepaid = transform.FindChild("PrePaidMoney/Money").GetComponent<UILabel>();
        mNowMoney = transform.FindChild("NowMoney/Value").GetComponent<UILabel>();
        mBetMoney = transform.FindChild("BetMoney/Value").GetComponent<UILabel>();

        Clear();
        BetNum_DisAppear();
    }

    public void BetNum_Appear()
    {
        mPrepaid_Obj.transform.localPosition = mPrePaid_Pos;
        mBetMoney_Obj.transform.localPosition = mBetMoney_Pos;
    }
    public void BetNum_DisAppear()
    {
        mPrepaid_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
        mBetMoney_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    /// <summary>
    /// A zero bet hides both groups, but the labels are still written; for example, (0, 50) leaves
    /// "50" in the hidden prepaid label.
    /// </summary>
    public void SetBetMoney(int vMoney,int vPrePaid)
    {
        if (vMoney == 0)
        {
            BetNum_DisAppear();
        }
        else
        {
            BetNum_Appear();
        }

        mPrepaid.text = vPrePaid.ToString();
        mBetMoney.text = vMoney.ToString();
    }
    public void SetNowMoney(int vMoney)
    {
        mNowMoney.text = vMoney.ToString();
    }
    /// <summary>
    /// The current-money label is left untouched.
    /// </summary>
    public void Clear()
    {
        mPrepaid.text = string.Empty;
        mBetMoney.text = string.Empty;
    }
    public void Free()
    {
        mPrepaid_Obj = null;
        mBetMoney_Obj = null;
        mPrepaid = null;
        mNowMoney = null;
        mBetMoney = null;
    }
    #endregion
}
