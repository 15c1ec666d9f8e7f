/*
 * Keeps the current player's slot prize history for the active game kind. New records are
 * filtered, appended to a 50-entry list and the whole list is rewritten to a per-player save file.
 * A countdown driven by Update later turns the pending records into display rows.
 * LoadHistoryRecord must run first, because it sets the game kind that Update needs to be
 * non-zero, and it rebuilds rows from the saved file. ToSaveRecord, Update and SetRecordData share
 * mSubCount, mWaitFlag and mWaitTime: each save raises the pending count and restarts the wait,
 * and the flush appends that many of the newest records to mPrizeList, which is also capped at 50.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TSlotMgr
{
    MonoBehaviour mMono;
    /// <summary>
    /// Each accepted save restarts the countdown at this value, so saves that arrive within 8
    /// seconds of each other are flushed together; saves at 0 s and 3 s give mSubCount 2 and one
    /// flush near 11 s.
    /// </summary>
    const float mWaitRenewSec = 8f;

    /// <summary>
    /// Game kind the history was loaded for; 0 means nothing is loaded and Update does no work.
    /// </summary>
    int mNowGameType;
    /// <summary>
    /// Non-zero while saved records are waiting to become rows; it also decides whether the flush
    /// starts the guide-lottery coroutine.
    /// </summary>
    byte mWaitFlag;
    float mWaitTime;
    /// <summary>
    /// Number of newest entries in mSlotRecordList that have no row in mPrizeList yet.
    /// </summary>
    int mSubCount;


    /// <summary>
    /// When false, Update pauses the countdown without losing the pending records.
    /// </summary>
    bool mStartCount = true;

    OUIQuickBar mQuickBar;
    public OUISettingInfo mSettingInfo;

    /// <summary>
    /// Raw records in save order, oldest first, capped at 50 by SavePrizeRecord; this whole list is
    /// what gets written to disk.
    /// </summary>
    public List<rSlotPrizeData> mSlotRecordList = new List<rSlotPrizeData>();
    /// <summary>
    /// Formatted rows for display, oldest first, kept to at most 50 by SetRecordData.
    /// </summary>
    public List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    #region NowData = Set、Del
    #endregion

    #region Normal Function
    /// <summary>
    /// Registers itself as the global GameInfo.SlotMgr; the lists already exist from their field
    /// initializers when this body runs, so ClearRecord can clear them.
    /// </summary>
    public TSlotMgr(MonoBehaviour vMono)
    {
        this.mMono = vMono;
        GameInfo.SlotMgr = this;

        this.ClearRecord();
    }

    public bool StartCount
    {
        get
        {
            return mStartCount;
        }
        set
        {
            mStartCount = value;
        }
    }

    public int NowGameType
    {
        get
        {
            return this.mNowGameType;
        }
    }

    /// <summary>
    /// ClearRecord has to run before the lists are set to null because it calls Clear on both of
    /// them; GameInfo.SlotMgr is released too, so the global no longer points at this instance.
    /// </summary>
    public void Free()
    {
        this.mMono = null;
        GameInfo.SlotMgr = null;

        this.ClearRecord();

        mSlotRecordList.TrimExcess();
        mSlotRecordList = null;
        mPrizeList.TrimExcess();
        mPrizeList = null;
    }

    public void InitObj()
    {
    }

    
    #endregion

    #region 第3方自定義程式
    /// <summary>
    /// Per-frame tick; the checks run in this order so that a change of game kind clears the
    /// history even while no save is pending or counting is paused.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (mNowGameType == 0)
        {
            return;
        }

        // The player moved to another game kind and the loaded history belongs to the old one, so
        // it is dropped and mNowGameType goes back to 0 until the next load.
        if (mNowGameType != GameInfo.RoleMgr.GameKind)
        {
            ClearRecord();
            return;
        }

        if (mWaitFlag == 0)
            return;

        if (mStartCount == false)
        {
            return;
        }

        // Counts down by the caller's deltaTime, so pausing through StartCount freezes the
        // remaining time instead of resetting it.
        mWaitTime -= deltaTime;

        if (mWaitTime <= 0f)
            SetRecordData();
    }

    /// <summary>
    /// Sets StartCount back to true and resets mSubCount.
    /// </summary>
    public void ClearRecord()
    {
        // Returns to the unloaded state, so Update stops until LoadHistoryRecord sets the game
        // kind again.
        mNowGameType = 0;
        mWaitFlag = 0;
        mWaitTime = 0f;
        mSubCount = 0;

        mStartCount = true;
        mSlotRecordList.Clear();
        mPrizeList.Clear();
    }

    /// <summary>
    /// Only records accepted by SavePrizeRecord count. The pending count is capped at the list
    /// size, so after 60 saves into a full 50-entry list only 50 rows are flushed.
    /// </summary>
    public void ToSaveRecord(rSlotPrizeData vRecord)
    {
        if (SavePrizeRecord(vRecord))
        {
            mSubCount = Math.Min(mSubCount + 1, mSlotRecordList.Count);
            // Arms the flush and restarts the 8-second wait, so each newer save pushes the flush
            // back.
            mWaitFlag = 1;
            mWaitTime = mWaitRenewSec;
        }
    }

    /// <summary>
    /// Turns the last mSubCount records into display rows, oldest of them first: with Count 50 and
    /// mSubCount 3, i runs 3, 2, 1 and reads indices 47, 48, 49.
    /// </summary>
    void SetRecordData()
    {
        for (int i = mSubCount; i > 0; i--)
        {
            // mSubCount never exceeds Count, because ToSaveRecord caps it at the number of records
            // the 50-record cap keeps.
            int vIndex = mSlotRecordList.Count - i;
            rSlotPrizeData vRecord = mSlotRecordList[vIndex];
            DateTime vDateTime = vRecord.RecTime.ToDateTime();
            // Month/day hour:minute, each with two digits, e.g. "03/07 14:05"; the year and
            // seconds are not shown.
            string vTimeStr = vDateTime.Month.ToString("00") + "/" + vDateTime.Day.ToString("00") + " " + vDateTime.Hour.ToString("00") + ":" + vDateTime.Minute.ToString("00");
            // Zero-padded ids: RegID 3 and TableID 12 give "03-012".
            string vIDStr = vRecord.RegID.ToString("00") + "-" + vRecord.TableID.ToString("000");
            string vCoinStr = vRecord.Coin.ToString();
            string vPrizeStr = string.Empty;

            vPrizeStr = this.GetPrizeName(vRecord);

            mPrizeList.Add(new rSlotPrizeRecord(vTimeStr, vIDStr, vPrizeStr, vCoinStr));

            // Adding a 51st row drops the oldest one, so the row list stays at 50.
            if (mPrizeList.Count > 50)
            {
                mPrizeList.RemoveAt(0);
            }
        }
        // Within this class mWaitFlag is set only by ToSaveRecord, so rows rebuilt by
        // LoadHistoryRecord do not start the coroutine. A flush after a save does start it, and
        // that needs mSettingInfo to be assigned.
        if (mSubCount > 0 && mWaitFlag != 0)
        {
            this.mMono.StartCoroutine(mSettingInfo.SetGuideLottery());
        }

        // Both are reset so that the next save starts a new batch.
        mSubCount = 0;
        mWaitFlag = 0;
    }
    #endregion

    #region Function
    
    /// <summary>
    /// Returns false without storing anything when the record belongs to another game kind or
    /// another player; on success it rewrites the whole save file from the in-memory list.
    /// </summary>
    bool SavePrizeRecord(rSlotPrizeData vRecord)
    {
        int vGameKind = GameInfo.RoleMgr.GameKind;
        if (vRecord.GameType != GameInfo.RoleMgr.GameKind)
        {
            return false;
        }
        if (vRecord.PlayerID != GameInfo.RoleMgr.PlayerID)
        {
            return false;
        }
        mSlotRecordList.Add(vRecord);
        // A 51st record drops the oldest, so once the list is full it stays at 50 entries for the
        // write below.
        if (mSlotRecordList.Count > 50)
        {
            mSlotRecordList.RemoveAt(0);
        }

        // The array is serialized to text and then to UTF-8 bytes; LoadHistoryRecord reverses
        // these steps on the same folder and file name.
        string vSaveString = Tools.SerializeObject(mSlotRecordList.ToArray());
        byte[] vSaveByte = System.Text.Encoding.UTF8.GetBytes(vSaveString);

        // The folder is the persistent data path, then Resources, the language path, the game
        // kind's resource path and Save. The file name is the language name plus the player id
        // plus PrizeRecords.txt, so each language, game kind and player has its own history.
        string vPath = @Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + Const_Common.GetResFilePath((eResData)vGameKind) + @"Save/";
        string vFile = Const_Common.Langeage_Name[GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

        Tools.Save(vPath, vFile, vSaveByte);


        return true;
    }


    /// <summary>讀取此玩家的歷史記錄</summary>
    public void LoadHistoryRecord()
    {
        // Starts from an empty state, then takes the current game kind, which Update compares
        // against to detect a change of game.
        ClearRecord();
        mNowGameType = GameInfo.RoleMgr.GameKind;
        string KindName = Const_Common.GetResFilePath((eResData)mNowGameType);
        string vPath = @Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + KindName + @"Save/";
        string vFile = Const_Common.Langeage_Name[GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

        // When Tools.Load or the deserializer gives null, the lists stay empty but mNowGameType
        // stays set, so later saves are still flushed.
        byte[] vData = Tools.Load(vPath, vFile);
        if (vData == null)
        {
            return;
        }
        string vString = System.Text.Encoding.UTF8.GetString(vData);
        // 反序列化
        rSlotPrizeData[] vRecordObject = Tools.DeserializeObject<rSlotPrizeData[]>(vString);
        if (vRecordObject == null)
        {
            return;
        }

        for (int i = 0; i < vRecordObject.Length; i++)
        {
            mSlotRecordList.Add(vRecordObject[i]);
        }

        // Every loaded record is pending, so SetRecordData builds rows for all of them right away
        // instead of waiting for the timer.
        mSubCount = mSlotRecordList.Count;
        SetRecordData();
    }

    /// <summary>設定名稱到獎項紀錄</summary>
    string GetPrizeName(rSlotPrizeData vRecord)
    {
        // The default text is the Kind number itself, kept for any game kind or Kind value that no
        // branch below handles.
        string vPrizeStr = vRecord.Kind.ToString();
        // Switches on mNowGameType rather than the record's own GameType; SavePrizeRecord and the
        // game-kind check in Update keep the two equal.
        switch ((eResData)mNowGameType)
        {
            case eResData.Prince:
                if (vRecord.Kind == 1)
                {
                    // These labels carry the record's Cycle, so Kind 1 with Cycle 5 gives "BB(5)".
                    vPrizeStr = String.Format("BB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 2)
                {
                    vPrizeStr = String.Format("RB({0})", vRecord.Cycle);
                }
				else if (vRecord.Kind == 3)
				{
                    vPrizeStr = Const_Common.GetDataString(50207);
                }
                break;
			case eResData.Fruit:
				// Kinds below 14 show only the looked-up name; kinds of 14 and above append Count,
				// e.g. "name(3)".
				if (vRecord.Kind < 14)
				{
					vPrizeStr = Const_Common.GetDataString(Const_Fruit.mFruitRrizeItemName[vRecord.Kind]);
				}
				else
				{
					vPrizeStr = string.Format("{0}({1})",Const_Common.GetDataString(Const_Fruit.mFruitRrizeItemName[vRecord.Kind]),vRecord.Count);
				}
                break;
            case eResData.Raltalio:
                vPrizeStr = Const_Common.GetDataString(Const_Raltalio.mRaltalioRrizeItemName[vRecord.Kind]);
                break;
            case eResData.GoldDigger:
                if (vRecord.Kind == 1)
                {
                    vPrizeStr = String.Format("BB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 2)
                {
                    vPrizeStr = String.Format("SB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 3)
                {
                    vPrizeStr = Const_Common.GetDataString(50562);
                }
                break;
			case eResData.Hula:
				if (vRecord.Kind == 1)
				{
					vPrizeStr = "Bonus * 27";
				}
				else if (vRecord.Kind > 1 && vRecord.Kind < 10)
				{
					// Kinds 2 to 9 join their own name with the name stored at entry 0 of the same
					// table.
					vPrizeStr = Const_Common.GetDataString(Const_Hula.PrizePICName[vRecord.Kind]) + Const_Common.GetDataString(Const_Hula.PrizePICName[0]);
				}
                else if (vRecord.Kind == 10)
				{
                    vPrizeStr = Const_Common.GetDataString(Const_Hula.PrizePICName2[1]) + Const_Common.GetDataString(Const_Hula.PrizePICName[0]);
				}
                else if (vRecord.Kind == 11)
				{
                    vPrizeStr = Const_Common.GetDataString(Const_Hula.PrizePICName2[0]) + Const_Common.GetDataString(Const_Hula.PrizePICName[0]);
				}
				else if (vRecord.Kind == 12)
				{
                    vPrizeStr = "Bonus * 1";
				}
				else if (vRecord.Kind == 13)
				{
                    vPrizeStr = "Bonus * 2";
				}
				else if (vRecord.Kind == 14)
				{
                    vPrizeStr = "Bonus * 3";
				}
                else if (vRecord.Kind == 15)
                {
                    // Only LangKind 1 and 2 have texts here; with any other language the Kind
                    // number stays as the text.
                    if (GameInfo.LangKind == 1)
                    {
                        vPrizeStr = "大彩金";
                    }
                    else if (GameInfo.LangKind == 2)
                    {
                        vPrizeStr = "Big" + Const_Common.GetDataString(50562);
                    }
                }
                else if (vRecord.Kind == 16)
                {
                    if (GameInfo.LangKind == 1)
                    {
                        vPrizeStr = "小彩金";
                    }
                    else if (GameInfo.LangKind == 2)
                    {
                        vPrizeStr = "Small" + Const_Common.GetDataString(50562);
                    }
                }
                break;
			case eResData.FaFa:
                if (vRecord.Kind == 1)
                {
                    vPrizeStr = String.Format("BB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 2)
                {
                    vPrizeStr = String.Format("RB({0})", vRecord.Cycle);
                }
                break;
			case eResData.Myth:
                if (vRecord.Kind >= 1 && vRecord.Kind <= 9)
                {
                    vPrizeStr = Const_Common.GetDataString(Const_Myth.PrizePICName[vRecord.Kind]);
                }
                else if (vRecord.Kind == 10)
                {
                    vPrizeStr = "FreeGame*" + vRecord.Count.ToString();
                }
                break;
            case eResData.Gold210:
                if (vRecord.Kind == 1)
                {
                    // Kind 1 shows the Count: Count 4 gives "Bonus＊4" with a full-width asterisk.
                    vPrizeStr = string.Format("Bonus＊{0}",vRecord.Count);
                }
                else if (vRecord.Kind == 2)
                {
                    vPrizeStr = string.Format("{0}",Const_Common.GetDataString(50107));
                }
                break;
			case eResData.SanGo:
				// Kinds 1 and 2 use the table entry as it is, Kind 3 adds Cycle in parentheses,
				// and only Kind 4 passes its entry through GetDataString.
				if (vRecord.Kind < 3 && vRecord.Kind > 0)
				{
					vPrizeStr = string.Format("{0}",Const_SanGo.GetSanGoPrizeName[vRecord.Kind]);
				}
				else if (vRecord.Kind == 3)
				{
					vPrizeStr = string.Format("{0}({1})",Const_SanGo.GetSanGoPrizeName[vRecord.Kind], vRecord.Cycle);
				}
                else if (vRecord.Kind == 4)
                {
                    vPrizeStr = Const_Common.GetDataString(Const_SanGo.GetSanGoPrizeName[vRecord.Kind]);
                }
				break;
			case eResData.Tiger:
                if (vRecord.Kind == 1)
                {
                    vPrizeStr = String.Format("BB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 2)
                {
                    vPrizeStr = String.Format("RB({0})", vRecord.Cycle);
                }
                break;
			case eResData.Beasts10:
                if (vRecord.Kind == 1)
                {
                    vPrizeStr = String.Format("BB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 2)
                {
                    vPrizeStr = String.Format("RB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 3)
                {
                    vPrizeStr = Const_Common.GetDataString(50562);
                }
                break;
            case eResData.Seashell:
                if (vRecord.Kind == 1)
                {
                    // For Kind 1 the looked-up text is itself a format string that receives Count.
                    vPrizeStr = string.Format(Const_Common.GetDataString(Const_Treasure.GetTreasurePrizeName[vRecord.Kind]), vRecord.Count);
                }
                else
                {
                    vPrizeStr = Const_Common.GetDataString(Const_Treasure.GetTreasurePrizeName[vRecord.Kind]);
                }
                break;
            case eResData.TSG:
                // Kinds below 10 come from the name table; kinds 10 and 11 use fixed labels.
                if (vRecord.Kind < 10)
                {
                    vPrizeStr = Const_Common.GetDataString(Const_TSGs.GetPrizeName[vRecord.Kind]);
                }
                else if (vRecord.Kind == 10)
                {
                    vPrizeStr = "Bonus1";
                }
                else if (vRecord.Kind == 11)
                {
                    vPrizeStr = "Bonus2";
                }
                break;
            case eResData.BeastParty:
                if (vRecord.Kind == 1)
                {
                    vPrizeStr = String.Format("BB({0})", vRecord.Cycle);
                }
                else if (vRecord.Kind == 2)
                {
                    vPrizeStr = String.Format("RB({0})", vRecord.Cycle);
                }
                break;

        }
        return vPrizeStr;
    }

    #endregion
}
