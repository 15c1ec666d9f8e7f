/*
 * Holds one mini game session for the two kinds GAME_ASKGOD and GAME_BASKETBALL and routes
 * incoming packets to the open game UI of the current kind. Assigning GameKind runs SetGameKind,
 * which fetches and caches that kind's UI. The Rcv_ methods and UpDateJP switch on mGameKind and
 * forward to the cached UI's inner game object only when both are non-null; other kinds are
 * ignored. Rcv_DoInto reads the session fields and opens the game UI. Prize history and a personal
 * high record are kept in memory and saved as JSON under a path built from language, game kind and
 * player ID. DoInitLoadData reads them back and discards data recorded on another machine serial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using LanmeLor.Memory;

/**
 * <summary>小遊戲管理員</summary>
 * */
public class TLittleGameMgr
{
	#region variable
    private byte mTableID;                      //大廳 TableID
    private byte mStatus;                       //角子機故障狀態
    private byte mGetCount;                     //中獎獎數
    private bool mLoad;                         //是否讀完檔
    private int mGameKind;                      //遊戲的をeResData
    private int mBuyMoney;                      //購買金額
    private int mGetPrizeMoney;                 //中獎獎金
    /// <summary>
    /// Compared with each new count in DoRecode; restored from the saved high record's PrizeItem in
    /// DoInitLoadData.
    /// </summary>
    private int mHighCount;                     //中獎最大獎數
    private string mSerial = string.Empty;      //機器的磅子
    private MonoBehaviour mMono;                //Mono
    /// <summary>
    /// Oldest first; DoRecode appends at the end and, once 20 entries exist, drops index 0.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();   //中獎歷史紀錄
    private TUI_AskGod mAskGod;                 //問神戳戳樂
    private TUI_Basketball mBasketBall;         //NBA籃球
    private rSlotPrizeRecord mHighPrize;        //中獎最高記錄
    #endregion

	#region method
    /// <summary>
    /// Registers this instance as GameInfo.LittleGameMgr, replacing any earlier one; mHighPrize
    /// starts as an empty record so DoRecode can fill it at once.
    /// </summary>
    public TLittleGameMgr(MonoBehaviour vMono)
    {
        this.mMono = vMono;
        mHighPrize = new rSlotPrizeRecord();
        GameInfo.LittleGameMgr = this;
    }

    /**
     * <summary>大廳 TableID</summary>
     * */
    public byte TableID
    {
        get { return this.mTableID; }
        set { this.mTableID = value; }
    }
    
    /**
     * <summary>角子機故障狀態</summary>
     * */
    public byte Status
    {
        get { return this.mStatus; }
        set { this.mStatus = value; }
    }
    
    /**
     * <summary>中獎獎數</summary>
     * */
    public byte GetCount
    {
        get { return this.mGetCount; }
        set { this.mGetCount = value; }
    }

    /**
     * <summary>遊戲種類</summary>
     */
    public int GameKind
    {
        get { return this.mGameKind; }
        set 
        {
            // The UI reference is fetched only at this moment; if GetUI gives null here,
            // forwarding does nothing until AskGod or Basketball is assigned.
            SetGameKind(value);
        }
    }
    
    /**
     * <summary>購買金額</summary>
     * */
    public int BuyMoney
    {
        get { return this.mBuyMoney; }
        set { this.mBuyMoney = value; }
    }

    /**
     * <summary>中獎獎金</summary>
     * */
    public int GetPrizeMoney
    {
        get { return this.mGetPrizeMoney; }
        set { this.mGetPrizeMoney = value; }
    }

    /**
     * <summary>中獎最高獎數</summary>
     * */
    public int HighCount
    {
        // Changed only by DoRecode, DoInitLoadData and DoClearData.
        get { return this.mHighCount; }
    }

    /**
     *  <summary>機器的磅子</summary>
     * */
    public string Serial
    {
        get { return this.mSerial; }
        set { this.mSerial = value; }
    }

    /**
     * <summary>問神戳戳樂</summary>
     * */
    public TUI_AskGod AskGod
    {
        get { return this.mAskGod; }
        set { this.mAskGod = value; }
    }

    /**
     * <summary>NBA籃球</summary>
     * */
    public TUI_Basketball Basketball
    {
        get { return this.mBasketBall; }
        set { this.mBasketBall = value; }
    }

    /**
     * <summary>中獎歷史紀錄</summary>
     * */
    public List<rSlotPrizeRecord> PrizeList
    {
        get { return this.mPrizeList; }
    }

    /// <summary>
    /// DoInitLoadData and DoClearData replace this object, so a reference taken earlier won't see
    /// later changes.
    /// </summary>
    public rSlotPrizeRecord HigePrize
    {
        get { return this.mHighPrize; }
    }



    /// <summary>
    /// After forwarding, the top bar icon is set to SLOT_OFF. For basketball a null UI or inner
    /// object returns before the icon changes, while for AskGod and unknown kinds the icon is
    /// switched off regardless.
    /// </summary>
    public void Rcv_Quit(ByteArrayBuffer vMsg)
    {
        switch (this.mGameKind)
        {
            case (int)eResData.GAME_ASKGOD:
                if (AskGod != null)
                {
                    if (AskGod.AskGod != null)
                    {
                        AskGod.AskGod.Rcv_Quit(vMsg);
                    }
                }
                break;
            case (int)eResData.GAME_BASKETBALL:
                if (Basketball == null)
                {
                    return;
                }
                else
                {
                    if (Basketball.Basketball != null)
                    {
                        Basketball.Basketball.Rcv_Quit(vMsg);
                    }
                    else
                    {
                        return;
                    }
                }
                break;
        }

        Const_Common.SetTopBarIcon((int)eTopIconKinds.SLOT_OFF);
    }

    /**
     * <summary>接收 - 進入戳戳樂遊戲 (Rcv_DoInto)</summary>
     * <param name="vMsg">收到的封包 (ByteArrayBuffer)</param>
     * */
    public void Rcv_DoInto(ByteArrayBuffer vMsg)
    {
        // Packet layout: a result byte, then on success an int serial, a status byte, a win-count
        // byte and an int prize amount. A result above OK shows the message found through
        // TableGameErrMsg1 at that byte and leaves all state unchanged.
        byte vRet = vMsg.ReadByte();
        if (vRet > (byte)eErrorMsg.OK)
        {
            //進入遊戲場失敗
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vRet]), "[FFFF00]");
            return;
        }

        int vSerial = vMsg.ReadInt();
        // Stored as decimal text; history records and the load checks compare Machine against this
        // string.
        mSerial = vSerial.ToString();
        this.mStatus = vMsg.ReadByte();
        this.mGetCount = vMsg.ReadByte();
        this.mGetPrizeMoney = vMsg.ReadInt();

        //進入戳戳樂
        GameInfo.UIMgr.ResetALL();

        // Every UI has just been reset, so only the current kind's UI ends up open; an unknown
        // kind opens nothing but still turns the top bar icon on.
        switch (this.mGameKind)
        {
            case (int)eResData.GAME_ASKGOD:
                GameInfo.UIMgr.OpenUI(eUI.AskGod);
                break;
            case (int)eResData.GAME_BASKETBALL:
                GameInfo.UIMgr.OpenUI(eUI.Basketball);
                break;
        }

        Const_Common.SetTopBarIcon((int)eTopIconKinds.SLOT_ON);
    }

    /**
     * <summary>接收 - 更換獎池金額</summary>
     * <param name="vMsg">收到的封包 (ByteArrayBuffer)</param>
     * */
    public void Rcv_DoChangePrize(ByteArrayBuffer vMsg)
    {
        // Returns without reading the packet when the cached UI or its inner object is null.
        switch (this.mGameKind)
        {
            case (int)eResData.GAME_ASKGOD:
                if (mAskGod == null)
                {
                    return;
                }
                else
                {
                    if (mAskGod.AskGod == null)
                    {
                        return;
                    }
                    else
                    {
                        mAskGod.AskGod.Rcv_DoChangePrize(vMsg);
                    }
                }
                break;
            case (int)eResData.GAME_BASKETBALL:
                if (mBasketBall == null)
                {
                    return;
                }
                else
                {
                    if (mBasketBall.Basketball == null)
                    {
                        return;
                    }
                    else
                    {
                        mBasketBall.Basketball.Rcv_DoChangePrize(vMsg);
                    }
                }
                break;
        }
    }

    /**
     * <summary>接收 - 開始遊戲</summary>
     * <param name="vMsg">收到的封包 (ByteArrayBuffer)</param>
     * */
	public void Rcv_Start(ByteArrayBuffer vMsg)
    {
        // Forwards the start packet; unknown kinds and null UIs leave it unread.
        switch (this.mGameKind)
        {
            case (int)eResData.GAME_ASKGOD:
                if (AskGod != null)
                {
                    if (AskGod.AskGod != null)
                    {
                        AskGod.AskGod.Rcv_Start(vMsg);
                    }
                }
                break;
            case (int)eResData.GAME_BASKETBALL:
                if (Basketball == null)
                {
                    return;
                }
                else
                {
                    if (Basketball.Basketball != null)
                    {
                        Basketball.Basketball.Rcv_Start(vMsg);
                    }
                }
                break;
        }
    }

    /**
     * <summary>接收 - 設定金幣資料</summary>
     * <param name="vMsg">收到的封包 (ByteArrayBuffer)</param>
     * */
    public void Rcv_DoChangeCoin(ByteArrayBuffer vMsg)
    {
        // Coin data goes to the inner object's DoSetCoinData rather than a method named after the
        // packet.
        switch (this.mGameKind)
        {
            case (int)eResData.GAME_ASKGOD:
                if (AskGod != null)
                {
                    if (AskGod.AskGod != null)
                    {
                        AskGod.AskGod.DoSetCoinData(vMsg);
                    }
                }
                break;
            case (int)eResData.GAME_BASKETBALL:
                if (Basketball == null)
                {
                    return;
                }
                else
                {
                    if (Basketball.Basketball != null)
                    {
                        Basketball.Basketball.DoSetCoinData(vMsg);
                    }
                }
                break;
        }
    }

    /**
     * <summary>設定遊戲種類</summary>
     * <param name="vGameKind">遊戲種類</param>
     * */
    private void SetGameKind(int vGameKind)
    {
        // The kind is stored before the switch, so it is set even for kinds with no UI; the cached
        // reference of the other kind is left as it was.
        this.mGameKind = vGameKind;
        switch (this.mGameKind)
        {
            case (int)eResData.GAME_ASKGOD:
                AskGod = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
                break;
            case (int)eResData.GAME_BASKETBALL:
                Basketball = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
                break;
        }
    }

    /// <summary>
    /// Only the global registration and the MonoBehaviour are dropped; history, high record and
    /// cached UIs stay in memory.
    /// </summary>
    public void Free()
    {
        GameInfo.LittleGameMgr = null;
        mMono = null;
    }

    #region Evt
    /**
     * <summary>遊戲下載進度事件</summary>
     * */
    public void Event_Update()
    {
        // Progress is NowSize / TotalSize as floats (3 of 12 gives 0.25), shown on the list entry
        // whose index is the downloading eResData value.
        float vTotal = GameInfo.HTTPMgr.TotalSize;
        float vNow = GameInfo.HTTPMgr.NowSize;
        eResData vKind = GameInfo.HTTPMgr.GameKind;
        int vIndex = (int)vKind;
        TUI_LittleGameList vList = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);

        if (vList != null)
        {
            if (vList.GameList != null)
            {
                OUILittleGameInfo vInfo = vList.GameList.GetInfo(vIndex);
                if (vInfo != null)
                {
                    vInfo.SetDownLoad(vNow / vTotal);
                }
            }
        }
    }

    /**
     * <summary>遊戲下載完成(Hide)</summary>
     * <param name="vObject">(Hide) ---  (Object)</param>
     */
    private void EVT_Finish(object vObject)
    {
        // vObject must be a boxed eResData or the cast throws; the finished entry is shown at 1.0
        // and the Setting UI's game removal list, if open, is rebuilt.
        eResData vRes = (eResData)vObject;
        TUI_LittleGameList vUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);

        if(vUI != null)
        {
            int vIndex = (int)vRes;
            OUILittleGameInfo vInfo = vUI.GameList.GetInfo(vIndex);
            if (vInfo != null)
            {
                vInfo.SetDownLoad(1.0f);
            }
        }

        TUI_Setting vSetting = (TUI_Setting)GameInfo.UIMgr.GetUI(eUI.Setting);
        if (vSetting != null)
        {
            vSetting.GameRemove.GameRemoveList.Reset();
        }
           
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45654), "[FFFF00]");
    }

    /**
     * <summary>遊戲下載失敗(Error)</summary>
     * <param name="vObject">(Error) ---  (Object)</param>
     */
    private void EVT_Error(object vObject)
    {
        // Calls Del_Game for that game in the current language and sets IsCancel before resetting
        // the entry's progress to 0.
        eResData vRes = (eResData)vObject;
        GameInfo.GameMgr.Del_Game(GameInfo.Lang, vRes, false);
        GameInfo.HTTPMgr.IsCancel = true;

        TUI_LittleGameList vUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
        if (vUI != null)
        {
            int vIndex = (int)vRes;
            OUILittleGameInfo vInfo = vUI.GameList.GetInfo(vIndex);
            if (vInfo != null)
            {
                vInfo.SetDownLoad(0.0f);
            }
        }
    }
    
    /**
     * <summary>執行遊戲下載</summary>
     * <param name="vObject">(DL) ---  (Object)</param>
     */
    public void EVT_Download_Game(object vObject)
    {
        // The download coroutine starts only when CheckCanDownload is true, with EVT_Finish,
        // Event_Update and EVT_Error as callbacks; either way a bubble message appears and the
        // Download UI closes.
        eResData vRes = (eResData)vObject;
        if(GameInfo.HTTPMgr.CheckCanDownload() == true)
        {
            GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, vRes, new EVT_Result(EVT_Finish), new EVT_Update(Event_Update), new EVT_Result(EVT_Error)));

            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60258), "[FFFF00]");
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60257), "[FFFF00]");
        }
        GameInfo.UIMgr.CloseUI(eUI.Download);

    }
    #endregion

    /**
     * <summary>更新獎池金額</summary>
     * <param name="vJP">獎池金額(ulong)</param>
     */
    public void UpDateJP(ulong vJP)
    {
        // The jackpot is written straight into the inner game's JP and not kept here, so a value
        // arriving while no UI is cached is lost.
        switch (this.mGameKind)
        {
            case (int)eResData.GAME_ASKGOD:
                if (mAskGod == null)
                {
                    return;
                }
                else
                {
                    if (mAskGod.AskGod == null)
                    {
                        return;
                    }
                    else
                    {
                        mAskGod.AskGod.JP = vJP;
                    }
                }
                break;
            case (int)eResData.GAME_BASKETBALL:
                if (mBasketBall == null)
                {
                    return;
                }
                else
                {
                    if (mBasketBall.Basketball == null)
                    {
                        return;
                    }
                    else
                    {
                        mBasketBall.Basketball.JP = vJP;
                    }
                }
                break;
        }
    }

    /**
     * <summary>紀錄中獎的獎數</summary>
     * <param name="vCount">紀錄中獎的獎數 (int)</param>
     * */
    public void DoRecode(int vCount)
    {
        string vDate = string.Empty;
        string vPrize = vCount.ToString();

        // MM/dd HH:mm from server time with two-digit fields: month 3, day 7, 9:05 gives "03/07
        // 09:05".
        vDate = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" + GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " + GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" + GameInfo.GameMgr.ServerTime.Minute.ToString("00");

        //更新個人歷史最高獎訊息
        if (vCount > mHighCount)
        {
            // Only a strictly higher count replaces the high record, so a tie keeps the earlier
            // date and machine; the high file is saved right away.
            mHighPrize.PrizeItem =  vPrize;
            mHighPrize.Date = vDate;
            mHighPrize.Machine = mSerial;
            mHighCount = vCount;
            SavePrizeRecord(1);
        }

        //紀錄最新的二十筆中獎訊息
        //達上限就移除
        if (mPrizeList.Count >= 20)
        {
            //往前移
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                // Shifts every entry one slot toward index 0 and writes the new record into the
                // last slot, so with 20 entries the oldest is lost and the count stays 20.
                if (i != (mPrizeList.Count - 1))
                {
                    mPrizeList[i] = mPrizeList[i + 1];
                }
                else //最後一個
                {
                    mPrizeList[i] = new rSlotPrizeRecord(vDate, GameInfo.LittleGameMgr.Serial, vPrize, string.Empty);
                }                
            }
        }
        else
        {
              mPrizeList.Add(new rSlotPrizeRecord(vDate, GameInfo.LittleGameMgr.Serial, vPrize, string.Empty));
        }
        // The history file is rewritten on every call, whether or not the high record changed.
        SavePrizeRecord();
    }

    /**
     * <summary>儲存中獎紀錄到玩家端</summary>
     * */
    private void SavePrizeRecord(int vKind = 0)
    {
        // vKind 0 selects the history list (saved as a JSON array) and 1 the high record.
        string vName = string.Empty;
        //0 = prilist , 1 = high
        if (vKind == 0)
        {
            vName = "PrizeRecords.txt";
        }
        else if (vKind == 1)
        {
            vName = "HighPrizeRecords.txt";
        }

        // Directory is persistentDataPath/Resources/ + LangPath + the kind's resource path +
        // Save/, so the save location depends on mGameKind at call time.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)this.mGameKind) + "Save/";
        // Language name, player ID and file name are joined with no separator: prefix "X" and
        // player 1234 give "X1234PrizeRecords.txt".
        string vFullPath = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + vName);

        string vSaveData = string.Empty;
        if (vKind == 0)
        {
            vSaveData = Tools.SerializeObject(mPrizeList.ToArray());
        }
        else if (vKind == 1)
        {            
            vSaveData = Tools.SerializeObject(mHighPrize);
        }

        byte[] buf = System.Text.Encoding.UTF8.GetBytes(vSaveData);
        Tools.Save(vPath, vFullPath, buf, 0);
    }

    /**
     * <summary>讀取最新的中獎紀錄(用JSON轉換)</summary>
     * */
    private void LoadAndSetData(int vKind = 0)
    {
        string vName = string.Empty;
        //0 = prilist , 1 = high
        if (vKind == 0)
        {
            vName = "PrizeRecords.txt";
        }
        else if (vKind == 1)
        {
            vName = "HighPrizeRecords.txt";
        }

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)this.mGameKind) + "Save/";
        string vFullPath = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + vName);
        // Same path rules as SavePrizeRecord; a null load returns before anything is parsed.
        byte[] vData = Tools.Load(vPath, vFullPath, 0, false);

        if (vData == null)
        {
            return;
        }

        string vJsonData = System.Text.Encoding.UTF8.GetString(vData);
        rSlotPrizeRecord[] vPrizeArr = Tools.DeserializeObject<rSlotPrizeRecord[]>(vJsonData);
    }

    /**
     * <summary>檢查歷史資料是否有效</summary>
     * */
    private void CheckPrizeData()
    {
        // One record from another machine is enough to clear the whole list, not just that record;
        // an empty list is kept as is.
        bool vFind = false;
        for(int i = 0;i<mPrizeList.Count;i++)
        {
            if (mPrizeList[i].Machine != GameInfo.LittleGameMgr.Serial)
            {
                vFind = true;
                break;
            }
        }

        if (vFind == true)
        {
            mPrizeList.Clear();
        }
    }

    /**
      * <summary>進入遊戲場前，讀取之前的中獎紀錄</summary>
      * */
	public void DoInitLoadData()
     {
        // GameKind and Serial must be set first, since they decide the path and the machine check.
        // Loaded records are appended without clearing mPrizeList. If the history file is missing,
        // the method returns before the high record file is read.
        string vName = string.Empty;
        //0 = prilist , 1 = high
        vName = "PrizeRecords.txt";

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)this.mGameKind) + "Save/";
        string vFullPath = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + vName);
        byte[] vData = Tools.Load(vPath, vFullPath, 0, false);

        if (vData == null)
        {
            return;
        }

        string vJsonData = System.Text.Encoding.UTF8.GetString(vData);
        rSlotPrizeRecord [] vPrizeArr = Tools.DeserializeObject<rSlotPrizeRecord[]>(vJsonData);

        for (int i = 0; i < vPrizeArr.Length; i++)
        {
            mPrizeList.Add(vPrizeArr[i]);
        }

        CheckPrizeData();

        //高級獎讀取
        vName = "HighPrizeRecords.txt";

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)this.mGameKind) + "Save/";
        vFullPath = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + vName);
        byte[] vData2 = Tools.Load(vPath, vFullPath, 0, false);

        if (vData2 == null)
        {
            return;
        }

        string vJsonData2 = System.Text.Encoding.UTF8.GetString(vData2);
        rSlotPrizeRecord vHighArr = Tools.DeserializeObject<rSlotPrizeRecord>(vJsonData2);

        mHighPrize  = vHighArr;

        // A high record from another machine is blanked field by field and the count reset to 0;
        // otherwise the count is parsed back from PrizeItem with ToInt.
        if (mHighPrize.Machine != GameInfo.LittleGameMgr.Serial)
        {
            mHighPrize.Date = string.Empty;
            mHighPrize.Machine = string.Empty;
            mHighPrize.Money = string.Empty;
            mHighPrize.PrizeItem = string.Empty;
            mHighCount = 0;
        }
        else
        {
            mHighCount = mHighPrize.PrizeItem.ToInt();
        }
    }

    /**
     * <summary>遊戲清除</summary>
     * */
    public void DoClearData()
    {
        // Resets memory only; saved files stay, so a later DoInitLoadData can bring them back.
        mPrizeList.Clear();
        mHighPrize = new rSlotPrizeRecord();
        mHighCount = 0;
    }

    /**
     * <summary>取得遊戲存檔路徑</summary>
     * */
    private string GetPath()
    {
        string vPath = string.Empty;

        // Returns a relative folder for the two known kinds and an empty string for any other.
        switch (this.GameKind)
        { 
            case (int)eResData.GAME_ASKGOD:
                vPath = "Games/AskGod/";
            break;
            case (int)eResData.GAME_BASKETBALL:
            vPath = "Games/Basketball/";
            break;
        }
        return vPath;
    }

	#endregion
}
