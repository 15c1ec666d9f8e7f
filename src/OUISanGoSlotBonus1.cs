/*
 * Runs the arrow-shooting bonus round. Init loads the Mat_Bonus3 materials into dark and light
 * tables, Start caches the arrow, target and UI objects, and InitBonus sets the arrow count and
 * shows the arrow panel. For each shot, SetRolling plays the shoot animation and then calls
 * SetEffect, which shows the arrow for the hit index, lights the matching target face and arms a
 * one-second countdown that Update runs down. When the countdown ends, Update shows the prize
 * picture and SetDelayEffect counts up the winnings. It then resets the target and either ends the
 * round or returns the slot to IDLE before setting StageOver.
 */
using UnityEngine;
using System.Collections;

public class OUISanGoSlotBonus1 : MonoBehaviour 
{
    private TUI_SanGoSlot mUI = null;
    private OSanGoSlot mSlot = null;

    private Transform mRollingObj = null;
    private GameObject[] mArrowObj = null;
    private GameObject[] mArrowList = null;
    private GameObject mTarget   = null;
    private GameObject mHideArrow = null;

    private UISprite mPrizePic = null;
    private UISprite mArrowBG = null;

    /// <summary>
    /// Arrows left in the round; SetArrow shows this many of the five icons.
    /// </summary>
    private byte mTotalArrow = 5;

    private Material[] mBaseMat_H = null;
    private Material[] mBaseMat_D = null;
    /// <summary>
    /// Names indexed by the prize index given to SetEffect, where they appear only in its log line.
    /// </summary>
    private string[] InString = new string[]   {   string.Empty, 
                                                    string.Empty, 
                                                    "甄姬", 
                                                    "賈栩",
                                                    "典韋",
                                                    "龐德",
                                                    "夏侯惇",
                                                    "夏侯淵" 
    };
    /// <summary>
    /// Light material names for the seven target faces; BonusOneDark holds the dark name for the
    /// same face, and face 1 uses the same name in both lists.
    /// </summary>
    private static string[] BonusOneLight = new string[]
    {
        "p_01h",        //大丹芝
        "tsao_10h",     //望
        "p_06h",        //靈狐
        "p_02h",        //龜仙
        "p_03h",        //無雙
        "p_04h",        //狂撃
        "p_05h",        //武侯
    };
    private static string[] BonusOneDark = new string[]
    {
        "p_01h_d",      //大丹芝
        "tsao_10h",     //望
        "p_06h_d",      //靈狐
        "p_02h_d",      //龜仙
        "p_03h_d",      //無雙
        "p_04h_d",      //狂撃
        "p_05h_d",      //武侯
    };
    private Material[] mResultMat = null;
    /// <summary>
    /// Maps a prize index to the target face that SetTargetMaterial lights: index 3 lights face 6
    /// and index 2 face 2, while indexes 0, 1 and 7 all map to face 0.
    /// </summary>
    private byte[] ElementIndex = new byte[] { 0, 0, 2, 6, 5, 4, 3, 0 };
    private OUINum mGetPoint = null;
    private byte mBonusStage = 0;
    private int mNowGetmoney = 0;
    private int mGetMoney = 0;
    /// <summary>
    /// Seconds left before the prize picture appears, counted down in Update while mShoot is set.
    /// </summary>
    private float mStopTime = 0f;
    private bool mShoot = false;

    private bool mStageOver = false;

    #region Property
    public OSanGoSlot Slot { get { return this.mSlot; } set { SetSlot(value); } }
    public byte BonusStage { get { return mBonusStage; } set { mBonusStage = value; } }
    public float StopTime { get { return mStopTime; } set { mStopTime = value; } }
    public byte TotalArrow { get { return mTotalArrow; } set { mTotalArrow = value; } }
                
    public OUINum GetPoint { get { return mGetPoint; } }
    public bool StageOver { get { return mStageOver; } set { mStageOver = value; } }
    public int NowGetmoney { get { return mNowGetmoney; } set { mNowGetmoney = value; } }
    public int GetMoney { get { return mGetMoney; } }
    public GameObject HideArrow { get { return mHideArrow; } }
    #endregion

    void Awake ()
    {
        mUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);        
        GameInfo.CoroutineMgr.StartCoroutine(Init());
    }
    /// <summary>
    /// Loads every material in the Mat_Bonus3 set and files each one by exact name into the dark
    /// table mBaseMat_D or the light table mBaseMat_H, at its position in the name lists; a name
    /// with no match leaves a null entry.
    /// </summary>
    IEnumerator Init()
    {
        TResObject vObject = new TResObject();

        string vPath = string.Empty;
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SanGoSlot/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllMat(vPath, "Mat_Bonus3", vObject));

        int vLen = vObject.Objs.Length;

        Shader NewShader = Shader.Find("Unlit/Texture");

        mBaseMat_D = new Material[7];
        mBaseMat_H = new Material[7];
        mResultMat = new Material[7];

        for (int i = 0; i < vLen; i++)
        {
            for (int j = 0; j < BonusOneLight.Length; j++)
            {
                if (vObject.Objs[i].name == BonusOneDark[j])
                    mBaseMat_D[j] = (vObject.Objs[i] as Material);
                if (vObject.Objs[i].name == BonusOneLight[j])
                    mBaseMat_H[j] = (vObject.Objs[i] as Material);
            }

        }
        vObject.Dispose();
        vObject = null;
    }
    /// <summary>
    /// Caches the scene and UI objects and hides them; it reads mUI, which Awake looked up.
    /// </summary>
    void Start ()
    {
        mRollingObj = transform.Find("Bonus/Dummy09");

        mArrowObj = new GameObject[6];
        for (int i = 0; i < mArrowObj.Length; i++)
        {            
            // The arrow objects are named 01h to 06h; the D2 format supplies the leading zero.
            mArrowObj[i] = transform.Find("Bonus/" + (i + 1).ToString("D2") + "h").gameObject;
            mArrowObj[i].SetActive(false);
        }

        mPrizePic = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/Background").GetComponent<UISprite>();
        mPrizePic.gameObject.SetActive(false);

        mTarget = transform.Find("Bonus/Mesh03").gameObject;

        mGetPoint = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/arrow/GetPoint/Num").AddComponent<OUINum>();
        mGetPoint.Init(string.Empty, eNumKind.HIDE, 4, 0);

        mArrowBG = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/arrow").GetComponent<UISprite>();
        mArrowBG.spriteName = "tsao_arrow_01h" + GameInfo.RoleMgr.LanguageString;
        mArrowBG.gameObject.SetActive(false);

        mArrowList = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            mArrowList[i] = mUI.FindChild("Panel_SanGoSlot/InfoContainer/Bonus1/arrow/arrowlist/arrowlist" + (i + 1).ToString()).gameObject;
            mArrowList[i].SetActive(false);
        }
        mHideArrow = transform.Find("Model2/Mat_Pet/Object002").gameObject;

        mBonusStage = 0;
	}
	/// <summary>
	/// While the bonus runs, the rolling object turns 10 degrees a frame. After a shot, StopTime
	/// counts down, and at zero the prize picture grows from 0.2 to full scale over half a second
	/// before SetDelayEffect continues.
	/// </summary>
	void Update ()
    {
        if (mBonusStage >= 1)
        {
            mRollingObj.Rotate(Vector3.left * 10);
        }
        if (mShoot)
        {
            StopTime -= Time.deltaTime;
            if (StopTime <= 0f)
            {
                StopTime = 0f;
                mShoot = false;

                mBonusStage = 0;
                  
                //顯示中獎圖片
                mPrizePic.gameObject.SetActive(true);
                mPrizePic.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                TweenScale.Begin(mPrizePic.gameObject, 0.5f, Vector3.one);

                StartCoroutine(SetDelayEffect());                

            }
        }
	}
    /// <summary>
    /// After 0.8 s it swaps the picture for a 0.8 s count-up on both number displays, then resets
    /// the target. With no arrows left or Slot.NextMode 0, it plays the leave animation, waits 8 s,
    /// marks the slot END and starts the main bonus effect. Otherwise the slot returns to IDLE.
    /// StageOver and the auto delay are set on both paths.
    /// </summary>
    public IEnumerator SetDelayEffect()
    {   
        yield return new WaitForSeconds(0.8f);

        //數字跳動
        mPrizePic.gameObject.SetActive(false);
        mGetPoint.NumJumper( mNowGetmoney, (int)mNowGetmoney + mGetMoney, 0.8f );
        mUI.GetPoint.NumJumper(mNowGetmoney, (int)mNowGetmoney + mGetMoney, 0.8f);
        // Running total, so the next shot counts up from here.
        mNowGetmoney += mGetMoney;

        yield return new WaitForSeconds(0.8f);

        //隱藏弓箭，待機動作
        Reset();
        Slot.PlayAnimationByString("i dle");

        //沒箭 or 是選項中斷
        if (mTotalArrow == 0 || Slot.NextMode == 0)
        {
            mHideArrow.SetActive(false);

            Slot.PlayAnimationByString("leave");
            yield return new WaitForSeconds(8f);

            //設定下注狀態為結束
            Slot.SanGoStatus = eSanGoStatus.END;

            //播放主表演獎表演
            StartCoroutine(Slot.SetDelayBonusEffect(0, 1f));
            Slot.PlayAnimations(2, 0, 0);
        }
        else
        {
            Slot.SanGoStatus = eSanGoStatus.IDLE;
        }
        StageOver = true;
        Slot.SetAutoDelayTime();
    }

    /// <summary>
    /// Timing of one shot: a 2 s wait, then the shoot animation, sound and arrow icons, a 0.5 s
    /// flight, and SetEffect arming the countdown. mGetMoney is set in the same step, before Update
    /// can run the countdown down.
    /// </summary>
    public IEnumerator SetRolling(byte vIndex, int vGetMoney)
    {
        yield return new WaitForSeconds(2f);

        Slot.PlayAnimationByString("shoot");
        Slot.DoPlaySound(10);
        SetArrow();
        yield return new WaitForSeconds(0.5f);

        SetEffect(vIndex);
        StopTime = 1f;
        mGetMoney = vGetMoney;

    }
    /// <summary>
    /// Kind 0 lights every face. Any other kind goes through ElementIndex to pick the one face to
    /// light, and the rest are dark; for example, kind 4 lights face 5 only.
    /// </summary>
    public void SetTargetMaterial(byte vKind = 0)
    {
        if (vKind == 0)
        {
            mTarget.GetComponent<Renderer>().materials = mBaseMat_H;
        }
        else
        {
            vKind = ElementIndex[vKind];
            for (int i = 0; i < mResultMat.Length; i++)
            {
                if (vKind != i)
                {
                    mResultMat[i] = mBaseMat_D[i];
                }
                else
                {
                    mResultMat[i] = mBaseMat_H[i];
                }
            }

            mTarget.GetComponent<Renderer>().materials = mResultMat;
        }
    }

    /// <summary>
    /// vIndex must be 2–7, since it selects arrow object vIndex - 2 and the sprite
    /// Const_SanGo.BonusOnePrize[vIndex]; setting mShoot starts the countdown in Update.
    /// </summary>
    public void SetEffect(byte vIndex)
    {
        Debug.Log("Index = " + vIndex +"  "+ InString[vIndex] );

        for(int i = 0; i < mArrowObj.Length; i++ )
        {
            mArrowObj[i].SetActive(false);
        }

        SetTargetMaterial(vIndex);
        mArrowObj[vIndex - 2].SetActive(true);
        mShoot = true;
        mPrizePic.spriteName = Const_SanGo.BonusOnePrize[vIndex];
    }

    /// <summary>
    /// Hides every arrow, relights the whole target and clears the pending winnings.
    /// </summary>
    private void Reset()
    {
        for (int i = 0; i < mArrowObj.Length; i++)
        {
            mArrowObj[i].SetActive(false);
        }
        SetTargetMaterial();
        mGetMoney = 0;
    }

    /// <summary>
    /// Shows the first mTotalArrow icons: 3 arrows turns on icons 1–3 and hides 4 and 5, and counts
    /// above 5 show all five.
    /// </summary>
    public void SetArrow()
    {
        for( int i = 0; i < 5; i++ )
        {
            if (mTotalArrow > i )
            {
                mArrowList[i].SetActive(true);
            }
            else
            {
                mArrowList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// A count of 0 is treated as the full 5. It starts the rolling animation (stage 1) and zeroes
    /// the totals and the number on screen.
    /// </summary>
    public void InitBonus(byte vTotalArrow = 5)
    {
        if (vTotalArrow == 0)
            vTotalArrow = 5;

        mTotalArrow = vTotalArrow;
        SetArrow();
        mArrowBG.gameObject.SetActive(true);
        mBonusStage = 1;
        mNowGetmoney = 0;
        mGetMoney = 0;
        mGetPoint.NumJumper(0,0,0f);

        StageOver = false;
    }

    public void FinishBonus()
    {
        mArrowBG.gameObject.SetActive(false);
    }
    #region private void
    private void SetSlot(OSanGoSlot vSlot)
    {
        mSlot = vSlot;
    }
    #endregion
}
