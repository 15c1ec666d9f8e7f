/// <summary>
/// Drives one row of a table-selection list, binding up to twelve slots (or four tables when the
/// Select UI's game type is 117) to table records and letting the player inspect or enter a table.
/// Awake finds the child widgets by name, and SetInfoAry then shows, hides and labels each slot
/// from its record. A single click on a slot goes to DoShowConfirm, which fills the shared Select
/// panel and runs the game-specific stats handler. A double click, or the panel's Enter button,
/// goes to Button_IntoTable, which sends an enter-table request, first prompting if another table
/// is saved for this game type. The stats and entry handlers read mRealInfoAry, which is only
/// filled by SetIsSelect(true), so that call must come first.
/// </summary>
public class OUITableInfo : OUIBaseInfo
{
    /// <summary>
    /// Slot roots, indexed like mInfoAry; Awake creates four for game type 117 and twelve
    /// otherwise.
    /// </summary>
    private UnityEngine.GameObject[] mSlotAry;

    /// <summary>
    /// Records bound by SetInfoAry; index i drives slot i's visibility, label, status and selection
    /// frame.
    /// </summary>
    private TBaseInfo[] mInfoAry;

    /// <summary>
    /// Records fetched from the owning list at its SelectIndex while this row is selected, and null
    /// otherwise. Every stats and entry handler indexes this array, not mInfoAry.
    /// </summary>
    private TBaseInfo[] mRealInfoAry;

    /// <summary>
    /// Table-number labels, one per slot, written in three-digit form.
    /// </summary>
    private UILabel[] mIDAry;

    /// <summary>
    /// Status sprites, built only for non-117 game types and left null for type 117.
    /// </summary>
    private UISprite[] mStatusAry;

    /// <summary>
    /// Per-table seat and people sprites, built only for game type 117.
    /// </summary>
    private rMythSlotPeople[] mSlotPeople;

    /// <summary>
    /// Highlight frames; one is shown only for the slot whose table ID equals the list's
    /// SelectTableID.
    /// </summary>
    private UnityEngine.GameObject[] mSelectFrameAry;

    private bool mIsSelect;

    /// <summary>
    /// Region and table last shown by DoShowConfirm, used there to ignore a repeat click on the
    /// same table.
    /// </summary>
    private ushort vRegID;

    private ushort vTableID;

    /// <summary>
    /// Index into GameInfo.RoleMgr.SaveTable found by CheckAskAbandonGameData, and sent as the last
    /// byte of the enter request.
    /// </summary>
    private byte mAbandonGameID;

    /// <summary>
    /// These two values match the array sizes Awake builds for the two layouts (twelve slots, four
    /// tables).
    /// </summary>
    private const int _SLOT_NUM = 12;

    private const int _TABLE_NUM = 4;

    public OUITableInfo()
    {
    }

    /// <summary>
    /// Writing this property does more than store the flag: it also refreshes the highlight frames
    /// and loads or clears mRealInfoAry.
    /// </summary>
    public bool IsSelect
    {
        get
        {
            return this.mIsSelect;
        }
        set
        {
            this.SetIsSelect(value);
        }
    }

    /// <summary>
    /// Assigning this property rebinds every slot through SetInfoAry.
    /// </summary>
    public TBaseInfo[] InfoAry
    {
        get
        {
            return this.mInfoAry;
        }
        set
        {
            this.SetInfoAry(value);
        }
    }

    /// <summary>
    /// Casts the generic base UI to the Select screen, whose GameType picks the layout and whose
    /// labels show the details.
    /// </summary>
    public TUI_Select BaseUI
    {
        get
        {
            return (TUI_Select)this.mUI_Base;
        }
    }

    /// <summary>
    /// Resolves the Select UI first, because the layout branch below reads its GameType. Each array
    /// is built only while still null, so a repeat call reuses the widgets already found.
    /// </summary>
    protected override void Awake()
    {
        this.mUI_Base = GameInfo.UIMgr.GetUI(eUI.Select);
        // Game type 117 uses children named "TableNN" with seat sprites; every other type uses
        // "SlotNN" with a status sprite.
        if (this.BaseUI.GameType == 117)
        {
            // The 00 child gets a drag-scroll component too, so dragging on it scrolls the
            // enclosing list like the numbered entries.
            base.transform.Find("Table00").gameObject.AddComponent<UIDragScrollView>();
            if (null == this.mSlotAry)
            {
                this.mSlotAry = new UnityEngine.GameObject[4];
                for (int i = 0; i < this.mSlotAry.Length; i++)
                {
                    // Child names are one-based and zero-padded: index 0 looks up "Table01" and
                    // index 3 looks up "Table04".
                    this.mSlotAry[i] = base.transform.Find("Table" + (i + 1).ToString("D2")).gameObject;
                    this.mSlotAry[i].AddComponent<UIDragScrollView>();
                }
            }

            if (null == this.mIDAry)
            {
                this.mIDAry = new UILabel[4];
                for (int j = 0; j < this.mIDAry.Length; j++)
                {
                    this.mIDAry[j] = base.transform.Find("Table" + (j + 1).ToString("D2") + "/ID").GetComponent<UILabel>();
                }
            }

            if (null == this.mSlotPeople)
            {
                this.mSlotPeople = new rMythSlotPeople[4];
                for (int k = 0; k < this.mSlotPeople.Length; k++)
                {
                    this.mSlotPeople[k] = new rMythSlotPeople();
                    // Six seat positions per table; the people icons start hidden until SetInfoAry
                    // shows the occupied ones.
                    for (int l = 0; l < 6; l++)
                    {
                        this.mSlotPeople[k].NumPeople[l] = base.transform.Find("Table" + (k + 1).ToString("D2") + "/People/P" + (l + 1).ToString("D2")).GetComponent<UISprite>();
                        this.mSlotPeople[k].NumSeat[l] = base.transform.Find("Table" + (k + 1).ToString("D2") + "/Seats/S" + (l + 1).ToString("D2")).GetComponent<UISprite>();
                        this.mSlotPeople[k].NumPeople[l].enabled = false;
                    }
                }
            }

            if (null == this.mSelectFrameAry)
            {
                this.mSelectFrameAry = new UnityEngine.GameObject[4];
                for (int m = 0; m < this.mSelectFrameAry.Length; m++)
                {
                    this.mSelectFrameAry[m] = base.transform.Find("Table" + (m + 1).ToString("D2") + "/SelectFrame").gameObject;
                    // Frames start hidden; SetInfoAry and SetIsSelect turn on the one that matches
                    // the selection.
                    this.mSelectFrameAry[m].SetActive(false);
                }
            }
        }
        else
        {
            // For the twelve-slot layout, index 0 maps to "Slot01" and index 11 maps to "Slot12".
            base.transform.Find("Slot00").gameObject.AddComponent<UIDragScrollView>();
            if (null == this.mSlotAry)
            {
                this.mSlotAry = new UnityEngine.GameObject[12];
                for (int n = 0; n < this.mSlotAry.Length; n++)
                {
                    this.mSlotAry[n] = base.transform.Find("Slot" + (n + 1).ToString("D2")).gameObject;
                    this.mSlotAry[n].AddComponent<UIDragScrollView>();
                }
            }

            if (null == this.mIDAry)
            {
                this.mIDAry = new UILabel[12];
                for (int num = 0; num < this.mIDAry.Length; num++)
                {
                    this.mIDAry[num] = base.transform.Find("Slot" + (num + 1).ToString("D2") + "/ID").GetComponent<UILabel>();
                }
            }

            if (null == this.mStatusAry)
            {
                this.mStatusAry = new UISprite[12];
                for (int num2 = 0; num2 < this.mStatusAry.Length; num2++)
                {
                    this.mStatusAry[num2] = base.transform.Find("Slot" + (num2 + 1).ToString("D2") + "/Status").GetComponent<UISprite>();
                }
            }

            if (null == this.mSelectFrameAry)
            {
                this.mSelectFrameAry = new UnityEngine.GameObject[12];
                for (int num3 = 0; num3 < this.mSelectFrameAry.Length; num3++)
                {
                    this.mSelectFrameAry[num3] = base.transform.Find("Slot" + (num3 + 1).ToString("D2") + "/SelectFrame").gameObject;
                    this.mSelectFrameAry[num3].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Maps a game type to the handler that fills the four stat values. Types 110 to 123 each have
    /// a handler, and any other type returns null, so DoShowConfirm skips the stats.
    /// </summary>
    private OnUIClickEvent GetTodayEvent(int vGameType)
    {
        switch (vGameType)
        {
        case 110:
            return new OnUIClickEvent(this.Button_Today_Hero);
        case 111:
            return new OnUIClickEvent(this.Button_Today_Raltalio);
        case 112:
            return new OnUIClickEvent(this.Button_Today_Fruit);
        case 113:
            return new OnUIClickEvent(this.Button_Today_Ocean);
        case 114:
            return new OnUIClickEvent(this.Button_Today_TSGS);
        case 115:
            return new OnUIClickEvent(this.Button_Today_Flower);
        case 116:
            return new OnUIClickEvent(this.Button_Today_Treasure);
        case 117:
            return new OnUIClickEvent(this.Button_Today_Myth);
        case 119:
            return new OnUIClickEvent(this.Button_Today_Sango);
        case 118:
            return new OnUIClickEvent(this.Button_Today_South);
        case 120:
            return new OnUIClickEvent(this.Button_Today_Joker);
        case 121:
            return new OnUIClickEvent(this.Button_Today_Hula);
        case 122:
            return new OnUIClickEvent(this.Button_Today_SkySon);
        case 123:
            return new OnUIClickEvent(this.Button_Today_MowCow);
        default:
            return null;
        }
    }

    /// <summary>
    /// Stores the array even when it is null, and returns early in that case. It indexes the widget
    /// arrays with the record index, so the record array must be no longer than the slot count
    /// Awake built. A null record leaves its slot as it was.
    /// </summary>
    private void SetInfoAry(TBaseInfo[] vInfoAry)
    {
        this.mInfoAry = vInfoAry;
        if (this.mInfoAry == null)
        {
            return;
        }

        for (int i = 0; i < this.mInfoAry.Length; i++)
        {
            if (this.mInfoAry[i] != null)
            {
                // A table ID of 0 marks an empty entry, so the slot is hidden and gets no click
                // handlers.
                if (this.mInfoAry[i].TableID == 0)
                {
                    this.mSlotAry[i].SetActive(false);
                }
                else
                {
                    this.mSlotAry[i].SetActive(true);
                    // The slot index is passed as the event argument, and every handler unboxes it
                    // back to an int to index the record arrays.
                    this.mUI_Base.OnUIClick(this.mSlotAry[i], new OnUIClickEvent(this.DoShowConfirm), i);
                    this.mUI_Base.OnUIDoubleClick(this.mSlotAry[i], new OnUIClickEvent(this.Button_IntoTable), i);
                    if (this.BaseUI.GameType == 117)
                    {
                        // In the 117 layout every record must be a TMythInfo, or this cast throws.
                        TMythInfo tMythInfo = (TMythInfo)this.mInfoAry[i];
                        // Shows one person icon per player now at the table, stopping at
                        // PeopleMAX, and hides the rest of the six icons.
                        for (int j = 0; j < 6; j++)
                        {
                            this.mSlotPeople[i].NumPeople[j].enabled = j < tMythInfo.PeopleNow && j < tMythInfo.PeopleMAX;
                        }
                    }
                    else
                    {
                        // USED and SAVED both show the play sprite, while NONE and any other
                        // status clear it.
                        eSlotStatus status = (eSlotStatus)this.mInfoAry[i].Status;
                        if (status != eSlotStatus.NONE)
                        {
                            if (status != eSlotStatus.USED)
                            {
                                if (status != eSlotStatus.SAVED)
                                {
                                    this.mStatusAry[i].spriteName = string.Empty;
                                }
                                else
                                {
                                    this.mStatusAry[i].spriteName = "UI_choseMachine_machine-play";
                                }
                            }
                            else
                            {
                                this.mStatusAry[i].spriteName = "UI_choseMachine_machine-play";
                            }
                        }
                        else
                        {
                            this.mStatusAry[i].spriteName = string.Empty;
                        }
                    }

                    // Re-applies the highlight after a rebind, so the selected table keeps its
                    // frame when the data refreshes.
                    if (this.mInfoAry[i].TableID == ((OUITableList)this.mList).SelectTableID)
                    {
                        this.mSelectFrameAry[i].SetActive(true);
                    }
                    else
                    {
                        this.mSelectFrameAry[i].SetActive(false);
                    }

                    // Three-digit form, so table 7 shows as "007".
                    this.mIDAry[i].text = this.mInfoAry[i].TableID.ToString("D3");
                }
            }
        }
    }

    private void SetInfoIcon(int vIndex, UnityEngine.Texture vTex)
    {
    }

    /// <summary>
    /// Iterates mInfoAry, so SetInfoAry must have received a non-null array first. Deselecting
    /// hides every frame and drops mRealInfoAry, so the stats and entry handlers need a fresh
    /// SetIsSelect(true) afterwards.
    /// </summary>
    public void SetIsSelect(bool vIsSelect)
    {
        this.mIsSelect = vIsSelect;
        for (int i = 0; i < this.mInfoAry.Length; i++)
        {
            if (this.mInfoAry[i] != null)
            {
                if (vIsSelect)
                {
                    if (this.mInfoAry[i].TableID == ((OUITableList)this.mList).SelectTableID)
                    {
                        this.mSelectFrameAry[i].SetActive(true);
                    }
                    else
                    {
                        this.mSelectFrameAry[i].SetActive(false);
                    }
                }
                else
                {
                    this.mSelectFrameAry[i].SetActive(false);
                }
            }
        }

        if (vIsSelect)
        {
            // The list's stored data at SelectIndex becomes the source that the click handlers
            // read.
            this.mRealInfoAry = ((OUITableList)this.mList).GetInfo<TBaseInfo[]>(((OUITableList)this.mList).SelectIndex);
        }
        else
        {
            this.mRealInfoAry = null;
        }
    }

    private void LoadIcon(int vIndex, string vFBID, EVT_SetTex2 vCallback)
    {
    }

    /// <summary>
    /// Head IDs 0 and 1 both resolve to picture key 0, and larger IDs shift down by one: head ID 5
    /// reads key 4.
    /// </summary>
    private void LoadIcon(int vIndex, byte vHeadID, EVT_SetTex2 vCallback)
    {
        string fileUrl_Lang = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        rEffortPic dataByKey;
        if (vHeadID == 0)
        {
            dataByKey = GameInfo.DataMgr.Data_EffortPic.GetDataByKey(vHeadID);
        }
        else
        {
            dataByKey = GameInfo.DataMgr.Data_EffortPic.GetDataByKey(vHeadID - 1);
        }

        // Loading only starts while this GameObject is active; when it is inactive the callback is
        // never scheduled.
        if (base.gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(base.LoadTexture(fileUrl_Lang, "Mat_Achievement", dataByKey.Effort_Pic, vIndex, vCallback), default(EVT_Coroutine));
        }
    }

    /// <summary>
    /// The argument is the boxed slot index set when SetInfoAry registered the click.
    /// </summary>
    public void DoShowConfirm(object vObject)
    {
        int gameType = ((OUITableList)this.mList).GameType;
        int num = (int)vObject;
        // vTableID keeps the last table this item showed, so a second click on the same table does
        // nothing while this item is still selected. A table with the same number clicked in
        // another item still refreshes, because each item keeps its own vTableID.
        if (this.mIsSelect && this.vTableID == this.mInfoAry[num].TableID)
        {
            return;
        }

        // These are stored before the labels are written, so the next click can compare against
        // them.
        this.vRegID = this.mInfoAry[num].RegID;
        this.vTableID = this.mInfoAry[num].TableID;
        ((TUI_Select)this.mUI_Base).ID.text = string.Format("{0} - {1}", this.vRegID.ToString("D2"), this.vTableID.ToString("D3"));
        if (gameType == 117)
        {
            TMythInfo tMythInfo = (TMythInfo)this.mInfoAry[num];
            // For type 117 the name label shows occupancy instead, for example "2/6" for two of
            // six seats.
            this.BaseUI.Name.text = tMythInfo.PeopleNow.ToString() + "/" + tMythInfo.PeopleMAX.ToString();
        }
        else if (this.mInfoAry[num].NickName.Text[0] == 0)
        {
            ((TUI_Select)this.mUI_Base).Name.text = "(" + Const_Common.GetDataString(45005) + ")";
        }
        else
        {
            ((TUI_Select)this.mUI_Base).Name.text = (string)this.mInfoAry[num].NickName;
        }

        // Rebinds the shared Enter button to this row and index, so it always enters the table
        // clicked last.
        this.mUI_Base.OnUIClick("Panel_Select/Panel_Main/Info/Button_Enter", new OnUIClickEvent(this.Button_IntoTable), num);
        ((OUITableList)this.mList).SelectTableID = this.vTableID;
        ((OUITableList)this.mList).Selected = this;
        // Runs the stats handler last, after the list records this row as Selected, because it
        // reads mRealInfoAry.
        OnUIClickEvent todayEvent = this.GetTodayEvent(gameType);
        if (todayEvent != null)
        {
            todayEvent(num);
        }
    }

    /// <summary>
    /// The index reads mRealInfoAry, so SetIsSelect(true) must have run for this row first.
    /// </summary>
    private void Button_IntoTable(object vObject)
    {
        int num = (int)vObject;
        TBaseInfo tBaseInfo = this.mRealInfoAry[num];
        // For type 117 the request is message (27, 1) with only the region and table, each cut to
        // one byte, and it does no saved-table check.
        if (this.BaseUI.GameType == 117)
        {
            LanmeLor.Memory.ByteArrayBuffer byteArrayBuffer = new LanmeLor.Memory.ByteArrayBuffer();
            byte b = (byte)tBaseInfo.RegID;
            byte b2 = (byte)tBaseInfo.TableID;
            byteArrayBuffer.WriteByte(b);
            byteArrayBuffer.WriteByte(b2);
            GameInfo.NetMgr.SendMessage(27, 1, byteArrayBuffer);
        }
        else if (this.CheckAskAbandonGameData(tBaseInfo))
        {
            string @string = string.Empty;
            rSaveTable rSaveTable = new rSaveTable();
            // If SaveTable is null here, nothing is sent.
            if (null != GameInfo.RoleMgr.SaveTable)
            {
                rSaveTable = GameInfo.RoleMgr.SaveTable[(int)this.mAbandonGameID];
            }
            else
            {
                return;
            }

            // If the saved table is the one clicked, the request goes out at once with the saved
            // index as the last byte.
            if (rSaveTable.SaveTableRegID == tBaseInfo.RegID && rSaveTable.SaveTableID == tBaseInfo.TableID)
            {
                this.Send_IntoTable(((OUITableList)this.mList).GameType, tBaseInfo.RegID, tBaseInfo.TableID, this.mAbandonGameID);
            }
            else
            {
                // Otherwise the message names the game the saved table belongs to; a game kind
                // outside 110 to 123 leaves the prefix empty.
                switch (rSaveTable.SaveTableGameKind)
                {
                case 110:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65060);
                    break;
                case 111:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65061);
                    break;
                case 112:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65062);
                    break;
                case 113:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65063);
                    break;
                case 114:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65064);
                    break;
                case 115:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65065);
                    break;
                case 116:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65066);
                    break;
                case 117:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65067);
                    break;
                case 119:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65068);
                    break;
                case 118:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65069);
                    break;
                case 120:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65070);
                    break;
                case 121:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65071);
                    break;
                case 122:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65072);
                    break;
                case 123:
                    @string = Const_Common.GetDataString(65059) + Const_Common.GetDataString(65073);
                    break;
                }

                // The saved location is appended as two-digit region and three-digit table, for
                // example "05-023".
                @string = @string + rSaveTable.SaveTableRegID.ToString("00") + "-" + rSaveTable.SaveTableID.ToString("000") + Const_Common.GetDataString(40034);
                // The title uses color markup to show it in yellow.
                string vTitleInfo = "[FFFF00]" + Const_Common.GetDataString(40035) + "[-]";
                // Confirm goes on to enter this table with the saved index, and Cancel only closes
                // the message box.
                rUI_HaveBtnMsg o = new rUI_HaveBtnMsg(vTitleInfo, @string, num, new OnUIClickEvent(this.Button_Confirm), new OnUIClickEvent(this.Button_Cancel), string.Empty, string.Empty, false, 0f, null);
                GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, o);
            }
        }
        else
        {
            // With no saved table for this game type, the last byte sent is 3.
            this.Send_IntoTable(((OUITableList)this.mList).GameType, tBaseInfo.RegID, tBaseInfo.TableID, 3);
        }
    }

    /// <summary>
    /// Each stats handler writes four values in gold markup from the selected real record, then
    /// sets the Enter button from the bound record's status and player ID.
    /// </summary>
    private void Button_Today_Hero(object vObject)
    {
        int num = (int)vObject;
        THeroInfo theroInfo = (THeroInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", theroInfo.HeroYube.HeroInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", theroInfo.HeroYube.HeroInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", theroInfo.HeroYube.HeroInOut.SB);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", theroInfo.HeroYube.HeroInOut.BB);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// The two jackpot values are cast to int before formatting.
    /// </summary>
    private void Button_Today_Raltalio(object vObject)
    {
        int num = (int)vObject;
        TRaltalioInfo tgibowInfo = (TRaltalioInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tgibowInfo.RaltalioYube.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tgibowInfo.RaltalioYube.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", (int)tgibowInfo.RaltalioYube.RainbowBarJP);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", (int)tgibowInfo.RaltalioYube.Rainbow7JP);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// Shows the bell and small-flower jackpots, both cast to int.
    /// </summary>
    private void Button_Today_Fruit(object vObject)
    {
        int num = (int)vObject;
        TFruitInfo tfruitInfo = (TFruitInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tfruitInfo.DiamondYube.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tfruitInfo.DiamondYube.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", (int)tfruitInfo.DiamondYube.Bell_JP);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", (int)tfruitInfo.DiamondYube.SmallFlower_JP);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    private void Button_Today_Ocean(object vObject)
    {
        int num = (int)vObject;
        TOceanInfo toceanInfo = (TOceanInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", toceanInfo.OceanYube.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", toceanInfo.OceanYube.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", toceanInfo.OceanYube.Bonus6Up);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", toceanInfo.OceanYube.Bonus16Up);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    private void Button_Today_TSGS(object vObject)
    {
        int num = (int)vObject;
        TTSInfo ttsinfo = (TTSInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", ttsinfo.Yube.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", ttsinfo.Yube.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", ttsinfo.Yube.Bonus1);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", ttsinfo.Yube.Bonus2);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// Besides the four values, this game also passes its cycle count and prize record to the
    /// panel's record display.
    /// </summary>
    private void Button_Today_Flower(object vObject)
    {
        int num = (int)vObject;
        TFlowerInfo tflowerInfo = (TFlowerInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tflowerInfo.FlowerInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tflowerInfo.FlowerInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", tflowerInfo.FlowerInOut.BB);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", tflowerInfo.FlowerInOut.RB);
        ((TUI_Select)this.mUI_Base).SetSlotRecordData(tflowerInfo.FlowerInOut.Cycle, tflowerInfo.FlowerInOut.PrizeRecord);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    private void Button_Today_Treasure(object vObject)
    {
        int num = (int)vObject;
        TTreasureInfo ttreasureInfo = (TTreasureInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", ttreasureInfo.TreasureInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", ttreasureInfo.TreasureInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", ttreasureInfo.TreasureInOut.LightCycle1);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", ttreasureInfo.TreasureInOut.LightCycle2);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// Only three values apply to this game type, so Value4 is cleared.
    /// </summary>
    private void Button_Today_Myth(object vObject)
    {
        int num = (int)vObject;
        TMythInfo tmythInfo = (TMythInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tmythInfo.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tmythInfo.FreeGame);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", tmythInfo.OverAll);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Empty;
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// Shows the prize cycle as the third value and clears Value4.
    /// </summary>
    private void Button_Today_Sango(object vObject)
    {
        int num = (int)vObject;
        TSanGoInfo tsanGoInfo = (TSanGoInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tsanGoInfo.SanGoInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tsanGoInfo.SanGoInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", tsanGoInfo.SanGoInOut.PrizeCycle);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Empty;
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// Also passes cycle and prize record to the record display, like the flower handler.
    /// </summary>
    private void Button_Today_South(object vObject)
    {
        int num = (int)vObject;
        TSouthInfo tsouthInfo = (TSouthInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tsouthInfo.SouthInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tsouthInfo.SouthInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", tsouthInfo.SouthInOut.BB);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", tsouthInfo.SouthInOut.RB);
        ((TUI_Select)this.mUI_Base).SetSlotRecordData(tsouthInfo.SouthInOut.Cycle, tsouthInfo.SouthInOut.PrizeRecord);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    private void Button_Today_Joker(object vObject)
    {
        int num = (int)vObject;
        TJokerInfo tjokerInfo = (TJokerInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tjokerInfo.JokerInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tjokerInfo.JokerInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", tjokerInfo.JokerInOut.BB);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", tjokerInfo.JokerInOut.RB);
        ((TUI_Select)this.mUI_Base).SetSlotRecordData(tjokerInfo.JokerInOut.Cycle, tjokerInfo.JokerInOut.PrizeRecord);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    private void Button_Today_Hula(object vObject)
    {
        int num = (int)vObject;
        THulaInfo thulaInfo = (THulaInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", thulaInfo.SlotInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", thulaInfo.SlotInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", thulaInfo.SlotInOut.BigPrize);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", thulaInfo.SlotInOut.RegJP);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// Unlike the other BB/RB handlers, the fourth value here is SB.
    /// </summary>
    private void Button_Today_SkySon(object vObject)
    {
        int num = (int)vObject;
        TSkySonInfo tskySonInfo = (TSkySonInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tskySonInfo.SkySonInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tskySonInfo.SkySonInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", tskySonInfo.SkySonInOut.BB);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", tskySonInfo.SkySonInOut.SB);
        ((TUI_Select)this.mUI_Base).SetSlotRecordData(tskySonInfo.SkySonInOut.Cycle, tskySonInfo.SkySonInOut.PrizeRecord);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    private void Button_Today_MowCow(object vObject)
    {
        int num = (int)vObject;
        TMowCowInfo tmowCowInfo = (TMowCowInfo)this.mRealInfoAry[num];
        ((TUI_Select)this.mUI_Base).Value1.text = string.Format("[FFD700]{0}", tmowCowInfo.MowCowInOut.TotalCycle);
        ((TUI_Select)this.mUI_Base).Value2.text = string.Format("[FFD700]{0}", tmowCowInfo.MowCowInOut.Cycle);
        ((TUI_Select)this.mUI_Base).Value3.text = string.Format("[FFD700]{0}", tmowCowInfo.MowCowInOut.BB);
        ((TUI_Select)this.mUI_Base).Value4.text = string.Format("[FFD700]{0}", tmowCowInfo.MowCowInOut.RB);
        ((TUI_Select)this.mUI_Base).SetSlotRecordData(tmowCowInfo.MowCowInOut.Cycle, tmowCowInfo.MowCowInOut.PrizeRecord);
        ((TUI_Select)this.mUI_Base).SetEnterButton(this.mInfoAry[num].Status, this.mInfoAry[num].PlayerID);
    }

    /// <summary>
    /// Sends nothing unless logged in and the game type, region and table are all nonzero. The
    /// buffer is created before these checks, so a rejected call only drops it.
    /// </summary>
    private void Send_IntoTable(int vGameType, ushort vRegID, ushort vTableID, byte vAbandonGameID)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        LanmeLor.Memory.ByteArrayBuffer byteArrayBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        if (vGameType == 0)
        {
            return;
        }

        if (vRegID == 0)
        {
            return;
        }

        if (vTableID == 0)
        {
            return;
        }

        // Payload order: the game type as one byte, region and table as ushorts, then the
        // saved-table index byte; the game type is cut to its low byte.
        byteArrayBuffer.WriteByte((byte)vGameType);
        byteArrayBuffer.WriteUShort(vRegID);
        byteArrayBuffer.WriteUShort(vTableID);
        byteArrayBuffer.WriteByte(vAbandonGameID);
        GameInfo.NetMgr.SendMessage(14, 5, byteArrayBuffer);
    }

    /// <summary>
    /// Confirm action of the saved-table prompt: it enters the clicked table and passes the saved
    /// index.
    /// </summary>
    private void Button_Confirm(object vObject)
    {
        int num = (int)vObject;
        ushort regID = this.mRealInfoAry[num].RegID;
        ushort tableID = this.mRealInfoAry[num].TableID;
        this.Send_IntoTable(((OUITableList)this.mList).GameType, regID, tableID, this.mAbandonGameID);
        GameInfo.UIMgr.CloseUI(eUI.AbandonGame);
    }

    /// <summary>
    /// Accepts only a saved index from 1 to 3; 0 or anything above shows a bubble message and sends
    /// nothing.
    /// </summary>
    private void Button_Confirm2(object vObject)
    {
        int num = (int)vObject;
        ushort regID = this.mRealInfoAry[num].RegID;
        ushort tableID = this.mRealInfoAry[num].TableID;
        if (this.mAbandonGameID <= 0 || this.mAbandonGameID > 3)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45010), "[FFFF00]", 1f);
            return;
        }

        this.Send_IntoTable(((OUITableList)this.mList).GameType, regID, tableID, this.mAbandonGameID);
        GameInfo.UIMgr.CloseUI(eUI.AbandonGame);
    }

    private void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// Finds the first saved table whose game kind equals the list's game type, stores its index
    /// and returns true. On false, mAbandonGameID keeps its previous value.
    /// </summary>
    private bool CheckAskAbandonGameData(TBaseInfo vInfo)
    {
        if (null != GameInfo.RoleMgr.SaveTable)
        {
            for (int i = 0; i < GameInfo.RoleMgr.SaveTable.Length; i++)
            {
                if (((OUITableList)this.mList).GameType == GameInfo.RoleMgr.SaveTable[i].SaveTableGameKind)
                {
                    this.mAbandonGameID = (byte)i;
                    return true;
                }
            }
        }

        return false;
    }
}
