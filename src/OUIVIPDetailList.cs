/*
 * Drives the button column of the VIP detail screen: each button has a name and a text, and
 * selecting one shows its text in the screen's detail area. Callers set ButtonName, and optionally
 * Select and InfoDataNum, before Start; Start builds one rVIPDetail per name, taking its text from
 * the data string keyed by index plus InfoDataNum, and selects the button at Select.
 * OUIVIPDetailItemInfo renders one button and passes clicks to the list's Selected setter, which
 * moves the IsSelect flag, sets UI.DetailText and scrolls the detail view back to its start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One button: two backgrounds swapped by selection and a label colored with the tab Click or
/// UnClick style; Text and the two numbers are stored for the list and screen to read.
/// </summary>
public class OUIVIPDetailItemInfo : OUIBaseInfo
{
    /// <summary>
    /// 底框1 亮亮的那種
    /// </summary>
    private UISprite mBackground1;
    /// <summary>
    /// 底框2 暗暗的那種
    /// </summary>
    private UISprite mBackground2;
    /// <summary>
    /// 按鈕文字
    /// </summary>
    private UILabel mValue;
    /// <summary>
    /// 選到物件時後面亮亮的是
    /// </summary>
    private UISprite mMark;
    /// <summary>
    /// 該訊息是否被選到
    /// </summary>
    private bool mIsSelect;
    /// <summary>
    /// 按鈕名稱
    /// </summary>
    private string mName = string.Empty;
    /// <summary>
    /// 內容訊息
    /// </summary>
    private string mText = string.Empty;
    /// <summary>
    /// 活動編號
    /// </summary>
    private ushort mActivityNum;
    /// <summary>
    /// 場次編號
    /// </summary>
    private ushort mRankNum;

    /// <summary>
    /// VIPDetail UI
    /// </summary>
    public TUI_VIPDetail UI
    {
        get { return GetUI(); }
    }
    /// <summary>
    /// 是否被選到
    /// </summary>
    public bool IsSelect
    {
        get { return this.mIsSelect; }
        set { SetIsSelect(value); }
    }
    /// <summary>
    /// 按鈕名稱
    /// </summary>
    public string Name
    {
        get { return this.mName; }
        set { SetName(value); }
    }
    /// <summary>
    /// 內容文字
    /// </summary>
    public string Text
    {
        get { return this.mText; }
        set { SetText(value); }
    }
    /// <summary>
    /// 活動編號
    /// </summary>
    public ushort ActivityNum
    {
        get { return this.mActivityNum; }
        set { SetActivityNum(value); }
    }
    /// <summary>
    /// 場次編號
    /// </summary>
    public ushort RankNum
    {
        get { return this.mRankNum; }
        set { SetRankNum(value); }
    }

    /// <summary>
    /// Awake
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Finds Background1, Background2 and Value by name and makes a click anywhere on the
        // button select it.
        this.mUI_Base = GameInfo.UIMgr.GetUI(eUI.VIPDetail);
        this.mBackground1 = base.transform.Find("Background1").GetComponent<UISprite>();
        this.mBackground2 = base.transform.Find("Background2").GetComponent<UISprite>();
        this.mValue = base.transform.Find("Value").GetComponent<UILabel>();
        this.mUI_Base.OnUIClick(base.gameObject, new OnUIClickEvent(this.Button_Select), null);
    }
    /// <summary>
    /// 取得VIP UI
    /// </summary>
    /// <returns></returns>
    private TUI_VIPDetail GetUI()
    {
        return (TUI_VIPDetail)mUI_Base;
    }
    /// <summary>
    /// 設定該訊息是否被選到
    /// </summary>
    /// <param name="vIsSelect"></param>
    private void SetIsSelect(bool vIsSelect)
    {
        // Selected shows Background1 and hides Background2, unselected the reverse; the label text
        // is set to the name again and colored with the Click or UnClick tab colors.
        this.mIsSelect = vIsSelect;
        if (this.mBackground1 != null)
            this.mBackground1.gameObject.SetActive(vIsSelect);
        if (this.mBackground2 != null)
            this.mBackground2.gameObject.SetActive(!vIsSelect);
        if (this.mMark != null)
            this.mMark.gameObject.SetActive(vIsSelect);
        if (vIsSelect)
        {
            if (this.mValue != null)
            {
                this.mValue.text = this.mName;
                this.mValue.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                this.mValue.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
            }
        }
        else if (!vIsSelect && this.mValue != null)
        {
            this.mValue.text = this.mName;
            this.mValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            this.mValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        }
    }
    /// <summary>
    /// 設定 name
    /// </summary>
    /// <param name="vName"></param>
    private void SetName(string vName)
    {
        // Renaming repaints the label in the colors of the current selection state.
        this.mName = vName;
        if (this.mIsSelect)
        {
            if (this.mValue != null)
            {
                this.mValue.text = this.mName;
                this.mValue.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                this.mValue.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
            }
        }
        else if (!this.mIsSelect && this.mValue != null)
        {
            this.mValue.text = this.mName;
            this.mValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
            this.mValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        }
    }
    /// <summary>
    /// 設定 Text
    /// </summary>
    /// <param name="vText"></param>
    private void SetText(string vText)
    {
        this.mText = vText;
    }
    /// <summary>
    /// 設定 ActivityNum
    /// </summary>
    /// <param name="vActivityNum"></param>
    private void SetActivityNum(ushort vActivityNum)
    {
        this.mActivityNum = vActivityNum;
    }
    /// <summary>
    /// 設定 RankNum
    /// </summary>
    /// <param name="vRankNum"></param>
    private void SetRankNum(ushort vRankNum)
    {
        this.mRankNum = vRankNum;
    }
    /// <summary>
    /// 選擇該項目
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Select(object vObject)
    {
        ((OUIVIPDetailItemList)List).Selected = this;
    }
}
/// <summary>
/// Holds rVIPDetail records in mInfo and keeps at most one of them selected.
/// </summary>
public class OUIVIPDetailItemList : OUIBaseList
{
    /// <summary>
    /// 被選到的項目資訊
    /// </summary>
    private OUIVIPDetailItemInfo mSelected;
    /// <summary>
    /// 選取的是第幾個
    /// </summary>
    private int mSelectIndex = -1;
    /// <summary>
    /// 選取的是第幾個排程
    /// </summary>
    private int mSelect;
    /// <summary>
    /// 處理在哪個index的DataBase字串
    /// </summary>
    private int mInfoDataNum;
    /// <summary>
    /// ScrollView
    /// </summary>
    private UIScrollView mScrollView;
    /// <summary>
    /// 按鈕名稱
    /// </summary>
    private string[] mButtonName;

    /// <summary>
    /// VIP Detail UI
    /// </summary>
    public TUI_VIPDetail UI
    {
        get { return GetUI(); }
    }
    /// <summary>
    /// 選定項目的index
    /// </summary>
    public int SelectIndex
    {
        get { return this.mSelectIndex; }
        set { SetSelectIndex(value); }
    }
    /// <summary>
    /// 被選到的項目
    /// </summary>
    public OUIVIPDetailItemInfo Selected
    {
        get { return this.mSelected; }
        set { SetSelected(value); }
    }
    /// <summary>
    /// 設定被選到的項目
    /// </summary>
    public int Select
    {
        // Write-only; Start uses it to choose the initially selected button, so it must be below
        // the number of button names.
        set { mSelect = value; }
    }
    /// <summary>
    /// 設定是處理哪一個排程
    /// </summary>
    public int InfoDataNum
    {
        // Write-only; added to each button's position to form the data string key for its text.
        set { mInfoDataNum = value; }
    }
    /// <summary>
    /// 設定按鍵名稱
    /// </summary>
    public string[] ButtonName
    {
        // Must be set before Start, which loops over these names.
        set { SetButtonName(value); }
    }

    /// <summary>
    /// Awake
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.VIPDetail);
        // Up to seven 90-unit rows stacked vertically in a 230 by 400 area.
        this.Bounds = new Vector4(0, -5.0f, 230, 400);
        this.Direction = eDirection.Vertical;
        this.ItemCount = 7;
        this.ItemHeight = 90;
        this.ItemWidth = 196;
        this.FixY = 140;
    }
    /// <summary>
    /// Start
    /// </summary>
    protected override void Start()
    {
        base.Start();
        Clear();
        // Example: with InfoDataNum 100, the third button's text is the data string with key
        // "102".
        for (int i = 0; i < mButtonName.Length; i++)
        {
            rVIPDetail tSelect;
            tSelect = new rVIPDetail();
            tSelect.Info = Const_Common.GetDataString((i+mInfoDataNum).ToString());
            tSelect.Name = mButtonName[i];
            // The button at mSelect is added with vIsFlag true, which selects its row when one is
            // created, and SelectIndex is set too, which marks its record even when no row was
            // created.
            if (mSelect == i)
            {
                Add(tSelect, false, true);
                SelectIndex = i;
            }
            else
            {
                Add(tSelect, false, false);
            }
        }
        // The scroll view is looked up only after the adds, so selections made during them skip
        // ResetPosition; it is reset here instead.
        mScrollView = UI.FindChild("Panel_VIPDetail/Panel_Info/Info").GetComponent<UIScrollView>();
        mScrollView.ResetPosition();
        // Sets the selection index once more after all records exist.
        SelectIndex = mSelect;
        Reset();
    }
    /// <summary>
    /// 刷新訊息
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Rebinds a recycled button to the record at realIndex, replacing its Text as well, so a
        // later click shows this record's text.
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rVIPDetail tInfo = base.GetInfo<rVIPDetail>(realIndex);
        OUIVIPDetailItemInfo tbaseInfo = go.GetComponent<OUIVIPDetailItemInfo>();
        if (tbaseInfo != null)
        {
            tbaseInfo.Index = realIndex;
            tbaseInfo.IsSelect = tInfo.IsSelect;
            tbaseInfo.Name = tInfo.Name;
            tbaseInfo.Text = tInfo.Info;
        }
    }
    /// <summary>
    /// 取得VIP Detail UI
    /// </summary>
    /// <returns></returns>
    private TUI_VIPDetail GetUI()
    {
        return (TUI_VIPDetail)mUI;
    }
    /// <summary>
    /// 設定選定的項目索引
    /// </summary>
    /// <param name="vSelectIndex"></param>
    private void SetSelectIndex(int vSelectIndex)
    {
        rVIPDetail tBaseInfo;
        // No range check: vSelectIndex must be a valid record index. Unlike SetSelected, this
        // neither changes UI.DetailText nor marks a button.
        if ((mSelected != null) && (mSelected.Index != vSelectIndex))
        {
            tBaseInfo = (rVIPDetail)mInfo[mSelectIndex];
            tBaseInfo.IsSelect = false;
            mInfo[mSelectIndex] = tBaseInfo;
            mSelected.IsSelect = false;
            mSelected = null;
        }
        tBaseInfo = (rVIPDetail)mInfo[vSelectIndex];
        tBaseInfo.IsSelect = true;
        mInfo[vSelectIndex] = tBaseInfo;
        mSelectIndex = vSelectIndex;
    }
    /// <summary>
    /// 設定選定的項目
    /// </summary>
    /// <param name="vSelected"></param>
    private void SetSelected(OUIVIPDetailItemInfo vSelected)
    {
        rVIPDetail tBaseInfo;
        // vSelected must not be null; the old selection is unmarked in its record, and on its
        // button when one is held.
        if (mSelected != null)
        {
            tBaseInfo = (rVIPDetail)mInfo[mSelectIndex];
            tBaseInfo.IsSelect = false;
            mInfo[mSelectIndex] = tBaseInfo;
            mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            tBaseInfo = (rVIPDetail)mInfo[mSelectIndex];
            tBaseInfo.IsSelect = false;
            mInfo[mSelectIndex] = tBaseInfo;
        }
        tBaseInfo = (rVIPDetail)mInfo[vSelected.Index];
        tBaseInfo.IsSelect = true;
        mInfo[vSelected.Index] = tBaseInfo;
        vSelected.IsSelect = true;
        // Here mSelectIndex is assigned directly, not through the SelectIndex setter.
        mSelectIndex = vSelected.Index;
        mSelected = vSelected;
        // The detail area shows the selected button's text, and the scroll view, once found in
        // Start, is moved back to its start.
        UI.DetailText = mSelected.Text;
        if(mScrollView != null)
            mScrollView.ResetPosition();
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
        // Unity calls this every frame while the component is enabled; it asks the detail screen
        // to check its box colliders.
        if (UI != null)
            UI.CheckBoxColliderOpen();
    }

    /// <summary>
    /// 增加項目到UI上
    /// </summary>
    public void Add(rVIPDetail vInfo, bool vIsSort = true, bool vIsFlag = false)
    {
        if (this.mInfo == null)
        {
            this.mInfo = new List<object>();
        }
        this.mInfo.Add(vInfo);
        // When no new button is needed, the record is only stored and a non-repeating wrap's range
        // is widened to the new last index.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }
        GameObject tItemObject = GameObject.Instantiate(Item) as GameObject;
        OUIVIPDetailItemInfo tInfo = tItemObject.AddComponent<OUIVIPDetailItemInfo>();
        tInfo.List = this;
        tInfo.IsSelect = vInfo.IsSelect;
        tInfo.Name = vInfo.Name;
        tInfo.Text = vInfo.Info;
        Add(tInfo, vIsSort);
        // With nothing selected, the first entry added is selected; otherwise vIsFlag forces
        // selection of the new button. Records stored without a button skip both.
        if (Selected == null && this.Info.Count == 1)
            Selected = tInfo;
        else if (vIsFlag)
            Selected = tInfo;
    }
    /// <summary>
    /// 設定按鈕名稱
    /// </summary>
    /// <param name="vButtonName"></param>
    private void SetButtonName(string[] vButtonName)
    {
        this.mButtonName = vButtonName;
    }
}
