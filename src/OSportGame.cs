/*
 * Drives the sports-betting screen of a Unity table game. When round data arrives it records
 * paired home and away team entries for today's games, builds one item row per round in three
 * sport tables, and hides sport sheets with no open items. On a timer it polls a web service for
 * live scores. It merges those scores into the team entries, sorts them once by game time, creates
 * the score items and enables the score buttons. A second timer requests fresh odds, which update
 * the listed items and the pending buy. A buy is sent only if the odds and handicaps are unchanged
 * after one refresh. Nothing in Update runs until Init has set IsInitFinish.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Threading;
using LanmeLor.Memory;

public class OSportGame : OBaseTableGame
{
    /// <summary>
    /// Cleared by Rcv_BuyToServer and set again by SetBuyData or Rcv_UpdateTeamRate. The buy
    /// coroutine spins on it until a fresh odds reply has been applied.
    /// </summary>
    private bool mReapper = false;
    /// <summary>
    /// Makes SetScoreButton do its work only on its first call; every later poll returns early.
    /// </summary>
    private bool mSetScoreButton = false;
    /// <summary>
    /// One flag per score table index. It turns true once SortScorePlace has ordered that sport's
    /// entries and created its score items. CheckShowScoreStage also reads it to choose between the
    /// loading and no-games overlays.
    /// </summary>
    private bool[] mSortScore = null;
    /// <summary>
    /// Set once CheckScoreInit has opened a default score table, so no later sort changes the
    /// user's choice.
    /// </summary>
    private bool mScoreInitFinish = false;

    /// <summary>
    /// Index into mTable, so it must stay within 0..3. ResetSelect uses it to check that the
    /// current sheet has items.
    /// </summary>
    private int mSheet = 0;
    /// <summary>
    /// -1 means no item is selected, and ResetSelect then does nothing.
    /// </summary>
    private int mLastSelect = -1;
    /// <summary>
    /// The score table shown now; ChangeScoreTable hides it before showing the next one.
    /// </summary>
    private int mLastScoreIndex = 0;
    private int mPlayerCoin = 0;
    private int mSelectIndex = 0;
    private int mLastSelectSheet = 0;
    /// <summary>
    /// Bet unit copied from the first record of the latest round data; an empty array leaves it
    /// unchanged.
    /// </summary>
    private int mUnit = 0;

    /// <summary>
    /// Four tables found under GameTable. Entries 0..2 hold item rows per ball kind index, and
    /// Table3 is the parent of the per-sport score tables.
    /// </summary>
    private UITable[] mTable = null;
    private UILabel mLbl_BuyTimer = null;

    private List<string> mSave = null;

    private TUI_SportGame mUI = null;
    /// <summary>
    /// One entry per score table (ScoreTableCount). Each holds the team score records, the team
    /// name list, the score item widgets and the open flag for one sport.
    /// </summary>
    private rSportGameInfoData[] mInfoData = null;
    private rSportGameBuyInfo mBuyInfo = null;
    private rSportGameBuyItem mBuyItem = null;
    /// <summary>
    /// Three lists of item rows, indexed like GetBallKindIndex. The array stays null until the
    /// first Rcv_SportGameData, and an item's ID equals its position in its list.
    /// </summary>
    private List<OSportGameItemInfo>[] mDataInfoList = null;


    /// <summary>
    /// Only serves as the out target of DateTime.TryParse in CheckCanMove; the parsed value is not
    /// read.
    /// </summary>
    private DateTime mCheckTime = new DateTime();

    /// <summary>
    /// Buy-panel countdown in seconds. Update_BuyMessage decrements it and reloads it from
    /// UpdateBuyMessageTime when it runs out.
    /// </summary>
    private float mBuyTimer = 10f;
    /// <summary>
    /// Starts at a full interval, so the first web score poll happens one UpdateWebData period
    /// after Init finishes.
    /// </summary>
    private float mCatchTimer = Const_SportGame.UpdateWebData;
    /// <summary>
    /// Seconds until the next odds request. The first request goes out after 10 seconds, later ones
    /// every UpdateRateTime.
    /// </summary>
    private float mUpdateRateTimer = 10f;

    #region Set_Get
    public int Sheet
    {
        get { return mSheet; }
        // Routes through SetSheet, which also repositions the chosen table, so the value must be a
        // valid mTable index.
        set { SetSheet(value); }
    }

    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { mSelectIndex = value; }
    }

    public int LastSelect
    {
        get { return mLastSelect; }
        set { mLastSelect = value; }
    }

    public int LastSelectSheet
    {
        get { return mLastSelectSheet; }
        set { mLastSelectSheet = value; }
    }

    public int Unit
    {
        get { return mUnit; }
    }

    public int PlayerCoin
    {
        get { return mPlayerCoin; }
        // Routes through SetPlayerCoin, which keeps the base PlayerMoney, this field and the
        // on-screen label in step.
        set { SetPlayerCoin(value); }
    }

    public float UpdateRateTimer
    {
        get { return mUpdateRateTimer; }
        set { mUpdateRateTimer = value; }
    }

    public float UpdateBuyTimer
    {
        // Write-only, so other code can restart the buy-panel countdown.
        set { mBuyTimer = value; }
    }

    public List<OSportGameItemInfo>[] DataInfoList
    {
        get { return mDataInfoList; }
    }

    public rSportGameBuyInfo BuyInfo
    {
        get { return mBuyInfo; }
    }
    #endregion

    #region Init
    void Awake()
    {
        // mInfoData is created here, before the Init coroutine starts, because Init fills each
        // slot with UI references.
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        mInfoData = new rSportGameInfoData[Const_SportGame.ScoreTableCount];
        StartCoroutine(Init());
    }

    /// <summary>
    /// Resolves every UI label and table by its hierarchy path under the SportGame UI and builds
    /// the buy info holders. The coroutine yields nothing, so it completes inside StartCoroutine
    /// and IsInitFinish is already true when Awake returns.
    /// </summary>
    protected override IEnumerator Init()
    {
        mBuyInfo = new rSportGameBuyInfo();
        mBuyItem = new rSportGameBuyItem();
        mTable = new UITable[4];
        mCheckTime = new DateTime();
        mSortScore = new bool[3];
        for (int i = 0; i < mSortScore.Length; i++)
            mSortScore[i] = false;

        for (int i = 0; i < mTable.Length; i++)
        {
            mTable[i] = mUI.FindChild("Panel_SportGame/GameContainer/GameTable/Table" + i).GetComponent<UITable>();
        }
        mLbl_BuyTimer = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Timer").GetComponent<UILabel>();

        for (int i = 0; i < mInfoData.Length; i++)
        {
            mInfoData[i] = new rSportGameInfoData();
            // Each score table lives as child TableObj{i} under Table3, so score table i matches
            // mInfoData[i].
            mInfoData[i].TableObj = mUI.FindChild("Panel_SportGame/GameContainer/GameTable/Table3/TableObj" + i);
            mInfoData[i].Table = mUI.FindChild("Panel_SportGame/GameContainer/GameTable/Table3/TableObj"+i).GetComponent<UITable>();
        }

        mBuyItem.DateTime = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/DateTime").GetComponent<UILabel>();
        mBuyItem.TeamA = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TeamA").GetComponent<UILabel>();
        mBuyItem.TeamB = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TeamB").GetComponent<UILabel>();
        mBuyItem.Odds0 = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Odds0").GetComponent<UILabel>();
        mBuyItem.Odds1 = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Odds1").GetComponent<UILabel>();
        mBuyItem.TypePlayA = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TypePlayA").GetComponent<UILabel>();
        mBuyItem.TypePlayB = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TypePlayB").GetComponent<UILabel>();
        mBuyItem.Shine = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/Shine");
        IsInitFinish = true;
        yield break;
    }

    /// <summary>
    /// Adds two team score records, home (A) then away (B), for each round that starts today. Each
    /// pair shares an ID counted separately per sport. With no yield before its end, it completes
    /// within the StartCoroutine call in Rcv_SportGameData.
    /// </summary>
    IEnumerator DataInit(rSendRoundDataToGS[] vData)
    {
       int mIndex = 0;
        #region TeamScore
        int[] mScoreID = new int[Const_SportGame.ScoreTableCount];
        int mID = 0;
        for (int i = 0; i < mScoreID.Length; i++)
        {
            mScoreID[i] = 0;
        }
        for (int i = 0; i < vData.Length; i++)
        {
            mID = 0;
            // Compares both dates as short-date strings in the current culture, so only the
            // calendar day counts; rounds on any other day are skipped.
            string _resource = vData[i].StartTime.ToString("d");
            string _target = GameInfo.GameMgr.ServerTime.ToString("d");
            if (_resource != _target)
            {
                continue;
            }
            byte mKind = vData[i].BallKind;
            // Ball kinds 11-19, 21-29 and 31-39 map to tables 0, 1 and 2. Any other kind leaves
            // mIndex at the value set for the previous round.
            if (mKind > 10 && mKind < 20) { mIndex = 0; }
            else if (mKind > 20 && mKind < 30) { mIndex = 1; }
            else if (mKind > 30 && mKind < 40) { mIndex = 2; }

            // The next free pair ID for this sport. With two soccer games today, the records get
            // IDs 0,0 then 1,1.
            mID = mScoreID[mIndex];

            rSportGameTeamScore[] _TeamScore = new rSportGameTeamScore[2];
            _TeamScore[0] = new rSportGameTeamScore();
            _TeamScore[0].IsATeam = (int)IsATeam.A;
            _TeamScore[0].TeamName = ShortNameToLongName(vData[i].HTeam, vData[i].BallKind);
            _TeamScore[1] = new rSportGameTeamScore();
            _TeamScore[1].IsATeam = (int)IsATeam.B;
            _TeamScore[1].TeamName = ShortNameToLongName(vData[i].VTeam, vData[i].BallKind);

            for (int j = 0; j < _TeamScore.Length; j++)
            {
                _TeamScore[j].GameTime = string.Empty;
                _TeamScore[j].ID = mID;
                _TeamScore[j].Score = 0;
                // TeamScoreData and TeamName grow together, two entries per game, so
                // TeamName.Count / 2 later gives the game count.
                mInfoData[mIndex].TeamScoreData.Add(_TeamScore[j]);
                mInfoData[mIndex].TeamName.Add(_TeamScore[j].TeamName);
            }
            mScoreID[mIndex]++;
        }
        yield break;
        #endregion
    }

    /// <summary>
    /// Entry point for round data. It records team entries, starts one item-building coroutine per
    /// round, lays out the sheets and takes the bet unit.
    /// </summary>
    public void Rcv_SportGameData(rSendRoundDataToGS[] vData)
    {

        if (mDataInfoList == null)
        {
            mDataInfoList = new List<OSportGameItemInfo>[3];
            for (int i = 0; i < mDataInfoList.Length; i++)
                mDataInfoList[i] = new List<OSportGameItemInfo>();
        }
        StartCoroutine(DataInit(vData));

        for (int i = 0; i < vData.Length; i++)
        {
            // Each CreateItem waits on later frames for its row to finish init, so rows are added
            // to mDataInfoList after this method returns.
            StartCoroutine(CreateItem((byte)GetBallKindIndex(vData[i].BallKind), vData[i]));
        }
        for (int i = 0; i < mTable.Length; i++)
            mTable[i].Reposition();

        // MoveSheet has no yield before its end, so sheet hiding and score-table selection happen
        // within this call, using whatever mDataInfoList holds at that moment.
        StartCoroutine(MoveSheet(vData));

        if (vData.Length != 0)
        {
            mUnit = vData[0].BetUnit;
        }
    }
    #endregion
    #region Update
    void Update_WebData()
    {
        // Counts down only while positive. Once the timer drops below zero it reloads to a full
        // interval and starts a poll.
        if (mCatchTimer > 0)
        {
            mCatchTimer -= Time.deltaTime;
            if (mCatchTimer < 0f)
            {
                mCatchTimer = Const_SportGame.UpdateWebData;

                // Polls web score data for table indices 0 and 1; each GetWebGameData runs as its
                // own coroutine.
                for(int i = 0; i < 2; i++)
                    StartCoroutine(GetWebGameData(i));
            }
        }
    }

    void Update_BuyMessage()
    {
        // The countdown runs only while the buy panel is visible.
        if (!mUI.Panel_Buy.activeSelf)
            return;

        if (mBuyTimer > 0)
            mBuyTimer -= Time.deltaTime;
        else
            mBuyTimer = Const_SportGame.UpdateBuyMessageTime;

        // Only the last ten seconds are written to the label, truncated to whole seconds. For
        // example, 7.6 shows as "7".
        if (mBuyTimer < 10f)       
            mLbl_BuyTimer.text = ((int)mBuyTimer).ToString();
    }

    protected override bool CheckIsInGame()
    {
        // Always false here, so the base-class in-game, action and coin-change checks never pass
        // for this game.
        return false;
    }

    protected override bool CheckCanAction()
    {
        return false;
    }

    protected override bool CheckCanChangeCoin()
    {
        return false;
    }

    /// <summary>
    /// Each frame after init: web score polling, then the buy countdown, then a timed odds request.
    /// </summary>
    protected override void Update()
    {
        if (!IsInitFinish)
            return;

        Update_WebData();
        Update_BuyMessage();

        if (CheckNeedUpdateTeamRate())
            Send_UpdateTeamRate();
    }
    #endregion
    #region Implement
    /// <summary>
    /// The base betting hooks below do nothing in this game; the bet message is sent from
    /// Rcv_BuyToServer.
    /// </summary>
    protected override void DoNewGame()
    {

    }

    protected override void DoBetTimeReciprocal()
    {

    }

    protected override void DoSendBetDelay()
    {

    }

    protected override void DoDealDisplay()
    {

    }

    protected override void DoChipUpdate()
    {

    }

    protected override void DoStageAction()
    {

    }

    protected override void DoClearBetData(object vValue = null)
    {

    }

    protected override void DoSetBeforeBetData()
    {

    }

    protected override void DoContinueBet(object vValue = null)
    {

    }

    protected override void DoChipBet(object vValue = null)
    {

    }

    public override void DoInto(object vValue = null)
    {

    }

    public override void DoChangeCoin(object vValue = null)
    {

    }

    public override void DoSetCoinData(object vValue = null)
    {

    }

    protected override void Send_Bet(object iObject = null)
    {

    }

    protected override void Send_ClearBet()
    {

    }

    protected override void Send_ContinueBet()
    {

    }

    protected override void Send_Quit()
    {

    }

    public override void Send_ChangeCoin()
    {

    }

    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {

    }

    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {

    }

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {

    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {

    }

    protected override void Free()
    {

    }
    #endregion
    #region Game
    /// <summary>
    /// Maps 11-19 to 0 and 21-29 to 1. Every other value, including 0, 10, 20 and 30-39, maps to 2.
    /// </summary>
    int GetBallKindIndex(byte vBallKind)
    {
        if (vBallKind >= 11 && vBallKind <= 19)
            return 0;
        else if (vBallKind >= 21 && vBallKind <= 29)
            return 1;
        else
            return 2;
    }

    /// <summary>
    /// For each ball kind index, checks whether the data has at least one open item. Sheets with
    /// none are hidden, marked closed, and the later sheets slide left to close the gap. It then
    /// hides every score table and shows the first one whose button is active.
    /// </summary>
    IEnumerator MoveSheet(rSendRoundDataToGS[] vData)
    {
        bool[] mIsExit = new bool[3];
        int mIndex = 0;

        for (int i = 0; i < mIsExit.Length; i++)
        {
            mIsExit[i] = false;
            // Every sheet starts open; the loop below closes the ones with no open items.
            mInfoData[i].IsOpen = true;
        }


        for (int i = 0; i < vData.Length; i++)
        {
            if (CheckNeedHideSheet(GetBallKindIndex(vData[i].BallKind)))
                continue;
            mIsExit[GetBallKindIndex(vData[i].BallKind)] = true;
        }

        for (int i = 0; i < mIsExit.Length; i++)
        {
            if (mIsExit[i])
                continue;

            mUI.Panel_Sheet[i].SetActive(false);
            mInfoData[i].IsOpen = false;

            // mIndex counts the sheets hidden so far. For example, if sheet 0 is hidden, panel 1
            // moves to SheetPos[0] and panel 2 to SheetPos[1].
            mIndex++;
            for (int j = i + 1; j < Const_SportGame.Max_SheetCount; j++)
            {
                mUI.Panel_Sheet[j].transform.localPosition = Const_SportGame.SheetPos[j - mIndex];
        
                // Whichever panel lands in the Basketball slot becomes the selected sheet.
                if (j - mIndex == (int)IsSheet.Basketball)
                    mUI.ChangeSheet(j);
            }
        }
        mIndex = 0;

        for (int i = 0; i < (int)IsScoreButton.Total; i++)
        {
            mInfoData[i].TableObj.SetActive(false);
        }

        // Shows the table of the first score button that is active, if any.
        for (int i = 0; i < (int)IsScoreButton.Total; i++)
        {
            if (mUI.Btn_Score[i].activeSelf)
            {
                ChangeScoreTable(i);
                break;
            }
        }
        yield break;
    }

    /// <summary>
    /// Returns true when every item in that sport's list is closed, and also when the list is
    /// empty.
    /// </summary>
    bool CheckNeedHideSheet(int vKind)
    {
        int mCount = mDataInfoList[vKind].Count;
        for (int i = 0; i < mDataInfoList[vKind].Count; i++)
        {
            if (mDataInfoList[vKind][i].Close)
                mCount--;
        }

        if (mCount == 0)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Takes object because it is also registered as the click callback of each score button, which
    /// passes the index boxed. It hides the previous table, shows and lays out the new one, resets
    /// the panel position and refreshes the overlay.
    /// </summary>
    public void ChangeScoreTable(object vObject)
    {
        mInfoData[mLastScoreIndex].TableObj.SetActive(false);
        int index = (int)vObject;
        mInfoData[index].TableObj.SetActive(true);
        mInfoData[index].Table.Reposition();
        mUI.ResetPanelPos();

        CheckShowScoreStage(index);
        mLastScoreIndex = index;
    }

    /// <summary>
    /// Returns early when the current sheet has no items or nothing is selected. Otherwise it
    /// clears the item stored at LastSelectSheet and LastSelect.
    /// </summary>
    public void ResetSelect()
    {
        if (mDataInfoList[mSheet].Count <= 0)
            return;

        if (mLastSelect < 0)
            return;

        mDataInfoList[mLastSelectSheet][mLastSelect].ResetSelect();
    }

    /// <summary>
    /// Scrapes scores and start times for one sport from the page at that sport's URL. It works by
    /// text search, not by parsing. An empty response leaves everything unchanged.
    /// </summary>
    IEnumerator CatchWebData(int vIndex)
    {
        WWW mWWW = new WWW(mInfoData[vIndex].URL);
        yield return mWWW;

        if (mWWW.text == string.Empty)
            yield break;

        string vWebstr = mWWW.text;
        int vFirstIndex = 0;
        int vLastIndex = 0;
        int vFindCount = 0;
        int vFindStartIndex = 0;

        string vKeyWord1 = "\"score\":";
        string vKeyWord2 = string.Empty;
        string vKeyWord3 = "\"competitionIdNext\":";

        string vTeamName = string.Empty;

        // One flag per game, true by default. The score pass clears a game's flag when its away
        // team's name is not found, so the time pass skips that game.
        bool[] vFindGameTime = new bool[mInfoData[vIndex].TeamName.Count / 2];
        for (int i = 0; i < vFindGameTime.Length; i++)
            vFindGameTime[i] = true;

        for (;;)
        {
            if (vFindCount >= mInfoData[vIndex].TeamName.Count)
                break;

            // Names in TeamName are long names, while the page uses short abbreviations, so each
            // is converted before searching.
            vTeamName = LongNameToShortName(mInfoData[vIndex].TeamName[vFindCount]);
            vKeyWord2 = ",\"abbreviation\":\"" + vTeamName;

            vLastIndex = vWebstr.IndexOf(vKeyWord2);
            if (vLastIndex == -1)
            {
                if (vFindCount % 2 == 1)
                    vFindGameTime[vFindCount / 2] = false;
                vFindCount += 1;
                continue;
            }

            // Looks for the nearest score key starting up to 300 characters before the team's
            // abbreviation. It then cuts from that key to FindScoreLenght characters past the
            // abbreviation.
            vFindStartIndex = vLastIndex - 300;
            vFirstIndex = vWebstr.IndexOf(vKeyWord1, vFindStartIndex);
            if (vLastIndex == 0 || vFirstIndex == 0)
                break;

            // 抓分數
            if (vLastIndex - vFindStartIndex + Const_SportGame.FindScoreLenght > 0)
            {
                string str = vWebstr.Substring(vFirstIndex, vLastIndex - vFirstIndex + Const_SportGame.FindScoreLenght);

                vLastIndex = str.IndexOf(vKeyWord3);
                vFirstIndex = str.IndexOf(vKeyWord1);

                if (vLastIndex - vKeyWord3.Length > 0)
                {
                    str = str.Substring(vFirstIndex + vKeyWord1.Length, vLastIndex - vKeyWord3.Length - 1);
                    // Strips everything but digits, so a fragment such as 102,"x leaves 102 for
                    // SetTeamScore.
                    str = Regex.Replace(str, "[^0-9]", string.Empty);
                    SetTeamScore(str.ToInt(), vTeamName, vIndex);
                }
                else
                {
                    str = str.Substring(vFirstIndex + vKeyWord1.Length, vKeyWord3.Length - vLastIndex - 1);
                    str = Regex.Replace(str, "[^0-9]", string.Empty);
                    SetTeamScore(str.ToInt(), vTeamName, vIndex);
                }
            }
            else
            {
                vFindCount += 1;
                continue;
            }
            vFindCount += 1;
        }



        // 獲得比賽時間
        vFindCount = 0;
        vFindStartIndex = 0;
        int findEnd = 0;

        // Time pass: pairs each summary key with a uid marker that follows within 40 characters
        // and reads the time text between them. vFindCount now counts games, not teams.
        vKeyWord1 = "{\"summary\":\"";
        vKeyWord2 = ",\"uid\":\"s:";
        vKeyWord3 = "uid";


        for (;;)
        {

            if (vFindCount >= mInfoData[vIndex].TeamName.Count / 2)
                break;

            if (!vFindGameTime[vFindCount])
            {
                vFindCount += 1;
                continue;
            }

            vFirstIndex = vWebstr.IndexOf(vKeyWord1, vFindStartIndex);
            vLastIndex = vWebstr.IndexOf(vKeyWord2, findEnd);

            if (vLastIndex == 0 || vFirstIndex == 0)
                break;

            // The summary key is too far before the marker, so the search restarts 40 characters
            // past it and tries again with the same game.
            if (vLastIndex - vFirstIndex > 40)
            {
                vFindStartIndex = vFirstIndex + 40;
                continue;
            }

            // The next summary search starts at this marker, and the next marker search starts 40
            // characters past it, so each game consumes one pair.
            vFindStartIndex = vLastIndex;
            findEnd = vLastIndex + 40;

            if (vLastIndex - vFindStartIndex + Const_SportGame.FindGameTimeLenght > 0)
            {
                string str = vWebstr.Substring(vFirstIndex, vLastIndex - vFirstIndex + Const_SportGame.FindGameTimeLenght);

                vLastIndex = str.IndexOf(vKeyWord3);
                vFirstIndex = str.IndexOf(vKeyWord1);

                if (vLastIndex - vKeyWord2.Length - 5 > 0)
                {
                    str = str.Substring(vFirstIndex + vKeyWord1.Length, vLastIndex - vKeyWord2.Length - 5);
                    // Longer strings are treated as timestamps. Capital letters become spaces, the
                    // hour at characters 11-12 is shifted by 8 and wrapped past 24, and text from
                    // character 11 on is kept after a label.
                    if (str.Length > 13)
                    {
                        str = Regex.Replace(str, "[A-Z]", " ");
                        char[] mTemp = new char[str.Length];
                        mTemp = str.ToCharArray();

                        string mChangeTimeStr = mTemp[11].ToString() + mTemp[12].ToString();
                        int mTime = mChangeTimeStr.ToInt();
                        // For example, hour 17 becomes 25 and wraps to 1, padded to "01"; hour 05
                        // becomes 13.
                        mTime += 8;
                        if (mTime >= 24)
                            mTime -= 24;


                        char[] mCastTime = new char[2];
                        mChangeTimeStr = mTime.ToString();
                        if (mChangeTimeStr.Length >= 2)
                            mCastTime = mChangeTimeStr.ToCharArray();
                        else
                        {
                            mCastTime[0] = '0';
                            mCastTime[1] = mChangeTimeStr[0];
                        }

                        mTemp[11] = mCastTime[0];
                        mTemp[12] = mCastTime[1];

                        str = "開賽時間 ";
                        for (int i = 11; i < mTemp.Length; i++)
                            str += mTemp[i].ToString();
                    }
                    SetTeamGameTime(str, vFindCount, vIndex);
                }
            }
            else
            {
                vFindCount += 1;
                continue;
            }
            vFindCount += 1;
        }
        // After both passes, copies the collected scores and times into the visible score items.
        SetScoreTable(vIndex);
    }

    /// <summary>
    /// Sets the score on the first record whose team's short name matches; later duplicates are
    /// left unchanged.
    /// </summary>
    void SetTeamScore(int vScore, string vTeamName, int vIndex)
    {
        for (int i = 0; i < mInfoData[vIndex].TeamScoreData.Count; i++)
        {
            if (LongNameToShortName(mInfoData[vIndex].TeamScoreData[i].TeamName) == vTeamName)
            {
                mInfoData[vIndex].TeamScoreData[i].Score = vScore;
                break;
            }
        }
    }

    /// <summary>
    /// vID is a game pair ID, so both the home and away records of that game receive the time.
    /// </summary>
    void SetTeamGameTime(string vTime, int vID, int vIndex)
    {
        for (int i = 0; i < mInfoData[vIndex].TeamScoreData.Count; i++)
        {
            if (mInfoData[vIndex].TeamScoreData[i].ID == vID)
            {
                mInfoData[vIndex].TeamScoreData[i].GameTime = vTime;
            }
        }
    }

    /// <summary>
    /// Copies each record's score into ScoreA or ScoreB of the score item with the same ID. Both
    /// records of a pair write GameTime, so the later one in the list wins.
    /// </summary>
    void SetScoreTable(int vIndex)
    {
        for (int i = 0; i < mInfoData[vIndex].TeamScoreData.Count; i++)
        {
            for (int j = 0; j < mInfoData[vIndex].ScoreData.Count; j++)
            {
                if (mInfoData[vIndex].ScoreData[j].ID == mInfoData[vIndex].TeamScoreData[i].ID)
                {
                    if (mInfoData[vIndex].TeamScoreData[i].IsATeam == (int)IsATeam.A)
                        mInfoData[vIndex].ScoreData[j].ScoreA = mInfoData[vIndex].TeamScoreData[i].Score.ToString();
                    else
                        mInfoData[vIndex].ScoreData[j].ScoreB = mInfoData[vIndex].TeamScoreData[i].Score.ToString();
                    mInfoData[vIndex].ScoreData[j].GameTime = mInfoData[vIndex].TeamScoreData[i].GameTime;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Instantiates one item row under the sport's table and starts it with the number of bet kinds
    /// whose first team rate is non-zero. It waits frame by frame until the item reports IsFinsh,
    /// then fills it in and registers it.
    /// </summary>
    IEnumerator CreateItem(byte vKind, rSendRoundDataToGS vData)
    {
        GameObject mItem = (GameObject)Instantiate(mUI.GameItem);
        mItem.transform.parent = mTable[vKind].transform;
        mItem.transform.localPosition = Vector3.zero;
        mItem.transform.localScale = Vector3.one;

        int mCount = 0;
        for (int i = 0; i < vData.BetKind.BetKind.Length; i++)        
            if (vData.BetKind.BetKind[i].TeamData[0].Rate != 0)
                mCount++;            

        OSportGameItemInfo mInfo = mItem.AddComponent<OSportGameItemInfo>();
        mInfo.Table = mTable[vKind];
        mInfo.ActID = vData.ActID;
        mInfo.StatusKind = vData.StatusKind;
        mInfo.BallKind = vData.BallKind;
        mInfo.init(mCount);

        while (!mInfo.IsFinsh)
        {
            yield return new WaitForEndOfFrame();
        }
        
        mInfo.Team0 = ShortNameToLongName(vData.HTeam,vData.BallKind);
        mInfo.Team1 = ShortNameToLongName(vData.VTeam,vData.BallKind);
        mInfo.SetItem(vData);
        // The ID and object name are the list position at the time of adding. Concurrent
        // CreateItem coroutines therefore number rows in the order they finish init, not in data
        // order.
        mInfo.ID = mDataInfoList[vKind].Count;
        mItem.name = mDataInfoList[vKind].Count.ToString();
        mDataInfoList[vKind].Add(mInfo);
        mInfo.DayTime = vData.StartTime;
        mTable[vKind].Reposition();
        // Rows start hidden; nothing in this class shows them directly.
        mInfo.HideItem();

        yield break;
    }

    /// <summary>
    /// Creates the score item for game pair vSetID. It fills the team names and time from the two
    /// records with that ID and adds the item to ScoreData before waiting for it to report Finish.
    /// </summary>
    IEnumerator CreateScoreItem(int vIndex, int vSetID)
    {
        GameObject mItem = (GameObject)Instantiate(mUI.ScoreItem);
        mItem.transform.parent = mInfoData[vIndex].TableObj.transform;
        mItem.transform.localPosition = Vector3.zero;
        mItem.transform.localScale = Vector3.one;
        mItem.name = vSetID.ToString();

        OUISportGameScoredata mData = mItem.AddComponent<OUISportGameScoredata>();
        mData.ID = vSetID;

        // Lays out two games per row: even IDs at x = -200, odd IDs at x = 200, rows 145 apart
        // from y = -85. For example, ID 3 is placed at (200, -230).
        int mSingle = vSetID % 2;
        int zIndex = vSetID / 2;

        if (mSingle == 0)
        {
            mItem.transform.localPosition = new Vector3(-200f, -85 - 145 * zIndex, 0);
        }
        else
        {
            mItem.transform.localPosition = new Vector3(200f, -85 - 145 * zIndex, 0);
        }
        for (int i = 0; i < mInfoData[vIndex].TeamScoreData.Count; i++)
        {
            if (mInfoData[vIndex].TeamScoreData[i].ID == vSetID)
            {
                if (mInfoData[vIndex].TeamScoreData[i].IsATeam == (int)IsATeam.A)
                    mData.TeamA = mInfoData[vIndex].TeamScoreData[i].TeamName;
                else
                    mData.TeamB = mInfoData[vIndex].TeamScoreData[i].TeamName;
                mData.GameTime = mInfoData[vIndex].TeamScoreData[i].GameTime;
            }
        }
        mInfoData[vIndex].ScoreData.Add(mData);

        while (!mData.Finish)
            yield return new WaitForEndOfFrame();
        yield break;
    }

    /// <summary>
    /// Finds the long name by sport kind and team number. It returns an empty string when no
    /// TeamData entry matches.
    /// </summary>
    string ShortNameToLongName(byte vName, int vKind)
    {
        string str = string.Empty;
        for (int i = 0; i < mUI.TeamData.Length; i++)
        {
            if (mUI.TeamData[i].Kind != vKind)
                continue;

            if (mUI.TeamData[i].Number == vName)
            {
                str = mUI.TeamData[i].LongName;
                break;
            }
        }
        return str;
    }

    /// <summary>
    /// Searches all TeamData regardless of kind and returns the first ShortName match. It returns
    /// the input unchanged when none matches.
    /// </summary>
    string LongNameToShortName(string vName)
    {
        string str = vName;
        for (int i = 0; i < mUI.TeamData.Length; i++)
        {
            if (mUI.TeamData[i].LongName == vName)
            {
                str = mUI.TeamData[i].ShortName;
                break;
            }
        }
        return str;
    }

    /// <summary>
    /// Reverse of the table index mapping: 0, 1 and 2 give 11, 21 and 31; anything else gives 0.
    /// </summary>
    byte ByteToKind(byte vKind)
    {
        if (vKind == 0)
            return 11;
        if (vKind == 1)
            return 21;
        if (vKind == 2)
            return 31;
        return 0;
    }
    #endregion
    #region Button
    /// <summary>
    /// No bounds check, so vSheetIndex must be 0..3.
    /// </summary>
    void SetSheet(int vSheetIndex)
    {
        mSheet = vSheetIndex;
        mTable[vSheetIndex].Reposition();
    }
    #endregion
    #region Rcv_BuyInfoData

    /// <summary>
    /// Pushes mBuyInfo into the buy panel labels and sets mReapper so a waiting buy can continue.
    /// SelectIndex is 1-based, since it picks ShinePos[SelectIndex - 1].
    /// </summary>
    public void SetBuyData()
    {
        mBuyItem.TeamA.text = mBuyInfo.HTeam;
        mBuyItem.TeamB.text = mBuyInfo.VTeam;
        mBuyItem.TypePlayA.text = mBuyInfo.Rate0.ToString();
        mBuyItem.TypePlayB.text = mBuyInfo.Rate1.ToString();
        // Odds are cut, not rounded, to three decimals by GetRate before formatting.
        mBuyItem.Odds0.text = GetRate(mBuyInfo.Odds0).ToString("0.000");
        mBuyItem.Odds1.text = GetRate(mBuyInfo.Odds1).ToString("0.000");
        mBuyItem.DateTime.text = mBuyInfo.StartTime;
        mBuyItem.Shine.transform.localPosition = Const_SportGame.ShinePos[mBuyInfo.SelectIndex - 1];

        mReapper = true;
    }

    /// <summary>
    /// True only when both odds match exactly as doubles and both handicap strings match mBuyInfo.
    /// </summary>
    bool CheckRateLet(double vRate0, double vRate1, string vLet0, string vLet1)
    {
        if (vRate0 != mBuyInfo.Odds0)
            return false;

        if (vRate1 != mBuyInfo.Odds1)
            return false;

        if (vLet0 != mBuyInfo.Rate0)
            return false;

        if (vLet1 != mBuyInfo.Rate1)
            return false;

        return true;
    }

    /// <summary>
    /// Snapshots the odds and handicaps, requests a refresh and waits until mReapper is set again.
    /// It then sends the bet only if nothing changed; otherwise it shows a bubble message and
    /// clears the UI's Bet flag.
    /// </summary>
    public IEnumerator Rcv_BuyToServer()
    {
        mReapper = false;
        double vRate0 = mBuyInfo.Odds0;
        double vRate1 = mBuyInfo.Odds1;
        string vLet0 = mBuyInfo.Rate0;
        string vLet1 = mBuyInfo.Rate1;

        // mReapper was cleared above, so the loop below cannot end before a later SetBuyData or
        // Rcv_UpdateTeamRate call.
        Send_UpdateTeamRate();

        while (!mReapper)
            yield return new WaitForEndOfFrame();
        if (!CheckRateLet(vRate0, vRate1, vLet0, vLet1))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_SportGame.BuyError[4], "[FFFF00]", 1f);
            mUI.SportGameBuy.Bet = false;
            yield break;
        }


        // The write order sets the message layout: ActID int, SelectIndex byte, Kind byte,
        // BetMoney int.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(mBuyInfo.ActID);
        vMsg.WriteByte(mBuyInfo.SelectIndex);
        vMsg.WriteByte(mBuyInfo.Kind);
        vMsg.WriteInt(mBuyInfo.BetMoney);

        GameInfo.NetMgr.SendMessage((byte)ENe.RoomProID, (byte)ENe.Bet, vMsg);
    }

    /// <summary>
    /// Fetches JSON scores for table vIndex. The Kind parameter is vIndex + 1, and the Hash
    /// parameter is ToMD5 of that kind, the player ID and a fixed suffix.
    /// </summary>
    IEnumerator GetWebGameData(int vIndex)
    {
        TResObject mObject = new TResObject();
        string mHash = (vIndex + 1).ToString() + GameInfo.RoleMgr.PlayerID + "HASH_SALT_PLACEHOLDER";
        string mPath = string.Format(
            "http://{0}/DC_Slot/NBA.aspx?Kind={1}&PlayerID={2}&Hash={3}", 
            GameInfo.GameMgr.GetWebServerIP(),                        
            (vIndex + 1).ToString(),
            GameInfo.RoleMgr.PlayerID, 
            mHash.ToMD5());

        // Waits for the post to finish; the request runs on CoroutineMgr, not on this component.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(mPath, mObject));
        if (!mObject.IsErr)
        {
            rWebNBAPacket vData = Tools.DeserializeObject<rWebNBAPacket>(mObject.Text);
            // Scores are applied only when the packet's result code is 0. The steps after this run
            // on error as well.
            if (vData.Result.Result == 0)
            {
                SetScore(vData.NBA, vIndex);
            }

        }

        // Sorting and score-item creation happen at most once per sport, on the first poll whose
        // first record already has a game time.
        if (!mSortScore[vIndex])
            SortScorePlace(vIndex);

        SetScoreButton();

        mObject.Dispose();
        mObject = null;
    }

    /// <summary>
    /// Runs its body once. It wires every score button to ChangeScoreTable with its index and
    /// enables buttons for sports that have team records. Each sport without records shifts the
    /// later buttons one slot left in ScoreButtonPos.
    /// </summary>
    void SetScoreButton()
    {
        if (mSetScoreButton)
            return;

        bool[] mCheck = new bool[3];
        int mIndex = 0;

        for (int i = 0; i < (int)IsScoreButton.Total;i++)
        {
            mCheck[i] = true;
            if (mInfoData[i].TeamScoreData.Count == 0)
            {
                mCheck[i] = false;
            }
        }

        for (int i = 0; i < (int)IsScoreButton.Total;i++)
        {
            mUI.OnUIClick(mUI.Btn_Score[i], new OnUIClickEvent(ChangeScoreTable), i);
            if (!mCheck[i])
            {
                mIndex++;
                for(int j = i + 1;j<(int)IsScoreButton.Total;j++)
                {
                    mUI.Btn_Score[j].transform.localPosition = Const_SportGame.ScoreButtonPos[j - mIndex];
                }
            }
            else
            {
                mUI.Btn_Score[i].SetActive(true);
            }
        }
        mSetScoreButton = true;
    }

    /// <summary>
    /// First pass: for each web entry, updates the records whose short name equals TeamA_Name or
    /// TeamB_Name with that side's score and resolved time. Second pass: copies each record into
    /// the score item that lists it as team A or team B.
    /// </summary>
    void SetScore(rWebNBAData[] vData, int vIndex)
    {
        for (int i = 0; i < vData.Length; i++)
        {
            for (int j = 0; j < mInfoData[vIndex].TeamScoreData.Count; j++)
            {
                if (vData[i].TeamA_Name == LongNameToShortName(mInfoData[vIndex].TeamScoreData[j].TeamName))
                {
                    mInfoData[vIndex].TeamScoreData[j].Score = vData[i].TeamA_Score;
                    mInfoData[vIndex].TeamScoreData[j].GameTime = CheckGameTime(vData[i].Desc, vData[i].TeamA_Name, vIndex);
                }
                if (vData[i].TeamB_Name == LongNameToShortName(mInfoData[vIndex].TeamScoreData[j].TeamName))
                {
                    mInfoData[vIndex].TeamScoreData[j].Score = vData[i].TeamB_Score;
                    mInfoData[vIndex].TeamScoreData[j].GameTime = CheckGameTime(vData[i].Desc, vData[i].TeamB_Name, vIndex);
                }
            }
        }

        for (int i = 0; i < mInfoData[vIndex].TeamScoreData.Count; i++)
        {
            for (int j = 0; j < mInfoData[vIndex].ScoreData.Count; j++)
            {
                if (mInfoData[vIndex].ScoreData[j].GetTeamAName() == mInfoData[vIndex].TeamScoreData[i].TeamName)
                {
                    mInfoData[vIndex].ScoreData[j].ScoreA = mInfoData[vIndex].TeamScoreData[i].Score.ToString();
                    mInfoData[vIndex].ScoreData[j].GameTime = mInfoData[vIndex].TeamScoreData[i].GameTime;
                    break;
                }
                else if (mInfoData[vIndex].ScoreData[j].GetTeamBName() == mInfoData[vIndex].TeamScoreData[i].TeamName)
                {
                    mInfoData[vIndex].ScoreData[j].ScoreB = mInfoData[vIndex].TeamScoreData[i].Score.ToString();
                    mInfoData[vIndex].ScoreData[j].GameTime = mInfoData[vIndex].TeamScoreData[i].GameTime;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Counts down each frame and returns true once per UpdateRateTime when it runs out, reloading
    /// the timer at the same moment.
    /// </summary>
    bool CheckNeedUpdateTeamRate()
    {
        if (mUpdateRateTimer > 0)
        {
            mUpdateRateTimer -= Time.deltaTime;
            return false;
        }

        mUpdateRateTimer = Const_SportGame.UpdateRateTime;
        return true;
    }

    /// <summary>
    /// Sends an empty RoundData request; Rcv_UpdateTeamRate applies round data and sets mReapper.
    /// </summary>
    public void Send_UpdateTeamRate()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)ENe.RoomProID, (byte)ENg.RoundData, vMsg);
    }

    /// <summary>
    /// Refreshes every listed item whose ActID matches a record. If a record is the pending buy's
    /// event, it also recomputes the buy odds and handicap text and refreshes the panel.
    /// </summary>
    public void Rcv_UpdateTeamRate(rSendRoundDataToGS[] vData)
    {
        for (int i = 0; i < vData.Length; i++)
        {
            int mKind = vData[i].BallKind;
            // Same ball kind ranges as DataInit, turning BallKind into a list index.
            if (mKind > 10 && mKind < 20) { mKind = 0; }
            else if (mKind > 20 && mKind < 30) { mKind = 1; }
            else if (mKind > 30 && mKind < 40) { mKind = 2; }

            for (int j = 0; j < mDataInfoList[mKind].Count; j++)
            {
                if (vData[i].ActID == mDataInfoList[mKind][j].ActID)
                {
                    mDataInfoList[mKind][j].UpdateData(vData[i]);
                }
            }

            if (vData[i].ActID == mBuyInfo.ActID)
            {
                int vIndex = GetDataIndex(vData[i]);
                mBuyInfo.Odds0 = vData[i].BetKind.BetKind[vIndex].TeamData[(int)BetIndex.PlayerA].Rate;
                mBuyInfo.Odds1 = vData[i].BetKind.BetKind[vIndex].TeamData[(int)BetIndex.PlayerB].Rate;

                mBuyInfo.Rate0 = GetLet(vData[i].BetKind.BetKind[vIndex].Let, mBuyInfo.Kind, (int)BetIndex.PlayerA);
                mBuyInfo.Rate1 = GetLet(vData[i].BetKind.BetKind[vIndex].Let, mBuyInfo.Kind, (int)BetIndex.PlayerB);
                SetBuyData();
            }

        }

        // Set even when no record matched the buy, so a waiting Rcv_BuyToServer always resumes
        // after this call.
        mReapper = true;
    }

    /// <summary>
    /// Returns the first bet kind whose PlayKind equals the buy's Kind, or 0 when none matches.
    /// </summary>
    int GetDataIndex(rSendRoundDataToGS vData)
    {
        int vIndex = 0;

        for (int i = 0; i < vData.BetKind.BetKind.Length; i++)
        {
            if (mBuyInfo.Kind == vData.BetKind.BetKind[i].PlayKind)
            {
                vIndex = i;
                break;
            }
        }
        return vIndex;
    }

    /// <summary>
    /// Truncates toward negative infinity at three decimals. For example, 1.9876 becomes 1987.6,
    /// then 1987, then 1.987.
    /// </summary>
    double GetRate(double vRate)
    {
        vRate *= 1000d;
        vRate = Math.Floor(vRate); //無條件捨去小數點後的數值。
        return vRate / 1000d;
    }

    /// <summary>
    /// "Postponed" in either case becomes "Delay". An empty description, or one longer than 13
    /// characters, is replaced by the start time of the first listed item with that team. Anything
    /// else is returned as given.
    /// </summary>
    string CheckGameTime(string vTime,string vTeamName, int vIndex)
    {
        if (vTime == "Postponed" || vTime == "postponed")
            return "Delay";

        if (vTime.Length > 13 || vTime == string.Empty)
        {
            for (int i = 0; i < mDataInfoList[vIndex].Count; i++)
            {
                if (LongNameToShortName(mDataInfoList[vIndex][i].Team0) == vTeamName ||
                    LongNameToShortName(mDataInfoList[vIndex][i].Team1) == vTeamName)
                {
                    vTime = mDataInfoList[vIndex][i].GetStartTime();
                    break;
                }
            }
        }

        return vTime;
    }

    /// <summary>
    /// Builds the handicap label for one side; an unknown play kind gives an empty string.
    /// </summary>
    public string GetLet(double vLet, byte vPlayerKind, int vIndex)
    {
        string vStr = string.Empty;
        string vGetlet = vLet.ToString();

        switch ((BetPlayerKind)vPlayerKind)
        {
            // Handicap kinds show the home value and negate it for the away side, adding '+' when
            // positive. With vLet -1.5, home shows -1.5 and away shows +1.5.
            case BetPlayerKind.IsLet:
                if (vIndex == (int)BetIndex.PlayerA)
                {
                    if (vLet > 0) { vGetlet = "+" + vLet; }
                    vStr = "主 ( " + vGetlet + " )";
                }
                else
                {
                    vLet = -vLet;
                    if (vLet > 0) { vGetlet = "+" + vLet; }
                    else { vGetlet = vLet.ToString(); }
                    vStr = "客 ( " + vGetlet + " )";
                }
                break;

            // Over/under kinds show the same raw value for both sides, each with its own prefix
            // label.
            case BetPlayerKind.IsHide:
                if (vIndex == (int)BetIndex.PlayerA)
                {
                    vStr = "大 ( " + vGetlet + " )";
                }
                else
                {
                    vStr = "小 ( " + vGetlet + " )";
                }
                break;

            // Same formatting as IsLet.
            case BetPlayerKind.HalfLet:
                if (vIndex == (int)BetIndex.PlayerA)
                {
                    if (vLet > 0) { vGetlet = "+" + vLet; }
                    vStr = "主 ( " + vGetlet + " )";
                }
                else
                {
                    vLet = -vLet;
                    if (vLet > 0) { vGetlet = "+" + vLet; }
                    else { vGetlet = vLet.ToString(); }
                    vStr = "客 ( " + vGetlet + " )";
                }
                break;

            // Same formatting as IsHide.
            case BetPlayerKind.HalfHide:
                if (vIndex == (int)BetIndex.PlayerA)
                {
                    vStr = "大 ( " + vGetlet + " )";
                }
                else
                {
                    vStr = "小 ( " + vGetlet + " )";
                }
                break;
        }
        return vStr;
    }

    /// <summary>
    /// Reorders one sport's team records by game time, renumbers them into pairs, creates one score
    /// item per game and marks the sport as sorted. It does nothing while there are no records or
    /// the first record has no time yet.
    /// </summary>
    void SortScorePlace(int vIndex)
    {
        if (mInfoData[vIndex].TeamScoreData.Count <= 0)
            return;

        if (mInfoData[vIndex].TeamScoreData[0].GameTime == string.Empty)
            return;


        rSportGameTeamScore[] mCheckData = new rSportGameTeamScore[mInfoData[vIndex].TeamScoreData.Count];

        rSportGameTeamScore mData = new rSportGameTeamScore();

        for (int i = 0; i < mInfoData[vIndex].TeamScoreData.Count; i++)
        {
            mCheckData[i] = mInfoData[vIndex].TeamScoreData[i];
        }
        mInfoData[vIndex].TeamScoreData.Clear();

        // From the last record down, swaps it with the first earlier record that CheckCanMove says
        // it should precede; each i makes at most one swap.
        for (int i = mCheckData.Length - 1; i > 0; i--)
        {
            for (int j = 0; j < i; j++)
            {
                if (CheckCanMove(mCheckData[i].GameTime, mCheckData[j].GameTime))
                {
                    mData = mCheckData[j];
                    mCheckData[j] = mCheckData[i];
                    mCheckData[i] = mData;
                    break;
                }
            }
        }

        int mcheckIndex = 0;
        for (int i = 0; i < mCheckData.Length; i++)
        {
            // Renumbers by position, two per game, so positions 0,1 get ID 0 and 2,3 get ID 1,
            // matching CreateScoreItem's layout.
            mCheckData[i].ID = mcheckIndex / 2;
            mInfoData[vIndex].TeamScoreData.Add(mCheckData[i]);
            mcheckIndex += 1;
        }

        for (int i = 0; i < mInfoData[vIndex].TeamName.Count / 2; i++)
        {
            StartCoroutine(CreateScoreItem(vIndex, i));
        }

        mInfoData[vIndex].Table.Reposition();
        mSortScore[vIndex] = true;
        CheckShowScoreStage(vIndex);
        CheckScoreInit();
    }

    /// <summary>
    /// True when vTime0 should come before vTime1. Equal strings never swap, and a vTime1 that is
    /// neither "Final" nor a parseable date never swaps. A vTime0 that is neither (such as "Delay")
    /// moves ahead, and a "Final" vTime0 moves ahead of a parseable vTime1.
    /// </summary>
    bool CheckCanMove(string vTime0, string vTime1)
    {
        if (vTime0 == vTime1)
            return false;

        if (vTime1.IndexOf("Final") < 0 &&
            !DateTime.TryParse(vTime1, out mCheckTime))
            return false;

        int EixtFinal = vTime0.IndexOf("Final");
        if (vTime0.IndexOf("Final") < 0 &&
            !DateTime.TryParse(vTime0, out mCheckTime))
           return true;

        if (vTime0.IndexOf("Final") >= 0 &&
            DateTime.TryParse(vTime1, out mCheckTime))
            return true;

        return false;
    }

    /// <summary>
    /// True if any score button is active.
    /// </summary>
    public bool CheckHaveScoreButton()
    {
        for (int i = 0; i < mUI.Btn_Score.Length; i++)
        {
            if (mUI.Btn_Score[i].activeSelf)
                return true;
        }
        return false;
    }

    void SetPlayerCoin(int vPlayerCoin)
    {
        PlayerMoney = vPlayerCoin;
        mPlayerCoin = vPlayerCoin;
        mUI.Lbl_PlayerMoney.text = "可下注金幣 : " + mPlayerCoin.ToString();
    }

    /// <summary>
    /// The four cases cover every combination. Records not yet sorted show loading, no records show
    /// no-games, and sorted records hide both overlays.
    /// </summary>
    void CheckShowScoreStage(int vIndex)
    {
        if (!mSortScore[vIndex] && mInfoData[vIndex].TeamScoreData.Count > 0)
            SetScoreStage((int)IsShowGameScore.IsLoading);
        if (mSortScore[vIndex] && mInfoData[vIndex].TeamScoreData.Count == 0)
            SetScoreStage((int)IsShowGameScore.NoGames);
        if (!mSortScore[vIndex] && mInfoData[vIndex].TeamScoreData.Count == 0)
            SetScoreStage((int)IsShowGameScore.NoGames);
        if (mSortScore[vIndex] && mInfoData[vIndex].TeamScoreData.Count > 0)
            SetScoreStage((int)IsShowGameScore.HaveGames);
    }

    /// <summary>
    /// Shows at most one of the loading and no-games overlays; HaveGames hides both.
    /// </summary>
    void SetScoreStage(int vKind)
    {
        switch (vKind)
        {
            case (int)IsShowGameScore.IsLoading:
                mUI.Loading.SetActive(true);

                if (mUI.NoGame.activeSelf)
                    mUI.NoGame.SetActive(false);
                break;
            case (int)IsShowGameScore.NoGames:
                mUI.NoGame.SetActive(true);

                if (mUI.Loading.activeSelf)
                    mUI.Loading.SetActive(false);
                break;
            case (int)IsShowGameScore.HaveGames:

                if (mUI.NoGame.activeSelf)
                    mUI.NoGame.SetActive(false);

                if (mUI.Loading.activeSelf)
                    mUI.Loading.SetActive(false);

                break;
        }
    }

    /// <summary>
    /// Opens a default score table once. The first sport with records, in the order basketball,
    /// soccer, baseball, is chosen. If that sport is not sorted yet, nothing happens and a later
    /// call retries; the check does not fall through to the next sport.
    /// </summary>
    void CheckScoreInit()
    {
        if (mScoreInitFinish)
            return;

        if (mInfoData[(int)IsScoreButton.Basketball].TeamScoreData.Count > 0)
        {
            if (mSortScore[(int)IsScoreButton.Basketball])
            {
                ChangeScoreTable((int)IsScoreButton.Basketball);
                mScoreInitFinish = true;
            }
        }
        else if (mInfoData[(int)IsScoreButton.Soccer].TeamScoreData.Count > 0)
        {
            if (mSortScore[(int)IsScoreButton.Soccer])
            {
                ChangeScoreTable((int)IsScoreButton.Soccer);
                mScoreInitFinish = true;
            }
        }
        else if (mInfoData[(int)IsScoreButton.Baseball].TeamScoreData.Count > 0)
        {
            if (mSortScore[(int)IsScoreButton.Baseball])
            {
                ChangeScoreTable((int)IsScoreButton.Baseball);
                mScoreInitFinish = true;
            }
        }
    }
    #endregion
}
