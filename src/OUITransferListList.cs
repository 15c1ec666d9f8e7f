/*
 * Keeps a per-player list of names used for transfers, loaded from and saved to a JSON file under
 * the persistent data path. OUITransferListList holds one rTransferList record per name in mInfo,
 * mirrored in mPlayerNameList, and creates OUITransferListInfo rows only while CheckNeedAddItem
 * allows; existing rows are rebound to other records in OnUpdateItem. A row click goes through the
 * list's Selected setter, which moves the IsSelect flag between records and rows; the delete
 * button calls DeleteInfo, which shifts the selection, removes the name and rewrites the file.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One visible row: a name label, a highlight sprite and a delete button, with Index naming the
/// record it currently shows.
/// </summary>
public class OUITransferListInfo : OUIBaseInfo
{
    /// <summary>
    /// 玩家名稱
    /// </summary>
    private UILabel mPlayerName;
    /// <summary>
    /// 被選到的圖片
    /// </summary>
    private UISprite mSelect;
    /// <summary>
    /// 是否被選到
    /// </summary>
    private bool mIsSelect;

    /// <summary>
    /// 該訊息在list裡的index
    /// </summary>
    private int mIndex = -1;

    /// <summary>
    /// 是否被選到
    /// </summary>
    public bool IsSelect
    {
        get { return this.mIsSelect; }
        set { SetSelect(value); }
    }

    /// <summary>
    /// 玩家名稱
    /// </summary>
    public string PlayerName
    {
        get { return mPlayerName.text; }
        set { SetPlayerName(value); }
    }

    /// <summary>
    /// 該訊息在list裡的index
    /// </summary>
    public int Index
    {
        get { return this.mIndex; }
        set { this.mIndex = value; }
    }

    /// <summary>
    /// Awake
    /// </summary>
    protected override void Awake()
    {
        // Finds the row's children by fixed paths and registers two clicks: the whole row selects
        // it and the delete button removes its record.
        base.Awake();
        this.mUI_Base = GameInfo.UIMgr.GetUI(eUI.TransferList);
        this.mPlayerName = base.transform.FindChild("Player/Name/label").GetComponent<UILabel>();
        this.mSelect = base.transform.FindChild("Player/Select/background").GetComponent<UISprite>();
        // The highlight starts hidden until the row is selected or rebound to a selected record.
        if (this.mSelect != null)
            this.mSelect.enabled = false;
        GameObject tDeleteButton = base.transform.FindChild("Player/Button_Delete").gameObject;
        this.mUI_Base.OnUIClick(base.gameObject, new OnUIClickEvent(this.Button_Select), null);
        this.mUI_Base.OnUIClick(tDeleteButton, new OnUIClickEvent(this.Button_Delete), null);
    }

    /// <summary>
    /// 取得轉帳選單
    /// </summary>
    /// <returns></returns>
    private TUI_TransferList GetUI()
    {
        return (TUI_TransferList)this.mUI_Base;
    }

    /// <summary>
    /// 設定該訊息是否被選到
    /// </summary>
    /// <param name="vIsSelect"></param>
    private void SetIsSelect(bool vIsSelect)
    {
        this.mIsSelect = vIsSelect;
    }
    /// <summary>
    /// 選擇該訊息
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Select(object vObject)
    {
        // The highlight and flag change only when the sprite exists; the list's Selected setter
        // then marks this row's record and unmarks the old one.
        if (this.mSelect != null)
        {
            this.mSelect.enabled = true;
            this.mIsSelect = true;
        }
        ((OUITransferListList)List).Selected = this;
    }
    /// <summary>
    /// 設定是否為被選到的訊息
    /// </summary>
    /// <param name="vSelect"></param>
    private void SetSelect(bool vSelect)
    {
        // Without a highlight sprite the call changes nothing, not even the flag.
        if (this.mSelect != null)
        {
            this.mSelect.enabled = vSelect;
            this.mIsSelect = vSelect;
        }
    }
    /// <summary>
    /// 設定這個訊息的玩家名稱
    /// </summary>
    /// <param name="vName"></param>
    private void SetPlayerName(string vName)
    {
        // Ignored when the label was not found in Awake.
        if (mPlayerName != null)
        {
            this.mPlayerName.text = vName;
        }
    }
    /// <summary>
    /// 刪除轉帳玩家訊息
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Delete(object vObject)
    {
        ((OUITransferListList)List).DeleteInfo(this.mIndex);
    }
}
public class OUITransferListList : OUIBaseList
{
    /// <summary>
    /// 被選到的玩家名稱訊息
    /// </summary>
    private OUITransferListInfo mSelected;
    /// <summary>
    /// 玩家名稱列表
    /// </summary>
    private List<rTransferList> mPlayerNameList = new List<rTransferList>();
    /// <summary>
    /// 選取的是第幾個
    /// </summary>
    private int mSelectIndex = -1;

    /// <summary>
    /// 轉帳選單UI
    /// </summary>
    public TUI_TransferList UI
    {
        get { return GetUI(); }
    }
    /// <summary>
    /// 取得選取到第幾個
    /// </summary>
    public int SelectIndex
    {
        get { return this.mSelectIndex; }
        set { SetSelectIndex(value); }
    }
    /// <summary>
    /// 被選到的玩家訊息
    /// </summary>
    public OUITransferListInfo Selected
    {
        get { return this.mSelected; }
        set { SetSelected(value); }
    }

    /// <summary>
    /// Awake
    /// </summary>
    protected override void Awake()
    {
        // Four rows of 65 units are laid out vertically inside a 310 by 280 area.
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.TransferList);
        this.Bounds = new Vector4(0, -45.0f, 310, 280);
        this.Direction = eDirection.Vertical;
        this.ItemCount = 4;
        this.ItemHeight = 65;
        this.ItemWidth = 300;
        this.FixY = 70;
    }
    /// <summary>
    /// Start
    /// </summary>
    protected override void Start()
    {
        base.Start();
        // Clears both the shown records and the loaded names before reloading, so a repeated Start
        // does not duplicate entries; each name is added with its position as its row index.
        Clear();
        this.mPlayerNameList.Clear();
        LoadTransData();
        if (mPlayerNameList.Count > 0)
        {
            for (int i = 0; i < mPlayerNameList.Count; i++)
            {
                Add(mPlayerNameList[i], i, true, false);
            }
        }
        Reset();
    }
    /// <summary>
    /// 刷新訊息
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Rebinds a recycled row to the record at realIndex, including its selection flag, so the
        // highlight follows the record rather than the row object.
        base.OnUpdateItem(go, wrapIndex, realIndex);
        rTransferList tInfo = base.GetInfo<rTransferList>(realIndex);
        OUITransferListInfo tbaseInfo = go.GetComponent<OUITransferListInfo>();
        if (tbaseInfo != null)
        {
            tbaseInfo.Index = realIndex;
            tbaseInfo.IsSelect = tInfo.IsSelect;
            tbaseInfo.PlayerName = tInfo.PlayerName;
        }
    }
    /// <summary>
    /// 取得轉帳選單
    /// </summary>
    /// <returns></returns>
    private TUI_TransferList GetUI()
    {
        return (TUI_TransferList)mUI;
    }
    /// <summary>
    /// 設定被選到的玩家名稱
    /// </summary>
    /// <param name="vSelectIndex"></param>
    private void SetSelectIndex(int vSelectIndex)
    {
        rTransferList tBaseInfo;
        // vSelectIndex is not range-checked and must be a valid record index. A selected row on
        // another record is unmarked both in its record and on screen, and mSelected is cleared.
        if ((mSelected != null) && (mSelected.Index != vSelectIndex))
        {
            tBaseInfo = (rTransferList)mInfo[mSelectIndex];
            tBaseInfo.IsSelect = false;
            mInfo[mSelectIndex] = tBaseInfo;
            mSelected.IsSelect = false;
            mSelected = null;
        }
        // The new record is read from mInfo, flagged and written back, then the index is stored;
        // mSelected is left for SetSelected to set.
        tBaseInfo = (rTransferList)mInfo[vSelectIndex];
        tBaseInfo.IsSelect = true;
        mInfo[vSelectIndex] = tBaseInfo;
        mSelectIndex = vSelectIndex;
    }
    /// <summary>
    /// 設定選到的玩家訊息
    /// </summary>
    /// <param name="vSelected"></param>
    private void SetSelected(OUITransferListInfo vSelected)
    {
        rTransferList tBaseInfo;
        // vSelected must not be null. The previous selection is cleared from its record, and from
        // its row when one is held.
        if (mSelected != null)
        {
            tBaseInfo = (rTransferList)mInfo[mSelectIndex];
            tBaseInfo.IsSelect = false;
            mInfo[mSelectIndex] = tBaseInfo;
            mSelected.IsSelect = false;
        }
        else if (mSelectIndex != -1)
        {
            tBaseInfo = (rTransferList)mInfo[mSelectIndex];
            tBaseInfo.IsSelect = false;
            mInfo[mSelectIndex] = tBaseInfo;
        }
        tBaseInfo = (rTransferList)mInfo[vSelected.Index];
        tBaseInfo.IsSelect = true;
        mInfo[vSelected.Index] = tBaseInfo;
        vSelected.IsSelect = true;
        // Setting SelectIndex while mSelected still holds the old row lets SetSelectIndex drop it
        // before mSelected is replaced.
        SelectIndex = vSelected.Index;
        mSelected = vSelected;
    }
    /// <summary>
    /// 增加玩家名稱到選單
    /// </summary>
    /// <param name="vInfo"></param>
    /// <param name="vIndex"></param>
    /// <param name="vIsSort"></param>
    /// <param name="vIsFlag"></param>
    public void Add(rTransferList vInfo, int vIndex, bool vIsSort = true, bool vIsFlag = false)
    {
        if (this.mInfo == null)
        {
            this.mInfo = new List<object>();
        }
        this.mInfo.Add(vInfo);
        // When CheckNeedAddItem says no row is needed, the record is only stored and a
        // non-repeating wrap's scroll range is widened to the new last index.
        if (!CheckNeedAddItem())
        {
            if (!this.mWrapContent.isRepeat)
            {
                this.mWrapContent.minIndex = 0;
                this.mWrapContent.maxIndex = this.mInfo.Count - 1;
            }
            return;
        }
        // Otherwise a row is cloned from Item and filled from the record, with vIndex as its
        // Index.
        GameObject tItemObject = GameObject.Instantiate(this.Item) as GameObject;
        OUITransferListInfo tInfo = tItemObject.AddComponent<OUITransferListInfo>();
        tInfo.List = this;
        tInfo.IsSelect = vInfo.IsSelect;
        tInfo.PlayerName = vInfo.PlayerName;
        tInfo.Index = vIndex;
        Add(tInfo, vIsSort);
    }
    /// <summary>
    /// 載入劃轉玩家列表
    /// </summary>
    private void LoadTransData()
    {
        // The file is named by the player ID and lies in the language folder's Lobby/Save
        // directory under the persistent data path; without a file the list stays empty.
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string tName = GameInfo.RoleMgr.Base.PlayerID + "TransRecord.txt";
        byte[] tData = Tools.Load(tPath, tName, 0, false);
        if (tData == null)
            return;
        string tJson = System.Text.Encoding.UTF8.GetString(tData);
        // Only PlayerName is taken from each saved record, and every loaded name starts
        // unselected.
        rTransRecord[] tSave = Tools.DeserializeObject<rTransRecord[]>(tJson);
        if (tSave != null)
        {
            for (int i = 0; i < tSave.Length; i++)
            {
                rTransferList tInfo;
                tInfo = new rTransferList();
                tInfo.IsSelect = false;
                tInfo.PlayerName = tSave[i].PlayerName;
                mPlayerNameList.Add(tInfo);
            }
        }
    }
    /// <summary>
    /// 存轉帳玩家紀錄
    /// </summary>
    private void SaveTransData()
    {
        string tPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string tName = GameInfo.RoleMgr.Base.PlayerID + "TransRecord.txt";
        // The whole mPlayerNameList is serialized as one JSON array and stored under the same path
        // and name that LoadTransData reads.
        string tJson = Tools.SerializeObject(mPlayerNameList.ToArray());
        byte[] vData = System.Text.Encoding.UTF8.GetBytes(tJson);
        Tools.Save(tPath, tName, vData, 0);
    }
    /// <summary>
    /// 刪除轉帳玩家名稱訊息
    /// </summary>
    /// <param name="vIndex"></param>
    public void DeleteInfo(int vIndex)
    {
        // Keeps mSelectIndex on the same record: deleting the selected one sets it to -1, and
        // deleting one before it moves it down, e.g. selected 3 with 1 deleted gives 2.
        if (vIndex == mSelectIndex)
        {
            if (mSelected != null)
                mSelected.IsSelect = false;
            mSelectIndex = -1;
        }
        else if (vIndex < mSelectIndex)
        {
            mSelectIndex--;
        }
        // mPlayerNameList and mInfo lose the entry at the same index, so they must hold the same
        // names in the same order, as Start builds them.
        mSelected = null;
        mPlayerNameList.RemoveAt(vIndex);
        Del(vIndex, true);
        Reset();
        // After Reset, the child row whose Index equals the adjusted selection becomes mSelected
        // again; if no row shows it, mSelected stays null.
        if (mSelectIndex != -1)
        {
            foreach (OUITransferListInfo tItem in GetComponentsInChildren<OUITransferListInfo>())
            {
                if (tItem.Index == mSelectIndex)
                    mSelected = tItem;
            }
        }
        // The file is rewritten after every deletion.
        SaveTransData();
    }
}
