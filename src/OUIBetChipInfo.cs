/*
 * One chip button in the bet chip list: it sets the chip kind a table game bets with and calls
 * that game's DoChipClickBet when clicked again. Setup order matters: List must be set before
 * GameKind, which finds the list's Container UICenterOnChild and its panel, and setting UI hooks
 * clicks to Button_Click. A click on an unselected chip centres and selects it, and a click on the
 * selected chip bets in the games that support it. Update also selects a chip as soon as scrolling
 * leaves it centred, so a drag alone can change the bet chip.
 */
using UnityEngine;

public class OUIBetChipInfo : OUIBaseInfo
{
    private int mChipKind;

    private int mGameKind;

    private bool mIsSelect;

    private UICenterOnChild mCenterOnChild;

    private UIPanel mPanel;

    /// <summary>
    /// Hides the base UI property; setting it also registers Button_Click for clicks on this
    /// object.
    /// </summary>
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

    public int ChipKind
    {
        get
        {
            return (this.mChipKind);
        }

        set
        {
            this.SetChipKind(value);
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

    public bool IsSelect
    {
        get
        {
            return (this.mIsSelect);
        }

        set
        {
            this.SetIsSelect(value);
        }
    }

    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// mCenterOnChild stays null until GameKind is set, so GameKind must come before the first
    /// Update. The IsSelect check stops DoButtonClick from running every frame once the chip is
    /// selected.
    /// </summary>
    protected override void Update()
    {
        if (this.mCenterOnChild.centeredObject == base.gameObject)
        {
            if (!this.mIsSelect)
            {
                this.DoButtonClick();
            }
        }
    }

    private void SetUI(TUI_Base vTUI_Base)
    {
        this.mUI_Base = vTUI_Base;
        this.mUI_Base.OnUIClick(base.gameObject, new OnUIClickEvent(Button_Click));
    }

    /// <summary>
    /// Kinds of 1000 and up get a thousands name by integer division: 5000 gives 06_5k, 1500 gives
    /// 06_1k and 500 gives 06_500. The same name goes on the Background sprite and on all four
    /// button states.
    /// </summary>
    private void SetChipKind(int vChipKind)
    {
        string mButtonSpriteName = string.Empty;
        this.mChipKind = vChipKind;
        if (vChipKind / 1000 > 0)
        {
            mButtonSpriteName = "06_" + (this.mChipKind / 1000) + "k";
        }
        else
        {
            mButtonSpriteName = "06_" + this.mChipKind;
        }

        UISprite mSprite = base.transform.FindChild("Background").GetComponent<UISprite>();
        UIButton mButton = base.GetComponent<UIButton>();
        mSprite.spriteName = mButtonSpriteName;
        mButton.normalSprite = mButtonSpriteName;
        mButton.hoverSprite = mButtonSpriteName;
        mButton.pressedSprite = mButtonSpriteName;
        mButton.disabledSprite = mButtonSpriteName;
    }

    /// <summary>
    /// Reads List, so the list must be assigned first. If the Container child has no
    /// UICenterOnChild, one is added, so mCenterOnChild is set once this returns.
    /// </summary>
    private void SetGameKind(int vGameKind)
    {
        this.mGameKind = vGameKind;
        this.mCenterOnChild = this.List.gameObject.transform.FindChild("Container").GetComponent<UICenterOnChild>();
        if (this.mCenterOnChild == null)
        {
            this.mCenterOnChild = this.List.gameObject.transform.FindChild("Container").gameObject.AddComponent<UICenterOnChild>();
        }

        this.mPanel = this.List.gameObject.GetComponent<UIPanel>();
    }

    public void SetIsSelect(bool vIsSelect)
    {
        this.mIsSelect = vIsSelect;
    }

    /// <summary>
    /// Each game kind casts UI to its own game screen, so UI must be that type or the cast throws.
    /// The bet kind is written only when the game object exists, but the list selection changes
    /// either way. Kinds missing here do nothing, so such a chip never becomes selected.
    /// </summary>
    private void DoButtonClick()
    {
        switch (this.mGameKind)
        {
            case 10:
                TUI_BlackJack mBlackJack = (TUI_BlackJack)this.mUI_Base;
                if (mBlackJack.BJ != null)
                {
                    mBlackJack.BJ.BetChipKind = this.mChipKind;
                }

                ((OUIBetChipList)this.List).Selected = this;
                break;

            case 11:
                TUI_Baccarat mBaccarat = (TUI_Baccarat)this.mUI_Base;
                if (mBaccarat.BCT != null)
                {
                    mBaccarat.BCT.BetChipKind = this.mChipKind;
                }

                ((OUIBetChipList)this.List).Selected = this;
                break;

            case 12:
                TUI_SicBo mSicBo = (TUI_SicBo)this.mUI_Base;
                if (mSicBo.SB != null)
                {
                    mSicBo.SB.BetChipKind = this.mChipKind;
                }

                ((OUIBetChipList)this.List).Selected = this;
                break;

            case 13:
                TUI_NiuNiu mNiuNiu = (TUI_NiuNiu)this.mUI_Base;
                if (mNiuNiu.NiuNiuBase != null)
                {
                    mNiuNiu.NiuNiuBase.BetChipKind = this.mChipKind;
                }

                ((OUIBetChipList)this.List).Selected = this;
                break;

            case 15:
                TUI_RedDog mRedDog = (TUI_RedDog)this.mUI_Base;
                if (mRedDog.RedDog != null)
                {
                    mRedDog.RedDog.BetChipKind = this.mChipKind;
                }

                ((OUIBetChipList)this.List).Selected = this;
                break;

            case 17:
                TUI_PushDots mPushDots = (TUI_PushDots)this.mUI_Base;
                if (mPushDots.PushDots != null)
                {
                    mPushDots.PushDots.BetChipKind = this.mChipKind;
                }

                ((OUIBetChipList)this.List).Selected = this;
                break;

            case 20:
                TUI_HorseRace mHorseRace = (TUI_HorseRace)this.mUI_Base;
                if (mHorseRace.HorseRace != null)
                {
                    mHorseRace.HorseRace.BetChipKind = this.mChipKind;
                }

                ((OUIBetChipList)this.List).Selected = this;
                break;
        }
    }

    /// <summary>
    /// Only kinds 10, 13 and 15 respond to a click on the already selected chip.
    /// </summary>
    private void DoChipBet()
    {
        switch (this.mGameKind)
        {
            case 10:
                TUI_BlackJack mBlackJack = (TUI_BlackJack)this.mUI_Base;
                if (mBlackJack.BJ != null)
                {
                    mBlackJack.BJ.DoChipClickBet();
                }
                break;

            case 13:
                TUI_NiuNiu mNiuNiu = (TUI_NiuNiu)this.mUI_Base;
                if (mNiuNiu.NiuNiuBase != null)
                {
                    mNiuNiu.NiuNiuBase.DoChipClickBet();
                }
                break;

            case 15:
                TUI_RedDog mRedDog = (TUI_RedDog)this.mUI_Base;
                if (mRedDog.RedDog != null)
                {
                    mRedDog.RedDog.DoChipClickBet();
                }
                break;
        }
    }

    /// <summary>
    /// An enabled centring component does the centring itself. Without one, a clipped panel springs
    /// at strength 6 toward the negated item position in panel space, and an axis the scroll view
    /// cannot move keeps the panel's current value.
    /// </summary>
    private void DoMoveItem()
    {
        if (this.mCenterOnChild != null)
        {
            if (this.mCenterOnChild.enabled)
            {
                this.mCenterOnChild.CenterOn(this.transform);
            }
        }
        else if (this.mPanel != null && this.mPanel.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView mScrollView = this.mPanel.GetComponent<UIScrollView>();
            Vector3 mConstraint = -mPanel.cachedTransform.InverseTransformPoint(this.transform.position);
            if (!mScrollView.canMoveHorizontally)
            {
                mConstraint.x = mPanel.cachedTransform.localPosition.x;
            }

            if (!mScrollView.canMoveVertically)
            {
                mConstraint.y = mPanel.cachedTransform.localPosition.y;
            }

            SpringPanel.Begin(mPanel.cachedGameObject, mConstraint, 6f);
        }
    }

    /// <summary>
    /// Kind 0 chips ignore clicks. The selected chip bets; any other chip is centred first and then
    /// selected.
    /// </summary>
    public void Button_Click(object vObject)
    {
        if (this.mChipKind == 0)
        {
            return;
        }

        if (this.mIsSelect)
        {
            this.DoChipBet();
        }
        else
        {
            this.DoMoveItem();
            this.DoButtonClick();
        }
    }
}
