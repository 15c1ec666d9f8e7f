/*
 * Shows the end-of-round ranking board of six rows and slides them into place with script-driven
 * motion. InitSet must be called first: it turns off the Animation component, fills the header
 * labels and caches each row's child widgets. ShowRankUI fills every row from mRankData and the
 * matching seat's player data, resets the rows to their start positions and restarts the timer
 * that Update uses to slide them up one after another.
 */
using UnityEngine;

public class OMythRank : MonoBehaviour 
{
    protected TUI_Base mUI;
    public rMythRankData mRankData; //排行榜資料

    GameObject[] mRankBase;
    GameObject mRankFrame;
    rMythRankObj[] mRankObj;

    /// <summary>
    /// Each row travels from its begin to its end position by exactly 410 units, the value of
    /// Rank_MovePos; row 0 goes from -326 to 84.
    /// </summary>
    public static Vector3[] RankBegin_Pos = new Vector3[] { new Vector3(0, -326, 0), new Vector3(0, -375, 0), new Vector3(0, -424, 0),
                                                            new Vector3(0, -473, 0), new Vector3(0, -520, 0), new Vector3(0, -568, 0) };
    public static Vector3[] RankEnd_Pos = new Vector3[] { new Vector3(0, 84, 0), new Vector3(0, 35, 0), new Vector3(0, -14, 0),
                                                            new Vector3(0, -63, 0), new Vector3(0, -110, 0), new Vector3(0, -158, 0) };
    /// <summary>
    /// Delay before each row starts moving, counted from ShowRankUI; rows start 0.1 s apart.
    /// </summary>
    public static float[] Rank_WaitTime = new float[] { 0.15f, 0.25f, 0.35f, 0.45f, 0.55f, 0.65f };
    /// <summary>
    /// Distance moved per 0.2 s, so rows slide at 2050 units per second.
    /// </summary>
    public static float Rank_MovePos = 410;


    /// <summary>
    /// Seconds since ShowRankUI, compared against Rank_WaitTime.
    /// </summary>
    float mWaiting;
    



    public TUI_MythSlot BaseUI
    {
        get
        {
            return (TUI_MythSlot)mUI;
        }
    }

    public rMythRankObj[] RankObj
    {
        get
        {
            return mRankObj;
        }

        set
        {
            mRankObj = value;
        }
    }

    public GameObject RankFrame
    {
        get
        {
            return mRankFrame;
        }
    }

    void Awake()
    {
    }

	// Use this for initialization
	void Start () 
    {
	}
	

	// Update is called once per frame
	void Update () 
    {
        mWaiting += Time.deltaTime;
        for (int i = 0; i < 6; i++)
        {
            // Rows whose delay has not passed stay at their begin position.
            if (mWaiting < Rank_WaitTime[i])
            {
                continue;
            }
            float start = mRankBase[i].transform.localPosition.y;
            // Moves up by Rank_MovePos / 0.2 per second, clamped at the end position; row 0
            // arrives about 0.2 s after its 0.15 s delay and then stays put.
            float TargetY = start + (Rank_MovePos / 0.2f) * Time.deltaTime;
            if (TargetY > RankEnd_Pos[i].y)
            {
                TargetY = RankEnd_Pos[i].y;
            }
            mRankBase[i].transform.localPosition = new Vector3(0, TargetY, 0);
        }

	}

    //初始化
    public void InitSet()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);

        //動畫改為script驅動
        Animation ani = base.GetComponent<Animation>();
        // The Animation is stopped and disabled so it does not fight the position changes made in
        // Update.
        ani.wrapMode = WrapMode.Once;
        ani.Stop();
        ani.enabled = false;

        // Six rows are used throughout, matching the six entries of the position and delay tables.
        mRankData = new rMythRankData(true);
        mRankBase = new GameObject[6];
        mRankObj = new rMythRankObj[6];
        mRankFrame = transform.FindChild("frame").gameObject;
        mRankFrame.SetActive(true);
        mRankFrame.transform.localPosition = new Vector3(0, -74, 0);
        mRankFrame.transform.localScale = new Vector3(1, 1, 1);
        SetWrods();

        for (int i = 0; i < 6; i++)
        {
            // Rows are children named 01 to 06, and each row's widgets are its children 01 to 09
            // in a fixed order; only the first two rows have a crown at 02.
            mRankBase[i] = transform.FindChild((i + 1).ToString("00")).gameObject;
            mRankBase[i].SetActive(true);
            mRankObj[i].Background = transform.FindChild((i + 1).ToString("00") + "/01").GetComponent<UISprite>();
            if (i == 0 || i == 1)
            {
                mRankObj[i].CrownPic = transform.FindChild((i + 1).ToString("00") + "/02").GetComponent<UISprite>();
            }
            mRankObj[i].RankNum = transform.FindChild((i + 1).ToString("00") + "/03").GetComponent<UILabel>();
            mRankObj[i].HeadPic = transform.FindChild((i + 1).ToString("00") + "/04").GetComponent<UITexture>();
            mRankObj[i].FramePic = transform.FindChild((i + 1).ToString("00") + "/05").GetComponent<UISprite>();
            mRankObj[i].Name = transform.FindChild((i + 1).ToString("00") + "/06").GetComponent<UILabel>();
            mRankObj[i].Name.width = 180;
            mRankObj[i].Score = transform.FindChild((i + 1).ToString("00") + "/07").GetComponent<UILabel>();
            mRankObj[i].GetCoin = transform.FindChild((i + 1).ToString("00") + "/08").GetComponent<UILabel>();
            mRankObj[i].LastHitPic = transform.FindChild((i + 1).ToString("00") + "/09").GetComponent<UISprite>();
        }

    }

    private void SetWrods()
    {
        UILabel mLabel = null;
        // Header labels take their texts from the shared string table and are resized to fit them.
        mLabel = mRankFrame.transform.FindChild("L_01").GetComponent<UILabel>();
        mLabel.text = Const_Common.GetDataString(50512);
        mLabel.MakePixelPerfect();

        mLabel = mRankFrame.transform.FindChild("L_02").GetComponent<UILabel>();
        mLabel.text = Const_Common.GetDataString(50513);
        mLabel.MakePixelPerfect();

        mLabel = mRankFrame.transform.FindChild("L_03").GetComponent<UILabel>();
        mLabel.text = Const_Common.GetDataString(50514);
        mLabel.MakePixelPerfect();

        mLabel = mRankFrame.transform.FindChild("L_04").GetComponent<UILabel>();
        mLabel.text = Const_Common.GetDataString(50515);
        mLabel.MakePixelPerfect();
    }

    public void ShowRankUI()
    {
        gameObject.SetActive(true);
        BaseUI.Slot.mAud_ShowRank.Play();
        // Resetting the timer and positions restarts the slide-in on every call.
        mWaiting = 0;
        if (!mRankFrame.activeSelf)
        {
            mRankFrame.SetActive(true);
        }
        for (int i = 0; i < 6; i++)
        {
            if (!mRankBase[i].activeSelf)
            {
                mRankBase[i].SetActive(true);
            }

            mRankBase[i].transform.localPosition = RankBegin_Pos[i];            
            // A RankList entry above 0 is the player ID for that place; 0 or less leaves the row
            // blank.
            if (mRankData.RankList[i] > 0)
            {
                //有玩家
                mRankObj[i].Background.enabled = true;
                if (i == 0 || i == 1)
                {
                    mRankObj[i].CrownPic.enabled = true;
                }
                mRankObj[i].RankNum.text = (i + 1).ToString();

                // Avatar and name come from the live seat; the frame marks the local player, and
                // the last-hit mark goes on the row whose ID equals LastHit.
                OMythPlayer mPlayer = BaseUI.Slot.GetPlayerInfo(mRankData.RankList[i]);
                mRankObj[i].HeadPic.mainTexture = mPlayer.PlayerIcon.Icon.mainTexture;
                mRankObj[i].FramePic.enabled = false;
                if (mPlayer.IsSelf)
                {
                    mRankObj[i].FramePic.enabled = true;
                }

                mRankObj[i].Name.text = mPlayer.NickName;
                mRankObj[i].Score.text = mRankData.TotalScore[i].ToString();
                mRankObj[i].GetCoin.text = "$" + mRankData.ExtraCoin[i].ToString();
                mRankObj[i].LastHitPic.enabled = false;
                if (mRankData.RankList[i] == mRankData.LastHit)
                {
                    mRankObj[i].LastHitPic.enabled = true;
                }
            }
            else
            {
                //沒玩家
                mRankObj[i].Background.enabled = false;
                if (i == 0 || i == 1)
                {
                    mRankObj[i].CrownPic.enabled = false;
                }
                mRankObj[i].RankNum.text = string.Empty;
                mRankObj[i].HeadPic.mainTexture = null;
                mRankObj[i].FramePic.enabled = false;
                mRankObj[i].Name.text = string.Empty;
                mRankObj[i].Score.text = string.Empty;
                mRankObj[i].GetCoin.text = string.Empty;
                mRankObj[i].LastHitPic.enabled = false;
            }
        }
    }
    public void HideRankUI()
    {
        // Hiding only when active makes repeated calls harmless.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }


}
