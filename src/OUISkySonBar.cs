/*
 * One slot-machine reel: while started it spins about its local X axis every frame, and once
 * stopped it snaps a single time to an angle from Const_SkySon.SKYSONBARLIST, which is indexed by
 * bar ID and a 1-based position. DoStopDown clears both flags, and the next Update runs DoFixBar.
 * DoFixBar picks a forced-picture angle (GetAssignAngle), snaps it to the nearest table angle
 * (GetNearAngle), then, once the slot's StopCount reaches 3, searches for an angle at which the
 * three reels score the slot's Prize. The owning slot supplies Prize, StopCount and the other
 * reels. SetMat builds the material sets that the Flicking coroutines swap in to highlight
 * positions.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class OUISkySonBar : MonoBehaviour
{

    #region - Custom Field -
    private TUI_SkySonSlot mUI = null;
    private OSkySonSlot mSlot = null; //獨立slot共用功能方便取用

    private int mBarID = 0; //某條桿
    /// <summary>
    /// Degrees per second; DoRotate multiplies it by Time.deltaTime.
    /// </summary>
    private float mSpeed = 500f; //轉動速度
    /// <summary>
    /// Row of Const_SkySon.SKYSONLINE that decides whether the chosen stop index moves down one, up
    /// one or stays; DoStartUp resets it to 0.
    /// </summary>
    private int mLine;
    /// <summary>
    /// Picture the reel is forced to show when it stops; UNLIMIT (set on start-up) and NONE make
    /// DoFixBar skip GetAssignAngle.
    /// </summary>
    private eSkySonPic mPic = eSkySonPic.UNLIMIT;
    /// <summary>
    /// DoFixBar runs only while this is false and mIsStart is false; DoFixBar sets it back to true,
    /// so each stop snaps once.
    /// </summary>
    private bool mIsFix = true;
    private bool mIsStart = false;
    private bool mIsAuto = false;
    /// <summary>
    /// Set only after a regular snap; the confirm-prize path returns before reaching it.
    /// </summary>
    private bool mIsFixOK = false;
    /// <summary>
    /// Material instances copied from the TotalMat_Bar renderer and renamed from SKYSONBARMAT, so
    /// GetMat can look them up by name.
    /// </summary>
    private Material[] mMat_Bar = null;
    /// <summary>
    /// Per-position "h" materials: slot i-1 holds the material for position i, and slot 21 holds
    /// mMat_Bar[0]. Flicking restores this set when it ends.
    /// </summary>
    private Material[] mOrgin_Bar = null;
    /// <summary>
    /// Per-position "b" materials, laid out like mOrgin_Bar; Flicking shows this set while it runs.
    /// </summary>
    private Material[] mDark_Bar = null;
    private int mPrizeIndex = 0;
    private int[][] BarPic = null; //圖案桿我不知道為啥要帶，因為裡面沒有用到阿？在此標注，勿亂刪我
    private GameObject mTotalMat_Bar = null;
    private bool mIsFlick = false;

    #endregion

    #region - Property -

    public OSkySonSlot Slot
    {
        set { SetSlot(value); }
        get { return mSlot; }
    }

    public int BarID
    {
        set { SetBarID(value); }
        get { return mBarID; }
    }

    public float Speed
    {
        set { SetSpeed(value); }
        get { return mSpeed; }
    }

    public bool IsStart
    {
        set { mIsStart = value; }
        get { return mIsStart; }
    }

    public bool IsFix
    {
        set { mIsFix = value; }
        get { return mIsFix; }
    }

    public bool IsAuto
    {
        set { mIsAuto = value; }
        get { return mIsAuto; }
    }

    public int PrizeIndex
    {
        set { mPrizeIndex = value; }
        get { return mPrizeIndex; }
    }

    public GameObject TotalMat_Bar
    {
        set { SetMatBar(value); }
        get { return mTotalMat_Bar; }
    }

    public bool IsFlick
    {
        set { mIsFlick = true; }
        get { return mIsFlick; }
    }

    #endregion

    #region - Defualt Func -

    /// <summary>
    /// Runs before any property is set, so the collider and UI lookup do not depend on BarID or
    /// Slot.
    /// </summary>
    void Awake()
    {
        //單 BoxCollider 判斷hit
        BoxCollider vCollider = this.gameObject.AddComponent<BoxCollider>();
        vCollider.isTrigger = true;
        vCollider.center = new Vector3(0f, 0f, 0f);
        vCollider.size = new Vector3(2f, 9f, 5f);
        mUI = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
    }

    IEnumerator Start()
    {
        yield break;
    }

    void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }

    /// <summary>
    /// DoRotate needs mIsStart true and DoFixBar needs it false, so in any frame at most one of
    /// them acts.
    /// </summary>
    void Update()
    {
        DoRotate();
        DoFixBar();
    }

    /// <summary>
    /// The slot's auto flag is checked here, not this bar's own mIsAuto. A manual press hands this
    /// bar's ID to the slot.
    /// </summary>
    void OnClick()
    {
        if (mSlot.IsAuto)
        {
            return;
        }

        mSlot.DoButton(mBarID);
    }

    #endregion

    #region - Custom Func-

    #region - Action -

    void DoRotate()
    {
        if (!CheckCanRotate())
        {
            return;
        }

        // Frame-rate independent: with speed 500 and a 0.02 s frame, the reel turns 10 degrees
        // about local X.
        this.gameObject.transform.Rotate(Vector3.right * Time.deltaTime * mSpeed);
    }

    void DoFixBar()
    {
        if (!CheckCanFixBar())
        {
            return;
        }
        // Set before the BarID check, so even an invalid bar stops trying to fix on later frames.
        mIsFix = true;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 vEulerAngles = this.gameObject.transform.localEulerAngles;
        // The confirm prizes bypass all matching and take a fixed per-bar angle from a constant
        // table.
        if (CheckIsOtherPrize())
        {
            this.gameObject.transform.localEulerAngles = GetOtherPrizePos(mBarID);
            return;
        }
        if (mPic != eSkySonPic.NONE && mPic != eSkySonPic.UNLIMIT)
        {
            vEulerAngles = GetAssignAngle(vEulerAngles);
        }
        vEulerAngles = GetNearAngle(vEulerAngles); //固定最近角度 穿的是當前的 等等才能比、
        // GetNearAngle must run first, because the prize check reads pictures by exact table angle
        // and an unsnapped angle would find no pictures.
        vEulerAngles = GetMatchPrizeAngle(vEulerAngles); //校正高機率的獎項
        this.gameObject.transform.localEulerAngles = vEulerAngles;
        mIsFixOK = true;
    }

    /// <summary>
    /// True only for CONFIRMCHERRY and CONFIRMYI; these are the prizes GetOtherPrizePos has angles
    /// for.
    /// </summary>
    bool CheckIsOtherPrize()
    {
        if (Slot.Prize == eSkySonPrize.CONFIRMCHERRY)
        {
            return true;
        }

        if (Slot.Prize == eSkySonPrize.CONFIRMYI)
        {
            return true;
        }

        return false;
    }

    Vector3 GetOtherPrizePos(int vBarID)
    {
        Vector3 vPos = Vector3.zero;
        // The bar ID indexes the position table directly; any other prize leaves the zero vector.
        switch (mSlot.Prize)
        {
            case eSkySonPrize.CONFIRMCHERRY:
                vPos = Const_SkySon.ConfirmCherryPos[vBarID];
                break;

            case eSkySonPrize.CONFIRMYI:
                vPos = Const_SkySon.ConfirmYiPos[vBarID];
                break;
        }

        return vPos;
    }

    #endregion

    #region - Call Func -

    //閃picture
    public void DoFlicking(eSkySonPic vPic, eSkySonPrize vPrize, int vIndex = 0)
    {
        // Index 0 picks the overload that flashes every position showing vPic; a nonzero index
        // flashes only that 1-based position. Both coroutines run on the shared coroutine manager.
        if (vIndex == 0)
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic), null);
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vPrize, vIndex), null);
        }
    }

    //起動
    public void DoStartUp()
    {
        // UNLIMIT means the next fix ignores any forced picture unless DoStopDown sets one; mIsFix
        // false with mIsStart true lets Update spin.
        mPic = eSkySonPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }

    //OK
    public void DoStopDown(eSkySonPic vPic, int vLine)
    {
        // These values are read by the DoFixBar call that the next Update makes, because mIsStart
        // and mIsFix are both false afterwards.
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;
        mSlot.Machine.SetStop(BarID);
    }
    #endregion

    #region - Other -

    eSkySonPic CheckPic(eSkySonPic vPic)
    {
        // Only the four exception prizes can change the picture: CENTERCHERRY forces CHERRY on bar
        // 2 alone, and CONFIRMCHERRY forces it on every bar. CENTERBELL and CONFIRMYI pass vPic
        // through.
        if (CheckException())
        {
            if (mSlot.Prize == eSkySonPrize.CENTERCHERRY)
            {
                if (mBarID == 2)
                {
                    vPic = eSkySonPic.CHERRY;
                }
            }
            if (mSlot.Prize == eSkySonPrize.CONFIRMCHERRY)
            {
                vPic = eSkySonPic.CHERRY;
            }
        }

        return vPic;
    }

    bool CheckException()
    {
        if (mSlot.Prize == eSkySonPrize.CENTERBELL)
        {
            return true;
        }

        if (mSlot.Prize == eSkySonPrize.CENTERCHERRY)
        {
            return true;
        }

        if (mSlot.Prize == eSkySonPrize.CONFIRMCHERRY)
        {
            return true;
        }

        if (mSlot.Prize == eSkySonPrize.CONFIRMYI)
        {
            return true;
        }
        return false;
    }

    void SetSlot(OSkySonSlot vSlot)
    {
        mSlot = vSlot;
    }

    void SetBarID(int vBarID)
    {
        mBarID = vBarID;
    }

    void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }

    void SetMat(GameObject vMat_Bar)
    {
        // With no source the material arrays stay null, and both Flicking coroutines then exit at
        // once.
        if (vMat_Bar == null)
        {
            return;
        }

        // The source renderer must have no more materials than SKYSONBARMAT has names, or the
        // rename indexes past the table.
        int vMatLength = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[vMatLength];
        for (int i = 0; i < vMatLength; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_SkySon.SKYSONBARMAT[i];
        }

        mOrgin_Bar = new Material[this.GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[this.GetComponent<Renderer>().materials.Length];
        Material vMatH = null;
        Material vMatB = null;
        // Position i fills slot i-1. A position whose "h" or "b" name is not found leaves its slot
        // null in both arrays. The lookup uses mBarID, so BarID must be set before TotalMat_Bar.
        for (int i = 1; i < this.GetComponent<Renderer>().materials.Length; i++)
        {
            vMatH = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, i].Mat + "h");
            if (vMatH == null)
            {
                continue;
            }

            vMatB = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, i].Mat + "b");
            if (vMatB == null)
            {
                continue;
            }

            mOrgin_Bar[(i - 1)] = vMatH;
            mDark_Bar[i - 1] = vMatB;
        }

        // Slot 21 takes the source's first material, so the bar renderer needs at least 22
        // materials.
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21] = mMat_Bar[0];
        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    bool CheckCanStartUp()
    {
        return false;
    }

    bool CheckCanStopDown()
    {
        return false;
    }

    bool CheckCanRotate()
    {
        if (mIsStart)
        {
            return true;
        }

        return false;
    }

    bool CheckCanFixBar()
    {
        if (!mIsStart)
        {
            if (!mIsFix)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Linear search by name that returns the first match, or null. mMat_Bar must already be filled
    /// by SetMat.
    /// </summary>
    Material GetMat(string vMat)
    {
        for (int i = 0; i < mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name != vMat)
            {
                continue;
            }

            return mMat_Bar[i];
        }

        return null;
    }

    Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // Until the slot's StopCount reaches 3, the angle is returned unchanged.
        if (mSlot.StopCount < 3)
        {
            return vAngle;
        }

        rSkySonBarPic vBarPic1 = new rSkySonBarPic();
        rSkySonBarPic vBarPic2 = new rSkySonBarPic();
        rSkySonBarPic vBarPic3 = new rSkySonBarPic();

        eSkySonPrize vPrize = eSkySonPrize.NONE;
        eSkySonPrize vPrize2 = eSkySonPrize.NONE;

        // This bar's pictures come from the candidate angle; the other two come from their current
        // transforms, so they must already sit exactly on table angles. A BarID outside 1 to 3
        // leaves all three pictures at their defaults.
        switch (mBarID)
        {
            case 1:
                vBarPic1 = GetBarPic(vAngle);
                vBarPic2 = mSlot.FBarII.GetBarPic();
                vBarPic3 = mSlot.FBarIII.GetBarPic();
                break;

            case 2:
                vBarPic1 = mSlot.FBarI.GetBarPic();
                vBarPic2 = GetBarPic(vAngle);
                vBarPic3 = mSlot.FBarIII.GetBarPic();
                break;

            case 3:
                vBarPic1 = mSlot.FBarI.GetBarPic();
                vBarPic2 = mSlot.FBarII.GetBarPic();
                vBarPic3 = GetBarPic(vAngle);
                break;
        }

        vPrize = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
        Debug.Log("vPrize = " + vPrize.ToString());
        if (mSlot.Prize == vPrize)
        {
            return vAngle;
        }

        GameInfo.DebugMsg("開始校正獎項");
        bool vIsWasteOther = false;
        Vector3 vAngle2 = Vector3.zero;
        // Tries positions 1 to MAX_BARPIC in order and returns the first that scores the slot's
        // Prize. CENTERBELL counts as matched when the score is BELL.
        for (int i = 1; i < Const_SkySon.MAX_BARPIC + 1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    vBarPic1 = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
                    vPrize2 = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;

                case 2:
                    vBarPic2 = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
                    vPrize2 = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;

                case 3:
                    vBarPic3 = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
                    vPrize2 = mSlot.GetPrize(vBarPic1, vBarPic2, vBarPic3);
                    break;
            }

            // Each losing position overwrites vAngle2, so the fallback is the last position that
            // scores NONE or ZERO.
            if (vPrize2 == eSkySonPrize.NONE || vPrize2 == eSkySonPrize.ZERO)
            {
                vIsWasteOther = true;
                vAngle2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Angle;
            }

            string vPic1 = mSlot.Prize.ToString();
            string vPic2 = vPrize2.ToString();

            if (mSlot.Prize == eSkySonPrize.CENTERBELL)
            {
                if (vPrize2 != eSkySonPrize.BELL)
                {
                    continue;
                }
            }
            else
            {
                if (mSlot.Prize != vPrize2)
                {
                    continue;
                }
            }
            Debug.Log("zPrize = " + vPrize2.ToString());
            return Const_SkySon.SKYSONBARLIST[mBarID, i].Angle;
        }

        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());

        // If no position gives the prize, a losing position is preferred; with none, the snapped
        // angle stays.
        if (vIsWasteOther)
        {
            return vAngle2;
        }

        return vAngle;
    }

    Vector3 GetNearAngle(Vector3 vAngle)
    {
        int vIndex = 0;

        // The start value of 1000 means a position further than 1000 is never picked. The `<` test
        // lets a tie go to the later index.
        int vNearDst = 1000;
        int vDst = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetNearAngle err!");
            return Const_SkySon.SKYSONBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i < Const_SkySon.MAX_BARPIC + 1; i++)
        {
            // Truncating to int turns a distance under 1 into 0.
            vDst = (int)Vector3.Distance(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle, vAngle);

            if (vNearDst < vDst)
            {
                continue;
            }

            vNearDst = vDst;
            vIndex = i;
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetNearAngle err!");
            return Const_SkySon.SKYSONBARLIST[mBarID, 1].Angle;
        }

        // On bar 1 with no prize, a stop that would show a cherry in any of its three rows is
        // replaced by position 13.
        if (mBarID == 1)
        {
            if (mSlot.Prize == eSkySonPrize.NONE || mSlot.Prize == eSkySonPrize.ZERO)
            {
                rSkySonBarPic vPic = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Angle);
                if (vPic.Pic1 == eSkySonPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_SkySon.SKYSONBARLIST[mBarID, 13].Angle;
                }

                if (vPic.Pic2 == eSkySonPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_SkySon.SKYSONBARLIST[mBarID, 13].Angle;
                }

                if (vPic.Pic3 == eSkySonPic.CHERRY)
                {
                    GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                    return Const_SkySon.SKYSONBARLIST[mBarID, 13].Angle;
                }
            }
        }


        return Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Angle;
    }

    Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        int vLineType = 0;

        int vNearDst = 1000;
        float vDst = 0;
        float vDst2 = 0;

        // A forced CHERRY on bars 2 and 3 skips the search. Bar 2 draws a position from
        // BarIIRandomIndex; bar 3 draws 13 to 17, because Random.Range with ints excludes the
        // maximum.
        if (mBarID == 2 || mBarID == 3)
        {
            if (mPic == eSkySonPic.CHERRY)
            {
                int vIndex2 = 0;

                if (BarID == 2)
                {
                    vIndex2 = UnityEngine.Random.Range(0, Const_SkySon.BarIIRandomIndex.Length);
                    vIndex2 = Const_SkySon.BarIIRandomIndex[vIndex2];
                }
                if (mBarID == 3)
                {
                    vIndex2 = UnityEngine.Random.Range(13, 18);
                    return Const_SkySon.SKYSONBARLIST[mBarID, vIndex2].Angle;
                }

                return Const_SkySon.SKYSONBARLIST[mBarID, vIndex2].Angle;
            }
        }

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // REGUBONUS pins bar 3 to position 16; otherwise the search keeps the nearest position
        // whose Kind equals mPic.
        if (mSlot.Prize == eSkySonPrize.REGUBONUS && mBarID == 3)
        {
            vIndex = 16;
        }
        else
        {
            for (int i = 1; i < Const_SkySon.MAX_BARPIC + 1; i++)
            {
                int vTestPic2 = (int)mPic;
                int vTestPic = (int)Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;

                if (mPic != Const_SkySon.SKYSONBARLIST[mBarID, i].Kind)
                {
                    continue;
                }

                vDst = (int)Vector3.Distance(Const_SkySon.SKYSONBARLIST[mBarID, i].Angle, vAngle);
                if (vNearDst < vDst)
                {
                    continue;
                }

                // On bar 1, a candidate that would show a cherry after the line shift is rejected
                // before it can become the nearest.
                if (mBarID == 1)
                {
                    if (!BarIGetAngle(i))
                    {
                        GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                        continue;
                    }
                }

                vNearDst = (int)vDst;
                vIndex = i;
            }
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // The modulo keeps only the shift type. For example, a table value of 4 gives 4 % 3 = 1.
        vLineType = Const_SkySon.SKYSONLINE[mLine, mBarID] % 3;

        switch (vLineType)
        {
            // Type 1 steps to the previous index and wraps 1 to 21; type 0 steps to the next and
            // wraps 21 to 1; type 2 keeps the index.
            case 1://+1
                if (vIndex == 1)
                {
                    vIndex = 21;
                    break;
                }
                vIndex -= 1;
                break;

            case 2://move
                break;

            case 0://0 -1
                if (vIndex == 21)
                {
                    vIndex = 1;
                    break;
                }
                vIndex += 1;
                break;
        }

        return Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Angle;
    }

    bool BarIGetAngle(int vIndex)
    {
        // Cherry prizes accept any position. vIndex is a value copy, so the shift below does not
        // change the caller's index.
        if(Slot.Prize == eSkySonPrize.CHERRY || Slot.Prize == eSkySonPrize.CENTERCHERRY)
        {
            return true;
        }
        // Uses the same shift as GetAssignAngle, so it tests the position the bar would actually
        // stop on.
        int vLineType = Const_SkySon.SKYSONLINE[mLine, mBarID] % 3;

        switch (vLineType)
        {
            case 1://+1
                if (vIndex == 1)
                {
                    vIndex = 21;
                    break;
                }
                vIndex -= 1;
                break;

            case 2://move
                break;

            case 0://0 -1
                if (vIndex == 21)
                {
                    vIndex = 1;
                    break;
                }
                vIndex += 1;
                break;
        }

        rSkySonBarPic vPic = GetBarPic(Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Angle);
        if (vPic.Pic1 == eSkySonPic.CHERRY)
        {
            return false;
        }

        if (vPic.Pic2 == eSkySonPic.CHERRY)
        {
            return false;
        }

        if (vPic.Pic3 == eSkySonPic.CHERRY)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Finds the table position whose angle is within 1 unit of vAngle and returns three pictures.
    /// Pic1 is the next position, Pic2 this one and Pic3 the previous one, wrapping at both ends.
    /// For example, position 1 gives Pic1 from 2, Pic2 from 1 and Pic3 from MAX_BARPIC. If nothing
    /// matches, the default rSkySonBarPic is returned.
    /// </summary>
    public rSkySonBarPic GetBarPic(Vector3 vAngle)
    {
        rSkySonBarPic vRet = new rSkySonBarPic();

        int vDst = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vRet;
        }

        for (int i = 1; i < Const_SkySon.MAX_BARPIC + 1; i++)
        {
            vDst = (int)Vector3.Distance(vAngle, Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
            if (vDst != 0)
            {
                continue;
            }
            if (i == 1)
            {
                vRet.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
                vRet.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                vRet.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, Const_SkySon.MAX_BARPIC].Kind;
                return vRet;
            }
            if (i == Const_SkySon.MAX_BARPIC)
            {
                vRet.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, 1].Kind;
                vRet.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                vRet.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
                return vRet;
            }

            vRet.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
            vRet.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
            vRet.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
            return vRet;
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vRet;
    }

    /// <summary>
    /// Same lookup as GetBarPic(Vector3), but it reads the reel's current local angle;
    /// GetMatchPrizeAngle calls it on the other reels.
    /// </summary>
    public rSkySonBarPic GetBarPic()
    {
        rSkySonBarPic vRet = new rSkySonBarPic();

        int vDst = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vRet;
        }

        for (int i = 1; i < Const_SkySon.MAX_BARPIC + 1; i++)
        {
            vDst = (int)Vector3.Distance(this.transform.localEulerAngles, Const_SkySon.SKYSONBARLIST[mBarID, i].Angle);
            if (vDst != 0)
            {
                continue;
            }
            if (i == 1)
            {
                vRet.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
                vRet.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                vRet.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, Const_SkySon.MAX_BARPIC].Kind;
                return vRet;
            }
            if (i == Const_SkySon.MAX_BARPIC)
            {
                vRet.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, 1].Kind;
                vRet.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
                vRet.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
                return vRet;
            }

            vRet.Pic1 = Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind;
            vRet.Pic2 = Const_SkySon.SKYSONBARLIST[mBarID, i].Kind;
            vRet.Pic3 = Const_SkySon.SKYSONBARLIST[mBarID, i - 1].Kind;
            return vRet;
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vRet;
    }

    /// <summary>
    /// Darkens the bar, then alternates between a copy in which only position vIndex (slot
    /// vIndex-1) uses its "h" material and an all-dark copy. Each half lasts SEC_FLICKER. It runs 8
    /// cycles, or 35 for REGUBONUS and BIGBONUS, then restores mOrgin_Bar.
    /// </summary>
    public IEnumerator Flicking(eSkySonPic vPic, eSkySonPrize vPrize, int vIndex)
    {
        if (mMat_Bar == null)
        {
            yield break;
        }

        Material[] vMatAy1 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material[] vMatAy2 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material vMat = null;

        this.GetComponent<Renderer>().materials = mDark_Bar;

        // The loop bound is read after mDark_Bar is assigned, so it is that array's length.
        for (int i = 0; i < this.GetComponent<Renderer>().materials.Length; i++)
        {
            vMatAy1[i] = mDark_Bar[i];
            vMatAy2[i] = mDark_Bar[i];
        }

        vMat = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, vIndex].Mat + "h");
        vMatAy1[vIndex - 1] = vMat;
        int vFickingConut = 8;
        if (vPrize == eSkySonPrize.REGUBONUS || vPrize == eSkySonPrize.BIGBONUS)
        {
            vFickingConut = 35;
        }
        for (int i = 0; i < vFickingConut; i++)
        {
            this.GetComponent<Renderer>().materials = vMatAy1;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
            this.GetComponent<Renderer>().materials = vMatAy2;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
        }

        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// Flashes every position whose Kind is vPic. Position i+1 maps to slot i, matching the layout
    /// SetMat uses.
    /// </summary>
    public IEnumerator Flicking(eSkySonPic vPic)
    {
        if (mMat_Bar == null)
        {

            yield break;

        }

        Material[] vMatAy1 = new Material[this.GetComponent<Renderer>().materials.Length];

        Material[] vMatAy2 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material vMat = null;


        this.GetComponent<Renderer>().materials = mDark_Bar;

        for (int i = 0; i < this.GetComponent<Renderer>().materials.Length; i++)
        {
            vMatAy1[i] = mDark_Bar[i];
            vMatAy2[i] = mDark_Bar[i];
        }

        // On a bar other than bar 1, outside CONFIRMCHERRY, a cherry flash keeps both arrays dark.
        // The bar therefore stays dark for 8 cycles and is then restored.
        if (vPic == eSkySonPic.CHERRY && mBarID != 1 && Slot.Prize != eSkySonPrize.CONFIRMCHERRY)
        {

            for (int i = 0; i < 8; i++)
            {

                this.GetComponent<Renderer>().materials = vMatAy1;
                yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
                this.GetComponent<Renderer>().materials = vMatAy2;
                yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
            }

            this.GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        // Positions whose "h" material is missing stay dark in the lit frame too.
        for (int i = 0; i < 21; i++)
        {
            if (Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Kind != vPic)
            {
                continue;
            }

            vMat = GetMat(Const_SkySon.SKYSONBARLIST[mBarID, i + 1].Mat + "h");
            if (vMat == null)
            {
                continue;
            }

            vMatAy1[i] = vMat;
        }

        for (int i = 0; i < 8; i++)
        {
            this.GetComponent<Renderer>().materials = vMatAy1;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
            this.GetComponent<Renderer>().materials = vMatAy2;
            yield return new WaitForSeconds(Const_SkySon.SEC_FLICKER);
        }

        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }
    #endregion
    
    #endregion
}
