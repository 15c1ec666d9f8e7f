/*
 * Controls the flower slot cabinet lights: three bet flowers, five bet number lamps, a prize
 * flower, eighteen top flash lights and the bonus effects. Awake finds every object under the UI
 * effect root, hides most of them, and routes clicks on F05 to the slot's button. Update only
 * drives the prize flower blink. The other effects run as coroutines, either started through
 * GameInfo.CoroutineMgr by DoFlicking and SetBet, or returned as IEnumerators that the caller must
 * start. Slot must be set before F05 is clicked.
 */
using UnityEngine;
using System.Collections;

public class OUIFlowerMachine : MonoBehaviour
{
    TUI_FlowerSlot mUI;
    OFlowerSlot mSlot;

    GameObject mUIEffect;
    GameObject[] mUI_BetFlower;
    GameObject mUI_PrizeFlower;
    GameObject[] mTopFalshLight;
    GameObject mUI_BetNumnberOne;
    GameObject[] mUI_BetNumnberTwo;
    GameObject[] mUI_BetNumnberThree;
    /// <summary>
    /// Up to two lamps chosen by PlayPrizeFlashLight; the field is shared, so a second call
    /// retargets a run that is already flashing.
    /// </summary>
    GameObject[] mFlashBetNum;
    GameObject[] mBonusEffect;
    GameObject mBonusPrize;
    Animation mBetSlotAni;


    bool mIsFlowerFlash = false;
    public bool IsFlowerFlash { get { return mIsFlowerFlash; } set { mIsFlowerFlash = value; } }

    bool mIsBonus = false;
    public bool IsBonus { get { return mIsBonus; } set { SetIsBonus(value); } }

    bool mIsFlash =false;
    public bool IsFlash { get { return mIsFlash; } set { mIsFlash = value; } }

    /// <summary>
    /// Half-period of the prize flower blink.
    /// </summary>
    float mFlowerFlashTime = 0.3f;

    public OFlowerSlot Slot { get { return mSlot; } set { SetSlot(value); } }
    void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot) as TUI_FlowerSlot;
        mUIEffect = mUI.FindChild(Const_Flower.PATH_UI).gameObject;
        mUI_BetFlower = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            mUI_BetFlower[i] = mUIEffect.transform.FindChild("F03/F03_" + (i + 1)).gameObject;
            mUI_BetFlower[i].SetActive(false);
        }
        mUI_PrizeFlower = mUIEffect.transform.FindChild("F10/F10_1").gameObject;
        mUI_PrizeFlower.SetActive(false);
        
        mTopFalshLight = new GameObject[18];
        for(int i = 0; i < 18; i ++ )
        {
            // Top lights are named with two digits, 01 to 18.
            mTopFalshLight[i] = mUIEffect.transform.FindChild("F04/"+ (i+1).ToString("D2")).gameObject;
            mTopFalshLight[i].SetActive(false);
        }
        
        mUI_BetNumnberOne = mUIEffect.transform.FindChild("F11/1").gameObject;
        mUI_BetNumnberOne.SetActive(false);
        mUI_BetNumnberTwo = new GameObject[2];
        for(int i = 0; i < 2; i ++ )
        {
            mUI_BetNumnberTwo[i] = mUIEffect.transform.FindChild("F11/2_" + (i+1).ToString()).gameObject;
            mUI_BetNumnberTwo[i].SetActive(false);
        }
        mUI_BetNumnberThree = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            mUI_BetNumnberThree[i] = mUIEffect.transform.FindChild("F11/3_" + (i + 1).ToString()).gameObject;
            mUI_BetNumnberThree[i].SetActive(false);
        }
        mBetSlotAni = mUIEffect.transform.FindChild("F05").GetComponent<Animation>();
        // Clicking F05, the same object whose animation PlayBetAnimation plays, calls OnStart.
        mUI.OnUIClick(Const_Flower.PATH_UI+"/F05", OnStart);

        mFlashBetNum = new GameObject[2];
        mBonusEffect = new GameObject[2];
        mBonusEffect[0] = mUIEffect.transform.FindChild("F13").gameObject;
        mBonusEffect[0].SetActive(false);
        mBonusEffect[1] = mUIEffect.transform.FindChild("F14").gameObject;
        mBonusEffect[1].SetActive(false);
        // F12 is left in its current state here; only Flicking toggles it.
        mBonusPrize = mUIEffect.transform.FindChild("F12").gameObject;
        mIsFlash = false;
    }
    void Start()
    {

    }
    void Update()
    {
        OnUpdateLight();
    }
    void OnStart(object vObject)
    {
        // Clicks in any status other than IDLE or BET are ignored.
        if (Slot.Status == eFlowerStatus.IDLE || Slot.Status == eFlowerStatus.BET)
        {
            Slot.DoButton(0);

        }
    }
    void OnUpdateLight()
    {
        if (mIsFlowerFlash)
        {
            mFlowerFlashTime -= Time.deltaTime;
            if (mFlowerFlashTime <= 0)
            {
                // While IsFlowerFlash is set, the prize flower flips every 0.3 s; clearing the
                // flag hides it on the next frame but leaves the timer where it stopped.
                mUI_PrizeFlower.SetActive(!mUI_PrizeFlower.activeSelf);
                mFlowerFlashTime = 0.3f;
            }
        }
        else
        {
            mUI_PrizeFlower.SetActive(false);
        }
    }
    public void DoFlicking()
    {
        GameInfo.CoroutineMgr.StartCoroutine(Flicking());
    }
    public IEnumerator Flicking()
    {
        // Sixteen cycles of SEC_FLICKER on and SEC_FLICKER off, which is 32 times SEC_FLICKER in
        // total, ending with the prize hidden.
        for (int i = 0; i < 16; ++i)
        {
            mBonusPrize.SetActive(true);
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
            mBonusPrize.SetActive(false);
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
        }
    }

    public void PlayBetAnimation()
    {
        if (mBetSlotAni != null)
        {
            mBetSlotAni.Play("F05_A");
        }
    }

    public void SetBet()
    {
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight());
    }

    public IEnumerator SetBetLight()
    {

        // Lights the bet flowers 0.1 s apart; SetBetLightOff and Reset turn them off again.
        for (int i = 0; i < 3; i++)
        {
            mUI_BetFlower[i].SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }
    public void SetBetLightOff(int vIndex)
    {
        // vIndex is 1-based: values 1 to 3 map to slots 0 to 2.
        mUI_BetFlower[vIndex-1].SetActive(false);
    }

    private void SetIsBonus(bool vBool)
    {
        // Only F13 follows the flag; F14 stays hidden.
        mBonusEffect[0].SetActive(vBool);
    }

    private void SetSlot(OFlowerSlot vSlot)
    {
        mSlot = vSlot;
    }

    public IEnumerator SetBetNum(int vIndex = 1)
    {
        // With vIndex 1 only the single number lamp lights; any other value also lights both "2"
        // lamps and then, 0.2 s later, both "3" lamps.
        mUI_BetNumnberOne.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        if (vIndex != 1)
        {
            for (int i = 0; i < 2; i++)
            {
                mUI_BetNumnberTwo[i].SetActive(true);
            }
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < 2; i++)
            {
                mUI_BetNumnberThree[i].SetActive(true);
            }

        }
        // After another 0.2 s the same lamps are switched on again, restoring any that were turned
        // off in between.
        yield return new WaitForSeconds(0.2f);
        mUI_BetNumnberOne.SetActive(true);
        if (vIndex != 1)
        {
            for (int i = 0; i < 2; i++)
            {
                mUI_BetNumnberTwo[i].SetActive(true);
                mUI_BetNumnberThree[i].SetActive(true);
            }
        }
        
    }
    public void Reset()
    {
        // Clears only the bet flowers and bet number lamps; top lights, prize flower and bonus
        // effects keep their state.
        for (int i = 0; i < 3; ++i)          
            mUI_BetFlower[i].SetActive(false);
        mUI_BetNumnberOne.SetActive(false);
        for (int i = 0; i < 2; ++i)
        {
            mUI_BetNumnberTwo[i].SetActive(false);
            mUI_BetNumnberThree[i].SetActive(false);
        }
    }

    public IEnumerator PlayPrizeFlashLight(int vIndex, int zIndex = 0)
    {

        // Maps indexes 1 to 5 onto the number lamps; for example (2, 4) flashes F11/1 and F11/3_1,
        // and 0 or any other value selects no lamp.
        switch (vIndex)
        {
            case 1: mFlashBetNum[0] = mUI_BetNumnberTwo[0]; break;
            case 2: mFlashBetNum[0] = mUI_BetNumnberOne; break;
            case 3: mFlashBetNum[0] = mUI_BetNumnberTwo[1]; break;
            case 4: mFlashBetNum[0] = mUI_BetNumnberThree[0]; break;
            case 5: mFlashBetNum[0] = mUI_BetNumnberThree[1]; break;
            default: mFlashBetNum[0] = null; break;
        }
        switch (zIndex)
        {
            case 1: mFlashBetNum[1] = mUI_BetNumnberTwo[0]; break;
            case 2: mFlashBetNum[1] = mUI_BetNumnberOne; break;
            case 3: mFlashBetNum[1] = mUI_BetNumnberTwo[1]; break;
            case 4: mFlashBetNum[1] = mUI_BetNumnberThree[0]; break;
            case 5: mFlashBetNum[1] = mUI_BetNumnberThree[1]; break;
            default: mFlashBetNum[1] = null; break;
        }

        // IsFlash is checked once per 0.4 s cycle of 0.2 s on and 0.2 s off, so clearing it ends
        // the loop with everything off; if it is already false, nothing flashes.
        while (mIsFlash)
        {
            for(int i = 0; i < mTopFalshLight.Length; i ++)
            {
                mTopFalshLight[i].gameObject.SetActive(true);
            }
            if (mFlashBetNum[0] != null)
                mFlashBetNum[0].SetActive(true);
            if (mFlashBetNum[1] != null)
                mFlashBetNum[1].SetActive(true);
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < mTopFalshLight.Length; i++)
            {
                mTopFalshLight[i].gameObject.SetActive(false);
            }
            if (mFlashBetNum[0] != null)
                mFlashBetNum[0].SetActive(false);
            if (mFlashBetNum[1] != null)
                mFlashBetNum[1].SetActive(false);
            yield return new WaitForSeconds(0.2f);
        }
    }

}
