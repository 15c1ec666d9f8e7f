/*
 * Shows the select screen's game tables as horizontally scrolling pages, each an array of
 * UnitCount table records (4 for baccarat, 12 otherwise). Sorting filters the select UI's Info
 * records by status, packs matches into pages and feeds them to Add, which makes at most five page
 * objects; OnUpdateItem rebinds those objects to further pages. The filter comes from a cycling
 * button or a popup list, depending on whether the popup panel has a Button_Kind child. Selection
 * is kept as an index into mInfo and as the OUITableInfo showing it. Send_TableInfo queries the
 * server for the current game type and session.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// 遊戲桌資訊列表
/// </summary>
public class OUITableList : OUIBaseList
{
    /// <summary>
    /// 選定的項目資訊
    /// </summary>
    private OUITableInfo mSelected;
    /// <summary>
    /// 遊戲類型編號
    /// </summary>
    private int mGameType;
    /// <summary>
    /// 是否為活動場
    /// </summary>
    private bool mIsActivity;
    /// <summary>
    /// 遊戲場次編號
    /// </summary>
    private ushort mRegID = 1;
    /// <summary>
    /// 玩家限制賭注
    /// </summary>
    private ushort mBetRate;
    /// <summary>
    /// 進入遊戲桌限制金額
    /// </summary>
    private int mIntoTableMoney;
    //---------------------------------------------------
    /// <summary>
    /// 全部的遊戲桌數量
    /// </summary>
    private int mTotalCount;
    /// <summary>
    /// 選定的項目索引
    /// </summary>
    private int mSelectIndex = -1;
    /// <summary>
    /// 選定的遊戲桌編號
    /// </summary>
    private int mSelectTableID;
    /// <summary>
    /// 是否正在排序中
    /// </summary>
    private bool mIsSorting;
    /// <summary>
    /// 顯示目前選擇的排序是什麼
    /// </summary>
    private UILabel mPopTitle;
    /// <summary>
    /// 下拉選單
    /// </summary>
    private UIPopupList mPopupList;
    /// <summary>
    /// 排序按鍵
    /// </summary>
    private GameObject mChangeKindBtn;
    /// <summary>
    /// 排序種類
    /// </summary>
    private byte mChangeKind;
    /// <summary>
    /// 顯示目前選擇的排序是什麼
    /// </summary>
    private UILabel mChangeLabel;
    /// <summary>
    /// 舊的排序種類
    /// </summary>
    private string mPreSort = string.Empty;

    /// <summary>
    /// 遊戲類型編號
    /// </summary>
    public int GameType
    {
        get { return mGameType; }
        set { SetGameType(value); }
    }
    /// <summary>
    /// 是否為活動場
    /// </summary>
    public bool IsActivity
    {
        get { return mIsActivity; }
        set { SetIsActivity(value); }
    }
    /// <summary>
    /// 遊戲場次編號
    /// </summary>
    public ushort RegID
    {
        get { return mRegID; }
        // mRegID starts at 1 and is sent as the second field of the table query.
        set { SetRegID(value); }
    }
    /// <summary>
    /// 玩家限制賭注
    /// </summary>
    public ushort BetRate
    {
        get { return mBetRate; }
        set { SetBetRate(value); }
    }
    /// <summary>
    /// 進入遊戲桌限制金額
    /// </summary>
    public int IntoTableMoney
    {
        get { return mIntoTableMoney; }
        set { SetIntoTableMoney(value); }
    }
    /// <summary>
    /// 全部的遊戲桌數量
    /// </summary>
    public int TotalCount
    {
        get { return mTotalCount; }
        set { SetTotalCount(value); }
    }
    /// <summary>
    /// 選定的項目索引
    /// </summary>
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { SetSelectIndex(value); }
    }
    /// <summary>
    /// 選定的項目資訊
    /// </summary>
    public OUITableInfo Selected
    {
        get { return mSelected; }
        set { SetSelected(value); }
    }
    /// <summary>
    /// 選定的遊戲桌編號
    /// </summary>
    public int SelectTableID
    {
        get { return mSelectTableID; }
        set { mSelectTableID = value; }
    }
    /// <summary>
    /// 是否正在排序中
    /// </summary>
    public bool IsSorting
    {
        get { return mIsSorting; }
        set { SetIsSorting(value); }
    }
    /// <summary>
    /// 下拉選單
    /// </summary>
    public UIPopupList PopupList
    {
        get { return mPopupList; }
    }
    /// <summary>
    /// 顯示目前選擇的排序是什麼
    /// </summary>
    public UILabel ChangeLabel
    {
        get { return mChangeLabel; }
    }
    /// <summary>
    /// 排序種類
    /// </summary>
    public byte ChangeKind
    {
        get { return mChangeKind; }
        // Writing here does not rebuild the list or change the button label; only OnChangeKind and
        // Sorting do that.
        set { mChangeKind = value; }
    }

    /// <summary>
    /// Sets the layout from the select UI's game type and wires one of two filter controls;
    /// GameInfo.UIMgr must already hold the Select UI, since members here cast mUI to TUI_Select.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Select);
        // 有特殊處理
        if (((TUI_Select)mUI).GameType == (int)eGameKind.Baccarat)
        {
            this.transform.localPosition = new Vector3(0, -60, 0);
            this.Bounds = new Vector4(0, +15.0f, 500, 420);
            UnitCount = 4;
        }
        else
        {
            this.transform.localPosition = new Vector3(0, -30, 0);
            this.Bounds = new Vector4(0, -10.0f, 500, 420);
            UnitCount = 12;
        }
        // One page shows at a time, 500 wide and 462 high, scrolled horizontally.
        this.Direction = eDirection.Horizontal;
        this.ItemCount = 1;
        this.ItemHeight = 462;
        this.ItemWidth = 500;
        this.mPopTitle = ((TUI_Select)mUI).Panel_Popup.transform.Find("Popup List/Label").GetComponent<UILabel>();
        this.mPopupList = ((TUI_Select)mUI).Panel_Popup.transform.Find("Popup List").GetComponent<UIPopupList>();
        this.mPopupList.FixY = -18;
        // Stays 0 when there is no Button_Kind, so ChangeKind reads 0 in the popup layout.
        this.mChangeKind = 0;
        // 有特殊處理
        if (((TUI_Select)mUI).Panel_Popup.transform.Find("Button_Kind") != null)
        {
            this.mChangeKindBtn = ((TUI_Select)mUI).Panel_Popup.transform.Find("Button_Kind").gameObject;
            ((TUI_Select)mUI).Shell.OnUIClick(((TUI_Select)mUI), this.mChangeKindBtn, new OnUIClickEvent(this.OnChangeKind), this.mChangeKind);
            // Filtering starts at ALL, matching the label set below; the first click therefore
            // moves past ALL and wraps to STATUS_OPEN.
            this.mChangeKind = (byte)eKindToggle.ALL;
            this.mChangeLabel = this.mChangeKindBtn.transform.Find("Label").GetComponent<UILabel>();
            this.mChangeLabel.text = Const_Common.GetDataString(45004);
        }
        else
        {
            // Without the button, every popup change runs Sort.
            EventDelegate.Add(this.mPopupList.onChange, new EventDelegate.Callback(this.Sort));
        }
    }

    /// <summary>
    /// 按下排序鍵
    /// </summary>
    /// <param name="vObject"></param>
    private void OnChangeKind(object vObject)
    {
        byte tKind = (byte)vObject;
        // Steps to the next kind by numeric value; a value above ALL wraps back to STATUS_OPEN.
        this.mChangeKind += 1;
        if (this.mChangeKind > (byte)eKindToggle.ALL)
            this.mChangeKind = (byte)eKindToggle.STATUS_OPEN;
        // The list is rebuilt first and the label is updated only after the new pages are in
        // place.
        this.Sorting(this.mChangeKind);
        switch ((eKindToggle)this.mChangeKind)
        {
            case eKindToggle.ALL:
                this.mChangeLabel.text = Const_Common.GetDataString(45004);
                break;
            // The open and stop labels use different text keys for baccarat than for other games;
            // the all and exit labels are shared.
            case eKindToggle.STATUS_OPEN:
                if (((TUI_Select)mUI).GameType == (int)eGameKind.Baccarat)
                    this.mChangeLabel.text = Const_Common.GetDataString(45005);
                else
                    this.mChangeLabel.text = Const_Common.GetDataString(45012);
                break;
            case eKindToggle.STATUS_EXIT:
                this.mChangeLabel.text = Const_Common.GetDataString(45006);
                break;
            case eKindToggle.STATUS_STOP:
                if (((TUI_Select)mUI).GameType == (int)eGameKind.Baccarat)
                    this.mChangeLabel.text = Const_Common.GetDataString(45013);
                else
                    this.mChangeLabel.text = Const_Common.GetDataString(45007);
                break;
        }
    }

    /// <summary>
    /// Empty override, so the base Start is not called here; this class fills its pages through
    /// Sorting.
    /// </summary>
    protected override void Start()
    {
    }

    /// <summary>
    /// Called when a page object is rebound to the page at realIndex while scrolling; it hands that
    /// page's table array to the item.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        TBaseInfo[] tInfo = base.GetInfo<TBaseInfo[]>(realIndex);
        OUITableInfo tItem = go.GetComponent<OUITableInfo>();
        if (tItem != null)
        {
            tItem.Index = realIndex;
            tItem.InfoAry = tInfo;
            // While no item is selected, the object that takes the remembered index calls
            // DoShowConfirm(0).
            if (mSelected == null && tItem.Index == this.mSelectIndex)
                tItem.DoShowConfirm(0);
        }
    }

    /// <summary>
    /// 設定遊戲類型編號
    /// </summary>
    /// <param name="vGameType"></param>
    private void SetGameType(int vGameType)
    {
        this.mGameType = vGameType;
    }

    /// <summary>
    /// 設定是否為活動場
    /// </summary>
    /// <param name="vIsActivity"></param>
    private void SetIsActivity(bool vIsActivity)
    {
        this.mIsActivity = vIsActivity;
    }

    /// <summary>
    /// 設定遊戲場次編號
    /// </summary>
    /// <param name="vRegID"></param>
    private void SetRegID(ushort vRegID)
    {
        this.mRegID = vRegID;
    }

    /// <summary>
    /// 設定玩家限制賭注
    /// </summary>
    /// <param name="vBetRate"></param>
    private void SetBetRate(ushort vBetRate)
    {
        this.mBetRate = vBetRate;
    }

    private void SetIntoTableMoney(int vIntoTableMoney)
    {
        this.mIntoTableMoney = vIntoTableMoney;
    }

    /// <summary>
    /// 設定遊戲桌的數量
    /// </summary>
    /// <param name="vTotalCount"></param>
    private void SetTotalCount(int vTotalCount)
    {
        this.mTotalCount = vTotalCount;
    }

    /// <summary>
    /// 設定是否正在排序中
    /// </summary>
    /// <param name="vIsSorting"></param>
    private void SetIsSorting(bool vIsSorting)
    {
        this.mIsSorting = vIsSorting;
    }

    /// <summary>
    /// 設定選定的項目索引
    /// </summary>
    /// <param name="vSelectIndex"></param>
    private void SetSelectIndex(int vSelectIndex)
    {
        // Clamps into 0..Count-1: 7 with 5 pages becomes 4, and -3 becomes 0. With no pages the
        // upper clamp gives -1 and the call returns, leaving the selection as it was.
        if (vSelectIndex < 0)
            vSelectIndex = 0;
        if (vSelectIndex >= mInfo.Count)
            vSelectIndex = mInfo.Count - 1;
        if (vSelectIndex < 0)
            return;
        // A previously selected item on a different page is unmarked and dropped, so at most one
        // item shows as selected; mSelectIndex still names its page when read here.
        if ((mSelected != null) && (mSelected.Index != vSelectIndex))
        {
            TBaseInfo[] tBaseInfo = (TBaseInfo[])mInfo[mSelectIndex];
            mInfo[mSelectIndex] = tBaseInfo;
            this.mSelected.IsSelect = false;
            this.mSelected = null;
        }
        TBaseInfo[] vInfo = (TBaseInfo[])mInfo[vSelectIndex];
        mInfo[vSelectIndex] = vInfo;
        // Only the index changes here; mSelected and the item's IsSelect are set by SetSelected.
        this.mSelectIndex = vSelectIndex;
    }

    /// <summary>
    /// 設定選定的項目資訊
    /// </summary>
    /// <param name="vSelected"></param>
    private void SetSelected(OUITableInfo vSelected)
    {
        // vSelected must not be null and its Index must be a valid page; the old item, if any, is
        // unmarked first.
        if (mSelected != null)
        {
            TBaseInfo[] tInfo = (TBaseInfo[])mInfo[mSelectIndex];
            mInfo[mSelectIndex] = tInfo;
            this.mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            TBaseInfo[] tInfo = (TBaseInfo[])mInfo[mSelectIndex];
            mInfo[mSelectIndex] = tInfo;
        }
        TBaseInfo[] sInfo = (TBaseInfo[])mInfo[vSelected.Index];
        mInfo[vSelected.Index] = sInfo;
        // Goes through the clamping setter while mSelected still holds the old item, so an old
        // item on another page is cleared there before the new one is stored.
        this.SelectIndex = vSelected.Index;
        vSelected.IsSelect = true;
        this.mSelected = vSelected;
    }

    /// <summary>
    /// 增加遊戲桌到介面上
    /// </summary>
    public void Add(TBaseInfo[] vInfo, bool vIsSort = true)
    {
        // The page store is created lazily, so Add may be the first call to touch mInfo.
        if (this.mInfo == null)
        {
            this.mInfo = new List<object>();
        }
        this.mInfo.Add(vInfo);
        // Past ItemCount + 4 pages (5, as ItemCount is 1) no object is made: the page is only
        // stored and, for a non-repeating wrap, the scroll range is widened to the last index,
        // e.g. the sixth page sets maxIndex to 5.
        if (this.mInfo.Count > this.ItemCount + 4)
        {
            if (!this.mWrapContent.isRepeat)
            {
                this.mWrapContent.minIndex = 0;
                this.mWrapContent.maxIndex = this.mInfo.Count - 1;
            }
            return;
        }
        // Below that limit a page object is cloned from Item and given the page array before the
        // base list places it.
        GameObject tItemObject = GameObject.Instantiate(Item) as GameObject;
        OUITableInfo tInfo = tItemObject.AddComponent<OUITableInfo>();
        tInfo.List = this;
        tInfo.InfoAry = vInfo;
        base.Add(tInfo, vIsSort);
    }

    /// <summary>
    /// 根據桌子狀態篩選桌子
    /// </summary>
    private void Sort()
    {
        // While Sorting rebuilds the list, a popup change is refused and the title label is set
        // back to the previously chosen text.
        if (this.mIsSorting)
        {
            mPopTitle.text = this.mPreSort;
            return;
        }
        // Clears the remembered page before filtering, so no old page index carries into the new
        // list.
        this.mSelectIndex = -1;
        string tSort = this.mPopupList.value;
        // The popup text is matched against data strings to pick a status; both game-type branches
        // use the same keys. Text matching none opens a message box and applies no filter.
        if (((TUI_Select)mUI).GameType == (int)eGameKind.Baccarat)
        {
            if (tSort == Const_Common.GetDataString(45004))
                this.Sorting((byte)eKindToggle.ALL);
            else if (tSort == Const_Common.GetDataString(45005))
                this.Sorting((byte)eKindToggle.STATUS_OPEN);
            else if (tSort == Const_Common.GetDataString(45006))
                this.Sorting((byte)eKindToggle.STATUS_EXIT);
            else if (tSort == Const_Common.GetDataString(45007))
                this.Sorting((byte)eKindToggle.STATUS_STOP);
            else
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(45011), null));
        }
        else
        {
            if (tSort == Const_Common.GetDataString(45004))
                this.Sorting((byte)eKindToggle.ALL);
            else if (tSort == Const_Common.GetDataString(45005))
                this.Sorting((byte)eKindToggle.STATUS_OPEN);
            else if (tSort == Const_Common.GetDataString(45006))
                this.Sorting((byte)eKindToggle.STATUS_EXIT);
            else if (tSort == Const_Common.GetDataString(45007))
                this.Sorting((byte)eKindToggle.STATUS_STOP);
            else
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(45011), null));
        }
        // Recorded even when nothing matched, so a later refused change restores this text.
        this.mPreSort = tSort;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="vStatus"></param>
    private void Sorting(byte vStatus)
    {
        // Marks the rebuild so Sort refuses changes, and drops the selection because page indices
        // are about to change.
        this.mIsSorting = true;
        this.mSelectIndex = -1;
        this.mSelected = null;
        this.Clear();
        TUI_Select tUI_Select = ((TUI_Select)mUI);
        TBaseInfo[] tBaseInfoAry = null;
        int tIndex = -1;
        for (int i = 0; i < tUI_Select.Info.Count; i++)
        {
            byte tStatus = tUI_Select.Info[i].Status;
            // A status of 3 keeps every table; any other value keeps only tables whose Status
            // equals it.
            if (vStatus == 3 || vStatus == tStatus)
            {
                tIndex++;
                // Matches are packed into arrays of UnitCount; each full array is added at once
                // and the next match starts a new one.
                if (tIndex == 0)
                    tBaseInfoAry = new TBaseInfo[UnitCount];
                tBaseInfoAry[tIndex] = tUI_Select.Info[i];
                if (tIndex == (UnitCount - 1))
                {
                    this.Add(tBaseInfoAry, false);
                    tIndex = -1;
                }
            }
        }
        // A partly filled last page is padded with empty TBaseInfo records: with UnitCount 4 and 6
        // matches, the second page holds two tables and two blanks. With no matches, or an exact
        // multiple of UnitCount, tIndex is -1 and nothing more is added.
        if (tIndex >= 0 && tIndex < (UnitCount - 1))
        {
            for (int i = (tIndex + 1); i <= (UnitCount - 1); i++)
                tBaseInfoAry[i] = new TBaseInfo();
            this.Add(tBaseInfoAry, false);
        }
        // Reset runs after all pages are added, and only then is the sorting flag cleared.
        this.Reset();
        this.mIsSorting = false;
    }

    /// <summary>
    /// 傳送遊戲桌資訊封包
    /// </summary>
    public void Send_TableInfo()
    {
        // Sends nothing before login.
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer tSender = new ByteArrayBuffer();
        // The payload is the game type as one byte (only its low 8 bits survive the cast),
        // followed by the session number as an unsigned short.
        tSender.WriteByte((byte)this.GameType);
        tSender.WriteUShort(this.RegID);
        GameInfo.NetMgr.SendMessage((byte)eKindNetMessage.Query, (byte)eKindNetQuery.TableInfo, tSender);
    }
}
