/*
 * Drives one reel of a three-reel slot machine: while started it spins about its local X axis
 * every frame, and after a stop it snaps once to an exact angle from Const_South.SOUTHBARLIST,
 * indexed by bar ID and stop position. The owning slot sets Slot and BarID, then TotalMat_Bar;
 * BarID must come first because SetMat uses mBarID to name materials. DoStartUp and DoStopDown
 * flip mIsStart and clear mIsFix, so the next Update runs DoFixBar once. DoFixBar chains
 * GetAssignAngle, GetNearAngle and GetMatchPrizeAngle; the last reads the other reels' visible
 * symbols through their GetBarPic so that the three reels together show the slot's Prize. Material
 * swaps darken, light or flash symbols.
 */
using UnityEngine;
using System.Collections;

public class OUISouthBar : MonoBehaviour
{
    /// <summary>
    /// Rotation rate in degrees per second, multiplied by Time.deltaTime in DoRotate.
    /// </summary>
    private float mSpeed = 500.0f;

    private TUI_SouthSlot mUI;
    private OSouthSlot mSlot;
    private int mBarID;
    private int mLine;
    /// <summary>
    /// True from DoStartUp until DoStopDown; DoRotate spins only while it is set.
    /// </summary>
    private bool mIsStart;
    private bool mIsAuto;
    private bool mIsFixOK;
    /// <summary>
    /// Target symbol for the next stop; NONE and UNLIMIT make DoFixBar skip GetAssignAngle.
    /// </summary>
    private eSouthPic mPic = eSouthPic.UNLIMIT;
    /// <summary>
    /// Starts true so a freshly created bar is not snapped before its first DoStopDown.
    /// </summary>
    private bool mIsFix = true;

    /// <summary>
    /// Named copies of the source object's materials, searched by GetMat; mOrgin_Bar and mDark_Bar
    /// are the lit and dark sets sized to this bar's own renderer.
    /// </summary>
    private Material[] mMat_Bar;
    private Material[] mOrgin_Bar;
    private Material[] mDark_Bar;
    private int mPrizeIndex;
    private int[][] BarPic;
    private GameObject mTotalMat_Bar;

    public OUISouthBar() { }

    #region getters and setters

    public OSouthSlot Slot { get { return mSlot; } set { SetSlot(value); } }
    public int BarID { get { return mBarID; } set { SetBarID(value); } }
    public float Speed { get { return mSpeed; } set { SetSpeed(value); } }
    public bool IsStart { get { return mIsStart; } set { mIsStart = value; } }
    public bool IsFix { get { return mIsFix; } set { mIsFix = value; } }
    public bool IsAuto { get { return mIsAuto; } set { mIsAuto = value; } }
    public int PrizeIndex { get { return mPrizeIndex; } set { mPrizeIndex = value; } }
    public GameObject TotalMat_Bar { get { return mTotalMat_Bar; } set { SetMatBar(value); } }

    #endregion

    #region Basic Method
    private void Awake()
    {
        // Adds a trigger BoxCollider at runtime, 2 by 9 by 5 local units, centred on the object.
        BoxCollider vBoxCollider = this.gameObject.AddComponent<BoxCollider>();
        vBoxCollider.isTrigger = true;
        vBoxCollider.center = new Vector3(0.0f, 0.0f, 0.0f);
        vBoxCollider.size = new Vector3(2.0f, 9.0f, 5.0f);

        // The explicit cast throws if the manager returns a UI of another type.
        mUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
    }

    private IEnumerator Start()
    {
        yield break;
    }

    private void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }

    /// <summary>
    /// At most one of these acts in a frame, since rotating needs mIsStart and fixing needs it
    /// cleared.
    /// </summary>
    private void Update()
    {
        DoRotate();
        DoFixBar();
    }

    /// <summary>
    /// 接收wing訊息
    /// </summary>
    void OnClick()
    {
        // Manual presses are ignored while the slot runs in auto mode; otherwise the bar ID goes
        // to DoButton.
        if (mSlot.IsAuto)
        {
            return;
        }
        mSlot.DoButton(mBarID);
    }

    #endregion
    #region Private Method

    /// <summary>
    /// 歌仔作勢轉
    /// </summary>
    private void DoRotate()
    {
        if (!CheckCanRotate()) return;
        // At the default 500 and 60 frames per second this turns about 8.3 degrees per frame.
        this.gameObject.transform.Rotate(new Vector3(1.0f, 0.0f, 0.0f) * Time.deltaTime * mSpeed);
    }

    /// <summary>
    /// 桶卡停位
    /// </summary>
    private void DoFixBar()
    {
        // Runs only on the first Update after DoStopDown.
        if (!CheckCanFixBar()) return;

        // Set before the bar-ID check so the snap is tried once per stop even when it errors out.
        mIsFix = true;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 vAngle = this.gameObject.transform.localEulerAngles;
        // Order matters: GetAssignAngle picks a stop for the wanted symbol, GetNearAngle lands
        // exactly on a table angle (GetBarPic needs that), and GetMatchPrizeAngle may then
        // override it.
        if (mPic != eSouthPic.NONE && mPic != eSouthPic.UNLIMIT) vAngle = GetAssignAngle(vAngle);
        vAngle = GetNearAngle(vAngle);
        vAngle = GetMatchPrizeAngle(vAngle);

        this.gameObject.transform.localEulerAngles = vAngle;
        mIsFixOK = true;
    }

    public IEnumerator DoBarEffect()
    {
        // Sixteen dark and lit cycles, each half lasting SEC_FLICKER, so the effect takes 32 times
        // SEC_FLICKER; callers must run it as a coroutine.
        for (int i = 0; i < 16; i++)
        {
            this.GetComponent<Renderer>().materials = mDark_Bar;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
            this.GetComponent<Renderer>().materials = mOrgin_Bar;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
        }
    }

    public void DoBarDark()
    {
        this.GetComponent<Renderer>().materials = mDark_Bar;
    }

    public void DoBarLight()
    {
        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// 閃爍
    /// </summary>
    public void DoFlicking(eSouthPic vPic, int vIndex = 0)
    {
        // An index of 0 picks the overload that lights every stop showing vPic; any other index
        // lights that one stop. Both run on the shared CoroutineMgr, not on this component.
        if (vIndex == 0) GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic), null);
        else GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vIndex), null);
    }

    public void DoStartUp()
    {
        // The fix is deferred until DoStopDown, because CheckCanFixBar also needs mIsStart
        // cleared.
        mPic = eSouthPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }

    public void DoStopDown(eSouthPic vPic, int vLine)
    {
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;

        // The machine is told this bar has stopped in the same call that arms the snap.
        mSlot.Machine.SetStop(this.BarID);
    }

    #endregion

    #region get set

    private void SetSlot(OSouthSlot vSlot)
    {
        mSlot = vSlot;
    }


    private void SetBarID(int vBarID)
    {
        mBarID = vBarID;
    }

    private void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }

    /// <summary>
    /// A null source leaves all material arrays untouched, and later Flicking calls exit early.
    /// </summary>
    private void SetMat(GameObject vMat_Bar)
    {
        if (vMat_Bar == null) return;
        int tLen = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[tLen];
        for (int i = 0; i < tLen; i++)
        {
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            // Each copy is renamed from SOUTHBARMAT by position, so that table needs an entry for
            // every source material.
            mMat_Bar[i].name = Const_South.SOUTHBARMAT[i];
        }

        mOrgin_Bar = new Material[this.GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[this.GetComponent<Renderer>().materials.Length];

        Material vOrgin = null;
        Material vDark = null;
        // Stop j fills material slot j-1 with its "h" lit and "b" dark variants; if either is
        // missing the slot stays null in both sets. With 22 materials, stops 1 to 21 fill slots 0
        // to 20.
        for (int j = 1; j < this.GetComponent<Renderer>().materials.Length; j++)
        {
            vOrgin = GetMat(Const_South.SOUTHBARLIST[mBarID, j].Mat + "h");
            if (vOrgin == null) continue;
            vDark = GetMat(Const_South.SOUTHBARLIST[mBarID, j].Mat + "b");
            if (vDark == null) continue;

            mOrgin_Bar[j - 1] = vOrgin;
            mDark_Bar[j - 1] = vDark;
        }

        // Slot 21 takes the source's first material in both sets, so this renderer needs at least
        // 22 materials.
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21] = mMat_Bar[0];

        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// 設定是否自動執行
    /// </summary>
    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    #endregion

    #region check

    private bool CheckCanStartUp()
    {
        return false;
    }

    private bool CheckCanStopDown()
    {
        return false;
    }

    private bool CheckCanRotate()
    {
        if (mIsStart) return true;

        return false;
    }

    private bool CheckCanFixBar()
    {
        // True only when stopped and not yet snapped.
        if (!mIsStart && !mIsFix) return true;
        return false;
    }

    #endregion

    /// <summary>
    /// Returns the first material whose name matches, or null; SetMat must have run first or
    /// mMat_Bar is null.
    /// </summary>
    private Material GetMat(string vMat)
    {
        for (int i = 0; i < mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name != vMat) continue;
            return mMat_Bar[i];
        }
        return null;
    }

    /// <summary>
    /// 獎項校正
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // No correction happens until the slot reports at least three stops.
        if (mSlot.StopCount < 3) return vAngle;

        rSouthBarPic vMyPic = new rSouthBarPic();
        rSouthBarPic vOtherPicI = new rSouthBarPic();
        rSouthBarPic vOtherPicII = new rSouthBarPic();
        eSouthPrize vPrize = eSouthPrize.NONE;
        eSouthPrize vTryPrize = eSouthPrize.NONE;

        //桶卡的獎項均校正為桶卡獎項
        switch (mBarID)
        {
            case 1:
                vMyPic = GetBarPic(vAngle);
                vOtherPicI = mSlot.FBarII.GetBarPic();
                vOtherPicII = mSlot.FBarIII.GetBarPic();
                break;
            case 2:
                vMyPic = mSlot.FBarI.GetBarPic();
                vOtherPicI = GetBarPic(vAngle);
                vOtherPicII = mSlot.FBarIII.GetBarPic();
                break;
            case 3:
                vMyPic = mSlot.FBarI.GetBarPic();
                vOtherPicI = mSlot.FBarII.GetBarPic();
                vOtherPicII = GetBarPic(vAngle);
                break;
        }

        vPrize = mSlot.GetPrize(vMyPic, vOtherPicI, vOtherPicII);
        Debug.Log("vPrize = " + vPrize);
        // An outcome that already equals the slot's Prize is kept.
        if (mSlot.Prize == vPrize) return vAngle;

        if (Slot.NowMode == eSouthGameKind.FGMKind_JaCinBonus || Slot.NowMode == eSouthGameKind.FGMKind_BigBonusJC)
            if (mSlot.Prize == eSouthPrize.REPLAY && vPrize == eSouthPrize.REPLAY) return vAngle;

        //打開獎項校正開關
        GameInfo.DebugMsg("開始校正獎項");

        bool bFlag = false;
        Vector3 vFlower = Vector3.zero;
        // Tries every stop of this bar with the other two reels fixed and keeps the first whose
        // outcome equals Prize.
        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    vMyPic = GetBarPic(Const_South.SOUTHBARLIST[mBarID, i].Angle);
                    vTryPrize = mSlot.GetPrize(vMyPic, vOtherPicI, vOtherPicII);
                    break;
                case 2:
                    vOtherPicI = GetBarPic(Const_South.SOUTHBARLIST[mBarID, i].Angle);
                    vTryPrize = mSlot.GetPrize(vMyPic, vOtherPicI, vOtherPicII);
                    break;
                case 3:
                    vOtherPicII = GetBarPic(Const_South.SOUTHBARLIST[mBarID, i].Angle);
                    vTryPrize = mSlot.GetPrize(vMyPic, vOtherPicI, vOtherPicII);
                    break;
            }
            // A stop giving no prize is remembered as a fallback; a later one overwrites it, so
            // the last such stop wins.
            if (vTryPrize == eSouthPrize.NONE)
            {
                bFlag = true;
                vFlower = Const_South.SOUTHBARLIST[mBarID, i].Angle;
            }
            if (mSlot.Prize == vTryPrize)
            {
                if (mBarID == 1 && BarIGetAngle(i) == false)
                {
                    GameInfo.DebugMsg("Status 3");
                    continue;
                }
                else
                {
                    Debug.Log("zPrize = " + vTryPrize);
                    return Const_South.SOUTHBARLIST[mBarID, i].Angle;
                }
            }
        }
        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize);
        // When no stop gives Prize, the last no-prize stop is used if found, else the incoming
        // angle.
        if (bFlag == true)
            return vFlower;

        return vAngle;
    }

    /// <summary>
    /// 取得接近角度
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        float vLasterDistance = 1000;
        float vTmpDistance = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetNearAngle err!");
            return Const_South.SOUTHBARLIST[mBarID, 1].Angle;
        }

        // Distance is the Euclidean length between Euler vectors truncated to an integer, with no
        // wrap at 360 degrees. Equal distances replace the best, so ties go to the later stop.
        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            vTmpDistance = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, i].Angle, vAngle);
            if (vLasterDistance < vTmpDistance) continue;
            vLasterDistance = vTmpDistance;
            vIndex = i;
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetNearAngle err!");
            return Const_South.SOUTHBARLIST[mBarID, 1].Angle;
        }

        if (mBarID == 1 && mSlot.Prize == eSouthPrize.NONE)
        {
            rSouthBarPic vMyPic = GetBarPic(Const_South.SOUTHBARLIST[mBarID, vIndex].Angle);
            if (vMyPic.Pic1 == eSouthPic.CHERRY) { GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER"); return Const_South.SOUTHBARLIST[mBarID, 10].Angle; }
            if (vMyPic.Pic2 == eSouthPic.CHERRY) { GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER"); return Const_South.SOUTHBARLIST[mBarID, 10].Angle; }
            if (vMyPic.Pic3 == eSouthPic.CHERRY) { GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER"); return Const_South.SOUTHBARLIST[mBarID, 10].Angle; }
        }

        return Const_South.SOUTHBARLIST[mBarID, vIndex].Angle;
    }

    /// <summary>
    /// 取得回傳角度
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        int vChangeLine = 0;
        float vLasterDistance = 1000;
        float vTmpDistance = 0;

        if (mBarID == 2 || mBarID == 3)
        {
            // A CHERRY target on bars II and III keeps the angle, leaving GetNearAngle to snap it.
            if (mPic == eSouthPic.CHERRY) { return vAngle; }
        }

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // A REGUBONUS prize pins bar III to stop 18 before the line shift.
        if (mSlot.Prize == eSouthPrize.REGUBONUS && mBarID == 3)
        {
            vIndex = 18;
        }
        else if (Slot.NowMode == eSouthGameKind.FGMKind_JaCinBonus || Slot.NowMode == eSouthGameKind.FGMKind_BigBonusJC)
        {
            // In the two JaCin modes the allowed stop lists decide, and the line shift below is
            // skipped.
            vAngle = GetJCainAngle(vAngle);
            return vAngle;
        }
        else
        {
            for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
            {
                if (mPic != Const_South.SOUTHBARLIST[mBarID, i].Kind) continue;
                vTmpDistance = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, i].Angle, vAngle);
                if (vLasterDistance < vTmpDistance) continue;

                if (mBarID == 1 && BarIGetAngle(i) == false)
                {
                    GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                    continue;
                }

                vLasterDistance = vTmpDistance;
                vIndex = i;
            }
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(this.gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }
        // The line's entry for this bar, mod 3, picks the row: 1 steps back one stop (1 wraps to
        // 21), 2 keeps it, 0 steps forward (21 wraps to 1). Since GetBarPic shows stop i+1 on top
        // and i-1 on bottom, target stop 5 with entry 4 (4 % 3 = 1) stops at 4 and shows the
        // target in Pic1. A negative entry gives a negative remainder, matches no case and keeps
        // the index.
        vChangeLine = Const_South.SOUTHLINE[mLine, mBarID] % 3;
        switch (vChangeLine)
        {
            case 1:
                if (vIndex == 1) vIndex = 21;
                else vIndex--;
                break;
            case 2:
                break;
            case 0:
                if (vIndex == 21) vIndex = 1;
                else vIndex++;
                break;
        }

        return Const_South.SOUTHBARLIST[mBarID, vIndex].Angle;
    }

    /// <summary>
    /// 比對BarIRag
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    private bool BarIGetAngle(int vIndex)
    {
        // The JaCin modes and a CHERRY prize accept any stop for bar I.
        if (Slot.NowMode == eSouthGameKind.FGMKind_JaCinBonus || Slot.NowMode == eSouthGameKind.FGMKind_BigBonusJC) return true;

        if (Slot.Prize == eSouthPrize.CHERRY) return true;

        int vChangeLine = 0;
        // Applies the same row shift as GetAssignAngle so the check looks at the stop the reel
        // would land on.
        vChangeLine = Const_South.SOUTHLINE[mLine, mBarID] % 3;
        switch (vChangeLine)
        {
            case 1:
                if (vIndex == 1) vIndex = 21;
                else vIndex--;
                break;
            case 2:
                break;
            case 0:
                if (vIndex == 21) vIndex = 1;
                else vIndex++;
                break;
        }

        rSouthBarPic vMyPic = GetBarPic(Const_South.SOUTHBARLIST[mBarID, vIndex].Angle);
        // Rejects the stop if a CHERRY shows in any of the three visible rows.
        if (vMyPic.Pic1 == eSouthPic.CHERRY) return false;
        if (vMyPic.Pic2 == eSouthPic.CHERRY) return false;
        if (vMyPic.Pic3 == eSouthPic.CHERRY) return false;

        return true;
    }

    /// <summary>
    /// 取得JACain角度
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetJCainAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        float vLasterDistance = 1000;
        float vTmpDistance = 0;

        // Each bar searches only its own allowed stop list, keeping the nearest entry with later
        // ones winning ties.
        if (mBarID == 1)
        {
            for (int i = 0; i < Const_South.SOUTHJCAINBARI.Length; i++)
            {
                vTmpDistance = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, Const_South.SOUTHJCAINBARI[i]].Angle, vAngle);
                if (vLasterDistance < vTmpDistance) continue;
                vLasterDistance = vTmpDistance;
                vIndex = Const_South.SOUTHJCAINBARI[i];
            }
        }

        if (mBarID == 2)
        {
            for (int i = 0; i < Const_South.SOUTHJCAINBARII.Length; i++)
            {
                vTmpDistance = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, Const_South.SOUTHJCAINBARII[i]].Angle, vAngle);
                if (vLasterDistance < vTmpDistance) continue;
                vLasterDistance = vTmpDistance;
                vIndex = Const_South.SOUTHJCAINBARII[i];
            }
        }

        if (mBarID == 3)
        {
            for (int i = 0; i < Const_South.SOUTHJCAINBARIII.Length; i++)
            {
                vTmpDistance = (int)Vector3.Distance(Const_South.SOUTHBARLIST[mBarID, Const_South.SOUTHJCAINBARIII[i]].Angle, vAngle);
                if (vLasterDistance < vTmpDistance) continue;
                vLasterDistance = vTmpDistance;
                vIndex = Const_South.SOUTHJCAINBARIII[i];
            }
        }

        return Const_South.SOUTHBARLIST[mBarID, vIndex].Angle;
    }

    /// <summary>
    /// 取得bar圖
    /// </summary>
    /// <returns></returns>
    public rSouthBarPic GetBarPic(Vector3 vAngle)
    {
        rSouthBarPic vPic = new rSouthBarPic();
        int vDistance = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vPic;
        }

        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            vDistance = (int)Vector3.Distance(vAngle, Const_South.SOUTHBARLIST[mBarID, i].Angle);
            // The int cast makes any distance under 1 count as an exact match.
            if (vDistance != 0) continue;

            // Pic1 is the next stop, Pic2 this stop and Pic3 the previous one; stop 1 wraps Pic3
            // to MAX_BARPIC, and MAX_BARPIC wraps Pic1 to stop 1.
            if (i == 1)
            {
                vPic.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
                vPic.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_South.SOUTHBARLIST[mBarID, Const_South.MAX_BARPIC].Kind;
                return vPic;
            }

            if (i == Const_South.MAX_BARPIC)
            {
                vPic.Pic1 = Const_South.SOUTHBARLIST[mBarID, 1].Kind;
                vPic.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
                return vPic;
            }

            vPic.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
            vPic.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
            vPic.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
            return vPic;
        }

        // With no matching stop the returned rSouthBarPic keeps its freshly constructed fields.
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vPic;
    }

    /// <summary>
    /// Same lookup as the overload above, applied to the reel's current local rotation; other bars
    /// call this to read what this reel shows.
    /// </summary>
    public rSouthBarPic GetBarPic()
    {
        rSouthBarPic vPic = new rSouthBarPic();
        int vDistance = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vPic;
        }

        for (int i = 1; i < Const_South.MAX_BARPIC + 1; i++)
        {
            vDistance = (int)Vector3.Distance(transform.localEulerAngles, Const_South.SOUTHBARLIST[mBarID, i].Angle);
            if (vDistance != 0) continue;

            if (i == 1)
            {
                vPic.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
                vPic.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_South.SOUTHBARLIST[mBarID, Const_South.MAX_BARPIC].Kind;
                return vPic;
            }

            if (i == Const_South.MAX_BARPIC)
            {
                vPic.Pic1 = Const_South.SOUTHBARLIST[mBarID, 1].Kind;
                vPic.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
                vPic.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
                return vPic;
            }

            vPic.Pic1 = Const_South.SOUTHBARLIST[mBarID, i + 1].Kind;
            vPic.Pic2 = Const_South.SOUTHBARLIST[mBarID, i].Kind;
            vPic.Pic3 = Const_South.SOUTHBARLIST[mBarID, i - 1].Kind;
            return vPic;
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vPic;
    }


    /// <summary>
    /// 閃爍
    /// </summary>
    /// <returns></returns>
    public IEnumerator Flicking(eSouthPic vPic, int vIndex)
    {
        // Nothing happens until SetMat has built the material sets.
        if (mMat_Bar == null) yield break;
        Material[] vBarAy1 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material vTmpMat = null;

        this.GetComponent<Renderer>().materials = mDark_Bar;

        // Both frames start as copies of the dark set; only vBarAy1 gets lit slots, so the flash
        // alternates lit and dark.
        for (int i = 0; i < this.GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // Stop vIndex lives in material slot vIndex-1, matching SetMat's layout, so vIndex must be
        // at least 1.
        vTmpMat = GetMat(Const_South.SOUTHBARLIST[mBarID, vIndex].Mat + "h");
        vBarAy1[vIndex - 1] = vTmpMat;

        for (int i = 0; i < 16; i++)
        {
            this.GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
            this.GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
        }

        // The lit set is restored after the sixteen cycles.
        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    /// <summary>
    /// 閃爍
    /// </summary>
    /// <returns></returns>
    public IEnumerator Flicking(eSouthPic vPic)
    {
        if (mMat_Bar == null) yield break;
        Material[] vBarAy1 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[this.GetComponent<Renderer>().materials.Length];
        Material vTmpMat = null;

        this.GetComponent<Renderer>().materials = mDark_Bar;

        for (int i = 0; i < this.GetComponent<Renderer>().materials.Length; i++)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // A CHERRY on bars II and III lights nothing, leaving the bar dark for the whole flash
        // time before it is restored.
        if (vPic == eSouthPic.CHERRY && mBarID != 1)
        {
            for (int i = 0; i < 16; i++)
            {

                this.GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_South.SEC_FLICKER);
                this.GetComponent<Renderer>().materials = vBarAy2;
                yield return new WaitForSeconds(Const_South.SEC_FLICKER);
            }

            this.GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        // Stop i+1 maps to slot i; every stop whose symbol equals vPic and has a lit material is
        // lit.
        for (int i = 0; i < 21; i++)
        {
            if (Const_South.SOUTHBARLIST[mBarID, i + 1].Kind != vPic) continue;
            vTmpMat = GetMat(Const_South.SOUTHBARLIST[mBarID, i + 1].Mat + "h");
            if (vTmpMat == null) continue;
            vBarAy1[i] = vTmpMat;
        }

        for (int i = 0; i < 16; i++)
        {
            this.GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
            this.GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
        }

        // The lit set is restored after the sixteen cycles.
        this.GetComponent<Renderer>().materials = mOrgin_Bar;
    }
}
