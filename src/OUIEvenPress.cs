/*
 * Fires a repeating callback while a widget is held down, firing faster the longer the hold lasts.
 * OnPress records whether the widget is pressed and when the press began. Each Update asks
 * CheckEven whether the current interval, counted in DateTime ticks, has passed; if it has, the
 * interval shrinks by a tenth and CheckValue maps it to a step that is passed to EVT_EvenPress.
 * Releasing restores the starting interval and zeroes the step.
 */
using UnityEngine;

public class OUIEvenPress : UIEventListener {
    private TUI_Base mUI;
    private int mValue;
    private long mInterval;
    /// <summary>
    /// Tick count of the press or of the last fire; the next fire waits until mInterval ticks have
    /// passed since it.
    /// </summary>
    private long mTimer;
    /// <summary>
    /// Starting interval: each release restores it and CheckValue compares against it. Setting
    /// Interval sets it together with mInterval.
    /// </summary>
    private long mOriginalInterval;
    private bool mIsPress;

    private OnUIEvenPressEvent mEVT_EvenPress;

//-----------------------------------------------------------------------------
    public TUI_Base UI {
        get { return mUI; }
        set { SetUI(value); }
    }
//-----------------------------------------------------------------------------
    public int Value {
        get { return mValue; }
        set { SetValue(value); }
    }
//-----------------------------------------------------------------------------
    public long Interval {
        get { return mInterval; }
        set { SetInterval(value); }
    }
//-----------------------------------------------------------------------------
    public long OriginalInterval {
        get { return mOriginalInterval; }
        set { SetOriginalInterval(value); }
    }
//-----------------------------------------------------------------------------
    public OnUIEvenPressEvent EVT_EvenPress {
        get { return mEVT_EvenPress; }
        set { SetEVT_EvenPress(value); }
    }
//-----------------------------------------------------------------------------
    void Start() {

    }
//-----------------------------------------------------------------------------
    void Update() {
        if (CheckEven()) {
            if (mEVT_EvenPress != null) mEVT_EvenPress(mValue);
        }
    }
//-----------------------------------------------------------------------------
    void OnPress(bool vIsPress) {

	    mIsPress = vIsPress;
		if(vIsPress == false){
			// Goes through the Interval property, so mOriginalInterval is written again with the
			// value it already holds.
			Interval = mOriginalInterval;
			mValue = 0;
		}
		else{
			// The first fire comes only after one full interval from this moment.
			mTimer = System.DateTime.Now.Ticks;
		}
    }
    //-----------------------------------------------------------------------------
    private bool CheckEven() {
        if (mIsPress == false) {
            return false;
        }
        long zTime1 = mTimer + mInterval;
        long zTime2 = System.DateTime.Now.Ticks;
        if (zTime1 > zTime2) {
            return false;
        }
        // Integer division: starting at 1000 ticks the sequence is 900, 810, 729, 657, 592, 533,
        // 480, so the seventh fire is the first below half. An interval of 9 or less never
        // shrinks.
        mInterval = mInterval - mInterval / 10;
        // Runs before Update invokes the callback, so the handler receives the step chosen for
        // this fire.
        CheckValue();
        mTimer = System.DateTime.Now.Ticks;

        return true;
    }
//-----------------------------------------------------------------------------
    private void SetUI(TUI_Base vUI) {
        mUI = vUI;
    }

    //-----------------------------------------------------------------------------
    private void SetValue(int vValue) {
        mValue = vValue;
    }

    //-----------------------------------------------------------------------------
    private void SetInterval(long vInterval) {
        mInterval = vInterval;
        OriginalInterval = mInterval;
    }
    //-----------------------------------------------------------------------------
    private void SetOriginalInterval(long vOriginalInterval) {
        mOriginalInterval = vOriginalInterval;
    }
//-----------------------------------------------------------------------------
    private void SetEVT_EvenPress(OnUIEvenPressEvent vEVT_EvenPress) {
        mEVT_EvenPress = vEVT_EvenPress;
    }
//-----------------------------------------------------------------------------
    private void CheckValue() {
        // Checked from the smallest fraction upward so the biggest step that qualifies wins. Above
        // half the original interval the step keeps its old value, which is 0 after a release
        // unless Value was set.
        if (mInterval < mOriginalInterval / 6) {
            mValue = 100;
        }
        else if (mInterval < mOriginalInterval / 5) {
            mValue = 50;
        }
        else if (mInterval < mOriginalInterval / 4) {
            mValue = 30;
        }
        else if (mInterval < mOriginalInterval / 3) {
            mValue = 20;
        }
        else if (mInterval < mOriginalInterval / 2) {
            mValue = 10;
        }
    }
//-----------------------------------------------------------------------------
}
