/*
 * Holds a horizontal scrolling row of drawn bingo balls, with the newest ball at the left. Add
 * stops all ball animations and calls ResetPos to line the existing balls up, newest at x 0. It
 * then creates the new ball one slot left of the origin and widens the wrap range. MoveAllItem
 * then tweens every ball one slot right over one second and plays each ball's animation, which
 * slides the new ball into slot 0. The drag, momentum and stop callbacks call BoundsControl, which
 * springs the panel back when it is pulled past either end.
 */
using UnityEngine;
using System;

public class OUIBingoBallList : OUIBaseList
{
    public SpringPanel SprPanel;
    public GameObject BallList_Obj;

    public Vector3 mStartPos = Vector3.zero;

    protected override void Awake()
    {
        base.Awake();

        if (mInfo == null)
            mInfo = new System.Collections.Generic.List<object>();
                
        mUI = GameInfo.UIMgr.GetUI(eUI.Bingo);
        
        // Nine items 76 wide fill most of the 700-unit width. BoundsControl uses ItemCount and
        // ItemWidth to find how far the row can scroll.
        Bounds = new Vector4(0, 0, 700, 100);
        Direction = eDirection.Horizontal;
        ItemCount = 9;
        ItemHeight = 76;
        ItemWidth = 76;
        FixX = 0;
    }
    public void Add(int vNumber)
    {
        // This also turns every item active again before the positions are reset.
        StopBallAmin();

        if (mInfo == null)
            mInfo = new System.Collections.Generic.List<object>();

        ResetPos();

        GameObject obj = GameObject.Instantiate(Item);
        OUIBingoBallInfo Info = obj.AddComponent<OUIBingoBallInfo>();

        Info.List = this;
        Info.Value = vNumber;

        mContainer.Add(Info);
        // The new ball goes at the end of mContainer, so its index is Count − 1. ToString("D4")
        // then names it with four digits, such as 0007.
        int Index = mContainer.Count - 1;

        Info.ID = Index;
        Info.Index = Index;
                  
        Info.transform.name = Index.ToString("D4");
        Info.transform.parent = mWrapContent.transform;
        // The ball starts at −ItemWidth, one slot left of slot 0. It only reaches slot 0 when
        // MoveAllItem shifts every item right.
        Info.transform.localPosition = new Vector3(-ItemWidth, 0, 0);
        Info.transform.localEulerAngles = new Vector3(0, 0, 0);
        Info.transform.localScale = new Vector3(1, 1, 1);
        Info.AminEnabled(false);

        // When the content does not repeat, the range 0..Index keeps every added ball inside the
        // wrap range.
        if (!mWrapContent.isRepeat)
        {
            mWrapContent.minIndex = 0;
            mWrapContent.maxIndex = Index;
        }

        HandleItemDrag();
    }
    public void MoveAllItem()
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            float x = mContainer[i].transform.localPosition.x;
            float y = mContainer[i].transform.localPosition.y;
            float z = mContainer[i].transform.localPosition.z;
            mContainer[i].transform.gameObject.SetActive(true);

            TweenPosition.Begin(mContainer[i].transform.gameObject, 1.0f, new Vector3(x + ItemWidth, y, z));

            OUIBingoBallInfo obj = (OUIBingoBallInfo)mContainer[i];
            obj.Play();
        }
    }

    protected override void OnDragFinished()
    {
        base.OnDragFinished();
        BoundsControl();
    }
    protected override void OnStoppedMoving()
    {
        base.OnStoppedMoving();
        BoundsControl();
    }
    protected override void OnMomentumMove()
    {
        base.OnMomentumMove();
        BoundsControl();
    }

    void BoundsControl()
    {
        if (BallList_Obj == null)
            return;

        if (BallList_Obj.transform.localPosition.x > mStartPos.x)
        {
            SprPanel.target = mStartPos;
            SprPanel.enabled = true;
        }
        else
        {
            // For example, with 12 balls, ItemCount 9 and ItemWidth 76, fixedX is mStartPos.x −
            // 228. Dragging further left springs the row back there. With 9 or fewer balls, only
            // the right edge is clamped.
            if (mContainer.Count > ItemCount)
            {
                float fixedX = mStartPos.x - ((mContainer.Count - ItemCount) * ItemWidth);

                if (BallList_Obj.transform.localPosition.x < fixedX)
                {
                    SprPanel.target = new Vector3(fixedX, 0, 0);
                    SprPanel.enabled = true;
                }
            }
        }
    }

    void StopBallAmin()
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            mContainer[i].transform.gameObject.SetActive(true);
            OUIBingoBallInfo obj = (OUIBingoBallInfo)mContainer[i];
            obj.AminEnabled(false);
        }
    }

    public void Init()
    {
        // Clear empties the list first, and then the panel springs back to its start position.
        Clear();

        SprPanel.target = mStartPos;
        SprPanel.enabled = true;
    }

    public void ResetPos()
    {
        int nIndex = mContainer.Count;

        for (int i = 0; i < mContainer.Count; i++)
        {
            nIndex -= 1;

            float x = mContainer[i].transform.localPosition.x;
            float y = mContainer[i].transform.localPosition.y;
            float z = mContainer[i].transform.localPosition.z;

            // Item i lands at ItemWidth × (Count − 1 − i). With 3 items they sit at 152, 76 and 0,
            // so the oldest is farthest right.
            x = ItemWidth * nIndex;

            mContainer[i].transform.localPosition = new Vector3(x, y, z);
        }
    }
}
