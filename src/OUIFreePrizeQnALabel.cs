/*
 * Shows one of three Q&A text pages. Setting Page to 1, 2 or 3 sets SerialID to the same value,
 * which looks up a localized string offset from QnANum and resets the scroll view to its start.
 */
using UnityEngine;

public class OUIFreePrizeQnALabel : MonoBehaviour
{
    /// <summary>
    /// Base string ID; page n reads ID QnANum + n - 1.
    /// </summary>
    public int QnANum = 45678; //想要用的id前面第八碼都一樣所以實際碼利用指定來add數值
    private int mPage;
    private int mSerialID;
    private UILabel mLebel;

    /// <summary>
    /// 頁數
    /// </summary>
    public int Page
    {
        get { return mPage; }
        set { SetPage(value); }
    }

    /// <summary>
    /// serial ID
    /// </summary>
    public int SerialID
    {
        get { return mSerialID; }
        set { SetSerialID(value); }
    }

    /// <summary>
    /// initial QnA的個人訊息
    /// </summary>
    protected void Awake()
    {
        mLebel = transform.Find("Label").GetComponent<UILabel>();
    }

    private void SetPage(int vPage)
    {
        mPage = vPage;
        // Page values outside 1–3 are stored, but the displayed text is left unchanged.
        switch (mPage)
        {
            case 1:
            case 2:
            case 3:
            SerialID = vPage;
            break;
        }
    }


    /// <summary>
    /// 設定serial
    /// </summary>
    /// <param name="vSerialID"></param>
    private void SetSerialID(int vSerialID)
    {
        mSerialID = vSerialID;

        // Example: page 2 reads string 45678 + 2 - 1 = 45679.
        string text = Const_Common.GetDataString(QnANum + SerialID-1);
        mLebel.text = text;
        transform.GetComponent<UIScrollView>().ResetPosition();
    }
}
