/*
 * Shows one saved bet record row built on OUIBaseInfo. Awake finds the row's labels, and each
 * property setter stores its value and writes formatted text to the matching label when that label
 * was found. The rate is cut to three decimals, money gets separators, result codes map to status
 * text, and Game gets a line break before each '@'. Play-type text is built only when Let is
 * assigned, from the TeamKind and PlayKind stored earlier, so those two must be set first.
 */
using UnityEngine;

public class OUISportGameSaveInfo : OUIBaseInfo
{
    #region private
    private TUI_SportGame mUI;
    private UILabel mLbl_ActID;
    private UILabel mLbl_Game; //賽場
    private UILabel mLbl_BetMoney;
    private UILabel mLbl_Result;
    private UILabel mLbl_PlayType;
    private UILabel mLbl_Rate;
    private int mActID;
    private double mRate;
    private int mBetMoney;
    /// <summary>
    /// Holds result codes 0 to 4 as read by SetResult, where 0 means the match has not finished.
    /// </summary>
    private int mResult = (byte)0;
    /// <summary>
    /// 1 picks the home or over wording in SetPlayType, and 2 picks the away or under wording.
    /// </summary>
    private int mTeamKind;
    private int mPlayKind;
    private double mLet;
    private string mGame = string.Empty;
    private string mPlayType = string.Empty;

    #endregion

    #region public
    public int ActID
    {
        get { return mActID; }
        set { SetActID(value); }
    }

    public string Game
    {
        get { return mGame; }
        set { SetGame(value); }

    }

    public double Rate
    {
        get { return mRate; }
        set { SetRate(value); }
    }

    public int BetMoney
    {
        get { return mBetMoney; }
        set { SetMoney(value); }
    }

    public int Result
    {
        get { return mResult; }
        set { SetResult(value); }
    }

    public int TeamKind
    {
        get { return mTeamKind; }
        set { SetTeamKind(value); }
    }

    public int PlayKind
    {
        get { return mPlayKind; }
        set { SetPlayKind(value); }
    }

    public double Let
    {
        get { return mLet; }
        set { SetLet(value); }
    }

    /// <summary>
    /// Read-only here; it changes only through SetLet.
    /// </summary>
    public string PlayType
    {
        get { return mPlayType; }
    }
    #endregion

    protected override void Awake()
    {
        base.Awake();
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        mLbl_ActID = transform.FindChild("ActID").GetComponent<UILabel>();
        mLbl_BetMoney = transform.FindChild("Money").GetComponent<UILabel>();
        mLbl_Game = transform.FindChild("Game").GetComponent<UILabel>();
        mLbl_PlayType = transform.FindChild("PlayType").GetComponent<UILabel>();
        mLbl_Rate = transform.FindChild("Rate").GetComponent<UILabel>();
        mLbl_Result = transform.FindChild("Result").GetComponent<UILabel>();
    }

    protected override void SetIndex(int vIndex)
    {
        base.SetIndex(vIndex);
    }

    /// <summary>
    /// 設定場次編號
    /// </summary>
    /// <param name="vActID">場次編號</param>
    private void SetActID(int vActID)
    {
        mActID = vActID;
        if (mLbl_ActID != null)
        {
            mLbl_ActID.text = mActID.ToString();
        }
    }

    /// <summary>
    /// 設定比賽場次
    /// </summary>
    /// <param name="vGame">場次</param>
    private void SetGame(string vGame)
    {
        // For example, "A@B" becomes "A" and "@B" on two lines.
        vGame = vGame.Replace("@", "\n@");
        mGame = vGame;
        if (mLbl_Game != null)
        {
            mLbl_Game.text = mGame;
        }
    }

    /// <summary>
    /// 設定賠率 (小數點三位數以下無條件捨去)
    /// </summary>
    /// <param name="vRate">賠率</param>
    private void SetRate(double vRate)
    {
        // Truncates rather than rounds: 1.9876 becomes 1987.6, floors to 1987, and ends as 1.987.
        vRate *= 1000;
        vRate = System.Math.Floor(vRate) / 1000;
        mRate = vRate;
        if (mLbl_Rate != null)
        {
            mLbl_Rate.text = mRate.ToString("0.000");
        }
    }

    /// <summary>
    /// 設定下注金額
    /// </summary>
    /// <param name="vBetMoney">下注金額</param>
    private void SetMoney(int vBetMoney)
    {
        mBetMoney = vBetMoney;
        if (mLbl_BetMoney != null)
        {
            mLbl_BetMoney.text = string.Format("{0:0,0}", mBetMoney);
        }
    }

    /// <summary>
    /// 設定是否收水
    /// </summary>
    /// <param name="vResult">是否收水</param>
    private void SetResult(int vResult)
    {
        mResult = vResult;
        string vResultString = string.Empty;
        // Codes outside 0 to 4 leave the label empty.
        switch (mResult)
        {
            case 0://未結束
                vResultString = "--";
                break;
            case 1://取消
                vResultString = "賽事取消";
                break;
            case 2://已入金
                vResultString = "已入金";
                break;
            case 3://未中獎
                vResultString = "沒中獎";
                break;
            case 4://取消已入金
                vResultString = "賽事取消已入金";
                break;
        }
        if (mLbl_Result != null)
        {
            mLbl_Result.text = vResultString;
        }
    }

    /// <summary>
    /// 設定玩法
    /// </summary>
    /// <param name="vTeamKind">隊伍種類</param>
    /// <param name="vPlayKind">玩法</param>
    /// <param name="vLet">讓分</param>
    private void SetPlayType(int vTeamKind, int vPlayKind, double vLet)
    {
        // Kinds 3 and 4 are first folded into 1 and 2. For the handicap, the home side shows the
        // value with "+" when positive, and the away side shows its negation: a let of -1.5 gives
        // "(-1.5)" for home and "(+1.5)" for away. Totals show the value unchanged for both sides,
        // and other kinds or team kinds give empty text.
        string vType = string.Empty;
        vPlayKind = ChangePlayType(vPlayKind);
        switch (vPlayKind)
        {
            case 1://讓分盤
                // For home with a let of 0 or below, this plain text is kept, for example "-1.5"
                // or "0".
                string vScore = vLet.ToString();
                if (vTeamKind == 1)
                {
                    if (vLet > 0)
                    {
                        vScore = "+" + vLet.ToString();
                    }
                    vType = "主\n" + "(" + vScore + ")";
                }
                else if (vTeamKind == 2)
                {
                    // The away side sees the opposite handicap, so the sign is flipped before the
                    // "+" check.
                    vLet = -vLet;
                    if (vLet > 0)
                    {
                        vScore = "+" + vLet.ToString();
                    }
                    else
                    {
                        vScore = vLet.ToString();
                    }
                    vType = "客\n" + "(" + vScore + ")";
                }
                break;
            case 2://總分
                if (vTeamKind == 1)
                {
                    vType = "大\n" + "(" + vLet.ToString() + ")";
                }
                else if (vTeamKind == 2)
                {
                    vType = "小\n" + "(" + vLet.ToString() + ")";
                }
                break;
            default:
                break;
        }
        mPlayType = vType;
        if (mLbl_PlayType != null)
        {
            mLbl_PlayType.text = mPlayType;
        }
    }

    /// <summary>
    /// 轉換玩法 (3=>1, 4=>2)
    /// </summary>
    /// <param name="vPlayType">berore changing</param>
    /// <returns>after changing</returns>
    private int ChangePlayType(int vPlayType)
    {
        // Any other value is returned unchanged.
        int vAfterChanging = vPlayType;
        switch (vAfterChanging)
        {
            case 3://不單式過關讓分
                vAfterChanging = 1;
                break;
            case 4://不單式過關大小
                vAfterChanging = 2;
                break;

        }
        return vAfterChanging;
    }

    /// <summary>
    /// 設定隊伍種類
    /// </summary>
    /// <param name="vTeamKind">隊伍種類</param>
    private void SetTeamKind(int vTeamKind)
    {
        // Only stored; it has no visible effect until the next Let assignment.
        mTeamKind = vTeamKind;
    }

    /// <summary>
    /// 設定玩法
    /// </summary>
    /// <param name="vPlayKind">玩法</param>
    private void SetPlayKind(int vPlayKind)
    {
        // Only stored; it has no visible effect until the next Let assignment.
        mPlayKind = vPlayKind;
    }

    /// <summary>
    /// 設定讓分
    /// </summary>
    /// <param name="vLet">讓分</param>
    private void SetLet(double vLet)
    {
        // Assigning Let rebuilds the play-type text from the currently stored team kind and play
        // kind.
        mLet = vLet;
        SetPlayType(mTeamKind, mPlayKind, vLet);
    }
}
