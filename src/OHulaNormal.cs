/*
 * Shows the result of one spin on a 15-cell slot grid. Cells 0-4, 5-9 and 10-14 form three rows,
 * and SlotLine defines nine pay lines across them. Awake and Start collect the child objects and
 * attach an OHulaWheel to each cell. From then on, Update checks the slot's GameStage every frame
 * and runs one of three step machines: the hunter sequence while the spin is stopping, the
 * whole-grid prize display when PrizeKind is 1, or the line-by-line display otherwise. All three
 * share mShowStep and the countdown mKegTime, with 0 meaning idle. CheckPrize classifies a
 * whole-grid prize, SetGoalPrize finds the winning lines and starts a display at step 1, and
 * ReNewRound returns everything to idle.
 */
using UnityEngine;
using System.Collections.Generic;

public class OHulaNormal : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake, so it is set before Start's InitSlot looks up children through it.
    /// </summary>
    protected TUI_Base mUI;
 
    /// <summary>
    /// Casts mUI on every access; every slot state read here (stage, Lottery, bet, counters) goes
    /// through BaseUI.Slot.
    /// </summary>
    public TUI_HulaSlot BaseUI { get { return (TUI_HulaSlot)mUI; } }

    private Animation mHunter;
    private GameObject mWheelBase;
    /// <summary>
    /// One wheel per grid cell, indexed like Lottery and SlotLine; its WheelStage of 0 is read
    /// throughout as "settled".
    /// </summary>
    private OHulaWheel[] mSlotWheel;
    private UISprite[] mDarkMask;
    private GameObject[] mPrizeLine;
    private GameObject mPrizeBase;
    /// <summary>
    /// Indexed [cell][symbol - 1]: each cell has ten pictures, one per symbol value 1 to 10, and
    /// only the one matching the cell's Lottery value is normally shown.
    /// </summary>
    private UISpriteAnimation[][] mPrizePic;
    private GameObject[] mSmokeMat;
    private GameObject[] mTasselMat;
    private Animation mBigWin;
    private Animation mMegaWin;
    private OUINum2 mGetCoins;

    /// <summary>
    /// Entry k lists the pay lines won by symbol k + 1. A value of 0-8 is a line counted from the
    /// left; 10-18 is line (value - 10) counted from the right.
    /// </summary>
    private List<byte>[] mLineList = new List<byte>[9];
    /// <summary>
    /// Parallel to mLineList: holds the matched-cell count (3 to 5) for the entry at the same
    /// position.
    /// </summary>
    private List<byte>[] mLineNum = new List<byte>[9];

    /// <summary>
    /// Index of the symbol whose lines are being shown. SetGoalPrize sets it to 8, and ShowPrizeRun
    /// counts it down to 0, so higher symbols are shown first.
    /// </summary>
    private byte mRunPrz;
    /// <summary>
    /// Current step of whichever step machine is running. 0 is idle, and 255 is the final step
    /// before a reset.
    /// </summary>
    private byte mShowStep;
    /// <summary>
    /// Marks with 1 the cells that belong to the lines of the symbol currently shown, so later
    /// steps know which cells to animate or swap.
    /// </summary>
    private byte[] mNowWheelGrid = new byte[15];

    /// <summary>
    /// Scratch run lengths per pay line, rebuilt by each pass of CheckLineNum.
    /// </summary>
    private byte[] mL_LineNum = new byte[9];
    private byte[] mR_LineNum = new byte[9];

    /// <summary>
    /// Starting symbols for the 15 wheels, shuffled once in InitWheel.
    /// </summary>
    public byte[] mInitPrzPic = { 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9 };

    /// <summary>
    /// Countdown in seconds. The running step machine subtracts the frame time each frame and moves
    /// to its next step once this goes below zero.
    /// </summary>
    private float mKegTime;
    public int RoundTotal { get { return mRoundTotal; } set { mRoundTotal = value; } }
    /// <summary>
    /// Win total for the round. ReNewRound keeps it when GoInBouns() returns true, so it can carry
    /// into the next round.
    /// </summary>
    private int mRoundTotal;
    /// <summary>
    /// Win from the current symbol's lines only. It is added into mRoundTotal in step 4 of
    /// ShowPrizeRun.
    /// </summary>
    private int mOneceTotal;
    /// <summary>
    /// Height the hunter rises: from y -600 by 317 units, it arrives at -283 over the 0.8 s rise.
    /// </summary>
    private float mHunterUpLocY;

    public byte ShowStep { get { return mShowStep; } }
    /// <summary>
    /// Whole-grid prize code from CheckPrize: 1-9 is the matching SlotRate row + 1, 10 and 11 come
    /// from SlotRate2, and 0 means none.
    /// </summary>
    private byte mAllOnePrize;
    public byte AllOnePrize { get { return mAllOnePrize; } }

    public static byte[][] SlotLine = new byte[][] {
      new byte[]{5,6,7,8,9},
      new byte[]{0,1,2,3,4},
      new byte[]{10,11,12,13,14},
      new byte[]{0,6,12,8,4},
      new byte[]{10,6,2,8,14},
      new byte[]{0,1,7,3,4},
      new byte[]{10,11,7,13,14},
      new byte[]{5,11,12,13,9},
      new byte[]{5,1,2,3,9}
    };

    /// <summary>
    /// Row k is symbol k + 1. Column 0 is the whole-grid rate matched in CheckPrize, and columns
    /// 3-5 pay 3, 4 or 5 matched cells. For example, symbol 9 with 4 cells and BetNum 90 pays 5 *
    /// 90 / 9 = 50.
    /// </summary>
    public static int[][] SlotRate = new int[][] {
      new int[]{5000,0,0,0,0,2000},
      new int[]{2500,0,0,50,200,1000},
      new int[]{1000,0,0,20,80,400},
      new int[]{500,0,0,15,40,200},
      new int[]{400,0,0,10,30,160},
      new int[]{250,0,0,7,20,100},
      new int[]{150,0,0,5,15,60},
      new int[]{100,0,0,3,10,40},
      new int[]{50,0,0,2,5,20},
      new int[6]
    };

    /// <summary>
    /// Extra whole-grid rates: 30 maps to prize code 11 and 15 to code 10.
    /// </summary>
    public static int[] SlotRate2 = new int[] { 30, 15 };

    /// <summary>
    /// Column order for walking a line: row 0 goes left to right, row 1 right to left. It is used
    /// to pick the first N cells of a winning run.
    /// </summary>
    public static byte[][] LRConLine = new byte[][] {
      new byte[]{0,1,2,3,4},
      new byte[]{4,3,2,1,0}
    };

    /// <summary>
    /// The nine cells in columns 1-3 of every row. The hunter sequence shuffles them and clears
    /// them three at a time.
    /// </summary>
    public static byte[] CenterNine = new byte[]{ 1, 2, 3, 6, 7, 8, 11, 12, 13 };

    protected void Awake()
    {
        // Done in Awake because Start and InitSlot depend on mUI.
        mUI = GameInfo.UIMgr.GetUI(eUI.HulaSlot);
    }

    protected void Start()
    {
        // InitSlot runs before the line lists are created, so CheckLineNum must not be reached
        // before Start finishes.
        InitSlot();

        for (int i = 0; i < 9; i++)
        {
            mLineList[i] = new List<byte>();
            mLineList[i].Clear();
            mLineNum[i] = new List<byte>();
            mLineNum[i].Clear();
        }
    }

    private void InitSlot()
    {
        // The hunter is looked up through the UI root, not this transform, and stays hidden until
        // AllOneSPRun raises it.
        mHunter = mUI.FindChild("Item_HulaSlot/Item_NPC/Hunter").GetComponent<Animation>();
        mHunter.wrapMode = WrapMode.Once;
        mHunter.Stop();
        mHunter.gameObject.SetActive(false);

        InitWheel();

        mDarkMask = new UISprite[15];
        for (int i = 0; i < 15; i++)
        {
            // Children are named "01" to "15", so cell i uses name i + 1 with two digits.
            mDarkMask[i] = transform.Find("DarkMask/"+(i+1).ToString("D2")).GetComponent<UISprite>();
            mDarkMask[i].gameObject.SetActive(false);
        }

        mPrizeLine = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            mPrizeLine[i] = transform.Find("LinePic/" + (i + 1).ToString("D2")).gameObject;
            mPrizeLine[i].SetActive(false);
        }

        mPrizeBase = transform.Find("PrizePic").gameObject;
        // Hides the picture layer until SetGoalPrize swaps it in place of the wheels.
        mPrizeBase.transform.localScale = Vector3.zero;
        // Builds the 15 x 10 picture table only once, from children named PrizePic/NN/1 to
        // PrizePic/NN/10.
        if (mPrizePic == null)
        {
            mPrizePic = new UISpriteAnimation[15][];
            for (int i = 0; i < 15; i++)
            {
                mPrizePic[i] = new UISpriteAnimation[10];
                for (int j = 0; j < 10; j++)
                {
                    string strName = "PrizePic/"+ (i+1).ToString("D2");
                    strName = strName + "/" + (j + 1).ToString();
                    mPrizePic[i][j] = transform.Find(strName).GetComponent<UISpriteAnimation>();
                    mPrizePic[i][j].gameObject.SetActive(false);
                }  
            }
        }

        mSmokeMat = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            mSmokeMat[i] = transform.Find("Smoke/"+ (i + 1).ToString("D2")).gameObject;
            mSmokeMat[i].SetActive(false);
        }

        mTasselMat = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            mTasselMat[i] = transform.Find("Tassel/" + (i + 1).ToString("D2")).gameObject;
            mTasselMat[i].SetActive(false);
        }

        mBigWin = transform.Find("BigWin").GetComponent<Animation>();
        mBigWin.gameObject.SetActive(false);

        mMegaWin = transform.Find("MegaWin").GetComponent<Animation>();
        mMegaWin.gameObject.SetActive(false);

        // The coin counter is added at runtime as an OUINum2 and kept hidden until ShowPrizeRun
        // counts a line win.
        mGetCoins = transform.Find("GetCoin").gameObject.AddComponent<OUINum2>();
        mGetCoins.Init("M_2",eNumKind.HIDE);
        mGetCoins.transform.localPosition = new Vector3(98f, -50f, 0f);
        mGetCoins.gameObject.SetActive(false);
    }

    private void InitWheel()
    {   
        //亂數化
        for (int i = 0; i < 15; i++)
        {
            // Swaps each position with a random index. Random.Range(1, 15) returns 1-14, so the
            // index is 0-13.
            byte j = (byte)(Random.Range(1, 15)-1);
            byte k = mInitPrzPic[i];
            mInitPrzPic[i] = mInitPrzPic[j];
            mInitPrzPic[j] = k;
        }

        mWheelBase = mUI.FindChild("Item_HulaSlot/Wheel");
        mSlotWheel = new OHulaWheel[15];
        for (int i = 0; i < 15; i++)
        {
            string strParent = "Item_HulaSlot/Wheel/"+ (i + 1).ToString("00");
            // Each wheel gets its cell index, which is the same index used by Lottery, the masks
            // and the effects.
            mSlotWheel[i] = mUI.FindChild(strParent).gameObject.AddComponent<OHulaWheel>();
            mSlotWheel[i].InitSet(i);
        }
    }

    protected void Update()
    {
        // Does nothing until the UI and its slot exist and the slot reports it has finished
        // initialising.
        if ((BaseUI == null) ||(BaseUI.Slot == null) || !BaseUI.Slot.IsInitFinish)
        {
            return;
        }

        //開獎完成
        if (BaseUI.Slot.GameStage == Const_Hula.SlotStage.ESLOT_RUNNING && (BaseUI.Slot.SendandRcv == Const_Hula.SectionState.ESS_StopRecv))
        {
            // Runs every frame while the spin is stopping. The method returns at once unless
            // bIsSpecialMode is set, and it leaves mShowStep at 0 so a later display can start.
            AllOneSPRun();
        }

        //顯示獲獎結果
        if (BaseUI.Slot.GameStage == Const_Hula.SlotStage.ESLOT_TOTAL)
        {
            // PrizeKind 1 is a whole-grid prize, and any other kind is shown line by line.
            if (BaseUI.Slot.PrizeResult.PrizeKind == 1)
            {
                AllOnePrizeRun();
            }
            else
            {
                ShowPrizeRun();
            }
        }
    }

    /// <summary>
    /// Value 1 is applied to every wheel. Value 3 is applied only to wheels whose stage is 1 to 5.
    /// Any other value changes nothing.
    /// </summary>
    public void SetWheelStage(byte vValue)
    {
        if (vValue == 1)
        {
            for (byte i = 0; i < 15; i++)
            {
                mSlotWheel[i].WheelStage = vValue;
            }
        }
        else if(vValue == 3)
        {
            for (byte i = 0; i < 15; i++)
            {
                if (mSlotWheel[i].WheelStage > 0 && mSlotWheel[i].WheelStage < 6)
                {
                    mSlotWheel[i].WheelStage = vValue;
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when the special mode is off and every wheel's stage is 0.
    /// </summary>
    public bool GetWheelStage()
    {
        if (BaseUI.Slot.bIsSpecialMode)
        {
            return false;
        }

        for (int i = 0; i < 15; i++)
        {
            if (mSlotWheel[i].WheelStage != 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Computes the winning lines and puts step 1 in place for whichever display Update picks. For
    /// PrizeKind 1, the lines and mRunPrz are left untouched.
    /// </summary>
    public void SetGoalPrize()
    {
        int nLineCount = 0;
        if (BaseUI.Slot.PrizeResult.PrizeKind != 1)
        {
            CheckLineNum();

            // Starting at the last symbol index makes ShowPrizeRun go from symbol 9 down to symbol
            // 1.
            mRunPrz = 8;
            for (int i = 0; i < 9; i++)
            {
                nLineCount += mLineList[i].Count;
            }
        }

        // Set even when nothing was won. ShowPrizeRun then finds no lines for every symbol and
        // goes straight through to ReNewRound.
        mShowStep = 1;

        // With no prize and no lines, the wheels stay visible and no pictures are placed.
        if (BaseUI.Slot.PrizeResult.PrizeKind == 0 && nLineCount == 0)
            return;

        // Shrinks the wheels to zero and the picture layer to full size, so the static pictures
        // replace the wheels for the display.
        mWheelBase.transform.localScale = Vector3.zero;
        mPrizeBase.transform.localScale = Vector3.one;

        //放置圖片
        for (byte i = 0; i < 15; i++)
        {
            byte prz = BaseUI.Slot.PrizeResult.Lottery[i];
            if (prz <= 0 || prz > 10)
            {
                continue;
            }
            // Only Lottery values 1 to 10 have a picture, so other values leave that cell empty.
            mPrizePic[i][prz - 1].ResetToStop();
            mPrizePic[i][prz - 1].gameObject.SetActive(true);
        }
    }

    //全連線中獎時的特效
    private void AllOnePrizeRun()
    {
        // Step machine for a whole-grid prize. Step 1 starts the animations and counts up, step 2
        // shows the bonus words and amount, step 3 moves the coins to the player, step 4 waits,
        // and step 255 resets.
        if (mShowStep <= 0)
            return;

        // Decremented before the step check, so a timer set in one frame is first reduced on the
        // next.
        mKegTime -= Time.deltaTime;

        if (mShowStep == 1)
        {
            mShowStep = 2;
            mKegTime = 1.0f;

            for (byte i = 0; i < 15; i++)
            {
                byte tmpPrz = BaseUI.Slot.PrizeResult.Lottery[i];
                if (tmpPrz <= 0 || tmpPrz > 10)
                {
                    continue;
                }
                mPrizePic[i][tmpPrz - 1].ResetToBeginning();
                mTasselMat[i].SetActive(true);
            }

            // Picks the line-number animation by prize code: 10-11, 5-9 and 2-4 each have their
            // own clip. Code 1 plays none.
            if (mAllOnePrize >= 10 && mAllOnePrize <= 11) //套圖得分數
            {
                BaseUI.Slot.mLineNumber.Play("UI_L_A2");
            }
            else if (mAllOnePrize >= 5 && mAllOnePrize <= 9) //各獎項在滾軸 
            {
                BaseUI.Slot.mLineNumber.Play("UI_L_A3");
            }
            else if (mAllOnePrize >= 2 && mAllOnePrize <= 4) //FD
            {
                BaseUI.Slot.mLineNumber.Play("UI_L_A4");
            }

            // The whole-grid win is the rate times the bet. For example, rate 400 with BetNum 10
            // gives 4000.
            mRoundTotal = (BaseUI.Slot.PrizeRate * BaseUI.Slot.BetNum);
            BaseUI.Slot.GetNum.NumJumper(0, mRoundTotal, 0.8f);
        }
        else if (mShowStep == 2)
        {
            if (mKegTime < 0f)
            {
                BaseUI.Slot.GetNum.StopNumJumper();
                BaseUI.Slot.GetNum.Value = mRoundTotal;

                for (byte i = 0; i < 15; i++)
                {
                    byte tmpPrz = BaseUI.Slot.PrizeResult.Lottery[i];
                    if (tmpPrz > 0 && tmpPrz <= 10)
                        mPrizePic[i][tmpPrz - 1].ResetToStop();
                    if (mTasselMat[i].activeSelf)
                        mTasselMat[i].SetActive(false);
                }

                // Codes 1-11 all show both bonus word sprites, named "Word_" plus the code plus
                // the language suffix.
                if (mAllOnePrize > 0 && mAllOnePrize < 10)
                {
                    BaseUI.Slot.BonusWords1.gameObject.SetActive(true);
                    BaseUI.Slot.BonusWords2.gameObject.SetActive(true);
                    BaseUI.Slot.BonusWords1.spriteName = "Word_" + mAllOnePrize.ToString() + GameInfo.RoleMgr.LanguageString;
                }
                else if (mAllOnePrize >= 10 && mAllOnePrize <= 11)
                {
                    BaseUI.Slot.BonusWords1.gameObject.SetActive(true);
                    BaseUI.Slot.BonusWords2.gameObject.SetActive(true);
                    BaseUI.Slot.BonusWords1.spriteName = "Word_" + mAllOnePrize.ToString() + GameInfo.RoleMgr.LanguageString;
                }

                BaseUI.Slot.BonusMoney.gameObject.SetActive(true);
                BaseUI.Slot.BonusMoney.Value = 0;
                // The count takes 2.3 s, inside the 2.5 s wait set below, so it has finished
                // before step 3 forces the final value.
                BaseUI.Slot.BonusMoney.NumJumper(0, mRoundTotal, 2.3f);
                BaseUI.Slot.DoEffect("Effect_Coin", 2.5f);

                mShowStep = 3;
                mKegTime = 2.5f;
            }
        }
        else if (mShowStep == 3)
        {
            if (mKegTime < 0f)
            {
                // Counts the win display back to 0 while the player's coin display counts up to
                // PlayerHaveChip, both over 0.8 s.
                BaseUI.Slot.GetNum.NumJumper(mRoundTotal, 0, 0.8f);
                BaseUI.Slot.mAud_GetCoin.PlayOneShot();
                int crecNum = BaseUI.Slot.PlayerCoin.Value;
                int vrecNum = BaseUI.Slot.PlayerHaveChip;
                BaseUI.Slot.PlayerCoin.NumJumper(crecNum, vrecNum, 0.8f);
                BaseUI.Slot.BonusMoney.Value = mRoundTotal;
                BaseUI.Slot.BonusMoney.StopNumJumper();

                // Just under one second, so the 0.8 s counters have run out before the reset.
                mKegTime = 0.95000005f;
                mShowStep = 4;
            }
        }
        else if (mShowStep == 4)
        {
            if (mKegTime < 0f)
            {
                mShowStep = 255;
            }
        }
        else if (mShowStep == 255)
        {
            // Runs in the frame after step 4's timer ends.
            ReNewRound();
        }
    }

    //狩獵特殊效果
    private void AllOneSPRun()
    {
        // Hunter sequence that clears the nine centre cells three at a time. The wheels animate
        // through WheelStage, and each group starts only after the previous group's wheels are
        // back at stage 0 and at least 0.6 s has passed.
        if (!BaseUI.Slot.bIsSpecialMode)
            return;

        mKegTime -= Time.deltaTime;

        if (mShowStep == 0)
        {
            //亂數化
            for (int i = 0; i < 9; i++)
            {
                // Swaps each entry with a random index. Random.Range(0, 8) returns 0-7, so the
                // result is a new order of the same nine cells.
                int j = Random.Range(0, 8);
                byte k = CenterNine[i];
                CenterNine[i] = CenterNine[j];
                CenterNine[j] = k;
            }

            // Starts the hunter below view at y -600. Rising 317 units brings it to -283.
            mHunterUpLocY = 317f;
            mHunter.transform.localPosition = new Vector3(-380f, -600f, -30f);
            mHunter.gameObject.SetActive(true);
            mHunter.Stop();

            mKegTime = 0.8f;
            mShowStep = 1;
        }
        else if (mShowStep == 1)
        {
            // Speed is 317 / 0.8 = 396.25 units per second, scaled by the frame time, and clamped
            // so the hunter never passes -283.
            float offsetY = (mHunterUpLocY / 0.8f) * Time.deltaTime;
            if ((mHunter.transform.localPosition.y + offsetY) > -283f)
            {
                mHunter.transform.localPosition = new Vector3(-380f, -283f, -30f);
            }
            else
            {
                mHunter.transform.localPosition += new Vector3(0f, offsetY, 0f);
            }

            // When the 0.8 s rise ends, the position is set exactly, because frame steps rarely
            // land on -283.
            if (mKegTime < 0f)
            {
                mHunter.transform.localPosition = new Vector3(-380f, -283f, -30f);
                mKegTime = 0.2f;
                mShowStep = 2;
            }   
        }
        else if (mShowStep == 2)
        {
            if (mKegTime < 0f)
            {
                mHunter.transform.localPosition = new Vector3(-380f, -283f, -30f);
                mHunter.Play();

                // The first three shuffled centre cells go to stage 3, and the wheels animate them
                // from there.
                for (int i = 0; i < 3; i++)
                {
                    byte wNum = CenterNine[i];
                    mSlotWheel[wNum].WheelStage = 3;
                }

                mKegTime = 0.6f;
                mShowStep = 3;
            }
        }
        else if (mShowStep == 3)
        {
            // Stays in this step until both the 0.6 s delay has passed and all three wheels report
            // stage 0.
            bool isFinish = true;
            for (int i = 0; i < 3; i++)
            {
                byte wNum = CenterNine[i];
                if (mSlotWheel[wNum].WheelStage != 0)
                {
                    isFinish = false;
                }
            }

            if (mKegTime < 0f && isFinish)
            {
                mHunter.Play();

                for (int i = 3; i < 6; i++)
                {
                    byte wNum = CenterNine[i];
                    mSlotWheel[wNum].WheelStage = 3;
                }

                mKegTime = 0.6f;
                mShowStep = 4;
            }
        }
        else if (mShowStep == 4)
        {
            bool isFinish = true;
            for (int i = 3; i < 6; i++)
            {
                byte wNum = CenterNine[i];
                if (mSlotWheel[wNum].WheelStage != 0)
                {
                    isFinish = false;
                }
            }

            if (mKegTime < 0f && isFinish)
            {
                mHunter.Play();

                for (int i = 6; i < 9; i++)
                {
                    byte wNum = CenterNine[i];
                    mSlotWheel[wNum].WheelStage = 3;
                }

                mKegTime = 0.6f;
                mShowStep = 5;
            }
        }
        else if (mShowStep == 5)
        {
            bool isFinish = true;
            for (int i = 6; i < 9; i++)
            {
                byte wNum = CenterNine[i];
                if (mSlotWheel[wNum].WheelStage != 0)
                {
                    isFinish = false;
                }
            }

            if (mKegTime < 0f && isFinish)
            {
                // All nine centre wheels have settled, so the hunter is given 0.8 s to go back
                // down.
                mKegTime = 0.8f;
                mShowStep = 6;
            }
        }
        else if(mShowStep == 6)
        {
            // Falls at the same speed it rose, so after 0.8 s it is back near y -600, and then it
            // is hidden.
            float offsetY = (mHunterUpLocY / 0.8f) * Time.deltaTime;
            mHunter.transform.localPosition -= new Vector3(0f, offsetY, 0f);

            if (mKegTime < 0f)
            {
                mHunter.gameObject.SetActive(false);
                mKegTime = 1.2f;
                mShowStep = 7;
            }
        }
        else if (mShowStep == 7)
        {
            if (mKegTime < 0f)
            {
                // After a 1.2 s pause, any wheel still at stage 2 is pushed to stage 3 so it
                // finishes as well.
                for (int i = 0; i < 15; i++)
                {
                    if (mSlotWheel[i].WheelStage == 2)
                    {
                        mSlotWheel[i].WheelStage = 3;
                    }
                }

                mShowStep = 8;
            }
        }
        else if (mShowStep == 8)
        {
            // Moves to step 9 only in a frame where no wheel is off stage 0. Otherwise it stays at
            // 8 and checks again next frame.
            mShowStep = 9;
            for (int i = 0; i < 15; i++)
            {
                if (mSlotWheel[i].WheelStage != 0)
                {
                    mShowStep = 8;
                }
            }
        }
        else if (mShowStep == 9)
        {
            for (byte i = 0; i < 9; i++)
            {
                // Puts smoke on all nine centre cells for 0.25 s before the results are applied.
                mSmokeMat[CenterNine[i]].SetActive(true);	     
            }
            mKegTime = 0.25f;
            mShowStep = 255;
        }
        else if (mShowStep == 255)
        {
            if (mKegTime < 0)
            {
                // Clears the special mode, which stops this sequence and lets GetWheelStage report
                // true once the wheels are at 0.
                BaseUI.Slot.bIsSpecialMode = false;
                for (int i = 0; i < 15; i++)
                {
                    mSlotWheel[i].SetSPResult();
                }

                for (int i = 0; i < 15; i++)
                {
                    if (mSmokeMat[i].activeSelf)
                        mSmokeMat[i].SetActive(false);
                }
                // Ends at 0, the idle step the prize displays expect before SetGoalPrize starts
                // them.
                mShowStep = 0;
                mKegTime = 0f;
            }
        }
    }

    //檢查直項
    private void CheckLineNum()
    {
        // Rebuilds mLineList and mLineNum from Lottery. The first pass scores each line for its
        // first non-wild symbol, counted from each end. The second pass scores runs made only of
        // wilds (symbol 1). A line can therefore be listed both under a symbol and under the wild.
        for (int i = 0; i < 9; i++)
        {
            mLineList[i].Clear();
            mLineList[i].TrimExcess();
            mLineNum[i].Clear();
            mLineNum[i].TrimExcess();

            mL_LineNum[i] = 0;
            mR_LineNum[i] = 0;
        }

        //左邊開始檢查
        byte lastPrz = 0;
        for (int i = 0; i < 9; i++)
        {
            lastPrz = 0;
            for (int j = 0; j < 5; j++)
            {
                byte getPrzOrder = SlotLine[i][j];
                byte prizeKind = BaseUI.Slot.PrizeResult.Lottery[getPrzOrder];
                if (prizeKind != 1)
                {
                    lastPrz = prizeKind;
                    break;
                }
            }

            //都是百搭
            if (lastPrz == 0)
            {
                lastPrz = 1;
            }
            else if (lastPrz != 10)
            {
                // Symbol 10 is never scored on a line. A line of only wilds is also skipped here,
                // because its count stays 0; the second pass scores it.
                for (int j = 0; j < 5; j++)
                {
                    byte getPrzOrder = SlotLine[i][j];
                    byte prizeKind = BaseUI.Slot.PrizeResult.Lottery[getPrzOrder];
                    if ((prizeKind == lastPrz) || (prizeKind == 1))
                    {
                        mL_LineNum[i]++;
                    }
                    else
                    {
                        // A run that breaks before reaching three cells counts as no win.
                        if (mL_LineNum[i] < 3) //如果少於三個沒有連線
                        {
                            mL_LineNum[i] = 0;
                        }
                        break;
                    }
                }
            }

            // Only symbols 1-9 have pay lists. The left-origin entry is the plain line index.
            if ((mL_LineNum[i] >= 3) && (lastPrz > 0)&&(lastPrz <= 9))
            {
                mLineList[lastPrz-1].Add((byte)i);
                mLineNum[lastPrz - 1].Add(mL_LineNum[i]);
            }

            //大於五個排除這部分
            if (mL_LineNum[i] >= 5)
                continue;

            //右邊檢查
            lastPrz = 0;
            // A five-cell left run already covers the whole line, so the right side is skipped for
            // it. Otherwise the same search is repeated from the right end.
            for (int j = 4; j >= 0; j--)
            {
                byte getPrzOrder = SlotLine[i][j];
                byte prizeKind = BaseUI.Slot.PrizeResult.Lottery[getPrzOrder];
                if (prizeKind != 1)
                {
                    lastPrz = prizeKind;
                    break;
                }
            }

            if (lastPrz != 10)
            {
                for (int j = 4; j >= 0; j--)
                {
                    byte getPrzOrder = SlotLine[i][j];
                    byte prizeKind = BaseUI.Slot.PrizeResult.Lottery[getPrzOrder];
                    if ((prizeKind == lastPrz) || (prizeKind == 1))
                    {
                        mR_LineNum[i]++;
                    }
                    else
                    {
                        if (mR_LineNum[i] < 3) //如果少於三個沒有連線
                        {
                            mR_LineNum[i] = 0;
                        }
                        break;
                    }
                }
            }

            if ((mR_LineNum[i] >= 3) && (lastPrz > 0) && (lastPrz <= 9))
            {
                // Right-origin entries are stored as line + 10. ShowPrizeRun uses this to pick the
                // right-to-left column order.
                byte addOrderNum = (byte)(i+10);
                mLineList[lastPrz - 1].Add(addOrderNum);
                mLineNum[lastPrz - 1].Add(mR_LineNum[i]);
            }
        }

        //檢查横樑
        for (int i = 0; i < 9; i++)
        {
            mL_LineNum[i] = 0;
            mR_LineNum[i] = 0;
        }

        // Second pass: only runs that start with a wild at either end, counting consecutive wilds
        // into symbol 1's list.
        for (int i = 0; i < 9; i++)
        {
            lastPrz = 0;

            //左邊第一個為百搭
            byte getPrzOrder = SlotLine[i][0];
            byte leftPrizeKind = BaseUI.Slot.PrizeResult.Lottery[getPrzOrder];
            if (leftPrizeKind == 1)
            {
                lastPrz = leftPrizeKind;
                for (int j = 0; j < 5; j++)
                {
                    byte indexOrder = SlotLine[i][j];
                    byte prizeKind = BaseUI.Slot.PrizeResult.Lottery[indexOrder];
                    if (prizeKind == 1)
                    {
                        mL_LineNum[i]++;
                    }
                    else
                    {
                        if (mL_LineNum[i] < 3) //如果少於三個沒有連線
                        {
                            mL_LineNum[i] = 0;
                        }
                        break;
                    }
                }
            }

            // Here lastPrz is 1 only when the end cell was wild, so a recorded run always goes to
            // list 0.
            if ((mL_LineNum[i] >= 3) && (lastPrz > 0) && (lastPrz <= 9))
            {
                mLineList[lastPrz - 1].Add((byte)i);
                mLineNum[lastPrz - 1].Add(mL_LineNum[i]);
            }

            //滿五個了直接略過右邊
            if (mL_LineNum[i] >= 5)
                continue;

            //右邊第一個為百搭
            lastPrz = 0;
            getPrzOrder = SlotLine[i][4];
            byte rightPrizeKind = BaseUI.Slot.PrizeResult.Lottery[getPrzOrder];
            // Checks the right end only when the left wild run was under five cells.
            if (rightPrizeKind == 1)
            {
                lastPrz = rightPrizeKind;
                for (int j = 4; j >= 0; j--)
                {
                    byte indexOrder = SlotLine[i][j];
                    byte prizeKind = BaseUI.Slot.PrizeResult.Lottery[indexOrder];
                    if ((prizeKind == lastPrz) || (prizeKind == 1))
                    {
                        mR_LineNum[i]++;
                    }
                    else
                    {
                        if (mR_LineNum[i] < 3) //如果少於三個沒有連線
                        {
                            mR_LineNum[i] = 0;
                        }
                        break;
                    }
                }
            }

            if ((mR_LineNum[i] >= 3) && (lastPrz > 0) && (lastPrz <= 9))
            {
                // As in the first pass, right-side runs are stored as line + 10.
                byte addOrderNum = (byte)(i + 10);
                mLineList[lastPrz - 1].Add(addOrderNum);
                mLineNum[lastPrz - 1].Add(mR_LineNum[i]);
            }
        }
    }

    //顯示連線的獎勵
    private void ShowPrizeRun()
    {
        if (mShowStep <= 0)
            return;

        // Step machine for line wins. Steps 1-4 show one symbol's lines and add its pay, and step
        // 5 moves to the next lower symbol. After symbol 1, it handles symbol 10 for PrizeKind 2
        // or 3, or the big-win check, and then counts coins out in 254 and resets in 255.
        int nPrzCount = mLineList[mRunPrz].Count;
        mKegTime -= Time.deltaTime;

        if (mShowStep == 1)
        {
            // A symbol with no lines goes straight to step 5, which moves on to the next symbol.
            if (nPrzCount == 0)
            {
                mShowStep = 5;
            }
            else
            {
                bool isStartSmoke = false;
                // Clears the previous symbol's effects and darkens every cell. The cells in this
                // symbol's lines are then uncovered below.
                for (int i = 0; i < 15; i++)
                {
                    if (mSmokeMat[i].gameObject.activeSelf)
                    {
                        mSmokeMat[i].gameObject.SetActive(false);
                    }

                    if (!mDarkMask[i].gameObject.activeSelf)
                    {
                        mDarkMask[i].gameObject.SetActive(true);
                    }

                    if (mTasselMat[i].activeSelf)
                    {
                        mTasselMat[i].SetActive(false);
                    }

                    mNowWheelGrid[i] = 0;
                }

                for (int i = 0; i < 9; i++)
                {
                    if (mPrizeLine[i].gameObject.activeSelf)
                    {
                        mPrizeLine[i].SetActive(false);
                    }
                }


                mOneceTotal = 0;
                for (byte i = 0; i < nPrzCount; i++)
                {
                    byte tmpPrz = mLineList[mRunPrz][i];
                    int SlotNum = tmpPrz % 10;
                    mPrizeLine[SlotNum].SetActive(true);

                    byte tmpPrzCount = mLineNum[mRunPrz][i];
                    for (byte j = 0; j < tmpPrzCount; j++)
                    {
                        // Uncovers only the first N cells of the run, where N is the stored count,
                        // taken from the end the run started at.
                        int indexNum = LRConLine[0][j];
                        if (tmpPrz >= 10)
                        {
                            indexNum = LRConLine[1][j];
                        }

                        byte wheelNum = SlotLine[SlotNum][indexNum];
                        mNowWheelGrid[wheelNum] = 1;
                        if (mDarkMask[wheelNum].gameObject.activeSelf)
                        {
                            mDarkMask[wheelNum].gameObject.SetActive(false);
                        }

                        byte getPrzOrder = SlotLine[SlotNum][indexNum];
                        byte prizeKind = BaseUI.Slot.PrizeResult.Lottery[getPrzOrder];
                        // A wild cell inside another symbol's line gets smoke, and step 2 later
                        // swaps its picture to that symbol.
                        if ((prizeKind == 1) && (mRunPrz != 0))
                        {
                            isStartSmoke = true;
                            mSmokeMat[getPrzOrder].SetActive(true);
                        }
                    }
                    // Pay per line is SlotRate[symbol index][count] * BetNum / 9, using integer
                    // division. For example, symbol 8 with 3 cells and BetNum 90 pays 3 * 90 / 9 =
                    // 30.
                    mOneceTotal += (SlotRate[mRunPrz][tmpPrzCount] * BaseUI.Slot.BetNum / 9);
                }

                BaseUI.Slot.mAud_Line.PlayOneShot();

                // Only goes through the smoke step when a wild was found and the symbol is not the
                // wild itself.
                if (isStartSmoke && (mRunPrz != 0))
                {
                    mShowStep = 2;
                    mKegTime = 0.25f;
                }
                else
                {
                    mShowStep = 3;
                }
            }
        }
        else if (mShowStep == 2) //百搭顯示為該連線的獎項
        {
            if (mKegTime < 0f)
            {
                mShowStep = 3;
                mKegTime = 0.15f;

                // After the 0.25 s of smoke, each marked wild cell hides its wild picture and
                // shows the current symbol's picture instead.
                for (byte i = 0; i < 15; i++)
                {
                    byte getPrz = BaseUI.Slot.PrizeResult.Lottery[i];
                    if (mNowWheelGrid[i] == 1 && getPrz == 1)
                    {
                        mPrizePic[i][getPrz - 1].gameObject.SetActive(false);

                        mPrizePic[i][mRunPrz].gameObject.SetActive(true);
                        mPrizePic[i][mRunPrz].ResetToStop();

                        if (mTasselMat[i].activeSelf)
                            mTasselMat[i].SetActive(false);
                    }
                }
            }
        }
        else if (mShowStep == 3)
        {
            if (mKegTime < 0f)
            {
                mShowStep = 4;
                mKegTime = 1.0f;

                // Plays the current symbol's animation and tassel on the marked cells, and counts
                // both win displays up from the running total.
                for (int i = 0; i < 15; i++)
                {
                    if (mNowWheelGrid[i] == 1)
                    {
                        mPrizePic[i][mRunPrz].ResetToBeginning();
                        mTasselMat[i].SetActive(true);
                    }
                }

                if (!mGetCoins.gameObject.activeSelf)
                {
                    mGetCoins.gameObject.SetActive(true);
                }

                // For example, a running total of 100 and a current win of 30 count from 100 to
                // 130 over 0.8 s, inside the 1 s step.
                int vrecNum = mRoundTotal+ mOneceTotal;
                mGetCoins.NumJumper(mRoundTotal, vrecNum, 0.8f);
                BaseUI.Slot.GetNum.NumJumper(mRoundTotal, vrecNum, 0.8f);
            }
        }
        else if (mShowStep == 4)
        {
            if (mKegTime < 0f)
            {
                // Adds the current win only when the step ends, so step 3's count starts from the
                // earlier total.
                mRoundTotal += mOneceTotal;
                mGetCoins.StopNumJumper();
                mGetCoins.Value = mRoundTotal;
                BaseUI.Slot.GetNum.StopNumJumper();
                BaseUI.Slot.GetNum.Value = mRoundTotal;

                for (byte i = 0; i < 15; i++)
                {
                    mPrizePic[i][mRunPrz].ResetToStop();
                    if (mTasselMat[i].activeSelf)
                        mTasselMat[i].SetActive(false);

                    byte getPrz = BaseUI.Slot.PrizeResult.Lottery[i];
                    // Reverses step 2's swap, so each cell again shows its Lottery picture, which
                    // ReNewRound relies on when it hides them.
                    if (mNowWheelGrid[i] == 1 && getPrz == 1 && mRunPrz != 0)
                    {
                        mPrizePic[i][mRunPrz].gameObject.SetActive(false);
                        mPrizePic[i][getPrz - 1].gameObject.SetActive(true);
                    }
                }

                for (int i = 0; i < 9; i++)
                {
                    if (mPrizeLine[i].gameObject.activeSelf)
                    {
                        mPrizeLine[i].SetActive(false);
                    }
                }

                mShowStep = 5;
                mKegTime = 0.1f;
            }
        }
        else if (mShowStep == 5)
        {
            if (mKegTime >= 0f)
                return;

            // Moves down one symbol, ending with symbol 1 at index 0.
            if (mRunPrz > 0)
            {
                mShowStep = 1;
                mRunPrz--;
            }
            else
            {
                // PrizeKind 2 and 3 add a stage that highlights every symbol 10 cell and darkens
                // the rest for 1 s.
                if(BaseUI.Slot.PrizeResult.PrizeKind == 2 || BaseUI.Slot.PrizeResult.PrizeKind == 3)
                {
                    for (int i = 0; i < 15; i++)
                    {
                        byte getPrz = BaseUI.Slot.PrizeResult.Lottery[i];
                        if (getPrz == 10)
                        {
                            mPrizePic[i][getPrz - 1].ResetToBeginning();
                            mTasselMat[i].SetActive(true);
                            mDarkMask[i].gameObject.SetActive(false);
                        }
                        else
                        {
                            mDarkMask[i].gameObject.SetActive(true);
                        }
                    }

                    BaseUI.Slot.mLineNumber.Play("UI_L_A5");

                    mShowStep = 6;
                    mKegTime = 1f;
                }
                else
                {
                    bool isPlayEffect = false;
                    if (!BaseUI.Slot.GoInBouns())
                    {
                        // Thresholds scale with the bet. With BetNum 10, a total of 150 or more
                        // shows the big win and 500 or more the mega win. This check is skipped
                        // when GoInBouns() returns true.
                        int nBigPoint = (BaseUI.Slot.BetNum * 15);
                        int nMegaPoint = (BaseUI.Slot.BetNum * 50);
                        //播放擴獎特效
                        if (mRoundTotal >= nMegaPoint && (!mMegaWin.gameObject.activeSelf))
                        {
                            // The mega win replaces a big win that is already showing, and the big
                            // win is never shown over a mega win.
                            if (mBigWin.gameObject.activeSelf)
                                mBigWin.gameObject.SetActive(false);
                            mMegaWin.gameObject.SetActive(true);
                            BaseUI.Slot.DoEffect("Effect_Coin", 1f);
                            isPlayEffect = true;
                        }
                        else
                        {
                            if (mRoundTotal >= nBigPoint && (!mBigWin.gameObject.activeSelf) && (!mMegaWin.gameObject.activeSelf))
                            {
                                mBigWin.gameObject.SetActive(true);
                                BaseUI.Slot.DoEffect("Effect_Coin", 1f);
                                isPlayEffect = true;
                            }
                        }
                    }

                    // Waits 3 s when a win effect is showing, otherwise 0.1 s, before the coins
                    // are counted out.
                    if (isPlayEffect)
                    {
                        mKegTime = 3f;
                    }
                    else
                    {
                        mKegTime = 0.1f;
                    }
                    mShowStep = 254;
                }   
            }
        }
        else if (mShowStep == 6)
        {
            if (mKegTime >= 0f)
                return;

            // Stops the symbol 10 highlight and hides the line-win counter before the larger bonus
            // display takes over.
            for (int i = 0; i < 15; i++)
            {
                byte getPrz = BaseUI.Slot.PrizeResult.Lottery[i];
                if (getPrz == 10)
                {
                    mPrizePic[i][getPrz - 1].ResetToStop();
                    if (mTasselMat[i].activeSelf)
                    {
                        mTasselMat[i].SetActive(false);
                    }

                    if(mDarkMask[i].gameObject.activeSelf)
                    {
                        mDarkMask[i].gameObject.SetActive(false);
                    }
                }
            }
           
            mGetCoins.Value = 0;
            mGetCoins.gameObject.SetActive(false);

            // Adds the slot's GetJPMoney to the round total before showing it.
            mRoundTotal += (int)BaseUI.Slot.GetJPMoney;

            BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive(true);
            BaseUI.Slot.BonusMoney.gameObject.SetActive(true);
            BaseUI.Slot.BonusMoney.Value = 0;
            BaseUI.Slot.BonusMoney.NumJumper(0, mRoundTotal, 2.3f);
            BaseUI.Slot.DoEffect("Effect_Coin", 2.5f);

            // Counts on from whatever the display shows now, not from zero.
            int curNum = BaseUI.Slot.GetNum.Value;
            BaseUI.Slot.GetNum.NumJumper(curNum, mRoundTotal, 2.3f);

            mShowStep = 7;
            mKegTime = 2.5f;
        }
        else if (mShowStep == 7)
        {
            if (mKegTime >= 0f)
                return;

            BaseUI.Slot.BonusMoney.StopNumJumper();
            BaseUI.Slot.BonusMoney.Value = mRoundTotal;
            BaseUI.Slot.GetNum.StopNumJumper();
            BaseUI.Slot.GetNum.Value = mRoundTotal;

            mShowStep = 254;
            mKegTime = 0.1f;
        }
        else if(mShowStep == 254)
        {
            // Uses > 0 where other steps use >= 0, so a timer of exactly 0 moves on here.
            if (mKegTime > 0f)
                return;

            // Counts the win displays down and the player's coins up only when something was won.
            // Otherwise it waits 0.05 s before the reset.
            if (mRoundTotal > 0)
            {
                if (mGetCoins.gameObject.activeSelf)
                {
                    mGetCoins.NumJumper(mRoundTotal, 0, 0.8f);
                }

                BaseUI.Slot.GetNum.NumJumper(mRoundTotal, 0, 0.8f);
                BaseUI.Slot.mAud_GetCoin.PlayOneShot();
                int crecNum = BaseUI.Slot.PlayerCoin.Value;
                int vrecNum = BaseUI.Slot.PlayerHaveChip;
                BaseUI.Slot.PlayerCoin.NumJumper(crecNum, vrecNum, 0.8f);

                mKegTime = 0.95000005f;
            }
            else
            {
                mKegTime = 0.05f;
            }

            mShowStep = 255;
        }
        else if (mShowStep == 255)
        {
            // Reset happens once the 0.95 s or 0.05 s set in step 254 runs out.
            if (mKegTime < 0f)
                ReNewRound();
        }
    }

    public void ReNewRound()
    {
        // Step 0 makes every step machine idle until SetGoalPrize, or the hunter sequence, starts
        // again.
        mShowStep = 0;
        if (mGetCoins.gameObject.activeSelf)
        {
            mGetCoins.StopNumJumper();
            mGetCoins.Value = 0;
            mGetCoins.gameObject.SetActive(false);
        }

        BaseUI.Slot.StopResetEffect(0);

        BaseUI.Slot.GetNum.StopNumJumper();
        BaseUI.Slot.GetNum.Value = 0;
        BaseUI.Slot.PlayerCoin.StopNumJumper();
        BaseUI.Slot.PlayerCoin.Value = BaseUI.Slot.PlayerHaveChip;

        if (BaseUI.Slot.BonusWords1.gameObject.activeSelf)
            BaseUI.Slot.BonusWords1.gameObject.SetActive(false);
        if (BaseUI.Slot.BonusWords2.gameObject.activeSelf)
            BaseUI.Slot.BonusWords2.gameObject.SetActive(false);
        if (BaseUI.Slot.BonusMoneyTitle.gameObject.activeSelf)
            BaseUI.Slot.BonusMoneyTitle.gameObject.SetActive(false);
        if (BaseUI.Slot.BonusMoney.gameObject.activeSelf)
        {
            BaseUI.Slot.BonusMoney.Value = 0;
            BaseUI.Slot.BonusMoney.gameObject.SetActive(false);
        }

        if (mBigWin.gameObject.activeSelf)
            mBigWin.gameObject.SetActive(false);
        if (mMegaWin.gameObject.activeSelf)
            mMegaWin.gameObject.SetActive(false);

        mWheelBase.transform.localScale = Vector3.one;
        for (int i = 0; i < 15; i++)
        {
            if (mSmokeMat[i].gameObject.activeSelf)
            {
                mSmokeMat[i].gameObject.SetActive(false);
            }

            if (mDarkMask[i].gameObject.activeSelf)
            {
                mDarkMask[i].gameObject.SetActive(false);
            }

            if (mTasselMat[i].activeSelf)
            {
                mTasselMat[i].SetActive(false);
            }

            mNowWheelGrid[i] = 0;

            // Hides only the picture matching the cell's current Lottery value, so Lottery must
            // still hold this round's result.
            byte getPrz = BaseUI.Slot.PrizeResult.Lottery[i];
            if (getPrz <= 0 || getPrz > 10)
            {
                continue;
            }

            if (mPrizePic[i][getPrz - 1].gameObject.activeSelf)
            {
                mPrizePic[i][getPrz - 1].gameObject.SetActive(false);
            }
        }

        mPrizeBase.transform.localScale = Vector3.zero;
        for (int i = 0; i < 9; i++)
        {
            if (mPrizeLine[i].gameObject.activeSelf)
            {
                mPrizeLine[i].SetActive(false);
            }
        }

        mOneceTotal = 0;
        // The round total is kept when GoInBouns() returns true and cleared otherwise.
        if (!BaseUI.Slot.GoInBouns())
        {
            mRoundTotal = 0;
        }

        // Clears the prize code, so CheckPrize must run again for the next whole-grid prize.
        mAllOnePrize = 0;
    }

    public void SetObjHide(bool vHide)
    {
        if (vHide)
        {
            // The wheel base is found through the UI root rather than under this transform, so it
            // is scaled separately.
            transform.localScale = Vector3.zero;
            mWheelBase.transform.localScale = Vector3.zero;
        }
        else
        {
            transform.localScale = Vector3.one;
            mWheelBase.transform.localScale = Vector3.one;
        }
    }

    public void CheckPrize()
    {
        // Runs only for PrizeKind 1 and matches PrizeRate exactly against the table rates.
        mAllOnePrize = 0;
        if (BaseUI.Slot.PrizeResult.PrizeKind == 1)
        {
            int nRate = BaseUI.Slot.PrizeRate;
            // The first row whose rate matches gives the code row + 1. For example, rate 1000
            // matches row 2, giving code 3, which turns on the special mode that AllOneSPRun waits
            // for.
            for (int i = 0; i < 10; i++)
            {
                if (nRate == SlotRate[i][0])
                {
                    mAllOnePrize = (byte)(i + 1);
                    if (mAllOnePrize == 2 || mAllOnePrize == 3 || mAllOnePrize == 4)
                    {
                        BaseUI.Slot.bIsSpecialMode = true;
                    }

                    break;
                }
            }

            // Rates not found in SlotRate are checked against SlotRate2. If neither matches, the
            // code stays 0.
            if (mAllOnePrize == 0)
            {
                if (nRate == SlotRate2[0])
                {
                    mAllOnePrize = 11;
                }
                else if (nRate == SlotRate2[1])
                {
                    mAllOnePrize = 10;
                }
            }
        }
    }
}
