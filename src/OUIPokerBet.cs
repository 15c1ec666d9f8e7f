/*
 * Steps a chip list left and right with two arrow buttons. Setting UI wires both buttons and
 * fetches the OUIBetChipList from ButtonContent. A press selects the neighbouring chip by invoking
 * that chip's own click handler, plays the change sound and updates the arrows. Update also
 * recomputes both arrows every frame from SelectIndex, so they stay correct when the selection
 * changes elsewhere. UI must be set before the first Update, because Update uses BetList and both
 * buttons directly.
 */
using UnityEngine;

public class OUIPokerBet : MonoBehaviour
{
    TUI_Base mUI;

    UIButton mLButton;

    UIButton mRButton;

    OUIBetChipList mBetList;

    TAudio mAud_ChangeChip;



    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The left arrow is disabled at the first chip.
        if (BetList.SelectIndex == 0)
        {
            if (mLButton.isEnabled)
            {
                mLButton.isEnabled = false;
            }
        }
        else
        {
            if (!mLButton.isEnabled)
            {
                mLButton.isEnabled = true;
            }
        }

        // The right arrow is disabled at the last chip; for example, with Info.Count 5 it turns
        // off when SelectIndex is 4.
        if (BetList.SelectIndex + 1 == BetList.Info.Count)
        {
            if (mRButton.isEnabled)
            {
                mRButton.isEnabled = false;
            }
        }
        else
        {
            if (!mRButton.isEnabled)
            {
                mRButton.isEnabled = true;
            }
        }
    }

    void OnDestroy()
    {
        if (mAud_ChangeChip != null)
        {
            // The sound is freed here, when this component is destroyed.
            mAud_ChangeChip.Free();
        }

        mLButton = null;
        mRButton = null;
    }

    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }

    public OUIBetChipList BetList
    {
        get { return mBetList; }
        set { mBetList = value; }
    }

    public TAudio Aud_ChangeChip
    {
        get { return mAud_ChangeChip; }
        set { mAud_ChangeChip = value; }
    }

    void SetUI(TUI_Base vUI)
    {
        mUI = vUI;

        if (mUI != null)
        {
            mUI.OnUIClick("Panel_PokerBet/Container_ChipButton/Back/Button_01", new OnUIClickEvent(Button_Left));

            mUI.OnUIClick("Panel_PokerBet/Container_ChipButton/Back/Button_02", new OnUIClickEvent(Button_Right));

            mLButton = mUI.FindChild("Panel_PokerBet/Container_ChipButton/Back/Button_01").GetComponent<UIButton>();

            mRButton = mUI.FindChild("Panel_PokerBet/Container_ChipButton/Back/Button_02").GetComponent<UIButton>();

            // The left arrow starts disabled because the selection is assumed to begin at index 0;
            // Update corrects it in any case.
            mLButton.isEnabled = false;

            BetList = mUI.FindChild("Panel_PokerBet/Container_ChipButton/ButtonContent").GetComponent<OUIBetChipList>();

            // With a single chip, both arrows start disabled.
            if (BetList.Info.Count == 1)
            {
                mRButton.isEnabled = false;
            }
        }
    }

    void Button_Left(object vObject)
    {
        if (BetList.SelectIndex - 1 >= 0)
        {
            // The index is already within 0 to Info.Count-1, so the modulo keeps it unchanged when
            // Container has enough entries. For example, SelectIndex 3 with Container.Count 5
            // gives i = 2.
            int i = (BetList.SelectIndex - 1) % BetList.Container.Count;
            OUIBetChipInfo vChipInfo = BetList.Container[i].GetComponent<OUIBetChipInfo>();
            // The selection goes through the chip's own click handler instead of setting
            // SelectIndex here.
            vChipInfo.Button_Click(null);

            if (mAud_ChangeChip != null)
            {
                mAud_ChangeChip.Play();
            }

            if (!mRButton.isEnabled)
            {
                mRButton.isEnabled = true;
            }

            if (i == 0)
            {
                mLButton.isEnabled = false;
            }
        }
    }

    void Button_Right(object vObject)
    {
        if (BetList.SelectIndex + 1 < BetList.Info.Count)
        {
            int i = (BetList.SelectIndex + 1) % BetList.Container.Count;
            OUIBetChipInfo vChipInfo = BetList.Container[i].GetComponent<OUIBetChipInfo>();
            vChipInfo.Button_Click(null);

            if (mAud_ChangeChip != null)
            {
                mAud_ChangeChip.Play();
            }

            if (!mLButton.isEnabled)
            {
                mLButton.isEnabled = true;
            }

            // For example, with Info.Count 4 and SelectIndex 2, i becomes 3, and 3 + 1 == 4
            // disables the right arrow.
            if (i + 1 == BetList.Info.Count)
            {
                mRButton.isEnabled = false;
            }
        }
    }
}
