/*
 * Renders one daily token-progress row: a title and description label, stage threshold markers
 * spread across a bar, and a fill sprite showing how far the current score has advanced through
 * those stages. Values arrive through property setters that write straight to the child labels
 * cached in Awake. Score must be assigned before Stage and NowScore, because both read the
 * threshold array, and the list that builds these rows assigns them in that order. The Finish
 * marker starts hidden and is switched on only when the bar reaches full.
 */
using UnityEngine;

public class OUICoinDailyInfo : OUIBaseInfo
{
    private string mGameTitle = string.Empty;
    private string mInfo = string.Empty;
    private UILabel mGameTitleLabel;
    private UILabel mGameInfoLabel;
    private byte mStage;
    /// <summary>
    /// Cumulative stage thresholds, one per stage; the fill math treats the gap between consecutive
    /// entries as the size of each stage.
    /// </summary>
    private int[] mScore;
    /// <summary>
    /// Template objects that SetStage clones once per stage; the templates themselves stay in
    /// place.
    /// </summary>
    private GameObject mRuleLabel;
    private GameObject mBlockLabel;
    private int mNowScore;
    private GameObject mFinish;
    private UISprite mBackground2;

    public string GameTitle
    {
        get { return mGameTitle; }
        set { GameTitleSet(value); }
    }

    public string Info
    {
        get { return mInfo; }
        set { GameInfoSet(value); }
    }

    public byte Stage
    {
        get { return mStage; }
        set { SetStage(value); }
    }

    public int[] Score
    {
        get { return mScore; }
        set { SetScore(value); }
    }

    public int NowScore
    {
        get { return mNowScore; }
        set { SetNowScore(value); }
    }

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    protected override void Awake()
    {
        base.Awake();
        // Children are looked up by fixed names, so a prefab missing any of them throws here.
        mGameTitleLabel = transform.FindChild("GameTitle").GetComponent<UILabel>();
        mGameInfoLabel = transform.FindChild("GameInfo").GetComponent<UILabel>();
        mFinish = transform.FindChild("Finish").gameObject;
        mFinish.SetActive(false);
        mBackground2 = transform.FindChild("Background2").GetComponent<UISprite>();
        mRuleLabel = transform.FindChild("Rule").gameObject;
        mBlockLabel = transform.FindChild("Block").gameObject;
    }

    private void GameTitleSet(string vGameTitle)
    {
        mGameTitle = vGameTitle;
        // The value is stored even when the label is not yet cached, but it is only shown if the
        // label exists at the time of the call.
        if (mGameTitleLabel != null)
        {
            mGameTitleLabel.text = mGameTitle;
        }
    }
    private void GameInfoSet(string vGameInfo)
    {
        mInfo = vGameInfo;
        if (mGameInfoLabel != null)
        {
            mGameInfoLabel.text = mInfo;
        }
    }
    private void SetScore(int[] vScore)
    {
        mScore = new int[vScore.Length];
        // The stored reference is the caller's array, so later changes to that array show up here.
        mScore = vScore;
    }

    private void SetNowScore(int vNowScore)
    {
        mNowScore = vNowScore;
        if (mBackground2 != null)
        {
            float vFillAmount = 0; //進度%數
            // Each stage is worth an equal share of the bar. Example with thresholds {100, 200,
            // 300} and score 150: stage 1 is passed and adds 1/3, stage 2 is half done and adds
            // (50/100)·(1/3), giving 0.5, then the loop stops.
            for (int i = 0; i < mScore.Length; i++) //關卡數
            {
                // A score equal to a threshold is not counted as passing it; it falls into the
                // partial branch instead.
                if (mNowScore > mScore[i]) //關卡超過伺服器設定值
                {
                    vFillAmount += (1.0f / mScore.Length);
                }
                else //關卡未超過伺服器設定值
                {
                    if (i == 0) //第一關
                    {
                        vFillAmount += ((float)mNowScore / mScore[0]) * (1.0f / mScore.Length);
                        // A tiny nonzero first-stage fill is raised to 0.01 so some progress stays
                        // visible; a score of zero stays at 0.
                        if (vFillAmount != 0 && vFillAmount <= 0.01f)
                        {
                            vFillAmount = 0.01f;
                        }

                        break;
                    }
                    else //其他關卡
                    {
                        int vTempValue1 = mNowScore - mScore[i - 1]; //實際所在關卡上的分數
                        int vTempValue2 = mScore[i] - mScore[i - 1]; //這關總數
                        // A score sitting exactly on the previous threshold adds nothing for the
                        // current stage.
                        if (vTempValue1 == 0) { break; }
                        else
                        {
                            vFillAmount += ((float)vTempValue1 / vTempValue2) * (1.0f / mScore.Length);
                        }
                        break;
                    }
                }
            }
            // Rounding can push the sum to or past 1, so it is clamped and the finished marker is
            // shown.
            if (vFillAmount >= 1.0f)
            {
                vFillAmount = 1.0f;
                mFinish.SetActive(true);
            }
            mBackground2.fillAmount = vFillAmount;
        }
    }
    private void SetStage(byte vStage)
    {
        mStage = vStage;
        // Reads mScore[i] for each stage, so Score must already hold at least Stage entries.
        for (int i = 0; i < mStage; i++)
        {
            GameObject vRuleLabel = GameObject.Instantiate(mRuleLabel) as GameObject;
            vRuleLabel.name = "Stage" + (i + 1);
            vRuleLabel.transform.parent = transform;
            vRuleLabel.transform.localScale = Vector3.one;
            // Labels are spaced across a 660-unit span centred on zero, using integer division.
            // Example with 3 stages: step 220, giving x = -110, 110 and 330, so the last label
            // sits at the right end.
            vRuleLabel.transform.localPosition = new Vector3(((660 / vStage) * (i + 1)) - 330, -30f, 0);
            vRuleLabel.GetComponent<UILabel>().text = mScore[i].ToString();

            // Separators go only between stage labels, so the last stage gets none.
            if (i == mStage - 1) { break; }

            GameObject vBlockLabel = GameObject.Instantiate(mBlockLabel) as GameObject;
            vBlockLabel.name = "Block" + (i + 1);
            vBlockLabel.transform.parent = transform;
            vBlockLabel.transform.localScale = Vector3.one;
            vBlockLabel.transform.localPosition = new Vector3(((660 / vStage) * (i + 1)) - 330, -15f, 90);
            vBlockLabel.GetComponent<UILabel>().text = "-";
        }
    }

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI;
    }
}
