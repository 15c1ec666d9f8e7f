/*
 * Detects a long press on an NGUI widget. OnPress records the press start in DateTime ticks. Each
 * Update asks CheckShow whether the widget has been held for Interval ticks and whether the
 * optional check delegate agrees; if so, EVT_PressShow fires once with Value. On release,
 * EVT_PressHide fires only if the show event fired during that press.
 */
using System;

using UnityEngine;

public class OUIPress : UIEventListener
{
    TUI_Base mUI;

    /// <summary>
    /// 數值
    /// </summary>
    int mValue;

    /// <summary>
    /// 按下等待事件
    /// </summary>
    long mInterval;

    /// <summary>
    /// 目前 Tick
    /// </summary>
    long mTimer;

    /// <summary>
    /// 是否已經顯示了
    /// </summary>
    bool mIsShow;

    /// <summary>
    /// 是否已經按下
    /// </summary>
    bool mIsPress;

    /// <summary>
    /// 觸發顯示檢查事件
    /// </summary>
    OnUIPressShowEvent mEVT_PressShow;

    /// <summary>
    /// 按下隱藏檢查事件
    /// </summary>
    OnUIPressHideEvent mEVT_PressHide;

    /// <summary>
    /// 按下檢查事件
    /// </summary>
    OnUIPressCheckEvent mEVT_PressCheck;

    /// <summary>
    /// UI
    /// </summary>
    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }

    /// <summary>
    /// 數值
    /// </summary>
    public int Value
    {
        get { return mValue; }
        set { SetValue(value); }
    }

    /// <summary>
    /// 按下等待事件
    /// </summary>
    public long Interval
    {
        get { return mInterval; }
        set { SetInterval(value); }
    }

    /// <summary>
    /// 觸發顯示事件
    /// </summary>
    public OnUIPressShowEvent EVT_PressShow
    {
        get { return mEVT_PressShow; }
        set { SetEVT_PressShow(value); }
    }

    /// <summary>
    /// 觸發隱藏事件
    /// </summary>
    public OnUIPressHideEvent EVT_PressHide
    {
        get { return mEVT_PressHide; }
        set { SetEVT_PressHide(value); }
    }

    /// <summary>
    /// 觸發檢查事件
    /// </summary>
    public OnUIPressCheckEvent EVT_PressCheck
    {
        get { return mEVT_PressCheck; }
        set { SetEVT_PressCheck(value); }
    }

    void Update()
    {
        // After showing, mIsShow makes CheckShow return false, so the show event fires only once
        // per hold.
        if (CheckShow())
        {
            mIsShow = true;

            if (mEVT_PressShow != null)
            {
                mEVT_PressShow(mValue);
            }
        }
    }

    void OnPress(bool vIsPress)
    {
        // NGUI calls OnPress with true on press down and false on release.
        mIsPress = vIsPress;

        if (vIsPress == false)
        {
            // A tap released before the interval has passed fires neither event.
            if (mIsShow)
            {
                mIsShow = false;

                if (mEVT_PressHide != null)
                {
                    mEVT_PressHide(mValue);
                }
            }
        }
        else
        {
            // DateTime ticks are 100 ns units, so Interval uses the same unit: half a second is
            // 5,000,000.
            mTimer = DateTime.Now.Ticks;
        }
    }

    bool CheckShow()
    {
        if (mIsPress == false || mIsShow) { return false; }

        // The check delegate can veto showing; it is asked again every frame while the press is
        // held.
        if (mEVT_PressCheck != null && (mEVT_PressCheck() == false)) {return false; }

        long vTimer = mTimer + mInterval;
        long vNow = DateTime.Now.Ticks;
        // For example, a press at tick T with Interval 5,000,000 shows on the first frame at or
        // after T plus 0.5 s.
        if (vTimer > vNow) { return false; }

        return true;
    }

    void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
    }

    void SetValue(int vValue)
    {
        mValue = vValue;
    }

    void SetInterval(long vInterval)
    {
        mInterval = vInterval;
    }

    void SetEVT_PressShow(OnUIPressShowEvent vEVT_PressShow)
    {
        mEVT_PressShow = vEVT_PressShow;
    }

    void SetEVT_PressHide(OnUIPressHideEvent vEVT_PressHide)
    {
        mEVT_PressHide = vEVT_PressHide;
    }

    void SetEVT_PressCheck(OnUIPressCheckEvent vEVT_PressCheck)
    {
        mEVT_PressCheck = vEVT_PressCheck;
    }
}
