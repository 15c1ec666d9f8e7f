using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a whole number on the digit sprites under its object (sprite name = picture name +
/// digit) or, when there are none, on the object's label. The sprites are the fixed slots: a
/// longer number shows its lowest digits. ALL shows every slot with leading zeros, LITE hides the
/// leading zeros, HIDE also hides a zero. The shown digits are laid out Space apart.
/// NumJumper counts the shown value from one number to another over some seconds.
/// </summary>
public class OUINum : MonoBehaviour
{
    protected UISprite[] mPic;
    protected UILabel mLabel;
    protected string mPicName = string.Empty;
    protected eNumKind mKind = eNumKind.ALL;
    protected int mSpace;
    protected eNumAligh mAligh = eNumAligh.Right;
    protected int mValue;

    private bool mIsJump;
    private bool mIsStep;
    private int mFrom;
    private int mTo;
    private float mTime;
    private float mKeg;

    public int Value
    {
        get { return mValue; }
        set { SetValue(value); }
    }

    public void Init(string vPicName = "", eNumKind vKind = eNumKind.ALL, int vSpace = 0, float vValue = 0)
    {
        mPicName = (vPicName == null) ? string.Empty : vPicName;
        mKind = vKind;
        mSpace = vSpace;
        FindPic();
        SetValue((int)vValue);
    }

    /// <summary>Counts from vFrom to vTo over vSec seconds; the last frame shows vTo.</summary>
    public void NumJumper(int vFrom, int vTo, float vSec)
    {
        StartJump(vFrom, vTo, vSec, false);
    }

    /// <summary>Like NumJumper, but the shown value moves on once a second.</summary>
    public void NumJumper2(int vFrom, int vTo, int vSec)
    {
        StartJump(vFrom, vTo, vSec, true);
    }

    /// <summary>Stops a running count; the value shown at that moment stays.</summary>
    public void StopNumJumper()
    {
        mIsJump = false;
    }

    protected virtual void Update()
    {
        if (!mIsJump)
            return;

        mKeg += Time.deltaTime;
        if (mKeg >= mTime)
        {
            mIsJump = false;
            SetValue(mTo);
            return;
        }

        float vRate = (mIsStep ? Mathf.Floor(mKeg) : mKeg) / mTime;
        SetValue(mFrom + (int)((long)(mTo - (long)mFrom) * vRate));
    }

    private void StartJump(int vFrom, int vTo, float vSec, bool vIsStep)
    {
        mFrom = vFrom;
        mTo = vTo;
        mTime = vSec;
        mKeg = 0f;
        mIsStep = vIsStep;
        mIsJump = vSec > 0f;
        SetValue(mIsJump ? vFrom : vTo);
    }

    private void FindPic()
    {
        List<UISprite> vList = new List<UISprite>();
        for (int i = 0; i < transform.childCount; i++)
        {
            UISprite vPic = transform.GetChild(i).GetComponent<UISprite>();
            if (vPic != null)
                vList.Add(vPic);
        }

        mPic = vList.ToArray();
        mLabel = GetComponent<UILabel>();
    }

    protected void SetValue(int vValue)
    {
        mValue = vValue;
        if (mPic == null)
            FindPic();

        string vText = GetText(vValue, (mPic.Length > 0) ? mPic.Length : int.MaxValue);
        if (mPic.Length == 0)
        {
            if (mLabel != null)
                mLabel.text = vText;
            return;
        }

        // The digits fill the last slots; the slots in front of them are hidden.
        int vStart = mPic.Length - vText.Length;
        for (int i = 0; i < mPic.Length; i++)
        {
            bool vIsShow = i >= vStart;
            mPic[i].gameObject.SetActive(vIsShow);
            if (!vIsShow)
                continue;

            mPic[i].spriteName = mPicName + vText[i - vStart];
            Vector3 vPos = mPic[i].transform.localPosition;
            mPic[i].transform.localPosition = new Vector3(GetPosX(i - vStart, vText.Length, mPic[i].width + mSpace), vPos.y, vPos.z);
        }
    }

    /// <summary>
    /// The digits shown for vValue in vSlot slots, e.g. 57 in 4 slots: ALL "0057", LITE "57";
    /// 0: ALL "0000", LITE "0", HIDE "".
    /// </summary>
    protected string GetText(int vValue, int vSlot)
    {
        if (mKind == eNumKind.HIDE && vValue == 0)
            return string.Empty;

        string vText = System.Math.Abs((long)vValue).ToString();
        if (vText.Length > vSlot)
            vText = vText.Substring(vText.Length - vSlot);

        if (mKind == eNumKind.ALL && vSlot != int.MaxValue)
            vText = vText.PadLeft(vSlot, '0');

        return vText;
    }

    private float GetPosX(int vIndex, int vCount, float vStep)
    {
        switch (mAligh)
        {
            case eNumAligh.Left:
                return vIndex * vStep;
            case eNumAligh.Center:
                return (vIndex - (vCount - 1) * 0.5f) * vStep;
            default:
                return (vIndex - (vCount - 1)) * vStep;
        }
    }
}
