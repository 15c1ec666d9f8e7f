/*
 * Drives the table selection screen. BuildUI loads the panel from the lobby bundle, attaches an
 * OUITableGameList and wires the back and page buttons. Rcv_TableInfo takes a server table-list
 * message, sets the title by game type and hands the per-table records to the
 * HandleTableInfo_BGame coroutine. That coroutine parses each record into an rTableGameInfo,
 * stores it in the flat Info list and groups records into pages of the list's UnitCount, padding
 * the last page with blanks. The left and right buttons page through the list through SelectIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
 
/// <summary>
/// One table as parsed from the server; which fields are filled depends on the game type, and blank
/// records used as page padding leave every field at zero.
/// </summary>
public class rTableGameInfo
{
    //
    // Constructors
    //
 
    public rTableGameInfo ()
    {
    }
 
    //
    // Fields
    //
 
    public byte TableID;
    /// <summary>
    /// Not read from the message; HandleTableInfo_BGame sets it to 5 or 7 from the game type.
    /// </summary>
    public byte MaxPeople;
    public byte NumPeople;
    public byte TableKind;
    public ushort LimitLevel;
    public int LimitMinCoin;
    public int LimitMaxBet;
    public int MinBetCoin;
    public int MaxBetCoin;
}
 
public class TUI_TableSelect : TUI_Base
{
    //
    // Fields
    //
 
    private GameObject mPanel_TableSelect;
    private GameObject mPanel_Main;
    private GameObject mPanel_List;
    private OUITableGameList mTableList;
    private List<rTableGameInfo> mInfo;
    private int mGameType;
    private ushort mTableID;
    private bool mInitFinish;
    /// <summary>
    /// Seat count of the most recently parsed table, so after a full message it holds the value for
    /// that game type.
    /// </summary>
    private int mMAXPeople;
 
    //
    // Properties
    //
 
    public GameObject Panel_TableSelect { get { return this.mPanel_TableSelect; } }
 
    public GameObject Panel_Main { get { return this.mPanel_Main; } }
 
    public GameObject Panel_List { get { return this.mPanel_List; } }
 
    public OUITableGameList TableList { get { return this.mTableList; } }
 
    public List<rTableGameInfo> Info { get { return this.mInfo; } }
 
    public int GameType
    {
        get
        {
            return this.mGameType;
        }
        set
        {
            this.mGameType = value;
        }
    }
 
    public ushort TableID
    {
        get
        {
            return this.mTableID;
        }
        set
        {
            this.mTableID = value;
        }
    }
 
    public bool InitFinish { get { return this.mInitFinish; } }
 
    public int MAXPeople { get { return this.mMAXPeople; } }
 
    //
    // Methods
    //
 
    public TUI_TableSelect (TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mPanel_TableSelect = null;
        this.mPanel_Main = null;
        this.mPanel_List = null;
        this.mTableList = null;
        this.mInfo = (List<rTableGameInfo>)null;
        this.mGameType = 0;
    }
 
    public override void CloseUI()
    {
        this.mPanel_TableSelect = null;
        this.mPanel_Main = null;
        this.mPanel_List = null;
        this.mTableList = null;
        this.mInfo = (List<rTableGameInfo>)null;
        this.mGameType = 0;
        base.CloseUI();
    }
 
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // Cleared at the start and set only as the last step, so anyone polling InitFinish sees
        // true once every step has run, even when the panel failed to load.
        this.mInitFinish = false;
        this.mShell = vShell;
        object zValue = vValue;
        this.mUIMgr.ShowLoading(this.mShell, true);
        TResObject vObject = new TResObject();
        yield return (object)GameInfo.CoroutineMgr.StartCoroutine(this.CreateMask(), (EVT_Coroutine)null);
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return (object)GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_TableSelect", vObject, true), (EVT_Coroutine)null);
        this.mPanel_TableSelect = vObject.Obj as GameObject;
        if ((UnityEngine.Object)this.mPanel_TableSelect != (UnityEngine.Object)null)
        {
            this.AddToBone(this.mPanel_TableSelect, string.Empty, eBone.Orginal);
            this.mPanel_Main = this.FindChild("Panel_TableSelect/Panel_Main");
            this.mPanel_List = this.FindChild("Panel_TableSelect/Panel_Main/Panel_List");
            this.GameType = ((rUI_TableSelect)zValue).GameType;
            this.TableID = (ushort)0;
            this.mTableList = this.mPanel_List.AddComponent<OUITableGameList>();
            this.mTableList.Item = this.FindChild("Panel_TableSelect/Item");
            this.mTableList.GameType = this.mGameType;
            // Info must exist before Rcv_TableInfo runs, because that method clears it and the
            // handler appends to it.
            this.mInfo = new List<rTableGameInfo>();
            this.OnUIClick("Panel_TableSelect/Panel_Main/Button_Back", (OnUIClickEvent)this.Button_Back, (object)null);
            this.OnUIClick("Panel_TableSelect/Panel_Main/Button_L", (OnUIClickEvent)this.Button_L, (object)null);
            this.OnUIClick("Panel_TableSelect/Panel_Main/Button_R", (OnUIClickEvent)this.Button_R, (object)null);
        }
        this.SetEventMask(this.mPanel_TableSelect);
        this.SetDepth(this.mShell);
        this.mUIMgr.HideLoading(this.mShell);
        vObject.Dispose();
        vObject = null;
        this.mInitFinish = true;
    }
 
    private void Button_Back(object vObject)
    {
        this.mUIMgr.CloseUI(this.mUI);
    }
 
    private void Button_L(object vObject)
    {
        this.MovePage(this.TableList.SelectIndex - 1);
    }
 
    private void Button_R(object vObject)
    {
        // A negative SelectIndex is raised to 0 first, so a press from -1 moves to page 1, the
        // same as a press from 0.
        if (this.TableList.SelectIndex < 0)
            this.TableList.SelectIndex = 0;
        this.MovePage(this.TableList.SelectIndex + 1);
    }
 
    private void MovePage(int vIndex)
    {
        this.TableList.MoveToItem(vIndex, 5f, true);
        this.TableList.SelectIndex = vIndex;
    }
 
    private void Send_System()
    {
        // Sends an empty message whose main code depends on the game type, always with sub code 1.
        // Types without a case, such as 17 and 20, send nothing, and neither does a logged-out
        // player.
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        switch (this.mGameType)
        {
            case 10:
                GameInfo.NetMgr.SendMessage((byte)18, (byte)1, vMsg);
                break;
            case 11:
                GameInfo.NetMgr.SendMessage((byte)19, (byte)1, vMsg);
                break;
            case 12:
                GameInfo.NetMgr.SendMessage((byte)20, (byte)1, vMsg);
                break;
            case 13:
                GameInfo.NetMgr.SendMessage((byte)22, (byte)1, vMsg);
                break;
            case 15:
                GameInfo.NetMgr.SendMessage((byte)31, (byte)1, vMsg);
                break;
            case 18:
                GameInfo.NetMgr.SendMessage((byte)34, (byte)1, vMsg);
                break;
        }
    }
 
    public void Rcv_TableInfo(ByteArrayBuffer vMsg, int vGameType)
    {
        // The title joins a per-game string with a shared suffix; type 20 uses fixed text, and a
        // type without a case keeps the previous title.
        UILabel component = this.FindChild("Panel_TableSelect/Panel_Main/Title/Value").GetComponent<UILabel>();
        switch (vGameType)
        {
            case 10:
                component.text = Const_Common.GetDataString(65012) + Const_Common.GetDataString(45701);
                break;
            case 11:
                component.text = Const_Common.GetDataString(65013) + Const_Common.GetDataString(45701);
                break;
            case 12:
                component.text = Const_Common.GetDataString(65014) + Const_Common.GetDataString(45701);
                break;
            case 13:
                component.text = Const_Common.GetDataString(65015) + Const_Common.GetDataString(45701);
                break;
            case 15:
                component.text = Const_Common.GetDataString(65017) + Const_Common.GetDataString(45701);
                break;
            case 17:
                component.text = Const_Common.GetDataString(65019) + Const_Common.GetDataString(45701);
                break;
            case 18:
                component.text = Const_Common.GetDataString(65020) + Const_Common.GetDataString(45701);
                break;
            case 20:
                component.text = "賽馬選桌";
                break;
        }
        // Two header bytes come before the records, and the second one gives the number of tables
        // that follow.
        byte num1 = vMsg.ReadByte();
        int vTotalCount = (int)vMsg.ReadByte();
        this.mTableList.Clear();
        this.mInfo.Clear();

        // Only these types are parsed. Any other type, including 18 even though it has a title,
        // returns here with both lists emptied and the page buttons untouched.
        switch (vGameType)
        {
            case 10:
            case 11:
            case 12:
            case 13:
            case 15:
            case 17:
            case 20:
                // The handler yields after each full page, so later pages can be added after this
                // method has reset the list and set TotalCount below.
                GameInfo.CoroutineMgr.StartCoroutine(this.HandleTableInfo_BGame(vMsg, vTotalCount, vGameType), (EVT_Coroutine)null);
                break;
            default:
                return;
        }
        this.mTableList.Reset();
        this.mTableList.TotalCount = vTotalCount;
        // With four or fewer tables the page buttons are hidden, and nothing here shows them
        // again.
        if (this.TableList.TotalCount <= 4)
        {
            this.FindChild("Panel_TableSelect/Panel_Main/Button_L").SetActive(false);
            this.FindChild("Panel_TableSelect/Panel_Main/Button_R").SetActive(false);
        }
    }
 
    private IEnumerator HandleTableInfo_BGame(ByteArrayBuffer vMsg, int vTotalCount, int vGameType)
    {
        rTableGameInfo[] vInfoAry = (rTableGameInfo[])null;
        int vIndex = -1;
        int i = 0;
        while (i < vTotalCount)
        {
            // Records are grouped into pages of UnitCount, and a new page array starts whenever
            // the position in the page wraps to 0. For example, with UnitCount 4 and 6 tables,
            // records 0 to 3 fill the first page and records 4 and 5 start the second.
            vIndex = i % this.mTableList.UnitCount;
            if (vIndex == 0)
                vInfoAry = new rTableGameInfo[this.mTableList.UnitCount];

            rTableGameInfo vData = new rTableGameInfo();
            switch (vGameType)
            {
                case 10:
                case 11:
                case 13:
                case 17:
                case 20:
                    // Types 10, 11 and 13 seat 5, while 17 and 20 raise that to 7. Each record is
                    // read in this order: table ID, people, kind, limit level, then four ints for
                    // minimum coin, maximum bet and the bet range.
                    vData.MaxPeople = (byte)5;
                    if (vGameType == 17)
                    {
                        vData.MaxPeople = (byte)7;
                    }
                    if (vGameType == 20)
                        vData.MaxPeople = (byte)7;
                    this.mMAXPeople = (int)vData.MaxPeople;
                    vData.TableID = vMsg.ReadByte();
                    vData.NumPeople = vMsg.ReadByte();
                    vData.TableKind = vMsg.ReadByte();
                    vData.LimitLevel = vMsg.ReadUShort();
                    vData.LimitMinCoin = vMsg.ReadInt();
                    vData.LimitMaxBet = vMsg.ReadInt();
                    vData.MinBetCoin = vMsg.ReadInt();
                    vData.MaxBetCoin = vMsg.ReadInt();
                    break;
                case 12:
                case 15:
                    // Types 12 and 15 seat 7 and carry only table ID, people and minimum coin; the
                    // other fields stay 0.
                    vData.MaxPeople = (byte)7;
                    this.mMAXPeople = (int)vData.MaxPeople;
                    vData.TableID = vMsg.ReadByte();
                    vData.NumPeople = vMsg.ReadByte();
                    vData.LimitMinCoin = vMsg.ReadInt();
                    break;
            }

            this.mInfo.Add(vData);
            vInfoAry[vIndex] = vData;
            // A full page goes to the list, then the coroutine yields one frame before resetting,
            // which spreads a long list over several frames.
            if (vIndex == this.mTableList.UnitCount - 1)
            {
                this.mTableList.Add(vInfoAry, false);
                yield return (object)null;
                this.mTableList.Reset();
            }
            checked { ++i; }
        }
        // A partly filled last page is padded with blanks so the list gets full pages; in the
        // example, slots 2 and 3 of page two become blanks. Zero tables leave vIndex at -1 and add
        // no page, and an exact multiple of UnitCount needs no padding.
        if (vIndex >= 0 && vIndex < this.mTableList.UnitCount - 1)
        {
            int index = vIndex + 1;
            while (index <= this.mTableList.UnitCount - 1)
            {
                vInfoAry[index] = new rTableGameInfo();
                checked { ++index; }
            }
            this.mTableList.Add(vInfoAry, false);
        }
        this.mTableList.Reset();
    }
}
