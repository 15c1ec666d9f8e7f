/*
 * Runs the visual layer of the MowCow slot UI: lights, bet buttons, left counters, day/night
 * backgrounds, rain particles, flowers, butterflies and three character shows. Awake finds every
 * piece by path under the main UI root and puts it in its off state: inactive, stopped, or parked
 * at mBaseAniPos. Other code then turns effects on and off through the public methods. Sequences
 * with delays are coroutines; the caller must start them, except SetStart and NormalMode, which
 * start theirs through GameInfo.CoroutineMgr. The slot core is assigned through the Slot property
 * and is used only when the start button is clicked.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 遊戲中Slot UI主體 -> 拉霸機控制
/// </summary>
public class OUIMowCowMachine : MonoBehaviour {
    
    //Reset Effect Parameter
    private TUI_MowCowSLot mUI;
    /// <summary>
    /// Assigned through the Slot property. OnStart reads it, so it must be set before the start
    /// button can be clicked.
    /// </summary>
    private OMowCowSlot mSlot;
    


    //Main View
    private GameObject mMainUI;
    private Animation mBetSlotAni;
    private Animation mFloorLight;

    //Background of RBGame
    private GameObject mMiddleLight;
    private GameObject mCommonLight;
    private Animation  mBetLight;
    private Animation mDrumLight;
    private GameObject mLionLight;

    //BetButton
    private GameObject[] mUI_BetButton;
    
    //Left Total UI
    private GameObject mUI_LeftTotal;
    private GameObject[] mUI_LeftBet;
    
    //Portend BackGround
    private GameObject[] mUI_Common;



    
    //BS Accient
    private GameObject mUI_FourGirlDancing;
    private GameObject mUI_CowGirlRunning;
    private GameObject mUI_CowGirlDancing;



    //Flower
    private Animation[] mUI_TopLeftFlower;
    private Animation[] mUI_TopRightFlower;

    //ButterFly
    private GameObject mUI_BBButterFly;
    private GameObject mUI_RBButterFly;

    //BackGround
    private GameObject[]  mUI_Back;
    private GameObject    mUI_Particles;
    /// <summary>
    /// The character shows are hidden by moving them to this far-off position rather than
    /// deactivating them, and shown by moving them to mShowAniPos.
    /// </summary>
    private Vector3 mBaseAniPos = new Vector3(0,5000,0);
    private Vector3 mShowAniPos = new Vector3(0,0,0);


    

    /// <summary> 獲取 更新中文件參數 設置 取得拉霸機核心 </summary>
    public OMowCowSlot Slot
    {
        get { return mSlot; }
        set { this.SetSlot(value); }
    }

    /// <summary>
    /// Length in seconds of the rain in PortentMeteor. The field is public, so the inspector can
    /// change it.
    /// </summary>
    public float m_SetRainTime = 7f;

    /// <summary> 初始 </summary>
    void Awake()
    {
        // The cast requires the UI registered for eUI.MowCowSlot to be a TUI_MowCowSLot.
        mUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);

        mMainUI = mUI.FindChild(Const_MowCow.PATH_UI).gameObject;



        mBetSlotAni = mMainUI.transform.FindChild("N03").GetComponent<Animation>();
       

        mFloorLight = mMainUI.transform.FindChild("N02/L05").GetComponent<Animation>();
        // Lights are stopped or hidden here, so nothing plays until BarOpenEffect or SetLight is
        // called.
        mFloorLight.Stop();
        
        mMiddleLight = mMainUI.transform.FindChild("N02/L04").gameObject;
        mMiddleLight.SetActive(false);

        mCommonLight = mMainUI.transform.FindChild("N02/L03").gameObject;
        mCommonLight.SetActive(false);

       
        mBetLight = mMainUI.transform.FindChild("N02/L02").GetComponent<Animation>();
        mBetLight.Stop();

        mDrumLight = mMainUI.transform.FindChild("N02/L01").GetComponent<Animation>();
        mDrumLight.Stop();

        mLionLight = mMainUI.transform.FindChild("N02/L08").gameObject;
        mLionLight.SetActive(false);


        // One button per bet level, with children "01", "02", ... under N02/L01. All start hidden
        // and are revealed by SetBetLight.
        mUI_BetButton = new GameObject[Const_MowCow.MAX_BET];
        for(int i = 0; i < mUI_BetButton.Length; i++)
        {
            mUI_BetButton[i] = mMainUI.transform.FindChild("N02/L01/" + (i + 1).ToString("D2")).gameObject;
            mUI_BetButton[i].SetActive(false);
        }

        // Five counters named "01-1".."05-1" under N02/L02. SetBetNum and Reset index them 0–4.
        mUI_LeftBet = new GameObject[5];
        for(int i = 0; i < mUI_LeftBet.Length; i++)
        {
            mUI_LeftBet[i] = mMainUI.transform.FindChild("N02/L02/" + (i + 1).ToString("D2") + "-1").gameObject;
        }

        mUI_LeftTotal = mMainUI.transform.FindChild("N02/L02").gameObject;
        // Hides every direct child of N02/L02, which includes the five counters found just above.
        for(int i = 0; i < mUI_LeftTotal.transform.childCount; i++)
        {
            mUI_LeftTotal.transform.GetChild(i).gameObject.SetActive(false);
        }

        mUI_Common = new GameObject[2];

        mUI_Common[0] = mMainUI.transform.FindChild("N02/L06").gameObject;
        mUI_Common[0].SetActive(false);

        mUI_Common[1] = mMainUI.transform.FindChild("N02/L07").gameObject;
        mUI_Common[1].SetActive(false);

        mUI_FourGirlDancing = mMainUI.transform.FindChild("BA/C/C1").gameObject;
        // All three shows start parked. BBMode, BBJAcMode and RBMode each move exactly one of them
        // to mShowAniPos.
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning = mMainUI.transform.FindChild("BA/C/C2").gameObject;
        mUI_CowGirlRunning.transform.localPosition = mBaseAniPos;
        mUI_CowGirlDancing = mMainUI.transform.FindChild("BA/C/C3").gameObject;
        mUI_CowGirlDancing.transform.localPosition = mBaseAniPos;



        // Four flower animations on each side, "01_A".."04_A", stopped until a Portent coroutine
        // opens them.
        mUI_TopLeftFlower = new Animation[4];
        for(int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            mUI_TopLeftFlower[i] = mMainUI.transform.FindChild("BA/L/" + (i + 1).ToString("D2") + "_A").GetComponent<Animation>();
            mUI_TopLeftFlower[i].Stop();
        }

        mUI_TopRightFlower = new Animation[4];
        for(int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            mUI_TopRightFlower[i] = mMainUI.transform.FindChild("BA/R/" + (i + 1).ToString("D2") + "_A").GetComponent<Animation>();
            mUI_TopRightFlower[i].Stop();
        }

        mUI_BBButterFly = mMainUI.transform.FindChild("BA/Butterfly/Right").gameObject;
        // Both butterflies start at the shared reset position. The Portent coroutines tween them
        // to the origin, and NormalMode snaps them back.
        mUI_BBButterFly.transform.localPosition = Const_MowCow.ButterFlyResetPosition;

        mUI_RBButterFly = mMainUI.transform.FindChild("BA/Butterfly/Left").gameObject;
        mUI_RBButterFly.transform.localPosition = Const_MowCow.ButterFlyResetPosition;

        mUI_Back = new GameObject[2];
        for(int i = 0; i < mUI_Back.Length; i++)
        {
            mUI_Back[i] = mMainUI.transform.FindChild("BA/Back/Back" + (i+1).ToString()).gameObject;
            mUI_Back[i].SetActive(false);
        }

        mUI_Particles = mMainUI.transform.FindChild("BA/Back/Particle System").gameObject;
        // The sorting order is set only when the particle object has a Renderer.
        if (mUI_Particles.GetComponent<Renderer>() != null)
        {
            mUI_Particles.GetComponent<Renderer>().sortingOrder = 1;
        }
        mUI_Particles.SetActive(false);

        // Clicking the N03 object under the main UI root calls OnStart.
        mUI.OnUIClick(Const_MowCow.PATH_UI + "/N03", OnStart, null);
        
    }

    /// <summary> Update is called once per frame </summary>
    void Update()
    {
    }

    /// <summary> 按下"開始"按鈕時觸發 遊戲拉霸開始讀秒 </summary>
    void OnStart(object vObject)
    {
        // Clicks are passed to the core as button 0 only in WAIT_START or BET status; in any other
        // status they are ignored.
        if ((Slot.Status == eMowCowStatus.WAIT_START)||(Slot.Status == eMowCowStatus.BET))
        {
            this.Slot.DoButton(0);
        }
    }

    /// <summary> 設置 在Awake時優先執行 取得拉霸核心資料 </summary>
    void SetSlot(OMowCowSlot vSlot)
    {
        mSlot = vSlot;
    }

    /// <summary> UI重置 </summary>
    public void ResetBonusMachine()
    {
        // Unlike BarOpenEffect(0), this leaves the floor light and the left counters as they are.
        mMiddleLight.SetActive(false);
        mCommonLight.SetActive(false);
        mBetLight.Stop();
        mDrumLight.Stop();

        
    }

    /// <summary> The bar open effect. </summary>
    public void BarOpenEffect(byte vKind)
    {
        // 0 turns the floor, middle, common, bet and drum lights off; any other value turns all
        // five on.
        if (vKind == 0)
        {
            mFloorLight.Stop();
            mMiddleLight.SetActive(false);
            mCommonLight.SetActive(false);
            mBetLight.Stop();
            mDrumLight.Stop();
        }
        else
        {
            mFloorLight.Play();
            mMiddleLight.SetActive(true);
            mCommonLight.SetActive(true);
            mBetLight.Play();
            mDrumLight.Play();
        }



    }

    /// <summary> UI光源 </summary>
    public void SetLight(eMowCowLightKind vKind)
    {
        switch (vKind)
        {
            case eMowCowLightKind.FGMLight_Top:
                mFloorLight.Play();
                break;
            
            case eMowCowLightKind.FGMLight_Middle:
                mMiddleLight.SetActive(true);

                // Middle and Middle2 share one object and differ only in the clip played, so
                // StopLight handles both by deactivating it.
                mMiddleLight.GetComponent<Animation>().Play("N02_L04_A1");
                break;
            case eMowCowLightKind.FGMLight_Middle2:
                mMiddleLight.SetActive(true);
                mMiddleLight.GetComponent<Animation>().Play("N02_L04_A2");
                break;
            case eMowCowLightKind.FGMLight_Common:
                mCommonLight.SetActive(true);
                break;
            case eMowCowLightKind.FGMLight_Bet:
                mBetLight.Play();
                break;
            case eMowCowLightKind.FGMLight_drum:
                mDrumLight.Play();
                break;
        }
    }

    /// <summary> Stops the light. </summary>
    public void StopLight(eMowCowLightKind vKind)
    {
        switch (vKind)
        {
            case eMowCowLightKind.FGMLight_Top:
                mFloorLight.Stop();
                break;
            case eMowCowLightKind.FGMLight_Middle:
            case eMowCowLightKind.FGMLight_Middle2:
                mMiddleLight.SetActive(false);
                break;
            case eMowCowLightKind.FGMLight_Common:
                mCommonLight.SetActive(false);
                break;
            case eMowCowLightKind.FGMLight_Bet:
                mBetLight.Stop();
                break;
            case eMowCowLightKind.FGMLight_drum:
                mDrumLight.Stop();
                break;
            // None does nothing here. SetLight has no None case, so it does nothing there either.
            case eMowCowLightKind.FGMLight_None:
                break;
        }
    }

    public void PlayBetAnimation()
    {
        if (mBetSlotAni != null)
            mBetSlotAni.Play("UI_Momo_A1");
    }

    /// <summary> 畫面背景控制 </summary>
    public void SetBackGround(eMowCowBG vKind)
    {
        // Both backgrounds are hidden first, so any value other than Day or Night leaves no
        // background shown.
        for(int i = 0; i < mUI_Back.Length; i++)
        {
            mUI_Back[i].SetActive(false);
        }

        switch (vKind)
        {
            case eMowCowBG.FGMBG_Day:
                mUI_Back[0].SetActive(true);
                break;
            case eMowCowBG.FGMBG_Night:
                mUI_Back[1].SetActive(true);
                break;

        }
    }

    /// <summary> 閃電雨粒子效果與打雷水波 </summary>
    public void SetRain(bool vBool)
    {
        if (mUI_Particles != null)
        {
            mUI_Particles.SetActive(vBool);
        }
    }

    /// <summary> 左側獲勝數字 </summary>
    public IEnumerator SetBetNum(byte vBetNum)
    {
        // 1 shows only the centre counter (index 2). Any other value, 0 included, opens outward:
        // centre, then 1 and 3 after 0.2 s, then 0 and 4 after another 0.2 s. Counters stay on
        // until Reset.
        if(vBetNum == 1)
        {
            mUI_LeftBet[2].SetActive(true);
        }
        else
        {
            mUI_LeftBet[2].SetActive(true);

            yield return new WaitForSeconds(0.2f);

            mUI_LeftBet[1].SetActive(true);

            mUI_LeftBet[3].SetActive(true);

            yield return new WaitForSeconds(0.2f);

            mUI_LeftBet[0].SetActive(true);

            mUI_LeftBet[4].SetActive(true);
        }


        
        
        yield break;
    }

    /// <summary> Begin Play BetLight</summary>
    public void SetStart()
    {
        // The coroutine runs on GameInfo.CoroutineMgr rather than on this component.
        GameInfo.CoroutineMgr.StartCoroutine(SetBetLight(), null);
    }

    /// <summary> 按鈕閃爍 </summary>
    public IEnumerator SetBetLight()
    {
        // Buttons appear one at a time, 0.2 s apart, and are never hidden here. SetStop hides them
        // one by one.
        for(int i = 0; i < mUI_BetButton.Length; i++)
        {
            mUI_BetButton[i].SetActive(true);

            yield return new WaitForSeconds(0.2f);
        }
    }
    
    /// <summary> 按鈕頻率隱藏 </summary>
    public void SetStop(int vIndex)
    {
        // vIndex is 1-based: 1 hides button 0. Values must be from 1 to MAX_BET to stay inside the
        // array.
        int playIndex = vIndex - 1;
        mUI_BetButton[playIndex].SetActive(false);
    }


    /// <summary> 轉數顯示 </summary>
    public void SetLionLight(bool vBool)
    {
        if(mLionLight != null)
        {
            mLionLight.SetActive(vBool);
        }
    }
    
    /// <summary> 重置轉數顯示 </summary>
    public void Reset()
    {
        // Hides all five counters that SetBetNum turned on.
        for(int i = 0; i < mUI_LeftBet.Length; i++)
        {
            mUI_LeftBet[i].SetActive(false);
        }
    }

    public void Right_Flower_Open()
    {
        for(int i = 0; i < mUI_TopRightFlower.Length; i++)
        {
            mUI_TopRightFlower[i].Play();
        }
    }

   public void Left_Flower_Open()
    {
        for(int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            mUI_TopLeftFlower[i].Play();
        }
    }




    public IEnumerator Right_FlowerClose()
    {
        // Clip names are "BAF1_A1".."BAF4_A1", one per flower.
        string vRightAni = "BAF{0}_A1";
        string vAnimat = string.Empty;

        for(int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            vAnimat = string.Empty;
            vAnimat = string.Format(vRightAni,(i + 1).ToString());

            // Sets the named clip back to 0 s, plays for one frame, then stops. One flower is
            // handled per frame, so closing all four takes four frames.
            mUI_TopRightFlower[i].GetComponent<Animation>()[vAnimat].time = 0.0f;
            mUI_TopRightFlower[i].Play();
            yield return new WaitForEndOfFrame();
            mUI_TopRightFlower[i].Stop();
        }
    }
 

    public IEnumerator Left_FlowerClose()
    {
        string vRightAni = "BAF{0}_A1";
        string vAnimat = string.Empty;

        for (int i = 0; i < mUI_TopLeftFlower.Length; i++)
        {
            vAnimat = string.Empty;
            vAnimat = string.Format(vRightAni, (i + 1).ToString());

            // Same per-frame steps as Right_FlowerClose, applied to the left flowers with the same
            // clip names.
            mUI_TopLeftFlower[i].GetComponent<Animation>()[vAnimat].time = 0.0f;
            mUI_TopLeftFlower[i].Play();
            yield return new WaitForEndOfFrame();
            mUI_TopLeftFlower[i].Stop();
         }
    }


    /// <summary> Portent_流星劇情 </summary>
    public IEnumerator PortentMeteor()
    {
        // Night, then 0.2 s later rain for m_SetRainTime seconds (7 by default, about 7.2 s in
        // all), then back to day.
        this.SetBackGround(eMowCowBG.FGMBG_Night);

        yield return new WaitForSeconds(0.2f);
        
        this.SetRain(true);

        yield return new WaitForSeconds(m_SetRainTime);

        this.SetRain(false);

        this.SetBackGround(eMowCowBG.FGMBG_Day);
    }

    /// <summary> Set Top's Consoder Light</summary>
    public void SetPortentLight()
    {
        // mUI_Common[0] is N02/L06, used by the portent pair; mUI_Common[1] is N02/L07, used by
        // the replay pair.
        mUI_Common[0].SetActive(true);
    }

    public void SetPortendLightOff()
    {
        mUI_Common[0].SetActive(false);
    }

    public void SetReplay()
    {
        mUI_Common[1].SetActive(true);
    }

    public void SetReplayOff()
    {
        mUI_Common[1].SetActive(false);
    }


    /// <summary> 啟動大奬劇情 </summary>
    public IEnumerator PortentBigBonus()
    {
        // Opens the right flowers, then after 0.1 s tweens the right butterfly to the origin over
        // 1 s. The caller must start this as a coroutine.
        Right_Flower_Open();

        yield return new WaitForSeconds(0.1f);

        TweenPosition.Begin(mUI_BBButterFly,1.0f,Vector3.zero);
    }

    /// <summary> 再來啊劇情 </summary>
    public IEnumerator PortentReguBonus()
    {
        // The left-side counterpart of PortentBigBonus: it opens the left flowers and then moves
        // the left butterfly.
        Left_Flower_Open();

        yield return new WaitForSeconds(0.1f);


        TweenPosition.Begin(mUI_RBButterFly, 1.0f,Vector3.zero);
    }

    /// <summary> 動畫演出 大獎歸位 </summary>
    public void BBMode()
    {
        // Exactly one show is moved to the origin and the other two are parked, so switching modes
        // needs no separate hide step.
        mUI_FourGirlDancing.transform.localPosition = mShowAniPos;
        mUI_CowGirlRunning.transform.localPosition = mBaseAniPos;
        mUI_CowGirlDancing.transform.localPosition = mBaseAniPos;
    }


    public void BBJAcMode()
    {
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning.transform.localPosition = mShowAniPos;
        mUI_CowGirlDancing.transform.localPosition = mBaseAniPos;
    }

    /// <summary> 動畫演出 再來啊 </summary>
    public void RBMode()
    {
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning.transform.localPosition  = mBaseAniPos;
        mUI_CowGirlDancing.transform.localPosition  = mShowAniPos;
    }

    /// <summary> 演出歸零 </summary>
    public void NormalMode()
    {
        // Parks all three shows, starts both flower-close coroutines and snaps the butterflies
        // back without a tween.
        mUI_FourGirlDancing.transform.localPosition = mBaseAniPos;
        mUI_CowGirlRunning.transform.localPosition  = mBaseAniPos;
        mUI_CowGirlDancing.transform.localPosition  = mBaseAniPos;
        GameInfo.CoroutineMgr.StartCoroutine(Right_FlowerClose(), null);
        GameInfo.CoroutineMgr.StartCoroutine(Left_FlowerClose(), null);

        mUI_BBButterFly.transform.localPosition     = Const_MowCow.ButterFlyResetPosition;
        mUI_RBButterFly.transform.localPosition     = Const_MowCow.ButterFlyResetPosition;
    }
}
