/*
 * Drives one reel of a slot machine in Unity. While started, the reel spins about its local X
 * axis. Once stopped, it snaps to an angle from its row of Const_MowCow.MowCowBARLIST and swaps
 * material arrays to show dark, lit or flickering symbols. Update runs DoRotate and then DoFixBar,
 * guarded by mIsStart and mIsFix. DoStartUp starts spinning, and DoStopDown arms exactly one fix
 * pass on the next frame. BarID must be set before TotalMat_Bar, because SetMat reads the table
 * row mBarID. Other reels read this one's symbols through the parameterless GetBarPic when
 * checking prizes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIMowCowBar : MonoBehaviour
{
    /// <summary>
    /// Degrees per second, because DoRotate multiplies it by Time.deltaTime; at 60 frames per
    /// second, 500 gives about 8.3 degrees per frame.
    /// </summary>
    private float mSpeed = 500f;
    private TUI_MowCowSLot mUI;
    private OMowCowSlot mSlot;
    private int mBarID;
    private int mLine;
    private bool mIsStart;
    private bool mIsAuto;
    private bool mIsFixOK;
    /// <summary>
    /// UNLIMIT, like NONE, makes DoFixBar skip GetAssignAngle, so a reel stopped without a target
    /// picture only snaps to the nearest slot.
    /// </summary>
    private eMowCowPic mPic = eMowCowPic.UNLIMIT;
    /// <summary>
    /// Materials taken from TotalMat_Bar and renamed by index in SetMat; GetMat searches this array
    /// by name.
    /// </summary>
    private Material[] mMat_Bar;
    /// <summary>
    /// Lit material per symbol slot, built by SetMat; slot z of the table is stored at element z-1.
    /// </summary>
    private Material[] mOrgin_Bar;
    /// <summary>
    /// Dark counterpart of mOrgin_Bar with the same index layout.
    /// </summary>
    private Material[] mDark_Bar;
    private int mPrizeIndex;
    private int[][] BarPic;
    /// <summary>
    /// Starts true so CheckCanFixBar stays false until DoStopDown clears it.
    /// </summary>
    private bool mIsFix = true;
    private GameObject mTotalMat_Bar;

    public OMowCowSlot Slot
    {
        get { return mSlot; }
        set { SetSlot(value); }
    }
    public int BarID
    {
        get { return mBarID; }
        set { SetBarID(value); }
    }
    public float Speed
    {
        get { return mSpeed; }
        set { SetSpeed(value); }
    }
    public bool IsStart
    {
        get { return mIsStart; }
        set { mIsStart = value; }
    }
    public bool IsFix
    {
        get { return mIsFix; }
        set { mIsFix = value; }
    }
    public bool IsAuto
    {
        get { return mIsAuto; }
        set { mIsAuto = value; }
    }
    public int PrizeIndex
    {
        get { return mPrizeIndex; }
        set { mPrizeIndex = value; }
    }
    public GameObject TotalMat_Bar
    {
        get { return mTotalMat_Bar; }
        set { SetMatBar(value); }
    }

    void Awake()
    {
        // The trigger box is added at runtime, centred on the reel and sized 2 by 9 by 5 in local
        // units.
        BoxCollider vBoxCollider = base.gameObject.AddComponent<BoxCollider>();

        vBoxCollider.isTrigger = true;

        vBoxCollider.center = new Vector3(0f, 0f, 0f);
        vBoxCollider.size = new Vector3(2f, 9f, 5f);

        // The slot UI is looked up once here and cached in mUI.
        mUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
    }
    #region TotalBar控制
    private void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }
    #endregion
    /// <summary>
    /// Rotation needs mIsStart true and fixing needs it false, so at most one of the two calls acts
    /// in any frame.
    /// </summary>
    void Update()
    {
        DoRotate();
        DoFixBar();
    }
    void OnClick()
    {
        // Clicks are ignored while the slot runs in auto mode; otherwise the slot handles the
        // button for this reel's id.
        if (mSlot.IsAuto)
        {
            return;
        }
        mSlot.DoButton(mBarID);
    }
    /// <summary>
    /// Bar轉動
    /// </summary>
    private void DoRotate()
    {
        if (!CheckCanRotate())
        {
            return;
        }
        // Transform.Rotate defaults to local space, so the reel turns about its own X axis by
        // speed times frame time.
        base.gameObject.transform.Rotate(new Vector3(1f, 0f, 0f) * Time.deltaTime * mSpeed);
    }
    /// <summary>
    /// 當按下STOP的時候，要把他校正回對的位置
    /// </summary>
    private void DoFixBar()
    {
        if (!CheckCanFixBar())
        {
            return;
        }
        // Set before any early return, so the fix pass runs once per stop even on the bar-id-0
        // error path.
        mIsFix = true;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }
        Vector3 vAngle = base.gameObject.transform.localEulerAngles;
        if (mPic != eMowCowPic.NONE && mPic != eMowCowPic.UNLIMIT)
        {
            // Moves toward the target picture and line first; GetNearAngle then snaps the result
            // to an exact table angle, which GetBarPic needs to read symbols.
            vAngle = GetAssignAngle(vAngle);
        }
        vAngle = GetNearAngle(vAngle);
        // Runs last, so it can replace the snapped angle with one that yields the slot's intended
        // prize.
        vAngle = GetMatchPrizeAngle(vAngle);
        base.gameObject.transform.localEulerAngles = vAngle;
        mIsFixOK = true;
    }
    #region 亮暗控制
    public void DoBarDark()
    {
        // Both arrays are built by SetMat, so these swaps only show symbols after TotalMat_Bar has
        // been assigned.
        GetComponent<Renderer>().materials= mDark_Bar;
    }
    public void DoBarLight()
    {
        GetComponent<Renderer>().materials= mOrgin_Bar;
    }
    public void DoFlicking(eMowCowPic vPic, int vIndex = 0)
    {
        // An index of 0 selects the overload that lights every slot showing vPic; a nonzero index
        // lights only that one slot.
        if (vIndex == 0)
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic), null);
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vIndex), null);
        }
    }
    #endregion
    #region 繞轉/煞車
    public void DoStartUp()
    {
        // Resets the target to UNLIMIT and the line to 0, so a later stop without new values skips
        // the assign step.
        mPic = eMowCowPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }
    public void DoStopDown(eMowCowPic vPic, int vLine)
    {
        mPic = vPic;
        mLine = vLine;
        // Clearing both flags makes CheckCanFixBar true, so the next Update runs DoFixBar once.
        mIsStart = false;
        mIsFix = false;
        mSlot.Machine.SetStop(BarID);
    }
    #endregion

    /// <summary>
    /// 光條閃爍關東
    /// </summary>
    public IEnumerator DoBarEffect()
    {
        // 16 dark and lit cycles, each phase lasting SEC_FLICKER, give a total of 32 times
        // SEC_FLICKER.
        for (int vCnt = 0; vCnt < 16; vCnt++)
        {
            GetComponent<Renderer>().materials = mDark_Bar;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
        }
    }

    #region SETTING
    private void SetSlot(OMowCowSlot vSlot)
    {
        mSlot = vSlot;
    }
    private void SetBarID(int vBarID)
    {
        mBarID = vBarID;
    }
    /// <summary>
    /// 設定轉速
    /// </summary>
    private void SetSpeed(float vSpeed)
    {
        mSpeed = vSpeed;
    }
    /// <summary>
    /// Copies and renames the source renderer's materials, then pairs the table's material name
    /// plus "h" for the lit set and plus "b" for the dark set for each slot z from 1. If either
    /// lookup fails, both entries for that slot stay null. With 22 renderer materials, z runs from
    /// 1 to 21 and fills elements 0 to 20. Element 21 of both sets then gets the first source
    /// material.
    /// </summary>
    private void SetMat(GameObject vMat_Bar)
    {
        if (vMat_Bar == null)
        {
            return;
        }
        int vMatLength = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[vMatLength];
        for (int v = 0; v < vMatLength; v++)
        {
            mMat_Bar[v] = vMat_Bar.GetComponent<Renderer>().materials[v];
            // The renaming is what lets GetMat find materials later by name.
            mMat_Bar[v].name = Const_MowCow.MowCowBARMAT[v];
        }

        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];
        Material vTmpMat_Orgin = null;
        Material vTmpMat_Dark = null;
        for (int z = 1; z < GetComponent<Renderer>().materials.Length; z++)
        {
            vTmpMat_Orgin = GetMat(Const_MowCow.MowCowBARLIST[mBarID, z].Mat + "h");

            if (vTmpMat_Orgin == null)
            {
                continue;
            }

            vTmpMat_Dark = GetMat(Const_MowCow.MowCowBARLIST[mBarID, z].Mat + "b");

            if (vTmpMat_Dark == null)
            {
                continue;
            }
            mOrgin_Bar[z - 1] = vTmpMat_Orgin;
            mDark_Bar[z - 1] = vTmpMat_Dark;
        }
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21] = mMat_Bar[0];
        // The reel starts showing the lit set.
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }
    #endregion

    #region Bool
    /// <summary>
    /// 檢查能不能SetStart
    /// </summary>
    /// <returns></returns>
    private bool CheckCanStartUp()
    {
        // Always returns false.
        return false;
    }
    /// <summary>
    /// 檢查能不能SetStop
    /// </summary>
    /// <returns></returns>
    private bool CheckCanStopDown()
    {
        // Always returns false.
        return false;
    }
    /// <summary>
    /// 檢查能不能繞
    /// </summary>
    /// <returns></returns>
    private bool CheckCanRotate()
    {
        if (mIsStart)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 檢查是否需要Fix
    /// </summary>
    /// <returns></returns>
    private bool CheckCanFixBar()
    {
        // True only in the window between DoStopDown and the next DoFixBar, which sets mIsFix back
        // to true.
        if (!mIsStart && !mIsFix)
        {
            return true;
        }
        return false;
    }
    #endregion
    /// <summary>
    /// GetMat
    /// </summary>
    /// <returns>Material</returns>
    private Material GetMat(string vMat)
    {
        for (int v = 0; v < mMat_Bar.Length; v++)
        {
            if (mMat_Bar[v].name != vMat)
            {
                continue;
            }
            return mMat_Bar[v];
        }
        return null;
    }
    #region Angle
    /// <summary>
    /// 取得符合中獎的Bar Angle
    /// 從目前 Pic 判斷 
    /// Bar2 1 2 3 21 20 19
    /// Bar1 所有獎號
    /// Case 紅7
    /// Bar1 6  16
    /// Bar2 1  2
    /// Bar3 10 11
    /// 依照順序偵測 如果通過檢測回傳角度
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        if (mSlot.StopCount < 3)
        {
            return vAngle;
        }

        rMowCowBarPic vBar1 = new rMowCowBarPic();
        rMowCowBarPic vBar2 = new rMowCowBarPic();
        rMowCowBarPic vBar3 = new rMowCowBarPic();
        eMowCowPrize vPrize = eMowCowPrize.NONE;
        eMowCowPrize vZPrize = eMowCowPrize.NONE;
        switch (mBarID)
        {
            case 1:
                vBar1 = GetBarPic(vAngle);
                vBar2 = mSlot.FBarII.GetBarPic();
                vBar3 = mSlot.FBarIII.GetBarPic();
                break;
            case 2:
                vBar1 = mSlot.FBarI.GetBarPic();
                vBar2 = GetBarPic(vAngle);
                vBar3 = mSlot.FBarIII.GetBarPic();
                break;
            case 3:
                vBar1 = mSlot.FBarI.GetBarPic();
                vBar2 = mSlot.FBarII.GetBarPic();
                vBar3 = GetBarPic(vAngle);
                break;
        }
        //當預設開出獎拿到的獎跟拿到的號碼比對出來的獎如果一樣就用預設獎
        vPrize = mSlot.GetPrize(vBar1, vBar2, vBar3);
        Debug.Log("vPrize = " + vPrize);
        if (mSlot.Prize == vPrize)
        {
            return vAngle;
        }
        if (vPrize == eMowCowPrize.NONE && mSlot.Prize == eMowCowPrize.BAR)
        {
            return vAngle;
        }
        //在特色中，特別面重播必中校正會無法跑 把特別面重播包含在特色裡
        //會無限RETRY RETRY RETRY RETRY...............
        //只有1 - 3 不包含0  解決只有中BARBAR面必中
        if (Slot.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || Slot.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
        {
            if (mSlot.Prize == eMowCowPrize.REPLAY && vPrize == eMowCowPrize.REPLAY)
            {
                return vAngle;
            }
        }
        GameInfo.DebugMsg("開始校正獎項");
        bool vIsFixFail = false;
        Vector3 vNLAngle = Vector3.zero;
        // Only this reel's symbols change per candidate; the other two stay as read above.
        for (int v = 1; v < (Const_MowCow.MAX_BARPIC + 1); v++)
        {
            switch (mBarID)
            {
                case 1:
                    vBar1 = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, v].Angle);
                    vZPrize = mSlot.GetPrize(vBar1, vBar2, vBar3);
                    break;
                case 2:
                    vBar2 = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, v].Angle);
                    vZPrize = mSlot.GetPrize(vBar1, vBar2, vBar3);
                    break;
                case 3:
                    vBar3 = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, v].Angle);
                    vZPrize = mSlot.GetPrize(vBar1, vBar2, vBar3);
                    break;
            }
            //檢查各種特殊組合是否存在
            if (vZPrize == eMowCowPrize.NONE)
            {
                vIsFixFail = true;
                // Overwritten on every hit, so it holds the last slot that produced NONE.
                vNLAngle = Const_MowCow.MowCowBARLIST[mBarID, v].Angle;
            }
            if (mSlot.Prize != vZPrize)
            {
                continue;
            }
            if (mBarID == 1)
            {
                if (!BarIGetAngle(v))
                {
                    GameInfo.DebugMsg("Status 3");
                    continue;
                }
            }
            Debug.Log("zPrize = " + vZPrize);
            return Const_MowCow.MowCowBARLIST[mBarID, v].Angle;
        }
        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize);
        // If no slot gives the intended prize, a slot that gives no prize is preferred over the
        // original angle.
        if (vIsFixFail)
        {
            return vNLAngle;
        }
        return vAngle;
    }

    /// <summary>
    /// Picks the table slot nearest the current angle. Distances are truncated to whole numbers,
    /// and an equal distance replaces the previous best, so a later slot wins ties; distances of
    /// 5.7 and 5.2 both count as 5, and the later slot is chosen. It falls back to slot 1 when no
    /// distance is at most 1000.
    /// </summary>
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        float vAng = 1000f;
        float vTempAng = 0;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_MowCow.MowCowBARLIST[mBarID, 1].Angle;
        }
        for (int v = 1; v < (Const_MowCow.MAX_BARPIC + 1); v++)
        {
            vTempAng = (int)(Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, v].Angle, vAngle));
            if (vAng < vTempAng)
            {
                continue;
            }
            vAng = vTempAng;
            vIndex = v;
        }
        if (vIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_MowCow.MowCowBARLIST[mBarID, 1].Angle;
        }
        if (mBarID == 1)
        {
            // For reel 1, when NONE or BAR is intended and any of the three visible symbols is
            // CHERRY, slot 10 is returned instead of the nearest slot.
            if (mSlot.Prize == eMowCowPrize.NONE || mSlot.Prize == eMowCowPrize.BAR)
            {
                rMowCowBarPic vBar = GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle);
                if (vBar.Pic1 == eMowCowPic.CHERRY)
                {
                    return Const_MowCow.MowCowBARLIST[mBarID, 10].Angle;
                }
                if (vBar.Pic2 == eMowCowPic.CHERRY)
                {
                    return Const_MowCow.MowCowBARLIST[mBarID, 10].Angle;
                }
                if (vBar.Pic3 == eMowCowPic.CHERRY)
                {
                    return Const_MowCow.MowCowBARLIST[mBarID, 10].Angle;
                }
            }
        }
        return Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle;
    }
    /// <summary>
    /// 取得指定的Bar Angle
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        int index = 0;
        //vAngle自身圖樣，vIndex為，差異以及校正過後圖樣  vind新產生圖樣
        float vAng = 1000f;
        float vTempAng = 0;
        float vAT = 0;
        if (mBarID == 2 || mBarID == 3)
        {
            if (mPic == eMowCowPic.CHERRY)
            {
                return vAngle;
            }
        }
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }
        if (mSlot.Prize == eMowCowPrize.REGUBONUS && mBarID == 3)
        {
            vIndex = 3;
        }
        else
        {
            if (Slot.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || Slot.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
            {
                vAngle = GetJCainAngle(vAngle);
                return vAngle;
            }
            for (int v = 1; v < (Const_MowCow.MAX_BARPIC + 1); v++)
            {
                if (mPic != Const_MowCow.MowCowBARLIST[mBarID, v].Kind)
                {
                    continue;
                }
                vTempAng = (int)(Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, v].Angle, vAngle));
                if (vAng < vTempAng)
                {
                    continue;
                }
                // On reel 1 a candidate is skipped when its line-shifted stop would show a cherry.
                if (mBarID == 1 && !BarIGetAngle(v))
                {
                    continue;
                }
                vAng = vTempAng;
                vIndex = v;
            }
        }
        if (vIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }
        // GetBarPic shows slot v+1, v and v-1 as Pic1, Pic2 and Pic3. A remainder of 0 stops at
        // the next slot and puts the target in Pic3, 1 stops at the previous slot and puts it in
        // Pic1, and 2 keeps it in Pic2. For example, slot 7 with remainder 0 stops at slot 8.
        index = Const_MowCow.MOWCOWLINE[mLine, mBarID] % 3;
        switch (index)
        {
            case 1:
                if (vIndex == 1)
                {
                    // Wraps from slot 1 to 21, and the case 0 branch wraps 21 to 1, so the shift
                    // stays within the 21 slots.
                    vIndex = 21;
                }
                else
                {
                    vIndex--;
                }
                break;
            case 2:
                break;
            case 0:
                if (vIndex == 21)
                {
                    vIndex = 1;
                }
                else
                {
                    vIndex++;
                }
                break;
        }
      
        return Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle;
    }
    /// <summary>
    /// 判斷Bar1是否有中manyCaindua
    /// 需要判斷  1 2 3掣到的號碼
    /// </summary>
    /// <returns></returns>
    private bool BarIGetAngle(int vIndex)
    {
        // In the bonus modes the cherry check is skipped.
        if (Slot.NowMode == eMowCowGameKind.FGMKind_JaCinBonus || Slot.NowMode == eMowCowGameKind.FGMKind_BigBonusJC)
        {
            return true;
        }
        // When a cherry prize is intended, showing a cherry is allowed.
        if (Slot.Prize == eMowCowPrize.CHERRY2 || Slot.Prize == eMowCowPrize.CHERRY1)
        {
            return true;
        }
        int index = 0;
        index = Const_MowCow.MOWCOWLINE[mLine, mBarID] % 3;
        switch (index)
        {
            case 1:
                if (vIndex == 1)
                {
                    vIndex = 21;
                }
                else
                {
                    vIndex--;
                }
                break;
            case 2:
                break;
            case 0:
                if (vIndex == 21)
                {
                    vIndex = 1;
                }
                else
                {
                    vIndex++;
                }
                break;
        }

        rMowCowBarPic vPic= GetBarPic(Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle);
        if (vPic.Pic1 == eMowCowPic.CHERRY)
        {
            return false;
        }
        if (vPic.Pic2 == eMowCowPic.CHERRY)
        {
            return false;
        }
        if (vPic.Pic3 == eMowCowPic.CHERRY)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Nearest-slot search like GetNearAngle, restricted to this reel's list of allowed slot
    /// indexes. For reel ids outside 1 to 3, vIndex stays 0 and slot 0 of the row is returned.
    /// </summary>
    private Vector3 GetJCainAngle(Vector3 vAngle)
    {
        int vIndex = 0;
        float vAng = 1000f;
        float vTempAng = 0;
        if (mBarID == 1)
        {
            for (int v = 0; v < Const_MowCow.MowCowJCAINBARI.Length; v++)
            {
                vTempAng = (int)(Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MowCowJCAINBARI[v]].Angle, vAngle));
                if (vAng < vTempAng)
                {
                    continue;
                }
                vAng = vTempAng;
                vIndex = Const_MowCow.MowCowJCAINBARI[v];
            }
        }
        if (mBarID == 2)
        {
            for (int v = 0; v < Const_MowCow.MowCowJCAINBARII.Length; v++)
            {
                vTempAng = (int)(Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MowCowJCAINBARII[v]].Angle, vAngle));
                if (vAng < vTempAng)
                {
                    continue;
                }
                vAng = vTempAng;
                vIndex = Const_MowCow.MowCowJCAINBARII[v];
            }
        }
        if (mBarID == 3)
        {
            for (int v = 0; v < Const_MowCow.MowCowJCAINBARIII.Length; v++)
            {
                vTempAng = (int)(Vector3.Distance(Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MowCowJCAINBARIII[v]].Angle, vAngle));
                if (vAng < vTempAng)
                {
                    continue;
                }
                vAng = vTempAng;
                vIndex = Const_MowCow.MowCowJCAINBARIII[v];
            }
        }
        return Const_MowCow.MowCowBARLIST[mBarID, vIndex].Angle;
    }
    /// <summary>
    /// 取得目前圖片
    /// </summary>
    /// <param name="vAngle"></param>
    /// <returns></returns>
    public rMowCowBarPic GetBarPic(Vector3 vAngle)
    {
        rMowCowBarPic vObj = new rMowCowBarPic();
        int vTempValue = 0;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vObj;
        }

        for (int v = 1; v < (Const_MowCow.MAX_BARPIC + 1); v++)
        {
            vTempValue = (int)(Vector3.Distance(vAngle, Const_MowCow.MowCowBARLIST[mBarID, v].Angle));
            if (vTempValue != 0)
            {
                continue;
            }
            if (v == 1)
            {
                vObj.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, v + 1].Kind;
                vObj.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, v].Kind;
                vObj.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MAX_BARPIC].Kind;
                return vObj;
            }
            if (v == Const_MowCow.MAX_BARPIC)
            {
                vObj.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, 1].Kind;
                vObj.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, v].Kind;
                vObj.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, v - 1].Kind;
                return vObj;
            }
            vObj.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, v + 1].Kind;
            vObj.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, v].Kind;
            vObj.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, v - 1].Kind;
            return vObj;
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vObj;
    }
    /// <summary>
    /// /取得目前圖片
    /// </summary>
    /// <returns></returns>
    public rMowCowBarPic GetBarPic()
    {
        rMowCowBarPic vObj = new rMowCowBarPic();
        int vTempValue = 0;
        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vObj;
        }

        for (int v = 1; v < (Const_MowCow.MAX_BARPIC + 1); v++)
        {
            vTempValue = (int)(Vector3.Distance(base.transform.localEulerAngles, Const_MowCow.MowCowBARLIST[mBarID, v].Angle));
            if (vTempValue != 0)
            {
                continue;
            }
            if (v == 1)
            {
                vObj.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, v + 1].Kind;
                vObj.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, v].Kind;
                vObj.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, Const_MowCow.MAX_BARPIC].Kind;
                return vObj;
            }
            if (v == Const_MowCow.MAX_BARPIC)
            {
                vObj.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, 1].Kind;
                vObj.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, v].Kind;
                vObj.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, v - 1].Kind;
                return vObj;
            }
            vObj.Pic1 = Const_MowCow.MowCowBARLIST[mBarID, v + 1].Kind;
            vObj.Pic2 = Const_MowCow.MowCowBARLIST[mBarID, v].Kind;
            vObj.Pic3 = Const_MowCow.MowCowBARLIST[mBarID, v - 1].Kind;
            return vObj;
        }
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vObj;
    }
    /// <summary>
    /// 閃爍
    /// </summary>
    /// <returns></returns>
    public IEnumerator Flicking(eMowCowPic vPic, int vIndex)
    {
        if (mMat_Bar == null)
        {
            yield break;
        }
        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material vTmpMat = null;
        GetComponent<Renderer>().materials = mDark_Bar;
        for(int v = 0; v< GetComponent<Renderer>().materials.Length; v++)
        {
            vBarAy1[v] = mDark_Bar[v];
            vBarAy2[v] = mDark_Bar[v];
        }
        vTmpMat = GetMat(Const_MowCow.MowCowBARLIST[mBarID, vIndex].Mat + "h");
        vBarAy1[(vIndex-1)] = vTmpMat;
        for (int vCnt = 0; vCnt < 16; vCnt++)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
        }
        GetComponent<Renderer>().materials= mOrgin_Bar;
    }
    public IEnumerator Flicking(eMowCowPic vPic)
    {
        if (mMat_Bar == null)
        {
            yield break;
        }
        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material vTmpMat = null;
        GetComponent<Renderer>().materials = mDark_Bar;
        for (int v = 0; v < GetComponent<Renderer>().materials.Length; v++)
        {
            vBarAy1[v] = mDark_Bar[v];
            vBarAy2[v] = mDark_Bar[v];
        }
        // Both arrays stay fully dark here, so on reels 2 and 3 a cherry flicker shows a dark reel
        // for the whole duration before it is restored.
        if (vPic == eMowCowPic.CHERRY && mBarID != 1)
        {
            for (int vCnt = 0; vCnt < 16; vCnt++)
            {
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
                GetComponent<Renderer>().materials = vBarAy2;
                yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            }
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }
        // Lights every one of the 21 slots whose Kind is vPic; slot v+1 maps to element v, as in
        // SetMat.
        for (int v = 0; v < 21; v++)
        {
            if (Const_MowCow.MowCowBARLIST[mBarID, (v + 1)].Kind != vPic)
            {
                continue;
            }
            vTmpMat = GetMat(Const_MowCow.MowCowBARLIST[mBarID, (v + 1)].Mat + "h");
            if (vTmpMat == null)
            {
                continue;
            }
            vBarAy1[v] = vTmpMat;
        }
        for (int vCnt = 0; vCnt < 16; vCnt++)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER);
        }
        GetComponent<Renderer>().materials =mOrgin_Bar;
    }
    #endregion
}
