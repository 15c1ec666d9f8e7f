/*
 * Builds the mahjong table-selection screen and sends the player's table choice to the server.
 * BuildUI loads the panel from the lobby bundle, wires the back button, attaches an
 * OUIMahjongSelect to the list panel, and only then sets InitFinish. When a table-info packet
 * arrives, Rcv_TableInfo stores the table count and calls CreateItem on mSelect. SetData then
 * parses one record per table, assigns the records to mSelectInfo entries in ascending ID order,
 * and binds each entry's click to Button_IntoTable. A click stores the chosen table's bet range,
 * type name and play type, then sends the select-table command.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Limits and live state of one table, filled from a table-info record in SetData.
/// </summary>
public struct rTableCheckLimit
{
    public byte ID;           //房間ID
    public byte TableKind;    //房間類型
    public UInt16 LimitLevel; //房間要求等級
    public int LimitMinCoin;  //房間要求最少克朗
    public int LimitMaxCoin;  //房間要求最多克朗

    public int MinBetCoin;    //房間最小下注
    public int MaxBetCoin;    //房間最大下注
    public int PlayerCount;   //當前人數
    public byte PlayType;     //遊戲玩法 0.經典 1.押三門

    /// <summary>
    /// The argument order differs from the order in which SetData reads the fields: PlayerCount is
    /// read second but passed eighth, and TableKind is read fourth but passed second.
    /// </summary>
    public rTableCheckLimit(byte vID, byte vTableKind, UInt16 vLimitLevel, int vLimitMinCoin, int vLimitMaxCoin, int vMinBetCoin, int vMaxBetCoin, int vPlayerCount, byte vPlayType)
    {
        this.ID = vID;
        this.TableKind = vTableKind;
        this.LimitLevel = vLimitLevel;
        this.LimitMinCoin = vLimitMinCoin;
        this.LimitMaxCoin = vLimitMaxCoin;

        this.MinBetCoin = vMinBetCoin;
        this.MaxBetCoin = vMaxBetCoin;
        this.PlayerCount = vPlayerCount;
        this.PlayType = vPlayType;
    }
}

public class TUI_MahjongSelect : TUI_Base
{
    //物件
    private GameObject mPanel_MahjongSelect;
    private GameObject mPanel_List;
    private GameObject mBtn_Quit;

    private GameObject mItemList;

    private OUIMahjongSelect mSelect;

    /// <summary>
    /// Becomes true only at the end of BuildUI, after the panel load and the depth setup have
    /// finished.
    /// </summary>
    private bool mInitFinish;

    /// <summary>
    /// These fields, along with mPlayType, mMaxBetCoin and mMinBetCoin, are written only by
    /// Button_IntoTable, so they keep their previous values until a click matches an entry.
    /// </summary>
    private string mGameType = string.Empty;
    private byte mPlayType;
    private int mTableCount;

    private int mMaxBetCoin;
    private int mMinBetCoin;

    /// <summary>
    /// SetData writes to mSelectInfo[i] for every i below mTableCount, so the list must already
    /// hold at least that many entries; CloseUI sets it to null.
    /// </summary>
    private List<OUIMahjongSelectInfo> mSelectInfo = new List<OUIMahjongSelectInfo>();

    public TUI_MahjongSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_MahjongSelect = null;
        mBtn_Quit = null;

        mItemList = null;

        mPanel_List = null;
        mSelect = null;
    }

    //----------------------------------------------

    public GameObject Panel_List
    {
        get { return this.mPanel_List; }
    }
    public GameObject ItemList
    {
        get { return this.mItemList; }
    }
    public bool InitFinish
    {
        get { return this.mInitFinish; }
    }

    public byte PlayType
    {
        get { return this.mPlayType; }
    }
    public int TableCount
    {
        get { return this.mTableCount; }
    }
    public int MaxBetCoin
    {
        get { return mMaxBetCoin; }
    }
    public int MinBetCoin
    {
        get { return mMinBetCoin; }
    }
    public string GameType
    {
        get { return mGameType; }
    }
    public List<OUIMahjongSelectInfo> SelectInfo
    {
        get { return this.mSelectInfo; }
    }
    //----------------------------------------------

    public override void CloseUI()
    {
        mPanel_MahjongSelect = null;
        mBtn_Quit = null;

        mItemList = null;

        mPanel_List = null;
        mSelect = null;

        mSelectInfo = null;
        base.CloseUI();
    }

    //----------------------------------------------

    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        mUIMgr.ShowLoading(mShell, true);

        // Create Mask
        TResObject vObject = new TResObject();

        yield return GameInfo.CoroutineMgr.StartCoroutine(this.CreateMask(), null);

        // Panel_MahjongSelect
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_MahjongSelect", vObject, true), null);
        mPanel_MahjongSelect = vObject.Obj as GameObject;
        // If the panel fails to load, the child lookups are skipped and mSelect stays null, but
        // the event mask, depth and loading-hide steps still run.
        if (mPanel_MahjongSelect != null)
        {
            AddToBone(mPanel_MahjongSelect, string.Empty, eBone.Orginal);
            //---------------------------
            mBtn_Quit = this.FindChild("Panel_MahjongSelect/Panel_Main/Button_Back");

            mItemList = this.FindChild("Panel_MahjongSelect/Panel_Main/ItemList");
            mPanel_List = this.FindChild("Panel_MahjongSelect/Panel_Main/Panel_List");
            // Rcv_TableInfo calls CreateItem on this component before SetData fills the entries.
            mSelect = mPanel_List.AddComponent<OUIMahjongSelect>();
            //---------------------------
            this.OnUIClick(mBtn_Quit, Button_Back, null);
         
        }

        SetEventMask(mPanel_MahjongSelect);
        this.SetDepth(mShell);

        mUIMgr.HideLoading(mShell);

        // Free Memory
        vObject.Dispose();
        vObject = null;
        //-------------------------
        mInitFinish = true;
    }

    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
    #region ☆封包傳送 (Send)-----------------------------------------

    /// <summary>
    /// vObject is the table ID that SetData bound to the clicked entry, and the outgoing message
    /// body is just that one byte. The local fields come from the first entry with a matching ID;
    /// if none matches, the message is still sent and the fields are left unchanged.
    /// </summary>
    private void Button_IntoTable(object vObject)
    {
        LanmeLor.Memory.ByteArrayBuffer buf = new LanmeLor.Memory.ByteArrayBuffer();

        buf.WriteByte((byte)vObject);

        for (int i = 0; i < mSelectInfo.Count; i++)
        {

            if (mSelectInfo[i].ID == (byte)vObject)
            {
                mMinBetCoin = mSelectInfo[i].Info.MinBetCoin;
                mMaxBetCoin = mSelectInfo[i].Info.MaxBetCoin;
                mGameType = mSelectInfo[i].RetureTypeName();
                mPlayType = mSelectInfo[i].GameType;
                break;
            }
        }

        GameInfo.NetMgr.SendMessage((Byte)eGameType.Mahjong, (byte)eNetCommand.CG_SelectTable, buf);

    }
    #endregion------------------------------------------------------
    #region ★封包接收 (Rcv)
    /// <summary>
    /// The packet header is a game-type byte followed by a table-count byte. The count is stored
    /// before SetData runs because SetData uses it both to size its array and to bound its loops.
    /// </summary>
    public void Rcv_TableInfo(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        byte GameType = vMsg.ReadByte();
        byte TableCount = vMsg.ReadByte();

        this.mTableCount = TableCount;

        mSelect.CreateItem();

        SetData(vMsg);
    }

    private void SetData(LanmeLor.Memory.ByteArrayBuffer vMsg)
    {
        // Each record is read in this order: ID, player count, play type, table kind, level limit,
        // minimum and maximum coin limits, then minimum and maximum bets.
        rTableCheckLimit[] TableCheckLimit = new rTableCheckLimit[mTableCount];

        for (int i = 0; i < mTableCount; i++)
        {
            byte ID = vMsg.ReadByte();

            int PeopleCount = vMsg.ReadInt();

            byte PlayType = vMsg.ReadByte();
            byte tableKID = vMsg.ReadByte();

            UInt16 LimitLevel = vMsg.ReadUShort();

            int LimitMinCoin = vMsg.ReadInt();
            int LimitMaxCoin = vMsg.ReadInt();

            int MinBetCoin = vMsg.ReadInt();
            int MaxBetCoin = vMsg.ReadInt();

            TableCheckLimit[i] = new rTableCheckLimit(ID, tableKID, LimitLevel, LimitMinCoin, LimitMaxCoin, MinBetCoin, MaxBetCoin, PeopleCount, PlayType);
        }


        // Slots are filled in ID order starting at 1, whatever order the records arrive in. For
        // IDs arriving as 3, 1, 2, slot 0 takes record 1, slot 1 takes record 2 and slot 2 takes
        // record 0. If an ID is missing, for example 1, 2, 4, no record matches 3, so IDCount
        // stops there and the later slots keep their old data and handlers.
        int IDCount = 1;

        for (int i = 0; i < mTableCount; i++)
        {
            for (int j = 0; j < mTableCount; j++)
            {
                if (TableCheckLimit[j].ID == IDCount)
                {
                    mSelectInfo[i].ID = TableCheckLimit[j].ID;
                    mSelectInfo[i].PeopleCount = TableCheckLimit[j].PlayerCount;
                    mSelectInfo[i].PlayType = TableCheckLimit[j].PlayType;
                    mSelectInfo[i].Info = TableCheckLimit[j];

                    // The entry's ID is passed as the click argument that Button_IntoTable
                    // unboxes.
                    OnUIClick(mSelectInfo[i].gameObject, Button_IntoTable, mSelectInfo[i].ID);

                    IDCount++;
                    break;
                }
            }
        }
    }


    #endregion
}
