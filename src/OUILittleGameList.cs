/*
 * Provides the scrolling, vertically wrapped list of little-game entries on the TUI_LittleGameList
 * screen. Add stores each rLittleGameList record in mInfo. When the base list reports that another
 * item object is needed, Add instantiates Item, attaches an OUILittleGameInfo and copies the
 * record into it; otherwise it only widens the wrap range. OnUpdateItem copies records into
 * recycled items as they scroll. GetInfo and CheckGameDownload search the created items by their
 * mapped GameID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OUILittleGameList : OUIBaseList
{
    //========================================
    // Const String.
    //========================================
    //========================================
    // Const number.
    //========================================
    //========================================
    // Private number.
    //========================================
    //========================================
    // Private correlate.
    //========================================
    //========================================
    // Public number.
    //========================================
    //========================================
    // Public correlate.
    //========================================
    //========================================
    // Private arrays.
    //========================================
    //========================================
    // Private ArrayLists.
    //========================================
    //========================================
    // Private object.
    //========================================
    //========================================
    // Public object.
    //========================================
    //========================================
    // Event object.
    //========================================
    //========================================
    // Builder,call once only.
    //========================================
    public OUILittleGameList()
		: base()
	{
    }
    //========================================
    // Public properties.
    //========================================
 
    //========================================
    // Public methods.
    //========================================
    //========================================
    // Private methods.
    //========================================
    protected override void Awake()
    {
        // These layout values feed the base list: soft clipping, a 840×500 bound, vertical
        // direction and 240-high items, with WrapContent raised by 95.
        base.Awake();
        mUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(0, 0, 840, 500);
        Direction = eDirection.Vertical;
        ItemCount = 2;
        ItemHeight = 240;
        FixY = 20;
		WrapContent.transform.localPosition = new Vector3(0, 95, 0);
    }
    /// <summary>
    /// realIndex selects the record in mInfo. GameIndex is set before Tex so SetTex checks the
    /// newly assigned game rather than the entry's previous one.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rLittleGameList vInfo = GetInfo<rLittleGameList>(realIndex);
        OUILittleGameInfo vGameInfo = go.GetComponent<OUILittleGameInfo>();
        if (vGameInfo != null)
        {
            vGameInfo.Index = realIndex;
            vGameInfo.GameIndex = vInfo.GameIndex;
			vGameInfo.BuyMoney = vInfo.BuyMoney;
            vGameInfo.Tex = vInfo.Tex;
            vGameInfo.Start = vInfo.Start;
            vGameInfo.Wait = vInfo.Wait;
            vGameInfo.StartTime = vInfo.StartTime;
        }
    }

    /// <summary>
    /// vIsSort goes to the base Add; Rcv_TableInfo passes false, so entries stay in the order the
    /// server sent them.
    /// </summary>
    public void Add(rLittleGameList vInfo, bool vIsSort = true)
    {
        // mInfo is created on the first Add.
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);

        if (!CheckNeedAddItem())
        {
            // Without repeat, the wrap range spans every stored record; adding a third record sets
            // maxIndex to 2.
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // The setters below use the child widgets that OUILittleGameInfo.Awake looks up. GameIndex
        // again precedes Tex.
        GameObject vObject = (GameObject) GameObject.Instantiate(Item);
        OUILittleGameInfo vGameInfo = vObject.AddComponent<OUILittleGameInfo>();
        vGameInfo.List = this;
		vGameInfo.GameIndex = vInfo.GameIndex;
		vGameInfo.Tex = vInfo.Tex;
		vGameInfo.BuyMoney = vInfo.BuyMoney;
		vGameInfo.Start = vInfo.Start;
		vGameInfo.Wait = vInfo.Wait;
		vGameInfo.StartTime = vInfo.StartTime;
        Add(vGameInfo, vIsSort);

        Reset();
    }
	/// <summary>
	/// 取得小遊戲商品內容資訊.
	/// </summary>
	/// <param name="vIndex">小遊戲編號.</param>
	/// <returns>小遊戲商品內容資訊.</returns>
	public OUILittleGameInfo GetInfo(int vIndex)
	{
		for (int i = 0; i < mContainer.Count; i++)
		{
			if ((byte)vIndex != ((OUILittleGameInfo)mContainer[i]).GameID)
			{
				continue;
			}
			
			return ((OUILittleGameInfo)mContainer[i]);
		}
		return null;
	}
    /// <summary>
    /// Every created item with the given GameID runs SetDownEnd, so all of them show the full
    /// image.
    /// </summary>
    public void CheckGameDownload(int vGameKind)
    {
        for (int i = 0; i < mContainer.Count; i++)
        { 
            if (((OUILittleGameInfo)mContainer[i]).GameID == vGameKind)
            {
                ((OUILittleGameInfo)mContainer[i]).SetDownEnd();
            }
        }
    }
}
