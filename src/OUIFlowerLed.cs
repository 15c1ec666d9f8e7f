/*
 * Drives a strip of nine LEDs and a blinking LED number on the flower slot UI from one LED status
 * record, checked again every frame. Awake finds and hides the LED objects, and Start parks the
 * status on the "no LED" index 99. Each Update first lets a set power flag toggle loop mode, then
 * counts down the play time, cycles the loop LEDs while looping, advances the blink timers, and
 * finally starts the next animation once the current one has finished. PlayAnimation turns every
 * LED off before lighting one, so this class keeps at most one LED lit.
 */
using UnityEngine;

public class OUIFlowerLed : MonoBehaviour
{
    /// <summary>
    /// Size of the LED array, filled from LED1 to LED9, so any index passed to PlayAnimation must
    /// be 0 to 8, or negative or 99 to mean none.
    /// </summary>
    private readonly byte MAX_LEDNUM = 9;
    private TUI_FlowerSlot mUI;
    private OFlowerSlot mSlot;
    private OUIFlowerMachine mMachine;
    private eFlowerLED mFlowerLed;
    private rFlowerLEDStatus mLEDStatus;
    private UISprite mLEDNum;

    private GameObject[] mLEDObj;
    /// <summary>
    /// The LED that OnUpdateLED blinks on the action timer; only the two bird LEDs set it, and
    /// every PlayAnimation call clears it first.
    /// </summary>
    private GameObject mActionObj;
    private GameObject mLEDnumObj;

    int NowLEDIdx;

    public OFlowerSlot Slot { get { return mSlot; } set { SetSlot(value); } }
    public eFlowerLED FlowerLed { get { return mFlowerLed; } set { mFlowerLed = value; } }
    public rFlowerLEDStatus LEDStatus { get { return mLEDStatus; } set { SetLEDStatus(value); } }
    int mLEDIdx = -1;
    public int LEDIdx { get { return mLEDIdx; } set { mLEDIdx = value; } }

    bool mIsFinish = false;
    public bool IsFinish { get { return mIsFinish; } set { mIsFinish = value; } }

    //LED 깜빡임 시간
    float mWaitTime = 0.5f;

    //LED 번호 깜빡임 제한 시간
    float mLEDTIME = -0.25f;
    /// <summary>
    /// After the 0.8 s on phase, mLedActionTIme keeps falling and is reset only once it drops below
    /// this value, so -0.25 keeps the action LED off for about 0.25 s per cycle.
    /// </summary>
    public float LEDTIME { get { return mLEDTIME; } set { mLEDTIME = value; } }


    //실행시간
    float mLedActionTIme = 0.8f;
    public float LedActionTIme { get { return mLedActionTIme; } set { mLedActionTIme = value; } }

    string SpriteName = "A01";
    string SpriteName2 = "A02";

    float mPlayTime = 0f;
    /// <summary>
    /// Time left on the current animation; when it reaches zero, Update sets IsFinish, which lets
    /// OnUpdateChangeLED start the next one.
    /// </summary>
    public float PlayTime { get { return mPlayTime; } set { mPlayTime = value; } }

    bool mIsLoop = false;
    public bool IsLoop { get { return mIsLoop; } set { SetLoop(value); } }

    /// <summary>
    /// Steps 0, 1, 2 and wraps, choosing LEDs 6 to 8 in BigBonus loop mode.
    /// </summary>
    byte mLoopIndex = 0;
    public byte LoopIndex { get { return mLoopIndex; } set { mLoopIndex = value; } }

    bool mIsPowerSet = false;
    public bool IsPowerSet { get{return mIsPowerSet;} set{mIsPowerSet = value;}}
    


    void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as  TUI_FlowerSlot;
        mLEDObj = new GameObject[(int)MAX_LEDNUM];
        for (int i = 0; i < MAX_LEDNUM; i++)
        {
            // Hierarchy names start at 1, so array slot i holds LED(i+1).
            mLEDObj[i] = mUI.FindChild("Panel_FlowerSlot/UI/F_L/LED" + (i + 1)).gameObject;
            mLEDObj[i].SetActive(false);
        }
        mLEDNum = mUI.FindChild("Panel_FlowerSlot/UI/F_L/LEDNUM/A01").gameObject.GetComponent<UISprite>();
        mLEDnumObj = mUI.FindChild("Panel_FlowerSlot/UI/F_L/LEDNUM").gameObject;
        mLEDnumObj.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        mIsFinish = true;
        // Index 99 is ignored by PlayAnimation, so nothing lights until a real status arrives.
        mLEDStatus = new rFlowerLEDStatus(99, 0, false);   
    }

    // Update is called once per frame
    void Update()
    {
        // Status must be handled first: OnUpdateStatus reads the power flag before OnUpdataLoopLED
        // clears it, otherwise a request to stop looping would be lost.
        OnUpdateStatus();
        if (mPlayTime > 0)
        {
            mIsFinish = false;
            mPlayTime -= Time.deltaTime;
        }
        else
        {
            mIsFinish = true;
        }
        if (IsLoop)
            OnUpdataLoopLED();
        OnUpdateLED();
        OnUpdateChangeLED();
    }

    private void OnUpdateStatus()
    {
        // A set power flag is a one-shot toggle: it stops loop mode if it is running, which hides
        // the number and all LEDs through SetLoop, or starts it otherwise, and is cleared in both
        // cases.
        if (mLEDStatus.IsPowerSet == true)
        {
            if(IsLoop == true)
            {
               IsLoop = false;
                mIsFinish = true;
                mLEDStatus.IsPowerSet = false;
            }
            else
            {
                mLEDStatus.IsPowerSet = false;
                IsLoop = true;
            }           
        }
    }

    private void OnUpdataLoopLED()
    {
        // Runs every frame while looping, so the loop index moves each frame; in BigBonus loop
        // index 2 gives LED 8, and every other mode uses LED 8. The new index only plays once
        // OnUpdateChangeLED sees the previous play time finished.
        byte Index = mLoopIndex;
        mLoopIndex++;
        if(mLoopIndex > 2)
            mLoopIndex = 0;
        if (Slot.NowMode != eFlowerGameKind.FGMKind_BigBonus)
            mLEDStatus.Index = 8;
        else
            mLEDStatus.Index = (byte)(Index + 6);

        mLEDStatus.PlayerTime = Const_Flower.mLEDPlayTime[mLEDStatus.Index];
        mLEDStatus.IsPowerSet = false;
        return;
    }
    private void OnUpdateChangeLED()
    {
        // Only LED 5, or any game mode other than General and FreeSpin, starts animations here; a
        // power-set status plays at once, otherwise playback waits for IsFinish.
        if (mLEDStatus.Index == 5 || (mSlot.GameMode != eFlowerGameKind.FGMKind_General && mSlot.GameMode != eFlowerGameKind.FGMKind_FreeSpin))
        {
            if (mLEDStatus.IsPowerSet == true)
            {
                NowLEDIdx = mLEDStatus.Index;
                PlayTime = mLEDStatus.PlayerTime;
                PlayAnimation(NowLEDIdx);
            }
            else if (mIsFinish == true)
            {
                NowLEDIdx = mLEDStatus.Index;
                PlayTime = mLEDStatus.PlayerTime;
                mIsFinish = false;
                PlayAnimation(NowLEDIdx);
            }
        }
    }
    private void OnUpdateLED()
    {
        mWaitTime -= Time.deltaTime;
        if (mWaitTime <= 0)
        {
            // The number sprite swaps between A01 and A02 every 0.5 s, but only while the number
            // object is shown, which is loop mode.
            if (mLEDnumObj.activeSelf == true)
            {
                if (mLEDNum.spriteName == SpriteName)
                    mLEDNum.spriteName = SpriteName2;
                else
                    mLEDNum.spriteName = SpriteName;
            }
            mWaitTime = 0.5f;
        }

        if (mActionObj != null)
        {
            // Example: starting at 0.8, the action LED stays on for 0.8 s, then off until the
            // timer passes -0.25, then resets, for a cycle of about 1.05 s.
            mLedActionTIme -= Time.deltaTime;
            if (mLedActionTIme >= 0)
                mActionObj.SetActive(true);
            else
            {
                if (mActionObj != null)
                    mActionObj.SetActive(false);

                if (mLedActionTIme < mLEDTIME)
                    mLedActionTIme = 0.8f;
            }
        }
    }

    private void SetSlot(OFlowerSlot vSlot)
    {
        mSlot = vSlot;
    }
    private void SetLoop(bool vIsLoop)
    {
        mIsLoop = vIsLoop;
        mLEDnumObj.SetActive(mIsLoop);
        if(!mIsLoop)
            SetLEDInit();
    }

    public void SetLEDInit()
    {
        for(int i = 0; i < (int)MAX_LEDNUM; i++) 
            mLEDObj[i].SetActive(false);
    }
    private void SetLEDStatus(rFlowerLEDStatus vStatus)
    {
        // Fields are copied into the existing status and the index plays at once; a true
        // IsPowerSet copied here also toggles loop mode in the next Update.
        mLEDStatus.Index = vStatus.Index;
        mLEDStatus.PlayerTime = vStatus.PlayerTime;
        mLEDStatus.IsPowerSet = vStatus.IsPowerSet;
        PlayAnimation(mLEDStatus.Index);
    }

    public void PlayAnimation(int vIdx)
    {
        SetLEDInit();
        mActionObj = null;
        if (vIdx < 0 || vIdx == 99)
            return;
        mLEDObj[vIdx].SetActive(true);
        switch (vIdx)
        {
            // Bird LEDs become the action object so OnUpdateLED blinks them; the leaf LEDs listed
            // next just stay lit.
            case (int)eFlowerLED.eLED_BIRD_ONETWO:
                mActionObj = mLEDObj[vIdx]; break;
            case (int)eFlowerLED.eLED_BIRD_THREEFOUR:
                mActionObj = mLEDObj[vIdx]; break;
            case (int)eFlowerLED.eLED_FLOWER_LEAF_FIVE:
            case (int)eFlowerLED.eLED_FLOWER_LEAF_SIX:
            case (int)eFlowerLED.eLED_FLOWER_LEAF_HALF_FIVE:
            case (int)eFlowerLED.eLED_FLOWER_LEAF_HALF_SIX:
            case (int)eFlowerLED.eLED_FLOWER_LEAF_HALF_SEVEN:
                break;
            case (int)eFlowerLED.eLED_FLOWER_LEAF_FIVE_1:
                // Both FIVE variants jump to a start x and slide left with NGUI TweenPosition,
                // over 3 s here and 6 s below.
                mLEDObj[vIdx].transform.localPosition = new Vector3(170,38);
                TweenPosition.Begin(mLEDObj[vIdx],3,new Vector3(-180,38));
                break;
            case (int)eFlowerLED.eLED_FLOWER_LEAF_FIVE_2:
                mLEDObj[vIdx].transform.localPosition = new Vector3(536, 38);
                TweenPosition.Begin(mLEDObj[vIdx], 6, new Vector3(-540, 38));
                break;
        }
    }
}
