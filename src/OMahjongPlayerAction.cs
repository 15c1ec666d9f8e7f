/*
 * Drives one mahjong player's seat on the table: it holds the sprites and card codes for the hand,
 * flowers, discards, up to five melds, face icons, table mark and score digits. Init binds all of
 * them from named child objects, and the other methods keep each slot's card code and its sprite
 * in step. Hand slot 16 serves as the drawn-card slot: ShowGetTile fills it, MoveLastCard folds it
 * into the first empty slot, and the sort methods then rebuild the row. SendThrowCard and
 * SendListen record the chosen slot in mThrowIndex so that the DoThrowCard coroutine can remove
 * that exact card when the discard comes back. Meld methods add the cards to an mPair group and
 * then take the same cards out of the hand.
 */
using UnityEngine;
using System.Collections;

public class OMahjongPlayerAction : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake; every later method reads the shared game state (own seat, action kind,
    /// card lists) through it.
    /// </summary>
    private TUI_Mahjong mUI;
    /// <summary>
    /// Used as an index into Const_Mahjong.ThrowCenterPos, and compared against 1 in DoBar to pick
    /// which back sprite a concealed bar shows.
    /// </summary>
    private byte mID = 3;
    private byte mSeat;

    public byte ID
    {
        get { return mID; }
        set { mID = value; }
    }

    public byte SeatID
    {
        get { return mSeat; }
        set { mSeat = value; }
    }

    private bool mListen;
    private bool mSortCard;
    private GameObject[] mMask;
    private rMahjongHandCard mHandCardData;
    private rMahjongFlowerCard mFlowerCardData;
    private rMahjongThrowCard mThrowCardData;
    private rMahjongPair[] mPair;
    private rMahjongFaceIcon mFaceIcon;
    private rMahjongAudioData mAudioData;
    private OUIMahjongAction[] mMahjongAct;
    private rMahjongTableMark mTableMark;

    private UISprite[] mSubNumber;
    /// <summary>
    /// Hand slot of the card being thrown; 16 is the drawn-card slot and is the value restored
    /// after every throw.
    /// </summary>
    private byte mThrowIndex = 16;
    /// <summary>
    /// -1 means no hand card is clicked; DoThrowCard removes the card at mThrowIndex directly only
    /// when this is not -1.
    /// </summary>
    private int mClickIndex = -1;
    private GameObject mGetCard;
    private GameObject mFinger;

    public rMahjongHandCard HandCardData
    {
        get { return mHandCardData; }
    }

    public rMahjongFlowerCard FlowerCardData
    {
        get { return mFlowerCardData; }
    }

    public rMahjongThrowCard ThrowCardData
    {
        get { return mThrowCardData; }
    }

    public rMahjongAudioData AudioData
    {
        get { return mAudioData; }
        set { mAudioData = value; }
    }

    public OUIMahjongAction[] MahjongAct
    {
        get { return mMahjongAct; }

    }

    public rMahjongTableMark TableMark
    {
        get { return mTableMark; }
    }

    public bool Listen
    {
        get { return mListen; }
        set { mListen = value; }
    }

    public bool SortCard
    {
        get { return mSortCard; }
    }

    public int ClickIndex
    {
        get { return mClickIndex; }
        set { mClickIndex = value; }
    }

    public byte ThrowIndex
    {
        get { return mThrowIndex; }
        set { mThrowIndex = value; }
    }

    /// <summary>
    /// Created in Init and reset at the start of the type-1 branch of SetHandCardMask.
    /// </summary>
    public rMahjongMaskDebugData mDebugData;

    public int SubMoney
    {
        set { SetSubMoney(value); }
    }

    /// <summary>
    /// Runs before Init, which needs mUI to find the mask and drawn-card objects.
    /// </summary>
    void Awake()
    {
        mUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
    }

    /// <summary>
    /// Must run before SetMahjongAction and before the first Update, because both dereference the
    /// arrays built here. Every slot is found by a child path built from its index ("HandCard/Hand"
    /// + i and so on), so a missing child stops Init with an exception. Each slot starts hidden
    /// with the NoneNumber code.
    /// </summary>
    public void Init()
    {
        mHandCardData = new rMahjongHandCard(1);
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            mHandCardData.HandCard[i] = transform.FindChild("HandCard/Hand" + i).GetComponent<UISprite>();
            mHandCardData.HandCard[i].enabled = false;
            mHandCardData.CardType[i] = Const_Mahjong.NoneNumber;
        }
        mThrowCardData = new rMahjongThrowCard(1);
        for (int i = 0; i < Const_Mahjong.MaxThrowCard; i++)
        {
            mThrowCardData.ThrowCard[i] = transform.FindChild("ThrowCard/Throw" + i).GetComponent<UISprite>();
            mThrowCardData.ThrowCard[i].enabled = false;
            mThrowCardData.ThrowType[i] = Const_Mahjong.NoneNumber;
        }
        mFlowerCardData = new rMahjongFlowerCard(1);
        for (int i = 0; i < Const_Mahjong.MaxFlower; i++)
        {
            mFlowerCardData.FlowerCard[i] = transform.FindChild("FlowerCard/Flower" + i).GetComponent<UISprite>();
            mFlowerCardData.FlowerCard[i].enabled = false;
            mFlowerCardData.FlowerType[i] = Const_Mahjong.NoneNumber;
        }
        mMask = new GameObject[Const_Mahjong.MaxCard];
        mDebugData = new rMahjongMaskDebugData();
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            // Masks and the drawn-card object come from the UI's Player0 branch rather than from
            // this object's own children.
            mMask[i] = mUI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/HandMark/Mark" + i).gameObject;
            mMask[i].SetActive(false);
        }
        // Five meld groups of four cards each; the fourth card is only filled when a meld becomes
        // a bar.
        mPair = new rMahjongPair[5];
        for (int i = 0; i < mPair.Length; i++)
        {
            mPair[i] = new rMahjongPair(1);
            mPair[i].PairKind = eMahjongPairKind.None;
            for (int j = 0; j < 4; j++)
            {
                mPair[i].PairCard[j] = transform.FindChild("PairCard/Pair" + i + "/Card" + j).GetComponent<UISprite>();
                mPair[i].PairCard[j].enabled = false;
                mPair[i].PairType[j] = Const_Mahjong.NoneNumber;
            }
        }
        mFaceIcon = new rMahjongFaceIcon(Const_Mahjong.FaceIconCount);
        for (int i = 0; i < Const_Mahjong.FaceIconCount; i++)
        {
            mFaceIcon.FaceIcon[i] = transform.FindChild("Face/Face" + i).gameObject;
            mFaceIcon.FaceIcon[i].SetActive(false);
        }

        mTableMark = new rMahjongTableMark();
        mTableMark.EastMark = transform.FindChild("TableMark/EastMark").GetComponent<UISprite>();
        mTableMark.Mark = transform.FindChild("TableMark/Mark").GetComponent<UISprite>();
        mTableMark.MarkCount = transform.FindChild("TableMark/MarkCount").GetComponent<UISprite>();
        mTableMark.ResetItem();

        mGetCard = mUI.FindChild("Panel_Mahjong/CardContainer/PlayerInfo/Player0/HandCard/GetCard");
        mGetCard.SetActive(false);
        mFinger = mGetCard.transform.FindChild("FingerBase").gameObject;

        // Seven digit slots: SetSubMoney fills them from the right and puts the sign sprite just
        // left of the digits.
        mSubNumber = new UISprite[7];
        for (int i = 0; i < mSubNumber.Length; i++)
        {
            mSubNumber[i] = transform.FindChild("SubMoney/Number" + i).GetComponent<UISprite>();
            mSubNumber[i].enabled = false;
        }
    }

    /// <summary>
    /// Advances the face icon countdown once per frame.
    /// </summary>
    void Update()
    {
        CheckFaceIcon();
    }

    /// <summary>
    /// Attaches one click handler per hand slot and gives each its slot index, so a click can
    /// report back which slot was chosen; needs Init first.
    /// </summary>
    public void SetMahjongAction()
    {
        mMahjongAct = new OUIMahjongAction[Const_Mahjong.MaxCard];
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            mMahjongAct[i] = mHandCardData.HandCard[i].gameObject.AddComponent<OUIMahjongAction>();
            mMahjongAct[i].ID = (byte)i;
            mMahjongAct[i].PlayerAction = this;
        }
    }

    /// <summary>
    /// Sorts the hand codes in place by ascending value, never moving a NoneNumber slot from
    /// position i. With vShowAll false the last slot is left out, so the drawn card keeps its
    /// place. Example: codes 5,3 in slots 0 and 1: at i=0, j=1, 5&gt;3 so they swap to 3,5. All
    /// sprite names are then rebuilt from the codes.
    /// </summary>
    private void SortCardData(bool vShowAll = true)
    {
        byte tmp = 0;
        byte tmpIndex = 0;
        if (!vShowAll)
        {
            tmpIndex = 1;
        }
        for (int i = 0; i < Const_Mahjong.MaxCard - tmpIndex; i++)
        {
            for (int j = i; j < Const_Mahjong.MaxCard - tmpIndex; j++)
            {
                if (mHandCardData.CardType[i] > mHandCardData.CardType[j] && mHandCardData.CardType[i] != Const_Mahjong.NoneNumber)
                {
                    tmp = mHandCardData.CardType[i];
                    mHandCardData.CardType[i] = mHandCardData.CardType[j];
                    mHandCardData.CardType[j] = tmp;
                }
            }
        }
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            mHandCardData.HandCard[i].spriteName = Const_Mahjong.MahJongNameList[mHandCardData.CardType[i]];
        }
        mSortCard = false;
    }

    /// <summary>
    /// Moves hand codes to fill empty slots, then turns each sprite on or off from its code, then
    /// sorts. With vMoveRight false the last slot is excluded from both the move and the sort.
    /// </summary>
    public void SortNoneData(bool vMoveRight, bool vShowAll = true)
    {
        mSortCard = true;
        byte tmp = 0;
        int tmpIndex = 1;

        if (vMoveRight)
        {
            tmpIndex = 0;
        }
        for (int i = 0; i < Const_Mahjong.MaxCard - tmpIndex; i++)
        {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber)
            {
                // Searches from slot 0 and swaps the empty slot with the first non-empty slot
                // found, whatever its position.
                for (int j = 0; j < Const_Mahjong.MaxCard - tmpIndex; j++)
                {
                    if (mHandCardData.CardType[j] == Const_Mahjong.NoneNumber)
                    {
                        continue;
                    }
                    tmp = mHandCardData.CardType[i];
                    mHandCardData.CardType[i] = mHandCardData.CardType[j];
                    mHandCardData.CardType[j] = tmp;
                    break;
                }
            }
        }
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber)
            {
                mHandCardData.HandCard[i].enabled = false;
            }
            else
            {
                mHandCardData.HandCard[i].enabled = true;
            }
        }
        SortCardData(vShowAll);
    }

    /// <summary>
    /// Only changes the sprite; the stored code for the slot is left as it was.
    /// </summary>
    public void ShowHandBackCard(byte vIndex)
    {
        mHandCardData.HandCard[vIndex].spriteName = Const_Mahjong.PlayerMahjongBack;
        mHandCardData.HandCard[vIndex].enabled = true;
    }

    /// <summary>
    /// Puts the flower in the first slot whose sprite is disabled; if every slot is in use the
    /// flower is dropped.
    /// </summary>
    public void SetFlowerCard(byte vCard)
    {
        for (int i = 0; i < Const_Mahjong.MaxFlower; i++)
        {
            if (!mFlowerCardData.FlowerCard[i].enabled)
            {
                mFlowerCardData.FlowerCard[i].spriteName = Const_Mahjong.MahJongNameList[vCard];
                mFlowerCardData.FlowerCard[i].enabled = true;
                mFlowerCardData.FlowerType[i] = vCard;
                break;
            }
        }
    }

    public void HideFlowerCard(byte vIndex)
    {
        mFlowerCardData.FlowerType[vIndex] = Const_Mahjong.NoneNumber;
        mFlowerCardData.FlowerCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[Const_Mahjong.NoneNumber];
        mFlowerCardData.FlowerCard[vIndex].enabled = false;
    }

    /// <summary>
    /// Depth 2 matches the default that SetHandCardMask restores on every hand sprite.
    /// </summary>
    public void SetHandCard(byte vIndex, byte vCard)
    {
        mHandCardData.CardType[vIndex] = vCard;
        mHandCardData.HandCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[vCard];
        mHandCardData.HandCard[vIndex].depth = 2;
        mHandCardData.HandCard[vIndex].enabled = true;
    }

    /// <summary>
    /// The sprite name is looked up with NoneNumber, so the name list must have an entry at that
    /// index.
    /// </summary>
    public void HideHandCard(byte vIndex)
    {
        mHandCardData.CardType[vIndex] = Const_Mahjong.NoneNumber;
        mHandCardData.HandCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[mHandCardData.CardType[vIndex]];
        mHandCardData.HandCard[vIndex].enabled = false;
    }

    public void SetThrowCard(byte vIndex, byte vCard)
    {
        mThrowCardData.ThrowCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[vCard];
        mThrowCardData.ThrowType[vIndex] = vCard;
        mThrowCardData.ThrowCard[vIndex].enabled = true;
    }

    public void HideThrowCard(byte vIndex)
    {
        mThrowCardData.ThrowType[vIndex] = Const_Mahjong.NoneNumber;
        mThrowCardData.ThrowCard[vIndex].spriteName = Const_Mahjong.MahJongNameList[mThrowCardData.ThrowType[vIndex]];
        mThrowCardData.ThrowCard[vIndex].enabled = false;
    }

    /// <summary>
    /// Slot 16 is the drawn card.
    /// </summary>
    public UISprite GetLastCard()
    {
        return mHandCardData.HandCard[16];
    }

    /// <summary>
    /// Fills the first group whose first code is NoneNumber with every card in vCard; vCard may
    /// hold at most four cards, the group size. The same cards are then removed from the hand.
    /// </summary>
    public void SetPairCard(byte[] vCard)
    {
        for (int i = 0; i < mPair.Length; i++)
        {
            if (mPair[i].PairType[0] == Const_Mahjong.NoneNumber)
            {
                for (int j = 0; j < vCard.Length; j++)
                {
                    mPair[i].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard[j]];
                    mPair[i].PairCard[j].enabled = true;
                    mPair[i].PairType[j] = vCard[j];
                }
                break;
            }
        }
        HidePairHandData(vCard);
    }

    /// <summary>
    /// Removes one hand slot per card in vCard, matching the lowest slot with that code, then
    /// compacts and re-sorts the full hand.
    /// </summary>
    private void HidePairHandData(byte[] vCard)
    {
        for (int i = 0; i < vCard.Length; i++)
        {
            for (int j = 0; j < Const_Mahjong.MaxCard; j++)
            {
                if (mHandCardData.CardType[j] == vCard[i])
                {
                    HideHandCard((byte)j);
                    break;
                }
            }
        }
        SortNoneData(true);
    }

    /// <summary>
    /// Hides the first vCount enabled hand sprites from the left, whatever card they show; used
    /// when other seats lose cards they keep hidden.
    /// </summary>
    public void DoHideHandCard(int vCount)
    {
        for (int i = 0; i < vCount; i++)
        {
            for (int j = 0; j < Const_Mahjong.MaxCard; j++)
            {
                if (mHandCardData.HandCard[j].enabled)
                {
                    HideHandCard((byte)j);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Coroutine for a thrown card arriving. It removes the card from the hand, shows it large at
    /// the seat's throw center in the first free discard slot, and then waits until the game's
    /// action kind lets the discard settle or no cards are left before tweening it back to the
    /// slot.
    /// </summary>
    public IEnumerator DoThrowCard(byte vActSeat, byte vThrowCard)
    {
        // When the throw came from a recorded click and the code still matches, that exact slot is
        // cleared; otherwise the slot sprite is shown again and the highest slot holding the card,
        // searched from 16 down to 1, is cleared.
        if (mHandCardData.CardType[mThrowIndex] == vThrowCard && mClickIndex != -1)
        {
            HideHandCard(mThrowIndex);
        }
        else
        {
            mHandCardData.HandCard[mThrowIndex].enabled = true;
            FindSameCard(vThrowCard);
        }
        // Returns the throw state to its defaults so the next turn starts with no clicked card.
        mThrowIndex = 16;
        mClickIndex = -1;
        mUI.MahJong.CanThrowCard = false;
        mUI.MahJong.ReciprocalTimer.SetActive(false);
        int zIndex = 0;
        int vDepth = 0;
        Vector3 vTmpPos = Vector3.zero;
        for (int i = 0; i < Const_Mahjong.MaxThrowCard; i++)
        {
            // A slot counts as free if its sprite is off or its code is NoneNumber.
            if (!mThrowCardData.ThrowCard[i].enabled || mThrowCardData.ThrowType[i] == Const_Mahjong.NoneNumber)
            {
                vTmpPos = mThrowCardData.ThrowCard[i].transform.localPosition;
                // The slot's real position is kept in vTmpPos so the tween below can move the card
                // back to it.
                mThrowCardData.ThrowCard[i].transform.localPosition = Const_Mahjong.ThrowCenterPos[mID];
                mThrowCardData.ThrowCard[i].spriteName = Const_Mahjong.MahJongNameList[vThrowCard];
                mThrowCardData.ThrowCard[i].transform.localScale = Const_Mahjong.MahjongScaleSize;
                mThrowCardData.ThrowCard[i].enabled = true;
                mThrowCardData.ThrowType[i] = vThrowCard;
                vDepth = mThrowCardData.ThrowCard[i].depth;
                mThrowCardData.ThrowCard[i].depth = 40;
                zIndex = i;
                break;
            }
        }
        PlayAudio(vThrowCard);
        // Only the own seat folds the drawn card into the hand and re-sorts it, leaving the last
        // slot out.
        if (vActSeat == mUI.MahJong.MineSeat)
        {
            MoveLastCard();
            SortNoneData(false);
            mUI.MahJong.Rcv_Drop = false;
            ResetPosMahjong();
        }
        while(true)
        {
            // Polls once per frame: Bar, Eat, GetTile, Bump or Hu ends the wait, as does LastCard
            // reaching 0.
            if(CheckCanOutLetCard(mUI.MahJong.ActKind) || mUI.MahJong.LastCard == 0)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        
        TweenPosition.Begin(mThrowCardData.ThrowCard[zIndex].gameObject, 0.2f, vTmpPos);
        TweenScale.Begin(mThrowCardData.ThrowCard[zIndex].gameObject, 0.2f, Vector3.one);

        if (!mUI.MahJong.OtherPlayerAction)
        {
            mUI.MahJong.Aud_DropCard.Play();

        }

        // The saved depth is set back right after the tweens start, not when they finish.
        mThrowCardData.ThrowCard[zIndex].depth = vDepth;
    }

    private void ResetPosMahjong()
    {
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            mMahjongAct[i].ResetPos();
        }
    }

    /// <summary>
    /// Moves the card in slot 16 into the first empty slot and clears slot 16; does nothing when
    /// slot 16 is empty. If no slot is empty, the index stays 0 and slot 0 is overwritten.
    /// </summary>
    private void MoveLastCard()
    {
        if (mHandCardData.CardType[16] == Const_Mahjong.NoneNumber)
        {
            return;
        }
        int mIndex = 0;
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber)
            {
                mIndex = i;
                break;
            }
        }
        SetHandCard((byte)mIndex, mHandCardData.CardType[16]);
        HideHandCard(16);
    }

    /// <summary>
    /// Writes a command byte and the card code into the packet; the slot is remembered so
    /// DoThrowCard can remove it when the server echoes the throw.
    /// </summary>
    public void SendThrowCard(byte vIndex)
    {
        ResetMask();
        LanmeLor.Memory.ByteArrayBuffer mByteBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        mByteBuffer.WriteByte(6);
        mByteBuffer.WriteByte(mHandCardData.CardType[vIndex]);
        mThrowIndex = vIndex;

        GameInfo.NetMgr.SendMessage((byte)34, (byte)3, mByteBuffer);
    }

    /// <summary>
    /// Records the slot the same way SendThrowCard does, so the listen throw resolves through
    /// DoThrowCard too.
    /// </summary>
    public void SendListen(byte vIndex)
    {
        mThrowIndex = vIndex;
        mUI.MahJong.SendListen(mHandCardData.CardType[vIndex]);
    }

    /// <summary>
    /// Turns all masks off and sets their depth back to 10.
    /// </summary>
    public void ResetMask()
    {
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            mMask[i].SetActive(false);
            mMask[i].GetComponent<UISprite>().depth = 10;
        }
    }

    /// <summary>
    /// Counts the hand slots holding vCard across every slot, the drawn slot included.
    /// </summary>
    public int CheckSameCount(byte vCard)
    {
        int mCount = 0;
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] == vCard)
            {
                mCount++;
            }
        }
        return mCount;
    }

    /// <summary>
    /// Type 0 masks every hand slot holding a card from BanDropCard, which is read up to its first
    /// NoneNumber entry. Type 1 masks every non-empty slot except cards listed in NeedDropCard.
    /// Masks already on are not cleared here; ResetMask does that.
    /// </summary>
    public void SetHandCardMask(byte vType)
    {
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            mHandCardData.HandCard[i].depth = 2;
        }
        if (vType == 0)
        {
            for (int i = 0; i < mUI.MahJong.BanDropCard.Count; i++)
            {
                if (mUI.MahJong.BanDropCard[i] == Const_Mahjong.NoneNumber)
                {
                    break;
                }
                for (int j = 0; j < Const_Mahjong.MaxCard; j++)
                {
                    if (mHandCardData.CardType[j] == mUI.MahJong.BanDropCard[i])
                    {
                        mMask[j].SetActive(true);
                    }
                }
            }
        }
        if (vType == 1)
        {
            mDebugData.Reset();
            // The loop runs over mMahjongAct, so SetMahjongAction must have run first.
            for (int i = 0; i < mMahjongAct.Length; i++)
            {
                if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber)
                {
                    continue;
                }
                mMask[i].SetActive(true);
                for (int j = 0; j < mUI.MahJong.NeedDropCard.Count; j++)
                {
                    if (mHandCardData.CardType[i] == mUI.MahJong.NeedDropCard[j])
                    {
                        mMask[i].SetActive(false);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds a bar. If a Bump group already holds vCard, its fourth card is shown and the group
    /// becomes Bar, with one card taken from the own hand. Otherwise the first empty group is
    /// filled with four cards: kind 2 shows back sprites, and other kinds show faces.
    /// </summary>
    public void DoBar(byte vCard, byte vSeat, byte vKind)
    {
        for (int i = 0; i < mPair.Length; i++)
        {
            if (mPair[i].PairKind == eMahjongPairKind.Bump && mPair[i].PairType[0] == vCard)
            {
                mPair[i].PairCard[3].spriteName = Const_Mahjong.MahJongNameList[vCard];
                mPair[i].PairCard[3].enabled = true;
                mPair[i].PairType[3] = vCard;
                mPair[i].PairKind = eMahjongPairKind.Bar;
                if (vSeat == mUI.MahJong.MineSeat)
                {
                    DoHideBarCard(vCard, vSeat, 1);
                }
                return;
            }
        }
        for (int i = 0; i < mPair.Length; i++)
        {
            if (!mPair[i].PairCard[0].enabled)
            {
                for (int j = 0; j < 4; j++)
                {
                    if (vKind == 2)
                    {
                        if (vSeat == mUI.MahJong.MineSeat || mID == 1)
                        {
                            mPair[i].PairCard[j].spriteName = Const_Mahjong.PlayerMahjongBack;
                        }
                        else
                        {
                            mPair[i].PairCard[j].spriteName = Const_Mahjong.BarMahjongBack;
                        }
                    }
                    else
                    {
                        mPair[i].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard];
                    }
                    mPair[i].PairCard[j].enabled = true;
                    mPair[i].PairType[j] = vCard;
                    // For the own seat the fourth card always shows its face, even when the other
                    // three show backs.
                    if (vSeat == mUI.MahJong.MineSeat)
                    {
                        mPair[i].PairCard[3].spriteName = Const_Mahjong.MahJongNameList[vCard];
                    }
                }
                mPair[i].PairKind = eMahjongPairKind.Bar;
                // A kind-2 bar on the own seat takes all four cards from the hand; any other case
                // takes three.
                if (vKind == 2 && vSeat == mUI.MahJong.MineSeat)
                {
                    DoHideBarCard(vCard, vSeat, 4);
                }
                else
                {
                    DoHideBarCard(vCard, vSeat, 3);
                }
                return;
            }
        }
    }

    /// <summary>
    /// For the own seat, clears the codes of the matching cards (one slot per card, last slot
    /// excluded) and re-sorts. For other seats the codes are unknown, so vCard.Length + 1 enabled
    /// sprites among the first 16 slots are simply hidden.
    /// </summary>
    public void DoHidePair(byte[] vCard, byte vPlayerSeat)
    {
        if (vPlayerSeat == mUI.MahJong.MineSeat)
        {
            for (int i = 0; i < vCard.Length; i++)
            {
                for (int j = 0; j < Const_Mahjong.MaxCard - 1; j++)
                {
                    if (mHandCardData.CardType[j] == vCard[i])
                    {
                        mHandCardData.CardType[j] = Const_Mahjong.NoneNumber;
                        break;
                    }
                }
            }
            SortNoneData(true);
        }
        else
        {
            for (int i = 0; i < vCard.Length + 1; i++)
            {
                for (int j = 0; j < 16; j++)
                {
                    if (mHandCardData.HandCard[j].enabled)
                    {
                        mHandCardData.HandCard[j].enabled = false;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills the first empty group with the three cards and marks it Bump if all three codes are
    /// equal, else Eat. Only the first and third cards are passed on for removal: for a meld 4,5,6
    /// that removes 4 and 6 from the own hand.
    /// </summary>
    public void DoPair(byte[] vCard, byte vSeat)
    {
        for (int i = 0; i < mPair.Length; i++)
        {
            if (!mPair[i].PairCard[0].enabled)
            {
                for (int j = 0; j < 3; j++)
                {
                    mPair[i].PairCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard[j]];
                    mPair[i].PairCard[j].enabled = true;
                    mPair[i].PairType[j] = vCard[j];
                }
                if (vCard[0] == vCard[1] && vCard[1] == vCard[2])
                {
                    mPair[i].PairKind = eMahjongPairKind.Bump;
                }
                else
                {
                    mPair[i].PairKind = eMahjongPairKind.Eat;
                }
                break;
            }
        }
        byte[] tmpPair = new byte[2];
        tmpPair[0] = vCard[0];
        tmpPair[1] = vCard[2];
        DoHidePair(tmpPair, vSeat);
    }

    /// <summary>
    /// Finds the last enabled discard before the first disabled one and hides its sprite; the code
    /// is kept. When slot 0 is already off, slot 0 is the one chosen.
    /// </summary>
    public void HideOtherThrowCard()
    {
        int mIndex = 0;
        for (int i = 0; i < Const_Mahjong.MaxThrowCard; i++)
        {
            if (!mThrowCardData.ThrowCard[i].enabled)
            {
                break;
            }
            mIndex = i;
        }
        mThrowCardData.ThrowCard[mIndex].enabled = false;
    }

    /// <summary>
    /// Reveals hidden hands and concealed bars. Each of the first vCount cards replaces the first
    /// enabled back-faced slot; if none is found before the last slot, the card is placed in slot
    /// 16 instead.
    /// </summary>
    public void ShowAllCard(byte vCount, byte[] vCard, byte vBarCount = 0, byte[] vBarCard = null)
    {
        for (int i = 0; i < vCount; i++)
        {
            for (int j = 0; j < Const_Mahjong.MaxCard; j++)
            {
                if (j != Const_Mahjong.MaxCard - 1)
                {
                    if (mHandCardData.HandCard[j].enabled &&
                        (mHandCardData.HandCard[j].spriteName == Const_Mahjong.PlayerMahjongBack))
                    {
                        mHandCardData.HandCard[j].spriteName = Const_Mahjong.MahJongNameList[vCard[i]];
                        break;
                    }
                }
                else
                {
                    SetHandCard(16, vCard[i]);
                }
            }
        }
        // mIndex starts each search after the last bar revealed, so each code in vBarCard goes to
        // a different concealed bar group, in order.
        int mIndex = 0;
        for (int i = 0; i < vBarCount; i++)
        {
            for (int j = mIndex; j < mPair.Length; j++)
            {
                if (mPair[j].PairKind == eMahjongPairKind.Bar)
                {
                    if ((mPair[j].PairCard[0].spriteName == Const_Mahjong.BarMahjongBack) ||
                        (mPair[j].PairCard[0].spriteName == Const_Mahjong.PlayerMahjongBack))
                    {
                        for (int z = 0; z < 4; z++)
                        {
                            mPair[j].PairCard[z].spriteName = Const_Mahjong.MahJongNameList[vBarCard[i]];
                            mPair[j].PairCard[z].enabled = true;
                            mPair[j].PairType[z] = vBarCard[i];
                        }
                        mIndex = j + 1;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// For the own seat, removes vCount slots holding vCard, folds in the drawn card and re-sorts,
    /// keeping the last slot out. For other seats, hides vCount sprites without looking at codes.
    /// </summary>
    private void DoHideBarCard(byte vCard, byte vSeat, int vCount)
    {
        if (vSeat == mUI.MahJong.MineSeat)
        {
            for (int i = 0; i < vCount; i++)
            {
                for (int j = 0; j < Const_Mahjong.MaxCard; j++)
                {
                    if (mHandCardData.CardType[j] == vCard)
                    {
                        HideHandCard((byte)j);
                        break;
                    }
                }
            }
            MoveLastCard();
            SortNoneData(false);
        }
        else
        {
            DoHideHandCard(vCount);
        }
    }

    /// <summary>
    /// Clears the listen flag and every hand, flower, discard and meld slot so the next game starts
    /// empty.
    /// </summary>
    public void DoNewGame()
    {
        mListen = false;
        for (byte i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            HideHandCard(i);
        }
        for (byte i = 0; i < Const_Mahjong.MaxFlower; i++)
        {
            HideFlowerCard(i);
        }
        for (byte i = 0; i < Const_Mahjong.MaxThrowCard; i++)
        {
            HideThrowCard(i);
        }
        for (byte i = 0; i < 5; i++)
        {
            mPair[i].PairKind = eMahjongPairKind.None;
            for (byte j = 0; j < 4; j++)
            {
                mPair[i].PairCard[j].spriteName = string.Empty;
                mPair[i].PairCard[j].enabled = false;
                mPair[i].PairType[j] = Const_Mahjong.NoneNumber;
            }
        }
    }

    private bool CheckCanOutLetCard(eMahjongActKind vKind)
    {
        if (vKind == eMahjongActKind.Bar)
        {
            return true;
        }
        if (vKind == eMahjongActKind.Eat)
        {
            return true;
        }
        if (vKind == eMahjongActKind.GetTile)
        {
            return true;
        }
        if (vKind == eMahjongActKind.Bump)
        {
            return true;
        }
        if (vKind == eMahjongActKind.Hu)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ignored before the game starts or while another icon is still showing, so only one icon
    /// plays at a time.
    /// </summary>
    public void ShowFaceIcon(int vIndex)
    {
        if(!CheckCanUseFace())
        {
            return;
        }
        mFaceIcon.UseIndex = vIndex;
        mFaceIcon.FaceIcon[vIndex].SetActive(true);
        mFaceIcon.IsPlay = true;
    }

    /// <summary>
    /// Counts Timer down by frame time; once it reaches zero the icon is hidden, Timer is refilled
    /// with FaceTime and the icon state is cleared for the next use.
    /// </summary>
    private void CheckFaceIcon()
    {
        if(!mFaceIcon.IsPlay)
        {
            return;
        }
        if(mFaceIcon.Timer > 0)
        {
            mFaceIcon.Timer -= Time.deltaTime;
        }
        else
        {
            mFaceIcon.FaceIcon[mFaceIcon.UseIndex].SetActive(false);
            mFaceIcon.Timer = Const_Mahjong.FaceTime;
            mFaceIcon.IsPlay = false;
            mFaceIcon.UseIndex = -1;
        }
    }

    private bool CheckCanUseFace()
    {
        if(!mUI.MahJong.DoStart)
        {
            return false;
        }
        if(mFaceIcon.IsPlay)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Counts below 1 are ignored; a count of 3 selects the sprite "DiceMark3".
    /// </summary>
    public void SetMarkCount(int vCount)
    {
        if (vCount < 1)
        {
            return;
        }
        mTableMark.MarkCount.enabled = true;
        mTableMark.MarkCount.spriteName = "DiceMark" + vCount;
    }

    /// <summary>
    /// Returns the first Bump group's card that is also in the hand. Otherwise it returns the first
    /// card found four times, counting from that slot onward. When there is none it returns 0, not
    /// NoneNumber.
    /// </summary>
    public byte CheckBarCard()
    {
        byte mCard = Const_Mahjong.NoneNumber;
        byte mCards = 0;
        for (int i = 0; i < mPair.Length; i++)
        {
            if (mPair[i].PairKind == eMahjongPairKind.Bump)
            {
                mCard = mPair[i].PairType[0];
                for (int j = 0; j < mHandCardData.CardType.Length; j++)
                {
                    if (mHandCardData.CardType[j] == mCard)
                    {
                        return mCard;
                    }
                }
            }
        }
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber)
            {
                continue;
            }
            mCard = mHandCardData.CardType[i];
            mCards = 0;
            for (int j = i; j < Const_Mahjong.MaxCard; j++)
            {
                if (mHandCardData.CardType[j] == mCard)
                {
                    mCards++;
                }
                if (mCards == 4)
                {
                    return mCard;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Coroutine: lifts slot 16 to y = 130, shows the drawn card, swings the finger after 0.3
    /// seconds, then after another 0.7 seconds hides the finger and puts slot 16 back at its saved
    /// position.
    /// </summary>
    public IEnumerator ShowGetTile(byte vCard)
    {
        mFinger.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, -5.0f);
        mGetCard.SetActive(true);
        Vector3 vPos = mHandCardData.HandCard[16].transform.localPosition;
        Vector3 vPos2 = vPos;
        vPos2.y = 130;
        mHandCardData.HandCard[16].transform.localPosition = vPos2;
        SetHandCard(16, vCard);
        yield return new WaitForSeconds(0.3f);
        TweenRotation.Begin(mFinger, 0.2f, Quaternion.Euler(0.0f, 0.0f, -50.0f));
        yield return new WaitForSeconds(0.7f);
        mGetCard.SetActive(false);
        mHandCardData.HandCard[16].transform.localPosition = vPos;
        mFinger.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, -5.0f);
    }

    /// <summary>
    /// True only when the drawn slot holds vCard.
    /// </summary>
    private bool CheckDarkBar(byte vCard)
    {
        if (mHandCardData.CardType[16] == vCard)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Maps a card code to an audio index by subtracting a step that grows with each range
    /// boundary: 5 gives index 4, 15 gives 13, 25 gives 22 and 35 gives 31. Codes of 38 or more
    /// play nothing.
    /// </summary>
    private void PlayAudio(byte vCard)
    {
        if(vCard < 10)
        {
            mAudioData.Aud_Card[vCard - 1].Play();
        }
        else if(vCard < 20)
        {
            mAudioData.Aud_Card[vCard - 2].Play();
        }
        else if(vCard < 30)
        {
            mAudioData.Aud_Card[vCard - 3].Play();
        }
        else if(vCard < 38)
        {
            mAudioData.Aud_Card[vCard - 4].Play();
        }
    }

    /// <summary>
    /// Shows a signed amount with one sprite per digit. Zero counts as negative and gets the
    /// "Minus" sign. The digits must first be cleared by ResetSubMoney, since only disabled slots
    /// are filled; the sign takes slot 6 minus the digit count.
    /// </summary>
    private void SetSubMoney(int vMoney)
    {
        string mSign = string.Empty;
        if (vMoney > 0)
        {
            mSign = "Positive";
        }
        else
        {
            mSign = "Minus";
            vMoney = -vMoney;
        }
        // Example 305: three digits, mCount starts at 100. The first pass stores 3 and leaves 5,
        // which is below 10, so 5 goes in the last place; the middle stays 0, giving 3,0,5.
        int mNumCount = vMoney.ToString().Length;
        int[] mNumber = new int[mNumCount];
        int mCount = (int)Mathf.Pow(10, mNumCount - 1);
        int num = vMoney;
        for(int i = 0; i < mNumCount; i++)
        {
            int tmp = num / mCount;
            num = num % mCount;
            mNumber[i] = tmp;
            mCount = mCount / 10;
            if(num < 10 && i < mNumCount - 1)
            {
                mNumber[mNumCount - 1] = num;
                break;
            }
        }
        // Fills from the rightmost slot leftward, last digit first, so the digits read left to
        // right in the right order.
        for(int i = mNumCount - 1; i >= 0; i--)
        {
            for(int j = mSubNumber.Length - 1; j > mSubNumber.Length - 1 - mNumCount; j--)
            {
                if(!mSubNumber[j].enabled)
                {
                    mSubNumber[j].spriteName = mSign + mNumber[i];
                    mSubNumber[j].enabled = true;
                    break;
                }
            }
        }
        mSubNumber[mSubNumber.Length - 1 - mNumCount].spriteName = mSign;
        mSubNumber[mSubNumber.Length - 1 - mNumCount].enabled = true;
    }

    /// <summary>
    /// Searches from slot 16 down to slot 1 and clears the highest slot holding vCard.
    /// </summary>
    private void FindSameCard(byte vCard)
    {
        for (int i = 16; i > 0; i--)
        {
            if (mHandCardData.CardType[i] == vCard)
            {
                HideHandCard((byte)i);
                break;
            }
        }
    }

    public void ResetSubMoney()
    {
        for (int i = 0; i < mSubNumber.Length; i++)
        {
            mSubNumber[i].spriteName = string.Empty;
            mSubNumber[i].enabled = false;
        }
    }

    /// <summary>
    /// Adds one for each hand slot whose card matches a Bump group, counted per matching slot. It
    /// also adds one for each card found four times from its first slot onward; later copies see
    /// fewer than four, so each quad counts once.
    /// </summary>
    public int CheckCanBarCount()
    {
        int mCount = 0;
        int mTmp = 0;
        byte mCard = 0;
        for(int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if(mHandCardData.CardType[i] == Const_Mahjong.NoneNumber)
            {
                continue;
            }
            mCard = mHandCardData.CardType[i];
            mTmp = 0;
            for (int j = 0; j < mPair.Length; j++)
            {
                if (mPair[j].PairKind == eMahjongPairKind.Bump && mPair[j].PairType[0] == mCard)
                {
                    mCount++;
                    break;
                }
            }
            for (int j = i; j < Const_Mahjong.MaxCard; j++)
            {
                if (mHandCardData.CardType[j] == mCard)
                {
                    mTmp++;
                }
                if (mTmp == 4)
                {
                    mCount++;
                    break;
                }
            }
        }
        return mCount;
    }

    /// <summary>
    /// Collects the same candidates as CheckCanBarCount into a four-entry array padded with
    /// NoneNumber; once all four entries are set, further candidates are dropped.
    /// </summary>
    public byte[] GetCanBarCard()
    {
        int mCount = 0;
        int mTmp = 0;
        byte mCard = 0;
        byte[] vBarCard = new byte[4];
        for (int i = 0; i < 4; i++)
        {
            vBarCard[i] = Const_Mahjong.NoneNumber;
        }
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            if (mHandCardData.CardType[i] == Const_Mahjong.NoneNumber)
            {
                continue;
            }
            mCard = mHandCardData.CardType[i];
            mTmp = 0;
            for (int j = 0; j < mPair.Length; j++)
            {
                if (mPair[j].PairKind == eMahjongPairKind.Bump && mPair[j].PairType[0] == mCard)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        if (vBarCard[k] == Const_Mahjong.NoneNumber)
                        {
                            vBarCard[k] = mCard;
                            break;
                        }
                    }
                }
            }
            for (int j = i; j < Const_Mahjong.MaxCard; j++)
            {
                if (mHandCardData.CardType[j] == mCard)
                {
                    mTmp++;
                }
                if (mTmp == 4)
                {
                    mCount++;
                    for (int k = 0; k < 4; k++)
                    {
                        if (vBarCard[k] == Const_Mahjong.NoneNumber)
                        {
                            vBarCard[k] = mCard;
                            break;
                        }
                    }
                    break;
                }
            }
        }
        return vBarCard;
    }

    /// <summary>
    /// Undoes a bar's fourth card: the Bar group holding vBarCard loses card 3. The drawn slot's
    /// sprite is also hidden, while its code stays as it was.
    /// </summary>
    public void HideBarPair(byte vBarCard)
    {
        for(int i = 0; i < mPair.Length; i++)
        {
            if(mPair[i].PairKind == eMahjongPairKind.Bar && mPair[i].PairType[0] == vBarCard)
            {
                mPair[i].PairCard[3].enabled = false;
                mPair[i].PairType[3] = Const_Mahjong.NoneNumber;
                mPair[i].PairCard[3].spriteName =
                    Const_Mahjong.MahJongNameList[mPair[i].PairType[3]];
                break;
            }
        }
        if(mHandCardData.HandCard[16].enabled)
        {
            mHandCardData.HandCard[16].enabled = false;
        }
    }
}
