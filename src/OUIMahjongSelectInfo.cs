/*
 * Shows one mahjong table slot: a tier sprite, a play-type sprite, two numeric labels and a head
 * count. Each setter looks up its child widget itself when Awake has not cached it yet, so values
 * can be assigned before Awake runs. SetInfo fills the slot from a table limit record.
 */
using UnityEngine;

public class OUIMahjongSelectInfo : MonoBehaviour
{
    private byte mID = 0;
    /// <summary>
    /// mGameType follows the last recognized play type, 0 or 1, and keeps its old value for any
    /// other value.
    /// </summary>
    private byte mGameType = 0;
    private UISprite mType = null;
    private UISprite mPlayType = null;
    private UILabel mRate0 = null;
    private UILabel mRate1 = null;
    private UILabel mPeopleCount = null;
    private rTableCheckLimit mInfo;

    public byte ID
    {
        get { return mID; }
        set { mID = value; }
    }
    public byte Type
    {
        set { SetType(value); }
    }
    public byte PlayType
    {
        set { SetPlayType(value); }
    }
    /// <summary>
    /// GameType has no setter and changes only through PlayType.
    /// </summary>
    public byte GameType { get { return mGameType; } }
    public int Rate0
    {
        set { SetRate0(value); }
    }
    public int Rate1
    {
        set { SetRate1(value); }
    }
    public int PeopleCount
    {
        set { SetPeopleCount(value); }
    }

    public rTableCheckLimit Info
    {
        get { return mInfo; }
        set { SetInfo(value); }
    }



	void Awake ()
    {
        mType = transform.FindChild("Type").GetComponent<UISprite>();
        mPlayType = transform.FindChild("PlayType").GetComponent<UISprite>();
        mRate0 = transform.FindChild("Rate0").GetComponent<UILabel>();
        mRate1 = transform.FindChild("Rate1").GetComponent<UILabel>();
        mPeopleCount = transform.FindChild("PeopleCount").GetComponent<UILabel>();
    }

    private void SetType(byte vPlayType)
    {
        string tType = string.Empty;
        string t_Language = GameInfo.RoleMgr.LanguageString;

        // Values 1 to 5 pick a sprite with the role's language suffix, and 6 picks a sprite with
        // no suffix. Any other value leaves the sprite name empty.
        switch (vPlayType)
        {
            case 1:
                tType = "NewPlayer" + t_Language;
                break;
            case 2:
                tType = "HighPlayer" + t_Language;
                break;
            case 3:
                tType = "PlatinumPlayer" + t_Language;
                break;
            case 4:
                tType = "GoldPlayer" + t_Language;
                break;
            case 5:
                tType = "DiamondPlayer" + t_Language;
                break;
            case 6:
                tType = "Activty";
                break;
        }

        if (mType == null)
        {
            mType = transform.FindChild("Type").GetComponent<UISprite>();
        }

        mType.spriteName = tType;
    }

    private void SetPlayType(byte vType)
    {
        string tSpriteName = string.Empty;
        string t_Language = GameInfo.RoleMgr.LanguageString;
        switch (vType)
        {
            case 0:
                tSpriteName = "Fast" + t_Language;
                mGameType = 0;
                break;
            case 1:
                tSpriteName = "Once" + t_Language;
                mGameType = 1;
                break;
        }

        if (mPlayType == null)
        {
            mPlayType = transform.FindChild("PlayType").GetComponent<UISprite>();
        }

        mPlayType.spriteName = tSpriteName;
    }
    
    private void SetRate0(int vRate)
    {
        if(mRate0 == null)
        {
            mRate0 = transform.FindChild("Rate0").GetComponent<UILabel>();
        }

        mRate0.text = vRate.ToString();
    }

    private void SetRate1(int vRate)
    {
        if (mRate1 == null)
        {
            mRate1 = transform.FindChild("Rate1").GetComponent<UILabel>();
        }

        mRate1.text = vRate.ToString();
    }



    private void SetPeopleCount(int vCount)
    {
        if (mPeopleCount == null)
        {
            mPeopleCount = transform.FindChild("PeopleCount").GetComponent<UILabel>();
        }

        mPeopleCount.text = vCount.ToString();
    }

    private void SetInfo(rTableCheckLimit vInfo)
    {
        // Only the two bet limits are copied into mInfo. TableKind drives the tier sprite, and
        // MinBetCoin and MaxBetCoin go to Rate0 and Rate1.
        mInfo.MaxBetCoin = vInfo.MaxBetCoin;
        mInfo.MinBetCoin = vInfo.MinBetCoin;

        Type = vInfo.TableKind;
        SetRate0(vInfo.MinBetCoin);
        SetRate1(vInfo.MaxBetCoin);
    }

    public string RetureTypeName()
    {
        // Returns the play-type sprite name with its language suffix included, or an empty string
        // after an unrecognized play type.
        return mPlayType.spriteName;
    }
}
