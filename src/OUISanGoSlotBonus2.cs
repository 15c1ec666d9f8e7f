/*
 * Reveals the prize of a second bonus round on the "Bonus/Background" renderer. SetBonus2Prize
 * stores the prize index and payout once per round and starts Running. Running cycles the slot
 * bar's materials through the renderer's second material and then settles on the prize. InitBonus
 * sets mStatus to START and every Running pass ends at GETPRIZE, so only a reveal right after
 * InitBonus's start path calls SetBonus2FirstRollint, while later reveals restart Bonus2KeepStart.
 * BonusSuccess and BonusFail clear mIsSetPrize so the next prize can be accepted.
 */
using UnityEngine;
using System.Collections;

public class OUISanGoSlotBonus2 : MonoBehaviour
{
    private TUI_SanGoSlot       mUI;
    private OSanGoSlot          mSlot;
    /// <summary>
    /// SetMat replaces this array with the bar's materials. Running reads indexes 0 to 7 and
    /// mPrizePic from it, so the bar must supply at least eight.
    /// </summary>
    private Material[]          mMat_Orgin;
    /// <summary>
    /// Holds the renderer's first two materials. Index 1 is swapped on each reveal frame and the
    /// whole array is assigned back, because Renderer.materials returns a copy.
    /// </summary>
    private Material[]          mBonus_Mat;
    /// <summary>
    /// Only the length is used: it sets both the number of passes and the frames per pass.
    /// </summary>
    private string[]            MeshString = new string[]{"01", "02" ,"03", "04", "05", "06", "07", "08"};
    private readonly byte       mMaterialMaxCount = 10;
    private byte                mBonusTimes = 5;
    private byte                mRollingTime;
    private byte                mBonus2Prize;
    private byte                mStatus;
    private byte                mPrizePic;
    private int                 mBonusMoney;
    private bool                mIsSetPrize;



    public string[]             InString = new string[]{"小兵", "甄姬", "賈栩", "典韋", "龐德", "夏侯惇", "夏侯淵", "曹操"};         //Test

    //====================屬性====================
    public byte Bonus2Prize
    {
        get
        {
            return mBonus2Prize;
        }
    }

    public byte BonusStatus
    {
        get
        {
            return mStatus;
        }
    }
    public byte RollingTime
    {
        get
        {
            return mRollingTime;
        }
        set
        {
            mRollingTime = value;
        }
    }

    public bool IsSetPrize
    {
        get
        {
            return mIsSetPrize;
        }
    }

    public int BonusMoney
    {
        get
        {
            return mBonusMoney;
        }
        set
        {
            mBonusMoney = value;
        }
    }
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
    //=======================END=====================

    void Start()
    {
        mMat_Orgin = new Material[mMaterialMaxCount];
        mBonus_Mat = new Material[2];

        for(int i = 0;i < 2;i++) 
        {
            // The background renderer must carry at least two materials, or this index fails.
            mBonus_Mat[i] = transform.Find("Bonus/Background").GetComponent<Renderer>().materials[i];
        }

        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
    }

    public void SetMat()
    {
        mMat_Orgin = mSlot.GetSanGoBar().GetMats();
    }

    void Update() 
    {

    }

    public IEnumerator Running()
    {
        SetMat();
        // The prize is exposed through Bonus2Prize before the animation starts.
        mBonus2Prize = mPrizePic;

        // Eight passes of RandomTexture's eight frames give 64 end-of-frame steps of cycling
        // before the prize is shown.
        for(int i = 0;i < MeshString.Length;i++) 
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(RandomTexture(), null);
        }


        mBonus_Mat[1] = mMat_Orgin[mPrizePic];
        transform.Find("Bonus/Background").GetComponent<Renderer>().materials = mBonus_Mat;

        yield return new WaitForSeconds(1);

        // The end of this method sets GETPRIZE, so START holds only on the first reveal after
        // InitBonus.
        if(mStatus == (byte)eBonus_Step.START)
        {
            Slot.SetBonus2FirstRollint();
            mRollingTime = 1;
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(Slot.Bonus2KeepStart(), null);
            mRollingTime = 0;
        }

        Debug.Log(mPrizePic + "   " + InString[mPrizePic] + "   " + mBonusMoney);

        // A later reveal in the same round also returns the slot to BONUS2IDLE.
        if(mStatus == (byte)eBonus_Step.GETPRIZE)
        {
            Slot.SanGoStatus = eSanGoStatus.BONUS2IDLE;
        }

        mStatus = (byte)eBonus_Step.GETPRIZE;
    }

    IEnumerator RandomTexture()
    {
        for(int i = 0;i < MeshString.Length;i++)
        {
            mBonus_Mat[1] = mMat_Orgin[i];
            transform.Find("Bonus/Background").GetComponent<Renderer>().materials = mBonus_Mat;
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// A NONE mode skips the start request, idles the slot and marks the round as already finished.
    /// </summary>
    public void InitBonus(byte vValue)
    {
        mStatus = (byte)eBonus_Step.START;
        mBonusTimes = 0;
        mBonusMoney = 0;
        mIsSetPrize = false;

        if(vValue != (byte)eNext_Mode.NONE)
        {
            Slot.Send_Start();
        }
        else
        {
            Slot.SanGoStatus = eSanGoStatus.IDLE;
            mStatus = (byte)eBonus_Step.GETPRIZE;
        }
    }

    /// <summary>
    /// Lottery values are one-based, so 3 becomes picture index 2, and NONE keeps index 0. Only a
    /// call made while mIsSetPrize is false starts Running; repeats before BonusSuccess or
    /// BonusFail only re-set the flag.
    /// </summary>
    public void SetBonus2Prize(byte vLottory, int vGetMoney)
    {
        byte mTempPrize = 0;

        if(vLottory != (byte)eLottory.NONE)
        {
            mTempPrize = (byte)(vLottory - 1);
        }

        if(!mIsSetPrize)
        {
            mPrizePic = mTempPrize;
            mBonusMoney = 0;
            mBonusMoney = vGetMoney;

            Debug.Log("Bonus2 Runnint");

            StartCoroutine(Running());
        }

        mIsSetPrize = true;
    }

    /// <summary>
    /// Shows the bonus word and counts the point display from 0 to mBonusMoney. It holds for six
    /// seconds, then restores the normal word and ends the round.
    /// </summary>
    public IEnumerator BonusSuccess()
    {
        Debug.Log("懸賞成功");
        Slot.BonusGetMoneyWord((byte)eGetMoney_WordMode.BONUS_MODE_STATAUS, mBonusMoney);
        mUI.GetPoint.NumJumper(0, mBonusMoney, 2);
        yield return new WaitForSeconds(6);
        Slot.BonusGetMoneyWord((byte)eGetMoney_WordMode.NORMAL_MODE_STATAUS, 0);
        mIsSetPrize = false;
        BonusOver();
    }

    /// <summary>
    /// Clearing mIsSetPrize lets the next SetBonus2Prize start a reveal.
    /// </summary>
    public IEnumerator BonusFail()
    {
        Debug.Log("懸賞失敗");
        yield return new WaitForSeconds(1.5f);
        mIsSetPrize = false;
        Slot.SetBarStatus();
        Slot.SanGoStatus = eSanGoStatus.IDLE;
        Slot.SetAutoDelayTime();
    }

    void BonusOver()
    {
        Slot.SanGoStatus = eSanGoStatus.END;
        Slot.PlayAnimations((byte)eAni_Status.IDLE);
        Slot.SetBarStatus();
    }

    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }
}
