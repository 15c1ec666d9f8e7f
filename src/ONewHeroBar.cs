/*
 * Drives one spinning bar of a three-bar picture machine, owned by an ONewHeroSlot that feeds it
 * orders and reads back its pictures. Start loads a material bundle and builds a normal and a dark
 * material set for the renderer; Flicking later swaps between them to light chosen pictures.
 * DoStartUp makes Update spin the bar about its local X axis. DoStopDown sets a target picture and
 * line, so the next Update snaps the bar once to an angle from NEWHEROBARLIST. That angle is
 * chosen by target picture, then nearest table stop, then agreement with the slot's Prize as
 * judged by GetPrize over all three bars. mIsStart and mIsFix are the shared state that orders
 * these phases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ONewHeroBar : MonoBehaviour
{
    /// <summary>
    /// Degrees per second, because DoRotate multiplies it by Time.deltaTime before
    /// Transform.Rotate.
    /// </summary>
    private float                                   mSpeed         = 300.0f;
    private TUI_NewHeroSlot                         mUI;
    private ONewHeroSlot                            mSlot;

    private int                                     mBarID;
    private int                                     mLine;
    /// <summary>
    /// True between DoStartUp and DoStopDown; while set, DoRotate turns the bar every frame.
    /// </summary>
    private bool                                    mIsStart;
    private bool                                    mIsAuto;
    /// <summary>
    /// Target picture given by DoStopDown; NONE and UNLIMIT both mean no target, so GetAssignAngle
    /// is skipped.
    /// </summary>
    private eHeroPic                             mPic           = eHeroPic.UNLIMIT;
    /// <summary>
    /// Starts true so a fresh bar never snaps before it has been started and stopped; DoStartUp and
    /// DoStopDown clear it and DoFixBar sets it again.
    /// </summary>
    private bool                                    mIsFix          = true;
    /// <summary>
    /// Every material from the bundle, renamed from HEROBARMAT so GetMat can find them by name.
    /// </summary>
    private Material[]                              mMat_Bar;
    /// <summary>
    /// mOrgin_Bar and mDark_Bar are per-slot arrays for this renderer, where slot i holds the look
    /// of table entry i + 1.
    /// </summary>
    private Material[]                              mOrgin_Bar;
    private Material[]                              mDark_Bar;
    private eHeroPrize                           mTestPrize;

    public ONewHeroSlot                             Slot
    {
        get { return mSlot; }
        set { SetSlot(value); }
    }

    public int                                      BarID
    {
        get { return mBarID; }
        set { SetBarID(value); }
    }

    public float                                    Speed
    {
        get { return mSpeed; }
        set { SetSpeed(value); }
    }

    public bool                                     IsStart
    {
        get { return mIsStart; }
    }

    public bool                                     IsFix
    {
        get { return mIsFix; }
    }

    public bool                                     IsAuto
    {
        get { return mIsAuto; }
    }

    public eHeroPrize                            TestPrize
    {
        get { return mTestPrize; }
    }

    void Awake()
    {
        // A trigger box of 2 x 5 x 5 local units centred on the pivot gives the bar a hit volume
        // without physical collisions.
        BoxCollider collider = gameObject.AddComponent<BoxCollider>();
        collider.isTrigger   = true;
        collider.center      = new Vector3(0, 0, 0);
        collider.size        = new Vector3(2.0f, 5.0f, 5.0f);
        mUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
    }

    /// <summary>
    /// Runs as a coroutine so SetMat only runs once the bundle load has finished; if the load
    /// yields no GameObject, SetMat returns early and mMat_Bar stays null, which makes Flicking end
    /// at once.
    /// </summary>
    IEnumerator Start()
    {
        TResObject vObject = new TResObject();
        string vPath = string.Empty;
        vPath = Application.persistentDataPath   +
                "/Resources/"                    +
                GameInfo.LangPath                +
                "Games/HeroSlot/Mats/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Mat_Bar" + GameInfo.RoleMgr.LanguageString, vObject, true), null);

        GameObject vMat_Bar = vObject.Obj as GameObject;

        if (vMat_Bar != null)
        {
            mUI.AddToBone(vMat_Bar, string.Empty, eBone.Common);
        }

        SetMat(vMat_Bar);
        SetShader();
        // Disposed only after SetMat has copied the materials it needs.
        vObject.Dispose();
        vObject = null;
    }

    void Update()
    {
        // At most one of these acts per frame: rotating needs mIsStart, snapping needs it false.
        DoRotate();
        DoFixBar();
    }

    void OnClick()
    {
        // Clicks are ignored while the slot runs on its own; otherwise the slot is told which bar
        // was pressed.
        if (mSlot.IsAuto)
            return;
 
        mSlot.DoButton(mBarID);
    }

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
        if (mIsStart)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True only in the first frame after DoStopDown, because DoFixBar sets mIsFix at once and the
    /// check then fails until the next stop.
    /// </summary>
    private bool CheckCanFixBar()
    {
        if (!mIsStart && !mIsFix)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Linear search returning the first material with that exact name, or null if none matches.
    /// </summary>
    private Material GetMat(string vMat)
    {
        for (int i = 0; i < mMat_Bar.Length; i++)
        {
            if (mMat_Bar[i].name != vMat)
                continue;

            return mMat_Bar[i];
        }

        return null;
    }

    private void SetSlot(ONewHeroSlot vSlot)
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
    /// Copies the bundle renderer's materials and renames each by its index in HEROBARMAT, so that
    /// array must be at least as long as the bundle's material list.
    /// </summary>
    private void SetMat(GameObject vMat)
    {
        if (vMat == null)
            return;

        int vCount = vMat.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[vCount];
        for (int i = 0; i < vCount; i++)
        {
            mMat_Bar[i]      = vMat.GetComponent<Renderer>().materials[i];
            mMat_Bar[i].name = Const_NewHeroSlot.HEROBARMAT[i];
        }

        // Writing slot 21 below needs this renderer to have at least 22 materials.
        mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
        mDark_Bar  = new Material[GetComponent<Renderer>().materials.Length];

        Material vMatR   = null;
        Material vMatRD  = null;
        // Slot i - 1 takes table entry i's material and its "_b" dark twin; if either is missing,
        // both slots stay null. For example, with 22 renderer materials, entries 1..21 fill slots
        // 0..20.
        for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
        {
            vMatR = GetMat(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Mat);

            if (vMatR == null)
                continue;

            vMatRD = GetMat(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Mat + "_b");

            if (vMatRD == null)
                continue;

            mOrgin_Bar[i - 1] = vMatR;
            mDark_Bar[i - 1]  = vMatRD;
        }

        // The last slot uses the first bundle material in both the normal and the dark set.
        mOrgin_Bar[21] = mMat_Bar[0];
        mDark_Bar[21]  = mMat_Bar[0];

        // Assigning the whole array is what shows the normal look on the renderer.
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }

    private void SetShader()
    {
    }

    public void SetAuto(bool vIsAuto)
    {
        mIsAuto = vIsAuto;
    }

    /// <summary>
    /// Finds the table entry at the given angle and returns three neighbouring kinds: Pic2 is the
    /// entry itself, Pic1 the next entry and Pic3 the previous one, wrapping between 1 and
    /// Max_BarPic. A match needs the distance to truncate to 0, meaning under one unit. With
    /// Max_BarPic 21 and a match at entry 1, Pic1 is entry 2 and Pic3 is entry 21. If nothing
    /// matches, or BarID is 0, a default rNewHeroBarPic is returned.
    /// </summary>
    public rNewHeroBarPic GetBarPic(Vector3 vAngle)
    {
        rNewHeroBarPic vBarPic = new rNewHeroBarPic();
        int vDis = 0;

        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vBarPic;
        }

        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            vDis = (int)Vector3.Distance(vAngle, Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);

            if (vDis != 0)
                continue;

            if (i == 1)
            {
                vBarPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vBarPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, Const_NewHeroSlot.Max_BarPic].Kind;
                return vBarPic;
            }
            else if (i == Const_NewHeroSlot.Max_BarPic)
            {
                vBarPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Kind;
                vBarPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
                return vBarPic;
            }
            else
            {
                vBarPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vBarPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
                return vBarPic;
            }
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vBarPic;
    }

    /// <summary>
    /// Same lookup as the overload above, but it reads the bar's current localEulerAngles;
    /// GetMatchPrizeAngle uses it to read the other bars as they stand.
    /// </summary>
    public rNewHeroBarPic GetBarPic()
    {
        rNewHeroBarPic vBarPic = new rNewHeroBarPic();
        int vDis = 0;
        
        if (mBarID == 0)
        {
            GameInfo.DebugMsg("BarID err!");
            return vBarPic;
        }

        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            vDis = (int)Vector3.Distance(gameObject.transform.localEulerAngles, Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);

            if (vDis != 0)
                continue;

            if (i == 1)
            {
                vBarPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vBarPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, Const_NewHeroSlot.Max_BarPic].Kind;
                return vBarPic;
            }
            else if (i == Const_NewHeroSlot.Max_BarPic)
            {
                vBarPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Kind;
                vBarPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
                return vBarPic;
            }
            else
            {
                vBarPic.Pic1 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind;
                vBarPic.Pic2 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind;
                vBarPic.Pic3 = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i - 1].Kind;
                return vBarPic;
            }
        }

        GameInfo.DebugMsg("GetBarPic Distance != 0");
        return vBarPic;
    }

    /// <summary>
    /// Returns vAngle unchanged when the slot has no set Prize or fewer than three bars have
    /// stopped. Otherwise it scores the three bars, with this one taken at vAngle, and keeps vAngle
    /// if GetPrize already equals the slot's Prize.
    /// </summary>
    private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
    {
        if (mSlot.Prize == eHeroPrize.UNLIMIT)
        {
            return vAngle;
        }

        if (mSlot.StopCount < 3)
        {
            return vAngle;
        }

        rNewHeroBarPic vB1  = new rNewHeroBarPic();
        rNewHeroBarPic vB2  = new rNewHeroBarPic();
        rNewHeroBarPic vB3  = new rNewHeroBarPic();
        eHeroPrize  vPrz = eHeroPrize.NONE;
        eHeroPrize  vTmp = eHeroPrize.NONE;

        // Only BarID 1 to 3 fill the pictures; any other ID leaves all three at their defaults.
        switch (mBarID)
        {
            case 1:
                vB1 = GetBarPic(vAngle);
                vB2 = mSlot.Bar2.GetBarPic();
                vB3 = mSlot.Bar3.GetBarPic();
                break;
            case 2:
                vB1 = mSlot.Bar1.GetBarPic();
                vB2 = GetBarPic(vAngle);
                vB3 = mSlot.Bar3.GetBarPic();
                break;
            case 3:
                vB1 = mSlot.Bar1.GetBarPic();
                vB2 = mSlot.Bar2.GetBarPic();
                vB3 = GetBarPic(vAngle);
                break;
        }

        vPrz = mSlot.GetPrize(vB1, vB2, vB3);

        if (mSlot.Prize == vPrz)
        {
            return vAngle;
        }

        GameInfo.DebugMsg("開始校正獎項");
        bool vIsNone         = false;
        Vector3 vNoneAngle   = Vector3.zero;

        // Tries each table stop for this bar in order and returns the first whose combined prize
        // equals the slot's Prize.
        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            switch (mBarID)
            {
                case 1:
                    vB1 = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);
                    vTmp = mSlot.GetPrize(vB1, vB2, vB3);
                    break;
                case 2:
                    vB2 = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);
                    vTmp = mSlot.GetPrize(vB1, vB2, vB3);
                    break;
                case 3:
                    vB3 = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle);
                    vTmp = mSlot.GetPrize(vB1, vB2, vB3);
                    break;
            }

            // Overwritten on each hit, so the fallback is the last stop that scored NONE.
            if (vTmp == eHeroPrize.NONE)
            {
                vIsNone    = true;
                vNoneAngle = Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle;
            }

            if (mSlot.Prize == vTmp)
            {
                return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle;
            }
        }

        GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize.ToString());
        // If no stop reaches the Prize, a stop with no prize is chosen over the incoming angle
        // when one exists.
        if (vIsNone)
        {
            return vNoneAngle;
        }

        return vAngle;
    }

    /// <summary>
    /// Returns the table stop nearest to vAngle. Because an equal distance does not skip, ties go
    /// to the later index. Distances are truncated to whole units, and one of 1000 or more is never
    /// chosen.
    /// </summary>
    private Vector3 GetNearAngle(Vector3 vAngle)
    {
        int   vIndex = 0;

        float vDis  = 1000.0f;
        float vTmp  = 0.0f;
        rNewHeroBarPic vBarPic = new rNewHeroBarPic();

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            // With BarID 0 this reads row 0 of the table.
            return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Angle;
        }

        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            vTmp = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);

            if (vDis < vTmp)
                continue;

            vDis   = vTmp;
            vIndex = i;
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
            return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 1].Angle;
        }

        // For bar 1 when the slot's Prize is NONE, any FLOWER among the three visible pictures at
        // the chosen stop sends the bar to entry 8 of its row instead.
        if (mBarID == 1 && mSlot.Prize == eHeroPrize.NONE)
        {
            vBarPic = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vIndex].Angle);
            if (vBarPic.Pic1 == eHeroPic.FLOWER)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 8].Angle;
            }
            else if (vBarPic.Pic2 == eHeroPic.FLOWER)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 8].Angle;
            }
            else if (vBarPic.Pic3 == eHeroPic.FLOWER)
            {
                GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
                return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, 8].Angle;
            }
        }

        return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vIndex].Angle;
    }

    /// <summary>
    /// Picks the nearest stop showing mPic, with ANY7 accepting RED7 or BLUE7, then shifts it so
    /// the picture lands on the row given by the line. Bars 2 and 3 leave the angle alone when the
    /// target is FLOWER.
    /// </summary>
    private Vector3 GetAssignAngle(Vector3 vAngle)
    {
        int   vIndex = 0;
        int   vType  = 0;

        float vDis  = 1000.0f;
        float vTmp  = 0.0f;

        if (mBarID == 2 || mBarID == 3)
        {
            if (mPic == eHeroPic.FLOWER)
            {
                return vAngle;
            }
        }

        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        for (int i = 1; i < Const_NewHeroSlot.Max_BarPic + 1; i++)
        {
            if (mPic == eHeroPic.ANY7)
            {
                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind == eHeroPic.RED7)
                {
                    vTmp = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);

                    if (vDis < vTmp)
                        continue;

                    vDis   = vTmp;
                    vIndex = i;
                }

                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind == eHeroPic.BLUE7)
                {
                    vTmp = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);

                    if (vDis < vTmp)
                        continue;

                    vDis   = vTmp;
                    vIndex = i;
                }
            }
            else
            {
                if (mPic != Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Kind)
                    continue;

                
                vTmp = (int)Vector3.Distance(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i].Angle, vAngle);

                if (vDis < vTmp)
                    continue;

                // For bar 1, a candidate is dropped when BarIGetAngle says its shifted stop would
                // show a FLOWER. The check comes after the distance test, so a dropped stop does
                // not lower vDis.
                if (mBarID == 1 && !BarIGetAngle(i))
                {
                    GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
                    continue;
                }

                vDis   = vTmp;
                vIndex = i;
            }
        }

        if (vIndex == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
            return vAngle;
        }

        // HEROLINE mod 3 picks the visible row: 1 stops one entry earlier so the match shows as
        // Pic1, 2 keeps it as Pic2, and 0 stops one entry later so it shows as Pic3. For example,
        // a match at 5 with HEROLINE 4 gives type 1 and a stop at entry 4, whose Pic1 is entry 5.
        // The wrap uses 21 directly.
        vType = Const_NewHeroSlot.HEROLINE[mLine, mBarID] % 3;
        switch (vType)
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

        return Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vIndex].Angle;
    }

    /// <summary>
    /// Tells GetAssignAngle whether bar 1 may stop for table entry vIndex. It is always allowed in
    /// ANY7 or HERO mode, or when the Prize is FLOWER1 or FLOWER2. Otherwise it applies the same
    /// row shift and refuses if any of the three visible pictures there is FLOWER; vIndex is a
    /// copy, so the caller's index is untouched.
    /// </summary>
    private bool BarIGetAngle(int vIndex)
    {
        if (Slot.Mode == eHeroMode.ANY7 || Slot.Mode == eHeroMode.HERO)
        {
            return true;
        }
        else if (Slot.Prize == eHeroPrize.FLOWER1 || Slot.Prize == eHeroPrize.FLOWER2)
        {
            return true;
        }

        rNewHeroBarPic vBar = new rNewHeroBarPic();
        int vType = 0;

        vType = Const_NewHeroSlot.HEROLINE[mLine, mBarID] % 3;
        switch (vType)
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

        vBar = GetBarPic(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, vIndex].Angle);

        if (vBar.Pic1 == eHeroPic.FLOWER)
        {
            return false;
        }
        else if (vBar.Pic2 == eHeroPic.FLOWER)
        {
            return false;
        }
        else if (vBar.Pic3 == eHeroPic.FLOWER)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs once per stop. The angle goes through target assignment, then the nearest table stop,
    /// then the prize check, and the result is written to the transform in one step.
    /// </summary>
    private void DoFixBar()
    {
        if (!CheckCanFixBar())
            return;

        // Set before the BarID check so a bad ID logs once instead of every frame.
        mIsFix = true;
        
        if (mBarID == 0)
        {
            GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
            return;
        }

        Vector3 vAngle = gameObject.transform.localEulerAngles;

        if (mPic != eHeroPic.NONE && mPic != eHeroPic.UNLIMIT)
        {
            vAngle = GetAssignAngle(vAngle);
        }

        vAngle = GetNearAngle(vAngle);
        vAngle = GetMatchPrizeAngle(vAngle);

        gameObject.transform.localEulerAngles = vAngle;

        // Once three bars have stopped, the slot is told to start its shine.
        if (mSlot.StopCount == 3)
        {
            mSlot.StartShine();
        }
    }

    private void DoRotate()
    {
        if (!CheckCanRotate())
        {
            return;
        }
        
        // Rotate works in local space by default, so the bar turns about its own X axis; at 300
        // degrees per second and a 0.02 s frame it turns 6 degrees.
        gameObject.transform.Rotate(new Vector3(1.0f, 0.0f, 0.0f) * Time.deltaTime * mSpeed);
    }

    /// <summary>
    /// The coroutine runs on the shared CoroutineMgr and not on this component.
    /// </summary>
    public void DoFlicking(eHeroPic vPic)
    {
        GameInfo.CoroutineMgr.StartCoroutine(Flicking(vPic), null);
    }

    /// <summary>
    /// Clears the target and line and starts spinning; clearing mIsFix arms the snap for the next
    /// stop.
    /// </summary>
    public void DoStartUp()
    {
        mPic   = eHeroPic.UNLIMIT;
        mLine = 0;
        mIsStart = true;
        mIsFix   = false;
    }

    /// <summary>
    /// Stores the target picture and the line that GetAssignAngle and BarIGetAngle use, then stops
    /// spinning so the next Update snaps the bar.
    /// </summary>
    public void DoStopDown(eHeroPic vPic, int vLine)
    {
        mPic   = vPic;
        mLine = vLine;
        mIsStart = false;
        mIsFix   = false;
    }

    /// <summary>
    /// Shows the dark set, then blinks lit copies of the pictures matching vPic every Sec_Flicker
    /// seconds while the slot stays in StopBar3, up to 1000 cycles, and ends on the normal set.
    /// </summary>
    public IEnumerator Flicking(eHeroPic vPic)
    {
        Material vTmpMat;

        if (mMat_Bar == null)
            yield break;

        // Both arrays start as copies of the dark set; only vBarAy1 is lit below, so vBarAy2 is
        // the dark half of each blink.
        Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
        Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];

        vTmpMat    = null;
        GetComponent<Renderer>().materials = mDark_Bar;
        for (int j = 0; j < GetComponent<Renderer>().materials.Length; j++)
        {
            vBarAy1[j] = mDark_Bar[j];
            vBarAy2[j] = mDark_Bar[j];
        }

        // For FLOWER on bars other than 1, neither array is lit, so the bar holds the dark look
        // until the stage changes.
        if (vPic == eHeroPic.FLOWER && mBarID != 1)
        {
            int vIndex = 0;
            while(vIndex < 1000)
            {
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

                GetComponent<Renderer>().materials = vBarAy2;

                // The stage is checked just after the dark half, so the loop always leaves from a
                // dark frame before the normal set is restored.
                if (mSlot.Stage != eHeroSlotStage.StopBar3)
                    break;

                yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

                vIndex++;
            }

            GetComponent<Renderer>().materials = mOrgin_Bar;
            yield break;
        }

        if (vPic == eHeroPic.ANY7)
        {
            // Slot i stands for table entry i + 1, the same offset SetMat used; for ANY7, RED7 and
            // BLUE7 slots take the two named materials.
            for (int i = 0; i < 21; i++)
            {
                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind == eHeroPic.RED7)
                {
                    vTmpMat = GetMat("hero_p_01h");
                    if (vTmpMat == null)
                        continue;

                    vBarAy1[i] = vTmpMat;
                }

                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind == eHeroPic.BLUE7)
                {
                    vTmpMat = GetMat("hero_p_02h");
                    if (vTmpMat == null)
                        continue;

                    vBarAy1[i] = vTmpMat;
                }
            }
        }
        else
        {
            for (int i = 0; i < 21; i++)
            {
                // For any other picture, matching slots take the entry's own normal material.
                if (Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Kind != vPic)
                    continue;

                vTmpMat = GetMat(Const_NewHeroSlot.NEWHEROBARLIST[mBarID, i + 1].Mat);
                if (vTmpMat == null)
                    continue;

                vBarAy1[i] = vTmpMat;
            }
        }

        {
            int vIndex = 0;
            while(vIndex < 1000)
            {
                GetComponent<Renderer>().materials = vBarAy1;
                yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

                GetComponent<Renderer>().materials = vBarAy2;

                if (mSlot.Stage != eHeroSlotStage.StopBar3)
                    break;

                yield return new WaitForSeconds(Const_NewHeroSlot.Sec_Flicker);

                vIndex++;
            }
        }

        // The normal set is restored whether the loop ended on a stage change or on the cycle
        // limit.
        GetComponent<Renderer>().materials = mOrgin_Bar;
    }
}
