/*
 * Shows one received gift as a row of the gift box list and passes the take request on to the
 * list. SetGift looks the item up by ItemID for its name and shows ItemNum as the count. The
 * button sends the gift's RowID to OUIGiftBoxList.Get, which makes the server call.
 */
using UnityEngine;

/// <summary>
/// One gift in OUIGiftBoxList: the item's name and count, and a button that takes it.
/// </summary>
public class OUIGiftBoxInfo : OUIBaseInfo
{
    private rRcvGift mGift;
    private UILabel mName;
    private UILabel mCount;

    public rRcvGift Gift { get { return mGift; } set { SetGift(value); } }

    protected override void Awake()
    {
        base.Awake();
        mUI_Base = GameInfo.UIMgr.GetUI(eUI.GiftBox);
        mName = transform.Find("Name").GetComponent<UILabel>();
        mCount = transform.Find("Count").GetComponent<UILabel>();
        mUI_Base.OnUIClick(transform.Find("Button_Get").gameObject, Button_Get);
    }

    private void SetGift(rRcvGift vGift)
    {
        mGift = vGift;
        // The item data's Name is turned into display text by GetDataGameString, not shown as
        // stored.
        mName.text = Const_Common.GetDataGameString(GameInfo.DataMgr.Data_ItemData.GetDataByKey(vGift.ItemID).Name);
        mCount.text = vGift.ItemNum.ToString();
    }

    private void Button_Get(object vObject)
    {
        (mList as OUIGiftBoxList).Get(mGift.RowID);
    }
}
