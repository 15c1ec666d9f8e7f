/*
 * Drives the race camera by placing it at an offset from a look-at dummy under the animated camera
 * rig. The race clock passed to SetCameraPos decides when the offsets and rotation start to move.
 * The first phase grows the offsets toward set bounds each frame. The second phase waits for the
 * camera to reach its end values, and CheckIsFinish then stops the rig animation once the camera
 * has travelled far enough along Z. Reset restores the start layout, and DoRePlay switches to a
 * separate replay camera.
 */
using UnityEngine;

public class OHorseRaceCameraStatus : MonoBehaviour
{
    private TUI_HorseRace mUI = null;
    private GameObject mCamera              = null;
    private GameObject mCameraLookAtObj     = null;
    private GameObject mRePlayCamera        = null;
    private rHorseRaceObjInitData mLookOjbData = null;
    private float mAniSpeed = 1.0f;
    /// <summary>
    /// The start values for the offsets and rotation are repeated as literals in Reset, so a change
    /// here must be made there too.
    /// </summary>
    private float mInitX = -4.25f;
    private float mInitY = 0.0f;
    private float mInitZ = -283.0f;
    private float mMoveX = 10.25f;
    private float mMoveY = 3.6f;
    private float mMoveZ = 19.4f;
    private float mCameraX;
    private float mCameraY = 3.6f;
    private float mCameraZ = -295.0f;
    private float mCameraRotY = -149.7f;
    private float mCameraRotX = 5.524569f;
    private float mCameraRotZ = 1f;
    private Animation mAni;
    private AnimationState mAniStatus;
    public float MoveXBase = 3.5f;
    public float MoveYBase = 1.8f;
    public float MoveZBase = 12.1f;
    public float RotXBase = 12.3f;
    public float RotYbase = 33.2f;
    public bool StopFlag = false;
    /// <summary>
    /// Move phase: 0 is idle, 1 grows the offsets, 2 waits for the second target, and 3 is reached
    /// once that target holds. Only phase 2 lets CheckIsFinish stop the animation.
    /// </summary>
    private byte mStartMoveKind = 0;

    /// <summary>
    /// The getter reads the live animation state directly, while the setter also stores the value
    /// in mAniSpeed.
    /// </summary>
    public float AniSpeed
    {
        get { return mAniStatus.speed; }
        set { SetCameraAniSpeed(value); }
    }
    public float AniTime
    {
        set { mAniStatus.time = value; }
    }
    public GameObject RePlayCamera
    {
        get { return mRePlayCamera; }
    }
    public float MoveX
    {
        get { return mMoveX; }
    }
    public float MoveZ
    {
        get { return mMoveZ; }
    }
    public float CameraRotY
    {
        get { return mCameraRotY; }
    }

    /// <summary>
    /// Looks up the rig, dummy and both cameras by child path, puts the camera at the dummy's
    /// position plus the start offsets, and records the dummy's start position for Reset. It then
    /// leaves the rig animation stopped and disabled.
    /// </summary>
    private void Awake()
    {
        mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
        mLookOjbData = new rHorseRaceObjInitData();
        mAni = mUI.FindChild("Item_HorseRace/Camera/L_03").GetComponent<Animation>();
        mCameraLookAtObj = mUI.FindChild("Item_HorseRace/Camera/L_03/Dummy003");
        mCamera = mUI.FindChild("Item_HorseRace/Camera/Camera2");
        mRePlayCamera = mUI.FindChild("Item_HorseRace/Camera/RePlayCamera");
        mCameraX = mCameraLookAtObj.transform.localPosition.x + mMoveX;
        mCameraY = mCameraY;
        mCameraZ = mCameraLookAtObj.transform.localPosition.z + mMoveZ;
        mCamera.transform.localPosition = new Vector3(mCameraX, mCameraY, mCameraZ);
        mRePlayCamera.SetActive(false);
        mAni.Stop();
        mAniStatus = mAni[Const_HorseRace.CameraAniName];
        mLookOjbData.InitPosX = mCameraLookAtObj.transform.localPosition.x;
        mLookOjbData.InitPosY = mCameraLookAtObj.transform.localPosition.y;
        mLookOjbData.InitPosZ = mCameraLookAtObj.transform.localPosition.z;
        mLookOjbData.InitRotX = mCameraLookAtObj.transform.localRotation.x;
        mLookOjbData.InitRotY = mCameraLookAtObj.transform.localRotation.y;
        mLookOjbData.InitRotZ = mCameraLookAtObj.transform.localRotation.z;
        DoStop();
    }
    private void SetCameraAniSpeed(float vSpeed)
    {
        mAniSpeed                   = vSpeed;
        mAniStatus.speed            = mAniSpeed;
    }
    private void Update()
    {
        CheckIsFinish();
    }
    /// <summary>
    /// Called with the race time in seconds and ignored outside the open range 0 to 60 or when
    /// StopFlag is set. The first accepted call also enables and plays the rig animation. vSpeed
    /// and vMove are not read.
    /// </summary>
    public void SetCameraPos(float vTime, float vSpeed, GameObject vMove)
    {
        if (vTime >= 60.0f)
            return;
        if (vTime <= 0.0f)
            return;
        if (StopFlag)
            return;
        if (!mAni.enabled)
            DoPlay();

        if (CheckStartReviseTime(vTime))
        {
            if (!CheckReviseCameraEnd())
                mStartMoveKind = 1;
        }

        // At exactly 50 seconds both windows match; this check runs second, so phase 2 wins.
        if (CheckSecondReviceTime(vTime))
        {
            if (!CheckSecondReviseCamera())
                mStartMoveKind = 2;
        }
        // The camera follows the dummy on X and Z but uses the Y offset as an absolute height.
        // Offsets changed by StartMoveCamera take effect on the next call.
        mCameraX = mCameraLookAtObj.transform.localPosition.x + mMoveX;
        mCameraY = mMoveY;
        mCameraZ = mCameraLookAtObj.transform.localPosition.z + mMoveZ;
        Vector3 vMove3 = new Vector3(mCameraX, mCameraY, mCameraZ);
        mCamera.transform.localRotation = Quaternion.Euler(mCameraRotX, mCameraRotY, 0f);
        mCamera.transform.localPosition = vMove3;
        StartMoveCamera();
    }
    private bool CheckStartReviseTime(float vTime)
    {
        if (vTime < 27.3f)
            return false;
        if (vTime > 50.0f)
            return false;
        return true;
    }
    private bool CheckSecondReviceTime(float vTime)
    {
        if (vTime < 50.0f)
            return false;
        if (vTime > 60.0f)
            return false;

        return true;
    }
    /// <summary>
    /// In phase 1 each offset moves toward its bound at its rate per second. For example, at 3.5
    /// per second mMoveX goes from 10.25 to 16.2 in about 1.7 seconds, and mCameraRotY turns from
    /// -149.7 to -29.2 at 33.2 per second in about 3.6 seconds.
    /// </summary>
    private void StartMoveCamera()
    {
        switch (mStartMoveKind)
        {
            case 0:
                break;
            case 1:
                #region
                if (mMoveX < 16.2f)
                    mMoveX          += Time.deltaTime * MoveXBase;
                if (mMoveY < 9.2f)
                    mMoveY          += Time.deltaTime * MoveYBase;
                if (mMoveZ > -23.7f)
                    mMoveZ          -= Time.deltaTime * MoveZBase;
                if (mCameraRotX < 15.2f)
                    mCameraRotX     += Time.deltaTime * RotXBase;
                if (mCameraRotY < -29.2f)
                    mCameraRotY     += Time.deltaTime * RotYbase;
                
                    // Phase 1 returns to 0 once every first-target value holds; phase 2 only
                    // checks its target and changes no offsets.
                    if (CheckReviseCameraEnd())
                        mStartMoveKind = 0;
                break;
                #endregion
            case 2:
                #region
                if (CheckSecondReviseCamera())
                    mStartMoveKind = 3;

                break;
                #endregion
        }
    }
    /// <summary>
    /// True only when every first-phase value has reached its threshold; a single value short of it
    /// keeps this false.
    /// </summary>
    private bool CheckReviseCameraEnd()
    {
        if (mMoveX < 20.0f)
            return false;
        if (mCameraRotY > -90.0f)
            return false;
        if (mMoveZ > -29.5f)
            return false;
        if (mMoveY < 11.0f)
            return false;
        if (mCameraRotX < 14.2f)
            return false;

        return true;
    }
    /// <summary>
    /// Second target: rotation Y at or below -90, Z offset at least -2.5, height at least 8 and
    /// rotation X at least 16.2.
    /// </summary>
    private bool CheckSecondReviseCamera()
    {
        if (mCameraRotY > -90.0f)
            return false;
        if (mMoveZ < -2.5f)
            return false;
        if (mMoveY < 8.0)
            return false;
        if (mCameraRotX < 16.2f)
            return false;

        return true;
    }
    /// <summary>
    /// Puts the offsets, rotation, dummy position and camera back to their start values. It rewinds
    /// the animation to time 0 at speed 1, disables it, and swaps back from the replay camera.
    /// </summary>
    public void Reset()
    {
        mMoveX          = 10.25f;
        mMoveY          = 3.6f;
        mMoveZ          = 19.4f;
        mStartMoveKind  = 0;
        mCameraRotY     = -149.7f;
        mCameraRotX     = 5.524569f;
        mCameraRotZ     = 1.0f;
        mCameraX        = 0.0f;
        mCameraY        = 3.6f;
        mCameraZ        = -295.0f;
        mCameraLookAtObj.transform.localPosition = new Vector3(mLookOjbData.InitPosX, mLookOjbData.InitPosY, mLookOjbData.InitPosZ);
        mCameraLookAtObj.transform.localRotation = Quaternion.Euler(mLookOjbData.InitRotX, mLookOjbData.InitRotY, mLookOjbData.InitRotZ);
        mCameraX = mCameraLookAtObj.transform.localPosition.x + mMoveX;
        mCameraY = mCameraY;
        mCameraZ = mCameraLookAtObj.transform.localPosition.z + mMoveZ;
        mCamera.transform.localPosition = new Vector3(mCameraX, mCameraY, mCameraZ);
        mCamera.transform.localRotation = Quaternion.Euler(mCameraRotX, mCameraRotY, 0f);

        mAniStatus.time = 0f;
        mAniStatus.speed = 1f;

        mAni.Stop();
        mAni.enabled = false;

        mCamera.SetActive(true);
        mRePlayCamera.SetActive(false);
    }
    public void DoPlay()
    {
        mAni.enabled = true;
        mAni.Play();
    }
    /// <summary>
    /// Shows only the replay camera; Reset switches back.
    /// </summary>
    public void DoRePlay()
    {
        mCamera.SetActive(false);
        mRePlayCamera.SetActive(true);
    }
    public void DoStop()
    {
        mAni.Stop();
        mAni.enabled = false;
    }
    /// <summary>
    /// Runs only while the animation is enabled and in phase 2, and stops it once the camera's
    /// local Z is at or below -302.
    /// </summary>
    private void CheckIsFinish()
    {
        if (!mAni.enabled)
            return;

        if (mStartMoveKind != 2)
            return;

        if (mCamera.transform.localPosition.z <= -302.0f)
            DoStop();
    }
}
