/*
 * Drives a horizontal scrolling list whose entries are rTableGameInfo arrays, one per page. Add
 * stores each array and creates item objects only for the first few entries; after that it just
 * widens the wrap range, so existing objects are reused. OnUpdateItem rebinds a reused object to
 * the entry at realIndex. Selection is kept both as an index and as the chosen item component, and
 * SetSelected updates the index through the SelectIndex property.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public  class OUITableGameList : OUIBaseList
{
 
    /// <summary>
    /// Null while only an index has been chosen.
    /// </summary>
    OUITableGameInfo mSelected;

    int mGameType = 0;
    int mTotalCount;
    int mSelectTableID = 0;
    /// <summary>
    /// -1 means nothing has been chosen yet; SetSelected checks for this value.
    /// </summary>
    int mSelectIndex = -1;

    public OUITableGameList()
    {

    }

    public int GameType
    {
        get { return mGameType; }
        set { this.mGameType = value; }
    }

    //total amount of tables that can be viewed per game
    public int TotalCount
    {
        get { return mTotalCount; }
        set { this.mTotalCount = value; }
    }

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }

    public OUITableGameInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }

    public int SelectTableID
    {   
        get { return mSelectTableID; }
        set { this.mSelectTableID = value; }
    }
	
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.TableSelect);

        // One 770 by 502 item fills the screen, since ItemCount is 1.
        Bounds = new Vector4(0, 30, 770, 540);
        Direction = eDirection.Horizontal;
        UnitCount = 4;
        ItemCount = 1;
        ItemHeight = 502;
        ItemWidth = 770;
}

    protected override void Start()
    {    
       
    }


    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex,realIndex);

        rTableGameInfo[] infoarr = GetInfo<rTableGameInfo[]>(realIndex);

        OUITableGameInfo info = go.GetComponent<OUITableGameInfo>();

        if (info != null)
        {
            info.Index = realIndex;
            info.InfoAry = infoarr;

            // If an index was set but no component was picked, the item that lands on that index
            // shows its confirm view.
            if (mSelected == null && info.Index == mSelectIndex)
            {
                info.DoShowConfirm(0); 
            }
        } 
        
	}

    private void SetSelectIndex(int vSelectIndex)
    { 
        // Clamps into range, e.g. with 3 entries, 5 becomes 2 and -2 becomes 0.
        if (vSelectIndex < 0) vSelectIndex = 0;
		if (vSelectIndex >= mInfo.Count) vSelectIndex = mInfo.Count - 1;

		//↓解除之前的选择
        rTableGameInfo[] infoarr;

        // The old item is deselected only when it points to a different index.
        if (mSelected != null && mSelected.Index != vSelectIndex)
        {
            infoarr = (rTableGameInfo[])mInfo[mSelectIndex];
            mInfo[mSelectIndex] = infoarr;
            mSelected.IsSelect = false;
            mSelected = null;
        } 

        //↓重新设置新选择
        infoarr = (rTableGameInfo[])mInfo[vSelectIndex];
        mInfo[vSelectIndex] = infoarr;
		mSelectIndex = vSelectIndex;
    }

    private void SetSelected(OUITableGameInfo vSelected)
    {
        rTableGameInfo[] infoarr;
        //↓解除之前的选择
        if (mSelected != null)
        {
            //将上一个选中的界面信息重置
            infoarr = (rTableGameInfo[])mInfo[mSelectIndex];
            mInfo[mSelectIndex] = infoarr;

            mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            infoarr = (rTableGameInfo[])mInfo[mSelectIndex];
            mInfo[mSelectIndex] = infoarr;
        }

        //↓重新设置新选择
        infoarr = (rTableGameInfo[])mInfo[vSelected.Index];
        mInfo[vSelected.Index] = infoarr;

        // Going through the property clamps the index and releases the previous item before the
        // new one is marked.
        SelectIndex = vSelected.Index;
        vSelected.IsSelect = true;
        mSelected = vSelected;
    }



    public void Add(rTableGameInfo[] vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);

        // With ItemCount 1, at most 5 objects are created; on the sixth Add, maxIndex becomes 5
        // and no object is made.
        if (mInfo.Count > ItemCount + 4) //一屏数量+4 就是用来打桩的
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            } 
            return;
        }


        // Each new object gets an info component that links back to this list.
        GameObject go = GameObject.Instantiate(Item); 
        OUITableGameInfo info = go.AddComponent<OUITableGameInfo>();
        info.List = this;
        info.InfoAry = vInfo;

        base.Add(info, vIsSort);
    }

  
}
