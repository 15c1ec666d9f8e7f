/*
 * Shows one drawn bingo ball. Setting Value stores the number, writes it to the label and picks
 * the color and letter sprites from bands 15 wide that run up to 75. Awake finds the child widgets
 * by path, sets the animation to play once and zeroes the ball's rotation. Play turns the
 * Animation component back on and restarts the "Ball_A" clip from the start.
 */
using UnityEngine;

public class OUIBingoBallInfo : OUIBaseInfo
{
    Animation mAmin;
    UISprite mColor;
    UISprite mKind;
    UILabel mNumber;
    GameObject mBall_Obj;

    Vector3 mPos;

    int mValue;
    public int mNowPos;

    /// <summary>
    /// mBallColor and mBallWord are read with the same band index: 0 covers values up to 15, up to
    /// 4 for 61–75, so their entries must stay in the same order.
    /// </summary>
    string[] mBallColor =
    {
        "Ball_Red",
        "Ball_Yellow",
        "Ball_Green",
        "Ball_Orange",
        "Ball_Blue",
    };

    string[] mBallWord =
    {
        "Ball_Red_B",
        "Ball_Yellow_I",
        "Ball_Green_N",
        "Ball_Orange_G",
        "Ball_Blue_O",
    };

    public int Value
    {
        get
        {
            return mValue;
        }

        set
        {
            SetNumber(value);
        }
    }

    /// <summary>
    /// SetNumber writes to the label and sprites found here, so Value must not be set before Awake
    /// has run.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        mUI_Base = GameInfo.UIMgr.GetUI(eUI.Bingo);

        mBall_Obj = this.transform.FindChild("02").gameObject;

        mAmin = transform.GetComponent<Animation>();
        mColor = transform.FindChild("01").GetComponent<UISprite>();
        mKind = transform.FindChild("02/01").GetComponent<UISprite>();
        mNumber = transform.FindChild("02/N").GetComponent<UILabel>();
               
        // WrapMode.Once stops the clip after one pass instead of looping, so each Play shows a
        // single roll.
        mAmin.wrapMode = WrapMode.Once;

        mAmin.Stop();
        mBall_Obj.transform.localEulerAngles = Vector3.zero;
    }
    void SetNumber(int value)
    {
        mValue = value;
        mNumber.text = mValue.ToString();

        mColor.spriteName = GetColorName();
        mKind.spriteName = GetBallWord();
    }
    string GetColorName()
    {
        // For example, 42 fails the first two tests and falls in (30,45], giving index 2. Any
        // value of 15 or less, zero and negatives included, takes index 0. Anything above 75
        // returns an empty string, so the sprite name is set empty.
        if (mValue <= 15)
        {
            return mBallColor[0];
        }
        else if (mValue > 15 && mValue <= 30)
        {
            return mBallColor[1];
        }
        else if (mValue > 30 && mValue <= 45)
        {
            return mBallColor[2];
        }
        else if (mValue > 45 && mValue <= 60)
        {
            return mBallColor[3];
        }
        else if (mValue > 60 && mValue <= 75)
        {
            return mBallColor[4];
        }

        return string.Empty;
    }
    string GetBallWord()
    {
        if (mValue <= 15)
        {
            return mBallWord[0];
        }
        else if (mValue > 15 && mValue <= 30)
        {
            return mBallWord[1];
        }
        else if (mValue > 30 && mValue <= 45)
        {
            return mBallWord[2];
        }
        else if (mValue > 45 && mValue <= 60)
        {
            return mBallWord[3];
        }
        else if (mValue > 60 && mValue <= 75)
        {
            return mBallWord[4];
        }

        return string.Empty;
    }

    public void Play()
    {
        AminEnabled(true);
        // Stopping first rewinds the clip, so a ball that is still animating starts again from its
        // first frame.
        mAmin.Stop("Ball_A");
        mAmin.Play("Ball_A");
    }

    public void AminEnabled(bool vEnabled)
    {
        mAmin.enabled = vEnabled;
    }
}
