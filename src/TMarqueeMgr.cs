/*
 * Keeps a first-in first-out queue of marquee items, capped at 200. GetMsg returns the oldest
 * item's text and removes that item. The constructor registers the instance in
 * GameInfo.MarqueeMgr, and Free clears that entry. The OUIMarquee property only stores the display
 * object, which Clear empties together with the queue.
 */
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

public class TMarqueeMgr
{
    #region variable
    private const int MaxMarqueeCnt = 200;
    private MonoBehaviour mMono;
    private OUIMarquee mOUIMarquee = null;
    private List<rMarqueeItem> mMarqueeList = null;
    #endregion

    #region method
    public TMarqueeMgr(MonoBehaviour vMono)
    {
        GameInfo.MarqueeMgr = this;
        this.mMono = vMono;

        if (this.mMarqueeList == null)
        {
            this.mMarqueeList = new List<rMarqueeItem>();
        }
    }

    /**
     * <summary>走馬燈 UI</summary>
     * */
    public OUIMarquee OUIMarquee
    {
        get { return this.mOUIMarquee; }
        set { SetMarquee(value); }
    }

    /**
     * <summary>走馬燈顯示歷史記錄</summary>
     * */
    public int ListCount  
    {
        get { return this.mMarqueeList.Count; }
    }

    public void Free()
    {
        GameInfo.MarqueeMgr = null;
        this.mMono = null;
    }

    /**
     * <summary>設定走馬燈 UI</summary>
     * <param name="vMarquee">走馬燈 UI (OUIMarquee)</param>
     * */
    private void SetMarquee(OUIMarquee vMarquee)
    {
        this.mOUIMarquee = vMarquee;
    }

    /**
     * <summary>加入訊息到走馬燈佇列中</summary>
     * <param name="vItem">加入歷史訊息 (rMarqueeItem)</param>
     * */
    public void AddMsg(rMarqueeItem vItem)
    {
        // At the cap new items are dropped; older ones are never pushed out.
        if (this.ListCount >= MaxMarqueeCnt)
        {
            return;
        }
        this.mMarqueeList.Add(vItem);
    }

    /**
    * <summary>清除走馬燈資訊</summary>
    * */
    public void Clear()
    {
        if (this.mMarqueeList != null)
        {
            this.mMarqueeList.Clear();
        }

        if (this.mOUIMarquee != null)
        {
            this.mOUIMarquee.Clear();
        }
    }

    /**
     * <summary>取得佇列中的歷史訊息</summary>
     * */
    public string GetMsg()
    {
        if (this.ListCount == 0)
        {
            return string.Empty;
        }

        string vStrMsg = mMarqueeList[0].Text;
        this.Remove();

        return vStrMsg;
    }

    /**
     * <summary>移除佇列中的第一筆訊息</summary>
     * */
    public void Remove()
    {
        // List.RemoveAt throws on an empty list; GetMsg checks the count before calling this.
        mMarqueeList.RemoveAt(0);
    }
    #endregion
}
