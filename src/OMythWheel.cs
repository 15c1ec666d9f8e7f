/*
 * Drives one reel of an eleven-face slot wheel and the prize effects tied to it. InitSet must run
 * first: it looks up this reel's highlight sprites, labels, tassel and particles by paths built
 * from the reel index, then paints the wheel with shuffled face materials. Once the shared slot
 * reports its initialisation done, Update advances two independent state machines each frame.
 * TickWheel spins and stops the wheel through the stage written into WheelStage, and TickEffect
 * runs the prize sequence that SetPirze starts. Results, the stop signal and the temple counter
 * come from the shared BaseUI.Slot, so every reel reads the same round data.
 */
using UnityEngine;
using System;

public class OMythWheel : MonoBehaviour
{
    /// <summary>
    /// Current step of the prize-effect sequence; EP_None makes TickEffect return at once.
    /// </summary>
    private Const_Myth.PrizeState mState;
    /// <summary>
    /// Countdown in seconds for the effect steps, except in EP_FlyBall, where it is reused as an
    /// arc angle in degrees running from 0 up to 90 and back to 0.
    /// </summary>
    private float mKegTime;
    /// <summary>
    /// Ball flight phase: 1 rising, 2 falling, 3 landed, 0 idle.
    /// </summary>
    private byte mBallFlag;
    /// <summary>
    /// Signed peak of the ball arc on local z, 80 to 99 either way, or 0 when no ball flies.
    /// </summary>
    private float mJumpZ;

    /// <summary>
    /// Face count of the wheel and count of highlight sprites; face values run 1 to 11.
    /// </summary>
    private const int MAX_MatPic = 11;

    private const float MAX_MatNum = 11.0f;

    protected TUI_Base mUI;

    public TUI_MythSlot BaseUI
    {
        get { return (TUI_MythSlot)mUI; }
    }

    private GameObject mSlotWheel;       //<--車版圖   

    private Transform mWheelTransform;   //<--車輪位置

    private MeshRenderer mWheelMesh;   //<--車輪貼圖資料

    private GameObject mBaseMat_S;       //<--顯示穗子

    /// <summary>
    /// Entry i highlights face value i+1; entries 9 and 10 also parent the free-game and temple
    /// labels.
    /// </summary>
    private UISprite[] mBaseMat_H;       //<--顯示亮光

    private GameObject[] mFreeGameObj;  //<--顯示免費文字

    private GameObject[] mTempleObj;       //<--神殿動畫物件               

    private ParticleSystem[] mLightBall;  //<--亮光粒子動畫                                 

    private ParticleSystem mPirzeEffect;        //<--中獎特效物件               

    /// <summary>
    /// Ball landing point, jittered around this reel's entry in Const_Myth.Self_FlyToBoss.
    /// </summary>
    private Vector3 mFlyLoc = Vector3.zero;

    /// <summary>
    /// Straight-line progress of the ball toward mFlyLoc before the arc offset is added.
    /// </summary>
    private Vector3 mMidLoc = Vector3.zero;

    private Material[] mResultMat;       //<--貼圖資料

    /// <summary>
    /// Face value 1 to 11 for each material slot as shuffled by RandomSlotNdx; single-material
    /// swaps at a stop do not update it.
    /// </summary>
    private byte[] mWheelVal;            //<--亂數種子

    private Quaternion mQuate;

    /// <summary>
    /// Per-stage timer: counts up while spinning up or easing, counts down during ReadyStop.
    /// </summary>
    private float mAct;

    /// <summary>
    /// Whole face position at which the final ease starts; after the ease it holds the resting
    /// position.
    /// </summary>
    private int mMemPos;

    private byte mWheelStage;
    public byte WheelStage
    {
        get { return mWheelStage; }
        set { mWheelStage = value; }
    }

    /// <summary>
    /// Rotation measured in faces; one unit is 360/11 degrees, and the value is wrapped below 11
    /// after each tick.
    /// </summary>
    private float mWheelPos;

    /// <summary>
    /// Position from the previous tick, compared with the current one to detect crossing a face
    /// boundary.
    /// </summary>
    private float mOldWheelPos;

    /// <summary>
    /// Result of the last finished spin, kept so the next shuffle leaves that face in view.
    /// </summary>
    private byte mOldResult;

    /// <summary>
    /// Reel index from InitSet; selects this reel's lottery entry, object paths, fly target and
    /// stop delay.
    /// </summary>
    private int mIndex = -1;

    #region 生命週期管理    

    /// <summary>
    /// Fetches the shared slot UI that InitSet uses for every child lookup.
    /// </summary>
    protected void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);
    }


    protected void Start()
    {

    }

    /// <summary>
    /// Must run once after Awake and before the slot finishes initialising, because Update and the
    /// other methods rely on the references it sets. Paths use the index plus one in two digits, so
    /// reel 0 reads folders named 01. Highlight animations start paused and all labels hidden, and
    /// the wheel is painted so the current lottery result already sits two faces ahead of the
    /// position.
    /// </summary>
    public void InitSet(int vIdx)
    {
        mIndex = vIdx;
        mSlotWheel = gameObject;
        mWheelTransform = mSlotWheel.transform;
        mWheelMesh = mSlotWheel.GetComponent<MeshRenderer>();

        mWheelVal = new byte[MAX_MatPic];

        int _WheelIdx = mIndex + 1;

        string _Path = "Panel_MythSlot/EffectContainer/TasselLight/" + _WheelIdx.ToString("00");
        mBaseMat_S = mUI.FindChild(_Path);

        mBaseMat_H = new UISprite[MAX_MatPic];
        for (int i = 0; i < MAX_MatPic; i++)
        {
            _Path = "Panel_MythSlot/EffectContainer/NinePrize/A_" + _WheelIdx.ToString("00") + "/" + (i + 1).ToString("00");
            mBaseMat_H[i] = mUI.FindChild(_Path).GetComponent<UISprite>();
            mBaseMat_H[i].gameObject.GetComponent<UISpriteAnimation>().Pause();
        }

        mFreeGameObj = new GameObject[4];
        // The highlight for face value 10 carries the free-game word and its 5, 10 and 15 count
        // labels.
        mFreeGameObj[0] = mBaseMat_H[9].transform.FindChild("Free").gameObject;
        mFreeGameObj[1] = mBaseMat_H[9].transform.FindChild("5").gameObject;
        mFreeGameObj[2] = mBaseMat_H[9].transform.FindChild("10").gameObject;
        mFreeGameObj[3] = mBaseMat_H[9].transform.FindChild("15").gameObject;

        for (int i = 0; i < 4; i++)
        {
            mFreeGameObj[i].SetActive(false);
        }

        mTempleObj = new GameObject[3];
        // The highlight for face value 11 carries the three temple labels, picked by values 1 to 3
        // in SetPirze.
        mTempleObj[0] = mBaseMat_H[10].transform.FindChild("1.25").gameObject;
        mTempleObj[1] = mBaseMat_H[10].transform.FindChild("1.5").gameObject;
        mTempleObj[2] = mBaseMat_H[10].transform.FindChild("2").gameObject;

        for (int i = 0; i < 3; i++)
        {
            mTempleObj[i].SetActive(false);
        }

        // P01 serves ordinary prizes and P02 serves a reel showing value 11.
        mLightBall = new ParticleSystem[2];
        for (int i = 0; i < 2; i++)
        {
            _Path = "Panel_MythSlot/EffectContainer/ATKBossSelf/" + _WheelIdx.ToString("00") + "/P" + (i + 1).ToString("00");
            mLightBall[i] = mUI.FindChild(_Path).GetComponent<ParticleSystem>();
        }

        _Path = "Panel_MythSlot/EffectContainer/PrizeLight/" + _WheelIdx.ToString("00");

        mPirzeEffect = mUI.FindChild(_Path).GetComponent<ParticleSystem>();

        mResultMat = new Material[MAX_MatPic];

        mOldResult = GetPrizeResult();

        RandomSlotNdx(mOldResult);

        for (int i = 0; i < MAX_MatPic; i++)
        {
            mResultMat[i] = GetFruitMat(mWheelVal[i]);
        }

        // Renderer.materials hands back a copy, so the new array only takes effect once assigned.
        mWheelMesh.materials = mResultMat;

        mQuate = Quaternion.identity;
    }

    protected void Update()
    {
        if (BaseUI == null || BaseUI.Slot == null || BaseUI.Slot.IsInitFinish == false)
        {
            return;
        }

        TickWheel(Time.deltaTime);

        TickEffect(Time.deltaTime);
    }

    #endregion

    /// <summary>
    /// Fills the eleven slots with a permutation of values 1 to 11. A nonzero Rv goes first into
    /// slot ((int)mWheelPos+2) mod 11, the face shown as the result, and is skipped in the loop.
    /// Every other value starts at a random slot and probes forward, wrapping, to the first empty
    /// one. Example: at position 9 with Rv 4, slot 0 gets 4 before the others are placed.
    /// </summary>
    private void RandomSlotNdx(byte Rv = 0)
    {
        for (int i = 0; i < MAX_MatPic; i++)
        {
            // Zero marks an empty slot for the probing below, so this reset has to come first.
            mWheelVal[i] = 0;
        }

        int _X;
        int _Y;
        if (Rv != 0)
        {
            _Y = ((int)mWheelPos + 2) % MAX_MatPic;
            mWheelVal[_Y] = Rv;
        }
        for (int i = 0; i < MAX_MatPic; i++)
        {
            if (Rv != 0)
            {
                if (i + 1 == Rv)
                {
                    continue;
                }
            }

            _X = UnityEngine.Random.Range(0, MAX_MatPic);

            for (int j = 0; j < MAX_MatPic; j++)
            {
                _Y = (_X + j) % MAX_MatPic;
                if (mWheelVal[_Y] == 0)
                {
                    mWheelVal[_Y] = (byte)(i + 1);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Advances the wheel one frame by its stage, then turns the transform. Outside code starts a
    /// spin by setting ESS_Init and can force an early stop with ESS_Stop. Stages run Init, Ready,
    /// ReadyStop, Stopping, Stopped, Play, Play_Ready, Disable; no branch handles Disable, so the
    /// wheel rests there until restarted.
    /// </summary>
    private void TickWheel(float deltaTime)
    {
        if (mWheelStage == (int)Const_Myth.SectionState.ESS_Init)
        {
            mAct = 0;
            mWheelStage = (int)Const_Myth.SectionState.ESS_Ready;

            // Reshuffling around the previous result keeps the face last shown in place while the
            // others change.
            RandomSlotNdx(mOldResult);

            for (int i = 0; i < MAX_MatPic; i++)
            {
                mResultMat[i] = GetFruitMat(mWheelVal[i]);
            }

            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == (int)Const_Myth.SectionState.ESS_Ready)
        {
            mAct += deltaTime;

            // For the first half second the speed is 11 times mAct squared faces per second,
            // reaching 2.75 at 0.5 s. After that it jumps to a steady 11 faces, one full turn, per
            // second.
            if (mAct <= 0.5f)
            {
                mWheelPos += MAX_MatNum * Mathf.Pow(mAct, 2) * deltaTime;
            }
            else
            {
                mWheelPos += MAX_MatNum * deltaTime;
            }

            // Stopping needs the spin-up finished, the shared stop signal and a face boundary
            // crossed this frame, so truncating to a whole number moves the wheel back only a
            // fraction of a face.
            if (mAct >= 0.5f && GetSendRev() == Const_Myth.SectionState.ESS_StopRecv && (int)mWheelPos != (int)mOldWheelPos)
            {
                mWheelPos = (int)mWheelPos;
                // Later reels spin longer before stopping: reel 0 waits 1 s, reel 1 about 1.45 s,
                // reel 2 about 1.91 s.
                mAct = 1f + (mIndex * 5 / MAX_MatNum);
                mWheelStage = (int)Const_Myth.SectionState.ESS_ReadyStop;
            }
        }
        else if (mWheelStage == (int)Const_Myth.SectionState.ESS_Stop)
        {
            // A forced stop drops the delay; ReadyStop then ends at the next face boundary.
            mAct = 0;
            mWheelStage = (int)Const_Myth.SectionState.ESS_ReadyStop;
        }
        else if (mWheelStage == (int)Const_Myth.SectionState.ESS_ReadyStop)
        {
            mAct -= deltaTime;

            mWheelPos += MAX_MatNum * deltaTime;

            if (mAct <= 0 && (int)mWheelPos != (int)mOldWheelPos)
            {
                mMemPos = (int)mWheelPos;
                mWheelStage = (int)Const_Myth.SectionState.ESS_Stopping;
            }
        }
        else if (mWheelStage == (int)Const_Myth.SectionState.ESS_Stopping)
        {
            mAct = 0;
            mWheelStage = (int)Const_Myth.SectionState.ESS_Stopped;

            // The prize goes four faces past mMemPos, which is two past where the ease leaves the
            // wheel, matching the slot RandomSlotNdx fills. Example: mMemPos 7 puts the prize on
            // material 0 and the wheel rests at 9.
            int _X = (mMemPos + (4)) % MAX_MatPic;

            byte _Rv = GetPrizeResult();

            // The copy returned here is edited and then assigned back at the end of this branch.
            mResultMat = mWheelMesh.materials;
            mResultMat[_X] = GetFruitMat(_Rv);

            // Value at the resting face according to the shuffle; the neighbour picked next must
            // differ from it and from the prize.
            byte _Top = mWheelVal[(mMemPos + (2)) % MAX_MatPic];

            byte _Rv2 = 0;

            // Cycling from a random start through 1 to 11 yields the first value matching neither;
            // with only two exclusions one always exists. Example: _Rand 10 tries 11 first.
            byte _Rand = (byte)UnityEngine.Random.Range(0, MAX_MatPic);

            for (int j = 0; j < MAX_MatPic; j++)
            {
                _Rv2 = (byte)((((_Rand + j) % MAX_MatPic) + 1));
                if (_Rv2 != _Top && _Rv2 != _Rv)
                {
                    int _Z = (mMemPos + 3) % MAX_MatPic;
                    mResultMat[_Z] = GetFruitMat(_Rv2);
                    break;
                }
            }

            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == (int)Const_Myth.SectionState.ESS_Stopped)
        {
            mAct += deltaTime;

            if (mAct >= 1)
            {
                mAct = 1.0f;
            }

            // Square-root easing moves fast at first and settles exactly two faces further after
            // one second.
            mWheelPos = mMemPos + (Mathf.Pow(mAct, 0.5f) * 2);
            if (mAct >= 1.0f)
            {
                mAct = 0;
                mWheelStage = (int)Const_Myth.SectionState.ESS_Play;
                // May hold 11 or 12 before the wrap below, which still gives the same angle.
                mMemPos = (int)mWheelPos;
                BaseUI.Slot.mAud_WheelStop.Play();
            }
        }
        else if (mWheelStage == (int)Const_Myth.SectionState.ESS_Play)
        {
            float DelayTime = 0.1f;
            mAct += deltaTime;
            // Together with Play_Ready this makes a short bounce: 0.02 faces forward over 0.1 s,
            // then 0.05 back, before snapping to mMemPos.
            mWheelPos += 0.2f * deltaTime;
            if (mAct > DelayTime)
            {
                mAct = 0;
                mWheelStage = (int)Const_Myth.SectionState.ESS_Play_Ready;
            }
        }
        else if (mWheelStage == (int)Const_Myth.SectionState.ESS_Play_Ready)
        {
            float DelayTime = 0.1f;
            mAct += deltaTime;
            mWheelPos -= 0.5f * deltaTime;
            if (mAct > DelayTime)
            {
                mAct = 0;
                mWheelStage = (int)Const_Myth.SectionState.ESS_Disable;

                mWheelPos = Mathf.Ceil(mWheelPos);
                mWheelPos = mMemPos;

                mOldResult = GetPrizeResult();
            }
        }


        // One subtraction suffices while a frame moves the wheel less than a full turn, that is,
        // deltaTime under a second at top speed.
        if (mWheelPos > MAX_MatNum)
        {
            mWheelPos -= MAX_MatNum;
        }

        // Each face rotates about 32.7 degrees around x from a -90 degree base; position 2.5 gives
        // about -8.2 degrees.
        mQuate.eulerAngles = new Vector3(-90f + mWheelPos * 360 / MAX_MatNum, 180, 180);

        mWheelTransform.rotation = mQuate;

        mOldWheelPos = mWheelPos;
    }

    /// <summary>
    /// Runs the prize sequence started by SetPirze. The usual path is FireLight, ShowBall, FlyBall,
    /// HideBall, JumpNum, then back to EP_None. When the slot reports a first entry into the bonus,
    /// FireLight branches to ShowFree and FreeGameWord instead. mKegTime drops by deltaTime at the
    /// top of every call, so each step waits on the timer its predecessor set.
    /// </summary>
    private void TickEffect(float deltaTime)
    {
        if ((int)mState == (int)Const_Myth.PrizeState.EP_None)
        {
            return;
        }

        mKegTime -= deltaTime;

        switch (mState)
        {
            case Const_Myth.PrizeState.EP_FireLight:
                if (mKegTime < 0)
                {
                    if (isFirstInBouns())
                    {
                        mKegTime = 0.25f;
                        mState = Const_Myth.PrizeState.EP_ShowFree;
                    }
                    else
                    {
                        mKegTime = 0.25f;
                        mState = Const_Myth.PrizeState.EP_ShowBall;
                    }


                    // The prize particle appears only when IsShowEffect holds for this reel.
                    if (IsShowEffect())
                    {
                        mPirzeEffect.gameObject.SetActive(true);
                    }
                }
                break;

            case Const_Myth.PrizeState.EP_ShowBall:
                if (mKegTime <= 0)
                {
                    mKegTime = 0;
                    mState = Const_Myth.PrizeState.EP_FlyBall;
                    mBallFlag = 1;

                    if (IsShowEffect())
                    {
                        if (GetPrizeResult() == MAX_MatPic)
                        {
                            mLightBall[1].gameObject.SetActive(true);
                        }
                        else
                        {
                            mLightBall[0].gameObject.SetActive(true);

                        }

                        // The target is shifted by up to 40 units on x and z around the reel's
                        // fixed entry.
                        float _X = Const_Myth.Self_FlyToBoss[this.mIndex].x + UnityEngine.Random.Range(-40f, 40f);
                        float _Y = Const_Myth.Self_FlyToBoss[this.mIndex].y;
                        float _Z = Const_Myth.Self_FlyToBoss[this.mIndex].z + UnityEngine.Random.Range(-40f, 40f);
                        mFlyLoc = new Vector3(_X, _Y, _Z);
                        mMidLoc = Vector3.zero;
                        mJumpZ = UnityEngine.Random.Range(80f, 99f);
                        // The arc bends to one side or the other depending on whether the
                        // truncated x is even.
                        if ((int)_X % 2 == 0)
                        {
                            mJumpZ = -mJumpZ;
                        }
                    }
                    else
                    {
                        // Without a visible ball the flight still runs its timing but moves
                        // nothing.
                        mFlyLoc = Vector3.zero;
                        mJumpZ = 0f;
                    }
                }
                break;

            case Const_Myth.PrizeState.EP_FlyBall:
                Vector3 _NewLoc = Vector3.zero;
                for (int i = 0; i < 2; i++)
                {
                    if (mLightBall[i].gameObject.activeSelf == true)
                    {
                        _NewLoc = mLightBall[i].transform.localPosition;
                        break;
                    }
                }

                if (mBallFlag == 1)
                {
                    // About 163.6 degrees per second, less the deltaTime already taken above, so
                    // each half of the arc lasts roughly 0.55 s.
                    mKegTime += 360f / 2.2f * deltaTime;
                    if (mKegTime >= 90f)
                    {
                        mKegTime = 90;
                        mBallFlag = 2;
                    }
                    double _Rad = mKegTime * Math.PI / 180;
                    float _Val = mJumpZ * (float)Math.Sin(_Rad);

                    // Each half moves the straight-line point by half of mFlyLoc over 0.55 s, so
                    // both halves bring it near the target. The sine term pushes the ball out on z
                    // by up to mJumpZ at the midpoint.
                    float _Z = mMidLoc.z + ((mFlyLoc.z / 2) / 0.55f * deltaTime);
                    float _X = mMidLoc.x + ((mFlyLoc.x / 2) / 0.55f * deltaTime);
                    mMidLoc = new Vector3(_X, 0, _Z);
                    _NewLoc = mMidLoc + new Vector3(0, 0, _Val);
                }
                else if (mBallFlag == 2)
                {
                    mKegTime -= 360f / 2.2f * deltaTime;
                    if (mKegTime <= 0)
                    {
                        mBallFlag = 3;
                    }
                    double _Rad = mKegTime * Math.PI / 180;
                    float _Val = mJumpZ * (float)Math.Sin(_Rad);

                    float _Z = mMidLoc.z + ((mFlyLoc.z / 2) / 0.55f * deltaTime);
                    float _X = mMidLoc.x + ((mFlyLoc.x / 2) / 0.55f * deltaTime);
                    mMidLoc = new Vector3(_X, 0, _Z);
                    _NewLoc = mMidLoc + new Vector3(0, 0, _Val);
                }

                for (int i = 0; i < 2; i++)
                {
                    if (mLightBall[i].gameObject.activeSelf == true)
                    {
                        mLightBall[i].transform.localPosition = _NewLoc;
                    }
                }

                // Landing snaps the ball onto mFlyLoc exactly, removing drift from frame-based
                // stepping.
                if (mBallFlag == 3)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if (mLightBall[i].gameObject.activeSelf == true)
                        {
                            mLightBall[i].transform.localPosition = mFlyLoc;
                        }
                    }
                    mKegTime = 0f;
                    mBallFlag = 0;
                    mState = Const_Myth.PrizeState.EP_HideBall;
                }

                break;

            case Const_Myth.PrizeState.EP_HideBall:
                {
                    // Clears every highlight, label, particle and ball at once, then waits 0.8 s
                    // before the reel goes idle.
                    HideBall();

                    mState = Const_Myth.PrizeState.EP_JumpNum;
                    mKegTime = 0.8f;
                }
                break;

            case Const_Myth.PrizeState.EP_JumpNum:
                if (mKegTime <= 0f)
                {
                    ReSetST();
                }
                break;

            case Const_Myth.PrizeState.EP_ShowFree:
                if (mKegTime <= 0)
                {
                    mBaseMat_S.SetActive(true);

                    // PrizeNum 4, 5 and 6 add the free-game word with the 5, 10 or 15 label; any
                    // other value shows only the tassel.
                    if (BaseUI.Slot.PrizeResult.PrizeNum == 4)
                    {
                        mFreeGameObj[0].SetActive(true);
                        mFreeGameObj[1].SetActive(true);
                    }
                    else if (BaseUI.Slot.PrizeResult.PrizeNum == 5)
                    {
                        mFreeGameObj[0].SetActive(true);
                        mFreeGameObj[2].SetActive(true);
                    }
                    else if (BaseUI.Slot.PrizeResult.PrizeNum == 6)
                    {
                        mFreeGameObj[0].SetActive(true);
                        mFreeGameObj[3].SetActive(true);
                    }

                    mKegTime = 1f;
                    mState = Const_Myth.PrizeState.EP_FreeGameWord;
                }

                break;

            case Const_Myth.PrizeState.EP_FreeGameWord:
                if (mKegTime <= 0)
                {
                    HideBall();

                    ReSetST();
                }

                break;
        }
    }

    /// <summary>
    /// Maps face values 1 to 11 onto the shared material list at value minus one; value 12 reuses
    /// the first material.
    /// </summary>
    private Material GetFruitMat(byte vValue)
    {
        int _Idx = vValue - 1;
        if (vValue == 12)
        {
            return BaseUI.Slot.BaseMat_O[0];
        }

        return BaseUI.Slot.BaseMat_O[_Idx];
    }

    /// <summary>
    /// Lights this reel's result face and starts the effect sequence 0.1 s later. The result
    /// indexes the highlights, so it must be 1 to 11. A reel for which IsShowEffect holds plays the
    /// highlight animation; any other reel shows it paused.
    /// </summary>
    public void SetPirze()
    {
        byte _PrizeResult = GetPrizeResult();

        if (IsShowEffect() == true)
        {
            mBaseMat_H[_PrizeResult - 1].gameObject.GetComponent<UISpriteAnimation>().Play();

            if (GetPrizeResult() == MAX_MatPic)
            {
                // The shared mSetTemple counter gives TempleOne to the first reel with value 11 to
                // get here and TempleTwo to the second. ReSetST clears the counter for the next
                // round.
                if (BaseUI.Slot.PrizeResult.TempleOne > 0 && BaseUI.Slot.mSetTemple == 0)
                {
                    BaseUI.Slot.mSetTemple += 1;
                    byte _CleanNdx = BaseUI.Slot.PrizeResult.TempleOne;
                    mTempleObj[_CleanNdx - 1].SetActive(true);
                }
                else if (BaseUI.Slot.PrizeResult.TempleTwo > 0 && BaseUI.Slot.mSetTemple == 1)
                {
                    BaseUI.Slot.mSetTemple += 1;
                    byte _CleanNdx = BaseUI.Slot.PrizeResult.TempleTwo;
                    mTempleObj[_CleanNdx - 1].SetActive(true);
                }
            }
        }
        else
        {
            mBaseMat_H[_PrizeResult - 1].gameObject.GetComponent<UISpriteAnimation>().Pause();
        }

        if (mBaseMat_H[_PrizeResult - 1].gameObject.activeSelf == false)
        {
            mBaseMat_H[_PrizeResult - 1].gameObject.SetActive(true);
        }

        mBaseMat_H[_PrizeResult - 1].enabled = true;

        mState = Const_Myth.PrizeState.EP_FireLight;
        mKegTime = 0.1f;
    }

    /// <summary>
    /// Returns this reel's effects to rest: highlight animations paused and reset to sprite 01,
    /// labels hidden, prize particle off, balls moved to the local origin and hidden. Highlights
    /// stay enabled; ClosePic turns them off fully.
    /// </summary>
    private void HideBall()
    {
        for (int i = 0; i < MAX_MatPic; i++)
        {
            if (mBaseMat_H[i].gameObject.activeSelf == true)
            {
                mBaseMat_H[i].gameObject.GetComponent<UISpriteAnimation>().Pause();
            }
            mBaseMat_H[i].spriteName = "01";
        }

        for (int i = 0; i < 4; i++)
        {
            if (mFreeGameObj[i].activeSelf == true)
            {
                mFreeGameObj[i].SetActive(false);
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if (mTempleObj[i].activeSelf == true)
            {
                mTempleObj[i].SetActive(false);
            }
        }

        if (mPirzeEffect.gameObject.activeSelf)
        {
            mPirzeEffect.gameObject.SetActive(false);
        }

        for (int i = 0; i < 2; i++)
        {
            mLightBall[i].transform.localPosition = Vector3.zero;
            if (mLightBall[i].gameObject.activeSelf == true)
            {
                mLightBall[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Ends the effect sequence and clears the temple counter shared by all reels, which affects
    /// the next SetPirze on any reel.
    /// </summary>
    public void ReSetST()
    {
        mState = Const_Myth.PrizeState.EP_None;
        mKegTime = 0;

        mBallFlag = 0;

        BaseUI.Slot.mSetTemple = 0;
    }

    /// <summary>
    /// Stronger than HideBall for the highlights: each one is deactivated and disabled, and
    /// SetPirze turns it back on.
    /// </summary>
    public void ClosePic()
    {
        for (int i = 0; i < MAX_MatPic; i++)
        {
            if (mBaseMat_H[i].gameObject.activeSelf == true)
            {
                mBaseMat_H[i].gameObject.SetActive(false);
            }
            mBaseMat_H[i].spriteName = "01";
            mBaseMat_H[i].enabled = false;
        }
    }

    /// <summary>
    /// TickEffect also shows the tassel in ShowFree; CloseTassel is the only code here that hides
    /// it.
    /// </summary>
    public void ShowTassel()
    {
        if (mBaseMat_S.activeSelf == false)
        {
            mBaseMat_S.SetActive(true);
        }
    }

    public void CloseTassel()
    {
        if (mBaseMat_S.activeSelf == true)
        {
            mBaseMat_S.SetActive(false);
        }
    }

    /// <summary>
    /// The stop signal the Ready stage waits for.
    /// </summary>
    private Const_Myth.SectionState GetSendRev()
    {
        return BaseUI.Slot.SendandRcv;
    }

    /// <summary>
    /// This reel's entry in the shared lottery array; it drives both the wheel result and the
    /// effect choice.
    /// </summary>
    private byte GetPrizeResult()
    {
        return BaseUI.Slot.PrizeResult.Lottery[this.mIndex];
    }

    private bool IsPrizeDouble()
    {
        return BaseUI.Slot.IsPrizeDouble();
    }

    private byte GetPrizeKind()
    {
        return BaseUI.Slot.PrizeResult.PrizeKind;
    }

    /// <summary>
    /// True when this reel's value equals the round's prize kind, or is 11 whatever the prize kind.
    /// </summary>
    private bool IsShowEffect()
    {

        if (GetPrizeResult() == GetPrizeKind())
        {
            return true;
        }
        else if (GetPrizeResult() == MAX_MatPic)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Chooses between the ball path and the free-game path in FireLight.
    /// </summary>
    private bool isFirstInBouns()
    {
        return BaseUI.Slot.FirstInBouns();
    }
}
