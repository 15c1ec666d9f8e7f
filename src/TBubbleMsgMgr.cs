/*
 * Queues floating bubble texts in first-in first-out order for the bubble UI to pull one at a
 * time. AddMsg appends to the tail, and GetMsg or GetItem take and remove the head. The instance
 * registers in GameInfo.BubbleMsgMgr and clears that on Free, which leaves the queue intact.
 */
using UnityEngine;

using System.Collections.Generic;

public class TBubbleMsgMgr
{
    /// <summary>
    /// Cap on queued messages: once 50 are waiting, new ones are dropped rather than old ones
    /// evicted.
    /// </summary>
    const int MaxBubbleCnt = 50;

    private MonoBehaviour mMono;
    private OUIBubble mOUIBubble;

    private List<rUI_BubbleUpMsg> mBubbleList;



    //------------------------------------------------------------------------------------------------------------
    public TBubbleMsgMgr(MonoBehaviour vMono)
    {
        GameInfo.BubbleMsgMgr = this;
        mMono = vMono;
        if (mBubbleList == null)
        {
            mBubbleList = new List<rUI_BubbleUpMsg>();
        }
    }


    public OUIBubble OUIBubble
    {
        get { return mOUIBubble; }
        set { SetBubbleMsg(value); }
    }

    public int ListCount { get { return mBubbleList.Count; } }

    //------------------------------------------------------------------------------------------------------------
    public void Free()
    {
        GameInfo.BubbleMsgMgr = null;
        mMono = null;
    }


    //------------------------------------------------------------------------------------------------------------
    private void SetBubbleMsg(OUIBubble vBubble)
    {
        mOUIBubble = vBubble;
    }



    //------------------------------------------------------------------------------------------------------------
    public void AddMsg(string vStr, string vColorStr = "[FFFF00]", float vScale = 1f)
    {
        // rUI_BubbleUpMsg is a value type, so its fields can be set on this unassigned local, and
        // the list stores a copy.
        rUI_BubbleUpMsg mData;
        // The colour string is prefixed to the text unchanged, with no separator.
        mData.Text = vColorStr + vStr;
        mData.Scale = vScale;

        if (ListCount >= MaxBubbleCnt)    //上限
            return;

        mBubbleList.Add(mData);

    }

    //------------------------------------------------------------------------------------------------------------
    public void Clear()
    {
        if (mBubbleList != null)
            mBubbleList.Clear();
    }


    //------------------------------------------------------------------------------------------------------------
    public string GetMsg()
    {
        if (ListCount == 0) return string.Empty;

        string mTmpStr = mBubbleList[0].Text;
        Remove();

        return mTmpStr;
    }
    public rUI_BubbleUpMsg GetItem()
    {
        rUI_BubbleUpMsg mData;

        // An empty queue gives an empty text with scale 1 instead of throwing.
        if (ListCount == 0)
        {
            mData.Text = string.Empty;
            mData.Scale = 1f;
            return mData;
        }

        mData = mBubbleList[0];
        Remove();

        return mData;
    }

    //------------------------------------------------------------------------------------------------------------
    public void Remove()
    {
        // Throws when the queue is empty, so callers must check ListCount first, as GetMsg and
        // GetItem do.
        mBubbleList.RemoveAt(0);
    }
}
