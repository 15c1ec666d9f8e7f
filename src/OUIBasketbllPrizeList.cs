/*
 * Shows recent basketball prize records beside a separate high-prize time and count display. Start
 * has the mini-game manager load its data, wires up the scroll bar, fills the list from the
 * manager's PrizeList and shows the manager's high prize. DoRecord hands a new count to the
 * manager and rebuilds the list. It refreshes the high-prize labels only when the count beats the
 * previous HighCount. Rows are bound in Add and rebound in OnUpdateItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIBasketbllPrizeList : OUIBaseList {

    TUI_Basketball              mUI;

    string                      mNum = string.Empty;

    bool                        mLoad = false;

    List<rSlotPrizeRecord>      mPrizeList = new List<rSlotPrizeRecord>();

    rSlotPrizeRecord            mHighPrizeData;

    UILabel                     mHighPrizeTime;
    UILabel                     mHighPrizeCount;

    public rSlotPrizeRecord HighPrizeData {
        get { return mHighPrizeData; }
        set { SetHighPrizeData(value); }   
    }

    public string Num {
        get { return mNum; }
        set { mNum = value; }
    }
 
    protected override void Awake() {
        base.Awake();

        mUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);

        Panel.clipping = UIDrawCall.Clipping.SoftClip;
        Bounds = new Vector4(20, 0, 180, 220);
        Direction = eDirection.Vertical;
        // Six pooled rows of 30 units each.
        ItemCount = 6;
        ItemHeight = 30f;
        FixY = 80;

        mHighPrizeTime = mUI.FindChild("Panel_Basketball/LotteryPrize/HighPrize/Time").GetComponent<UILabel>();
        mHighPrizeCount = mUI.FindChild("Panel_Basketball/LotteryPrize/HighPrize/Count").GetComponent<UILabel>();

        WrapContent.transform.localPosition = new Vector3(0, 10, 0);

        // The high-prize labels stay blank until Start assigns HighPrizeData.
        mHighPrizeTime.text = string.Empty;
        mHighPrizeCount.text = string.Empty;

    }

    protected void Start() {
        // Must run before LoadAndSetData, which reads the manager's PrizeList.
        GameInfo.LittleGameMgr.DoInitLoadData();

        SetScrollBar();
        LoadAndSetData();

        HighPrizeData = GameInfo.LittleGameMgr.HigePrize;

    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex) {

        base.OnUpdateItem(go, wrapIndex, realIndex);

        rSlotPrizeRecord theInfo = GetInfo<rSlotPrizeRecord>(realIndex);
        OUIbasketbalPrizeInfo vUI = go.GetComponent<OUIbasketbalPrizeInfo>();

        if (vUI != null) {

            vUI.Index = realIndex;

            vUI.DateTime = theInfo.Date;
            vUI.Count = theInfo.PrizeItem;
            
        }

    }


    public void Add(rSlotPrizeRecord vInfo, bool vIsSort = true) {

        if (mInfo == null) {
            mInfo = new List<object>();
        }

        mInfo.Add(vInfo);

        if (!CheckNeedAddItem()) {
            if (!mWrapContent.isRepeat) {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }

            return;
        }

        GameObject rItem = (GameObject)GameObject.Instantiate(Item);
        OUIbasketbalPrizeInfo vUI = rItem.AddComponent<OUIbasketbalPrizeInfo>();
        vUI.List = this;
        vUI.DateTime = vInfo.Date;
        vUI.Count = vInfo.PrizeItem;

        // This high-prize check runs only when a new row object is created; entries that only
        // widen the wrap range skip it.
        if (vInfo.PrizeItem.ToInt() > mHighPrizeData.PrizeItem.ToInt()) {
            HighPrizeData = vInfo;
        }

        Add(vUI, vIsSort);

    }


    void LoadAndSetData() {

        ushort tReqCount = 0;


        // Clearing first lets DoRecord rebuild the list without duplicating rows.
        Clear();
        if (GameInfo.LittleGameMgr.PrizeList.Count > 0) {
            // Walks PrizeList from its last element to its first and stops after 11 entries, so at
            // most the final 11 records are shown, last one first.
            for (int i = GameInfo.LittleGameMgr.PrizeList.Count - 1; i >= 0; i--) {

                if (tReqCount >= 11) {
                    break;
                }

                Add(GameInfo.LittleGameMgr.PrizeList[i], false);
                tReqCount += 1;
            }
        }

        Reset();
        transform.localPosition = new Vector3(0, -100, 0);

    }



    void SavePrizeRecord() {
        // The file sits under a language-specific folder in persistent storage and is named after
        // the player ID; it holds mPrizeList serialized and saved as UTF-8.
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Basketball/Save/";
        string tFileName = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        string tData = Tools.SerializeObject(mPrizeList.ToArray());
        Tools.Save(tPath, tFileName, System.Text.Encoding.UTF8.GetBytes(tData), 0);

        //檢查紀錄是否正確
        LoadAndSetData();
    }

    public void DoRecord(int vCount) {

        bool tHigh = false;

        // The comparison is made before DoRecode because recording can change HighCount.
        if(vCount > GameInfo.LittleGameMgr.HighCount) {
            tHigh = true;
        }


        GameInfo.LittleGameMgr.DoRecode(vCount);

        LoadAndSetData();

        if (tHigh) {
            HighPrizeData = GameInfo.LittleGameMgr.HigePrize;
        }
    }

    /// <summary>
    /// Empties mPrizeList if any record's Machine differs from the manager's current Serial.
    /// </summary>
    void CheckPrizeData() {

        bool tReload = false;
        for (int i = 0; i < mPrizeList.Count; i++) {
            if (mPrizeList[i].Machine != GameInfo.LittleGameMgr.Serial) {
                tReload = true;
                break;
            }
        }

        if (tReload) {
            mPrizeList.Clear();
        }
    }


    /// <summary>
    /// Keeps the stored record and both high-prize labels in step.
    /// </summary>
    void SetHighPrizeData(rSlotPrizeRecord vData) {
        mHighPrizeData = vData;

        mHighPrizeTime.text = vData.Date;
        mHighPrizeCount.text = vData.PrizeItem;
    }

    void SetScrollBar() {

        // The scroll bar lives under the basketball UI, not under this list.
        UIScrollBar tBar = mUI.FindChild("Panel_Basketball/LotteryPrize/01").GetComponent<UIScrollBar>();
        gameObject.GetComponent<UIScrollView>().verticalScrollBar = tBar;
    }

}
