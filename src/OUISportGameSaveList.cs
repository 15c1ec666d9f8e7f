/*
 * Shows bet history for four days, today and the three days before it by server time, with one tab
 * button per day. Update calls LoadAllData each frame, and while the cached data is not stamped
 * with today's server date it fetches one day at a time, filling SportSaveData.SaveData[0..3] in
 * reverse server order. Once all four days are loaded, it stamps the cache's date and stops.
 * Clicking a tab highlights it and rebuilds mInfo from that day's cache, and OnUpdateItem copies
 * mInfo entries into recycled rows. GetWebSaveData(int) refetches one day and then shows it.
 */
#define Debugging
#undef UseTHttp

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 下注履歷列表
/// </summary>
public class OUISportGameSaveList : OUIBaseList
{
    /// <summary>
    /// 是否拉完資料
    /// </summary>
    private bool mLoadEnd = false;
    /// <summary>
    /// 全部是否拉完
    /// </summary>
    private bool mAllLoadEnd = false;
    /// <summary>
    /// 是否結束
    /// </summary>
    private bool mInfinish = false;
    /// <summary>
    /// 最後一個按鈕號碼
    /// </summary>
    private int mLastSheet = 0;
    /// <summary>
    /// 下載index
    /// </summary>
    private int mLoadIndex = 0;
    /// <summary>
    ///四個按鈕
    /// </summary>
    private GameObject[] mBtn_SaveSheet;
    /// <summary>
    /// 四個按鈕底圖
    /// </summary>
    private UISprite[] mSaveSheet;
    /// <summary>
    /// 按鈕欄
    /// </summary>
    private GameObject mPanel_SaveButton;

    /// <summary>
    /// Awake deactivates this panel, and nothing in this class turns it back on.
    /// </summary>
    public GameObject Panel_SaveButton { get { return mPanel_SaveButton; } }

    /// <summary>
    /// Becomes true only after the sequential loader has moved past day 3 and stamped the cache
    /// date.
    /// </summary>
    public bool AllLoadEnd { get { return mAllLoadEnd; } }

    protected override void Awake()
    {
        base.Awake();
        
        mUI = GameInfo.UIMgr.GetUI(eUI.SportGame);
        // Four rows of height 80 fill the 320-unit height of the bounds exactly (4 × 80 = 320).
        Bounds = new Vector4(-35f, -55f, 800, 320);
        Direction = eDirection.Vertical;
        ItemCount = 4;
        ItemHeight = 80f;
        ItemWidth = 800f;
        FixY = 0f;
        mBtn_SaveSheet = new GameObject[4];
        mSaveSheet = new UISprite[4];
        // Button i stands for server day minus i days, so if the server day is D the labels read
        // D, D-1, D-2, D-3. The click handler gets i as a boxed object, which Button_ChangeData
        // unboxes to an int.
        for (int i = 0; i < mBtn_SaveSheet.Length; ++i)
        {
            mBtn_SaveSheet[i] = mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton/Button" + i.ToString());
            mSaveSheet[i] = mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton/Button" + i.ToString() + "/background").GetComponent<UISprite>();
            mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton/Button" + i.ToString() + "/Label").GetComponent<UILabel>().text = SetButtonName(i);
            mUI.OnUIClick(mBtn_SaveSheet[i], Button_ChangeData, i);
            mSaveSheet[i].spriteName = "nickname_gray";
        }
        mPanel_SaveButton = mUI.FindChild("Panel_SportGame/InfoContainer/SaveButton");
        mPanel_SaveButton.SetActive(false);
        WrapContent.gameObject.transform.localPosition = new UnityEngine.Vector3(0f,80f,0f);
        // Opens the gate that LoadAllData checks, so no fetch starts before the button arrays
        // above exist.
        mInfinish = true;
    }

    protected override void Start()
    {
        base.Start();
        Reset();
    }

    /// <summary>
    /// LoadAllData returns at once unless a fetch is due, and its mLoadEnd guard keeps at most one
    /// loader coroutine running.
    /// </summary>
    private void Update()
    {
        LoadAllData();
    }

    /// <summary>
    /// vIndex must be 0 to 3 because it indexes both SaveData and mSaveSheet. The request carries
    /// the player ID, the date and an MD5 of player ID + date + a fixed suffix. It does not touch
    /// mLoadIndex or GetDataTime, and if the request fails the cached day is left as it was.
    /// </summary>
    public IEnumerator GetWebSaveData(int vIndex)
    {
        DateTime vDay = new DateTime();
        vDay = GameInfo.GameMgr.ServerTime;
        vDay = vDay.AddDays(-vIndex);
        TResObject vObject = new TResObject();

        string vHash = GameInfo.RoleMgr.PlayerID + vDay.ToString("yyyy-MM-dd") + "YOUR_HASH_SALT";

        string vPath = string.Format("http://{0}/DC_Slot/Sport.aspx?PlayerID={1}&DateFrom={2}&Hash={3}", GameInfo.GameMgr.GetWebServerIP(),
                                                                                                         GameInfo.RoleMgr.PlayerID,
                                                                                                         vDay.ToString("yyyy-MM-dd"),
                                                                                                         (vHash).ToMD5());
        // Waits until the posted request finishes, after which vObject holds either the response
        // text or the error flag.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));

        if (!vObject.IsErr)
        {
            var iSportResult = Tools.DeserializeObject<rSportResult>(vObject.Text);
            if (iSportResult.Result.Result == 0)
            {
                if (GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Count > 0)
                {
                    GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Clear();
                }

                // Stores the entries in reverse, so the server's last entry becomes the first row.
                for (int i = iSportResult.Sport.Length - 1; i >= 0; --i)
                {
                    GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Add(iSportResult.Sport[i]);
                }
                Button_ChangeData(vIndex);
            }
        }
        vObject.Dispose();
        vObject = null;
        // Runs whether or not the request succeeded.
        Reset();
    }
    /// <summary>
    /// 按下時改變Info
    /// </summary>
    /// <param name="vObject"></param>
    public void Button_ChangeData(object vObject)
    {
        // mLastSheet starts at 0, so the first click greys tab 0. If the same tab is clicked
        // again, it is greyed and then highlighted straight away.
        int vIndex = (int)vObject;
        // Empties the list before ChangeData refills it with the chosen day's entries.
        Clear();
        mSaveSheet[mLastSheet].spriteName = "nickname_gray";
        mSaveSheet[vIndex].spriteName = "nickname_bg";
        mLastSheet = vIndex;
        ChangeData(vIndex);
    }

    private void ChangeData(int vIndex)
    {
        // mInfo is rebuilt from the cached day. Add creates new row objects only while
        // CheckNeedAddItem asks for more, and the rest are shown by recycling rows.
        if (mInfo.Count != 0)
        {
            mInfo.Clear();
        }

        for (int i = 0; i < GameInfo.RoleMgr.SportSaveData.SaveData[vIndex].Count; ++i)
        {
            Add(GameInfo.RoleMgr.SportSaveData.SaveData[vIndex][i]);
        }
        Reset();
    }

    /// <summary>
    /// 清單更新
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // realIndex points into mInfo, and go is the recycled row. If the row lacks
        // OUISportGameSaveInfo or info is null, the row keeps its previous values.
        var info = GetInfo<rSportData>(realIndex);
        var listComponent = go.GetComponent<OUISportGameSaveInfo>();
        // Update the info
        if (listComponent != null && info != null)
        {
            listComponent.Index = realIndex;
            listComponent.ActID = info.ActID;
            listComponent.Game = info.GameName;
            listComponent.BetMoney = info.BetMoney;
            listComponent.Result = info.Status;
            // The play kind comes from the entry's Value2 field.
            listComponent.PlayKind = info.Value2;
            listComponent.TeamKind = info.TeamKind;
            listComponent.Let = info.Let;
            listComponent.Rate = info.Rate;
        }
    }

    /// <summary>當該成員需要加入需求時，同時顯示"顯示列表"
    /// </summary>
    public void Add(rSportData vInfo, bool vIsSort = true)
    {
        if (mInfo == null) { mInfo = new List<object>(); }

        mInfo.Add(vInfo);
        // A new row is built only while the base list needs more visible items. Otherwise, unless
        // WrapContent repeats, its index range grows to cover every entry, so 10 entries give
        // 0..9.
        if (CheckNeedAddItem())
        {
            GameObject iObject = UnityEngine.GameObject.Instantiate(Item) as GameObject;
            OUISportGameSaveInfo iScoreBoard = iObject.AddComponent<OUISportGameSaveInfo>();
            iScoreBoard.List = this;
            iScoreBoard.ActID = vInfo.ActID;
            iScoreBoard.Game = vInfo.GameName;
            iScoreBoard.BetMoney = vInfo.BetMoney;
            iScoreBoard.Result = vInfo.Status;
            iScoreBoard.PlayKind = vInfo.Value2;
            iScoreBoard.TeamKind = vInfo.TeamKind;
            iScoreBoard.Let = vInfo.Let;
            iScoreBoard.Rate = vInfo.Rate;
            Add(iScoreBoard, vIsSort);
        }
        else
        {
            if (!WrapContent.isRepeat)
            {
                WrapContent.minIndex = 0;
                WrapContent.maxIndex = mInfo.Count - 1;
            }
        }
    }
    /// <summary>
    /// 設定按鈕訊息
    /// </summary>
    /// <param name="vIndex"></param>
    /// <returns></returns>
    private string SetButtonName(int vIndex)
    {
        DateTime vTime = GameInfo.GameMgr.ServerTime;
        string vMsg = string.Empty;
        // Subtracts vIndex days from the server time and formats it as month/day.
        vMsg = vTime.AddDays(-vIndex).ToString("MM/dd");
        return vMsg;
    }

    /// <summary>
    /// 檢查該日期是否有下載
    /// </summary>
    /// <returns></returns>
    private bool CheckDataDate()
    {
        // The cache counts as current only if it exists and its GetDataTime falls on the same
        // calendar day as the server time. Because the dates are compared as yyyy-MM-dd strings,
        // the time of day is ignored. When the server day rolls over this returns false, which
        // lets LoadAllData start fetching again.
        if (GameInfo.RoleMgr.SportSaveData == null) { return false; }
        
        if (GameInfo.RoleMgr.SportSaveData.GetDataTime.ToString("yyyy-MM-dd") != GameInfo.GameMgr.ServerTime.ToString("yyyy-MM-dd"))
        {
            return false;
        }

        return true;
    }

    private void LoadAllData()
    {
        if (CheckDataDate())
        {
            return;
        }

        // The cache check comes first, and after it a fetch starts only once Awake has finished,
        // while the full load is unfinished and while no fetch is in flight.
        if (!mInfinish) { return; }
        if (mAllLoadEnd) { return; }
        if (mLoadEnd) { return; }
        StartCoroutine(GetWebSaveData());
    }
    /// <summary>
    /// 取得Web的資料
    /// </summary>
    /// <returns></returns>
    private IEnumerator GetWebSaveData()
    {
        // Set before the first yield so that Update cannot launch a second coroutine during the
        // wait. It is cleared at the end.
        mLoadEnd = true;
        if (GameInfo.RoleMgr.SportSaveData == null)
        {
            GameInfo.RoleMgr.SportSaveData = new rSportSaveData();
            GameInfo.RoleMgr.SportSaveData.init();
        }


        // A stale cache that had finished loading is replaced. A partly loaded one is kept so that
        // the loader can carry on from mLoadIndex.
        if (!CheckDataDate() && GameInfo.RoleMgr.SportSaveData.LoadEnd)
        {
            GameInfo.RoleMgr.SportSaveData.Clear();
            GameInfo.RoleMgr.SportSaveData = new rSportSaveData();
            GameInfo.RoleMgr.SportSaveData.init();
        }

        // After days 0 to 3 have been fetched, the fifth call stamps the cache with the server
        // time and ends the sequence, and CheckDataDate then stops LoadAllData.
        if (mLoadIndex >= 4)
        {
            mAllLoadEnd = true;
            GameInfo.RoleMgr.SportSaveData.GetDataTime = GameInfo.GameMgr.ServerTime;
            GameInfo.RoleMgr.SportSaveData.LoadEnd = true;
            yield break;
        }

        DateTime vDay = new DateTime();
        vDay = GameInfo.GameMgr.ServerTime;
        vDay = vDay.AddDays(-mLoadIndex);
        TResObject vObject = new TResObject();

        string vHash = GameInfo.RoleMgr.PlayerID + vDay.ToString("yyyy-MM-dd") + "YOUR_HASH_SALT";

        string vPath = string.Format("http://{0}/DC_Slot/Sport.aspx?PlayerID={1}&DateFrom={2}&Hash={3}", GameInfo.GameMgr.GetWebServerIP(),
                                                                                                         GameInfo.RoleMgr.PlayerID,
                                                                                                         vDay.ToString("yyyy-MM-dd"),
                                                                                                         (vHash).ToMD5());

        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));

        if (!vObject.IsErr)
        {
            var iSportResult = Tools.DeserializeObject<rSportResult>(vObject.Text);
            if (iSportResult.Result.Result == 0)
            {
                // The day's list is replaced only when the result code is 0, so an error leaves
                // whatever was cached before.
                if (GameInfo.RoleMgr.SportSaveData.SaveData[mLoadIndex].Count > 0)
                {
                    GameInfo.RoleMgr.SportSaveData.SaveData[mLoadIndex].Clear();
                }
                for (int i = iSportResult.Sport.Length - 1; i >= 0; --i)
                {
                    GameInfo.RoleMgr.SportSaveData.SaveData[mLoadIndex].Add(iSportResult.Sport[i]);
                }
            }
        }
        vObject.Dispose();
        vObject = null;
        // The index moves on even after a failed request, so that day is not retried in this pass.
        mLoadIndex++;
        mLoadEnd = false;
    }
}
