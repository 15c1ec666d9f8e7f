/*
 * A horizontal scrolling list of bet chips for one game. Setting GameKind builds the data rows
 * from Const_BetChip, and a chip object is created only while the list still needs one, so objects
 * are reused for other rows as the wrap content scrolls. Selection is kept both as the IsSelect
 * flag on each rChipBtn row and as mSelected with mSelectIndex, and OnUpdateItem copies the row
 * flag onto whichever object shows that row. UI must be set before GameKind, because Add passes
 * mUI_Base to each new chip.
 */
using System.Collections.Generic;
using UnityEngine;

public class OUIBetChipList : OUIBaseList
{
    private OUIBetChipInfo mSelected;

    private int mGameKind;

    private int mSelectIndex = -1;

    public TUI_Base UI
    {
        get
        {
            return (this.mUI_Base);
        }

        set
        {
            this.SetUI(value);
        }
    }

    public int GameKind
    {
        get
        {
            return (this.mGameKind);
        }

        set
        {
            this.SetGameKind(value);
        }
    }

    public int SelectIndex
    {
        get
        {
            return (this.mSelectIndex);
        }

        set
        {
            this.SetSelectIndex(value);
        }
    }

    public OUIBetChipInfo Selected
    {
        get
        {
            return (this.mSelected);
        }

        set
        {
            this.SetSelected(value);
        }
    }

    /// <summary>
    /// Three items of width 95 take 285 of the 300 wide bounds.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        base.Bounds = new Vector4(0f, 0f, 300f, 100f);
        base.Direction = eDirection.Horizontal;
        base.ItemCount = 3;
        base.ItemHeight = 75f;
        base.ItemWidth = 95f;
        base.FixX = 0f;
    }

    protected override void Start()
    {
    }

    private void SetUI(TUI_Base vTUI_Base)
    {
        this.mUI_Base = vTUI_Base;
    }

    /// <summary>
    /// Non-positive chip values are skipped, and rows are added unsorted, so the chips keep
    /// Const_BetChip's order. With three rows or fewer IsForceDrag is set, then Reset runs over the
    /// full list.
    /// </summary>
    private void SetGameKind(int vGameKind)
    {
        int[] mChips;
        this.mGameKind = vGameKind;
        mChips = Const_BetChip.GetChipList(this.mGameKind);
        for (int i = 0; i < mChips.Length; i++)
        {
            if (mChips[i] <= 0)
            {
                continue;
            }

            rChipBtn mInfo;
            mInfo = new rChipBtn();
            mInfo.ChipKind = mChips[i];
            this.Add(mInfo, false);
        }

        if (base.mInfo.Count <= 3)
        {
            base.IsForceDrag = true;
        }

        this.Reset();
    }

    /// <summary>
    /// Chip objects are recycled, so each time an object moves to row realIndex its Index, kind and
    /// selection are copied from that row; setting ChipKind also swaps the sprite.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rChipBtn mDrag;
        OUIBetChipInfo mScript;
        mDrag = this.GetInfo<rChipBtn>(realIndex);
        mScript = go.GetComponent<OUIBetChipInfo>();
        if (mScript != null)
        {
            mScript.Index = realIndex;
            mScript.ChipKind = mDrag.ChipKind;
            mScript.IsSelect = mDrag.IsSelect;
        }
    }

    /// <summary>
    /// Clears the old selection, then marks vSelectIndex. Example: row 2 selected with its chip
    /// held, called with 4: row 2 and that chip are cleared, mSelected is dropped, row 4 is marked
    /// and mSelectIndex becomes 4. Only row data is marked here, not a chip object. vSelectIndex
    /// must be a valid row index.
    /// </summary>
    private void SetSelectIndex(int vSelectIndex)
    {
        rChipBtn mInfo;
        if (this.mSelected != null && this.mSelected.Index != vSelectIndex)
        {
            // Read, change and store back, so the list holds the new flag even if rChipBtn is a
            // value type.
            mInfo = (rChipBtn)this.mInfo[this.mSelectIndex];
            mInfo.IsSelect = false;
            this.mInfo[this.mSelectIndex] = mInfo;
            this.mSelected.IsSelect = false;
            this.mSelected = null;
        }
        else if (this.mSelected == null && this.mSelectIndex != -1 && this.mSelectIndex != vSelectIndex)
        {
            mInfo = (rChipBtn)this.mInfo[this.mSelectIndex];
            mInfo.IsSelect = false;
            this.mInfo[this.mSelectIndex] = mInfo;
        }

        mInfo = (rChipBtn)this.mInfo[vSelectIndex];
        mInfo.IsSelect = true;
        this.mInfo[vSelectIndex] = mInfo;
        this.mSelectIndex = vSelectIndex;
    }

    /// <summary>
    /// Needs a non-null chip whose Index is a valid row. The old row and chip are cleared first, so
    /// reselecting the same chip clears it and sets it again, leaving it selected.
    /// </summary>
    private void SetSelected(OUIBetChipInfo vSelected)
    {
        rChipBtn mInfo;
        if (this.mSelected != null)
        {
            mInfo = (rChipBtn)this.mInfo[this.mSelectIndex];
            mInfo.IsSelect = false;
            this.mInfo[this.mSelectIndex] = mInfo;
            this.mSelected.IsSelect = false;
        }
        else if (this.mSelectIndex != -1)
        {
            mInfo = (rChipBtn)this.mInfo[this.mSelectIndex];
            mInfo.IsSelect = false;
            this.mInfo[this.mSelectIndex] = mInfo;
        }

        mInfo = (rChipBtn)this.mInfo[vSelected.Index];
        mInfo.IsSelect = true;
        this.mInfo[vSelected.Index] = mInfo;
        vSelected.IsSelect = true;
        this.mSelectIndex = vSelected.Index;
        this.mSelected = vSelected;
    }

    /// <summary>
    /// When the wrap content already has enough objects, only the data grows, and for a
    /// non-repeating list the index range widens to 0 through Count-1. Otherwise a chip object is
    /// made from Item and set up with List first, since SetGameKind reads it, then UI, kind, game
    /// and selection.
    /// </summary>
    public void Add(rChipBtn vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);
        if (!this.CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = base.mInfo.Count - 1;
            }

            return;
        }

        GameObject mItem;
        OUIBetChipInfo mScript;
        mItem = Instantiate(Item);
        if (vInfo.ChipKind == 0)
        {
            mItem.transform.Find("Background").GetComponent<UISprite>().spriteName = string.Empty;
            mItem.GetComponent<UIButton>().hoverSprite = string.Empty;
            mItem.GetComponent<UIButton>().pressedSprite = string.Empty;
            mItem.GetComponent<UIButton>().disabledSprite = string.Empty;
        }

        mScript = mItem.AddComponent<OUIBetChipInfo>();
        mScript.List = this;
        mScript.UI = mUI_Base;
        mScript.ChipKind = vInfo.ChipKind;
        mScript.GameKind = this.GameKind;
        mScript.IsSelect = vInfo.IsSelect;
        this.Add(mScript, vIsSort);
        // The first chip created becomes the selected one when nothing is selected yet.
        if (this.Selected == null && base.Info.Count == 1)
        {
            this.Selected = mScript;
        }
    }

    /// <summary>
    /// Rows matching vChipKind are tried in order. The first one shown by a visible object has its
    /// sprite reloaded and the search stops; a row that is not shown falls through to the next
    /// match.
    /// </summary>
    public void UpdateItem(byte vChipKind)
    {
        rChipBtn mInfo;
        OUIBetChipInfo mInfoPanel;
        for (int i = 0; i < this.Info.Count; i++)
        {
            mInfo = (rChipBtn)this.Info[i];
            if (mInfo.ChipKind != vChipKind)
            {
                continue;
            }

            for (int j = 0; j < this.Container.Count; j++)
            {
                mInfoPanel = this.Container[j].GetComponent<OUIBetChipInfo>();
                if (mInfoPanel.Index == i)
                {
                    mInfoPanel.ChipKind = mInfo.ChipKind;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Scrolls through the base MoveToItem and does not change the selection itself.
    /// </summary>
    public void Select(int vIndex)
    {
        this.MoveToItem(vIndex, 4f, true);
    }
}
