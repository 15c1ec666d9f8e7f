/*
 * Displays the full explanation text of an exchange record in a single label and resets the
 * surrounding scroll view to its start.
 */
using UnityEngine;

public class OUIFreePrizeItemExplainLabel : MonoBehaviour
{
    private int mSerialID;
    private UILabel mLebel;

    /// <summary>
    /// serial ID
    /// </summary>
    public int SerialID
    {
        get { return mSerialID; }
        set { SetSerialID(value); }
    }

    /// <summary>
    /// initial exchange item explain label
    /// </summary>
    protected void Awake()
    {
        mLebel = transform.Find("Label").GetComponent<UILabel>();
        // A fixed width of 435 makes long explanations wrap inside the scroll area.
        mLebel.width = 435;
    }

        /// <summary>
        /// 設定serial
        /// </summary>
        /// <param name="vSerialID"></param>
    private void SetSerialID(int vSerialID)
    {
        mSerialID = vSerialID;

        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);
        string text = Const_Common.GetDataGameString(vData.Detail);
        mLebel.text = text;
        // Reset after every text change so a new explanation starts scrolled to its beginning.
        transform.GetComponent<UIScrollView>().ResetPosition();
    }
}
