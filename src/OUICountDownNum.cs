using UnityEngine;

/// <summary>
/// OUINum that counts seconds down to 0: it shows the whole seconds left and plays the countdown
/// sound, when one is set, each time the shown second changes.
/// </summary>
public class OUICountDownNum : OUINum
{
    public TAudio mAud_CountDown;

    private float mSec;
    private bool mIsCountDown;

    public void SetCountDown(float vSec)
    {
        mSec = vSec;
        mIsCountDown = vSec > 0f;
        Value = Mathf.CeilToInt(Mathf.Max(vSec, 0f));
    }

    protected override void Update()
    {
        base.Update();

        if (!mIsCountDown)
            return;

        mSec -= Time.deltaTime;
        if (mSec <= 0f)
        {
            mSec = 0f;
            mIsCountDown = false;
        }

        int vShow = Mathf.CeilToInt(mSec);
        if (vShow == Value)
            return;

        Value = vShow;
        if (mAud_CountDown != null)
            mAud_CountDown.Play();
    }
}
