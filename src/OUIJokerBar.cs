/*
 * Drives one reel of the slot machine. While started, it spins about its local X axis every frame.
 * Once stopped, it snaps a single time to a table angle chosen for the requested picture, pay line
 * and prize. DoStartUp and DoStopDown only set flags. Update turns those flags into rotation or
 * into one correction pass: assigned picture, then nearest table entry, then prize matching.
 * Angles, picture kinds and material names come from Const_Joker.JOKERBARLIST indexed by BarID.
 * GetBarPic reads an entry's picture plus its two neighbours back from an angle, so the slot can
 * compute a prize from all three bars. The lit, dark and original material sets built in SetMat
 * back the Flicking blink coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIJokerBar : MonoBehaviour
{
    private TUI_JokerSlot mUI;                  //玩家介面

    private OJokerSlot mSlot;                   //主遊戲Object
    /// <summary>
    /// 0 is treated as unset: the correction steps and GetBarPic log an error and return early.
    /// Other ids index JOKERBARLIST, and prize matching handles ids 1 to 3.
    /// </summary>
    private int mBarID = 0;                     //B編號
    /// <summary>
    /// While true, Update rotates the bar and CheckCanFixBar stays false.
    /// </summary>
    private bool mIsStart = false;              //啟動
    private bool mIsAuto = false;               //自動按鈕
    private float mSpeed = 500f;                //轉動速度
    /// <summary>
    /// UNLIMIT and BONUS skip the assigned-picture search in DoFixBar. DoStartUp resets this to
    /// UNLIMIT.
    /// </summary>
    private eJokerPic mPic =eJokerPic.UNLIMIT;  //要停的圖案
    /// <summary>
    /// Row index into Const_Joker.JOKERLINE. Together with BarID it decides whether the chosen
    /// entry is shifted back, kept or shifted forward.
    /// </summary>
    private int mLine = 0;                      //中的線
    /// <summary>
    /// Starts true so DoFixBar does nothing before the first spin. DoStartUp and DoStopDown clear
    /// it and DoFixBar sets it again, so the correction runs once per stop.
    /// </summary>
    private bool mIsFix = true;                 //是否做校正(可調整是否fix格子，以免fix掉超出範圍的格子)
    private bool mIsFixOK = false;              //格子校正
    private Material[] mMat_Bar = null;         //Bar材質
    /// <summary>
    /// Indexed by table entry minus one, so entry i sits in slot i-1. Slot 21 holds mMat_Bar[0].
    /// </summary>
    private Material[] mOrgin_Bar = null;       //Bar原始材質
    private Material[] mDark_Bar = null;        //Bar暗色材質
    private int mPrizeIndex = 0;
    private int[][] BarPic;
    private GameObject mTotalMat_Bar = null;
    private bool mIsFlick = false;
    public OJokerSlot Slot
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
    public bool IsFlick
    {
        get { return mIsFlick; }
        set { mIsFlick = true; }
    }


    #region Unity
    void Awake()
    {
        // Adds a trigger BoxCollider at runtime with a fixed centre and size. Any collider already
        // on the object is not reused.
        BoxCollider mBoxCollider = gameObject.AddComponent<BoxCollider>();
        mBoxCollider.isTrigger = true;
        mBoxCollider.center = new Vector3(0, 0, 0);
        mBoxCollider.size = new Vector3(2, 9, 5);

        mUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
    }    

    IEnumerator Start()
    {
        yield break;
    }

    private void SetMatBar(GameObject vMat_Bar)
    {
        SetMat(vMat_Bar);
    }

    void Update()
    {
        // Both calls check mIsStart, so while spinning DoFixBar is a no-op. On the first Update
        // after DoStopDown, rotation stops and the one-off correction runs.
        DoRotate();
        DoFixBar();
    }

    void OnClick()
    {
        // While the slot is in auto mode, clicks on a bar are ignored. Otherwise the bar's own id
        // is forwarded to DoButton.
        if (mSlot.IsAuto)
            return;
        else
            mSlot.DoButton(mBarID);
    }
    #endregion

    #region 旋轉
    //旋轉
    void DoRotate()
    {
        if (!CheckCanRotate())
            return;
        // Frame-rate independent: mSpeed is degrees per second. For example, 500 * 0.02 s = 10
        // degrees in a 20 ms frame.
        gameObject.transform.Rotate(new Vector3(1, 0, 0) * Time.deltaTime * mSpeed);
    }

    //最後強制停下並調整卡角度
    void DoFixBar()
    {
        if (!CheckCanFixBar())
            return;
        // Set before the BarID check so that even the error return is not repeated every frame.
        mIsFix = true;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }


        Vector3 tmpAngle = gameObject.transform.localEulerAngles;

        //將圖案通用化的指定圖案
        if (mPic != eJokerPic.BONUS && mPic != eJokerPic.UNLIMIT)
            tmpAngle = GetAssignAngle(tmpAngle);    //依指定圖案尋找最近角度
        // Each step takes the previous result. GetAssignAngle returns its input on failure, so
        // GetNearAngle snaps the angle onto a table entry before GetMatchPrizeAngle, whose
        // GetBarPic lookups need table angles.
        tmpAngle = GetNearAngle(tmpAngle);          //最近角度
        tmpAngle = GetMatchPrizeAngle(tmpAngle);    //是否可調整獎金

        gameObject.transform.localEulerAngles = tmpAngle;
        mIsFixOK = true;
    }
    #endregion

    #region 啟動與停下
    //可強制停下某個特定圖案(通常做為測試用)
    public void DoFlicking(eJokerPic vPic, int vIndex = 0)
    {
        // vIndex 0 selects the overload that lights every cell showing vPic; any other value
        // lights only that table entry. The coroutine is started on GameInfo.CoroutineMgr, not on
        // this component.
        if (vIndex == 0)
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic));
        else
            GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic, vIndex));
    }

    //啟動
    public void DoStartUp()
    {
        // Clearing mIsFix while mIsStart is true keeps CheckCanFixBar false during the spin.
        mPic = eJokerPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix = false;
    }
    
    //停止
    public void DoStopDown(eJokerPic vPic, int vLine)
    {
        // Picture and line must be stored here because DoFixBar reads them on the next Update.
        mPic = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix = false;

        mSlot.Machine.SetStop(BarID);
    }

    private void SetSlot(OJokerSlot vSlot)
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

    //設置Bar材質(題外話...此NFG不開放工具讓美術自行修改match圖案，所以不去支援匯入)
    private void SetMat(GameObject vMat_Bar)
    {
        // BarID must be set before TotalMat_Bar, because the lookups below index JOKERBARLIST by
        // mBarID.
        if (vMat_Bar == null) return;
        int tAyMatIndex = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[tAyMatIndex];
        for (int i = 0; i < tAyMatIndex; ++i)
        {
            // Each source material is renamed from Const_Joker.JOKERBARMAT by position, so that
            // table needs at least as many names as the source renderer has materials. GetMat
            // later finds materials by these names.
            mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_Joker.JOKERBARMAT[i];
        }

        //原始材質
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];

        Material tmpMat_Orgin = null;
        Material tmpMat_Dark = null;

        //開始依bar未亮識取得材質
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; ++i)
        {
            // Own renderer slot 0 is skipped. Entry i's lit ("h") and dark ("b") materials go to
            // slot i-1, and if either name is missing the slot is left null in both arrays.
            tmpMat_Orgin = GetMat(Const_Joker.JOKERBARLIST[mBarID, i].Mat + "h");
            if (tmpMat_Orgin == null) continue;

            tmpMat_Dark = GetMat(Const_Joker.JOKERBARLIST[mBarID, i].Mat + "b");
            if (tmpMat_Dark == null) continue;

            mOrgin_Bar[i - 1] = tmpMat_Orgin;
            mDark_Bar[i - 1] = tmpMat_Dark;
        }

        //出現在框外的格子材質
        mOrgin_Bar[21] = mMat_Bar[0];
        // Slot 21 gets the same material in both sets, so that cell looks the same lit and dark.
        // This index needs the bar's renderer to have at least 22 materials.
        mDark_Bar[21] = mMat_Bar[0];

        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }




    //檢查能否啟動
    private bool CheckCanStartUp()
    {
        return false;
    }

    //檢查能否停下
    private bool CheckCanStopDown()
    {
        return false;
    }

    //檢查能否轉動
    private bool CheckCanRotate()
    {
        if (mIsStart == false) return false;
        return true;
    }

    //檢查能否fix Bar圖片
    private bool CheckCanFixBar()
    {
        // True only in the window after DoStopDown and before DoFixBar sets mIsFix again.
        if ((mIsStart == false) &&
            (mIsFix == false))
            return true;
        return false;
    }

    private Material GetMat(string vMat)
    {
        // Linear search by the names assigned in SetMat: the first match wins, and null is
        // returned if there is none. SetMat must have run first, otherwise mMat_Bar is null.
        for (int i = 0; i < mMat_Bar.Length; ++i)
        {
            if (mMat_Bar[i].name != vMat) continue;
            return mMat_Bar[i];
        }
        return null;
    }

    //獎金是否可被調整 如:49分之12調整為35分之0 然後找大獎
    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        // Prize matching only happens once mSlot.StopCount is at least 3. Earlier calls keep the
        // snapped angle.
        if (mSlot.StopCount < 3)
            return vAngle;

        rJokerBarPic mPicBarI = new rJokerBarPic();
        rJokerBarPic mPicBarII = new rJokerBarPic();
        rJokerBarPic mPicBarIII = new rJokerBarPic();
        eJokerPrize tPrize = eJokerPrize.NONE;
        eJokerPrize zPrize = eJokerPrize.NONE;
        // This bar's pictures come from the candidate angle, the other two bars' from their
        // current transforms. Bar ids outside 1 to 3 leave all three as default values.
        switch (mBarID)
        {
            case 1:
                mPicBarI = GetBarPic(vAngle);
                mPicBarII = mSlot.FBarII.GetBarPic();
                mPicBarIII = mSlot.FBarIII.GetBarPic();
                break;
            case 2:
                mPicBarI = mSlot.FBarI.GetBarPic();
                mPicBarII = GetBarPic(vAngle);
                mPicBarIII = mSlot.FBarIII.GetBarPic();
                break;
            case 3:
                mPicBarI = mSlot.FBarI.GetBarPic();
                mPicBarII = mSlot.FBarII.GetBarPic();
                mPicBarIII = GetBarPic(vAngle);
                break;
        }
        // Score with this bar at the snapped angle. If it already equals mSlot.Prize, the angle is
        // returned unchanged.
        tPrize = mSlot.GetPrize(mPicBarI, mPicBarII, mPicBarIII);
        Debug.Log("vPrize = " + tPrize.ToString());

        //獎金正確
        if (mSlot.Prize == tPrize)
            return vAngle;

        //獎金錯誤，試著找目前圖案裡，可湊成正確獎金圖案的角度，排除Jump的角度
        GameInfo.DebugMsg("開始校正獎項");
        // Every candidate entry that scores NONE overwrites chooseAngle, so the last such entry is
        // remembered as a fallback.
        bool IsFix = false;
        Vector3 chooseAngle = Vector3.zero;

        //開始依每個圖案去算，BarAng-正確獎金
        for (int i = 1; i <= Const_Joker.MAX_BARPIC; ++i)
        {
            // Only this bar's pictures change per candidate; the other two stay as read above.
            switch (mBarID)
            {
                case 1:
                    mPicBarI = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, i].Angle);
                    zPrize = mSlot.GetPrize(mPicBarI, mPicBarII, mPicBarIII);
                    break;
                case 2:
                    mPicBarII = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, i].Angle);
                    zPrize = mSlot.GetPrize(mPicBarI, mPicBarII, mPicBarIII);
                    break;
                case 3:
                    mPicBarIII = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, i].Angle);
                    zPrize = mSlot.GetPrize(mPicBarI, mPicBarII, mPicBarIII);
                    break;
            }

            //如果都是NONE 有機率要顯示中雷(Flower)
            if (zPrize == eJokerPrize.NONE)
            {
                IsFix = true;
                chooseAngle = Const_Joker.JOKERBARLIST[mBarID, i].Angle;
            }

            // The first entry in table order that reproduces mSlot.Prize wins. Example: if entries
            // 4 and 9 give NONE and none gives the target, entry 9's angle is returned; with no
            // NONE entry the input angle is kept.
            if (mSlot.Prize != zPrize)
                continue;

            Debug.Log("zPrize = " + zPrize.ToString());
            return Const_Joker.JOKERBARLIST[mBarID, i].Angle;
        }

        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());
        if (IsFix)
            return chooseAngle;
        else
            return vAngle;
    }

    //找最近的角度
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        int tmpIndex = 0;
        // Min starts at 1000, so any distance up to 1000 is accepted.
        float Min = 1000;
        float Disatcne = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Joker.JOKERBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i <= Const_Joker.MAX_BARPIC; ++i)
        {
            // Distance is taken between whole Euler vectors and truncated to int. Because the skip
            // test is strict, a tie goes to the later index.
            Disatcne = (int)Vector3.Distance(Const_Joker.JOKERBARLIST[mBarID, i].Angle, vAngle);

            if (Min < Disatcne) continue;
            Min = Disatcne;
            tmpIndex = i;
        }
        if (tmpIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_Joker.JOKERBARLIST[mBarID, 1].Angle;
        }

        // When bar 1 must show no prize and the nearest entry or either neighbour is CHERRY, the
        // constant entry 10 is returned instead.
        if (mBarID == 1 && mSlot.Prize == eJokerPrize.NONE)
        {
            rJokerBarPic tBarPic = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, tmpIndex].Angle);
            if(tBarPic.Pic1 == eJokerPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Joker.JOKERBARLIST[mBarID, 10].Angle;
            }              
            if (tBarPic.Pic2 == eJokerPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Joker.JOKERBARLIST[mBarID, 10].Angle;
            }                        
            if (tBarPic.Pic3 == eJokerPic.CHERRY)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_Joker.JOKERBARLIST[mBarID, 10].Angle;
            }                
        }


        return Const_Joker.JOKERBARLIST[mBarID, tmpIndex].Angle;

    }

    //找最近的mPic且不會Jump到Bar2跑出框框的角度
    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int tmpIndex = 0;
        int tmpLineIndex = 0;
        float Min = 1000;
        float Disatcne = 0;
        // Bars 2 and 3 return the input unchanged for CHERRY, leaving the choice to GetNearAngle
        // and GetMatchPrizeAngle.
        if (mBarID == 2 || mBarID == 3)
        {
            if (mPic == eJokerPic.CHERRY)
                return vAngle;
        }

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        //第3格為停印星的角度
        if (mSlot.Prize == eJokerPrize.REGUBONUS && mBarID == 3)
        {
            // This constant entry still gets the line shift below.
            tmpIndex = 7;
        }
        else
        {
            for (int i = 1; i <= Const_Joker.MAX_BARPIC; ++i)
            {
                // Only entries whose Kind equals mPic are candidates. The nearest one wins, with
                // ties going to the later index.
                if (mPic != Const_Joker.JOKERBARLIST[mBarID, i].Kind) continue;

                Disatcne = (int)Vector3.Distance(Const_Joker.JOKERBARLIST[mBarID, i].Angle, vAngle);

                if (Min < Disatcne) continue;

                // On bar 1, a closer candidate is still rejected if BarIGetAngle finds CHERRY at
                // its shifted position. Min is then left unchanged, so farther candidates can
                // still win.
                if (mBarID == 1)
                {
                    if (!BarIGetAngle(i))
                    {
                        GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                        continue;
                    }
                }

                Min = Disatcne;
                tmpIndex = i;
            }
        }
        // tmpIndex stays 0 when no entry has kind mPic, or when every bar 1 candidate was
        // rejected; the input angle is then returned.
        if (tmpIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        //每一線三個圖案 +1上移 +0停止 -1下移
        tmpLineIndex =Const_Joker.JOKERLINE[mLine, mBarID] % 3;

        //依指定線是上下左右，去往上或往下去抓角度
        switch (tmpLineIndex)
        {
            case 1: //上線(停1.星2.777)(停3.櫻桃1.星印2.7.7)
                // Remainder 1 steps one entry back with wrap, e.g. 5 becomes 4 and 1 becomes 21.
                // Remainder 0 steps forward, with 21 becoming 1, and remainder 2 keeps the entry.
                if (tmpIndex == 1)
                    tmpIndex = 21;
                else
                    tmpIndex -= 1;
                break;
            case 2: //中線(停4.7寶石3.7寶石2.778 停2.寶石3.玻璃3.玻璃)
                break;
            case 0: //下線(停5.玻璃1.寶石3.玻璃1.7寶石3 停6.BAR2.寶石2 停7.9BAR3.寶石2.玻璃1.寶石3)
                if (tmpIndex == 21)
                    tmpIndex = 1;
                else
                    tmpIndex += 1;
                break;
        }

        return Const_Joker.JOKERBARLIST[mBarID, tmpIndex].Angle;
    }

    //BarI時，判斷要不要被jump成X， 0-flower 1-非flower
    private bool BarIGetAngle(int vIndex)
    {
        // A CHERRY prize accepts every candidate.
        if (Slot.Prize == eJokerPrize.CHERRY)
            return true;

        int nLineIndex = 0;

        //每一線三個圖案 +1上移 +0停止 -1下移
        nLineIndex = Const_Joker.JOKERLINE[mLine, mBarID] % 3;

        //依指定線是上下左右，去往上或往下去抓角度
        switch (nLineIndex)
        {
            case 1: //上線(停1.星2.777)(停3.櫻桃1.星印2.7.7)
                // Same shift as in GetAssignAngle. Both must stay in step so the checked entry is
                // the one GetAssignAngle returns.
                if (vIndex == 1)
                    vIndex = 21;
                else
                    vIndex -= 1;
                break;
            case 2: //中線(停4.7寶石3.7寶石2.778 停2.寶石3.玻璃3.玻璃)
                break;
            case 0: //下線(停5.玻璃1.寶石3.玻璃1.7寶石3 停6.BAR2.寶石2 停7.9BAR3.寶石2.玻璃1.寶石3)
                if (vIndex == 21)
                    vIndex = 1;
                else
                    vIndex += 1;
                break;
        }

        // Rejects the candidate if the shifted entry or either neighbour is CHERRY.
        rJokerBarPic tBarPic = GetBarPic(Const_Joker.JOKERBARLIST[mBarID, vIndex].Angle);
        if(tBarPic.Pic1 == eJokerPic.CHERRY)
            return false;
        if (tBarPic.Pic2 == eJokerPic.CHERRY)
            return false;
        if (tBarPic.Pic3 == eJokerPic.CHERRY)
            return false;
        return true;
    }

    //取得Bar圖案
    public rJokerBarPic GetBarPic(Vector3 vAngle)
    {
        rJokerBarPic tBarPic = new rJokerBarPic();
        int tmpIndex = 0;

        if(mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return tBarPic;
        }

        for (int i = 1; i <= Const_Joker.MAX_BARPIC; ++i)
        {
            // Truncating the distance means any table angle less than 1 unit away counts as a
            // match. For example, 0.7 gives 0, but 1.2 gives 1 and is skipped. The first matching
            // entry is used.
            tmpIndex = (int)Vector3.Distance(vAngle, Const_Joker.JOKERBARLIST[mBarID, i].Angle);

            if (tmpIndex != 0) continue;
            //第1格取最小值
            if (i == 1)
            {
                // Pic1 is the next entry, Pic2 the matched one and Pic3 the previous one, wrapping
                // at both ends. Entry 1 takes MAX_BARPIC as its previous entry, and MAX_BARPIC
                // takes entry 1 as its next.
                tBarPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                tBarPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tBarPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, Const_Joker.MAX_BARPIC].Kind;
                return tBarPic;
            }
            //第20格取最大值
            else if (i == Const_Joker.MAX_BARPIC)
            {
                tBarPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, 1].Kind;
                tBarPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tBarPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;
                return tBarPic;
            }
            else
            {
                tBarPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                tBarPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tBarPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;
                return tBarPic;
            }

        }


        // With BarID 0 or no matching angle, the default rJokerBarPic is returned, so callers
        // should pass table angles.
        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return tBarPic;
    }

    //取得Bar圖案
    public rJokerBarPic GetBarPic()
    {
        rJokerBarPic tBarPic = new rJokerBarPic();
        int tmpIndex = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return tBarPic;
        }

        for (int i = 1; i <= Const_Joker.MAX_BARPIC; ++i)
        {
            // Same lookup on the bar's current localEulerAngles, so the result is meaningful once
            // DoFixBar has set a table angle.
            tmpIndex = (int)Vector3.Distance(transform.localEulerAngles, Const_Joker.JOKERBARLIST[mBarID, i].Angle);

            if (tmpIndex != 0) continue;
            //第1格取最小值
            if (i == 1)
            {
                tBarPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                tBarPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tBarPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, Const_Joker.MAX_BARPIC].Kind;
                return tBarPic;
            }
            //第20格取最大值
            else if (i == Const_Joker.MAX_BARPIC)
            {
                tBarPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, 1].Kind;
                tBarPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tBarPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;
                return tBarPic;
            }
            else
            {
                tBarPic.Pic1 = Const_Joker.JOKERBARLIST[mBarID, i + 1].Kind;
                tBarPic.Pic2 = Const_Joker.JOKERBARLIST[mBarID, i].Kind;
                tBarPic.Pic3 = Const_Joker.JOKERBARLIST[mBarID, i - 1].Kind;
                return tBarPic;
            }

        }


        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return tBarPic;
    }

    //發光板
    public IEnumerator Flicking(eJokerPic vPic, int vIndex)
    {
        // SetMat must have run; otherwise nothing blinks and the materials are left as they are.
        if (mMat_Bar == null) yield break;
        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material vTmpMat = null;

        GetComponent<Renderer>().materials = mDark_Bar;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; ++i)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }


        // Entry vIndex sits in slot vIndex-1, matching the offset used in SetMat.
        vTmpMat = GetMat(Const_Joker.JOKERBARLIST[mBarID, vIndex].Mat + "h");
        vBarAy1[vIndex-1] = vTmpMat;
        // Eight on/off cycles, 16 waits of SEC_FLICKER, with only that cell lit in the on frame.
        // The original set is restored at the end.
        for (int j = 0; j < 8; ++j)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
        }
        GetComponent<Renderer>().materials = mOrgin_Bar;

    }
    //發光板
    public IEnumerator Flicking(eJokerPic vPic)
    {
        if (mMat_Bar == null) yield break;
        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
        Material vTmpMat = null;

        GetComponent<Renderer>().materials = mDark_Bar;
        for (int i = 0; i < GetComponent<Renderer>().materials.Length; ++i)
        {
            vBarAy1[i] = mDark_Bar[i];
            vBarAy2[i] = mDark_Bar[i];
        }

        // CHERRY on bars other than 1 alternates two all-dark arrays, so the bar stays dark for
        // the eight cycles before being restored.
        if (vPic == eJokerPic.CHERRY && mBarID != 1)
        {
            for (int j = 0; j < 8; ++j)
            {
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
                GetComponent<Renderer>().materials = vBarAy2;
                yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
            }
            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        // Lights every one of entries 1 to 21 whose kind is vPic, placing entry i+1 at slot i.
        // Entries with no lit material stay dark.
        for (int i = 0; i < 21; ++i)
        {
            if (Const_Joker.JOKERBARLIST[mBarID, i+1].Kind != vPic) continue;

            vTmpMat = GetMat(Const_Joker.JOKERBARLIST[mBarID, i+1].Mat + "h");
            if (vTmpMat == null) continue;
            vBarAy1[i] = vTmpMat;
        }

        for (int j = 0; j < 8; ++j)
        {
            GetComponent<Renderer>().materials = vBarAy1;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
            GetComponent<Renderer>().materials = vBarAy2;
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
        }

        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
    #endregion

}
