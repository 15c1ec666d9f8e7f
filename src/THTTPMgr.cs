/*
 * Downloads a game's resource files from a web server into the app's persistent data folder and
 * tracks progress for the UI. Start is the entry point. It loads the local file-name-to-MD5
 * record, fetches the server's file list, keeps only the entries whose record is missing or
 * differs, and then runs one or two download coroutines over that list. Those coroutines share the
 * update list, the claim marks in mRes_Flag, the record dictionary and the progress counters. The
 * server address and expected version come from mHTTP, so Load_HTTP or the HTTP setter must run
 * before Start. The owner calls Update to forward progress to the callback passed to Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using ICSharpCode.SharpZipLib.Zip;
using System.IO;

//------------------------------------------------------------------------------
/// <summary>
/// Handle Http that downloads resource data
/// </summary>
public class THTTPMgr
{
    #region - Member Properties -

    private MonoBehaviour mMono;

    /// <summary>
    /// Size in bytes of the chunk buffer used when copying zip entries to disk: 1024 * 1024 * 1 =
    /// 1,048,576.
    /// </summary>
    int mSize = 1024 * 1024 * 1;

    /// <summary>
    /// Set when file downloads begin in HandleDownload, and used by ComputeNeedTime as the start of
    /// the elapsed time.
    /// </summary>
    private DateTime mTime1 = DateTime.Now;
    /// <summary>
    /// Set when file downloads end; the span from mTime1 to this value is written to the debug log.
    /// </summary>
    private DateTime mTime2 = DateTime.Now;

    private const string HTTP_HEADER = "http://";

    /// <summary>
    /// Entries from the server list that need downloading, in list order; the download coroutines
    /// index into it.
    /// </summary>
    private List<rResData> mRes_Update;
    /// <summary>
    /// Claim marks per index of mRes_Update, so that parallel download coroutines never take the
    /// same entry; cleared before each run in FileDL_Analytics.
    /// </summary>
    private byte[] mRes_Flag = new byte[64];
    /// <summary>
    /// File name to MD5 code of files already on disk; loaded from and saved to the Versions file,
    /// and updated after each verified download.
    /// </summary>
    private Dictionary<string, string> mRes_Record;

    private rHTTPInfo mHTTP;
    private rIOSHTTPInfo mIOSHTTP;

    /// <summary>
    /// Moves from NONE to UPDATE while the list is fetched, to DOWNLOAD while files are fetched,
    /// and to OVER at the end; it becomes ERROR on a version mismatch.
    /// </summary>
    private eHTTP mStatus;
    private eResData mGameKind;
    private bool mIsCancel;
    byte[] mBuffer;
    /// <summary>
    /// Number of download coroutines MultiDownload starts; set from FileDL_Analytics to 0, 1 or 2.
    /// </summary>
    private byte mMultiLineDL = 1;

    /// <summary>
    /// Sums the size of every listed entry, whether or not it needs downloading; mLCount counts the
    /// same entries.
    /// </summary>
    private long mLSize;        // Compute Size
    /// <summary>
    /// Sum of sizes of only the entries that need downloading; MultiDownload waits until mNowSize
    /// reaches it.
    /// </summary>
    private long mTotalSize;    // Target Size
    /// <summary>
    /// Grows by each entry's listed FileSize as entries are finished or skipped, not by bytes
    /// received.
    /// </summary>
    private long mNowSize;      // Now Size

    private int mLCount;
    /// <summary>
    /// Set to the number of entries needing download; mNowCount holds the 1-based index of the
    /// latest claimed entry.
    /// </summary>
    private int mTotalCount;    
    private int mNowCount;      

    /// <summary>
    /// Progress callback supplied to Start, run by Update and cleared at the end of Start.
    /// </summary>
    EVT_Update mEVT_Update;

    #endregion

    #region - Constructer -

    //------------------------------------------------------------------------------
    /// <summary>
    /// Constructer
    /// </summary>
    /// <param name="vMono"> MonoBehaviour </param>
    public THTTPMgr(MonoBehaviour vMono)
    {
        // Registers this instance globally so other managers can reach it; Free removes the
        // registration.
        GameInfo.HTTPMgr = this;
        mMono = vMono;

        if (mRes_Update != null)
        {
            mRes_Update.Clear();
        }
        else
        {
            mRes_Update = new List<rResData>();
        }

        if (mRes_Record != null)
        {
            mRes_Record.Clear();
        }
        else
        {
            mRes_Record = new Dictionary<string, string>();
        }
        mBuffer = new byte[mSize];
    }

    #endregion

    #region - Get / Set -
    //------------------------------------------------------------------------------
    /// <summary>
    /// Get Status
    /// </summary>
    public eHTTP Status
    {
        get { return mStatus; }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 獲得遊戲類型
    /// </summary>
    public eResData GameKind
    {
        get{return mGameKind;}
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 設定是否取消下載
    /// </summary>
    public bool IsCancel 
    { 
        get{return mIsCancel;}
        set{SetIsCancel(value);}
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 取得全部資源
    /// </summary>
    public long TotalSize{get{return mTotalSize;}}

    //------------------------------------------------------------------------------
    /// <summary>
    /// 獲得現在大小
    /// </summary>
    public long NowSize { get { return mNowSize;} }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 取得總資源檔數
    /// </summary>
    public int TotalCount{get{return mTotalCount;}}

    //------------------------------------------------------------------------------
    /// <summary>
    /// 取得當前資源檔數
    /// </summary>
    public int NowCount { get { return mNowCount; } }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Time 1
    /// </summary>
    public DateTime Time1{get{return mTime1;}}

    //------------------------------------------------------------------------------
    /// <summary>
    /// Time 2
    /// </summary>
    public DateTime Time2{get{return mTime2;}}

    //------------------------------------------------------------------------------
    /// <summary>
    /// Http Info
    /// </summary>
    public rHTTPInfo HTTP
    {
        get { return mHTTP; }
        set { mHTTP = value; }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// IOS HTTP Info
    /// </summary>
    public rIOSHTTPInfo IOSHTTP{get{return mIOSHTTP;}}
    #endregion

    #region - Behavior -

    //------------------------------------------------------------------------------
    /// <summary>
    /// Free
    /// </summary>
    public void Free()
    {
        // Drops the global registration and both collections; Init recreates the collections if
        // Start runs again afterwards.
        GameInfo.HTTPMgr = null;
        mMono = null;

        if (mRes_Update != null)
        {
            mRes_Update.Clear();
            mRes_Update = null;
        }

        if (mRes_Record != null)
        {
            mRes_Record.Clear();
            mRes_Record = null;
        }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Update Handling
    /// </summary>
    public void Update()
    {
        // Runs the progress callback only while Start has one set, so calls outside a download do
        // nothing.
        if (mEVT_Update != null)
        {
            mEVT_Update();
        }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // Resets status, cancel flag, counters and callback so that each Start begins from zero
        // instead of adding to a previous run.
        mStatus = eHTTP.NONE;
        mGameKind = eResData.NONE;

        mIsCancel = false;

        mLSize = 0;
        mTotalSize = 0;
        mNowSize = 0;

        mLCount = 0;
        mTotalCount = 0;
        mNowCount = 0;

        mEVT_Update = null;

        if (mRes_Update != null)
        {
            mRes_Update.Clear();
        }
        else
        {
            mRes_Update = new List<rResData>();
        }

        if (mRes_Record != null)
        {
            mRes_Record.Clear();
        }
        else
        {
            mRes_Record = new Dictionary<string, string>();
        }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 設定是否取消下載
    /// </summary>
    /// <param name="vIsCancel"> bool </param>
    private void SetIsCancel(bool vIsCancel)
    {
        mIsCancel = vIsCancel;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Set IOSHTTP Info
    /// </summary>
    /// <param name="iVersion"> 版本號</param>
    /// <param name="iServerSite"> 網址</param>
    public void SetIOSHTTPInfo(string iVersion, string iServerSite)
    {
        mIOSHTTP.Version = iVersion;
        mIOSHTTP.ServerSite = iServerSite;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 取得設定網址
    /// </summary>
    public string GetHTTPLocation()
    {
        // Builds the base URL from the currently set mHTTP, so it is only meaningful after
        // Load_HTTP or the HTTP setter.
        return GetHTTPLocation(mHTTP);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 取得設定網址
    /// </summary>
    /// <param name="vHTTP"> rHTTPInfo </param>
    private static string GetHTTPLocation(rHTTPInfo vHTTP)
    {
        string ip = vHTTP.IP;
        string gameName = vHTTP.Name;
        return HTTP_HEADER + ip + "/" + gameName + "/Android" + "/";

    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 獲得語系路徑
    /// </summary>
    /// <param name="vLang"> 語系 </param>
    private string GetLangPath(eLang vLang)
    {
        // TW gives "TW/", EN gives "EN/", and NONE or any other value gives an empty segment, so
        // paths then have no language folder.
        switch (vLang)
        {
            case eLang.NONE:
                return string.Empty;
            case eLang.TW:
                return "TW/";
            case eLang.EN:
                return "EN/";
        }

        return string.Empty;
    }

    private string GetResFilePath(eResData vKind)
    {
        return string.Empty;
    }

    // -= Load =
    //------------------------------------------------------------------------------
    /// <summary>
    /// 資料獲得 ios http
    /// </summary>
    public IEnumerator GetIOSData()
    {
        // Retries at once, with no delay, until a request returns without an error; only then is
        // mIOSHTTP replaced.
        while (true)
        {
            WWW www = new WWW("http://ws.game-host.example/DC_Slot/IOSCheck.aspx");
            yield return www;
            if (www.error != null)
            {
                continue;
            }
            mIOSHTTP = Tools.DeserializeObject<rIOSHTTPInfo>(www.text);
            // The deserialized server site is overwritten with a fixed host, so the response's own
            // value is not kept.
            mIOSHTTP.ServerSite = "ssltest.game-host.example";

            www.Dispose();
            www = null;
            break;
        }//while
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Load HTTP
    /// </summary>
    public IEnumerator Load_HTTP()
    {
        // Without a data manager, mHTTP is left unchanged and later URLs are built from whatever
        // it held before.
        if (GameInfo.DataMgr == null)
        {
            yield break;
        }

        TResObject vObject = new TResObject();
        yield return
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(Application.streamingAssetsPath + "/",
            "HTTPR", vObject), null);

        // The loaded bytes are read as UTF-8 JSON describing the server IP, game name and expected
        // version.
        string vJson = System.Text.Encoding.UTF8.GetString(vObject.Data);
        mHTTP = Tools.DeserializeObject<rHTTPInfo>(vJson);

        vObject.Dispose();
        vObject = null;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 讀取資源資訊
    /// </summary>
    /// <param name="vKind"> 類型 </param>
    private void LoadResInfo(eLang vLang, eResData vKind)
    {
        // 路徑
        string zLang = GetLangPath(vLang);
        // Example: language TW gives persistentDataPath + "/Resources/TW/Versions/"; SaveResInfo
        // writes to the same place.
        string zPath = Application.persistentDataPath + "/Resources/" + zLang + "Versions/";
        string zFileName = Const_Common.GetResFileName(vKind);
        // An unknown kind has no file name, so the record keeps whatever state it had, which after
        // Init is empty.
        if (zFileName == string.Empty)
        {
            return;
        }

        // 資料讀取
        byte[] vDatas = Tools.Load(zPath, zFileName, 0, false);
        // With no saved file, the record stays empty, so CheckNeedUpdate treats every listed file
        // as needing download.
        if (vDatas == null)
        {
            return;
        }
        string vJson = System.Text.Encoding.UTF8.GetString(vDatas);
        rMD5Info[] vCodes = Tools.DeserializeObject<rMD5Info[]>(vJson);

        if (mRes_Record != null)
        {
            mRes_Record.Clear();
        }
        else
        {
            mRes_Record = new Dictionary<string, string>();
        }

        for (int i = 0; i < vCodes.Length; ++i)
        {
            // Dictionary.Add throws if the saved list repeats a file name.
            mRes_Record.Add(vCodes[i].FlieName, vCodes[i].MD5Code);
        }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 讀取資源資訊
    /// </summary>
    /// <param name="vKind"> 類型 </param>
    private IEnumerator ILoadResInfo(eLang vLang, eResData vKind, int vXor=0)
    {
        // 路徑
        string zLang = GetLangPath(vLang);
        string zPath = Application.persistentDataPath + "/Resources/" + zLang + "Versions/";
        string zFileName = Const_Common.GetResFileName(vKind);
        yield break;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 儲存資源資訊
    /// </summary>
    /// <param name="vKind"> 類型 </param>
    private void SaveResInfo(eLang vLang, eResData vKind)
    {
        string zLang = GetLangPath(vLang);
        string zPath = Application.persistentDataPath + "/Resources/" + zLang + "Versions/";
        string zFileName = Const_Common.GetResFileName(vKind);
        if (zFileName == string.Empty)
        {
            return;
        }

        // Writes the whole record back to the same path and file name LoadResInfo reads, so the
        // next run sees the files verified so far.
        rMD5Info[] vCodes = new rMD5Info[mRes_Record.Count];
        int i = 0;
        foreach (KeyValuePair<string, string> d in mRes_Record)
        {
            vCodes[i].FlieName = d.Key;
            vCodes[i].MD5Code = d.Value;
            ++i;
        }

        string vJson = Tools.SerializeObject(vCodes);
        Tools.Save(zPath, zFileName, System.Text.Encoding.UTF8.GetBytes(vJson), 0);
    }
    #endregion

    // -= Method =
    //------------------------------------------------------------------------------
    /// <summary>
    /// 確認是否可進行下載
    /// </summary>
    public bool CheckCanDownload()
    {
        // Returns false only while the list or files are being fetched and cancel is not set; any
        // other status, or a set cancel flag, gives true.
        if (mIsCancel)
        {
            return true;
        }

        if (mStatus == eHTTP.UPDATE)
        {
            return false;
        }

        if (mStatus == eHTTP.DOWNLOAD)
        {
            return false;
        }

        return true;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 檢查是否需要進行更新
    /// </summary>
    /// <param name="vData"> 資料 </param>
    /// <returns> true: 要更新; false: 不要更新</returns>
    private bool CheckNeedUpdate(rResData vData)
    {
        // 檔案不存在
        string zFullPath = Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName;
        // Returns true when the listed file must be fetched: it is missing on disk, unrecorded, or
        // recorded with a different MD5.
        FileInfo checkInfo = new FileInfo(zFullPath);
        // Zip entries skip the on-disk check because DownLoad_Zip_Ex deletes the archive after
        // extracting it, so only the record can show it was installed.
        if (vData.FileName.EndsWith(".zip") == false)
        {
            if (!System.IO.File.Exists(zFullPath))
            {
                return true;
            }
        }

        // 沒有記錄檔
        if (mRes_Record == null)
        {
            mRes_Record = new Dictionary<string, string>();
        }
        else
        {
            // 檔案未記錄
            if (!mRes_Record.ContainsKey(vData.FileName))
            {
                return true;
            }

            // MD5碼不同
            if (string.Compare(mRes_Record[vData.FileName], vData.MD5Code, false) != 0)
            {
                return true;
            }
        }

        // 一致 不需要進行更新
        return false;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 加入或更新下載資訊
    /// </summary>
    /// <param name="vData"> 資料 </param>
    private void AddDownloadRecord(rResData vData)
    {
        // 沒有記錄檔
        if (mRes_Record == null)
        {
            // Adds or overwrites the entry, so afterwards the record holds the list's MD5 for this
            // file name.
            mRes_Record = new Dictionary<string, string>();
            mRes_Record.Add(vData.FileName, vData.MD5Code);
        }
        else
        {
            // 檔案存在
            if (mRes_Record.ContainsKey(vData.FileName))
            {
                if (string.Compare(mRes_Record[vData.FileName], vData.MD5Code, false) != 0)
                {
                    mRes_Record[vData.FileName] = vData.MD5Code;
                }
            }
            else
            {
                mRes_Record.Add(vData.FileName, vData.MD5Code);
            }
        }

    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 估計所需時間
    /// </summary>
    public string ComputeNeedTime()
    {
        // Outside the download phase, or before any progress, there is nothing to scale from, so a
        // zero time is returned.
        if (mStatus != eHTTP.DOWNLOAD)
        {
            return "00 Min 00 Sec";
        }

        if (mNowSize == 0)
        {
            return "00 Min 00 Sec";
        }

        // Scales elapsed time by total over done. Example: 30 s elapsed with 25 of 100 MB done
        // gives 120 s in all, leaving 90 s, formatted as "01 Min 30 Sec".
        long zDiffer = DateTime.Now.Ticks - mTime1.Ticks; // 扣除掉的時間
        long zNeed = mTotalSize * zDiffer / mNowSize;       // 目前總時間需要的時間
        TimeSpan t = new TimeSpan(zNeed - zDiffer); // 計算剩下的時間
        // Only the minutes and seconds parts of the span are formatted.
        return string.Format("{0} Min {1} Sec", t.Minutes.ToString("D2"), t.Seconds.ToString("D2"));
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 讀取網站資源
    /// </summary>
    /// <param name="vEVT_Finish"> 完成 </param>
    /// <param name="vEVT_Error"> 錯誤 </param>
    public IEnumerator Start(eLang vLang, eResData vKind, EVT_Result vEVT_Finish = null, EVT_Update vEVT_Update = null, EVT_Result vEVT_Error = null)
    {
        // One result object carries the error flag between HandleDownload and this method, and is
        // disposed at the end.
        TResObject vObject = new TResObject();

        Init();
        mEVT_Update = vEVT_Update;

        // 讀取紀錄檔
        LoadResInfo(vLang , vKind);

        // 下載
        yield return GameInfo.CoroutineMgr.StartCoroutine(HandleDownload(vObject, vLang, vKind), null);
        // The error flag here was last written either by the list download, which must succeed to
        // leave its retry loop, or by the data reload in HandleDownload.
        if (vObject.IsErr)
        {     
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60259)));
            if (vEVT_Error != null)
            {
                vEVT_Error(vKind);
            }
        }
        else if (!mIsCancel)
        {
            // The game is registered only on success without cancel; a cancelled run calls neither
            // callback.
            GameInfo.GameMgr.Add_Game(vLang, vKind);
            if (vEVT_Finish != null)
            {
                vEVT_Finish(vKind);
            } 
        }

        // The callback is cleared so later Update calls stop reporting progress for a finished
        // run.
        mEVT_Update = null;
        vObject.Dispose();
        vObject = null;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 處理下載
    /// </summary>
    /// <param name="vObject"> TResObject </param>
    /// <param name="vKind"> 類型 </param>
    private IEnumerator HandleDownload(TResObject vObject, eLang vLang, eResData vKind)
    {
        // Fetches the list, downloads the needed files, saves the record, and may reload game data
        // when a reset was requested.
        vObject.Clear();

        while (true)
        {
            // Retries the list download every 2 seconds with an on-screen message until it
            // finishes without error.
            yield return GameInfo.CoroutineMgr.StartCoroutine(Download_List(vObject, vLang, vKind), null);
            yield return new WaitForEndOfFrame();
            if (false == vObject.IsErr)
            {
                break;
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60260), "[FFFF00]", 1f);
                yield return new WaitForSeconds(2f);
            }
        }

        mStatus = eHTTP.DOWNLOAD;
        mGameKind = vKind;
        // Progress timing starts here, after the list is known, so ComputeNeedTime does not count
        // list retries.
        mTime1 = DateTime.Now;

        GameInfo.DebugMsg("Download start!");

        // 開始依序下一個
        mMultiLineDL = FileDL_Analytics();
        yield return GameInfo.CoroutineMgr.StartCoroutine(MultiDownload(vLang, vKind), null);

        // With nothing to download, progress is set to the full listed totals so the display shows
        // completion.
        if (mRes_Update.Count == 0)
        {
            mTotalSize = mLSize;
            mNowSize = mLSize;
            mTotalCount = mLCount;
            mNowCount = mLCount;
        }

        GameInfo.DebugMsg("Download over!");

        // 下載結束時間
        mTime2 = DateTime.Now;

        TimeSpan vDiffer = new TimeSpan(mTime2.Ticks - mTime1.Ticks);
        GameInfo.DebugMsg("Download Time " + vDiffer.Hours.ToString() + " Hours " + vDiffer.Minutes.ToString() + " Mins " +
            vDiffer.Seconds.ToString() + " Secs " + vDiffer.Milliseconds.ToString() + " Msecs");

        // Persisted even when cancelled, so files verified before the cancel are not fetched
        // again.
        SaveResInfo(vLang, vKind);

        mStatus = eHTTP.OVER;

        // A data reset request is consumed here: the flag is cleared, game data is freed and
        // reloaded, and the login screen's buttons are reset.
        if (GameInfo.RoleMgr.ResetData)
        {
            GameInfo.RoleMgr.ResetData = false;
            GameInfo.DataMgr.FreeData();
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadData(vObject), null);

            TUI_Login zUI = (TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login);
            if (zUI != null)
            {
                zUI.ResetButton();
            }

        }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 下載檔案清單
    /// </summary>
    /// <param name="vObject"> TResObject </param>
    /// <param name="vKind"> 資源類型 </param>
    private IEnumerator Download_List(TResObject vObject, eLang vLang, eResData vKind)
    {
        // Fills mRes_Update with the entries that need downloading and adds to the size and count
        // totals.
        vObject.Clear();

        // 路徑
        string zLang = GetLangPath(vLang);
        string zPath = GetHTTPLocation(mHTTP) + "Resources/" + zLang + "Versions/";
        string zFileName = Const_Common.GetResFileName(vKind);
        if (zFileName == string.Empty)
        {
            vObject.IsErr = true;
            yield break;
        }

        mStatus = eHTTP.UPDATE;
        //------------------------------------------------------------------------------
        // 取得 Assetbundle
        using (var vBundle = new WWW(zPath + zFileName + "?t=" + UnityEngine.Random.value))
        {
            yield return vBundle;

            // 連線失敗
            if (vBundle.error != null)
            {
                GameInfo.DebugMsg(vBundle.error);
                vObject.IsErr = true;
                yield break;
            }
            
            if (vBundle.isDone)
            {
                // 計算資料
                byte[] zBuffer = Tools.XOR(vBundle.bytes, 0);
                string vJson = System.Text.Encoding.UTF8.GetString(zBuffer);
                rResData[] vDatas = Tools.DeserializeObject<rResData[]>(vJson);

                // 不相符則停止執行
                if (vDatas[0].Version != mHTTP.Version)
                {
                    mStatus = eHTTP.ERROR;
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, string.Format(Const_Common.GetDataString(60261), mHTTP.Version, vDatas[0].Version)));
                    vObject.IsErr = true;
                    yield break;
                }

                if (mRes_Update != null)
                {
                    mRes_Update.Clear();
                }
                else
                {
                    mRes_Update = new List<rResData>();
                }

                // Every listed entry adds to mLSize and mLCount; only entries that need updating
                // add to mRes_Update and mTotalSize.
                for (int r = 0; r < vDatas.Length; ++r)
                {
                    // 總資源大小
                    mLSize += (long)vDatas[r].FileSize;
                    mLCount++;
                    // 已經存在了
                    if (!CheckNeedUpdate(vDatas[r]) && !CheckNeedResetData(vKind))
                    {
                        continue;
                    }

                    mRes_Update.Add(vDatas[r]);

                    // 需更新資源大小
                    mTotalSize += (long)vDatas[r].FileSize;
                }

            }
            else
            {
                vObject.IsErr = true;
            }

            // Also runs when the request did not finish, so the count matches whatever the list
            // holds.
            mTotalCount = mRes_Update.Count;
            GameInfo.DebugMsg("UpdateList");
        }//aWWW
        //------------------------------------------------------------------------------
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 下載資料
    /// </summary>
    /// <param name="vData"> rResData </param>
    private IEnumerator Download_Bundle(rResData vData, TResObject vObject)
    {
        // Downloads one file into memory, saves it only if its MD5 matches the list, then records
        // it.
        vObject.Clear();
        GameInfo.DebugMsg("Start Download: " + vData.FileName);

        // 取得 Resource (Assetbundle)
        string zPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName;
        // 取得 Assetbundle
        using (var vBundle = new WWW(zPath))
        {
            yield return vBundle;

            // 連線失敗
            if (vBundle.error != null)
            {
                GameInfo.DebugMsg(vData.FileName + " " + vBundle.error);
                vObject.IsErr = true;
                yield break;
            }

            // 取得了 資源檔 且MD5碼相符
            if (vBundle.isDone && CheckMD5(vBundle.bytes, vData))
            {
                zPath =  Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName;

                // 存檔
                Tools.Save(Application.persistentDataPath + "/Resources/" + vData.Path, vData.FileName, vBundle.bytes, 0);

                // 加入存檔紀錄
                AddDownloadRecord(vData);
            }
            else
            {
                vObject.IsErr = true;
            }
        }

        GameInfo.DebugMsg("End Download: " + vData.FileName);

        // 釋出掉 Assetbundle
        Resources.UnloadUnusedAssets();
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 下載資料並直接存檔
    /// </summary>
    /// <param name="vData"> rResData </param>
    private IEnumerator Download_Bundle_Ex(rResData vData, TResObject vObject)
    {
        // Streams one file straight to its disk path through SaveDownloader, then checks the saved
        // bytes against the list MD5.
        vObject.Clear();
        GameInfo.DebugMsg("Start Download: " + vData.FileName);

        // 取得 Assetbundle
        string zPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName + "?t=" + UnityEngine.Random.value;
        string xPath = Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName;
        SaveDownloader.AsyncRes vRes = new SaveDownloader.AsyncRes();
        yield return GameInfo.CoroutineMgr.StartCoroutine(SaveDownloader.StartDownload(vRes, zPath, xPath, false, 3), null);
        // The saved file is read for hashing only after the download reports no error and
        // completion.
        if ((null == vRes.error) && vRes.isDone && CheckMD5(System.IO.File.ReadAllBytes(xPath), vData))
        {// 取得了 資源檔 且MD5碼相符
            AddDownloadRecord(vData);               // 加入存檔紀錄
        }
        else
        {
            GameInfo.DebugMsg(vData.FileName + " " + vRes.error);
            vObject.IsErr = true;
        }
        GameInfo.DebugMsg("End Download: " + vData.FileName);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 下載壓縮檔並解壓縮
    /// </summary>
    /// <param name="vData"> rResData </param>
    private IEnumerator DownLoad_Zip(rResData vData, TResObject vObject)
    {
        // Downloads a zip into memory, saves it if its MD5 matches, then extracts its entries next
        // to it; the archive is kept.
        vObject.Clear();
        GameInfo.DebugMsg("Start Download: " + vData.FileName);

        // 取得 Resource (Assetbundle)
        string zPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName ;
        using (var vBundle = new WWW(zPath))
        {
            yield return vBundle;

            // 連線失敗
            if (vBundle.error != null)
            {
                GameInfo.DebugMsg(vData.FileName + " " + vBundle.error);
                vObject.IsErr = true;
                yield break;
            }

            // One chunk buffer per call, so the extraction loop does not allocate per read.
            byte[] vBuffer = new byte[mSize];

            // 取得了 資源檔 且MD5碼相符
            if (vBundle.isDone && CheckMD5(vBundle.bytes, vData))
            {
                // 存檔
                Tools.Save(Application.persistentDataPath + "/Resources/" + vData.Path, vData.FileName, vBundle.bytes, 0);

                // Extraction reads the archive back from disk rather than from the response bytes.
                using (FileStream vFileStream = new FileStream(Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName,
                                      FileMode.Open, FileAccess.Read))
                {
                    // 將zip檔載入到ZipInputStream中
                    using (ZipInputStream vZipInputStream = new ZipInputStream(vFileStream))
                    {
                        // Each entry is written under the archive's folder; entries whose resolved
                        // path leaves that folder are skipped and logged.
                        ZipEntry vZipEntry;

                        // 讀取zip檔中的所有文件，直到輸出空  
                        while ((vZipEntry = vZipInputStream.GetNextEntry()) != null)
                        {
                            // 寫檔路徑
                            zPath = Application.persistentDataPath + "/Resources/" + vData.Path + vZipEntry.Name;

                            // 路徑需在解壓目錄內
                            if (!IsInsideFolder(Application.persistentDataPath + "/Resources/" + vData.Path, zPath))
                            {
                                GameInfo.DebugMsg("Skip zip entry: " + vZipEntry.Name);
                                continue;
                            }

                            // 檔案存在
                            if (System.IO.File.Exists(zPath))
                            {
                                // An existing file is deleted first so File.Create starts from an
                                // empty file.
                                System.IO.File.Delete(zPath);
                            }

                            GameInfo.DebugMsg(vZipEntry.Name);

                            // 建立要寫入的File
                            using (FileStream fs = System.IO.File.Create(zPath))
                            {
                                while (true)
                                {
                                    // Copies the entry in chunks of up to mSize bytes, yielding a
                                    // frame after each chunk so one large entry does not stall the
                                    // game.
                                    int size = vZipInputStream.Read(vBuffer, 0, vBuffer.Length);
                                    if (size > 0)
                                    {
                                        fs.Write(vBuffer, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                    // 等待
                                    yield return null;
                                }
                               
                                fs.Close();
                            }

                            // 等待
                            yield return null;
                        }

                        vZipInputStream.Close();
                    }

                    vFileStream.Close();
                }

                // 加入存檔紀錄
                AddDownloadRecord(vData);
            }
            else
            {
                vObject.IsErr = true;
            }

            vBuffer = null;
        }
        GameInfo.DebugMsg("End Download: " + vData.FileName);
        // 釋出掉 Assetbundle
        Resources.UnloadUnusedAssets();
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 下載壓縮檔並解壓縮後刪除壓縮檔
    /// </summary>
    /// <param name="vData"> rResData </param>
    private IEnumerator DownLoad_Zip_Ex(rResData vData, TResObject vObject)
    {
        // Streams a zip to disk, checks its MD5, extracts it, deletes the archive, and then
        // records it.
        vObject.Clear();
        GameInfo.DebugMsg("Start Download: " + vData.FileName);

        // 取得 Assetbundle
        string zPath = GetHTTPLocation(mHTTP) + "Resources/" + vData.Path + vData.FileName + "?t=" + UnityEngine.Random.value;
        string xPath = Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName;
        SaveDownloader.AsyncRes vRes = new SaveDownloader.AsyncRes();
        // The random query value makes each request URL different, just as in the list download.
        yield return GameInfo.CoroutineMgr.StartCoroutine(SaveDownloader.StartDownload(vRes, zPath, xPath, false, 3), null);

        byte[] vBuffer = new byte[mSize];
        // 取得了 資源檔 且MD5碼相符
        if ((null == vRes.error) && vRes.isDone && CheckMD5(System.IO.File.ReadAllBytes(xPath), vData))
        {
            // Reached only after the saved archive passed the MD5 check, so extraction works on
            // verified bytes.
            using (FileStream vFileStream = new FileStream(Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName,
                                      FileMode.Open, FileAccess.Read))
            {
                // 將zip檔載入到ZipInputStream中
                using (ZipInputStream vZipInputStream = new ZipInputStream(vFileStream))
                {
                    // Each entry's target path is built from the archive's folder plus the entry
                    // name, then checked with IsInsideFolder before anything is written.
                    ZipEntry vZipEntry;

                    // 讀取zip檔中的所有文件，直到輸出空  
                    while ((vZipEntry = vZipInputStream.GetNextEntry()) != null)
                    {
                        // 寫檔路徑
                        zPath = Application.persistentDataPath + "/Resources/" + vData.Path + vZipEntry.Name;

                        // 路徑需在解壓目錄內
                        if (!IsInsideFolder(Application.persistentDataPath + "/Resources/" + vData.Path, zPath))
                        {
                            GameInfo.DebugMsg("Skip zip entry: " + vZipEntry.Name);
                            continue;
                        }

                        // 目錄項目
                        if (vZipEntry.IsDirectory)
                        {
                            // Directory entries only create folders and carry no data to copy.
                            Directory.CreateDirectory(zPath);
                            continue;
                        }
                        // Parent folders are created first, so files nested in subfolders can be
                        // created even when the archive has no directory entries for them.
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(zPath));

                        // 檔案存在
                        if (System.IO.File.Exists(zPath))
                        {
                            System.IO.File.Delete(zPath);
                        }

                        GameInfo.DebugMsg(vZipEntry.Name);

                        // 建立要寫入的File
                        using (FileStream fs = System.IO.File.Create(zPath))
                        {
                            while (true)
                            {
                                // Reads until the entry is exhausted (Read returns 0), writing
                                // each chunk and yielding a frame between chunks.
                                int size = vZipInputStream.Read(vBuffer, 0, vBuffer.Length);
                                if (size > 0)
                                {
                                    fs.Write(vBuffer, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                                // 等待
                                yield return null;
                            }

                            fs.Close();
                        }

                        // 等待
                        yield return null;
                    }

                    vZipInputStream.Close();
                }

                vFileStream.Close();
            }
            // Removing the archive is why CheckNeedUpdate relies on the record alone for zip
            // entries.
            System.IO.File.Delete(Application.persistentDataPath + "/Resources/" + vData.Path + vData.FileName);
            // 加入存檔紀錄
            AddDownloadRecord(vData);
        }
        else
        {
            GameInfo.DebugMsg(vData.FileName + " " + vRes.error);
            vObject.IsErr = true;
        }
        
        vBuffer = null;
        GameInfo.DebugMsg("End Download: " + vData.FileName);
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Multi Line
    /// </summary>
    /// <param name="vLang"> 語系 </param>
    /// <param name="vKind"> 資源 </param>
    private IEnumerator DLMultiLine(eLang vLang, eResData vKind)
    {
        // One download line. Each line walks the whole update list, claims unclaimed indexes and
        // downloads them until the list ends or cancel is set.
        TResObject vObject = new TResObject();
        vObject.Clear();
        int i = 0;
        for (; i < mRes_Update.Count; ++i)
        {
            // 是否強制中斷
            if (mIsCancel)
            {
                break;
            }

            // Checking and setting a mark happen with no yield between them, so two lines on the
            // same coroutine scheduler cannot claim the same index.
            if (Tools.Get_ArrayMark(mRes_Flag, i) > 0)
            {
                continue;
            }

            Tools.Set_ArrayMark(ref mRes_Flag, i, 1);
            // With two lines this holds the highest index claimed so far, plus one, not the number
            // of files finished.
            mNowCount = i + 1;

            // 已經存在了
            if (!CheckNeedUpdate(mRes_Update[i]) && !CheckNeedResetData(vKind))
            {
                // Entries that became up to date still count toward mNowSize, so MultiDownload's
                // wait can finish.
                mNowSize += mRes_Update[i].FileSize;
                continue;
            }


            // 還沒下載
            string zPath = Application.persistentDataPath + "/Resources/" + mRes_Update[i].Path;
            string zFullPath = Application.persistentDataPath + "/Resources/" + mRes_Update[i].Path + mRes_Update[i].FileName;
            // The target folder is created and any old copy is deleted before downloading, so a
            // partial earlier file is not left behind.
            if (!Directory.Exists(zPath))
            {
                Directory.CreateDirectory(zPath);
            }
            if (System.IO.File.Exists(zFullPath))
            {
                System.IO.File.Delete(zFullPath);
            }

            // Zip entries are extracted after download; other files are saved as they are. Both
            // retry every 2 seconds until they succeed.
            if (mRes_Update[i].FileName.EndsWith(".zip"))
            {
                while (true)
                {
                    yield return GameInfo.CoroutineMgr.StartCoroutine(DownLoad_Zip_Ex(mRes_Update[i], vObject), null);
                    yield return new WaitForEndOfFrame();
                    if (false == vObject.IsErr)
                    {
                        break;
                    }
                    else
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60260), "[FFFF00]", 1f);
                        yield return new WaitForSeconds(2f);
                    }
                }

                // Progress grows by the listed size only after the file has been verified and
                // recorded.
                mNowSize += mRes_Update[i].FileSize;
            }
            else
            {
                while (true)
                {
                    yield return GameInfo.CoroutineMgr.StartCoroutine(Download_Bundle_Ex(mRes_Update[i], vObject), null);
                    yield return new WaitForEndOfFrame();
                    if (false == vObject.IsErr)
                    {
                        break;
                    }
                    else
                    {
                        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60260), "[FFFF00]", 1f);
                        yield return new WaitForSeconds(2f);
                    }
                }
                mNowSize += mRes_Update[i].FileSize;
            }

            // Saving the record every tenth index keeps verified files recorded if the run stops
            // before HandleDownload's final save.
            if ((mNowCount) % 10 == 0)   // 每十個檔案記錄一次
            {
                SaveResInfo(vLang, vKind);
            }
        }//for
        vObject.Dispose();
        vObject = null;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// Multi Download
    /// </summary>
    /// <param name="vLang"> 語系 </param>
    /// <param name="vKind"> 資源 </param>
    private IEnumerator MultiDownload(eLang vLang, eResData vKind)
    {
        // Lines are started without waiting for them, 0.01 s apart; the loop below tracks their
        // joint progress.
        for (int i = 0; i < mMultiLineDL; ++i)
        {
            GameInfo.CoroutineMgr.StartCoroutine(DLMultiLine(vLang, vKind), null);
            yield return new WaitForSeconds(0.01f);
        }
        // Waits until the counted size reaches the needed total or cancel is set; with zero lines,
        // nothing is waited for.
        while (mMultiLineDL > 0)
        {
            if (mNowSize >= TotalSize || mIsCancel)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 計算同時下載的線路數
    /// </summary>
    /// <returns> 線路數 </returns>
    private byte FileDL_Analytics()
    {
        // An empty list needs no lines, so the claim marks are left as they are.
        if (mRes_Update.Count <= 0)
        {
            return 0;
        }

        // Clears every claim mark so indexes from a previous run are free again.
        Array.Clear(mRes_Flag, 0, mRes_Flag.Length);
        // 兩個檔案以內
        if (mRes_Update.Count <= 2)
        {
            return 1;
        }

        // One line for one or two files, two lines for three or more.
        return 2;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 確認是否需要重置資料
    /// </summary>
    /// <param name="kind"> 類型 </param>
    /// <returns> true: 需要重置 </returns>
    private bool CheckNeedResetData(eResData kind)
    {
        // Forces every entry of the DATA kind to download while a data reset is pending, whatever
        // the record says.
        if (kind == eResData.DATA && GameInfo.RoleMgr.ResetData)
        {
            return true;
        }
        return false;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 確認下載內容的MD5碼是否與清單相符
    /// </summary>
    /// <param name="vBytes"> 下載內容 </param>
    /// <param name="vData"> rResData </param>
    private static bool CheckMD5(byte[] vBytes, rResData vData)
    {
        // Convert.ToHexString gives uppercase hex, so the compare ignores case to accept lowercase
        // codes in the list.
        return string.Compare(Convert.ToHexString(System.Security.Cryptography.MD5.HashData(vBytes)), vData.MD5Code, true) == 0;
    }

    //------------------------------------------------------------------------------
    /// <summary>
    /// 確認路徑是否位於指定目錄內
    /// </summary>
    /// <param name="vFolder"> 目錄 </param>
    /// <param name="vPath"> 路徑 </param>
    private static bool IsInsideFolder(string vFolder, string vPath)
    {
        // GetFullPath resolves segments such as "..", so an entry name like "../x" resolves
        // outside the folder and is rejected.
        string zBase = System.IO.Path.GetFullPath(vFolder);
        // A trailing separator stops a sibling such as ".../Res/abc" from matching the prefix
        // ".../Res/ab".
        if (!zBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
        {
            zBase += System.IO.Path.DirectorySeparatorChar;
        }
        return System.IO.Path.GetFullPath(vPath).StartsWith(zBase, StringComparison.Ordinal);
    }
}

//------------------------------------------------------------------------------
// END
//------------------------------------------------------------------------------
