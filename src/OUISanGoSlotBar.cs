/*
 * Drives one reel of the SanGo slot as a frame-by-frame state machine. Update hands the frame time
 * to DoRunning, which runs TickWheel, or TickWheel2 when the slot is in Bonus2 mode, and both
 * switch on mWheelStage. A spin begins when WheelStage is set to run-at (1). The reel accelerates,
 * spins until at least half a second has passed and Slot.SendandRcv reads 3, snaps to a whole
 * position and runs a per-bar delay. It then writes the prize symbol onto the face that will end
 * up centred, eases two positions forward, bounces, settles and keeps the result for the next
 * spin. TotalMat_Bar must be assigned first, since SetMatBar fills the light and dark tables that
 * later steps index by symbol value minus one.
 */
using UnityEngine;
using System.Collections;

public class OUISanGoSlotBar : MonoBehaviour
{
    //==================================================
    //  private variable
    //==================================================
    private const byte c_Sangoslot_bar_stop = 0;
    /// <summary>
    /// Stage values for mWheelStage, with stop being 0 above; a normal spin goes run-at, run,
    /// stopping, throw, throw-delay, backward-go, backward, then stop, while run-stop skips
    /// straight to stopping.
    /// </summary>
    private const byte c_Sangoslot_bar_runat = 1;
    private const byte c_Sangoslot_bar_run = 2;
    private const byte c_Sangoslot_bar_runstop = 4;
    private const byte c_Sangoslot_bar_stopping = 5;
    private const byte c_Sangoslot_bar_throw = 6;
    private const byte c_Sangoslot_bar_throw_delay = 7;
    private const byte c_Sangoslot_bar_backward_go = 8;
    private const byte c_Sangoslot_bar_backward = 9;
    /// <summary>
    /// Material kinds for GetBaseMat: light reads mBaseMat_D, dark reads mBaseMat_H.
    /// </summary>
    private const byte c_Sangoslot_bar_light = 1;
    private const byte c_Sangoslot_bar_dark = 2;
    /// <summary>
    /// Symbol values that GetRandomNum compares its draws against.
    /// </summary>
    private const int c_sangoslot_sanDiamond = 8;
    private const int c_sangoslot_Spanner = 9;

    private TUI_SanGoSlot mUI = null;
    private OSanGoSlot mSlot = null;

    private int mBarID = 0;
    /// <summary>
    /// Positions per full turn: each position is 360 / 10 = 36 degrees of rotation, and mWheelPos
    /// wraps by this amount.
    /// </summary>
    private readonly float mMaxCount = 10f;                     //最多幾個轉輪
    /// <summary>
    /// Faces on the reel; sizes every per-face array and is the modulus for all face indexes.
    /// </summary>
    private readonly byte mMaterialMaxCount = 10;           //最多幾個材質
    private byte mWheelStage = 0;
    /// <summary>
    /// Per-stage timer: it counts up while spinning and in the ease and bounce stages, but counts
    /// down in stopping, where it holds the delay still left.
    /// </summary>
    private float MAct = 0f;
    /// <summary>
    /// Whole position where the reel landed; GetIndex and the throw stage derive face indexes from
    /// it.
    /// </summary>
    private int mMemPos = 0;
    private float mWheelPos = 0f;
    /// <summary>
    /// Position from the previous tick, so a stage can detect the frame in which the reel crosses
    /// into a new whole position.
    /// </summary>
    private float mOldWheelPos = 0f;
    /// <summary>
    /// Symbol value of the last landed result; the next spin pins it at the centre face, so the
    /// visible symbol does not jump when the faces are reshuffled.
    /// </summary>
    private byte mOldResult = 0;
    private Quaternion mQuate;
    /// <summary>
    /// Symbol value (1–10) dealt to each of the ten faces by RandomSlotNdx.
    /// </summary>
    private byte[] mWheelVal = null;
    private Material[] mBaseMat_D = null;
    private Material[] mBaseMat_H = null;
    private Material[] mResultMat = null;
    private Material[] mBaseWheelMat = null;
    private Material[] mWheelMat = null;
    private Transform mWheelTransform;
    private MeshRenderer mWheelMesh;
    /// <summary>
    /// Name fragments matched by SetMatBar: row 0 fills the light tables, row 1 the dark ones, and
    /// column j serves symbol value j + 1.
    /// </summary>
    private string[][] mWheelMatName = 
    {
        new string[]{"01_L", "02_L", "03_L", "04_L", "05_L", "06_L", "07_L", "08_L", "09_L", "10_L"},
        new string[]{"01_h", "02_h", "03_h", "04_h", "05_h", "06_h", "07_h", "08_h", "09_h", "10_h"}
    };
    /// <summary>
    /// In Bonus2 mode this is set when the landed symbol equals the Bonus2 prize, and it then turns
    /// later run-at and run-stop requests back into stop.
    /// </summary>
    private bool mStopRolling = false;
    private byte mBonus2Index = 0;
    private byte mBonus2StopIndex = 0;
    private bool mIsRunning = false;
    
    private byte mStage = 0;
    private bool mForceStop = false;
    
    private GameObject mTotalMat_Bar;
    #region Property
    public OSanGoSlot Slot { get { return this.mSlot; } set { SetSlot(value); } }
    public int BarID { get { return mBarID; } set { mBarID = value; } }
    public byte WheelStage { get { return mWheelStage; } set { mWheelStage = value; } }
    public float WheelPos { get { return mWheelPos; } }
    public byte MaterialMaxCount { get { return mMaterialMaxCount; } }
    public MeshRenderer WheelMesh { get { return mWheelMesh; } }
    public bool StopRolling { get { return mStopRolling; } set { mStopRolling = value; } }
    public bool IsRunning { get { return mIsRunning; } set { mIsRunning = value; } }
    public byte Stage { get { return mStage; } set { mStage = value; } }
    public byte Bonus2StopIndex { get { return mBonus2StopIndex; } set { mBonus2StopIndex = value; } }
    public bool ForceStop { get { return mForceStop; } set { mForceStop = value; } }

    public GameObject TotalMat_Bar { get { return mTotalMat_Bar; } set { SetMatBar(value); } }

    /// <summary>
    /// Linear search of the light table by exact material name; returns null when no entry matches.
    /// </summary>
    public Material GetMat(string vString)
    {
        for(int i = 0; i<mBaseMat_D.Length; i++)
        {
            if(mBaseMat_D[i].name == vString)
            {
                return mBaseMat_D[i];
            }
        }
        return null;
    }
    public Material[] GetMats()
    {
        return mBaseMat_D;
    }
    /// <summary>
    /// Face index shown at the centre: two past the landed position, wrapped. For example, mMemPos
    /// 9 gives (9 + 2) % 10 = 1.
    /// </summary>
    public int GetIndex()
    {
        return (mMemPos + 2) % MaterialMaxCount;
    }
    #endregion

    /// <summary>
    /// Allocates the per-face arrays and resets the motion state; the light and dark tables stay
    /// empty until TotalMat_Bar is assigned.
    /// </summary>
    void Awake()
    {
        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);

        Shader NewShader = Shader.Find("Unlit/Texture"); 
        transform.GetComponent<MeshRenderer>().materials[0].shader = NewShader;

        mWheelVal = new byte[mMaterialMaxCount];
        mResultMat = new Material[mMaterialMaxCount];
        mBaseMat_D = new Material[mMaterialMaxCount];
        mBaseMat_H = new Material[mMaterialMaxCount];
        mBaseWheelMat = new Material[mMaterialMaxCount];
        mWheelMat = new Material[mMaterialMaxCount];

        mWheelTransform = transform;
        mQuate = Quaternion.identity;
        mWheelMesh = GetComponent<MeshRenderer>();
        mWheelStage = c_Sangoslot_bar_stop;
        MAct = 0f;
        mMemPos = 0;
        mWheelPos = 0f;
        mOldWheelPos = 0f;
        mOldResult = 0;
        GameInfo.CoroutineMgr.StartCoroutine(Init());
    }
    void Start()
    {
    }
    void OnDestroy()
    {
        mBaseMat_D = null;
        mBaseMat_H = null;
        mResultMat = null;
        mBaseWheelMat = null;
        mWheelMat = null;
    }
    /// <summary>
    /// DoRunning reads Slot, so Slot must be assigned before the first frame.
    /// </summary>
    void Update()
    {
        DoRunning(Time.deltaTime);
    }
    IEnumerator Init()
    {
        yield break;
    }
    /// <summary>
    /// Sorts the source renderer's materials into the light and dark tables by name fragment, then
    /// deals a fresh shuffle onto the reel and turns it to position 0. A material whose name
    /// contains several fragments lands in every matching slot, and a value with no matching
    /// material leaves a null entry.
    /// </summary>
    void SetMatBar(GameObject vMat_Bar)
    {
        Shader NewShader = Shader.Find("Unlit/Texture");

        int aMaterialsLength = vMat_Bar.GetComponent<Renderer>().materials.Length;
        for (int i = 0; i < aMaterialsLength; i++)
        {
            for (int j = 0; j < mMaterialMaxCount; j++)
            {
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[0][j]))
                    mBaseMat_D[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[0][j]))
                    mBaseWheelMat[j] = vMat_Bar.GetComponent<Renderer>().materials[i];

                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[1][j]))
                    mBaseMat_H[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
                if (vMat_Bar.GetComponent<Renderer>().materials[i].name.Contains(mWheelMatName[1][j]))
                    mWheelMat[j] = vMat_Bar.GetComponent<Renderer>().materials[i];
            }
        }

        GetComponent<Renderer>().materials = mBaseMat_D;

        // Rv 0 means no pinned value, so all ten values are placed at random; the value on face 2,
        // the centre face for position 0, becomes the first mOldResult.
        RandomSlotNdx(0);
        mOldResult = mWheelVal[2];
        for (int i = 0; i < mMaterialMaxCount; i++)
        {
            mResultMat[i] = mBaseMat_D[mWheelVal[i] - 1];
        }
        GetComponent<Renderer>().materials = mResultMat;

        // -126 degrees on X is the rotation for position 0; the tick methods subtract 36 degrees
        // per position from it.
        mQuate.eulerAngles = new Vector3(-126f, 0f, 180f);
        mWheelTransform.rotation = mQuate;

        mStopRolling = false;
    }

    public void DoRunning(float vDeltaTime)
    {
        if (this.Slot.SanGoGameKind == eSanGoGameKind.FGMKind_Bonus2Mode)
        {
            TickWheel2(vDeltaTime);
        }
        else
        {
            TickWheel(vDeltaTime);
        }
    }

    #region private void Stop/TickWheel

    /// <summary>
    /// Advances the reel by one frame in normal play, then wraps mWheelPos and turns it into a
    /// rotation.
    /// </summary>
    void TickWheel(float vDeltaTime)
    {
        if (mWheelStage == c_Sangoslot_bar_stop)
        {
            //停止
        }
        else if (mWheelStage == c_Sangoslot_bar_runat)
        {
            //do run
            MAct = 0f;
            mWheelStage = c_Sangoslot_bar_run;
            // Reshuffles the faces around the previous result, which stays on the face that is
            // centred now.
            RandomSlotNdx(mOldResult);
            IsRunning = true;

            for (int i = 0; i < mMaterialMaxCount; i++)
            {
                mResultMat[i] = GetBaseMat(mWheelVal[i]);
            }        
            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == c_Sangoslot_bar_run)
        {
            //運轉中

            MAct += vDeltaTime;
            // Accelerates for the first half second at 10·t² positions per second (2.5 at t =
            // 0.5), then spins at a constant 10 per second.
            if (MAct <= 0.5f)
            {
                mWheelPos += (mMaxCount * (Mathf.Pow(MAct, 2f)) * vDeltaTime);
            }
            else
            {
                mWheelPos += mMaxCount * vDeltaTime;
            }
            // Stopping waits for the frame that crosses a whole position, so snapping down to that
            // integer moves the reel back by less than one frame's travel.
            if (MAct >= 0.5f && this.Slot.SendandRcv == 3)
            {
				if ( (int)mWheelPos != (int)mOldWheelPos){ 
			       mWheelPos = (int)mWheelPos;
                   // Per-bar delay, so the reels land one after another: BarID 3 gives 1 + 15 / 10
                   // = 2.5 seconds, about 25 more positions at 10 per second; BarID * 5 is integer
                   // math and the division is float.
                   MAct = (1f + BarID *  5 / mMaxCount);
                   mWheelStage = c_Sangoslot_bar_stopping;
                }
    		}
        }
        else if (mWheelStage == c_Sangoslot_bar_runstop)
        {
            MAct = 0f;
            mWheelStage = c_Sangoslot_bar_stopping;
        }
        else if (mWheelStage == c_Sangoslot_bar_stopping)
        {
            MAct -= vDeltaTime;
            mWheelPos += mMaxCount * vDeltaTime;
            // Lands on the first whole-position crossing after the delay has run out.
            if (MAct <= 0f && (int)mWheelPos != (int)mOldWheelPos)
            {
                mMemPos = (int)mWheelPos;
                mWheelStage = c_Sangoslot_bar_throw;
            }
        }
        else if (mWheelStage == c_Sangoslot_bar_throw)
        {
            MAct = 0f;
            mWheelStage = c_Sangoslot_bar_throw_delay;

            // The throw-delay stage adds two positions and GetIndex adds two more, so mMemPos + 4
            // is the face that ends up centred and gets the prize symbol.
            int aDiamondPos = (mMemPos + 4) % mMaterialMaxCount;
            // BarID is a 1-based index into the lottery results.
            byte aLOLValue = mSlot.PrizeData.Lottery[BarID - 1];

            // Starts from the materials now on the mesh, so only the prize face and its neighbour
            // change.
            mResultMat = mWheelMesh.materials;
            mResultMat[aDiamondPos] = GetBaseMat(aLOLValue);

            // Symbol value that mWheelVal assigns to the face centred before the throw.
            byte aP1 = mWheelVal[(mMemPos + 2) % mMaterialMaxCount];
            byte aP2 = 0;

            // Random.Range with int bounds excludes the upper one, so the start is 1–9; the loop
            // then steps through all ten values, so a filler that differs from both aP1 and the
            // prize is always found.
            byte aRandom = (byte)UnityEngine.Random.Range(1, mMaterialMaxCount);

            for (int i = 0; i < mMaterialMaxCount; i++)
            {
                aP2 = (byte)((aRandom + i) % mMaterialMaxCount + 1);

                if (aP2 != aP1 && aP2 != aLOLValue)
                {
                    // The face next to the prize face gets the filler symbol.
                    int bBigPos = (mMemPos + 3) % mMaterialMaxCount;
                    mResultMat[bBigPos] = GetBaseMat(aP2);
                    break;
                }
            }
            
            mWheelMesh.materials = mResultMat; 
        }
        else if (mWheelStage == c_Sangoslot_bar_throw_delay)
        {
            // Half-second ease: MAct reaches 1 after 0.5 s, and the square root gives a fast
            // start, so the position ends exactly two past mMemPos.
            MAct += vDeltaTime * 2;
            if (MAct >= 1f)
            {
                MAct = 1f;
            }
            mWheelPos = mMemPos + (Mathf.Pow(MAct, 0.5f) * 2);
            if (MAct >= 1f)
            {
                MAct = 0f;
                mWheelStage = c_Sangoslot_bar_backward_go;
                // mMemPos now holds the landed position, two further on, so GetIndex points at the
                // prize face.
                mMemPos = (int)mWheelPos;
            }
        }
        else if (mWheelStage == c_Sangoslot_bar_backward_go)
        {
            // Small overshoot of about 0.02 positions forward over 0.1 s.
            float aTime = 0.1f;
            MAct += vDeltaTime;
            mWheelPos += 0.2f * vDeltaTime;
            if (MAct > aTime)
            {
                MAct = 0f;
                mWheelStage = c_Sangoslot_bar_backward;
            }
        }
        else if (mWheelStage == c_Sangoslot_bar_backward)
        {
            // Then about 0.05 positions back over 0.1 s, after which the reel is snapped to
            // mMemPos.
            float aTime = 0.1f;
            MAct += vDeltaTime;
            mWheelPos -= 0.5f * vDeltaTime;
            if (MAct > aTime)
            {
                MAct = 0f;
                mWheelStage = c_Sangoslot_bar_stop;

                mWheelPos = Mathf.Ceil(mWheelPos);
                mWheelPos = mMemPos;
                // Kept so the next spin holds this symbol on the centre face.
                mOldResult = mSlot.PrizeData.Lottery[BarID - 1];

                // The landing of bar 15 moves the slot into BALANCE.
                if (mBarID == 15)
                {
                    Slot.SanGoStatus = eSanGoStatus.BALANCE;
                }

                mWheelMat = mWheelMesh.materials;
                IsRunning = false;
            }
        }

        // A single subtraction keeps the position within 0 to 10 as long as one frame adds less
        // than 10.
        if (mWheelPos > mMaxCount)
        {
            mWheelPos -= mMaxCount;
        }

        // For example, position 2.5 gives X = -126 - 90 = -216 degrees.
        mQuate.eulerAngles = new Vector3(-126f - (mWheelPos * 360f / mMaxCount), 0f, 180f);
        transform.rotation = mQuate;

        mOldWheelPos = mWheelPos;
    }

    /// <summary>
    /// Same reel stages as TickWheel, for Bonus2 mode. Here mStopRolling can cancel a spin, the
    /// landing delay uses Bonus2StopIndex instead of BarID, and a nonzero mStage forces the Bonus2
    /// prize. The ease also lasts a full second, and landing calls Slot.CheckBonus2Status.
    /// </summary>
    void TickWheel2(float vDeltaTime)
    {
        if (mWheelStage == c_Sangoslot_bar_stop)
        {
            //停止
        }
        else if (mWheelStage == c_Sangoslot_bar_runat)
        {
            // Once the prize has landed, a start request drops back to stop without spinning.
            if (mStopRolling == true)
            {
                mWheelStage = 0;
                return;
            }

            //do run
            MAct = 0f;
            mWheelStage = c_Sangoslot_bar_run;
            RandomSlotNdx(mOldResult);
            IsRunning = true;

            for (int i = 0; i < mMaterialMaxCount; i++)
            {
                mResultMat[i] = GetBaseMat(mWheelVal[i]);
            }
            mWheelMesh.materials = mResultMat;
        }
        else if (mWheelStage == c_Sangoslot_bar_run)
        {
            //運轉中

            MAct += vDeltaTime;
            if (MAct <= 0.5f)
            {
                mWheelPos += (mMaxCount * (Mathf.Pow(MAct, 2f)) * vDeltaTime);
            }
            else
            {
                mWheelPos += mMaxCount * vDeltaTime;
            }

            if (MAct >= 0.5f && this.Slot.SendandRcv == 3)
            {
			    if ( (int)mWheelPos != (int)mOldWheelPos)
                {				
		            mWheelPos = (int)mWheelPos;
                    // For example, Bonus2StopIndex 2 gives 1 + 10 / 10 = 2 seconds of delay.
                    MAct = (1f + Bonus2StopIndex * 5 / mMaxCount);
                    mWheelStage = c_Sangoslot_bar_stopping;
                }
		    }
        }
        else if (mWheelStage == c_Sangoslot_bar_runstop)
        {
            // A run-stop request after the prize has landed and the reel is idle returns to stop
            // instead of running the landing stages.
            if (mStopRolling == true && IsRunning == false)
            {
                mWheelStage = 0;
                return;
            }

            MAct = 0f;
            mWheelStage = c_Sangoslot_bar_stopping;
        }
        else if (mWheelStage == c_Sangoslot_bar_stopping)
        {
            MAct -= vDeltaTime;
            mWheelPos += mMaxCount * vDeltaTime;
            if (MAct <= 0f && (int)mWheelPos != (int)mOldWheelPos)
            {
                mMemPos = (int)mWheelPos;
                mWheelStage = c_Sangoslot_bar_throw;
            }
        }
        else if (mWheelStage == c_Sangoslot_bar_throw)
        {
            MAct = 0f;
            mWheelStage = c_Sangoslot_bar_throw_delay;
            
            int aDiamondPos = (mMemPos + 4) % mMaterialMaxCount;
            // Bonus2Prize is 0-based, hence the + 1; with mStage 0 the lottery result for this bar
            // is used instead.
            if (mStage != 0)
            {
                mBonus2Index = (byte)(mSlot.Bonus2.Bonus2Prize + 1);
            }
            else 
            {
                mBonus2Index = mSlot.PrizeData.Lottery[BarID - 1];
            }
            
            byte aLOLValue = mBonus2Index;

            mResultMat = mWheelMesh.materials;
            mResultMat[aDiamondPos] = GetBaseMat(aLOLValue);
            
            byte aP1 = mWheelVal[(mMemPos + 2) % mMaterialMaxCount];
            byte aP2 = 0;

            byte aRandom = (byte)UnityEngine.Random.Range(1, mMaterialMaxCount);

            for (int i = 0; i < mMaterialMaxCount; i++)
            {
                aP2 = (byte)((aRandom + i) % mMaterialMaxCount + 1);

                if (aP2 != aP1 && aP2 != aLOLValue)
                {
                    int bBigPos = (mMemPos + 3) % mMaterialMaxCount;
                    mResultMat[bBigPos] = GetBaseMat(aP2);
                    break;
                }
            }
            
            mWheelMesh.materials = mResultMat;

            // Landing on the prize sets mStopRolling, which blocks later spins in this mode.
            if (mBonus2Index == mSlot.Bonus2.Bonus2Prize + 1)
            {
                mStopRolling = true;
            }
        }
        else if (mWheelStage == c_Sangoslot_bar_throw_delay)
        {
            // MAct grows at 1 per second here rather than 2, so the ease takes one second.
            MAct += vDeltaTime;
            if (MAct >= 1f)
            {
                MAct = 1f;
            }
            mWheelPos = mMemPos + (Mathf.Pow(MAct, 0.5f) * 2);
            if (MAct >= 1f)
            {
                MAct = 0f;
                mWheelStage = c_Sangoslot_bar_backward_go;
                mMemPos = (int)mWheelPos;
            }
        }
        else if (mWheelStage == c_Sangoslot_bar_backward_go)
        {
            float aTime = 0.1f;
            MAct += vDeltaTime;
            mWheelPos += 0.2f * vDeltaTime;
            if (MAct > aTime)
            {
                MAct = 0f;
                mWheelStage = c_Sangoslot_bar_backward;
            }
        }
        else if (mWheelStage == c_Sangoslot_bar_backward)
        {
            float aTime = 0.1f;
            MAct += vDeltaTime;
            mWheelPos -= 0.5f * vDeltaTime;
            if (MAct > aTime)
            {
                MAct = 0f;
                mWheelStage = c_Sangoslot_bar_stop;

                mWheelPos = Mathf.Ceil(mWheelPos);
                mWheelPos = mMemPos;
                mOldResult = mBonus2Index;

                mWheelMat = mWheelMesh.materials;
                // mStage is cleared, so the next throw uses the lottery result unless mStage is
                // set again.
                mStage = 0;
                IsRunning = false;
                Slot.CheckBonus2Status();
            }
        }

        if (mWheelPos > mMaxCount)
        {
            mWheelPos -= mMaxCount;
        }

        mQuate.eulerAngles = new Vector3(-126f - (mWheelPos * 360f / mMaxCount), 0f, 180f);
        transform.rotation = mQuate;

        mOldWheelPos = mWheelPos;
    }
    #endregion

    #region private void RandomSlotNdx/GetBaseMat/SetSlot
    /// <summary>
    /// Fills mWheelVal with each value 1–10 exactly once. A nonzero Rv is placed first, on the face
    /// centred for the current position; every other value starts at a random face and probes
    /// forward to the next empty one. For example, mWheelPos 7 and Rv 4 put 4 on face (7 + 2) % 10
    /// = 9.
    /// </summary>
    void RandomSlotNdx(byte Rv = 0)
    {
        for (int i = 0; i < mMaterialMaxCount; i++)
        {	
            mWheelVal[i] = 0;
        }

        int aMemindex;
        int aindex;
         
        if ( Rv != 0)
        {      
            aindex =(int)((((byte)mWheelPos) + 2)%mMaterialMaxCount);
            mWheelVal[aindex] = Rv;
        }

        for (int i = 0; i < mMaterialMaxCount; i++)
        {	
            // Skips Rv so that it is not placed twice.
            if( Rv != 0 && i+1 == Rv)
            {
                continue;
            }
            else
            {
                aMemindex = UnityEngine.Random.Range(0, mMaterialMaxCount);
                for (int j = 0; j < mMaterialMaxCount; j++)
                {                    
                    aindex = (aMemindex + j) % mMaterialMaxCount;
                    if (mWheelVal[aindex] == 0)
                    {
                        mWheelVal[aindex] = (byte)(i + 1);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps a 1-based symbol value (1–10) to its light or dark material; any other kind returns
    /// null.
    /// </summary>
    private Material GetBaseMat(byte vValue, byte vKind = c_Sangoslot_bar_light, byte vDiamondCount = 0)
    {
        switch (vKind)
        {
            case c_Sangoslot_bar_light:
                return mBaseMat_D[vValue -1];
            case c_Sangoslot_bar_dark:
                return mBaseMat_H[vValue - 1];
            default:
                break;
        }
        return null;
    }
    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }
    #endregion
    /// <summary>
    /// Replaces the material on the centred face with the light material for symbol vIndex (1–10)
    /// and writes the array back to the mesh.
    /// </summary>
    public void SetMaterial(byte vIndex)
    {
        mWheelMat = mWheelMesh.materials;
        mWheelMat[GetIndex()] = mBaseWheelMat[vIndex - 1];
        mWheelMesh.materials = mWheelMat;
    }
    /// <summary>
    /// Same as SetMaterial, but with the dark material for the symbol.
    /// </summary>
    public void SetMaterialDark(byte vIndex)
    {
        mWheelMat = mWheelMesh.materials;
        mWheelMat[GetIndex()] = mBaseMat_H[vIndex - 1];
        mWheelMesh.materials = mWheelMat;
    }

    /// <summary>
    /// Returns the Bonus2 prize value when a draw from 0–99 is above 50 (49 chances in 100);
    /// otherwise it returns a value from GetRandomNum.
    /// </summary>
    private byte SetBonus2Prize()
    {
        int aPercent = UnityEngine.Random.Range(0, 100);
        if (aPercent > 50)
        {
            return (byte)(mSlot.Bonus2.Bonus2Prize + 1);
        }
        return GetRandomNum();
    }

    /// <summary>
    /// Reports whether the Bonus2 prize has landed and set mStopRolling.
    /// </summary>
    public bool CheckBonus2Pirze()
    {
        return mStopRolling;
    }

    /// <summary>
    /// Draws with Random.Range(1, 8), which yields values from 1 to 7.
    /// </summary>
    private byte GetRandomNum()
    {
        int rand = -1;

        while (rand == -1)
        {
            int tmprand = UnityEngine.Random.Range(1, 8);

            if (tmprand != mSlot.Bonus2.Bonus2Prize + 1 || (tmprand != c_sangoslot_sanDiamond && tmprand != c_sangoslot_Spanner))
            {
                rand = tmprand;
            }
        }
        return (byte)rand;
    }
}
