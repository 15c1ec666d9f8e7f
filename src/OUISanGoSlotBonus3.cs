/*
 * Runs a third bonus round with two concentric spinning dials and a moving target over a city wall
 * that has hit points. SetStopZone draws random stop angles for each dial from the CyclePosition
 * ranges. Update spins each dial until its angle is within a tolerance of its stop angle, and once
 * both rest while mAtkStage is active it starts DoDamage once. DoDamage adjusts the remaining
 * attacks, counts up the money, plays an effect, removes a wall point and may wait for the slot's
 * lottery payout, then ends the round or sets StageOver. The target hops separately through
 * TargetMoving, MoveTarget and CheckNeedStop; InitBonus needs the UI objects that Start looks up.
 */
using UnityEngine;
using System.Collections;

public class OUISanGoSlotBonus3 : MonoBehaviour
{
    private TUI_SanGoSlot       mUI;
    private OSanGoSlot          mSlot;                          //反射Bomus2  的主程式
    private Transform           mRollingBig;                    //外層指標
    private Transform           mRollingSmall;                  //內層指標
    private GameObject          mBonus3;                        //Bonus3  的Object 裝載  （新手教學時會用上）
    private GameObject          mTarget;                        //靶子Object 
    private GameObject[]        mAtkEffect;                     //攻擊類型        （蒐集 頎長 、魚雷 、火箭、大砲）
    private UISprite            mHp;                            //城牆Hp
    private OUINum              mTotalTime;                     //剩餘轟炸次數    
    private UILabel             mGetMoneyLabel;                 //拿到的錢的Label
    private byte                mTargetStage;                   //1=剛開始Target 移動 2=停止移動 0=不能移動
    private byte                mAtkStage;                      //1=剛開始攻擊 2=持續攻擊 0=停止攻擊
    private byte                mAtkKind;                       //1 2 3 4 分別代表 飛船 、魚雷 、火箭 、大砲
    private byte                mCityStage;                     //0=50% 以下   1=25%以下   2=0%
    /// <summary>
    /// Counts the target hops left before it stops. A value of 1 with Bonus3Lottory sends the last
    /// hop to a fixed spot, and CheckNeedStop resets the count to 3 after it reaches 0.
    /// </summary>
    private byte                mMineMoveTime = 3;
    /// <summary>
    /// Stored as a byte, so the additions in DoDamage wrap at 256.
    /// </summary>
    private byte                mAtkTime = 10;                  //可攻擊次數
    /// <summary>
    /// The full wall value. The bar fill is mTotalHp divided by this, for example 15 / 30 = 0.5.
    /// </summary>
    private float               mMAXCITYHP = 30;
    private float               mTotalHp = 30;                  //城牆可以被攻擊的次數
    private float               mOutCycleStop;                  //外層轉盤最後會停止的角度
    private float               mInCycleStop;                   //內層轉盤最後會停止的角度
    /// <summary>
    /// While this is positive, CheckStop reports both dials as still turning. SetStopZone sets it
    /// to 2, so the dials spin for at least two seconds.
    /// </summary>
    private float               mStopTime = 5;                  //攻擊判定冷卻時間
    /// <summary>
    /// Rotation in degrees per second. The outer dial turns positive on z and the inner dial turns
    /// negative.
    /// </summary>
    private int                 mSpeed = 500;                   //轉盤轉動速度
    private int                 mNowGetmoney;                   //當前獲取金額
    private int                 mAtkGetMoney;                   //攻擊回來的金錢數                 
    private int                 mGetTime;                       //獲取轉動次數
    private bool                mStageOver;                     //回合是否結束
    private bool                mBonus3Lottory;                 //是否有裕台特效  (第一回合)
    private bool                mLottoryEffect;                 //是否有裕台特效charge    (其他回合)
    private byte                mBonus3Conut;                   //懸賞3 的轟炸次數記錄

    public string[]             InString = new string[]{"汽油桶", "石頭", "拖鞋", "手榴彈"};         //Test

    /// <summary>
    /// Each row is a [first, second] angle range passed to Random.Range. Outer stops use rows 0 to
    /// 3, selected by the spin count. Inner stops use the later rows.
    /// </summary>
    public float[][] CyclePosition = new float[][] { new float[] {320, 260},        //汽油桶
                                                     new float[] {150, 220},        //石頭
                                                     new float[] {90, 65},          //拖鞋
                                                     new float[] {18, 10},          //角色本身X軸+-10度
                                                     new float[] {250, 300},        //手榴彈範圍
                                                     new float[] {10, 350},         //裕台           (230度以上 以及 125度以下)
                                                     new float[] {100, 65},         //手榴彈
                                                     new float[] {165, 200} };      //角色本身Y軸+-10度


    //=============屬性============
    public OSanGoSlot Slot
    {
        set
        {
            SetSlot(value);
        }
        get
        {
            return mSlot;
        }
    }

    public OUINum TotalTime
    {
        get
        {
            return mTotalTime;
        }
    }

    public byte AtkStage
    {
        get
        {
            return mAtkStage;
        }
        set
        {
            mAtkStage= value;
        }
    }

    public byte TargetStage
    {
        set
        {
            SetStage(value);
        }
        get
        {
            return mTargetStage;
        }
    }

    public byte AtkTime
    {
        get
        {
            return mAtkTime;
        }
    }

    public int NowGetmoney
    {
        set
        {
            mNowGetmoney = value;
        }
        get
        {
            return mNowGetmoney;
        }
    }

    public int AtkGetMoney
    {
        get
        {
            return mAtkGetMoney;
        }
        set
        {
            mAtkGetMoney= value;
        }
    }

    public float TotalHp
    {
        get
        {
            return mTotalHp;
        }
    }

    public bool StageOver
    {
        get
        {
            return mStageOver;
        }
        set
        {
            mStageOver= value;
        }
    }

    public bool Bonus3Lottory
    {
        get
        {
            return mBonus3Lottory;
        }
        set
        {
            mBonus3Lottory = value;
        }
    }

    public bool LottoryEffect
    {
        get
        {
            return mLottoryEffect;
        }
        set
        {
            mLottoryEffect = value;
        }
    }

    public byte Bonus3Conut
    {
        get
        {
            return mBonus3Conut;
        }
        set
        {
            mBonus3Conut = value;
        }
    }
    //==========END==============

    //設定Stage
    private void SetStage(byte vStage)
    {
        mTargetStage = vStage;
    }

    void Awake()
    {
        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
    }


    void Start()
    {
        // Both dials start at zero rotation, so the stop checks measure from a known angle.
        mRollingBig = transform.Find("Bonus/02h").transform;
        mRollingBig.localEulerAngles = Vector3.zero;

        mRollingSmall = transform.Find("Bonus/01h").transform;
        mRollingSmall.localEulerAngles = Vector3.zero;

        mTotalTime = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Background3/Time").AddComponent<OUINum>();
        mTotalTime.Init(string.Empty, eNumKind.ALL, 9, 0);

        mBonus3 = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3").gameObject;
        mBonus3.SetActive(false);

        mHp = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Background2").GetComponent<UISprite>();
        mHp.fillAmount = (float)1;

        mTarget = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Target").gameObject;
        mTarget.SetActive(false);

        // Four effect objects, found by names built from i + 3, so "E03" through "E06".
        mAtkEffect = new GameObject[4];

        for(int i = 0; i < mAtkEffect.Length; i++)
        {
            mAtkEffect[i] = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/Target/E0" + (i + 3)).gameObject ;
            mAtkEffect[i].SetActive(false);
        }

        mGetMoneyLabel = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus3/GetMoney").GetComponent<UILabel>();
        mGetMoneyLabel.text = string.Empty;
    }

    void Update()
    {
        // The cooldown counts down only while an attack is rolling. It may dip just below zero for
        // one frame before it is clamped back to 0.
        if(mAtkStage > (byte)eRollingStep.START)
        {
            if(mStopTime >= 0)
            {
                mStopTime -= Time.deltaTime;
            }
            else
            {
                mStopTime = 0;
            }

            Rolling();
        }

        // TargetMoving ignores STOP itself, so only START actually launches a hop here.
        if(mTargetStage > (byte)eTarget_Step.NONE)
        {
            TargetMoving();
        }
    }

    /// <summary>
    /// Removes vValue points, clamps at zero and updates the fill. For example, 30 - 1 = 29 gives a
    /// fill of about 0.967.
    /// </summary>
    public void SetCityHp(byte vValue = 1)
    {
        mTotalHp -= vValue;

        if(mTotalHp <= 0)
        {
            mTotalHp = 0;
        }

        mHp.fillAmount = (float)mTotalHp / mMAXCITYHP;
    }

    /// <summary>
    /// Int Random.Range excludes its upper bound, so both picks fall in 0 to 3. The inner pick is
    /// shifted to rows 4 to 7.
    /// </summary>
    public void FakerStopZone()             //測試用
    {
        int mOUT_Index = Random.Range(0, 4);                    //Test
        int mIn_Index = Random.Range(0, 4);                     //Test

        Debug.Log("IN=======  " + InString[mIn_Index]);
        Debug.Log("OUT======  " + mOUT_Index);

        SetStopPosition((byte)eDoor_Cricle.OUT, mOUT_Index);
        SetStopPosition((byte)eDoor_Cricle.IN, mIn_Index + 4);
        mStopTime = 2;
    }

    /// <summary>
    /// vTime both selects the outer row and becomes mGetTime, so it must stay within 0 to 3. The
    /// counter immediately shows one attack used, and DoDamage later applies the real change.
    /// </summary>
    public void SetStopZone(int vKind, int vTime)
    {
        SetStopPosition((byte)eDoor_Cricle.OUT, vTime);

        // A bomb result goes through kind 2, which also sets mBonus3Lottory.
        if(vKind == (int)eBonus3_BarShow.BOMB)
        {
            SetStopPosition(2, 7);              //例外條件   讓手榴彈停在  範圍內
        }
        else
        {
            SetStopPosition((byte)eDoor_Cricle.IN, vKind + 3);
        }

        mAtkKind = (byte)vKind;
        mGetTime = vTime;
        mStopTime = 2;
        mTotalTime.Value = (byte)(mAtkTime - 1);
    }

    void TargetMoving()
    {
        // The stage is set to STOP before the coroutine starts, so later Update frames do not
        // launch a second hop while one is running.
        if(mTargetStage == (byte)eTarget_Step.STOP || mTargetStage == (byte)eTarget_Step.NONE)                       //判斷是否要移動
        {
            return;
        }

        mTargetStage = (byte)eTarget_Step.STOP;
        StartCoroutine(MoveTarget());
    }

    private IEnumerator MoveTarget()            //靶心 平移
    {
        // Int Random.Range(0, 2) picks row 0 or 1 of Const_SanGo.TargetPosition. Once the wall
        // reaches DAMAGE1, the UPLEFT row is always used.
        int mDir = Random.Range(0, 2);          //判斷移動方式
        float mPosX = 0;
        float mPosY = 0;

        if(mCityStage == (byte)eCityHpStage.DAMAGE1)
        {
            mDir = (int)eTargetMove_Direct.UPLEFT;
        }
         
        if(mMineMoveTime == 1 && Bonus3Lottory)
        {
            mPosX = -29.8f;
            mPosY = 100;
        }
        else
        {
            mPosX = Random.Range((float)Const_SanGo.TargetPosition[mDir][(int)eTargetPosition.X], (float)Const_SanGo.TargetPosition[mDir][(int)eTargetPosition.XX]);          //先X再Y
            mPosY = Random.Range((float)Const_SanGo.TargetPosition[mDir][(int)eTargetPosition.Y], (float)Const_SanGo.TargetPosition[mDir][(int)eTargetPosition.YY]);          //先X再Y
        }

        // The tween takes 0.5 s, and the 0.8 s wait below lets it finish before the next hop is
        // decided.
        TweenPosition.Begin(mTarget, 0.5f, new Vector3(mPosX, mPosY, -185));

        if(mMineMoveTime >= 1)
        {
            mMineMoveTime--;
        }
        
        yield return new WaitForSeconds(0.8f);
        CheckNeedStop();
    }

    private void CheckNeedStop()        //確認是否者移動後有無攻擊成功
    {
        // After three hops the target halts and the count refills. Otherwise START makes Update
        // run another hop on the next frame.
        if(mMineMoveTime == 0)
        {
            TargetStage = (byte)eTarget_Step.STOP;
            mMineMoveTime = 3;
        }
        else
        {
            TargetStage = (byte)eTarget_Step.START;
        }
    } 

    private void Rolling()
    {
        // CheckStop returns true while a dial is still away from its stop angle, so each dial
        // keeps turning until it lands.
        if(CheckStop((byte)eDoor_Cricle.OUT))
        {
            mRollingBig.Rotate(new Vector3(0, 0, mSpeed) * Time.deltaTime);                     //處理外層轉盤
        }

        if(CheckStop((byte)eDoor_Cricle.IN))
        {
            mRollingSmall.Rotate(new Vector3(0, 0, -mSpeed) * Time.deltaTime);                  //處理內層轉盤
        }

        // mAtkStage is set to NONE before the coroutine starts, so DoDamage runs once per spin
        // rather than on every frame that both dials rest.
        if(!CheckStop((byte)eDoor_Cricle.OUT) && !CheckStop((byte)eDoor_Cricle.IN) && mAtkStage != (byte)eRollingStep.NONE)
        {
            mAtkStage = (byte)eRollingStep.NONE;

            StartCoroutine(DoDamage());
        }
    }

    private IEnumerator DoDamage()
    {
        // mGetTime 3 adds 2 and mGetTime 1 adds nothing. mGetTime 0 casts -1 to 255, which wraps
        // the byte sum to mAtkTime - 1.
        mAtkTime += (byte)(mGetTime - 1);
        TotalTime.Value = mAtkTime;
        mUI.GetPoint.NumJumper(NowGetmoney, NowGetmoney + mAtkGetMoney, 1);
        NowGetmoney += mAtkGetMoney;
        // Attacking runs before SetCityHp, so the effect check sees the dials at rest with the
        // target stopped.
        Attacking(mAtkGetMoney);
        SetCityHp();

        if(Bonus3Lottory)
        {
            // The payout comes from the slot, and this loop polls it once per frame until it
            // becomes non-zero.
            while(Slot.LottoryMoney == 0)
            {
                yield return new WaitForEndOfFrame();                       //等待server傳回信息
            }

            yield return new WaitForSeconds(0.5f);
            Slot.SetTasoMove();

            yield return new WaitForSeconds(1.5f);
            Slot.BonusGetMoneyWord((byte)eGetMoney_WordMode.BONUS_MODE_STATAUS, (int)Slot.LottoryMoney);
            Slot.DoSanGoRecord((int)Slot.LottoryMoney, (byte)eAccordding_Kind.FREE);
            yield return new WaitForSeconds(6);
            Slot.BonusGetMoneyWord((byte)eGetMoney_WordMode.NORMAL_MODE_STATAUS, 0);
            yield return new WaitForSeconds(3);

            Bonus3Lottory = false;
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
        }

        yield return StartCoroutine(CheckCityHp());

        // The round ends when attacks run out, the wall falls, or the slot has no next mode. The
        // hit count is full HP minus what is left, for example 30 - 12 = 18.
        if(mAtkTime <= 0 || mTotalHp <= 0 || Slot.NextMode == (byte)eNext_Mode.NONE)      //可攻擊次數小於或等於0 以及 城牆Hp為0  及提前結束回合 時  
        {
            Slot.SanGoStatus = eSanGoStatus.END;
            mBonus3Conut = (byte)(mMAXCITYHP - mTotalHp);       //記錄轟炸數
            Slot.PlayAnimations((byte)eAni_Status.CHOICE);
 
            yield break; 
        }

        yield return new WaitForSeconds(1);
        // StageOver tells the caller that the next spin may begin.
        StageOver = true;
        Slot.SetAutoDelayTime();
    }

    private IEnumerator CheckCityHp()     //檢察是否改變城牆
    {
        // The else-if plays at most one animation per call. A wall that drops from above 15
        // straight to 0 plays only the first, and the second waits for a later call.
        if(mTotalHp <= 15 && mCityStage == (byte)eCityHpStage.NONE)
        {
            mCityStage = (byte)eCityHpStage.DAMAGE1;
            Slot.PlayAnimation(Slot.CityAni, "Take 001");
            yield return new WaitForSeconds(2.0f);
        }
        else if(mTotalHp <= 0 && mCityStage == (byte)eCityHpStage.DAMAGE1) 
        {
            mCityStage = (byte)eCityHpStage.DAMAGE2;
            Slot.PlayAnimation(Slot.CityAni, "Take 002");
            yield return new WaitForSeconds(2.0f);

        }
    }

    private void Attacking(int vGetMoney)           //攻擊判定
    {
        // The hit only lands when both dials rest and the target has stopped. Setting the target
        // to NONE keeps it still until it is restarted.
        if(!CheckStop((byte)eDoor_Cricle.OUT) && !CheckStop((byte)eDoor_Cricle.IN) && TargetStage == (byte)eTarget_Step.STOP)
        {
            TargetStage = (byte)eTarget_Step.NONE;

            // Kinds above OTHER up to BANNANA use their own effect and an offset sound. Any other
            // kind reuses BANNANA's effect and sets mLottoryEffect, which FinishBonus checks.
            if(mAtkKind > (byte)eBonus3_BarShow.OTHER && mAtkKind <= (byte)eBonus3_BarShow.BANNANA)
            {
                StartCoroutine(DealyEffect(mAtkEffect[mAtkKind - 1], 0.5f));
                Slot.DoPlaySound((byte)(eSanGo_SoundKind.ATTACK1 + mAtkKind));
            }
            else
            {
                StartCoroutine(DealyEffect(mAtkEffect[(int)eBonus3_BarShow.BANNANA - 1], 0.5f));
                mLottoryEffect = true;
                Slot.DoPlaySound((byte)eSanGo_SoundKind.ATTACK5);
            }

            // Zero payouts show no floating number.
            if(vGetMoney != 0)
            {
                GameInfo.CoroutineMgr.StartCoroutine(SetMoneyChangeEffect(vGetMoney.ToString()), null);
            }
        }
    }

    private IEnumerator DealyEffect(GameObject vObj, float vTime)
    {
        vObj.SetActive(true);
        yield return new WaitForSeconds(vTime);
        vObj.SetActive(false);
    }

    private bool CheckStop(byte vIndex)             //判定是否可轉動
    {
        // The cooldown overrides both angle checks, so the dials keep turning until it expires.
        if(mStopTime > 0)                           //進入攻擊結算時  不可平移和轉動
        {
            return true;
        }

        if(vIndex == (byte)eDoor_Cricle.OUT)             //外層轉盤
        {
            // With the x and y angles at zero, this is the z-angle gap, for example stop 100 and
            // angle 95 give 5. At a 60 fps frame time a 500°/s dial moves about 8.3° per frame,
            // inside the ±8° window.
            float mDistanceOut = Vector3.Distance(mRollingBig.localEulerAngles, new Vector3(0, 0, mOutCycleStop));

            if(mDistanceOut <= 8)
            {
                return false;
            }
        }
        else                                        //內層轉盤
        {
            float mDistanceOut = Vector3.Distance(mRollingSmall.localEulerAngles, new Vector3(0, 0, mInCycleStop));

            if(mDistanceOut <= 10)
            {
                return false;
            }
        }

        return true;
    }

    public void SetStopPosition(int vKind, int vIndex)
    {
        // vKind 0 sets the outer stop, 1 the inner stop, and 2 the inner stop plus the lottery
        // flag.
        if(vKind == 0)
        {
            ReturnRandomNum((byte)eDoor_Cricle.OUT, CyclePosition[vIndex][(int)eCyclePosition.X],
                                                CyclePosition[vIndex][(int)eCyclePosition.XX]);
        }
        else if(vKind == 1)
        {
            // Row 6's range wraps through 0°, so it draws from either 100 to 360 or 0 to 65 with
            // equal odds.
            if(vIndex == 6)              //手榴彈特別表列
            {
                int mAccordind = Random.Range(0, 2);
               
                if(mAccordind == 0)
                {
                    ReturnRandomNum((byte)eDoor_Cricle.IN, CyclePosition[vIndex][(int)eCyclePosition.X], 360);
                }
                else
                {
                    ReturnRandomNum((byte)eDoor_Cricle.IN, 0, CyclePosition[vIndex][(int)eCyclePosition.XX]);
                }

            }
            else
            {
                ReturnRandomNum((byte)eDoor_Cricle.IN, CyclePosition[vIndex][(int)eCyclePosition.X],
                                                        CyclePosition[vIndex][(int)eCyclePosition.XX]);
            }
        }
        else if(vKind == 2)
        {
            mBonus3Lottory = true;
            ReturnRandomNum((byte)eDoor_Cricle.IN, CyclePosition[vIndex][(int)eCyclePosition.X], 0);
        }
    }

    public void ReturnRandomNum(byte vIndex, float vNumA, float vNumB)
    {
        // The float Random.Range includes both ends.
        float mRandom = Random.Range(vNumA, vNumB);

        if(vIndex == (byte)eDoor_Cricle.OUT)
        {
            mOutCycleStop = mRandom;
        }
        else
        {
            mInCycleStop = mRandom;
        }
    }

    public void InitBonus(byte vAtkTime = 10, byte vCityHpMMine = (byte)eBonus3_BarShow.OTHER)
    {
        mTarget.SetActive(true);
        mBonus3.SetActive(true);
        mCityStage = 0;
        // Resets the running total, the wall HP and the hit count before the first spin. StageOver
        // starts true so the first spin can begin.
        mNowGetmoney = (byte)eBonus3_BarShow.OTHER;
        mStageOver = true; 
        mTotalHp = mMAXCITYHP;
        mBonus3Conut = (byte)eBonus3_BarShow.OTHER;

        mAtkTime = vAtkTime;
        mTotalTime.Value = mAtkTime;

        // Removes vCityHpMMine points at once. CheckCityHp then plays the damage animation that
        // matches a pre-damaged wall.
        SetCityHp(vCityHpMMine);
        StartCoroutine(CheckCityHp());
    }

    public void FinishBonus()
    {
        mTarget.SetActive(false);
        mBonus3.SetActive(false);

        // Refills the wall and the fill bar so the next InitBonus starts from full HP.
        mCityStage = (byte)eBonus3_BarShow.OTHER;

        mAtkTime = (byte)eRollingStep.NONE;
        mNowGetmoney = (int)eBonus3_BarShow.OTHER;
        mTotalHp = mMAXCITYHP;
        mHp.fillAmount = mTotalHp / mMAXCITYHP;

        // If a lottery effect played this round, both flags are cleared and the slot's SetTasoMove
        // runs again.
        if(LottoryEffect)
        {
            LottoryEffect = false;
            Bonus3Lottory = false;
            Slot.SetTasoMove();
        }

        mBonus3Conut = (byte)eRollingStep.NONE;
    }

    private IEnumerator SetMoneyChangeEffect(string vMoneyMsg)
    {
        // The label starts 30 units right of the target and tweens to 30 units below it over 1.5
        // s. The text is cleared at 1.2 s, before the tween ends.
        mGetMoneyLabel.text = vMoneyMsg;
        Vector3 mPos = mTarget.transform.localPosition;
        mGetMoneyLabel.transform.localPosition = new Vector3(mPos.x + 30, mPos.y, 0);
        TweenPosition.Begin(mGetMoneyLabel.gameObject, 1.5f, new Vector3(mPos.x, mPos.y - 30, 0));

        yield return new WaitForSeconds(1.2f);

        mGetMoneyLabel.text = string.Empty;
    }

    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }
} 
