/*
 * Animates a wall of twenty tiles, the banker's door choice, the door opening and a three-dice
 * roll. Play resets the tiles and starts a chain of steps run by one single-slot timer ticked in
 * Update. The chain slides the wall in, drops and centres the four-tile group, slides the rest
 * away, then offers door buttons and arrows to the local banker. Clicking a door sends its number
 * as a network message. ShowOpenEff starts a second chain that lifts the chosen tile, rolls the
 * dice and finally sets IsFinish.
 */
using UnityEngine;

public class OPushDots_Mahjong : MonoBehaviour
{
    protected TUI_Base mUI;
    public TUI_Base UI
    {
        get { return mUI; }
        // Assigning UI also registers the door button handlers. MoveGroup1 and HideGroup1 read
        // this UI, so it needs to be set before Play's chain reaches them.
        set { this.SetUI(value); }
    }

    private Vector3 mGroup01_Pos = new Vector3(-190f, 34.5f, 0f);
    private Vector3 mGroup02_Pos = new Vector3(275f, 36.5f, 0f);
    private Vector3 mAssignEff_Pos = new Vector3(0f, 225f, 0f);
    private Vector3 mOpenEff_Pos = new Vector3(0f, 165f, 0f);

    private Vector3 mArror_Pos = new Vector3(0f, 35f, 0f);
    /// <summary>
    /// Indexed by the 0-based start index: where the wall slides to for starts 1 to 4.
    /// </summary>
    private Vector3[] mMahjonMovePos = new Vector3[4] { new Vector3(0f,144f,0f), new Vector3(-80f,144f,0f), new Vector3(-150f,144f,0f), new Vector3(-225f,144f,0f) };
    /// <summary>
    /// Centre targets for the four-tile group, paired by start index with mMahjonMovePos.
    /// </summary>
    private Vector3[] mCardCenterPos = new Vector3[4] { new Vector3(-32f,-57f,0f),new Vector3(48f, -57f, 0f),new Vector3(118f,-57f,0f),new Vector3(193f,-57f,0f) };

    private System.Action mDelayAction;
    private Vector3[] mCard_Pos;

    private GameObject mMahjong;

    private GameObject mGroup01;
    private GameObject mGroup02;
    private GameObject[] mCard;
    
    private GameObject mSelect;

    private GameObject mPanel_AssignEff;
    private GameObject mPanel_OpenEff;
    private GameObject[] mPanel_Arrow;
    private GameObject mPanel_Dice;

    private Animation mAnim_Dice;
    private UISprite[] mSprite_Dice;

    private int mStartIdx;
    public bool IsFinish;
    /// <summary>
    /// Indexed by a die value. Entries 0 and 1 share a sprite, so values 0 to 6 are accepted.
    /// </summary>
    private string[] mDiceName = new string[7] { "sb-1", "sb-1", "sb-2", "sb-3", "sb-4", "sb-5", "sb-6" };
    private int[] mDiceNum;
    private byte mOpenDoor;
    public TAudio mAud_OpenDoor;
    public TAudio mAud_Dice;
    /// <summary>
    /// Shared by every animation step: -1 means idle, and each new SetDelayByTime replaces the
    /// pending action.
    /// </summary>
    float mDelayTime = -1f;

    #region UnityEngine

    void Awake()
    {
        IsFinish = false;
        mMahjong = this.transform.Find("A01").gameObject;

        mGroup01 = this.transform.Find("A01/B01").gameObject;
        mGroup02 = this.transform.Find("A01/B02").gameObject;
        mSelect = this.transform.Find("Select").gameObject;
        mCard = new GameObject[20];
        mCard_Pos = new Vector3[4];

        // Tiles 0 to 15 are children 01–16 of B01, and tiles 16 to 19 are children 17–20 of B02.
        for (int i = 0; i < mCard.Length; i++)
        {
            string vName = "A01";
            if (i <= 15)
            {
                vName += "/B01/" + (i + 1).ToString("00");
            }
            else
            {
                vName += "/B02/" + (i + 1).ToString("00");
            }

            mCard[i] = this.transform.Find(vName).gameObject;

            if (i > 15)
            {
                // Only the four B02 tiles have their start positions saved, because OpenDoor and
                // MoveCard can move them and Play restores them.
                mCard_Pos[i - 16] = mCard[i].transform.localPosition;
            }
        }

        mPanel_AssignEff = this.transform.Find("02" + GameInfo.RoleMgr.LanguageString).gameObject;
        mPanel_OpenEff = this.transform.Find("03" + GameInfo.RoleMgr.LanguageString).gameObject;
        mPanel_Arrow = new GameObject[3];
        // Arrows hang under children 17, 19 and 20 (tile indexes 16, 18 and 19), matching doors 1,
        // 3 and 4 in OpenDoor.
        mPanel_Arrow[0] = this.transform.Find("A01/B02/17/Arraw").gameObject;
        mPanel_Arrow[1] = this.transform.Find("A01/B02/19/Arraw").gameObject;
        mPanel_Arrow[2] = this.transform.Find("A01/B02/20/Arraw").gameObject;

        mPanel_Dice = this.transform.Find("dice").gameObject;
        mAnim_Dice = this.transform.Find("dice").GetComponent<Animation>();
        // Dice default to 1 until ShowOpenEff supplies values.
        mDiceNum = new int[3] { 1, 1, 1 };
        mSprite_Dice = new UISprite[3];
        mSprite_Dice[0] = this.transform.Find("dice/S01/SB/Sprite").GetComponent<UISprite>();
        mSprite_Dice[1] = this.transform.Find("dice/S02/SB2/Sprite").GetComponent<UISprite>();
        mSprite_Dice[2] = this.transform.Find("dice/S03/SB3/Sprite").GetComponent<UISprite>();

        DisAppear();
    }

    void Update()
    {
        HandleDelayByTime();
        Show();
    }

    private void Show()
    {
        TUI_PushDots vUIPushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUIPushDots == null)
            return;
        if (vUIPushDots.PushDots == null)
            return;
        // Tiles stay up only during PushCards and OpenCard1; door buttons stay up only during
        // PushCards.
        if (vUIPushDots.PushDots.Stage != Const_PushDots.Stage.PushCards
            && vUIPushDots.PushDots.Stage != Const_PushDots.Stage.OpenCard1)
        {
            DisAppear();
        }

        if (vUIPushDots.PushDots.Stage != Const_PushDots.Stage.PushCards)
        {
            HideSelect();
        }

    }

    public void Free()
    {
        // Only references are cleared; mMahjong and mCard_Pos are kept.
        mGroup01 = null;
        mGroup02 = null;

        for (int i = 0; i < mCard.Length; i++)
        {
            mCard[i] = null;
        }

        mPanel_AssignEff = null;
        mPanel_OpenEff = null;

        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            mPanel_Arrow[i] = null;
        }

        for (int i = 0; i < mSprite_Dice.Length; i++)
        {
            mSprite_Dice[i] = null;
        }

        mAnim_Dice = null;

        mPanel_Dice = null;
        mSelect = null;
    }

    #endregion

    #region Usage

    public void DisAppear()
    {
        mMahjong.transform.localPosition = new Vector3(0f, 10000f, 0f);
        mPanel_OpenEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            mPanel_Arrow[i].transform.localPosition = new Vector3(0f, 10000f, 0f);
        }

        HideDice();
        HideSelect();
    }

    public void Play(int vStartIdx)
    {
        IsFinish = false;
        DisAppear();
        // Converts a 1-based start to 0-based, clamping values below zero to 0. It must not exceed
        // 3 because it indexes four-entry arrays. For example, vStartIdx 3 gives 2, hides tiles
        // 0–7 and slides the wall to (-150, 144).
        mStartIdx = vStartIdx - 1;
        if (mStartIdx < 0)
            mStartIdx = 0;

        for (int i = 0; i < mCard.Length; i++)
        {
            // All tiles are reactivated and the B02 tiles put back first, so a replay starts from
            // a full wall.
            mCard[i].SetActive(true);
            if (i > 15)
            {
                mCard[i].transform.localPosition = mCard_Pos[i - 16];
            }
        }

        // The wall starts at x -929 and tweens in over 0.35 s. The 0.5 s delay lets it land before
        // group 2 moves.
        mMahjong.transform.localPosition = new Vector3(-929f, 144f, 0f);
        mGroup01.transform.localPosition = mGroup01_Pos;
        mGroup02.transform.localPosition = mGroup02_Pos;

        int vHideCardIdx = mStartIdx * 4;
        for (int i = 0; i < vHideCardIdx; i++)
        {
            mCard[i].SetActive(false);
        }

        TweenPosition.Begin(mMahjong, 0.35f, mMahjonMovePos[mStartIdx]);
        SetDelayByTime(0.5f, new System.Action(MoveGroup2));
    }

    private void MoveGroup2()
    {
        // Group 2 first drops to y -57 at its own x, then slides to the centre slot for the start
        // index.
        TweenPosition.Begin(mGroup02, 0.1f, new Vector3(275f, -57f, 0f));
        SetDelayByTime(0.15f, new System.Action(MoveGroup2ToCenter));
    }

    private void MoveGroup2ToCenter()
    {
        TweenPosition.Begin(mGroup02, 0.1f, mCardCenterPos[mStartIdx]);
        SetDelayByTime(0.15f, new System.Action(MoveGroup1));
    }

    private void MoveGroup1()
    {
        // Group 1 slides to x -1000 keeping its y, then is parked at y 10000 after 0.4 s.
        TweenPosition.Begin(mGroup01, 0.35f, new Vector3(-1000f, mGroup01.transform.localPosition.y, 0f));
        SetDelayByTime(0.4f, new System.Action(HideGroup1));

        // The delay is already set, so the chain continues even without a UI. Door buttons appear
        // only when the local player is the banker.
        TUI_PushDots vUIPushDots = (TUI_PushDots)mUI;
        if (vUIPushDots == null)
            return;

        if (vUIPushDots.PushDots.mBankerID == GameInfo.RoleMgr.PlayerID)
        {
            ShowSelect();
        }
    }

    private void HideGroup1()
    {
        mGroup01.transform.localPosition = new Vector3(0f, 10000f, 0f);

        TUI_PushDots vUIPushDots = (TUI_PushDots)mUI;
        if (vUIPushDots.PushDots.mBankerID == GameInfo.RoleMgr.PlayerID)
        {
            // All three arrows are shown together as the assign prompt.
            ShowAssignEff();
        }
    }

    private void ShowAssignEff()
    {
        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            mPanel_Arrow[i].transform.localPosition = mArror_Pos;
        }
    }

    public void ShowOpenEff(byte vOpenDoor, int vDice1, int vDice2, int vDice3)
    {
        HideSelect();
        // The door and dice values are stored for OpenDoor and PlayDice, which run later from the
        // timer.
        mOpenDoor = vOpenDoor;
        mDiceNum[0] = vDice1;
        mDiceNum[1] = vDice2;
        mDiceNum[2] = vDice3;
        mPanel_AssignEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            mPanel_Arrow[i].transform.localPosition = new Vector3(0f, 10000f, 0f);
        }

        mPanel_OpenEff.transform.localPosition = mOpenEff_Pos;
        // Chain timing: OpenDoor 1 s later, PlayDice 0.5 s after that, Finish 2 s after that.
        SetDelayByTime(1f, new System.Action(OpenDoor));
    }

    public void ShowAssignArrow(int vIndex)
    {
        HideSelect();
        // Doors 1, 3 and 4 map to arrows 0, 1 and 2; any other value falls back to arrow 0.
        int vActiveIndex = 0;
        switch (vIndex)
        {
            case 1:
                vActiveIndex = 0;
                break;
            case 3:
                vActiveIndex = 1;
                break;
            case 4:
                vActiveIndex = 2;
                break;
        }

        for (int i = 0; i < mPanel_Arrow.Length; i++)
        {
            if (vActiveIndex != i)
            {
                mPanel_Arrow[i].transform.localPosition = new Vector3(0f, 10000f, 0f);
            }
            else
            {
                mPanel_Arrow[i].transform.localPosition = mArror_Pos;
            }
        }

    }

    private void OpenDoor()
    {
        if (mAud_OpenDoor != null)
            mAud_OpenDoor.Play();

        // Doors are 1-based into B02: door 1 lifts tile 16 (child 17), door 3 lifts tile 18 and
        // door 4 lifts tile 19. The tile rises 25 units over 0.2 s.
        int vIdx = 15 + mOpenDoor;
        float x = mCard[vIdx].transform.localPosition.x;
        float y = mCard[vIdx].transform.localPosition.y;
        float z = mCard[vIdx].transform.localPosition.z;
        TweenPosition.Begin(mCard[vIdx], 0.2f, new Vector3(x, y + 25f, z));
        SetDelayByTime(0.5f, new System.Action(PlayDice));
    }

    private void PlayDice()
    {
        mPanel_OpenEff.transform.localPosition = new Vector3(0f, 10000f, 0f);

        HideDice();
        // The animation is stopped and the faces set before the panel is shown, so each roll
        // restarts from its first frame with the new values.
        mAnim_Dice.Stop();
        for (int i = 0; i < mSprite_Dice.Length; i++)
        {
            mSprite_Dice[i].spriteName = mDiceName[mDiceNum[i]];
        }

        mPanel_Dice.transform.localPosition = Vector3.zero;
        mAnim_Dice.Play();
        if (mAud_Dice != null)
            mAud_Dice.Play();

        SetDelayByTime(2f, new System.Action(Finish));
    }

    private void Finish()
    {
        HideDice();
        // Set only here and cleared by Play, so it marks the end of the dice roll.
        IsFinish = true;
    }

    private void HideDice()
    {
        mPanel_Dice.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void MoveCard(int vIndex, Vector3 vPosition, float vSec)
    {
        // Indexes of 20 or more are ignored.
        if (vIndex >= mCard.Length)
            return;

        TweenPosition.Begin(mCard[vIndex], vSec, vPosition);
    }

    private void SetDelayByTime(float vDelayTime, System.Action vFunc)
    {
        mDelayTime = vDelayTime;
        mDelayAction = vFunc;
    }

    private void HandleDelayByTime()
    {
        // Same countdown as in the hand effect: it is reset to -1 before the action runs, so a
        // step that schedules the next step keeps it.
        if (mDelayTime == -1f)
            return;
        else if (mDelayTime > 0)
        {
            mDelayTime -= Time.deltaTime;
            return;
        }
        mDelayTime = -1f;
        if (mDelayAction != null)
            mDelayAction();
    }
    #endregion

    #region UI

    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        // Each door button passes its number boxed as a byte. Send_OpenDoor unboxes it with a byte
        // cast, which only works if the boxed value is exactly a byte.
        mUI.OnUIClick("Panel_PushDots/Mahjong/Select/01", new OnUIClickEvent(Send_OpenDoor), (byte)1);
        mUI.OnUIClick("Panel_PushDots/Mahjong/Select/03", new OnUIClickEvent(Send_OpenDoor), (byte)3);
        mUI.OnUIClick("Panel_PushDots/Mahjong/Select/04", new OnUIClickEvent(Send_OpenDoor), (byte)4);

    }

    private void Send_OpenDoor(object vObject)
    {
        byte vOpenDoor = (byte)vObject;
        // The message body is the single door byte, sent as ChooseDoor in the BasicGlobal group.
        LanmeLor.Memory.ByteArrayBuffer vBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        vBuffer.WriteByte(vOpenDoor);

        GameInfo.NetMgr.SendMessage(
            (byte)(int)eNetConst.GroupID.BasicGlobal,
            (byte)eNetConst.BasicGlobalPacket.ChooseDoor,
            vBuffer);
    }

    public void HideSelect()
    {
        // The door buttons and the assign effect are always hidden and shown together.
        mSelect.transform.localPosition = new Vector3(0f, 10000f, 0f);
        mPanel_AssignEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    public void ShowSelect()
    {
        mSelect.transform.localPosition = Vector3.zero;
        mPanel_AssignEff.transform.localPosition = mAssignEff_Pos;
    }
    #endregion
}
