/*
 * Drives the lights and animations of a slot-machine UI panel. Awake finds each child object under
 * the panel's UI node, hides it or disables its Animation, and registers the start button click.
 * Callers then switch effects through the public methods, using bar IDs counted from 1. SetBottom
 * picks three bottom numbers and starts a blink that Update advances through ShineNum.
 * SetBetLightOff switches the numbers off one at a time and ends the blink once all three are off.
 * SetBetNum and SetBetLight are coroutines that reveal items one after another.
 */
using UnityEngine;
using System.Collections;
using System;

public class OUISkySonMachine : MonoBehaviour
{

    /// <summary>
    /// mUI supplies the child lookup and the click registration. mSlot receives the start button
    /// command.
    /// </summary>
    TUI_SkySonSlot mUI;
    OSkySonSlot mSlot;

    public bool BonusLight
    {
        get
        {
            return mBonusLight;
        }
    }
    /// <summary>
    /// Assign this before the start button can be clicked, because OnStart reads Slot.Status
    /// without a null check.
    /// </summary>
    public OSkySonSlot Slot
    {
        get
        {
            return mSlot;
        }
        set
        {
            SetSlot(value);
        }
    }

    //下方數字亮的流程
    float mShineTimer = 0.2f;

    bool mStartShine = false; //底下數字是否開始閃動
    bool mBonusLight;

    /// <summary>
    /// Holds the sprite value that ShineNum blinks. SetBottom sets it to 1, and any value above 3
    /// stops the blink.
    /// </summary>
    int mStartShineIndex;

    public int StartShineIndex
    {
        get { return mStartShineIndex; }
        set { mStartShineIndex = value; }
    }
    UnityEngine.GameObject mMainUI;

    UnityEngine.GameObject[] mUI_BetNumber; //開始下注時，數字顯示動畫
    UnityEngine.GameObject[] mUI_BetButton; //開始下注時，每個框框亮的動畫

    UnityEngine.GameObject mSuperFight; //超智商一決勝負動畫

    UnityEngine.GameObject mTopFakeSide; //上面花牆的服花動畫(假)
    UnityEngine.GameObject mFire; //狂牛&火花 開牛特效
    UnityEngine.GameObject mTop777; //上面777
    UnityEngine.Animation mTop777Effect; //777閃爍動畫
    UnityEngine.Animation mTopSideEffect; //上面花牆的服花動畫
    UnityEngine.Animation mSideEffect; //旋轉燈動畫
    UISprite[] mBottomNum; //底下發亮數字
    UnityEngine.Animation mLedAni; //LED走馬燈動畫
    UnityEngine.Animation mBetSlotAni; //開始鈕動畫

    /// <summary>
    /// Every object starts hidden or with its Animation disabled. SetLedAni(0) and ResetEffect must
    /// run after all the objects they touch have been found.
    /// </summary>
    void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.SkySonSlot) as TUI_SkySonSlot;

        mMainUI = mUI.FindChild("Panel_SkySonSlot/UI").gameObject;

        //開始下注數字提示
        mUI_BetNumber = new UnityEngine.GameObject[Const_SkySon.MAX_BET];
        for (int i = 0; i < mUI_BetNumber.Length; i++)
        {
            // Child names use two digits: index 0 gives "TG04/01" and index 9 gives "TG04/10".
            mUI_BetNumber[i] = mMainUI.transform.FindChild("TG04/" + (i + 1).ToString("D2")).gameObject;
            mUI_BetNumber[i].SetActive(false);
        }
        mBetSlotAni = mMainUI.transform.FindChild("TG09").GetComponent<UnityEngine.Animation>();

        mUI_BetButton = new UnityEngine.GameObject[Const_SkySon.MAX_BET];
        for (int i = 0; i < mUI_BetButton.Length; i++)
        {
            // The child name is a single "0" followed by i + 1, so index 0 gives "TG06/01".
            mUI_BetButton[i] = mMainUI.transform.FindChild("TG06/0" + (i + 1).ToString()).gameObject;
            mUI_BetButton[i].SetActive(false);

        }

        //上方777亮光
        mTop777Effect = mMainUI.transform.FindChild("TG01").GetComponent<UnityEngine.Animation>();
        mTop777Effect.enabled = false;
        mTop777 = mMainUI.transform.FindChild("TG01/02").gameObject;
        mTop777.SetActive(false);

        //上方花牆的服花動畫
        mTopSideEffect = mMainUI.transform.FindChild("TG02").GetComponent<UnityEngine.Animation>();
        mTopSideEffect.enabled = false;
        mTopFakeSide = mMainUI.transform.FindChild("Fake02").gameObject;
        mTopFakeSide.SetActive(false);

        //左邊旋轉燈動畫
        mSideEffect = mMainUI.transform.FindChild("TG05").GetComponent<UnityEngine.Animation>();
        mSideEffect.enabled = false;

        //超智商一決勝負動畫
        mSuperFight = mMainUI.transform.FindChild("TG04/04").gameObject;
        mSuperFight.SetActive(false);
        //LED走馬燈動畫
        mLedAni = mMainUI.transform.FindChild("TG03").GetComponent<UnityEngine.Animation>();
        mFire = mMainUI.transform.FindChild("TG03/P1").gameObject;
        mFire.SetActive(false);
        SetLedAni(0);
        // ResetEffect calls SetTopSkideEffect(false), which turns mTopFakeSide back on, so the
        // fake wall is visible after Awake even though it was hidden earlier.
        ResetEffect();

        //底下數字發亮
        mBottomNum = new UISprite[3];
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            // Only the odd children are used: i = 0, 1 and 2 give N_1, N_3 and N_5.
            mBottomNum[i] = mMainUI.transform.FindChild("N/N_" + (i * 2 + 1).ToString() + "/01").GetComponent<UISprite>();
            mBottomNum[i].enabled = false;
        }

        mUI.OnUIClick("Panel_SkySonSlot/UI/TG09", OnStart);
    }

    /// <summary>
    /// The click is forwarded only while the slot is in IDLE or BET status; in any other status the
    /// click does nothing.
    /// </summary>
    void OnStart(object vObject)
    {
        if (Slot.Status == eSkySonStatus.IDLE || Slot.Status == eSkySonStatus.BET)
        {
            Slot.DoButton((byte)eSkySonControl.START);
        }
    }

    void SetSlot(OSkySonSlot vSlot)
    {
        mSlot = vSlot;
    }

    #region 公開用功能的function
    /// <summary>
    /// When vIndex is not 1, every bet number is shown 0.2 s apart, so ten numbers take 2 s. When
    /// vIndex is 1, only element 0 is shown, and it appears at once. The waits only take effect
    /// when this runs as a coroutine.
    /// </summary>
    public IEnumerator SetBetNum(int vIndex = 1)
    {
        if (vIndex != 1) //開始下注
        {
            for (int i = 0; i < mUI_BetNumber.Length; i++)
            {
                mUI_BetNumber[i].SetActive(true);
                yield return new UnityEngine.WaitForSeconds(0.2f);
            }
        }
        else //什麼都沒有買時按 只要轉最後一個出現就好
        {
            mUI_BetNumber[0].SetActive(true);
        }
    }

    public void StartBonusLight()
    {
        SetTop777Effect(true);
        SetTopSkideEffect(true);
        SetSideEffect(true);
        // This flag is what the BonusLight property reports.
        mBonusLight = true;
    }

    public void StopBonusLight()
    {
        SetTop777Effect(false);
        SetTopSkideEffect(false);
        SetSideEffect(false);
        mBonusLight = false;
    }

    void Update()
    {
        ShineNum();
    }

    public void SetStart()
    {
        // The coroutine runs on GameInfo.CoroutineMgr rather than on this component. It lights one
        // bet button every 0.1 s.
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight());
    }

    public IEnumerator SetBetLight()
    {
        for (int i = 0; i < Const_SkySon.MAX_BET; i++)
        {
            mUI_BetButton[i].SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Hides only the bet buttons and bet numbers. The bottom numbers, bonus lights and LED are
    /// left as they are.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < Const_SkySon.MAX_BET; i++)
        {
            mUI_BetButton[i].SetActive(false);
        }

        for (int i = 0; i < mUI_BetNumber.Length; i++)
        {
            mUI_BetNumber[i].SetActive(false);
        }
    }

    public void PlayBetAnimation()
    {
        if (mBetSlotAni == null)
        {
            return;
        }

        mBetSlotAni.Play("TG_A09_1");
    }
    public void SetSuperFight(bool vIsOpen)
    {
        if (mSuperFight == null)
        {
            return;
        }

        mSuperFight.SetActive(vIsOpen);
    }

    /// <summary>
    /// vIndex is 1-based. A value of 0 or one above MAX_BET throws IndexOutOfRangeException.
    /// </summary>
    public void SetStop(int vIndex)
    {
        int index = vIndex - 1; //vIndex是從1開始的沒有0
        mUI_BetButton[index].SetActive(false);
    }

    public void SetTop777Effect(bool vIsOpen)
    {
        if (mTop777Effect == null)
        {
            return;
        }

        if (mTop777 == null)
        {
            return;
        }

        mTop777.SetActive(vIsOpen);
        mTop777Effect.enabled = vIsOpen;
    }

    /// <summary>
    /// Only mTopSideEffect is null-checked here; mTopFakeSide is assumed to have been found.
    /// Opening shows the animated wall and hides the fake one, and closing does the reverse.
    /// </summary>
    public void SetTopSkideEffect(bool vIsOpen)
    {
        if (mTopSideEffect == null)
        {
            return;
        }

        //實際執行時這會有兩個出現所以只能二選一
        if (vIsOpen)
        {
            mTopFakeSide.SetActive(false);
            mTopSideEffect.gameObject.SetActive(vIsOpen);
        }
        else
        {
            mTopFakeSide.SetActive(true);
            mTopSideEffect.gameObject.SetActive(false);
        }
        mTopSideEffect.enabled = vIsOpen;
    }

    public void SetSideEffect(bool vIsOpen)
    {
        if (mSideEffect == null)
        {
            return;
        }

        mSideEffect.gameObject.SetActive(vIsOpen);
        mSideEffect.enabled = vIsOpen;
    }

    public void ResetEffect()
    {
        SetSuperFight(false);
        SetTop777Effect(false);
        SetTopSkideEffect(false);
        SetSideEffect(false);
    }

    /// <summary>
    /// The same index is used for mUI_BetButton and mBottomNum, so vBarID must be 1 to 3. Example:
    /// if numbers 1 and 3 are lit, calling with 1 leaves 3 lit and the blink continues; a later
    /// call with 3 clears mStartShine.
    /// </summary>
    public void SetBetLightOff(int vBarID)
    {
        int index = vBarID - 1;
        mUI_BetButton[index].SetActive(false);

        //原來底下數字關起來
        if (mBottomNum[index].enabled == true)
        {
            mBottomNum[index].enabled = false;
        }

        //底下數字如果有一個是亮的就代表還沒有跑完，數字不能停
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            if (mBottomNum[i].enabled == true)
            {
                return;
            }
        }

        mStartShine = false;


    }

    /// <summary>
    /// Picks one row of RandomCombination at random. The row needs at least three entries, and each
    /// entry's text must be a sprite name. Each number is enabled and shown, and the blink starts
    /// on whichever number shows "1".
    /// </summary>
    public void SetBottom()
    {
        int randomIndex = UnityEngine.Random.Range(0, Const_SkySon.RandomCombination.Length);
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            mBottomNum[i].spriteName = Const_SkySon.RandomCombination[randomIndex][i].ToString();
            mBottomNum[i].enabled = true;
            mBottomNum[i].gameObject.SetActive(true);
        }

        mStartShineIndex = 1;
        mStartShine = true;
    }

    /// <summary>
    /// Returns 0 when that number has already been switched off. Otherwise it returns the sprite
    /// name parsed as an int.
    /// </summary>
    public int GetBottomNum(int vBarID)
    {
        if (mBottomNum[vBarID - 1].enabled == false)
        {
            return 0;
        }

        return mBottomNum[vBarID - 1].spriteName.ToInt();
    }

    /// <summary>
    /// Returns the 1-based position of the first enabled number equal to vFindNum, or 0 if there is
    /// none.
    /// </summary>
    public int FindBottomNumber(int vFindNum)
    {
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            if (mBottomNum[i].enabled == true && mBottomNum[i].spriteName.ToInt() == vFindNum)
            {
                return (i + 1);
            }
        }

        return 0;
    }

    public void TestUse()
    {
        mTopSideEffect.Stop("TG_A02_2");
    }

    #endregion

    /// <summary>
    /// A vKind of 0 turns the LED off. Any vKind past the end of the animation-name table also
    /// turns it off and stops the bonus lights. Before stopping, the previous clip is rewound to
    /// time 0. Example: SetLedAni(13) shows the fire and plays clip 13. A later SetLedAni(2)
    /// rewinds clip 13, hides the fire and plays clip 2.
    /// </summary>
    public void SetLedAni(byte vKind)
    {
        if (vKind >= Const_SkySon.LedShineAniName.Length)
        {
            StopBonusLight();
            mLedAni.gameObject.SetActive(false);
            mLedAni.enabled = false;
            if (mLastShineKind != 0)
            {
                mLedAni[Const_SkySon.LedShineAniName[mLastShineKind]].time = 0;
            }
            mLedAni.Stop();
            return;
        }

        if (vKind == 0)
        {
            if (mLedAni.gameObject.activeSelf)
            {
                mLedAni.gameObject.SetActive(false);
            }

            mLedAni.enabled = false;
            if (mLastShineKind != 0)
            {
                mLedAni[Const_SkySon.LedShineAniName[mLastShineKind]].time = 0;
            }
            mLedAni.Stop();
            return;
        }

        if (!mLedAni.gameObject.activeSelf)
        {
            mLedAni.gameObject.SetActive(true);
        }

        if (vKind != 13 && vKind != 15)
        {
            mFire.SetActive(false);
        }
        else
        {
            mFire.SetActive(true);
        }

        if (mLedAni.enabled == false)
        {
            mLedAni.enabled = true;
        }
        if (mLastShineKind != 0)
        {
            mLedAni[Const_SkySon.LedShineAniName[mLastShineKind]].time = 0;
        }
        mLedAni.Stop();
        mLedAni.Play(Const_SkySon.LedShineAniName[vKind]);
        mLastShineKind = vKind;
    }

    #region 發亮

    /// <summary>
    /// The kind last passed to SetLedAni; 0 means nothing has played.
    /// </summary>
    int mLastShineKind;

    /// <summary>
    /// Counts mShineTimer down by each frame's time. When the timer runs out, it is reset to 0.2 s
    /// and the matching number is toggled, so the number spends about 0.2 s on and 0.2 s off.
    /// </summary>
    void ShineNum()
    {
        if (mStartShine == false)
        {
            return;
        }

        if (mStartShineIndex > 3)
        {
            return;
        }

        if (mShineTimer > 0.0f)
        {
            mShineTimer -= Time.deltaTime;
            return;
        }
        else
        {
            mShineTimer = 0.2f;
        }

        // If no number's sprite matches mStartShineIndex, index stays 0 and the first number
        // blinks.
        int index = 0;
        for (int i = 0; i < mBottomNum.Length; i++)
        {
            if (mBottomNum[i].spriteName.ToInt() == mStartShineIndex)
            {
                index = i;
                break;
            }
        }

        // The blink toggles the GameObject, not the sprite's enabled flag. SetBetLightOff,
        // GetBottomNum and FindBottomNumber read only the enabled flag, so the blink does not
        // affect them.
        if (mBottomNum[index].gameObject.activeSelf)
        {
            mBottomNum[index].gameObject.SetActive(false);
        }
        else
        {
            mBottomNum[index].gameObject.SetActive(true);
        }
    }
    #endregion
}
