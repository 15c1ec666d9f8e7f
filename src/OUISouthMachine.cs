/*
 * Drives the lamps and animations of one slot machine's UI panel. Awake fetches the panel from the
 * UI manager, caches its child objects by path and hides most of them; game code then switches
 * them through the public methods. Several of those methods run as coroutines on the shared
 * GameInfo.CoroutineMgr, with fixed waits between steps. The looping coroutines re-read
 * IsTopFlashLoop or IsButterFlyLoop once per cycle, so clearing a flag stops that loop after its
 * current cycle. Slot must be assigned before a start click arrives or a Ready light is requested,
 * since both read its Status.
 */
using UnityEngine;
using System.Collections;

public class OUISouthMachine : MonoBehaviour
{
	/// <summary>
	/// Panel fetched in Awake; it is also where the start click handler is registered.
	/// </summary>
	TUI_SouthSlot mUI;

	OSouthSlot		mSlot;

	public	OSouthSlot	Slot
	{
		get { return mSlot; }
		// The setter only stores the reference; nothing is refreshed when the slot changes.
		set { SetSlot(value); }
	}

	GameObject		mMainUI;
	/// <summary>
	/// Lamp arrays hold MAX_BET entries, except the butterfly array, which holds one more; entry i
	/// maps to the child whose name is i+1 padded to two digits.
	/// </summary>
	GameObject[]	mUI_BetNumber;
	GameObject		mUI_Chance;
	GameObject[]	mUI_CountLight;
    GameObject[]	mUI_StatusLight;
	GameObject		mUI_FalshLight;
    GameObject[]    mUI_BetButtonReb;
    GameObject[]    mUI_BetButtonGreen;
    GameObject[]    mUI_ButterFly;
    Animation       mPrizeAni;
    Animation       mBetSlotAni;

    rFlashLight		mTopFlash;
    public rFlashLight TopFlash
    {
        get { return mTopFlash; }
        // Copies IsLoop and FlashTime into the existing mTopFlash rather than replacing the stored
        // object.
        set { SetTopFlash(value); }
    }
    bool mIsTopFlashLoop;
    public bool IsTopFlashLoop
    {
        get { return mIsTopFlashLoop; }
        set { mIsTopFlashLoop = value; }
    }

    bool mIsButterFlyLoop;
    public bool IsButterFlyLoop
    {
        get { return mIsButterFlyLoop; }
        set { mIsButterFlyLoop = value; }
    }

    void Awake()
	{
        // Every child path looked up below must exist under the panel, because FindChild returns
        // null for a missing child and reading .gameObject from it throws.
        mUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);

        mMainUI = mUI.FindChild(Const_South.PATH_UI).gameObject;

		mUI_BetNumber = new GameObject[Const_South.MAX_BET];
		for(int i = 0; i < mUI_BetNumber.Length; i++)
		{
			// D2 padding turns i = 0 into "N04/01" and i = 9 into "N04/10".
			mUI_BetNumber[i] = mMainUI.transform.FindChild("N04/"+(i+1).ToString("D2")).gameObject;
			mUI_BetNumber[i].SetActive(false);
		}

		mUI_Chance = mMainUI.transform.FindChild("N04/04").gameObject;
		mUI_Chance.SetActive(false);

		mUI_CountLight = new GameObject[Const_South.MAX_BET];
		for(int i = 0; i < mUI_CountLight.Length; i++)
		{
			mUI_CountLight[i] = mMainUI.transform.FindChild("N05/"+(i+1).ToString("D2")).gameObject;
			mUI_CountLight[i].SetActive(false);
		}

		mUI_StatusLight = new GameObject[Const_South.MAX_BET];
		for(int i = 0; i < mUI_StatusLight.Length; i++)
		{
			mUI_StatusLight[i] = mMainUI.transform.FindChild("N06/"+(i+1).ToString("D2")).gameObject;
			mUI_StatusLight[i].SetActive(false);
		}

		mUI_FalshLight = mMainUI.transform.FindChild("N07").gameObject;
		mUI_FalshLight.SetActive(false);

        // Stays null if N03 has no Animation component; PlayBetAnimation checks for that.
        mBetSlotAni = mMainUI.transform.FindChild("N03").GetComponent<Animation>();

        mUI_BetButtonReb = new GameObject[Const_South.MAX_BET];
		for(int i = 0; i < mUI_BetButtonReb.Length; i++)
		{
			mUI_BetButtonReb[i] = mMainUI.transform.FindChild("N02/R"+(i+1).ToString("D2")).gameObject;
			mUI_BetButtonReb[i].SetActive(false);
		}

        mUI_BetButtonGreen = new GameObject[Const_South.MAX_BET];
        for (int i = 0; i < mUI_BetButtonGreen.Length; i++)
        {
            mUI_BetButtonGreen[i] = mMainUI.transform.FindChild("N02/G" + (i + 1).ToString("D2")).gameObject;
            mUI_BetButtonGreen[i].SetActive(false);
        }

        mUI_ButterFly = new GameObject[Const_South.MAX_BET + 1];
        for (int i = 0; i < mUI_ButterFly.Length; i++)
        {
            mUI_ButterFly[i] = mMainUI.transform.FindChild("N08/" + (i + 1).ToString("D2")).gameObject;
            mUI_ButterFly[i].SetActive(false);
        }

        mPrizeAni = mMainUI.transform.FindChild("N09").GetComponent<Animation>();

        // A click on N03 under the panel calls OnStart.
        mUI.OnUIClick(Const_South.PATH_UI + "/N03", OnStart);

    }

    void Update()
    {
    }

    void OnStart(object vObject)
    {
        // Clicks in any status other than READY or BET are ignored.
        if (Slot.Status == eSouthStatus.READY || Slot.Status == eSouthStatus.BET)
        {
            Slot.DoButton(0);
        }
    }

    public void DoButterFlyFlicking()
    {
        // Each call starts a new, independent run on the shared coroutine manager.
        GameInfo.CoroutineMgr.StartCoroutine(ButterFlyFlicking());
    }

    public IEnumerator ButterFlyFlicking()
    {   
        // The first pass switches butterflies on one at a time, SEC_FLICKER apart, and leaves them
        // all on.
        for (int i = 0; i < mUI_ButterFly.Length; i++)
        {
            mUI_ButterFly[i].SetActive(true);

            yield return new WaitForSeconds(Const_South.SEC_FLICKER);
        }
        
        // The flag is checked only at the top of each cycle. After it is cleared, up to two more
        // SEC_FLICKER2 waits can pass. If it is already false, the blinking is skipped entirely.
        while (IsButterFlyLoop)
        {
            for (int i = 0; i < mUI_ButterFly.Length; i++)
            {
                mUI_ButterFly[i].SetActive(true);
            }
            yield return new WaitForSeconds(Const_South.SEC_FLICKER2);

            for (int i = 0; i < mUI_ButterFly.Length; i++)
            {
                mUI_ButterFly[i].SetActive(false);
            }                  
            yield return new WaitForSeconds(Const_South.SEC_FLICKER2);
        }
        // Whatever happens, the sequence ends with every butterfly and the chance object shown.
        ButterFlyStatus(true);
    }

    public void ButterFlyStatus(bool vBool)
    {
        for (int i = 0; i < mUI_ButterFly.Length; i++)
        {
            mUI_ButterFly[i].SetActive(vBool);
        }

        // The chance object is always shown or hidden together with the butterflies.
        mUI_Chance.SetActive(vBool);
    }

    public void TopFlashStatus(bool vBool)
    {
        mUI_FalshLight.SetActive(vBool);
    }

    public void DoTopFlicking()
    {        
        GameInfo.CoroutineMgr.StartCoroutine(TopFlickingOnce());
    }

    /// <summary>
    /// Gives one on-off blink, so the flash ends up hidden.
    /// </summary>
    IEnumerator TopFlickingOnce()
    {
        mUI_FalshLight.SetActive(true);

        yield return new WaitForSeconds(Const_South.SEC_FLICKER);

        mUI_FalshLight.SetActive(false);
        yield return new WaitForSeconds(Const_South.SEC_FLICKER);

    }


    public void DoTopFlickingLoop()
    {
        GameInfo.CoroutineMgr.StartCoroutine(TopFlickingLoop());
    }

    IEnumerator TopFlickingLoop()
    {
        // If the flag is false when this starts, the flash is left exactly as it was.
        while (IsTopFlashLoop)
        {
            mUI_FalshLight.SetActive(true);

            yield return new WaitForSeconds(Const_South.SEC_FLICKER2);

            mUI_FalshLight.SetActive(false);
            yield return new WaitForSeconds(Const_South.SEC_FLICKER2);
        }
    }    

    void SetSlot(OSouthSlot vSlot)
	{
		mSlot = vSlot;
    }

    void SetTopFlash(rFlashLight vLight)
    {
        mTopFlash.IsLoop = vLight.IsLoop;
        mTopFlash.FlashTime = vLight.FlashTime;
    }

    /// <summary>
    /// As an iterator, this body runs only when started as a coroutine. With the default 1, only
    /// the first number lights, at once. Any other value lights every number in turn, 0.2 seconds
    /// apart.
    /// </summary>
    public IEnumerator SetBetNum(int vIndex = 1)
	{
        if (vIndex != 1)
        {
            for (int i = 0; i < mUI_BetNumber.Length; i++)
            {
                mUI_BetNumber[i].SetActive(true);

                yield return new WaitForSeconds(0.2f);
            }
        }
        else
        {
            mUI_BetNumber[0].SetActive(true);
        }

        // Requests the Ready light, which SetStatusLight turns on only while the slot is in BET
        // status.
        SetStatusLight(1);
    }

    public void SetStart()
    {        
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight());
    }

    /// <summary>
    /// Green lamps go off at once, then red lamps come on in order, 0.1 seconds apart.
    /// </summary>
    public IEnumerator SetBetLight()
	{
		// 그린 라이트 끄고
		for(int i = 0; i < Const_South.MAX_BET; i++)
            mUI_BetButtonGreen[i].SetActive(false);

        // 레드 라이트 켜기
        for (int i = 0; i < Const_South.MAX_BET; i++)
        {
            mUI_BetButtonReb[i].SetActive(true);

            yield return new WaitForSeconds(0.1f);
        }
    }	

    public void SetStop(int vIndex)
    {        
        // vIndex is 1-based: SetStop(1) lights green lamp 0, and 0 or anything above MAX_BET is
        // out of range.
        int i = vIndex - 1;

        mUI_BetButtonGreen[i].SetActive(true);
    }

	public void SetStatusLight(int vIndex)
	{
        // Case 0 turns every status light off, and cases 1 to 3 each turn one on. Other values do
        // nothing. Lights that are switched on stay on until case 0 runs.
        switch (vIndex)
        {
            case 0:
                for (int i = 0; i < mUI_StatusLight.Length; i++)
                {
                    mUI_StatusLight[i].SetActive(false);
                }
                break;
            case 1: // Ready
                if (Slot.Status == eSouthStatus.BET)
                {
                    mUI_StatusLight[0].SetActive(true);
                }
                break;
            case 2: // Go
                mUI_StatusLight[1].SetActive(true);
                break;
            case 3: // Win
                mUI_StatusLight[2].SetActive(true);
                break;
        }
    }

    public void SetBonusCountLight(byte vIndex)
    {
        // Lights the first vIndex lamps: vIndex 2 turns on indices 0 and 1 and the rest off, and
        // any value at or above the array length lights all of them.
        for (int i = 0; i < mUI_CountLight.Length; i++)
        {
            if (i < vIndex)
                mUI_CountLight[i].SetActive(true);
            else
                mUI_CountLight[i].SetActive(false);
        }

    }

    public void SetPrizeAnimation(byte vIndex)
    {
        // Entry 0 of the prize table and any index past its end are never played; since vIndex is
        // a byte, it cannot be negative.
        if ((vIndex <= 0) || (vIndex >= Const_South.PrizeAnimation.Length))
            return;

        if (mPrizeAni == null) return;

        mPrizeAni.Play(Const_South.PrizeAnimation[vIndex]);

    }

    /// <summary>
    /// Clears the red and green lamps, bet numbers and status lights. The chance object, count
    /// lights, butterflies and top flash keep their current state.
    /// </summary>
    public void Reset()
    {   
        for (int i = 0; i < Const_South.MAX_BET; i++)
        {
            mUI_BetButtonReb[i].SetActive(false);
            mUI_BetButtonGreen[i].SetActive(false);
        }

        for (int i = 0; i < mUI_BetNumber.Length; i++)
        {
            mUI_BetNumber[i].SetActive(false);
        }

        SetStatusLight(0);
    }

    public void PlayBetAnimation()
    {
        if (mBetSlotAni != null)
        {
            // The Animation component must hold a clip with this name for anything to play.
            mBetSlotAni.Play("N03_A");
        }
    }
}
