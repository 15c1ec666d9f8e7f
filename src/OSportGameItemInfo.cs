/*
 * Drives one match row in the sport-betting list. init binds the row's child labels and sprites
 * into a fixed array of rSprotGameItem slots and registers click handlers through the shared
 * TUI_SportGame. SetItem then fills those slots from round data, and UpdateData later refreshes
 * their odds in place. Clicking a slot's Select0 or Select1 keeps at most one selection per row,
 * clears a selection held by another row through the shared SportGame.LastSelect, and copies the
 * row's teams, odds and handicap text into SportGame.BuyInfo. init must run before SetItem,
 * UpdateData or HideItem; until then the Team and DayTime setters do nothing.
 */
using UnityEngine;
using System;

public class OSportGameItemInfo : MonoBehaviour
{
    #region private

    /// <summary>
    /// Copied into BuyInfo.ActID when a side is chosen.
    /// </summary>
    private int mActID;
    private byte mBallKind;
    private byte mStatusKind;
    /// <summary>
    /// True while the slots are expanded; ShowSelectItem flips it, and its false start means the
    /// first row click shows the slots.
    /// </summary>
    private bool mCloseItem;
    /// <summary>
    /// Set to true only as the last step of init.
    /// </summary>
    private bool mIsFinsh;
    /// <summary>
    /// Set by SetDayTime when the start time is already past server time; nothing in this class
    /// clears it.
    /// </summary>
    private bool mClose;
    //記錄ID
    private int mID;
    /// <summary>
    /// Number of slots that ShowSelectItem and UpdateData act on; mItem itself always has
    /// Const_SportGame.ItemCount entries.
    /// </summary>
    private int mItemCount;
    /// <summary>
    /// Index of the selected slot, or -1 for none; it is always reset together with mSelectSheet,
    /// so either one being -1 means nothing is selected.
    /// </summary>
    private int mSelectKind = -1;
    private int mSelectSheet = -1; // 0=Select0 & 1=Select 1
    /// <summary>
    /// Optional; when set, it is repositioned after the slots expand or collapse.
    /// </summary>
    private UITable mTable;
    private UISprite mGameIcon;
    private UILabel mTeam0;
    private UILabel mTeam1;
    private UILabel mDayTime;
    private rSprotGameItem[] mItem;
    private TUI_SportGame mUI;

    #endregion

    #region public

    public byte BallKind
    {
        get { return mBallKind; }
        set { mBallKind = value; }
    }

    public byte StatusKind
    {
        get { return mStatusKind; }
        set { mStatusKind = value; }
    }

    public int ItemCount
    {
        get { return mItemCount; }
    }

    public int ID
    {
        set { mID = value; }
    }

    public int ActID
    {
        get { return mActID; }
        set { mActID = value; }
    }

    public bool IsFinsh
    {
        get { return mIsFinsh; }
    }

    public bool Close
    {
        get { return mClose; }
    }

    public string Team0
    {
        get { return mTeam0.text; }
        set { SetTeam0(value); }
    }

    public string Team1
    {
        get { return mTeam1.text; }
        set { SetTeam1(value); }
    }

    public DateTime DayTime
    {
        set { SetDayTime(value); }
    }

    public UITable Table
    {
        set { mTable = value; }
    }

    public rSprotGameItem[] Item
    {
        get { return mItem; }
    }

    #endregion

    private void Awake()
    {
        // init repeats this lookup when mUI is still null, so init does not depend on Awake having
        // run first.
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
    }

    /// <summary>
    /// 初始化場次資料
    /// </summary>
    /// <param name="vCount">場次數量&lt;1 or 2&gt;</param>
    public void init(int vCount)
    {
        // Each named child must exist, because a missing child leaves FindChild with nothing to
        // call GetComponent on.
        mGameIcon = transform.FindChild("GameIcon").GetComponent<UISprite>();
        mTeam0 = transform.FindChild("Team0").GetComponent<UILabel>();
        mTeam1 = transform.FindChild("Team1").GetComponent<UILabel>();
        mDayTime = transform.FindChild("DayTime").GetComponent<UILabel>();
        // The array size is fixed by the constant regardless of vCount; vCount only limits which
        // slots are shown and updated.
        mItem = new rSprotGameItem[Const_SportGame.ItemCount];
        mItemCount = vCount;
        if (mUI == null)
        {
            mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        }
        for (int i = 0; i < mItem.Length; i++)
        {
            mItem[i] = new rSprotGameItem();
            // Slot i binds to the child named "Select" plus i, so slot 0 uses Select0 and slot 1
            // uses Select1.
            mItem[i].Item = transform.FindChild("Select" + i).gameObject;
            mItem[i].Odds0 = mItem[i].Item.transform.FindChild("Odds0").GetComponent<UILabel>();
            mItem[i].Odds1 = mItem[i].Item.transform.FindChild("Odds1").GetComponent<UILabel>();
            mItem[i].Select0 = mItem[i].Item.transform.FindChild("Select0").GetComponent<UISprite>();
            mItem[i].Select1 = mItem[i].Item.transform.FindChild("Select1").GetComponent<UISprite>();
            mItem[i].Type = mItem[i].Item.transform.FindChild("Type").GetComponent<UILabel>();
            mItem[i].TypeScore0 = mItem[i].Item.transform.FindChild("TypeScore0").GetComponent<UILabel>();
            mItem[i].TypeScore1 = mItem[i].Item.transform.FindChild("TypeScore1").GetComponent<UILabel>();

            mItem[i].Select0.spriteName = "switch_close";
            mItem[i].Select1.spriteName = "switch_close";
            // The slot index i is passed as the click argument, and SetSelect0 and SetSelect1 cast
            // it back to int.
            mUI.OnUIClick(mItem[i].Select0.gameObject, SetSelect0, i);
            mUI.OnUIClick(mItem[i].Select1.gameObject, SetSelect1, i);
        }
        // Clicking the row object itself toggles whether the slots are expanded.
        mUI.OnUIClick(gameObject, ShowSelectItem, null);

        mIsFinsh = true;
        
    }

    /// <summary>
    /// Hides every slot, not only the first mItemCount, and leaves mCloseItem unchanged.
    /// </summary>
    public void HideItem()
    {
        for (int i = 0; i < mItem.Length; i++)
        {
            mItem[i].Item.SetActive(false);
        }
    }

    /// <summary>
    /// The same-switch check runs before CheckCanBet, so a lit switch can still be turned off when
    /// betting is closed. Select0 reports side 2 to BuyInfo.SelectIndex, while SetSelect1 reports
    /// side 1.
    /// </summary>
    private void SetSelect0(object vObject)
    {
        int vSelect = (int)vObject;
        if (CheckIsSameSelect(0, vSelect))
        {
            return;
        }
        if (!CheckCanBet())
        {
            return;
        }
        // When another row made the last selection, that selection is cleared through SportGame
        // before this row claims LastSelect.
        CheckNeedCancelOther();
        // Clears this row's earlier choice: moving from slot 0 Select1 to slot 1 Select0 closes
        // the old sprite and resets BuyInfo before SetBuyInfo refills it.
        ResetSelect();
        mSelectKind = vSelect;
        mSelectSheet = 0;
        mItem[vSelect].Select0.spriteName = "switch_open";
        mUI.SportGame.LastSelect = mID;
        // The current Sheet is stored with LastSelect so both together identify where the
        // selection was made.
        mUI.SportGame.LastSelectSheet = mUI.SportGame.Sheet;
        // PlayKind comes from SetItem and stays at its default if the slot never received data.
        SetBuyInfo(vSelect, 2, this.mItem[vSelect].PlayKind);
    }

    private void SetSelect1(object vObject)
    {
        int vSelect = (int)vObject;
        if (CheckIsSameSelect(1, vSelect))
        {
            return;
        }
        if (!CheckCanBet())
        {
            return;
        }
        CheckNeedCancelOther();
        ResetSelect();
        mSelectKind = vSelect;
        mSelectSheet = 1;
        mItem[vSelect].Select1.spriteName = "switch_open";
        mUI.SportGame.LastSelect = mID;
        mUI.SportGame.LastSelectSheet = mUI.SportGame.Sheet;
        SetBuyInfo(vSelect, 1, this.mItem[vSelect].PlayKind);
    }

    /// <summary>
    /// Does nothing when no selection is held, so BuyInfo is reset only when this row owned a
    /// selection.
    /// </summary>
    public void ResetSelect()
    {
        if (mSelectKind == -1 || mSelectSheet == -1)
        {
            return;
        }
        if (mSelectSheet == 0)
        {
            mItem[mSelectKind].Select0.spriteName = "switch_close";
        }else {
            mItem[mSelectKind].Select1.spriteName = "switch_close";
        }
        mSelectKind = -1;
        mSelectSheet = -1;
        mUI.SportGame.BuyInfo.Reset();
    }

    private void SetTeam0(string vTeamName)
    {
        if (mTeam0 == null)
        {
            return;
        }
        mTeam0.text = vTeamName;
    }

    private void SetTeam1(string vTeamName)
    {
        if (mTeam1 == null)
        {
            return;
        }
        mTeam1.text = vTeamName;
    }

    /// <summary>
    /// Makes a second click on the lit switch an unselect. For example, with mSelectKind 1 and
    /// mSelectSheet 0, clicking Select0 of slot 1 closes its sprite, sets both fields to -1, resets
    /// BuyInfo and returns true, so the caller stops. Any other click returns false with no
    /// changes.
    /// </summary>
    private bool CheckIsSameSelect(int vSheet, int vIndex)
    {
        if (vIndex != mSelectKind || vSheet != mSelectSheet)
        {
            return false;
        }
        if (vSheet == 0)
        {
            mItem[mSelectKind].Select0.spriteName = "switch_close";
        }
        else
        {
            mItem[mSelectKind].Select1.spriteName = "switch_close";
        }
        mSelectKind = -1;
        mSelectSheet = -1;
        mUI.SportGame.BuyInfo.Reset();
        return true;
    }

    /// <summary>
    /// Alternate clicks show and then hide slots 0 to mItemCount-1. SelectIndex is set on every
    /// click, whether the slots open or close.
    /// </summary>
    private void ShowSelectItem(object vObject)
    {
        if (!mCloseItem)
        {
            for (int i = 0; i < mItemCount; i++)
            {
                mItem[i].Item.SetActive(true);
            }
            mCloseItem = true;
        }
        else
        {
            for (int i = 0; i < mItemCount; i++)
            {
                mItem[i].Item.SetActive(false);
            }
            mCloseItem = false;
        }
        if (mTable != null)
        {
            // Lets the surrounding list lay itself out again after the row's height changes.
            mTable.Reposition();
        }
        mUI.SportGame.SelectIndex = mID;
    }

    /// <summary>
    /// If LastSelect already equals mID, the else branch writes back the same value.
    /// </summary>
    private void CheckNeedCancelOther()
    {
        if (mUI.SportGame.LastSelect != mID)
        {
            mUI.SportGame.ResetSelect();
        }
        else
        {
            mUI.SportGame.LastSelect = mID;
        }
    }

    /// <summary>
    /// For each bet kind with a nonzero PlayKind, fills the first slot whose SetFinish is still
    /// false and marks it. For example, kinds with PlayKind 0, 1, 2 leave 0 skipped, put 1 in slot
    /// 0 and 2 in slot 1. Kinds beyond the free slots are dropped, and once every slot is filled,
    /// later calls only change the icon.
    /// </summary>
    public void SetItem(rSendRoundDataToGS vData)
    {
        mGameIcon.spriteName = GetGameIconName(vData.BallKind);
        
        for (int i = 0; i < vData.BetKind.BetKind.Length; i++)
        {
            if (vData.BetKind.BetKind[i].PlayKind == 0)
            {
                continue;
            }
            for (int j = 0; j < Const_SportGame.ItemCount; j++)
            {
                if (!mItem[j].SetFinish)
                {
                    mItem[j].Type.text = GetPlayType(vData.BetKind.BetKind[i].PlayKind);
                    mItem[j].PlayKind = vData.BetKind.BetKind[i].PlayKind;
                    // Odds are written with three decimals, and SetBuyInfo later parses this text
                    // back into numbers.
                    mItem[j].Odds0.text = vData.BetKind.BetKind[i].TeamData[0].Rate.ToString("0.000");
                    mItem[j].Odds1.text = vData.BetKind.BetKind[i].TeamData[1].Rate.ToString("0.000");
                    mItem[j].TypeScore0.text = mUI.SportGame.GetLet(vData.BetKind.BetKind[i].Let, vData.BetKind.BetKind[i].PlayKind, 0);
                    mItem[j].TypeScore1.text = mUI.SportGame.GetLet(vData.BetKind.BetKind[i].Let, vData.BetKind.BetKind[i].PlayKind, 1);
                    mItem[j].SetFinish = true;
                    break;
                }
            }
        }

    }

    /// <summary>
    /// Maps ball-kind codes to icon sprite names; any code not listed yields an empty name.
    /// </summary>
    private string GetGameIconName(byte vKind)
    {
        string vIconName = string.Empty;
        switch (vKind)
        {
            case 11:
                vIconName = "NBA";
                break;
            case 12:
                vIconName = "SBL";
                break;
            case 21:
                vIconName = "MLB";
                break;
            case 22:
                vIconName = "CPBL";
                break;
            case 23:
                vIconName = "NPB";
                break;
        }
        return vIconName;
    }

    /// <summary>
    /// Kinds 1 and 3 share one label, and kinds 2 and 4 share the other; any other kind gives an
    /// empty label.
    /// </summary>
    private string GetPlayType(byte vPlayKind)
    {
        string vName = string.Empty;
        switch (vPlayKind)
        {
            case 1:
            case 3:
                vName = "讓分";
                break;
            case 2:
            case 4:
                vName = "大小";
                break;
        }
        return vName;
    }

    /// <summary>
    /// A start time strictly earlier than server time deactivates the whole row and sets mClose; an
    /// equal time keeps the row visible.
    /// </summary>
    private void SetDayTime(DateTime vTime)
    {
        if (mDayTime == null)
        {
            return;
        }
        mDayTime.text = vTime.ToString("yyyy-MM-dd HH:mm");
        int vCompare = 0;
        vCompare = DateTime.Compare(vTime, GameInfo.GameMgr.ServerTime);
        if (vCompare < 0)
        {
            //隱藏沒顯示item
            transform.gameObject.SetActive(false);
            mClose = true;
        }
    }

    /// <summary>
    /// Returns the label text, so the value is only meaningful after DayTime has been assigned.
    /// </summary>
    public string GetStartTime()
    {
        return mDayTime.text;
    }

    /// <summary>
    /// Reads values back from the labels, so BuyInfo holds exactly what the row displays;
    /// vSelctKind is 2 for Select0 and 1 for Select1.
    /// </summary>
    private void SetBuyInfo(int vIndex, byte vSelctKind, byte vPlayKind)
    {

        //Game
        mUI.SportGame.BuyInfo.ActID = mActID;
        mUI.SportGame.BuyInfo.BallKind = mBallKind;
        //TeamA
        mUI.SportGame.BuyInfo.HTeam = mTeam0.text;
        //TeamB
        mUI.SportGame.BuyInfo.VTeam = mTeam1.text;
        mUI.SportGame.BuyInfo.Select = true;
        //Odds0
        mUI.SportGame.BuyInfo.Odds0 = mItem[vIndex].Odds0.text.ToDouble() ;
        //Odds1
        mUI.SportGame.BuyInfo.Odds1 = mItem[vIndex].Odds1.text.ToDouble() ;
        //Type Play A
        mUI.SportGame.BuyInfo.Rate0 = mItem[vIndex].TypeScore0.text;
        //Type Play B
        mUI.SportGame.BuyInfo.Rate1 = mItem[vIndex].TypeScore1.text;
        mUI.SportGame.BuyInfo.SelectIndex = vSelctKind;
        //BetKind.PlayKind
        mUI.SportGame.BuyInfo.Kind = vPlayKind;
        mUI.SportGame.BuyInfo.StartTime = mDayTime.text.ToString();
    }

    /// <summary>
    /// Matches bet kinds to slots by PlayKind, not by position, so the order of the data does not
    /// matter, and the first matching kind wins. Slots with no match keep their old text. Selection
    /// and BuyInfo are not touched, so a chosen bet keeps the odds copied when it was clicked.
    /// </summary>
    public void UpdateData(rSendRoundDataToGS vData)
    {
        for (int i = 0; i < mItemCount; i++)
        {
            for (int j = 0; j < vData.BetKind.BetKind.Length; j++)
            {
                if (vData.BetKind.BetKind[j].PlayKind == mItem[i].PlayKind)
                {
                    mItem[i].Odds0.text = vData.BetKind.BetKind[j].TeamData[0].Rate.ToString("0.000");
                    mItem[i].Odds1.text = vData.BetKind.BetKind[j].TeamData[1].Rate.ToString("0.000");
                    mItem[i].TypeScore0.text = mUI.SportGame.GetLet(vData.BetKind.BetKind[j].Let, vData.BetKind.BetKind[j].PlayKind, 0);
                    mItem[i].TypeScore1.text = mUI.SportGame.GetLet(vData.BetKind.BetKind[j].Let, vData.BetKind.BetKind[j].PlayKind, 1);
                    break;
                }
            }
        }

    }

    /// <summary>
    /// Only status 1 allows betting. Any other status shows the BetError entry at index
    /// mStatusKind, so each status value needs an entry in that table.
    /// </summary>
    private bool CheckCanBet()
    {
        if (mStatusKind != 1)
        {
            GameInfo.BubbleMsgMgr.AddMsg(
                Const_SportGame.BetError[mStatusKind],
                "[FFFF00]", 1.0f);
            return false;
        }
        return true;
    }
}
