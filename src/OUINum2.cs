using UnityEngine;

/// <summary>
/// OUINum whose shown digits are aligned left, centred or right on the object.
/// </summary>
public class OUINum2 : OUINum
{
    public eNumAligh Aligh
    {
        get { return mAligh; }
        set { SetAligh(value); }
    }

    public void Init(string vPicName, eNumKind vKind, int vSpace, float vValue, eNumAligh vAligh)
    {
        mAligh = vAligh;
        Init(vPicName, vKind, vSpace, vValue);
    }

    private void SetAligh(eNumAligh vAligh)
    {
        mAligh = vAligh;
        SetValue(mValue);
    }
}
