/*
 * Runs one horse in a race scene by driving a lane Animation, whose clip time is the horse's
 * progress, and a separate gait Animation on the horse model. Init must follow setting ID, because
 * it finds both objects and the lane clip by that number, stores the start pose and marks the
 * horse ready. Setting SpeedID loads a 20-entry speed table, which StartRun or CalNowAniTimer
 * need. Each frame while the race status is START, the clip speed moves to the next table entry
 * every ChangeTime of clip time, and the run end and the halfway jump point are checked. Reset,
 * Stop, GoPlay and CalNowAniTimer let the race be rewound, halted, resumed or entered partway.
 */
using System.Collections;
using UnityEngine;

public class OHorseRaceHorseStatus : MonoBehaviour
{
    private TUI_HorseRace mUI;
    private GameObject mMoveHorse;
    /// <summary>
    /// Set true at the end of Init; until then SetSpeed and CheckIsRunEnd do nothing.
    /// </summary>
    private bool mFinish;
    private bool mRunEnd;
    /// <summary>
    /// Rank received from elsewhere; only SetRunEnd reads it, while the per-step audio and
    /// last-round checks use mRank.
    /// </summary>
    private byte mRcv_Rank;
    private ushort mSpeedID;
    private int mID;
    private int mRank;
    /// <summary>
    /// Index of the next speed-table entry to apply, so after a step it equals the number of
    /// entries applied.
    /// </summary>
    private int mSpeedIndex;
    private int mHorseNumber;
    private int mAniKind;
    private float mAniSpeed = 1f;
    /// <summary>
    /// Clip time at which the next speed entry is applied; it grows by ChangeTime per step.
    /// </summary>
    private float mChangeSpeedTime = Const_HorseRace.ChangeTime;
    private string mHorseName = string.Empty;
    private float[] mTotalSpeed;
    /// <summary>
    /// State of the lane clip; AniTime reads and writes its time, so Init must run before AniTime
    /// is used.
    /// </summary>
    private AnimationState mAniStatus;
    private Animation mAni;
    /// <summary>
    /// Gait clips (idle, Run1, Run2) on the horse model, kept apart from the lane motion in mAni.
    /// </summary>
    private Animation mHorseAni;
    private rHorseRaceObjInitData mHorseInitData;
    private float[] mDebugUse;

    public bool RunEnd
    {
        get
        {
            return mRunEnd;
        }
        set
        {
            SetRunEnd(value);
        }
    }

    public byte Rcv_Rank
    {
        get
        {
            return mRcv_Rank;
        }
        set
        {
            mRcv_Rank = value;
        }
    }

    public ushort SpeedID
    {
        get
        {
            return mSpeedID;
        }
        set
        {
            SetSpeedDataID(value);
        }
    }

    public int ID
    {
        get
        {
            return mID;
        }
        set
        {
            mID = value;
        }
    }

    public int Rank
    {
        get
        {
            return mRank;
        }
        set
        {
            mRank = value;
        }
    }

    public int SpeedIndex
    {
        get
        {
            return mSpeedIndex;
        }
    }

    public int HorseNumber
    {
        get
        {
            return mHorseNumber;
        }
        set
        {
            mHorseNumber = value;
        }
    }

    public float AniSpeed
    {
        get
        {
            return mAniSpeed;
        }
        set
        {
            SetAnimationSpeed(value);
        }
    }

    public float AniTime
    {
        get 
        {
            return mAniStatus.time;
        }
        set 
        {
            mAniStatus.time = value;
        }
    }

    public string HorseName
    {
        get
        {
            return mHorseName;
        }
        set
        {
            mHorseName = value;
        }
    }

    public GameObject MoveHorse
    {
        get
        {
            return mMoveHorse;
        }
    }

    private void Awake()
    {
        mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
    }

    public IEnumerator Init()
    {
        mAni = GetComponent<Animation>();
        mHorseInitData = new rHorseRaceObjInitData();

        // Names are built from mID, so mID 3 gives lane "L_03", clip "L03_A" and the horse at
        // ".../Dummy003/Hores3".
        string rStr = "L_0" + mID.ToString();
        mAniStatus = mAni["L0" + mID.ToString() + "_A"];
        mHorseAni = mUI.FindChild("Item_HorseRace/LINE/" + rStr + "/Dummy00" + mID.ToString() + "/Hores" + mID.ToString()).GetComponent<Animation>();

        mMoveHorse = mUI.FindChild("Item_HorseRace/LINE/" + rStr + "/Dummy00" + mID.ToString());

        // Keeps the lane clip still until StartRun, GoPlay or DoAniPlay starts it.
        mAni.Stop();

        mHorseInitData.InitPosX = mMoveHorse.transform.localPosition.x;
        mHorseInitData.InitPosY = mMoveHorse.transform.localPosition.y;
        mHorseInitData.InitPosZ = mMoveHorse.transform.localPosition.z;
        // X rotation is fixed at -90 instead of read from the transform.
        mHorseInitData.InitRotX = -90f;
        mHorseInitData.InitRotY = mMoveHorse.transform.localRotation.y;
        mHorseInitData.InitRotZ = mMoveHorse.transform.localRotation.z;

        StartCoroutine(SetAnimation(0));
        // Set last so that Update acts only after every reference above is filled.
        mFinish = true;

        yield break;
    }

    private void Update()
    {
        // The speed step runs before the end check, so a step and the finish can happen in the
        // same frame.
        SetSpeed();
        CheckIsRunEnd();
        CheckHalfway();
    }

    private void CheckIsRunEnd()
    {
        if (mFinish == false)
        {
            return;
        }

        if (mUI.HorseRace == null)
        {
            return;
        }

        if (mUI.HorseRace.NowStatus != eHorseRaceStatus.START)
        {
            return;
        }

        // Guard makes the finish fire once per race; Reset clears it.
        if (mRunEnd == true)
        {
            return;
        }

        if (AniTime >= Const_HorseRace.CheckRunEndTime)
        {
            RunEnd = true;
        }
    }

    private void CheckHalfway()
    {
        if (mUI.HorseRace == null)
        {
            return;
        }

        if (mUI.HorseRace.HalfwayData.IsHalfway == false)
        {
            return;
        }

        // Runs every frame while HalfwayData.IsHalfway is true, whatever the race status, once
        // clip time is within 6 seconds of TrueTime or beyond it.
        if (AniTime > (mUI.HorseRace.HalfwayData.TrueTime - 6f))
        {
            mUI.HorseRace.IsHalfway = false;
            StartCoroutine(mUI.HideMask(0f));
        }
    }

    private void SetSpeed()
    {
        if (mFinish == false)
        {
            return;
        }

        if (mUI.HorseRace == null)
        {
            return;
        }

        if (mAni.enabled == false)
        {
            return;
        }

        if (mUI.HorseRace.NowStatus != eHorseRaceStatus.START)
        {
            return;
        }

        // Only one step is taken per frame, so if clip time jumps past several thresholds the
        // index catches up one entry per frame.
        if (AniTime < mChangeSpeedTime)
        {
            return;
        }

        // Stops at 20, the number of entries SetSpeedData fills.
        if (mSpeedIndex >= 20)
        {
            return;
        }

        mChangeSpeedTime += Const_HorseRace.ChangeTime;
        AniSpeed = mTotalSpeed[mSpeedIndex];

        if (mSpeedIndex > 3 && mSpeedIndex < 18)
        {
            ChangeHorseRunAni();
        }
        
        if (mSpeedIndex >= 18)
        {
            StartCoroutine(SetAnimation(2));
        }

        // Checked before the increment, so it is true when entry 18 is applied by the rank-1
        // horse, and only if LastRound is not already set.
        if (CheckLastRound() == true)
        {
            mUI.HorseRace.GameTable.LastRound = true;
        }

        mSpeedIndex += 1;

        // Called after the increment, so the audio cases count entries already applied.
        CheckNeedPlayAudio();

        if (mSpeedIndex == 18)
        {
            StartCoroutine(SetAnimation(2));
        }
    }

    private void CheckNeedPlayAudio()
    {
        // Only the rank-1 horse drives the shared commentary audio.
        if (mRank != 1)
        {
            return;
        }

        // Each case advances only from the state before it, giving Ready, Run1_1, Run1_2, Run1_3,
        // Run3_1, Run2_1, Run2_2, Run2_3, Run3_2; if a state is missed, the chain stops until case
        // 19 sets ReadyEnd without checking.
        switch(mSpeedIndex)
        {
            case 3:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Ready)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run1_1;
                }

                break;
            case 5:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run1_1)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run1_2;
                }

                break;
            case 7:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run1_2)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run1_3;
                }

                break;
            case 9:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run1_3)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run3_1;
                }

                break;
            case 11:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run3_1)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run2_1;
                }

                break;
            case 13:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run2_1)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run2_2;
                }

                break;
            case 15:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run2_2)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run2_3;
                }

                break;
            case 17:
                if (mUI.HorseRace.AudioDob.AudioStatus == eHorseRaceAudioStatus.Run2_3)
                {
                    mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.Run3_2;
                }

                break;
            case 19:
                mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.ReadyEnd;
                break;
        }
    }

    private void ChangeHorseRunAni()
    {
        // A faster entry than the previous one plays Run2; an equal or slower one plays Run1.
        // Callers keep mSpeedIndex at 4 or more, so index - 1 is valid.
        if (mTotalSpeed[mSpeedIndex] > mTotalSpeed[mSpeedIndex - 1])
        {
            StartCoroutine(SetAnimation(2));
        }
        else
        {
            StartCoroutine(SetAnimation(1));
        }
    }

    private bool CheckLastRound()
    {
        if (mRank != 1)
        {
            return false;
        }

        if (mSpeedIndex != 18)
        {
            return false;
        }

        if (mUI.HorseRace.GameTable.LastRound == true)
        {
            return false;
        }

        return true;
    }

    private int RandomIdleAni()
    {
        // The integer overload excludes the upper bound, so the result is 2, 3 or 4, used as an
        // index into HorseAniName.
        int rRandAni = UnityEngine.Random.Range(2, 5);
        mAniKind = rRandAni;

        return rRandAni;
    }

    /// <summary>
    /// StartCoroutine runs the body up to its first yield at once, so the clip change happens in
    /// the calling frame; a kind other than 0, 1 or 2 plays nothing.
    /// </summary>
    private IEnumerator SetAnimation(byte vKind)
    {
        switch (vKind)
        {
            case 0:
                int rRandAni = RandomIdleAni();
                mHorseAni.Play(Const_HorseRace.HorseAniName[rRandAni]);
                break;

            case 1:
                mHorseAni.Play("Run1");
                break;

            case 2:
                mHorseAni.Play("Run2");
                break;
        }

        yield break;
    }

    private void SetAnimationSpeed(float vSpeed)
    {
        mAniSpeed = vSpeed;

        // In halfway mode the lane clip runs ten times faster (1.2 becomes 12), while mAniSpeed
        // keeps the unscaled value.
        if (mUI.HorseRace.HalfwayData.IsHalfway == false)
        {
            mAniStatus.speed = vSpeed;
        }
        else
        {
            mAniStatus.speed = vSpeed * 10f;
        }
    }

    public void StartRun()
    {
        // Needs SpeedID set first, since mTotalSpeed is indexed below.
        StartCoroutine(SetAnimation(1));

        mSpeedIndex = 0;

        mAni.enabled = true;
        mAniStatus.time = 0f;
        mAni.Play();

        mChangeSpeedTime = Const_HorseRace.ChangeTime;

        // Entry 0 applies from clip time 0, the index becomes 1, and entry 1 is due when clip time
        // reaches ChangeTime.
        AniSpeed = mTotalSpeed[mSpeedIndex];

        mSpeedIndex += 1;
    }

    private void SetSpeedDataID(ushort vID)
    {
        mSpeedID = vID;
        SetSpeedData();
    }

    private void SetSpeedData()
    {
        // Entries 0 to 19 are filled from the twenty per-interval speeds of the data row, each
        // divided by SpeedRate.
        mTotalSpeed = new float[Const_HorseRace.Max_SpeedCount];
        mDebugUse = new float[Const_HorseRace.Max_SpeedCount];
        rHorseRacingSpeed rData = GameInfo.DataMgr.Data_HorseRacingSpeed.GetDataByKey(mSpeedID);

        mTotalSpeed[0] = rData.Speed1ST / Const_HorseRace.SpeedRate;
        mTotalSpeed[1] = rData.Speed2nd / Const_HorseRace.SpeedRate;
        mTotalSpeed[2] = rData.Speed3rd / Const_HorseRace.SpeedRate;
        mTotalSpeed[3] = rData.Speed4th / Const_HorseRace.SpeedRate;
        mTotalSpeed[4] = rData.Speed5th / Const_HorseRace.SpeedRate;
        mTotalSpeed[5] = rData.Speed6th / Const_HorseRace.SpeedRate;
        mTotalSpeed[6] = rData.Speed7th / Const_HorseRace.SpeedRate;
        mTotalSpeed[7] = rData.Speed8th / Const_HorseRace.SpeedRate;
        mTotalSpeed[8] = rData.Speed9th / Const_HorseRace.SpeedRate;
        mTotalSpeed[9] = rData.Speed10th / Const_HorseRace.SpeedRate;
        mTotalSpeed[10] = rData.Speed11th / Const_HorseRace.SpeedRate;
        mTotalSpeed[11] = rData.Speed12th / Const_HorseRace.SpeedRate;
        mTotalSpeed[12] = rData.Speed13th / Const_HorseRace.SpeedRate;
        mTotalSpeed[13] = rData.Speed14th / Const_HorseRace.SpeedRate;
        mTotalSpeed[14] = rData.Speed15th / Const_HorseRace.SpeedRate;
        mTotalSpeed[15] = rData.Speed16th / Const_HorseRace.SpeedRate;
        mTotalSpeed[16] = rData.Speed17th / Const_HorseRace.SpeedRate;
        mTotalSpeed[17] = rData.Speed18th / Const_HorseRace.SpeedRate;
        mTotalSpeed[18] = rData.Speed19th / Const_HorseRace.SpeedRate;
        mTotalSpeed[19] = rData.Speed20th / Const_HorseRace.SpeedRate;
    }

    public void Stop()
    {
        mAni.Stop();
        // Disabling mAni also stops SetSpeed, which checks mAni.enabled.
        mAni.enabled = false;
    }

    /// <summary>
    /// Restores the start pose and the clip, but not mSpeedIndex or mChangeSpeedTime; StartRun
    /// resets those.
    /// </summary>
    public void Reset()
    {
        mMoveHorse.transform.localPosition = new Vector3(mHorseInitData.InitPosX, mHorseInitData.InitPosY, mHorseInitData.InitPosZ);
        mMoveHorse.transform.localRotation = Quaternion.Euler(mHorseInitData.InitRotX, mHorseInitData.InitRotY, mHorseInitData.InitRotZ);

        mAniStatus.time = 0f;
        mAniStatus.speed = 1f;
        mAni.Stop();

        mRunEnd = false;
        StartCoroutine(SetAnimation(0));
    }

    /// <summary>
    /// Resumes the lane clip without changing the speed index, threshold or clip time.
    /// </summary>
    public void GoPlay()
    {
        mAni.enabled = true;
        mAni.Play();
    }

    public void DebugUse()
    {
        mTotalSpeed[mSpeedIndex] = mDebugUse[mSpeedIndex];
        AniSpeed = mTotalSpeed[mSpeedIndex];
        mSpeedIndex += 1;
    }

    /// <summary>
    /// Only a true value changes audio or gait; false just clears the flag.
    /// </summary>
    private void SetRunEnd(bool vRunEnd)
    {
        if (vRunEnd == true)
        {
            if (mRcv_Rank == 1)
            {
                mUI.HorseRace.AudioDob.AudioStatus = eHorseRaceAudioStatus.RunEnd;
            }

            StartCoroutine(SetAnimation(1));
        }

        mRunEnd = vRunEnd;
    }

    /// <summary>
    /// Rebuilds clip time for a race already vOverTime seconds in, after a fixed 2.9-second offset.
    /// With ChangeTime 2 and vOverTime 9.9, the remaining time is 7 and n is 3: time = 2*(s0+s1+s2)
    /// + 1*s3, the threshold is 8, the index is 4 and the speed is s3.
    /// </summary>
    public void CalNowAniTimer(float vOverTime)
    {
        // Below 2.9 the remaining time is negative, so n truncates to 0 and the remainder term is
        // negative.
        float rRestTime = vOverTime - 2.9f;

        int rCaclCount_1st = (int)(rRestTime / Const_HorseRace.ChangeTime);

        float rAniTimerCalc = 0f;

        for (int i = 0; i < rCaclCount_1st; i += 1)
        {
            rAniTimerCalc += (mTotalSpeed[i] * Const_HorseRace.ChangeTime);
            mSpeedIndex += 1;
        }

        mChangeSpeedTime = Const_HorseRace.ChangeTime * (rCaclCount_1st + 1);
        rAniTimerCalc += (mTotalSpeed[rCaclCount_1st] * (rRestTime % Const_HorseRace.ChangeTime));
        // Overwrites the index counted in the loop with n + 1.
        mSpeedIndex = rCaclCount_1st + 1;

        AniTime = rAniTimerCalc;
        AniSpeed = mTotalSpeed[rCaclCount_1st];
        
        StartCoroutine(SetAnimation(1));
    }

    public void DoAniPlay()
    {
        mAni.enabled = true;
        mAni.Play();
    }

    /// <summary>
    /// Calling the setter again reapplies the halfway scaling for the current IsHalfway value,
    /// using the latest applied entry, or entry 0 before any step.
    /// </summary>
    public void ResetSpeed()
    {
        if (mSpeedIndex > 0)
        {
            AniSpeed = mTotalSpeed[mSpeedIndex - 1];
        }
        else
        {
            AniSpeed = mTotalSpeed[mSpeedIndex];
        }
    }
}
