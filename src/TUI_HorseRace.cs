/*
 * Runs the horse-race game screen. BuildUI loads the race panel, the race model and the shared bet
 * panel, and attaches OHorseRace, OUIBetChipList and OUIPokerBet. It loads two data tables once,
 * waits for OHorseRace to finish its own setup, shows the welcome box, tells the server the build
 * is done and only then sets InitFinish. Rcv_HorseRaceData decodes the server's game-state packet,
 * decides between joining a race in progress, waiting for the next race, or normal play, and hands
 * the data to the game table. HideMask later tweens the waiting panel and masks away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// 遊戲：賽馬
/// </summary>
public class TUI_HorseRace : TUI_Base
{
    /// <summary>
    /// Table and seat come from the entry data in BuildUI and are sent back in the build-end
    /// packet.
    /// </summary>
    private byte mTableID;
    private byte mSeatID;

    private bool mInitFinish = false;   // 是否初始化完成
    private bool mWaitNewGame = false;

    GameObject mPanel_HorseRace;
    GameObject mPanel_PokerBet;
    GameObject mModel_HorseRace;
    GameObject mPanel_Waiting;
    GameObject mHorseMask;
    GameObject mDoubleMask;

    OUIBetChipList mBetList;    // 籌碼
    OUIPokerBet mOUIPokerBet;   // 下注按鈕
    OHorseRace mHorseRace;      // HorseRace主遊戲場景
    /// <summary>
    /// Remaining time from the latest game-state packet, in the packet's own units.
    /// </summary>
    public int GetTime;

    /// <summary>
    /// 初始化
    /// </summary>
    public TUI_HorseRace(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_HorseRace = null;
        mHorseRace = null;
        mModel_HorseRace = null;

        mPanel_PokerBet = null;
        mBetList = null;
        mOUIPokerBet = null;

        mDoubleMask = null;
        mHorseMask = null;
        mPanel_Waiting = null;       
    }

    /// <summary>
    /// 取得下注UI物件
    /// </summary>
    public GameObject Panel_PokerBet { get { return mPanel_PokerBet; } }
    
    /// <summary>
    /// 取得賽馬類別
    /// </summary>
    public OHorseRace HorseRace { get { return mHorseRace; } }
    
    /// <summary>
    /// 判斷是否遊戲類別初始化
    /// </summary>
    public bool InitFinish { get { return mInitFinish; } }

    /// <summary>
    /// 取得與設定等待至新局
    /// </summary>
    public bool WaitNewGame
    {
        get { return mWaitNewGame; }

        set { mWaitNewGame = value; }
    }

    /// <summary>
    /// 取得玩家SeatID
    /// </summary>
    public byte SeatID { get { return mSeatID; } }

    /// <summary>
    /// 取得TableID
    /// </summary>
    public byte TableID { get { return mTableID; } }

    /// <summary>
    /// 清理刪除
    /// </summary>
    public override void CloseUI()
    {
        mPanel_HorseRace = null;
        mHorseRace = null;
        mModel_HorseRace = null;

        mBetList = null;
        mPanel_PokerBet = null;
        mOUIPokerBet = null;

        mDoubleMask = null;
        mHorseMask = null;
        mPanel_Waiting = null;       

        base.CloseUI();
    }

    /// <summary>
    /// 建立遊戲
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // The generic value must be an rHorseRaceIntoData; the cast through object throws
        // InvalidCastException for any other type.
        mShell = vShell;
        object zValue = vValue;
        rHorseRaceIntoData vIntoData = (rHorseRaceIntoData)zValue;

        TResObject vObject = new TResObject();
        // The main camera draws at depth 1 and clears only the depth buffer, so it renders over
        // what lower-depth cameras drew instead of clearing the screen.
        GameInfo.GameMgr.MainCamera.depth = 1;
        GameInfo.GameMgr.MainCamera.clearFlags = CameraClearFlags.Depth;

        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        // UIs Prefab
        {
            // Bundles are read from persistentDataPath under the current language folder, so they
            // must already be stored there.
            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/UIs/Panels/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                    GameInfo.DataMgr.LoadBundle(vPath, "Panel_HorseRace", vObject, true));

            // vObject is reused for every bundle, so each result is read right after its load,
            // before the next load overwrites it.
            mPanel_HorseRace = vObject.Obj as GameObject;
            if (mPanel_HorseRace != null)
            {
                AddToBone(mPanel_HorseRace, string.Empty, eBone.Orginal);
                mDoubleMask = FindChild("Panel_HorseRace/DoubleMask");
            }

            vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/UIs/Items/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                 GameInfo.DataMgr.LoadBundle(vPath, "Item_HorseRace", vObject, true));

            mModel_HorseRace = vObject.Obj as GameObject;
            if(mModel_HorseRace != null)
            {
                AddToBone(mModel_HorseRace, string.Empty, eBone.Common);
                // OHorseRace is attached to a child of the race panel, but inside the model check;
                // if the model bundle fails, mHorseRace stays null, and the bet-panel setup and
                // the wait loop below need it non-null.
                mHorseRace = FindChild("Panel_HorseRace/UI_01").AddComponent<OHorseRace>();
                mHorseMask = FindChild("Item_HorseRace/DoubleMask");
                mPanel_Waiting = FindChild("Panel_HorseRace/UI_09");

                mHorseRace.GameKind = (byte)Const_Common.GAMEKIND_HorseRace;      // GetTable
                mHorseRace.SetBetInfo();

                mHorseRace.MaxBetMoney = vIntoData.GameData.LimitMaxBet;
            }

            vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadBundle(vPath, "Panel_PokerBet", vObject, true));

            mPanel_PokerBet = vObject.Obj as GameObject;

            if (mPanel_PokerBet != null)
            {
                AddToBone(mPanel_PokerBet, string.Empty, eBone.Orginal);

                mPanel_PokerBet.transform.localPosition = new Vector3(2000, 0, 0);
                mHorseRace.Panel_BetContainer.transform.localPosition = new Vector3(2000, -270, 0);
                // 取得籌碼

                mBetList = mPanel_PokerBet.transform.FindChild("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();
                mBetList.UI = this;
                mBetList.gameObject.GetComponent<UIPanel>().depth = 3;      // 籌碼在最上層
                mPanel_PokerBet.transform.FindChild("Container_ChipButton/Back").GetComponent<UIPanel>().depth = 2;      // 籌碼後面的黑底在第二層
                mBetList.Item = mPanel_PokerBet.transform.FindChild("Item").gameObject;

                mBetList.GameKind = (byte)Const_Common.GAMEKIND_HorseRace;      // GetTable

                // MPanel_PokerBet UI
                mOUIPokerBet = mPanel_PokerBet.AddComponent<OUIPokerBet>();
                mOUIPokerBet.UI = this;

                GameInfo.RoleMgr.GameKind = (byte)Const_Common.GAMEKIND_HorseRace;
                // 結束遊戲
                Const_Common.SetGameExit(Button_Exit);
            }

            // Table loading runs inside the same yield chain, so the wait below starts only after
            // both tables exist.
            yield return GameInfo.CoroutineMgr.StartCoroutine(LoadHorseData(vObject));
        }

        // 等待介面初始化完成
        while (!mHorseRace.IsInitFinish)
        {
            // Polls once per frame, with no timeout, until OHorseRace reports its setup finished.
            yield return new WaitForEndOfFrame();
        }

        // Set before SendServerBuildEnd, which writes these two values into its packet.
        mTableID = vIntoData.GameData.TableID;
        mSeatID = vIntoData.GameData.SeatIdx;

        string vStr = "歡迎光臨賽馬";
        GameInfo.UIMgr.OpenUI(eUI.WelcomeMsg,
            new rUI_WelcomeMsg("歡迎光臨", vStr, Button_WelcomeMsg));

        vObject.Dispose();
        vObject = null;

        // 若有聊天室先隱藏起來
        if (GameInfo.ChatMgr != null)
        {
            GameInfo.ChatMgr.Chat.HideChat();
        }

        mUIMgr.HideLoading(mShell);

        // 送到 Server 建立完成
        SendServerBuildEnd();

        // Set last, so InitFinish turns true only after the build-end packet was sent.
        mInitFinish = true;
    }

    /// <summary>
    /// 收到遊戲內容，進行所有UI設定『進入房間後，伺服器主動收到封包內容』
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_HorseRaceData(ByteArrayBuffer vMsg)
    {
        // Fields are read in packet order: status, next status, one horse id per horse, one odds
        // value per Rate entry, the remaining time as an int and, for status 3 only, one rank byte
        // per horse followed by one run-id ushort per horse. Reading out of this order shifts
        // every later field.
        int zDouTime = 0;
        byte zStatus = vMsg.ReadByte();     // 遊戲狀態
        byte zNextStatus = vMsg.ReadByte(); // 下個遊戲狀態
        rHorseRaceData zData = new rHorseRaceData();

        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            zData.HorseNum[i] = vMsg.ReadByte();    // 馬匹的id
        }
        for (int j = 0; j < zData.Rate.Length; j++)
        {
            // Odds arrive in tenths: a ushort of 35 becomes 3.5.
            zData.Rate[j] = (float)vMsg.ReadUShort() / 10f;    // 賠率
        }

         zDouTime = vMsg.ReadInt();  // 剩餘時間
         GetTime = zDouTime;
         zData.OverTime = zDouTime;

         // NowStatus must be stored before the checks below, because CheckIsHalfway and
         // CheckWaitNewGame both read it.
         mHorseRace.NowStatus = (eHorseRaceStatus)zStatus;
         mHorseRace.NextStatus = (eHorseRaceStatus)zNextStatus;

        if (zStatus == 3)   // 假如遊戲狀態是 Start
        {
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
            {
                zData.HorseRank[i] = vMsg.ReadByte();    // 馬匹的名次
            }
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
            {
                zData.HorseRunID[i] = vMsg.ReadUShort();    // 馬匹的跑法id
            }
        }

        // 半場加入遊戲
        if (CheckIsHalfway(zDouTime) && !CheckWaitNewGame(zDouTime))
        {
            // Reached for a running race with 5 ≤ time < CheckHalfTime; at exactly CheckHalfTime
            // CheckWaitNewGame is also true, so that case goes to waiting instead.
            mHorseRace.IsHalfway = true;
            mHorseRace.NoReplay = true; // 不重播清除遊戲
        }
        // 等待下局開始
        else if (CheckWaitNewGame(zDouTime))
        {
            // Covers a running race at or past CheckHalfTime and any END status; this method never
            // sets mWaitNewGame back to false, only the public setter does.
            mWaitNewGame = true;
            mHorseRace.ShowBetContainer(false);
            mHorseRace.GameTable.ShowTable(false);
        }
        // 資料接收正常
        else
        {
            // Normal entry: the waiting panel and both masks are hidden at once rather than
            // tweened away by HideMask.
            mPanel_Waiting.SetActive(false);
            mDoubleMask.SetActive(false);
            mHorseMask.SetActive(false);
        }

        // 設定遊戲中的座位資訊
        HorseRace.GameTable.SetBetData(zData);

        // 預先設定座位
        HorseRace.GameTable.SetTable();

    }

    /// <summary>
    /// 離開
    /// </summary>
    public void Button_Exit(object vObject)
    {
        // Does nothing if the game component was never created; otherwise the chat is cleared
        // before the quit is sent.
        if (mHorseRace != null)
        {
            if (GameInfo.ChatMgr != null && GameInfo.ChatMgr.Chat != null)
            {
                GameInfo.ChatMgr.Chat.Clear();
            }

            // 送出Bye(離桌)
            mHorseRace.DoQuit();
        }
    }

    /// <summary>
    /// 歡迎訊息視窗按下確定
    /// </summary>
    void Button_WelcomeMsg(object vObject)
    {
        // Requests a coin change first, then the lottery record when a game table exists, and then
        // closes the welcome box.
        if (HorseRace != null)
        {
            HorseRace.DoChangeCoin(null);
        }
        if (HorseRace.GameTable != null)
        {
            HorseRace.SendGetLotteryRecord();
        }

        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// 判斷是否為半場加入遊戲
    /// </summary>
    private bool CheckIsHalfway(float vTime)
    {
        // True only for a running race with 5 ≤ vTime ≤ CheckHalfTime; e.g. vTime 4 gives false.
        if(mHorseRace.NowStatus != eHorseRaceStatus.START)
        {
            return false;
        }
        if (vTime < 5 || vTime > Const_HorseRace.CheckHalfTime)
        {
            return false;
        }

        return true;
    }

    private bool CheckWaitNewGame(float vTime)
    {
        // True for a running race at or past CheckHalfTime, and for any END status whatever the
        // time.
        if(mHorseRace.NowStatus == eHorseRaceStatus.START 
           && vTime >= Const_HorseRace.CheckHalfTime)
        {
            return true;
        }
        else if(mHorseRace.NowStatus == eHorseRaceStatus.END)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Coroutine, so it must be started rather than called; after the optional delay it tweens the
    /// waiting panel and both masks to y 2000 over 3 seconds.
    /// </summary>
    public IEnumerator HideMask(float vWaitTime = 0.0f)
    {
        if(vWaitTime > 0f)
        {
            yield return new WaitForSeconds(vWaitTime);
        }

        TweenPosition.Begin(mPanel_Waiting, 3f, new Vector3(0, 2000, 0));
        TweenPosition.Begin(mDoubleMask, 3f, new Vector3(0, 2000, 0));
        TweenPosition.Begin(mHorseMask, 3f, new Vector3(0, 2000, 0));
    }

    /// <summary>
    /// 建置到 Server 完成
    /// 送出封包
    /// </summary>
    private void SendServerBuildEnd()
    {
        // Payload is the seat byte followed by the table byte.
        ByteArrayBuffer zMsg = new ByteArrayBuffer();

        zMsg.WriteByte(mSeatID);
        zMsg.WriteByte(mTableID);

        GameInfo.NetMgr.SendMessage((byte)eProtocolKind.Query, (byte)eProtocolKind_Query.BuildEnd, zMsg);               
    }

    private IEnumerator LoadHorseData(TResObject vObject)
    {
        // Clear empties the holder left over from the bundle loads before it is reused here.
        vObject.Clear();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Datas/";

        // 加入速度設定表
        if(GameInfo.DataMgr.Data_HorseRacingSpeed == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadData(vPath, "HorseRacingSpeed", vObject));
            // A table object is assigned even when the load failed (left empty, with no LoadJson),
            // and because it is then non-null, later builds skip loading it again.
            GameInfo.DataMgr.Data_HorseRacingSpeed = new Data_HorseRacingSpeed();
            if (!vObject.IsErr)
            {
                GameInfo.DataMgr.Data_HorseRacingSpeed.LoadJson(vObject.Data);
            }
        }
        
        // 馬匹百分比制
        if(GameInfo.DataMgr.Data_HorseNamePercentage == null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(
                GameInfo.DataMgr.LoadData(vPath, "HorseNamePercentage", vObject));
            GameInfo.DataMgr.Data_HorseNamePercentage = new Data_HorseNamePercentage();
            if (!vObject.IsErr)
            {
                GameInfo.DataMgr.Data_HorseNamePercentage.LoadJson(vObject.Data);
            }
        }
 
    }
}
