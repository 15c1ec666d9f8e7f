/*
 * Drives the machine's indicator lights and animations. Awake finds each light under
 * Const_Joker.PATH_UI by child path, switches them off and hooks the N03 click to OnStart. Public
 * calls and coroutines then control them: bet number and bet button lights that come on one by
 * one, status lights, prize and SuperGoGo objects, and Chance/BigChance blinking that runs while
 * IsSuperBonus is true. Reset switches the bet and status lights off again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIJokerMachine : MonoBehaviour
{
    private TUI_JokerSlot mUI;                  //玩家介面

    private OJokerSlot mSlot;                   //主遊戲Object

    private GameObject mMainUI = null;
    private GameObject[] mUI_BetNumber = null;      //下注玻璃珠閃爍燈
    private GameObject mUI_Chance = null;           //Chance閃爍燈
    private GameObject mUI_BigChance = null;        //BigChance閃爍燈
    private GameObject[] mUI_StatusLight = null;    //遊戲狀態區燈

    private GameObject[] mUI_BetButton = null;    //Button閃爍燈
    private GameObject mSuperGoGo = null;       //SuperGoGo

    private Animation mBetSlotAni = null;       //下注口動畫
    private GameObject[] mPrizeAni = null;      //中獎動畫
    private GameObject[] mPrizeOnj = null;      //中獎閃爍
    /// <summary>
    /// SuperGoGoEffect keeps blinking while this is true; clearing it ends the loop.
    /// </summary>
    private bool mIsSuperBonus = false;                 //是否為超級BONUS看GOGO
    private bool mIsShowEffect = false;
    public OJokerSlot Slot
    {
        get { return mSlot; }
        set { SetSlot(value); }
    }

    public bool IsSuperBonus
    {
        get { return mIsSuperBonus; }
        set { mIsSuperBonus = value; }
    }

    public bool IsShowEffect
    {
        get { return mIsShowEffect; }
        set { mIsShowEffect = value; }
    }
    #region Unity
    void Awake()
    {
        mUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        // Every FindChild below assumes the path exists; a missing child throws on .gameObject.
        mMainUI = mUI.FindChild(Const_Joker.PATH_UI).gameObject;

        //關燈
        mUI_BetNumber = new GameObject[Const_Joker.MAX_BET];
        for (int i = 0; i < mUI_BetNumber.Length; ++i)
        {
            // ToString("D2") pads to two digits, so i = 0 gives child N05/01.
            mUI_BetNumber[i] = mMainUI.transform.FindChild("N05/" + (i + 1).ToString("D2")).gameObject;
            mUI_BetNumber[i].SetActive(false);
        }

        //關燈
        mUI_Chance = mMainUI.transform.FindChild("N01/05").gameObject;
        mUI_Chance.SetActive(false);
        mUI_BigChance = mMainUI.transform.FindChild("N01/07").gameObject;
        mUI_BigChance.SetActive(false);



        //關燈
        mUI_StatusLight = new GameObject[4];
        for (int i = 0; i < mUI_StatusLight.Length; ++i)
        {
            // Four status lights, N04/01 to N04/04. SetStatusLight addresses them by fixed indices
            // 0, 1 and 3.
            mUI_StatusLight[i] = mMainUI.transform.FindChild("N04/" + (i + 1).ToString("D2")).gameObject;
            mUI_StatusLight[i].SetActive(false);
        }

        //下注口AnimationClip
        mBetSlotAni = mMainUI.transform.FindChild("N03").GetComponent<Animation>();

        mPrizeAni = new GameObject[2];
        mPrizeAni[0] = mMainUI.transform.FindChild("N02/03").gameObject;
        mPrizeAni[1] = mMainUI.transform.FindChild("N02/04").gameObject;

        // Called after mPrizeAni is filled, so both prize animation objects start hidden.
        PlayPrizeAnimation(false);

        //關燈
        mUI_BetButton = new GameObject[Const_Joker.MAX_BET];
        for (int i = 0; i < mUI_BetButton.Length; ++i)
        {
            mUI_BetButton[i] = mMainUI.transform.FindChild("N06/" + (i + 1).ToString("D2")).gameObject;
            mUI_BetButton[i].SetActive(false);
        }

        //關燈
        mSuperGoGo = mMainUI.transform.FindChild("N07").gameObject;
        mSuperGoGo.SetActive(false);

        mPrizeOnj = new GameObject[2];
        mPrizeOnj[0] = mMainUI.transform.FindChild("N02/01").gameObject;
        mPrizeOnj[1] = mMainUI.transform.FindChild("N02/02").gameObject;
        mPrizeOnj[0].SetActive(false);
        mPrizeOnj[1].SetActive(false);


        //注口按鈕事件
        mUI.OnUIClick(Const_Joker.PATH_UI + "/N03", OnStart);
    }


    void Update()
    {

    }

    #endregion

    #region 介面事件
    //玩家按button關閉mUI_BetButton
    void OnStart(object vObject)
    {
        // Only WAIT or BET status reacts. 0 is passed to DoButton, whereas each bar's OnClick
        // passes its own bar id.
        if (Slot.Status == eJokerStatus.WAIT || Slot.Status == eJokerStatus.BET)
            Slot.DoButton(0);
    }
    //關閉或開啟BigBonus Gogo
    public void BonusGOGOStatus(bool vBool)
    {
        mUI_Chance.SetActive(vBool);
        mUI_BigChance.SetActive(vBool);
    }

    private void SetSlot(OJokerSlot vSlot)
    {
        mSlot = vSlot;
    }

    //閃爍區
    public IEnumerator SetBetNum(int vIndex = 1)
    {
        // Any value other than 1 lights all bet numbers, one every 0.2 s; 1 lights only the first.
        // The status light is set only after those delays, when the coroutine reaches its end.
        if (vIndex != 1)
        {
            for (int i = 0; i < mUI_BetNumber.Length; i++)
            {
                mUI_BetNumber[i].SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
        }
        else
            mUI_BetNumber[0].SetActive(true);
        //同時狀態區第一行燈
        SetStatusLight(1);
    }

    //切換閃爍
    public void SetStart()
    {
        // Runs on GameInfo.CoroutineMgr, lighting the MAX_BET buttons 0.1 s apart.
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight());
    }

    public IEnumerator SetBetLight()
    {
        for(int i = 0;i < Const_Joker.MAX_BET;++i)
        {
            mUI_BetButton[i].SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }

    //狀態區
    public void SetStatusLight(int vIndex)
    {
        // 0 switches all four off, and 1 lights only the first and only in BET status. 2 lights
        // the fourth and 3 the second, and other values do nothing. Cases 1 to 3 leave already lit
        // lights on.
        switch (vIndex)
        {
            case 0:
                for (int i = 0; i < mUI_StatusLight.Length; ++i)
                {
                    mUI_StatusLight[i].SetActive(false);
                }
                break;
            case 1:
                if (Slot.Status == eJokerStatus.BET)
                {
                    for (int i = 0; i < 1; ++i)
                    {
                        mUI_StatusLight[i].SetActive(true);
                    }
                }
                break;
            case 2: //玩最高20分 玩家不能自己控制啟動
                mUI_StatusLight[3].SetActive(true);
                break;
            case 3:
                mUI_StatusLight[1].SetActive(true);
                break;

        }
    }



    //重玩
    public void Reset()
    {
        //注區和狀態區
        for (int i = 0; i < Const_Joker.MAX_BET; ++i)
        {
            // Only bet buttons, bet numbers and status lights are reset; the Chance, prize and
            // SuperGoGo objects keep their state.
            mUI_BetButton[i].SetActive(false);
        }

        for (int i = 0; i < mUI_BetNumber.Length; ++i)
        {
            mUI_BetNumber[i].SetActive(false);
        }
        SetStatusLight(0);
    }

    //play下注口動畫
    public void PlayBetAnimation()
    {
        if (mBetSlotAni != null)
        {
            // Needs a clip named N03_A on the N03 Animation.
            mBetSlotAni.Play("N03_A");

        }
    }
    //play中獎動畫
    public void PlayPrizeAnimation(bool vBool)
    {
        if (mPrizeAni[0] != null)
            mPrizeAni[0].SetActive(vBool);
        if (mPrizeAni[1] != null)
            mPrizeAni[1].SetActive(vBool);
    }
    //play Super出現動畫
    public void PlaySuperGoGo(bool vBool)
    {
        if (mSuperGoGo != null)
            mSuperGoGo.SetActive(vBool);
    }

    //播放Chance和BigChance
    public IEnumerator SuperGoGoEffect()
    {
        // The flag is checked only at the top of each cycle. After it is cleared, up to 6 *
        // SEC_FLICKER can pass before both lights go off.
        while (IsSuperBonus)
        {
            mUI_Chance.SetActive(true);
            mUI_BigChance.SetActive(false);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER * 3);

            mUI_Chance.SetActive(false);
            mUI_BigChance.SetActive(true);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER * 3);
        }
        mUI_BigChance.SetActive(false);
        mUI_Chance.SetActive(false);
    }

    public IEnumerator TopPrizeEffect()
    {
        // Eight on/off cycles of SEC_FLICKER each, ending with both objects off.
        for (int i = 0; i < 8; ++i)
        {
            mPrizeOnj[0].SetActive(true);
            mPrizeOnj[1].SetActive(true);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);

            mPrizeOnj[0].SetActive(false);
            mPrizeOnj[1].SetActive(false);
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER);
        }
    }

    // 檢查停了幾個
    public void SetStop(int vIndex)
    {
        // vIndex is a 1-based bar id, so vIndex 1 turns off button 0. It must lie between 1 and
        // MAX_BET.
        int tmpIndex = vIndex - 1;
        mUI_BetButton[tmpIndex].SetActive(false);
    }
    #endregion

}
