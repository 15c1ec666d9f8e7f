/*
 * Plays a hand animation that reveals one mahjong tile, then calls back the caller. PlayEffect
 * sets the tile sprite and schedules PlayAnim on a single-slot timer ticked in Update. PlayAnim
 * shows the hand, plays the animation and sound, and reuses the timer to run the callback 3
 * seconds later. Update also hides the effect whenever the stage is not OpenCard2.
 */
using UnityEngine;

public class OPushDots_HandEff : MonoBehaviour
{
    private Animation mHand_Anim;
    private UISprite mHand_Mahjong;
    private GameObject mWordEff;

    /// <summary>
    /// A value of -1 means no delay is pending; any other value counts down.
    /// </summary>
    private float mDelayTime = -1f;
    private System.Action mDelayAction;
    private System.Action mAnimAction;
    public TAudio mAud_Draw;

    void Awake()
    {
        mHand_Anim = this.transform.FindChild("01").GetComponent<Animation>();
        mHand_Mahjong = this.transform.FindChild("01/H03").GetComponent<UISprite>();
        mWordEff = this.transform.FindChild("02").gameObject;

        // ClampForever holds the last animation frame after playback ends.
        mHand_Anim.wrapMode = WrapMode.ClampForever;

        HideWordEff();
        DisAppear();
    }

    void Update()
    {
        HandleDelayByTime();
        Show();
    }

    private void Show()
    {
        TUI_PushDots vUIPushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUIPushDots == null)
            return;
        if (vUIPushDots.PushDots == null)
            return;
        // Hidden every frame outside OpenCard2, so a pending PlayAnim in another stage shows the
        // hand for at most one frame.
        if (vUIPushDots.PushDots.Stage != Const_PushDots.Stage.OpenCard2)
            DisAppear();
    }

    public void Free()
    {
        mHand_Mahjong = null;
        mHand_Anim = null;
        mWordEff = null;
        mDelayAction = null;
        mAnimAction = null;
    }

    public void Appear()
    {
        this.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    public void DisAppear()
    {
        this.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void HideWordEff()
    {
        mWordEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void ShowWordEff()
    {
        mWordEff.transform.localPosition = Vector3.zero;
    }

    public void PlayEffect(int vPoint, float vWaitTime, System.Action vFunc)
    {
        // vPoint indexes Const_PushDots.mCardName directly, so it must be a valid index there.
        mHand_Mahjong.spriteName = Const_PushDots.mCardName[vPoint];
        mAnimAction = vFunc;
        SetDelayByTime(vWaitTime, new System.Action(PlayAnim));
    }

    public void PlayAnim()
    {
        mHand_Anim.Stop();
        Appear();
        mHand_Anim.Play();
        if (mAud_Draw != null)
            mAud_Draw.Play();
        // Reuses the single timer: the caller's callback runs 3 seconds after the animation
        // starts, replacing any other pending action.
        SetDelayByTime(3f, mAnimAction);
    }

    private void SetDelayByTime(float vDelayTime, System.Action vFunc)
    {
        mDelayTime = vDelayTime;
        mDelayAction = vFunc;
    }

    private void HandleDelayByTime()
    {
        // After SetDelayByTime(0.5f, ...) the value drops by deltaTime each frame. On the first
        // frame where it is 0 or less, it is reset to -1 before the action runs, so an action that
        // schedules a new delay is not cancelled.
        if (mDelayTime == -1f)
            return;
        else if (mDelayTime > 0)
        {
            mDelayTime -= Time.deltaTime;
            return;
        }
        mDelayTime = -1f;
        if (mDelayAction != null)
            mDelayAction();
    }
}
