/*
 * Drives one reel of a treasure slot machine: a 21-face wheel whose faces get materials picked by
 * name from another renderer, and which spins, stops on a given prize and settles with a small
 * bounce. Assigning TotalMat_Bar runs SetMat, which builds the material tables, deals a random
 * face order and turns the wheel to rest. After that, Update feeds frame time into TickWheel every
 * frame. Setting WheelStage to 1 starts a spin, which walks stages 2, 4, 5, 6, 7, 8 and 9 back to
 * 0, reading the Slot's server state to decide when to stop and BarPrizeKind and WaitTime to
 * decide what lands and how long to keep spinning. mWheelPos, measured in faces, is the state
 * every stage moves, and the rotation is set from it at the end of each tick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUITreasureBar : MonoBehaviour {
    private TUI_TreasureSlot mUI;
    private OTreasureSlot mSlot;
    private byte mBarID;
    private GameObject mSlotWheel;

    private float mDeltaTime;
    /// <summary>
    /// Current step of the spin sequence; 0 is idle and 1 is a start request that TickWheel
    /// consumes on its next tick.
    /// </summary>
    private byte mWheelStage;
    /// <summary>
    /// Per-stage timer: elapsed seconds while speeding up, seconds left before the stop, and 0 to 1
    /// progress while easing into place.
    /// </summary>
    float MAct;
    /// <summary>
    /// Whole face the wheel stops on, taken in stage 5 and moved two faces on in stage 7.
    /// </summary>
    int mMemPos;
    /// <summary>
    /// Wheel position in faces, kept at or below 21 by the wrap at the end of TickWheel.
    /// </summary>
    float mWheelPos;
    /// <summary>
    /// Position from the previous tick, compared by integer part to learn whether the wheel crossed
    /// a face boundary this frame.
    /// </summary>
    float mOldWheelPos;
    private readonly byte mMaterialMaxCount = 21;
    private readonly float mMaxCount = 21f;
    /// <summary>
    /// Symbol left on the centre face at rest; mOldResultNear holds the faces one before and one
    /// after it, and the next spin puts all three back at the same offsets so the visible faces do
    /// not jump.
    /// </summary>
    byte mOldResult;
    byte[] mOldResultNear;
    byte mFruitOnOff;
    /// <summary>
    /// Symbol value from 1 to 21 dealt to each face position; 0 marks a position still free while
    /// dealing.
    /// </summary>
    private byte[] mWheelVal;
    Quaternion mQuate;
    Material[] mBaseMat_D;

    #region Properties
    public OTreasureSlot Slot {
        get {
            return mSlot;
        }
        set {
            SetSlot(value);
        }
    }

    public float DeltaTime {
        get { return mDeltaTime; }
        set { mDeltaTime = value; }
    }

    public byte BarID {
        get { return mBarID; }
        set { mBarID = value; }
    }

    public byte SendandRcv {
        get { return Slot.SendandRcv; }
    }

    public byte WheelStage {
        get { return mWheelStage; }
        set { mWheelStage = value; }
    }

    public byte PrizeIdx {
        get { return mPrizeIdx; }
        set { mPrizeIdx = value; }
    }

    public bool IsRunning {
        get { return mIsRunning; }
        set { mIsRunning = value; }
    }
    float mWaitTime;
    public float WaitTime {
        get { return mWaitTime; }
        set { mWaitTime = value; }
    }

    byte mBarPrizeKind;
    public byte BarPrizeKind {
        get { return mBarPrizeKind;}
        set { mBarPrizeKind = value;}
    }

    public float WheelPos {
        get { return mWheelPos; }
    }
    #endregion

    Material[] mMat_Bar;
    /// <summary>
    /// Name fragments looked up per face index in SetMat; only the first 21 entries of each row are
    /// read, and a name may appear at several indexes.
    /// </summary>
    private string[][] mWheelMatName = new string[][] { 
        new string[] {"Treasure_03",                               
                                  "Treasure_02",
                                  "Treasure_01","Treasure_04","Treasure_05","Treasure_06",
                                  "Treasure_07","Treasure_08","Treasure_09","Treasure_10",
                                  "Treasure_11","Treasure_12","Treasure_01","Treasure_02",
                                  "Treasure_03","Treasure_04","Treasure_05","Treasure_06",
                                  "Treasure_07","Treasure_08","Treasure_09","Treasure_10","Treasure_11"}
        ,
        new string[] {"Treasure_03",
                                  "Treasure_02",
                                  "Treasure_01","Treasure_04","Treasure_05","Treasure_06",
                                  "Treasure_07","Treasure_08","Treasure_09","Treasure_10",
                                  "Treasure_11","Treasure_12","Treasure_01","Treasure_02",
                                  "Treasure_03","Treasure_04","Treasure_05","Treasure_06",
                                  "Treasure_07","Treasure_08","Treasure_09","Treasure_10","Treasure_11"}
    };
    /// <summary>
    /// Seconds spent spinning in stage 4, compared with WaitTime.
    /// </summary>
    float mBarDelayTime;
    Material[] mBaseMat_H;
    MeshRenderer mWheelMesh;
    Material[] mResultMat;
    Transform mWheelTransform;
    private byte mPrizeIdx;
    private bool mIsRunning;
    private GameObject mTotalMat_Bar;
    public GameObject TotalMat_Bar {
        get { return mTotalMat_Bar; }
        set { SetMatBar(value); }
    }

    void Awake() {
        mUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);

    }

    void OnDestroy() {
        mSlotWheel = null;
        mBaseMat_D = null;
        mResultMat = null;
        mOldResultNear = null;
    }

    void Start() {

    }

    // Update is called once per frame
    void Update() {
        DoRunning(Time.deltaTime);
    }

    IEnumerator Init() {
        yield break;
    }

    void SetMatBar(GameObject vMat_Bar) {
        SetMat(vMat_Bar);
    }

    void SetMat(GameObject vMat_Bar) {
        // Null input leaves every field as it was, so the arrays and transform stay unset.
        if (vMat_Bar == null)
            return;

        mDeltaTime = 0f;

        mWheelStage = 0;
        MAct = 0f;
        mMemPos = 0;
        mWheelPos = 0f;
        mOldWheelPos = 0f;
        mOldResult = 0;
        mFruitOnOff = 0;

        mQuate = Quaternion.identity;

        mOldResultNear = new byte[2];
        mWheelVal = new byte[mMaterialMaxCount];
        mResultMat = new Material[mMaterialMaxCount];
        mBaseMat_D = new Material[mMaterialMaxCount];
        mBaseMat_H = new Material[mMaterialMaxCount];
        
        mBarDelayTime = 0f;

        mWheelMesh = GetComponent<MeshRenderer>();
        mWheelTransform = transform;

        // For each index j, the last material whose name contains the j-th fragment wins; an index
        // with no match stays null.
        int length = vMat_Bar.GetComponent<Renderer>().materials.Length;
        mMat_Bar = new Material[length];
        for (int i = 0; i < length; i++) {
            for (int j = 0; j < mMaterialMaxCount; j++) {
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[0][j])) {
                    mBaseMat_D[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[1][j])) {
                    mBaseMat_H[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                }                
            }
        }
        GetComponent<Renderer>().materials = mBaseMat_D;
        // With no values to keep, this deals each symbol from 1 to 21 to exactly one face.
        RandomSlotNdx(0, 0, 0);
        
        // Faces 2, 1 and 3 are the offsets RandomSlotNdx uses for kept values at position 0, so
        // the next spin keeps these symbols in place.
        mOldResult = mWheelVal[2];
        mOldResultNear[0] = mWheelVal[1];
        mOldResultNear[1] = mWheelVal[3];
        for (int i = 0; i < mMaterialMaxCount; i++) {
            mResultMat[i] = mBaseMat_D[mWheelVal[i] - 1];
        }        
        GetComponent<Renderer>().materials = mResultMat;
        // Same rotation the end of TickWheel computes for position 0.
        mQuate.eulerAngles = new Vector3(-90f, 0, 180);
        mWheelTransform.rotation = mQuate;        
    }

    public void DoRunning(float vDeltaTime) {     
        TickWheel(vDeltaTime);
    }
    
    private void TickWheel(float vDeltaTime) {
        if(mWheelStage != 0) {
            if(mWheelStage == 1) {
                MAct = 0;
                mWheelStage = 2;
                // Reshuffles the faces while keeping the shown symbol and its neighbours at their
                // current offsets from mWheelPos.
                RandomSlotNdx(mOldResult, mOldResultNear[0], mOldResultNear[1]);
                IsRunning = true;

                for(int i = 0; i < mMaterialMaxCount; ++i) {
                    mResultMat[i] = GetFruitMat(mWheelVal[i], 2);
                }
                    
                mWheelMesh.materials = mResultMat;
            } else if(mWheelStage == 2) {
                // For the first half second, speed ramps as 21 * t^2 faces per second, reaching
                // 5.25 at t = 0.5. After that it jumps to 21 faces per second, which is one turn
                // per second.
                MAct += vDeltaTime;
                if(MAct <= 0.5f) {
                    mWheelPos += (mMaxCount * Mathf.Pow(MAct, 2) * vDeltaTime);
                } else {
                    mWheelPos += (mMaxCount) * vDeltaTime;
                }
                
                if(MAct >= 0.5f && SendandRcv == 3 && Slot.TreasureStatus >= eTreasureStatus.rolling_End_Server_Val_Send && (int)mWheelPos != (int)mOldWheelPos) {//도약 속도가 있는 상태일때 , 0.5초 이후
                    // Dropping the fraction puts the wheel exactly on the face it has just
                    // reached.
                    mWheelPos = (int)mWheelPos;
                    // Spin time left before the stop grows by 5/21 s, five faces, per BarID; BarID
                    // 3 gives 1 + 15/21, about 1.71 s, so higher bars stop later.
                    MAct = 1 + (BarID * 5) / mMaxCount;
                    mWheelStage = 4;
                    mBarDelayTime = 0;
                }
            } else if(mWheelStage == 4) {
                // With a positive WaitTime the wheel spins on at full speed that long first;
                // otherwise it goes straight to the countdown.
                if(mWaitTime > 0) {
                    mWheelPos += mMaxCount * vDeltaTime;                    
                    mBarDelayTime += vDeltaTime;
                    if(mBarDelayTime >= mWaitTime) {
                        mWheelStage = 5;
                        
                    }
                }
                else
                    mWheelStage = 5;
            } else if(mWheelStage == 5) {
                MAct -= vDeltaTime;

                mWheelPos += mMaxCount * vDeltaTime;

                // Waiting for a boundary crossing makes mMemPos a face that has just been reached.
                if(MAct <= 0 && (int)mWheelPos != (int)mOldWheelPos) {
                    mMemPos = (int)mWheelPos;
                    mWheelStage = 6;
                }
            } else if(mWheelStage == 6) {
                MAct = 0;
                mWheelStage = 7;

                // The prize goes on face mMemPos + 4, which stage 7 brings to the +2 offset of a
                // resting wheel; mMemPos 19 puts it on face 2.
                int newPos = (mMemPos + 4) % mMaterialMaxCount;

                byte kind = BarPrizeKind;
                mResultMat = mWheelMesh.materials;
                mResultMat[newPos] = GetFruitMat(kind, 2);

                // BeforeKind is the symbol dealt to the face now at the rest offset.
                byte BeforeKind = mWheelVal[((mMemPos + 2) % mMaterialMaxCount)];
                byte ry = 0;
                // Scans symbols 1 to 21 from a random start and takes the first that is neither
                // BeforeKind nor the prize; with at most two excluded, a match is always found.
                byte ry2 = (byte)(Random.Range(0, mMaterialMaxCount));
                for(int i = 0; i < mMaterialMaxCount; ++i) {
                    ry = (byte)(((ry2 + i) % mMaterialMaxCount) + 1);
                    if(ry != BeforeKind && ry != kind) {
                        int newPos2 = ((mMemPos + 3) % mMaterialMaxCount);
                        mResultMat[(newPos2)] = GetFruitMat(ry, 2) ;
                        // Face +3 ends one face before the result after the settle, matching the
                        // Rv2 offset of the next spin.
                        mOldResultNear[0] = ry;
                        break;
                    }
                }
                ry = 0;
                ry2 = (byte)(Random.Range(0, mMaterialMaxCount));
                for(int i = 0; i < mMaterialMaxCount; ++i) {
                    ry = (byte)(((ry2 + i) % mMaterialMaxCount) + 1);
                    if(ry != BeforeKind && ry != kind) {
                        int newPos2 = ((mMemPos + 5) % mMaterialMaxCount);
                        mResultMat[(newPos2)] = GetFruitMat(ry, 2);
                        // Face +5 ends one face after the result, matching the Rv3 offset.
                        mOldResultNear[1] = ry;
                        break;
                    }
                }
                mWheelMesh.materials = mResultMat;
            } else if(mWheelStage == 7) {
                MAct += vDeltaTime;
                if(MAct >= 1) MAct = 1;
                // Eases from mMemPos to exactly mMemPos + 2 over one second on a square-root
                // curve, fast first then slowing; MAct 0.25 gives mMemPos + 1.
                mWheelPos = mMemPos + Mathf.Pow(MAct, 0.5f) * 2f;
                if(MAct >= 1) {
                    MAct = 0;
                    mWheelStage = 8;
                    // MAct is clamped to 1, so this is mMemPos + 2, which may exceed 21 until the
                    // wrap below.
                    mMemPos = (int)mWheelPos;

                    Slot.PlaySound(6);
                }
            } else if(mWheelStage == 8) {
                float limitTime = 0.1f;

                MAct += vDeltaTime;
                // Stages 8 and 9 are the bounce: about 0.02 faces forward over 0.1 s, then about
                // 0.05 back.
                mWheelPos += 0.2f * vDeltaTime;

                if(MAct > limitTime) {
                    MAct = 0;
                    mWheelStage = 9;
                }
                
            } else if(mWheelStage == 9) {
                float limitTime = 0.1f;
                
                MAct += vDeltaTime;
                mWheelPos -= 0.5f * vDeltaTime;

                if(MAct > limitTime) {
                    MAct = 0;
                    mWheelStage = 0;
                    mWheelPos = Mathf.Ceil(mWheelPos);                    
                    // Snapping to mMemPos removes the bounce so the wheel rests on a whole face.
                    mWheelPos = mMemPos;
                    mOldResult = BarPrizeKind;
                    IsRunning = false;
                  
                    // Only bar 3 reports the slot's prize count and picks the machine effect; with
                    // no symbol prize the NAMGYEJU_2 effect is used.
                    if(BarID == 3) {
                        Slot.DoSetGetCount(Slot.GetSymbolPrize);
                        if(Slot.GetSymbolPrize > 0) {
                            Slot.TreasureMachine.SetEffectByBarPrize((eTreasurePrizeKind)BarPrizeKind);
                        } else {
                            Slot.TreasureMachine.SetEffectByBarPrize(eTreasurePrizeKind.NAMGYEJU_2);
                        }
                    }
                }
            }
        }

        // One subtraction is enough while a tick moves less than a full turn, as at 21 faces per
        // second with frames under a second.
        if(mWheelPos > mMaxCount) {
            mWheelPos -= mMaxCount;
        }
        
        // Each face is 360/21, about 17.14 degrees about X, past the resting -90; position 1 gives
        // about -107.14.
        mQuate.eulerAngles = new Vector3(-90f - mWheelPos * 360 / mMaxCount, 0, 180);
        
        // mWheelTransform is set only in SetMat, so before a material source is assigned, the
        // rotation is skipped.
        if (mWheelTransform != null) {
            mWheelTransform.rotation = mQuate;
        }
        mOldWheelPos = mWheelPos;
    }

    /// <summary>
    /// Maps symbol value 1 to 21 to index value - 1 of mBaseMat_D for kind 1 or mBaseMat_H for kind
    /// 2; any other kind gives null.
    /// </summary>
    private Material GetFruitMat(byte vValue, byte vKind, byte vDiamondCount = 0) {
        switch(vKind) {
            case 1:
                   return mBaseMat_D[vValue - 1];               
            case 2:
                    return mBaseMat_H[vValue - 1];
            default:
                return null;
        }
    }
    /// <summary>
    /// Kept values Rv2, Rv and Rv3 go to faces +1, +2 and +3 from the whole current position. Each
    /// other symbol then starts at a random face and probes forward to the first free one.
    /// </summary>
    private void RandomSlotNdx(byte Rv = 0, byte Rv2 = 0, byte Rv3 = 0) {
        for(int i = 0; i < mMaterialMaxCount; ++i) {
            mWheelVal[i] = 0;
        }
        int randomV, newV;
        if(Rv != 0) {
            newV = ((int)mWheelPos + 2) % mMaterialMaxCount;
            mWheelVal[newV] = Rv;
        }
        if(Rv2 != 0) {
            int randomV2 = ((int)mWheelPos + 1) % mMaterialMaxCount;
            mWheelVal[randomV2] = Rv2;
        }

        if(Rv3 != 0) {
            int randomV3 = ((int)mWheelPos + 3) % mMaterialMaxCount;
            mWheelVal[randomV3] = Rv3;
        }

        for(int i = 0; i < mMaterialMaxCount; ++i) {
            // Only Rv is skipped while dealing; a symbol whose probe finds no free face within one
            // lap is not placed.
            if(Rv != 0 && i + 1 == Rv)
                continue;
            randomV = Random.Range(0, mMaterialMaxCount);
            for(int j = 0; j < mMaterialMaxCount; ++j) {
                newV = ((randomV + j) % mMaterialMaxCount);
                if(mWheelVal[newV] == 0) {
                    mWheelVal[newV] = (byte)(i + 1);
                    break;
                }
            }
        }
    }

    void SetSlot(OTreasureSlot vSlot) {
        mSlot = vSlot;
    }
}
