/*
 * Builds and drives the sports-betting screen. BuildUI loads the panel bundle, caches its child
 * objects, and attaches the OSportGame, OUISportGameBuy and OUISportGameSaveList components. It
 * then waits for OSportGame to finish its own setup before clearing the loading screen. Tab clicks
 * go through ChangeSheet and the save tab goes through Button_Save; both share mLastSheet to know
 * which table or save panel to hide next. Button_Enter opens the buy panel after checking the
 * selection and coin, and Rcv_Data parses server round data into rSendRoundDataToGS records for
 * OSportGame, either as a full load or as a rate refresh.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;
using Newtonsoft.Json;

#endregion

public class TUI_SportGame : TUI_Base
{
    #region Declaration

    /// <summary>
    /// Set only at the end of BuildUI, after OSportGame reports that it has initialized; other code
    /// reads it through InitFinish.
    /// </summary>
    private bool mInitFinish;
    /// <summary>
    /// Index of the table tab currently shown, or -1 while the save view is shown; it starts at 0,
    /// which matches BuildUI leaving only table 0 active.
    /// </summary>
    private int mLastSheet;
    private GameObject mPanel_SportGame;
    /// <summary>
    /// Holds Max_SheetCount tab roots, while mSelcetSheet and mPanel_Table hold SheetCount entries
    /// each.
    /// </summary>
    private GameObject[] mPanel_Sheet;
    private GameObject[] mPanel_Table;
    private GameObject[] mBtn_Score;
    private GameObject mPlayerCoin;
    private GameObject mGameItem;
    private GameObject mScoreItem;
    private GameObject mSaveItem;
    private GameObject mBtn_Enter;
    private GameObject mPanel_Buy;
    private GameObject mPanel_ScoreButton;
    private GameObject mPanel_Save;
    private GameObject mPanel_SaveBG;
    private GameObject mLoading;
    private GameObject mNoGame;
    private UIPanel mPanel_GameTable;
    private OSportGame mSportGame;
    private OUISportGameBuy mSportGameBuy;
    private OUISportGameSaveList mSaveList;
    private UISprite[] mSelcetSheet;
    private UISprite mBtn_Save;
    private UILabel[] mScoreButtonName;
    private UILabel mLbl_PlayerCoin;
    /// <summary>
    /// Copy of every row of the team data table, filled in DataMgr index order during BuildUI.
    /// </summary>
    private rSportGameTeam[] mTeamData;

    #endregion


    /// <summary>
    /// [宣告] 建構子
    /// </summary>
    public TUI_SportGame(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_SportGame = null;
        mSportGame = null;
        mGameItem = null;
        mTeamData = null;
        mSelcetSheet = null;
        mPanel_Table = null;
        mPanel_GameTable = null;
        mPanel_Buy = null;
        mSportGameBuy = null;
        mBtn_Enter = null;
        mScoreItem = null;
        mBtn_Score = null;
        mPanel_ScoreButton = null;
        mScoreButtonName = null;
        mPanel_Save = null;
        mSaveItem = null;
        mSaveList = null;
        mBtn_Save = null;
        mLoading = null;
        mPanel_SaveBG = null;
        mPlayerCoin = null;
        mNoGame = null;
        mLbl_PlayerCoin = null;
    }

    #region 外部取用 訊息

    public bool InitFinish
    {
        get { return mInitFinish; }
    }

    public OSportGame SportGame
    {
        get { return mSportGame; }
    }

    public OUISportGameBuy SportGameBuy
    {
        get { return mSportGameBuy; }
    }

    public GameObject GameItem
    {
        get { return mGameItem; }
    }

    public GameObject ScoreItem
    {
        get { return mScoreItem; }
    }

    public GameObject SaveItem
    {
        get { return mSaveItem; }
    }

    public GameObject Panel_Buy
    {
        get { return mPanel_Buy; }
    }

    public GameObject[] Panel_Sheet
    {
        get { return mPanel_Sheet; }
    }

    public rSportGameTeam[] TeamData
    {
        get { return mTeamData; }
    }

    public GameObject[] Btn_Score
    {
        get { return mBtn_Score; }
    }

    public GameObject Loading
    {
        get { return mLoading; }
    }

    public GameObject NoGame
    {
        get { return mNoGame; }
    }

    public UILabel[] ScoreButtonName
    {
        get { return mScoreButtonName; }
    }

    public UILabel Lbl_PlayerMoney
    {
        get { return mLbl_PlayerCoin; }
    }

    #endregion

    /// <summary>
    ///     [關閉] UI
    /// </summary>
    public override void CloseUI()
    {
        // Drops cached references before the base class tears the UI down; mTeamData and
        // mPanel_Sheet keep their arrays until the next BuildUI overwrites them.
        mPanel_SportGame = null;
        mSportGame = null;
        mGameItem = null;
        mSelcetSheet = null;
        mPanel_Table = null;
        mPanel_GameTable = null;
        mPanel_Buy = null;
        mSportGameBuy = null;
        mBtn_Enter = null;
        mScoreItem = null;
        mPanel_ScoreButton = null;
        mBtn_Score = null;
        mScoreButtonName = null;
        mPanel_Save = null;
        mSaveItem = null;
        mSaveList = null;
        mBtn_Save = null;
        mLoading = null;
        mPanel_SaveBG = null;
        mPlayerCoin = null;
        mNoGame = null;
        mLbl_PlayerCoin = null;
        base.CloseUI();
    }

    /// <summary>
    ///     [初始化] UI
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        // Receives the object loaded from the bundle and is disposed only after all setup has
        // finished.
        TResObject vObject = new TResObject();

        //1.產生鎖定背景
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

        //2.顯示Loading畫面
        string vPath = string.Empty;
        mUIMgr.ShowLoading(mShell);

        // Bundle folder under persistent data, localized through GameInfo.LangPath.
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/SportGame/UIs/Panels/";

        yield return
            GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_SportGame", vObject, true));


        mPanel_SportGame = vObject.Obj as GameObject;
        if (mPanel_SportGame != null)
        {
            //1.放到UI相對應的骨架之下
            AddToBone(mPanel_SportGame, string.Empty, eBone.Orginal);
            mPanel_SportGame.transform.localPosition = new Vector3(-20f, 0, 0);

            // Init
            mSelcetSheet = new UISprite[Const_SportGame.SheetCount];
            mPanel_Table = new GameObject[Const_SportGame.SheetCount];
            mPanel_Sheet = new GameObject[Const_SportGame.Max_SheetCount];
            mBtn_Score = new GameObject[Const_SportGame.ScoreTableCount];
            mScoreButtonName = new UILabel[Const_SportGame.ScoreTableCount];
            mPanel_Buy = FindChild("Panel_SportGame/GameContainer/Panel_Buy");
            mPanel_Save = FindChild("Panel_SportGame/GameContainer/Panel_Save");
            mBtn_Enter = FindChild("Panel_SportGame/GameContainer/Button_Enter");
            // The save tab is Item5, and its background sprite is tracked apart from the table
            // tabs.
            mBtn_Save = FindChild("Panel_SportGame/InfoContainer/SelectItem/Item5/Background").GetComponent<UISprite>();
            mPanel_ScoreButton = FindChild("Panel_SportGame/InfoContainer/ScoreButton");
            mLoading = FindChild("Panel_SportGame/GameContainer/GameTable/Table3/Loading");
            mNoGame = FindChild("Panel_SportGame/GameContainer/GameTable/Table3/NoGame");
            mPanel_SaveBG = FindChild("Panel_SportGame/GameContainer/SaveBG");
            mPlayerCoin = FindChild("Panel_SportGame/InfoContainer/PlayerCoin");
            mPanel_GameTable =
                FindChild("Panel_SportGame/GameContainer/GameTable").GetComponent<UIPanel>();
            mGameItem = FindChild("Panel_SportGame/ItemContainer/GameItem");
            mScoreItem = FindChild("Panel_SportGame/ItemContainer/ScoreItem");
            // The save list component lives on Panel_Save and clones its rows from the SaveItem
            // template.
            mSaveList = FindChild("Panel_SportGame/GameContainer/Panel_Save")
                .AddComponent<OUISportGameSaveList>();
            mSaveList.Item = FindChild("Panel_SportGame/ItemContainer/SaveItem");
            mLbl_PlayerCoin = FindChild("Panel_SportGame/InfoContainer/PlayerCoin/Money").GetComponent<UILabel>();
            // --------

            for (int i = 0; i < Const_SportGame.Max_SheetCount; i++)
            {
                mPanel_Sheet[i] = FindChild("Panel_SportGame/InfoContainer/SelectItem/Item" + i);
            }

            //比分按鈕
            for (int i = 0; i < Const_SportGame.ScoreTableCount; i++)
            {
                mBtn_Score[i] = FindChild("Panel_SportGame/InfoContainer/ScoreButton/Button" + i);
                // Each score button's Label child is cached so it can be renamed later, and the
                // buttons start hidden.
                mScoreButtonName[i] = mBtn_Score[i].transform.FindChild("Label").GetComponent<UILabel>();
                mBtn_Score[i].SetActive(false);
            }

            // Team rows are copied by index, so the array's count and order match the data table.
            mTeamData = new rSportGameTeam[GameInfo.DataMgr.Data_SportGameTeam.GetCount()];

            for (int i = 0; i < GameInfo.DataMgr.Data_SportGameTeam.GetCount(); i++)
            {
                mTeamData[i] = GameInfo.DataMgr.Data_SportGameTeam.GetDataByIndex(i);
            }

            // OSportGame sits on the panel root, and the wait loop below polls it.
            mSportGame = FindChild("Panel_SportGame").AddComponent<OSportGame>();
            mSportGameBuy = mPanel_Buy.AddComponent<OUISportGameBuy>();

            for (int i = 0; i < mSelcetSheet.Length; i++)
            {
                mSelcetSheet[i] = FindChild("Panel_SportGame/InfoContainer/SelectItem/Item" + i + "/Background")
                    .GetComponent<UISprite>();
                // Each tab passes its own index i to ChangeSheet as the click argument.
                OnUIClick("Panel_SportGame/InfoContainer/SelectItem/Item" + i, ChangeSheet, i);
                mPanel_Table[i] = FindChild("Panel_SportGame/GameContainer/GameTable/Table" + i);
                // Only table 0 starts visible, which agrees with mLastSheet starting at 0.
                if (i != 0)
                {
                    mPanel_Table[i].SetActive(false);
                }
            }

            SetRule();

            mPanel_Buy.SetActive(false);
            mPanel_ScoreButton.SetActive(false);
            // The save panel is parked off-screen at x 2000 instead of being deactivated;
            // Button_Save and ChangeSheet move it in and out the same way.
            mPanel_Save.transform.localPosition = new Vector3(2000, 0, 0);
            mLoading.SetActive(false);
            mNoGame.SetActive(false);
            mPanel_SaveBG.SetActive(false);

            // 開啟體育時使用的Http和聊天頻道為19
            GameInfo.RoleMgr.GameKind = 19;
            OnUIClick(mBtn_Enter, Button_Enter);
            OnUIClick("Panel_SportGame/InfoContainer/SelectItem/Item5", Button_Save);
            OnUIClick("Panel_SportGame/InfoContainer/Button_Exit", Button_Exit);
        }

        SetDepth(mShell);

        // Polls once per frame until OSportGame finishes initializing; until then the loading
        // screen stays up and InitFinish stays false.
        while (mSportGame.IsInitFinish == false)
            yield return new WaitForEndOfFrame();

        SetEventMask(mPanel_SportGame);

        //關閉Loading畫面
        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;
        mInitFinish = true;
    }

    /// <summary>
    /// [功能] 換頁按鈕
    /// </summary>
    /// <param name="vObject">0:足球 1:籃球 2企鵝 3:比分</param>
    public void ChangeSheet(object vObject)
    {
        // The argument is the boxed int tab index registered in BuildUI, and clicking the tab that
        // is already active does nothing.
        int zIndex = (int) vObject;

        if (mLastSheet == zIndex)
            return;

        // When mLastSheet is -1, the save tab is the one being left, so its sprite is turned off
        // instead of a table tab's.
        if (mLastSheet != -1)
            mSelcetSheet[mLastSheet].spriteName = "tabs_00_off";
        else
            mBtn_Save.spriteName = "tabs_00_off";

        mSelcetSheet[zIndex].spriteName = "tabs_00_on";

        if (mLastSheet != -1)
        {
            // The old table is moved to the parked position before it is hidden.
            mPanel_Table[mLastSheet].transform.localPosition = Const_SportGame.TableMovePos;
            mPanel_Table[mLastSheet].SetActive(false);
        }
        else
        {
            // Leaving the save view parks the save panel back at x 2000 and hides its buttons.
            mPanel_Save.transform.localPosition = new Vector3(2000, 0, 0);
            mSaveList.Panel_SaveButton.SetActive(false);
        }

        mPanel_Table[zIndex].transform.localPosition = Const_SportGame.TableCenterPos;
        mPanel_Table[zIndex].SetActive(true);

        mLastSheet = zIndex;

        //0:足球 1:籃球 2企鵝 3:比分 4 我的方案
        if (zIndex >= 0 && zIndex <= 2)
        {
            // Tabs 0 to 2 are betting tables: the selection is cleared, OSportGame switches sheet
            // and asks for fresh rates, and the rate timer restarts.
            SportGame.ResetSelect();
            SportGame.Sheet = zIndex;
            mBtn_Enter.transform.localPosition = new Vector3(0, -258, 0);
            mSportGame.Send_UpdateTeamRate(); // 要到賠率後才能讀取資料
            mSportGame.UpdateRateTimer = Const_SportGame.UpdateRateTime;
            mPlayerCoin.SetActive(true);
        }
        else
        {
            // Any other tab hides the enter button by moving it to x 2000 and hides the coin
            // display.
            mBtn_Enter.transform.localPosition = new Vector3(2000, -258, 0);
            mPlayerCoin.SetActive(false);
        }

        if (zIndex != 3)
        {
            mPanel_ScoreButton.SetActive(false);
        }
        else
        {
            // The score tab shows its buttons and opens score table 0.
            mPanel_ScoreButton.SetActive(true);
            mSportGame.ChangeScoreTable(0);
        }

        if (mPanel_SaveBG.activeSelf)
        {
            mPanel_SaveBG.SetActive(false);
        }
        // Every tab change resets the shared scroll view, so each table starts from the same
        // scroll position.
        ResetPanelPos();
    }

    public void ResetPanelPos()
    {
        // ResetPosition runs first, then the position and clip offset are forced to fixed values;
        // together these set the visible region of the clipped table panel.
        mPanel_GameTable.gameObject.GetComponent<UIScrollView>().ResetPosition();

        mPanel_GameTable.gameObject.transform.localPosition = new Vector3(0, -140f);
        mPanel_GameTable.clipOffset = new Vector2(0, 4);
    }

    void Button_Enter(object vObject)
    {
        // Refuses to go on without a selected match, or when PlayerMoney is below one bet unit.
        if (mSportGame.BuyInfo.Select == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg("尚未點選場次", "[FFFF00]", 1);
            return;
        }

        if (mSportGame.PlayerMoney < mSportGame.Unit)
        {
            GameInfo.BubbleMsgMgr.AddMsg("金額不足", "[FFFF00]", 1);
            return;
        }


        // Buy data is refreshed on every press, even when the buy panel is already open; in that
        // case only the opening steps below are skipped.
        mSportGame.SetBuyData();

        if (mPanel_Buy.activeSelf == false)
        {
            // This second check uses PlayerCoin rather than PlayerMoney.
            if (SportGame.PlayerCoin < SportGame.Unit)
            {
                GameInfo.BubbleMsgMgr.AddMsg("金額不足", "[FFFF00]", 1);
                return;
            }
            mPanel_Buy.SetActive(true);
            // Opening the panel resets the purchase count, clears Bet, and restarts both the rate
            // timer and the buy timer.
            mSportGameBuy.ResetBuyCount();
            mSportGameBuy.Bet = false;
            mSportGame.UpdateRateTimer = Const_SportGame.UpdateRateTime;
            mSportGame.UpdateBuyTimer = 10f;
        }
    }


    void Button_Save(object vObject)
    {
        // 先避免重複按
        if (!mSaveList.AllLoadEnd && !GameInfo.RoleMgr.SportSaveData.LoadEnd)
        {
            // The guard blocks only while neither the save list nor SportSaveData has finished
            // loading; either one finishing lets the press through.
            GameInfo.BubbleMsgMgr.AddMsg("資料讀取中", "[FFFF00]", 1);
            return;
        }
        // A visible save background means the save view is already open, so a second press is
        // ignored.
        if (mPanel_SaveBG.activeSelf)
        {
            return;
        }
        // Hides the current table and turns its tab off, the same steps ChangeSheet takes when
        // leaving a table.
        if (mLastSheet != -1)
        {
            mPanel_Table[mLastSheet].transform.localPosition = Const_SportGame.TableMovePos;
            mPanel_Table[mLastSheet].SetActive(false);
            mSelcetSheet[mLastSheet].spriteName = "tabs_00_off";
        }
        mBtn_Save.spriteName = "tabs_00_on";

        mBtn_Enter.transform.localPosition = new Vector3(2000, -258, 0);
        // Brings the save panel from its parked x 2000 to x 25 and hides the controls that belong
        // to the betting tables.
        mPanel_Save.transform.localPosition = new Vector3(25, 0, 0);
        mPanel_SaveBG.SetActive(true);
        mPlayerCoin.SetActive(false);
        mPanel_ScoreButton.SetActive(false);
        mSaveList.Panel_SaveButton.SetActive(true);
        SportGame.ResetSelect();

        // Starts loading save data as a separate coroutine with argument 0, so this handler
        // returns before the load finishes.
        GameInfo.CoroutineMgr.StartCoroutine(mSaveList.GetWebSaveData(0));

        // -1 tells ChangeSheet that the save view is the one to close next.
        mLastSheet = -1;
    }

    /// <summary>
    /// Fills the rule label on Table4 from the string table and sizes its box collider to the
    /// label's width and height.
    /// </summary>
    void SetRule()
    {
        var zLabel = FindChild("Panel_SportGame/GameContainer/GameTable/Table4/Rule").GetComponent<UILabel>();
        var zCollider = FindChild("Panel_SportGame/GameContainer/GameTable/Table4/Rule").GetComponent<BoxCollider>();

        zLabel.text = Const_Common.GetDataString((int) Const_SportGame.RuleStringIndex);
        zCollider.size = new Vector3(zLabel.width, zLabel.height, 0);
        // set center
        float tempX = zLabel.gameObject.transform.localPosition.x;
        // The collider center uses the absolute local x and minus half the height; for example, a
        // label at x -150 with height 300 gets a center of (150, -150, 0).
        float tempY = zLabel.height / 2;
        if (tempX < 0)
        {
            tempX = -tempX;
        }
        if (tempY > 0)
        {
            tempY = -tempY;
        }
        zCollider.center = new Vector3(tempX, tempY, 0);
    }

    /// <summary>
    /// Reads fields strictly in the order the message carries them: the player coin, then a byte
    /// round count (so at most 255 rounds). Each round has an id, status, ball kind, start time,
    /// home and visitor team, and bet unit, followed by three bet kinds. Each bet kind has a no-bet
    /// flag, a play kind, an int, the handicap, and two team entries.
    /// </summary>
    public void Rcv_Data(ByteArrayBuffer vMsg, bool vUpdate = false)
    {
        int tempPlayerCoin = vMsg.ReadInt();
        byte tempRount = vMsg.ReadByte();

        rSendRoundDataToGS[] tempData = new rSendRoundDataToGS[tempRount];

        //暫存用
        int tempActID = 0;
        int tempBetUnit = 0;
        byte tempStatuKind = 0;
        byte tempBallKind = 0;
        DateTime tempStartTime;
        double tempRate = 0f;
        double tempLet = 0f;
        byte tempHTeam = 0;
        byte tempVTeam = 0;


        for (int i = 0; i < tempRount; i++)
        {
            tempData[i] = new rSendRoundDataToGS();
            tempActID = vMsg.ReadInt();
            tempStatuKind = vMsg.ReadByte();
            tempBallKind = vMsg.ReadByte();
            tempStartTime = vMsg.ReadDateTime();
            tempHTeam = vMsg.ReadByte();
            tempVTeam = vMsg.ReadByte();
            tempBetUnit = vMsg.ReadInt();

            rBetKindAry tempBetAry = new rBetKindAry();
            // Every round carries exactly three bet kinds with two team entries each; a different
            // count on either side would misread every later field.
            for (int j = 0; j < 3; j++)
            {
                bool tempIsNoBet = vMsg.ReadBool();
                byte tempPlayKind = vMsg.ReadByte();
                int tempTeamKind = vMsg.ReadInt();

                tempBetAry.BetKind[j] = new rBetKind();
                tempBetAry.BetKind[j].PlayKind = tempPlayKind;
                tempBetAry.BetKind[j].IsNoBet = tempIsNoBet;
                tempBetAry.BetKind[j].Let = vMsg.ReadDouble();

                for (int h = 0; h < 2; ++h)
                {
                    tempBetAry.BetKind[j].TeamData[h].Source = vMsg.ReadInt();
                    tempRate = vMsg.ReadDouble();
                    // Rates are cut to three decimals, not rounded: 1.98765 becomes floor(1987.65)
                    // / 1000 = 1.987.
                    tempRate = Math.Floor(tempRate*1000) / 1000;
                    tempBetAry.BetKind[j].TeamData[h].Rate = tempRate;
                    tempBetAry.BetKind[j].TeamData[h].WinMoney = vMsg.ReadDouble();
                }
            }

            tempData[i].ActID = tempActID;
            tempData[i].BetUnit = tempBetUnit;
            tempData[i].StatusKind = tempStatuKind;
            tempData[i].BallKind = tempBallKind;
            tempData[i].StartTime = tempStartTime;
            tempData[i].HTeam = tempHTeam;
            tempData[i].VTeam = tempVTeam;
            tempData[i].BetKind = tempBetAry;
        }
        // An update pass only refreshes rates and ignores the coin read at the start; a full pass
        // replaces the match data and sets PlayerCoin.
        if (vUpdate)
        {
            // update 賠率
            SportGame.Rcv_UpdateTeamRate(tempData);
        }
        else
        {
            SportGame.Rcv_SportGameData(tempData);
            SportGame.PlayerCoin = tempPlayerCoin;
        }
    }

    void Button_Exit(object vObject)
    {
        // Closing sets GameKind back to 1, undoing the 19 set when the screen was built.
        GameInfo.UIMgr.CloseUI(eUI.SportGame);

        // 關閉體育時使用的Http和聊天頻道為1
        GameInfo.RoleMgr.GameKind = 1;
    }
}
