/*
 * Animates one two-tile hand. DealTheCards places both tiles small and offset; after a wait they
 * slide into their Awake positions and the left one flips. OpenCard later flips the right one, and
 * half a second after that the effect chosen by GetResult from the two points plays. Timing runs
 * through one pending delayed action that Update counts down each frame, so each step schedules
 * the next. Update also hides the effects and the win, lose and tie graphics whenever the PushDots
 * stage is neither OpenCard2 nor Billing.
 */
using System;
using UnityEngine;

public class OPushDots_Player : MonoBehaviour
{
    #region 欄位宣告
    private Vector3 mMahjongL_Pos = Vector3.zero;
    private Vector3 mMahjongR_Pos = Vector3.zero;
    /// <summary>
    /// Positions of the six effect objects taken at Awake, restored whenever an effect is shown.
    /// </summary>
    private Vector3[] mEffect_Pos;

    /// <summary>
    /// Seconds left before mDelayAction runs; -1 means nothing is pending.
    /// </summary>
    private float mDelayTime = -1;
    private Action mDelayAction;

    private GameObject mMahjong_L;
    private GameObject mMahjong_R;
    private GameObject[] mEffect;
    private UISprite mCard_L;
    private UISprite mCard_R;
    private Animation mAnim_Mahjong_L;
    private Animation mAnim_Mahjong_R;
    private Animation[] mAnim_Effect;

    private GameObject mWin_Obj;
    private GameObject mLose_Obj;
    private GameObject mTie_Obj;
    private Animation mWin;
    private Animation mLose;
    private Animation mTie;

    private UISprite mEF01_R;
    private UISprite mEF01_L;
    private UISprite mEF03_A01;
    private UISprite mEF06_A01;

    public TAudio mAud_Deal;
    public TAudio mAud_Turn;
    public TAudio[] mSound;

    private int mMahjong_L_Point;
    private int mMahjong_R_Point;

    /// <summary>
    /// Sprite names for the point number that Effect03 and Effect06 show, indexed by the reduced
    /// number.
    /// </summary>
    private string[] mNumberName = new string[]
        {
            string.Empty,"a-1","a-2","a-3","a-4","a-5","a-6","a-7","a-8","a-9"
        };
    #endregion

    #region 實作函式
    private void Awake()
    {
        mMahjong_L = transform.Find("Mahjong_L").gameObject;
        mMahjong_R = transform.Find("Mahjong_R").gameObject;
        // These resting positions are where MoveMahjon slides the tiles after each deal.
        mMahjongL_Pos = mMahjong_L.transform.localPosition;
        mMahjongR_Pos = mMahjong_R.transform.localPosition;

        mAnim_Mahjong_L = mMahjong_L.GetComponent<Animation>();
        mAnim_Mahjong_R = mMahjong_R.GetComponent<Animation>();

        mCard_L = transform.Find("Mahjong_L/01/Mahjong").GetComponent<UISprite>();
        mCard_R = transform.Find("Mahjong_R/01/Mahjong").GetComponent<UISprite>();

        mEffect = new GameObject[6];
        mAnim_Effect = new Animation[6];
        mEffect_Pos = new Vector3[6];
        for (int i = 0; i < mEffect.Length; i++)
        {
            string path = "EF/EF0" + (i + 1);
            mEffect[i] = transform.Find(path).gameObject;
            mAnim_Effect[i] = mEffect[i].GetComponent<Animation>();
            mEffect_Pos[i] = mEffect[i].transform.localPosition;
        }

        mEF01_R = transform.Find("EF/EF01/A02/01").GetComponent<UISprite>();
        mEF01_L = transform.Find("EF/EF01/A03/01").GetComponent<UISprite>();
        mEF03_A01 = transform.Find("EF/EF03/A01/01").GetComponent<UISprite>();
        mEF06_A01 = transform.Find("EF/EF06/A01/01").GetComponent<UISprite>();

        // The P01 group is optional. When it is absent, the win, lose and tie fields stay null and
        // both HideWinLose and ShowVictoryOrDefeat skip them.
        if(transform.Find("P01") != null)
        {
            mWin_Obj = transform.Find("P01/Win").gameObject;
            mWin = transform.Find("P01/Win").GetComponent<Animation>();
            mLose_Obj = transform.Find("P01/Lose").gameObject;
            mLose = transform.Find("P01/Lose").GetComponent<Animation>();
            mTie_Obj = transform.Find("P01/Tie").gameObject;
            mTie = transform.Find("P01/Tie").GetComponent<Animation>();
        }

        DisAppear();
    }
    private void Update()
    {
        HandleDelayByTime();
        Show();
    }

    /// <summary>
    /// Runs every frame, so any stage outside OpenCard2 and Billing keeps the effects and the
    /// result graphic hidden, even one that was just shown.
    /// </summary>
    private void Show()
    {
        TUI_PushDots ui = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (ui == null)
            return;

        if (ui.PushDots == null)
            return;

        if(ui.PushDots.Stage != Const_PushDots.Stage.OpenCard2 && ui.PushDots.Stage != Const_PushDots.Stage.Billing)
        {
            HideEff();
            HideWinLose();
        }
    }

    public void DisAppear()
    {
        HideMahjong();
        HideEff();
        HideWinLose();
    }
    public void HideEff()
    {
        for (int i = 0; i < mEffect.Length; i++)
        {
            mEffect[i].transform.localPosition = new Vector3(0f, 10000f, 0f);
        }
    }
    public void HideWinLose()
    {
        if (mWin_Obj != null)
        {
            mWin_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
        }
        if (mLose_Obj != null)
        {
            mLose_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
        }
        if (mTie_Obj != null)
        {
            mTie_Obj.transform.localPosition = new Vector3(0f, 10000f, 0f);
        }
    }
    public void Free()
    {
        mEF01_R = null;
        mEF01_L = null;
        mEF03_A01 = null;
        mEF06_A01 = null;

        for (int i = 0; i < mAnim_Effect.Length; i++)
        {
            mAnim_Effect[i] = null;
            mEffect[i] = null;
        }

        mCard_L = null;
        mCard_R = null;
        mAnim_Mahjong_L = null;
        mAnim_Mahjong_R = null;
        mMahjong_L = null;
        mMahjong_R = null;

        mWin_Obj = null;
        mLose_Obj = null;
        mTie_Obj = null;
        mWin = null;
        mLose = null;
        mTie = null;
    }
    public void HideMahjong()
    {
        mMahjong_L.transform.localPosition = new Vector3(0f, 10000f, 0f);
        mMahjong_R.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    /// <summary>
    /// Only the left point is stored here; the right one arrives later through OpenCard. Both tiles
    /// start with the sprite at index 12 of the card names, at scale 0.7, raised by vOffset above
    /// the given positions. MoveMahjon then runs after vWaitTime.
    /// </summary>
    public void DealTheCards(int vCard_Point, Vector3 vL_Pos,Vector3 vR_Pos,float vOffset,float vWaitTime)
    {
        HideEff();
        mMahjong_L_Point = vCard_Point;

        mAnim_Mahjong_L.Stop();
        mAnim_Mahjong_R.Stop();

        mCard_L.spriteName = Const_PushDots.mCardName[12];
        mCard_R.spriteName = Const_PushDots.mCardName[12];

        mMahjong_L.transform.localScale = new Vector3(0.7f, 0.7f, 0f);
        mMahjong_R.transform.localScale = new Vector3(0.7f, 0.7f, 0f);

        mMahjong_L.transform.localPosition = new Vector3(vL_Pos.x, vL_Pos.y + vOffset, vL_Pos.z);
        mMahjong_R.transform.localPosition = new Vector3(vR_Pos.x, vR_Pos.y + vOffset, vR_Pos.z);

        // Replaces any pending delayed action, so starting a deal mid-sequence cancels the earlier
        // step.
        SetDelayByTime(vWaitTime, MoveMahjon);
    }
    private void MoveMahjon()
    {
        if (mAud_Deal != null)
        {
            mAud_Deal.Play();
        }
        
        // The tiles slide for 0.35 s and grow to 0.9 in 0.3 s. The left flip is scheduled at 0.4
        // s, after both tweens end.
        TweenPosition.Begin(mMahjong_L, 0.35f, mMahjongL_Pos);
        TweenPosition.Begin(mMahjong_R, 0.35f, mMahjongR_Pos);
        TweenScale.Begin(mMahjong_L, 0.3f, new Vector3(0.9f, 0.9f, 1f));
        TweenScale.Begin(mMahjong_R, 0.3f, new Vector3(0.9f, 0.9f, 1f));
        SetDelayByTime(0.4f, OpenLeftCard);
    }
    private void OpenLeftCard()
    {
        if (mAud_Turn != null)
        {
            mAud_Turn.Play();
        }

        mCard_L.spriteName = Const_PushDots.mCardName[mMahjong_L_Point];
        mAnim_Mahjong_L.Play();
    }
    /// <summary>
    /// Like every scheduled step, this overwrites the single delay slot, so calling it before
    /// OpenLeftCard has fired drops that flip.
    /// </summary>
    public void OpenCard(int vPoint, float vWaitTime)
    {
        mMahjong_R_Point = vPoint;
        SetDelayByTime(vWaitTime, OpenRightCard);
    }
    private void OpenRightCard()
    {
        if (mAud_Turn != null)
        {
            mAud_Turn.Play();
        }

        mCard_R.spriteName = Const_PushDots.mCardName[mMahjong_R_Point];
        mAnim_Mahjong_R.Play();
        SetDelayByTime(0.5f, PlayEffect);
    }
    /// <summary>
    /// 0 shows the tie graphic, 1 the win and 2 the loss; any other value shows nothing. Calling
    /// Stop before Play restarts the animation from the beginning if it is already playing.
    /// </summary>
    public void ShowVictoryOrDefeat(int vResult)
    {
        switch (vResult)
        {
            case 0://和
                if (mTie == null)
                    return;
                mTie.Stop();
                mTie_Obj.transform.localPosition = Vector3.zero;
                mTie.Play();
                break;
            case 1://勝利
                if (mWin == null)
                    return;
                mWin.Stop();
                mWin_Obj.transform.localPosition = Vector3.zero;
                mWin.Play();
                break;
            case 2://敗北
                if (mLose == null)
                    return;
                mLose.Stop();
                mLose_Obj.transform.localPosition = Vector3.zero;
                mLose.Play();
                break;
        }
        
    }
    /// <summary>
    /// Each result uses effect slot result-1. Result 1 uses slot 0 with both tile sprites, results
    /// 3 and 6 show a point number, and results 2, 4 and 5 play slots 1, 3 and 4 with no extra
    /// sprite.
    /// </summary>
    private void PlayEffect()
    {
        int result = GetResult();
        switch (result)
        {
            case 1:
                Effect01();
                break;
            case 2:
            case 4:
            case 5:
                PlayEffect(result - 1);
                break;
            case 3:
                Effect03();
                break;
            case 6:
                Effect06();
                break;
        }
    }
    private void Effect01()
    {
        // The sound for a matching pair is chosen by the right point; for example R=3 plays
        // mSound[21]. mSound must hold at least 18 plus the highest point entries.
        int sound_Idx = 18 + mMahjong_R_Point;
        if (mSound[sound_Idx] != null)
        {
            mSound[sound_Idx].Play();
        }
        mAnim_Effect[0].Stop();
        mEF01_R.spriteName = Const_PushDots.mCardName[mMahjong_R_Point];
        mEF01_L.spriteName = Const_PushDots.mCardName[mMahjong_L_Point];
        mEffect[0].transform.localPosition = mEffect_Pos[0];
        mAnim_Effect[0].Play();
    }
    /// <summary>
    /// Only slots 1 and 3 (results 2 and 4) play a sound here: mSound[0] and mSound[28].
    /// </summary>
    private void PlayEffect(int vIndex)
    {
        switch (vIndex)
        {
            case 1:
                if (mSound[0] != null)
                {
                    mSound[0].Play();
                }
                break;
            case 3:
                if (mSound[28] != null)
                {
                    mSound[28].Play();
                }
                break;
        }

        mAnim_Effect[vIndex].Stop();
        mEffect[vIndex].transform.localPosition = mEffect_Pos[vIndex];
        mAnim_Effect[vIndex].Play();
    }
    private void Effect03()
    {
        // Reached when one tile is 10 and no earlier GetResult case matched. For example, L=10 and
        // R=7 give 17-10=7, so mSound[14] plays and "a-7" shows. This effect uses the even sound
        // indices.
        int number = (mMahjong_L_Point + mMahjong_R_Point) - 10;
        if (number > 10)
        {
            number -= 10;
        }
        int sound_Idx = number * 2;
        if (mSound[sound_Idx] != null)
        {
            mSound[sound_Idx].Play();
        }
        mAnim_Effect[2].Stop();
        mEF03_A01.spriteName = mNumberName[number];
        mEffect[2].transform.localPosition = mEffect_Pos[2];
        mAnim_Effect[2].Play();
    }
    private void Effect06()
    {
        // The sum is reduced by 10 once when it is above 10. For example, 4 and 9 give 13, then 3,
        // which plays mSound[5] and shows "a-3". This effect uses the odd sound indices.
        int number = mMahjong_L_Point + mMahjong_R_Point;
        if (number > 10)
        {
            number -= 10;
        }

        int sound_Idx = number * 2 - 1;
        if (mSound[sound_Idx] != null)
        {
            mSound[sound_Idx].Play();
        }
        mAnim_Effect[5].Stop();
        mEF06_A01.spriteName = mNumberName[number];
        mEffect[5].transform.localPosition = mEffect_Pos[5];
        mAnim_Effect[5].Play();
    }
    /// <summary>
    /// Order matters: the sums 22 and 20 are tested before equality, so 10 and 10 return 4, not 1.
    /// Otherwise, equal points give 1, a sum of 10 gives 2, a single 10 gives 3, and anything else
    /// gives 6.
    /// </summary>
    public int GetResult()
    {
        if (mMahjong_L_Point + mMahjong_R_Point == 22)
        {
            return 5;
        }

        if (mMahjong_L_Point + mMahjong_R_Point == 20)
        {
            return 4;
        }

        if (mMahjong_L_Point == mMahjong_R_Point)
        {
            return 1;
        }

        if (mMahjong_L_Point + mMahjong_R_Point == 10)
        {
            return 2;
        }

        if (mMahjong_L_Point == 10 || mMahjong_R_Point == 10)
        {
            return 3;
        }

        return 6;
    }
    /// <summary>
    /// There is a single slot, so a new call replaces any action still waiting.
    /// </summary>
    private void SetDelayByTime(float vDelayTime, Action vFunc)
    {
        mDelayTime = vDelayTime;
        mDelayAction = vFunc;
    }

    private void HandleDelayByTime()
    {
        // The compare is exact: a wait of 0 or any other negative value fires on the next frame,
        // but a wait of exactly -1 never fires.
        if (mDelayTime == -1)
        {
            return;
        }

        // The action fires on the first frame after the countdown reaches 0 or below, so delays
        // round up to whole frames.
        if (mDelayTime > 0)
        {
            mDelayTime -= Time.deltaTime;
            return;
        }

        // Cleared before the call so the action can schedule the next step without it being wiped.
        mDelayTime = -1;
        if (mDelayAction != null)
        {
            mDelayAction();
        }
    }
    #endregion
}
