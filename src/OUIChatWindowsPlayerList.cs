/*
 * Keeps the list of private-chat partners: each entry in Info is a rChatPlayerItem, shown by at
 * most six OUIChatWindowsPrivateInfo rows copied from Item. Add appends an entry and makes a row
 * only while fewer than ItemCount exist, and OnUpdateItem copies an entry's ID and name into the
 * row showing it. Select finds or appends the partner, moves the IsSelect mark to it and records
 * its index, which Selected matches against the rows' Index.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of players to chat with privately. Each entry is a rChatPlayerItem; Select picks the
/// partner (adding it when it is not listed yet) and Selected is the item showing that partner.
/// </summary>
public class OUIChatWindowsPlayerList : OUIBaseList
{
    private int mSelectIndex = -1;

    public int SelectIndex { get { return mSelectIndex; } }

    /// <summary>The item that shows the selected player, null while none is selected or shown.</summary>
    public OUIChatWindowsPrivateInfo Selected
    {
        get
        {
            for (int i = 0; i < mContainer.Count; i++)
            {
                // OnUpdateItem sets a row's Index to the entry it shows, so this finds a row only
                // while the selected entry is scrolled into view.
                if (mSelectIndex >= 0 && mContainer[i].gameObject.activeSelf && mContainer[i].Index == mSelectIndex)
                    return (OUIChatWindowsPrivateInfo)mContainer[i];
            }
            return null;
        }
    }

    public rChatPlayerItem[] PlayerAry { set { SetPlayerAry(value); } }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.ChatWindows);
        // Six rows 70 apart from y 175 sit at 175, 105, and so on down to -175, filling the
        // 420-high clip region.
        Bounds = new Vector4(345f, 0f, 680f, 420f);
        Direction = eDirection.Vertical;
        ItemCount = 6;
        ItemHeight = 70f;
        ItemWidth = 680f;
        FixY = 175f;
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rChatPlayerItem vInfo = GetInfo<rChatPlayerItem>(realIndex);
        OUIChatWindowsPrivateInfo vItem = go.GetComponent<OUIChatWindowsPrivateInfo>();
        if (vItem == null)
            return;

        vItem.Index = realIndex;
        vItem.PlayerID = vInfo.PlayerID;
        vItem.Name = vInfo.Name;
    }

    public void Add(rChatPlayerItem vInfo, bool vIsSort = true)
    {
        mInfo.Add(vInfo);
        // Enough rows already exist, so only the wrap range grows to let the new entry be scrolled
        // to.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        GameObject vObj = Instantiate(Item);
        OUIChatWindowsPrivateInfo vItem = vObj.AddComponent<OUIChatWindowsPrivateInfo>();
        vItem.List = this;
        vItem.PlayerID = vInfo.PlayerID;
        vItem.Name = vInfo.Name;
        Add(vItem, vIsSort);
    }

    /// <summary>Selects the player of vInfo, listing it first if needed; vIsMove scrolls to it.</summary>
    public void Select(rChatPlayerItem vInfo, bool vIsMove)
    {
        int vIndex = mInfo.FindIndex(o => ((rChatPlayerItem)o).PlayerID == vInfo.PlayerID);
        if (vIndex < 0)
        {
            Add(vInfo, true);
            vIndex = mInfo.Count - 1;
        }

        // An index past the end of mInfo is skipped.
        if (mSelectIndex >= 0 && mSelectIndex < mInfo.Count)
        {
            rChatPlayerItem vOld = (rChatPlayerItem)mInfo[mSelectIndex];
            vOld.IsSelect = false;
            // Storing the entry back keeps the change if rChatPlayerItem is a value type, whose
            // cast from object yields a copy.
            mInfo[mSelectIndex] = vOld;
        }

        rChatPlayerItem vNew = (rChatPlayerItem)mInfo[vIndex];
        vNew.IsSelect = true;
        mInfo[vIndex] = vNew;
        mSelectIndex = vIndex;

        if (vIsMove)
            MoveToItem(vIndex, 10f, true);
    }

    public void MoveToTop()
    {
        MoveToItem(0, 10f, true);
    }

    public override void Clear()
    {
        base.Clear();
        mSelectIndex = -1;
    }

    private void SetPlayerAry(rChatPlayerItem[] vAry)
    {
        Clear();
        for (int i = 0; i < vAry.Length; i++)
            Add(vAry[i], false);
        // One Reset at the end lays out and binds all rows and sets their drag, instead of one per
        // Add.
        Reset();
    }
}
