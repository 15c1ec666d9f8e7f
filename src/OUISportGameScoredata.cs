/*
 * Drives one score row by finding five child labels (TeamA, TeamB, ScoreA, ScoreB, Time) and
 * exposing write-only properties that set their text. Awake fetches the sport UI and runs Init,
 * which caches the labels and sets Finish. Each setter looks up its own label if it is not cached
 * yet, so a value can be assigned before Init has run. GetTeamAName and GetTeamBName read the
 * label text back.
 */
#define Debugging
#undef UseTHttp

using System.Collections;
using UnityEngine;

public class OUISportGameScoredata : MonoBehaviour
{
    /// <summary>
    /// UI
    /// </summary>
    private TUI_SportGame mUI;
    /// <summary>
    /// 完成
    /// </summary>
    private bool mFinish = false;

    /// <summary>訊息ID
    /// 
    /// </summary>
    private int mID;
    /// <summary>
    /// 隊名A
    /// </summary>
    private UILabel mTeamA;
    /// <summary>
    /// 隊名B
    /// </summary>
    private UILabel mTeamB;
    /// <summary>
    /// 分數A
    /// </summary>
    private UILabel mScoreA;
    /// <summary>
    /// 分數B
    /// </summary>
    private UILabel mScoreB;
    /// <summary>
    /// 進行時間
    /// </summary>
    private UILabel mGameTime;


    /// <summary>
    /// Only stored and returned here.
    /// </summary>
    public int ID
    {
        set { mID = value; }
        get { return mID; }
    }

    public string TeamA
    {
        set { SetTeamA(value); }
    }

    public string TeamB
    {
        set { SetTeamB(value); }
    }

    public string ScoreA
    {
        set { SetScoreA(value); }
    }

    public string ScoreB
    {
        set { SetScoreB(value); }
    }

    public string GameTime
    {
        set { SetGameTime(value); }
    }

    /// <summary>
    /// Init has no yield before its end, so it finishes inside the StartCoroutine call in Awake,
    /// and Finish is true once Awake returns.
    /// </summary>
    public bool Finish { get { return mFinish; } }

    private void Awake()
    {
        // The cast throws if the registered UI is not a TUI_SportGame. mUI is not read anywhere
        // else in this class.
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        StartCoroutine(Init());
    }

    private IEnumerator Init()
    {
        mTeamA = transform.FindChild("TeamA").GetComponent<UILabel>();
        mTeamB = transform.FindChild("TeamB").GetComponent<UILabel>();
        mScoreA = transform.FindChild("ScoreA").GetComponent<UILabel>();
        mScoreB = transform.FindChild("ScoreB").GetComponent<UILabel>();
        mGameTime = transform.FindChild("Time").GetComponent<UILabel>();

        // Set only after all five FindChild lookups succeed, since a missing child throws before
        // this line is reached.
        mFinish = true;
        yield break;
    }
    /// <summary>
    /// 設定A隊隊名
    /// </summary>
    /// <param name="vTeamName"></param>
    private void SetTeamA(string vTeamName)
    {
        // Looks the label up on demand so the setter still works if it runs before Init has cached
        // the label.
        if (mTeamA == null)
        {
            mTeamA = transform.FindChild("TeamA").GetComponent<UILabel>();
        }

        mTeamA.text = vTeamName;
    }
    /// <summary>
    /// 設定B隊隊名
    /// </summary>
    /// <param name="vTeamName"></param>
    private void SetTeamB(string vTeamName)
    {
        if (mTeamB == null)
        {
            mTeamB = transform.FindChild("TeamB").GetComponent<UILabel>();
        }

        mTeamB.text = vTeamName;
    }
    /// <summary>
    /// 設定A隊分數
    /// </summary>
    /// <param name="vScore"></param>
    private void SetScoreA(string vScore)
    {
        if (mScoreA == null)
        {
            mScoreA = transform.FindChild("ScoreA").GetComponent<UILabel>();
        }
        mScoreA.text = vScore;
    }
    /// <summary>
    /// 設定B隊分數
    /// </summary>
    /// <param name="vScore"></param>
    private void SetScoreB(string vScore)
    {
        if (mScoreB == null)
        {
            mScoreB = transform.FindChild("ScoreB").GetComponent<UILabel>();
        }
        mScoreB.text = vScore;
    }

    /// <summary>
    /// 設定時間
    /// </summary>
    /// <param name="vTime"></param>
    private void SetGameTime(string vTime)
    {
        if (mGameTime == null)
        {
            mGameTime = transform.FindChild("Time").GetComponent<UILabel>();
        }
        mGameTime.text = vTime;
    }

    /// <summary>
    /// 取得隊名A
    /// </summary>
    /// <returns></returns>
    public string GetTeamAName()
    {
        // Unlike the setters, this does no lookup, so mTeamA must already be cached by Init or by
        // a TeamA assignment.
        return mTeamA.text;
    }

    /// <summary>
    /// 取得隊名B
    /// </summary>
    /// <returns></returns>
    public string GetTeamBName()
    {
        // Has the same requirement: mTeamB must already be cached by Init or by a TeamB
        // assignment.
        return mTeamB.text;
    }
}
