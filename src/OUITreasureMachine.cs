/*
 * Drives a treasure-slot betting panel. Start wires the bet, clear, guess and start buttons to
 * handlers that edit the per-kind bets in mUI.mBetArray and recompute the coin and bet totals.
 * Slot.TreasureStatus gates the handlers: bet editing works only in BET, guessing only in END, and
 * starting in either. The guess-box results play as coroutines that drive box animations and
 * tweens and then end the round through Slot. Update cycles a prize-light colour, so Slot must be
 * assigned before the first frame.
 */
using UnityEngine;
using System.Collections;

public class OUITreasureMachine : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake from the UI manager; Start and every handler dereference it, so Awake must
    /// run first.
    /// </summary>
    private TUI_TreasureSlot mUI = null;
    private OTreasureSlot mSlot = null;
  
    /// <summary>
    /// Scratch byte shared by CheckCanBet and OnCancelBet; each resets it to zero before use, so no
    /// value carries between calls.
    /// </summary>
    private byte mTempNum = 0;
    /// <summary>
    /// Coin balance that OnUpdataCoin subtracts the current bets from, and that CheckBet compares
    /// the total bet against.
    /// </summary>
    private int mRealCoinNum = 0;

    public OTreasureSlot Slot
    {
        set { SetSlot(value); }
        get { return mSlot; }
    }

    public int RealCoinNum
    {
        get { return mRealCoinNum; }
        set { mRealCoinNum = value; }
    }


    private bool mIsGuessBox = false;
    public bool IsGuessBox
    {
        get { return mIsGuessBox; }
        set { mIsGuessBox = value; }
    }

    //猜寶箱
    private byte mGuessBoxKind = 0;//左右寶箱
    /// <summary>
    /// Index 0 is the left box and 1 the right; mGuessBoxKind chooses which one the result
    /// coroutines animate.
    /// </summary>
    private Animation[] mGuseeBoxAni = null;
    /// <summary>
    /// Six open-state children: 0–2 belong to the left box and 3–5 to the right. ResetGuessBox
    /// hides all six and shows the two closed ones.
    /// </summary>
    private GameObject[] mGuessBoxOpen = null;
    private GameObject[] mGuessBoxClose = null;
    /// <summary>
    /// Backgrounds of the left and right guess buttons, blinked by SetBoxEffect.
    /// </summary>
    private GameObject[] mBottonBoxEffect = null;

    /// <summary>
    /// The two box roots that SetTopBoxEffect pulses; the right one keeps a negative x scale, so it
    /// stays mirrored.
    /// </summary>
    private GameObject[] mTopBoxEffect = null;

    /// <summary>
    /// Grows in SetOnceMore and is added back into the coin figure by OnUpdataCoin and
    /// CheckCanBet(2).
    /// </summary>
    private int mOnceMoreSaveMoney = 0;
    public int OnceMoreSaveMoney
    {
        set { mOnceMoreSaveMoney = value; }
        get { return mOnceMoreSaveMoney; }
    }

    private UISprite mPrizeLightEffect = null;
    private ParticleSystem mPrizeLightEffect2 = null;
    /// <summary>
    /// Index into Const_Treasure.PrizeColor; it wraps to 0 at _MAX_LIGHT.
    /// </summary>
    private byte mEffectKind = 0;
    private bool mPrizeEffect = false;
    /// <summary>
    /// Seconds left before the next colour step in UpdateLight.
    /// </summary>
    private float mEffectTime = 1;
    void Awake()
    {
        mUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
    }

    void OnDestroy()
    {
        if (mGuessBoxOpen != null)
        {
            for (int i = 0; i < mGuessBoxOpen.Length; ++i)
                mGuessBoxOpen[i] = null;
        }
        mGuessBoxOpen = null;

        if (mGuessBoxClose != null)
        {
            for (int i = 0; i < mGuessBoxClose.Length; ++i)
                mGuessBoxClose[i] = null;
        }
        mGuessBoxClose = null;

        if (mGuseeBoxAni != null)
        {
            for (int i = 0; i < mGuseeBoxAni.Length; ++i)
                mGuseeBoxAni[i] = null;
        }
        mGuseeBoxAni = null;

        mPrizeLightEffect = null;

        mPrizeLightEffect2 = null;
    }

    /// <summary>
    /// Each single-bet button passes its 1-based number i to OnSingalBet, which converts it to an
    /// array index. Every bet is zeroed before the panel can be used.
    /// </summary>
    void Start()
    {
        //----------按鈕
        for (int i = 1; i < (int)eConst._MAX_TREASUREKIND + 1; ++i)
            mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_02/" + i.ToString("D2"), OnSingalBet, i);

        for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
            mUI.mBetArray[i].Value = 0;

        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/ALL", OnAllBet);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/CLEAR", OnCancelBet);

        // The button and the box itself both call OnGuess, with 0 for left and 1 for right.
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_L", OnGuess, (byte)0);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L", OnGuess, (byte)0);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_R", OnGuess, (byte)1);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R", OnGuess, (byte)1);
        mUI.OnUIClick("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/STAR", OnStart);

        //----------寶箱
        mGuessBoxKind = 0;

        mGuseeBoxAni = new Animation[2];
        mGuseeBoxAni[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L").GetComponent<Animation>();
        mGuseeBoxAni[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R").GetComponent<Animation>();

        mGuessBoxOpen = new GameObject[6];
        mGuessBoxOpen[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/02").gameObject;
        mGuessBoxOpen[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/03").gameObject;
        mGuessBoxOpen[2] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/04").gameObject;
		mGuessBoxOpen[3] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/02").gameObject;
        mGuessBoxOpen[4] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/03").gameObject;
		mGuessBoxOpen[5] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/04").gameObject;

        mGuessBoxClose = new GameObject[2];
        mGuessBoxClose[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L/01").gameObject;
        mGuessBoxClose[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R/01").gameObject;

        mBottonBoxEffect = new GameObject[2];
        mBottonBoxEffect[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_L/Background").gameObject;
        mBottonBoxEffect[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/RBOX_R/Background").gameObject;

        mPrizeLightEffect = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/JackPot/02").GetComponent<UISprite>();

        mPrizeLightEffect2 = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/JackPot/03").GetComponent<ParticleSystem>();

        mTopBoxEffect = new GameObject[2];
        mTopBoxEffect[0] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/L").gameObject;
        mTopBoxEffect[1] = mUI.FindChild("Panel_TreasureSlot/UI_GOLD/UI_01/01/RBOX01/R").gameObject;

        mIsGuessBox = false;
        mEffectKind = 0;
        mPrizeEffect = false;
    }

    void Update()
    {
        UpdateLight();
    }

    /// <summary>
    /// Steps the prize colour once per second. The cycle pauses only while Slot.TreasureBar2 exists
    /// and is not running; a null bar keeps it cycling. The timer resets to 1 rather than carrying
    /// over the overshoot, so each step takes slightly more than a second.
    /// </summary>
    public void UpdateLight()
    {
        if (mPrizeEffect)
            return;

        if (Slot.TreasureBar2 != null && Slot.TreasureBar2.IsRunning == false)
            return;

        mEffectTime -= Time.deltaTime;
        if (mEffectTime <= 0)
        {
            mEffectTime = 1;
            mEffectKind += 1;
            SetEffectColor();
        }
    }

    /// <summary>
    /// Maps a bar prize kind through PrizeKind to a colour index.
    /// </summary>
    public void SetEffectByBarPrize(eTreasurePrizeKind vIndex)
    {
        mPrizeLightEffect.color = Const_Treasure.PrizeColor[Const_Treasure.PrizeKind[(int)vIndex]];
    }

    public void SetEffectByLightPrize(byte vIndex)
    {
        mPrizeLightEffect2.startColor = Const_Treasure.PrizeColor[vIndex];
    }

    /// <summary>
    /// The wrap check runs after the increment, so with a limit of 4 the sequence is 1, 2, 3, then
    /// 4 becomes 0. Colour 0 appears only after the first wrap.
    /// </summary>
    private void SetEffectColor()
    {
        if (mEffectKind >= (byte)eConst._MAX_LIGHT)
        {
            mEffectKind = 0;
        }

        mPrizeLightEffect.color = Const_Treasure.PrizeColor[mEffectKind];
    }


    /// <summary>
    /// Runs only when started as a coroutine. It plays the win animation on the chosen box and
    /// shows the winnings after 2 s. After another second it closes the boxes, restarts the top
    /// pulse and returns to END. It ends the round automatically only when GetPoint exceeds
    /// _MAX_BETLIMITE.
    /// </summary>
    public IEnumerator PlayAniSuccess(int vGetMoney)
    {
        mGuseeBoxAni[mGuessBoxKind].Play("Rbox1_A");
        yield return new WaitForSeconds(2.0f);
        Slot.SetGetCount(vGetMoney);
        yield return new WaitForSeconds(1.0f);
        ResetGuessBox();
        SetTopBoxEffect();
        Slot.TreasureStatus = eTreasureStatus.END;
        if (mUI.GetPoint.Value > Const_Treasure._MAX_BETLIMITE)
            Slot.Send_End();
    }

    /// <summary>
    /// After the losing animation it resets the slot and stops both effects, then ends the round a
    /// second later. Send_End runs before the boxes are closed again.
    /// </summary>
    public IEnumerator PlayAniFail()
    {
        mGuseeBoxAni[mGuessBoxKind].Play("Rbox2_A");
        yield return new WaitForSeconds(2.0f);
        Slot.DoReset();
        ResetBoxEffect();
        ResetTopBoxEffect();
        yield return new WaitForSeconds(1.0f);
        Slot.Send_End();
        ResetGuessBox();
    }

    /// <summary>
    /// The counts 6 and 2 match the array sizes allocated in Start.
    /// </summary>
    public void ResetGuessBox()
    {
        for (int i = 0; i < 6; ++i)
            mGuessBoxOpen[i].SetActive(false);

        for (int i = 0; i < 2; ++i)
            mGuessBoxClose[i].SetActive(true);
    }

    /// <summary>
    /// Accepted only in END and not in auto mode. The status switches to CHALLENGE before the empty
    /// challenge packet is sent, so repeat clicks fail the first check until a result arrives.
    /// </summary>
    private void OnGuess(object vObject)
    {
        if (Slot.TreasureStatus != eTreasureStatus.END)
            return;

		if (Slot.IsAuto)
			return;

        byte vKind = (byte)vObject;
        mGuessBoxKind = vKind;

        LanmeLor.Memory.ByteArrayBuffer vBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        IsGuessBox = true;
        ResetTopBoxEffect();
        ResetGuessBox();
        Slot.TreasureStatus = eTreasureStatus.CHALLENGE;

        GameInfo.NetMgr.SendMessage((byte)ePackageType.STRUCT_CS_PROTO_04, (byte)STRUCT_CS_PROTO_04_SUB.STRUCT_CS_PROTO_04_SUB_CHALLENGE, vBuffer);
    }

    /// <summary>
    /// In END, a round that had a guess is simply ended. Otherwise the coin is updated with 0 and
    /// the slot is reset before ending. Outside END it needs BET status and a valid total from
    /// CheckBet.
    /// </summary>
    private void OnStart(object vObject)
    {
		if (Slot.IsAuto)
			return;

        if (Slot.TreasureStatus == eTreasureStatus.END)
        {
            if (IsGuessBox)
            {
                Slot.Send_End();
            }
            else
            {
    
                Slot.UpdateCoin(0);
                Slot.DoReset();
                Slot.Send_End();
            }
            return;
        }

        if (!CheckCanStart())
            return;

        if (!CheckBet())
            return;

        Slot.Send_Start();
    }

    /// <summary>
    /// For example, button 03 arrives as 3 and becomes index 2. CheckCanBet(1) only requires the
    /// displayed coin to be above 0. A kind already at _MAX_BETLIMITE is not raised, but the totals
    /// are still recomputed.
    /// </summary>
    private void OnSingalBet(object vObject)
    {
		if (Slot.IsAuto)
			return;

        if (!CheckEndGame())
            return;

        if (!CheckCanStart())
            return;

        int vNum = (int)vObject;
        --vNum;
        if (vNum < 0)
            return;

        if (CheckCanBet(1))
        {
            if (mUI.mBetArray[vNum].Value < Const_Treasure._MAX_BETLIMITE && mUI.mBetArray[vNum] != null)
                mUI.mBetArray[vNum].Value += 1;
            OnUpdataCoin();
            return;
        }
        //中間提示滿點
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[0]), "[FFFF00]", 1.0f);
    }

    /// <summary>
    /// Adds one to every kind still below the limit. CheckCanBet(2) requires coin plus
    /// OnceMoreSaveMoney to be strictly greater than that count.
    /// </summary>
    private void OnAllBet(object vObject)
    {
		if (Slot.IsAuto)
			return;

        if (!CheckEndGame())
            return;

        if (!CheckCanStart())
            return;

        if (CheckCanBet(2))
        {
            for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
            {
                if (mUI.mBetArray[i] != null && mUI.mBetArray[i].Value < Const_Treasure._MAX_BETLIMITE)
                    mUI.mBetArray[i].Value += 1;
            }

            OnUpdataCoin();
            return;
        }

        //中間提示滿點
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[0]), "[FFFF00]", 1.0f);
    }

    /// <summary>
    /// Zeros every bet and recomputes the totals, which returns the whole bet to the displayed
    /// coin.
    /// </summary>
    private void OnCancelBet(object vObject)
    {
		if (Slot.IsAuto)
			return;

        if (!CheckEndGame())
            return;

        if (!CheckCanStart())
            return;

        mTempNum = 0;
        for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
        {
            mTempNum += (byte)mUI.mBetArray[i].Value;
            if (mUI.mBetArray[i] != null)
                mUI.mBetArray[i].Value = 0;
        }
        
        OnUpdataCoin();
    }

    /// <summary>
    /// Copies each bet into Slot.mSaveBetData as a byte. For example, RealCoinNum 100,
    /// OnceMoreSaveMoney 0 and bets of 3 and 2 give a Coin of 95 and a BetPoint of 5. Clearing
    /// IsOnceMoreSaveBet makes later CheckBet calls use the live bets.
    /// </summary>
    private void OnUpdataCoin()
    {
        int vCount = 0;
        for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
        {
            vCount += mUI.mBetArray[i].Value;
            Slot.mSaveBetData[i] = (byte)mUI.mBetArray[i].Value;
        }

        mUI.Coin.Value = RealCoinNum + OnceMoreSaveMoney - vCount;
        mUI.BetPoint.Value = vCount;
        Slot.PlaySound(0);
        if (Slot.IsOnceMoreSaveBet)
            Slot.IsOnceMoreSaveBet = false;
    }
    
    /// <summary>
    /// Blocks bet edits while a finished round still shows winnings (GetPoint &gt; 0) and shows
    /// string 50301 instead.
    /// </summary>
    private bool CheckEndGame()
    {
        if (Slot.TreasureStatus == eTreasureStatus.END && mUI.GetPoint.Value > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50301), "[FFFF00]", 1.0f);
            return false;
        }

        return true;
    }

    private bool CheckCanStart()
    {
        if (Slot.TreasureStatus != eTreasureStatus.BET)
            return false;

        return true;
    }

    /// <summary>
    /// Totals the saved bets when IsOnceMoreSaveBet is set, and the live bets otherwise. A zero
    /// total is rejected, as is any total above RealCoinNum; for example, 12 against a balance of
    /// 10 is refused.
    /// </summary>
    public bool CheckBet()
    {
        int vCount = 0;
        if (Slot.IsOnceMoreSaveBet)
        {
            for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
            {
                vCount += Slot.mSaveBetData[i];
            }
        }
        else
        {
            for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
            {
                vCount += mUI.mBetArray[i].Value;
            }
        }

        if (vCount <= 0)
        {
            //中間提示未下注
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[1]), "[FFFF00]", 1.0f);
            return false;
        }

        if (vCount > RealCoinNum)
        {
            //中間提示註限
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Treasure.TreasureString[0]), "[FFFF00]", 1.0f);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Mode 1 needs only a positive displayed coin. In mode 2, with 8 kinds all below the limit,
    /// coin plus OnceMoreSaveMoney must be at least 9. Any other mode returns false.
    /// </summary>
    private bool CheckCanBet(byte vIndex)
    {
        if (vIndex == 1)
        {
            if (mUI.Coin.Value > 0)
            {
                return true;
            }
        }
        else if (vIndex == 2)
        {
            mTempNum = 0;
            for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
            {
                if (mUI.mBetArray[i].Value < Const_Treasure._MAX_BETLIMITE)
                {
                    mTempNum += 1;
                }
            }
            if (mUI.Coin.Value + OnceMoreSaveMoney > mTempNum)
                return true;
        }

        return false;
    }

    /// <summary>
    /// The side lists hold 1-based kind numbers, hence the -1. Mode 1 zeros the right-side bets and
    /// adds the left-side bets to OnceMoreSaveMoney; any other mode does the reverse. The sum
    /// accumulates across calls, and only BetPoint is refreshed, and only outside auto mode.
    /// </summary>
    public void SetOnceMore(byte vIndex)
    {
        if (vIndex == 1)
        {
            for (int i = 0; i < Const_Treasure.RightOnceMore.Length; ++i)
            {
                mUI.mBetArray[Const_Treasure.RightOnceMore[i] - 1].Value = 0;
            }

            for (int i = 0; i < Const_Treasure.LeftOnceMore.Length; ++i)
            {
                OnceMoreSaveMoney += mUI.mBetArray[Const_Treasure.LeftOnceMore[i] - 1].Value;
            }
        }
        else
        {
            for (int i = 0; i < Const_Treasure.LeftOnceMore.Length; ++i)
            {
                mUI.mBetArray[Const_Treasure.LeftOnceMore[i] - 1].Value = 0;
            }

            for (int i = 0; i < Const_Treasure.RightOnceMore.Length; ++i)
            {
                OnceMoreSaveMoney += mUI.mBetArray[Const_Treasure.RightOnceMore[i] - 1].Value;
            }
        }

        if (!Slot.IsAuto)
        {
            int vCount = 0;
            for (int i = 0; i < (int)eConst._MAX_TREASUREKIND; ++i)
            {
                vCount += mUI.mBetArray[i].Value;
            }
            mUI.BetPoint.Value = vCount;
        }
    }
    
    private void SetSlot(OTreasureSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary>
    /// For each button background, alpha snaps to 1 and then fades to 0.3 over 0.8 s. NGUI's Begin
    /// reuses the tweener already on the object, so the Loop style set on the first result applies
    /// to that fade.
    /// </summary>
    public void SetBoxEffect()
    {
        TweenAlpha vTween1 = TweenAlpha.Begin(mBottonBoxEffect[1], 0.0f, 1);
        TweenAlpha vTween2 = TweenAlpha.Begin(mBottonBoxEffect[1], 0.8f, 0.3f);
        vTween1.style = UITweener.Style.Loop;
        TweenAlpha vTween3 = TweenAlpha.Begin(mBottonBoxEffect[0], 0.0f, 1);
        TweenAlpha vTween4 = TweenAlpha.Begin(mBottonBoxEffect[0], 0.8f, 0.3f);
        vTween3.style = UITweener.Style.Loop;
    }

    /// <summary>
    /// Snaps alpha back to 1 and sets Once so the blinking stops.
    /// </summary>
    public void ResetBoxEffect()
    {
        TweenAlpha vTween1 = TweenAlpha.Begin(mBottonBoxEffect[1], 0.0f, 1);
        vTween1.style = UITweener.Style.Once;
        TweenAlpha vTween3 = TweenAlpha.Begin(mBottonBoxEffect[0], 0.0f, 1);
        vTween3.style = UITweener.Style.Once;
    }

    /// <summary>
    /// Each box pulses between scale 1 and 1.2 in PingPong; the right box uses negative x values,
    /// so it stays mirrored.
    /// </summary>
    public void SetTopBoxEffect()
    {
        TweenScale vTween1 = TweenScale.Begin(mTopBoxEffect[0], 0f, new Vector3(1, 1, 1));
        TweenScale vTween2 = TweenScale.Begin(mTopBoxEffect[0], 0.8f, new Vector3(1.2f, 1.2f, 1));
        vTween1.style = UITweener.Style.PingPong;
        TweenScale vTween3 = TweenScale.Begin(mTopBoxEffect[1], 0f, new Vector3(-1, 1, 1));
        TweenScale vTween4 = TweenScale.Begin(mTopBoxEffect[1], 0.8f, new Vector3(-1.2f, 1.2f, 1));
        vTween3.style = UITweener.Style.PingPong;
    }

    /// <summary>
    /// Snaps both boxes to rest scale and sets Once so the pulse stops.
    /// </summary>
    public void ResetTopBoxEffect()
    {
        TweenScale vTween1 = TweenScale.Begin(mTopBoxEffect[0], 0f, new Vector3(1, 1, 1));
        vTween1.style = UITweener.Style.Once;
        TweenScale vTween3 = TweenScale.Begin(mTopBoxEffect[1], 0f, new Vector3(-1, 1, 1));
        vTween3.style = UITweener.Style.Once;
    }
}
