/*
 * Shows the little-game manager's latest prize records in a scrolling list, with a separate
 * highest-prize line on the AskGod screen. Start has the manager load its data, connects the
 * scroll bar, fills the list from the newest record backward, then shows the manager's highest
 * prize. DoRecord passes a new count to the manager and rebuilds the list. It refreshes the
 * highest prize only when that count beat the previous high count. OnUpdateItem rewrites the date
 * and count of recycled rows from the stored record at each visible index.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIAskGodPrizeList : OUIBaseList
{
    // 比對新舊檔案使用
    private bool mLoad = false;
    // 最大獎勵的記錄
    private rSlotPrizeRecord mHighPrizeData;
    // 最大時間訊息文件
    private UILabel mHighPrizeTime;
    // 最大次數訊息文件
    private UILabel mHighPrizeCount;
    // 第幾關
    private string mNum = string.Empty;
    // 獎勵清單
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

    #region Get & Set

    /// <summary>
    /// 最大獎勵的訊息
    /// </summary>
    public rSlotPrizeRecord HighPrizeData
    {
        get { return mHighPrizeData; }
        set { SetHighPrizeData(value); }
    }
    
    /// <summary>
    /// 第幾關
    /// </summary>
    public string Num
    {
        get { return mNum; }
        set { mNum = value; }
    }

    #endregion

    #region Override

    protected override void Awake()
    {
        base.Awake();

        UI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
        
        // 设置面板裁剪
        this.Panel.clipping = UIDrawCall.Clipping.SoftClip;

        this.Bounds = new Vector4(20f, 0f, 180f, 220f);
        this.Direction = eDirection.Vertical;

        this.ItemCount = 6;
        this.ItemHeight = 30f;
        this.FixY = 80f;



        // The high-prize labels sit outside this list, under the AskGod panel. They stay blank
        // until HighPrizeData is assigned in Start.
        mHighPrizeTime = UI.FindChild("Panel_AskGod/LotteryPrize/HighPrize/Time").GetComponent<UILabel>();
        mHighPrizeCount = UI.FindChild("Panel_AskGod/LotteryPrize/HighPrize/Count").GetComponent<UILabel>();

        this.WrapContent.transform.localPosition = new Vector3(0f, 10f, 0f);

        mHighPrizeTime.text = string.Empty;
        mHighPrizeCount.text = string.Empty;
    }

    protected void Start()
    {
        // The manager must load its data first, because LoadAndSetData reads PrizeList and
        // HigePrize is read after it.
        GameInfo.LittleGameMgr.DoInitLoadData();

        SetScrollBar();

        LoadAndSetData();

        HighPrizeData = GameInfo.LittleGameMgr.HigePrize;
    }

    /// <summary>
    /// 修改Item訊息項目
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // 取得目前項目索引的訊息
        rSlotPrizeRecord lvInfo = GetInfo<rSlotPrizeRecord>(realIndex);

        // 取得Item物件
        OUIAskGodPrizeInfo lvItem = go.GetComponent<OUIAskGodPrizeInfo>();
        if (lvItem != null)
        {
            lvItem.Index = realIndex;
            lvItem.DateTime = lvInfo.Date;
            lvItem.Count = lvInfo.PrizeItem;
        }
    }
    #endregion

    /// <summary>
    /// 新增項目至List
    /// </summary>
    /// <param name="vInfo"></param>
    public void Add(rSlotPrizeRecord vInfo, bool vIsSort = true)
    {
        // 訊息為空的情況
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }

        // 把資訊加入容器中
        mInfo.Add(vInfo);

        // 檢查是否需要新增項目
        if (CheckNeedAddItem() == false)
        {
            // When enough row objects already exist, only the data and the index range are
            // updated, and no new row is made.
            if (this.mWrapContent.isRepeat == false)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        GameObject lvGo = GameObject.Instantiate(this.Item) as GameObject;
        OUIAskGodPrizeInfo lvItem = lvGo.AddComponent<OUIAskGodPrizeInfo>();

        lvItem.List = this;
        lvItem.DateTime = vInfo.Date;
        lvItem.Count = vInfo.PrizeItem;

        // Prize counts are compared as integers through ToInt, and a higher one replaces the
        // highest-prize record. This check runs only when a new row object is created, not when
        // only data is stored above.
        if (vInfo.PrizeItem.ToInt() > mHighPrizeData.PrizeItem.ToInt())
        {
            HighPrizeData = vInfo;
        }

        // 把Item加入List中
        Add(lvItem, vIsSort);
    }


    /// <summary>
    /// 讀取並設置記錄資料
    /// </summary>
    private void LoadAndSetData()
    {

        ushort lvCount = 0;
       
        // 清除資料
        Clear();

        if(GameInfo.LittleGameMgr.PrizeList.Count > 0)
        {
            // Walks PrizeList from the last entry backward and stops after 11. With 20 records,
            // entries 19 down to 9 are added.
            for (int i = GameInfo.LittleGameMgr.PrizeList.Count - 1; i >= 0; i--)
            {
                if (lvCount >= 11)
                {
                    break;
                }
                
                Add(GameInfo.LittleGameMgr.PrizeList[i], false);
                lvCount++;
            }
        }

        Reset();
        
        this.transform.localPosition = new Vector3(0f,-100f, 0f);
    }

    private void CheckDataCount()
    {
    }

    private void FindHighPrize()
    {
    }

    /// <summary>
    /// 保存記錄
    /// </summary>
    private void SavePrizeRecord()
    {
        // 保存的路徑
        string lvPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/AskGod/Save/";
        // 檔案名稱為玩家的ID
        string lvFileName = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";

        // 装箱JSON文件 - Begin
        string lvJSONData = Tools.SerializeObject(mPrizeList.ToArray() );

        // The JSON text is written as UTF-8 bytes to a file named after the player ID under
        // persistentDataPath, and then the list is rebuilt.
        Tools.Save(lvPath, lvFileName, System.Text.Encoding.UTF8.GetBytes(lvJSONData), 0);
        // 装箱JSON文件 - End

        // 重新顯示INFO
        LoadAndSetData();
    }

    /// <summary>
    /// 記錄開獎資料
    /// </summary>
    /// <param name="vCount"></param>
    public void DoRecord(int vCount)
    {

        bool lvRecork = false;

        // The check against HighCount is made before the manager records vCount, so it compares
        // vCount with the earlier high.
        if(vCount > GameInfo.LittleGameMgr.HighCount)
        {
            lvRecork = true;
        }

        GameInfo.LittleGameMgr.DoRecode(vCount);

        LoadAndSetData();

        if(lvRecork)
            HighPrizeData = GameInfo.LittleGameMgr.HigePrize ;

    }

    private void CheckPrizeData()
    {
        bool lvIsDiffSerial = false;
        // If any stored record's Machine differs from the manager's Serial, the whole list is
        // cleared, not only the records that differ.
        for (int i = 0; i < mPrizeList.Count; i++)
        {
            if (mPrizeList[i].Machine != GameInfo.LittleGameMgr.Serial)
            {
                lvIsDiffSerial = true;
                break;
            }
        }

        if (lvIsDiffSerial)
        {
            mPrizeList.Clear();
        }
    }
    /// <summary>
    /// 設置最高獎項資訊
    /// </summary>
    /// <param name="vData"></param>
    private void SetHighPrizeData(rSlotPrizeRecord vData)
    {
        // Setting the value through the property keeps the stored record and both high-prize
        // labels in step.
        mHighPrizeData = vData;
        mHighPrizeTime.text = vData.Date; 
        mHighPrizeCount.text = vData.PrizeItem;
    }
    /// <summary>
    /// 設置ScrollBar
    /// </summary>
    private void SetScrollBar()
    {
        UIScrollBar lvScroll = UI.FindChild("Panel_AskGod/LotteryPrize/01").GetComponent<UIScrollBar>();
        // The scroll bar is looked up under the AskGod panel and set as the vertical bar of this
        // object's UIScrollView.
        this.gameObject.GetComponent<UIScrollView>().verticalScrollBar = lvScroll;       
    }
}
