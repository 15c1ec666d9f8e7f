/*
 * Drives one page of up to four game tables in the table-selection screen. Awake resolves each
 * table's child objects and builds the seat and player sprites for a five-seat or seven-seat
 * layout, according to MAXPeople. SetInfoAry then shows or hides each table, marks occupied seats,
 * and fills a stake range and table or level badges. When the game type is not one that uses that
 * layout, it shows a three-digit table number instead. Clicking a table calls DoShowConfirm, which
 * records the choice on the owning OUITableGameList and opens a confirm box. Confirm sends the
 * enter-table message for the game type and reads the table from mRealInfoAry, which
 * SetIsSelect(true) fills.
 */
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// 各類玩法房間人數表
/// </summary>
public class rTableGameListPeople
{
    /// <summary>
    /// One entry per seat slot, seven at most. NumPeople holds the occupied-seat sprite and NumSeat
    /// holds the empty-seat sprite; slot j in both arrays refers to the same seat.
    /// </summary>
    public UISprite[] NumPeople;
    public UISprite[] NumSeat;

    /// <summary>
    /// Only allocates the two seven-slot arrays. The sprites are assigned by
    /// OUITableGameInfo.Awake.
    /// </summary>
    public rTableGameListPeople()
    {
        NumPeople = new UISprite[7];
        NumSeat = new UISprite[7];
    }
}

/// <summary>
/// 各類玩法房間清單_信息
/// </summary>
public class OUITableGameInfo : OUIBaseInfo
{
	#region member
    // 各類玩法房間畫面 座位編號
    public static Vector3[] FiveSeats = new Vector3[]
    {
        new Vector3(-138, 8, 0),
        new Vector3(132, 8, 0),
        new Vector3(-105, -65, 0),
        new Vector3(105, -65, 0),
        new Vector3(-3, -80, 0),
    };
    // 各類玩法房間畫面 人數編號
    public static Vector3[] FivePeople = new Vector3[]
    {
        new Vector3(-135, 80, 0),
        new Vector3(135, 80, 0),
        new Vector3(-100, 15, 0),
        new Vector3(92, 25, 0),
        new Vector3(0, 2, 0),
    };
    // 各類玩法房間畫面 座位編號
    public static Vector3[] SevenSeats = new Vector3[]
    {
        new Vector3(-138, 20, 0),
        new Vector3(132, 20, 0),
        new Vector3(-123, -30, 0),
        new Vector3(119, -30, 0),
        new Vector3(-81, -68, 0),
        new Vector3(77, -66, 0),
        new Vector3(-3, -80, 0),
    };
    // 各類玩法房間畫面 人數編號
    public static Vector3[] SevenPeople = new Vector3[]
    {
        new Vector3(-135, 90, 0),
        new Vector3(135, 90, 0),
        new Vector3(-120, 40, 0),
        new Vector3(100, 50, 0),
        new Vector3(-70, 20, 0),
        new Vector3(70, 10, 0),
        new Vector3(0, 2, 0),
    };

    // 房間數
    private const int _TABLE_GAME_NUM = 4;

    /// <summary>
    /// Indexed in step with the four table slots, so entry i drives child Table0(i+1).
    /// </summary>
    private rTableGameInfo[] mInfoAry = null;               // 桌組陣列
    /// <summary>
    /// Set by SetIsSelect from the list's data at its SelectIndex, and cleared when deselected.
    /// Button_Confirm and Button_IntoTable index into it.
    /// </summary>
    private rTableGameInfo[] mRealInfoAry = null;

    private GameObject[] mGameTableAry = null;              // 桌組
    private UILabel[] mIDAry = null;                        // 桌號
    private rTableGameListPeople[] mPeople = null;          // 人數
    private GameObject[] mSelectFrameAry = null;            // 選擇外框

    private GameObject[] mGameInfo = null;                  // 桌子信息
    /// <summary>
    /// Two digit sprites per table, tens then ones, named children 0 and 1 under GameInfo/TableID.
    /// </summary>
    private UISprite[][] mTableID = null;                   // 桌次
    private GameObject[] mLVRule = null;                    // 等級規則
    /// <summary>
    /// Two digit sprites per table for the minimum level. The LVRule block in Awake fills them, so
    /// they are allocated before it.
    /// </summary>
    private UISprite[][] mLowestLV = null;                  // 最低等級
    private GameObject[] mVIPRule = null;                   // VIP規則
    private bool mIsSelect = false;
    /// <summary>
    /// Table ID chosen by the last DoShowConfirm; it is shown in the confirm text.
    /// </summary>
    private ushort vTableID;
    private byte mAbandonGameID;
	#endregion
	
	#region public
    /// <summary>
    /// 是否選中
    /// </summary>
    public bool IsSelect 
    { 
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }

    /// <summary>
    /// 桌組陣列
    /// </summary>
    public rTableGameInfo[] InfoAry
    {
        get { return this.mInfoAry; }
        set { SetInfoAry(value); }
    }

    /// <summary>
    /// UI
    /// </summary>
    public TUI_TableSelect BaseUI
    {
        get { return (TUI_TableSelect)mUI_Base; }
    }
    #endregion
	
	#region protected
    /// <summary>
    /// Each lookup is wrapped in a null check, so a repeated Awake reuses the cached references.
    /// Table00 only gets drag scrolling, while Table01 to Table04 become the four selectable slots.
    /// </summary>
    protected override void Awake()
	{
		// UI
		mUI_Base = GameInfo.UIMgr.GetUI(eUI.TableSelect);

        // 桌組
        transform.Find("Table00").gameObject.AddComponent<UIDragScrollView>();

        // 物件參考
        if (mGameTableAry == null)
        {
            mGameTableAry = new GameObject[_TABLE_GAME_NUM];
            for (int i = 0; i < mGameTableAry.Length; i++)
            {
                // 桌組
                mGameTableAry[i] = transform.Find("Table" + (i + 1).ToString("D2")).gameObject;
                mGameTableAry[i].AddComponent<UIDragScrollView>();
            }
        }

        if (mIDAry == null)
        {
            mIDAry = new UILabel[_TABLE_GAME_NUM];
            for (int i = 0; i < mIDAry.Length; i++)
            {
                // 桌號
                mIDAry[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/ID").GetComponent<UILabel>();
            }
        }
        
        if (mPeople == null)
        {
            mPeople = new rTableGameListPeople[_TABLE_GAME_NUM];
            for (int i = 0; i < mPeople.Length; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // All seven player and seat sprites are hidden first, so slots the chosen
                    // layout does not use stay hidden.
                    UISprite iTempSprite01 = transform.Find("Table" + (i + 1).ToString("D2") + "/People/" + "P" + (j + 1).ToString("D2")).GetComponent<UISprite>();
                    UISprite iTempSprite02 = transform.Find("Table" + (i + 1).ToString("D2") + "/Seats/" + "S" + (j + 1).ToString("D2")).GetComponent<UISprite>();
                    iTempSprite01.enabled = false;
                    iTempSprite02.enabled = false;
                    iTempSprite01.gameObject.SetActive(false);
                    iTempSprite02.gameObject.SetActive(false);
                }

                mPeople[i] = new rTableGameListPeople();

                // Only 5 and 7 are handled. For any other value the slot arrays stay empty and
                // every sprite stays hidden.
                int playersNum = BaseUI.MAXPeople;

                if (playersNum == 5)
                {
                    // The five-seat layout uses P01 to P04 and S01 to S04 for slots 0 to 3, then
                    // reuses the seventh objects, P07 and S07, for slot 4.
                    for (int j = 0; j < playersNum - 1; j++)
                    {
                        string path1 = "Table" + (i + 1).ToString("D2") + "/People/" + "P" + (j + 1).ToString("D2");
                        mPeople[i].NumPeople[j] = transform.Find(path1).GetComponent<UISprite>();
                        mPeople[i].NumPeople[j].gameObject.SetActive(true);

                        string path2 = "Table" + (i + 1).ToString("D2") + "/Seats/" + "S" + (j + 1).ToString("D2");
                        mPeople[i].NumSeat[j] = transform.Find(path2).GetComponent<UISprite>();
                        mPeople[i].NumSeat[j].gameObject.SetActive(true);
                    }

                    string path3 = "Table" + (i + 1).ToString("D2") + "/People/" + "P" + ("07").ToString();
                    mPeople[i].NumPeople[playersNum - 1] = transform.Find(path3).GetComponent<UISprite>();
                    mPeople[i].NumPeople[playersNum - 1].gameObject.SetActive(true);

                    string path4 = "Table" + (i + 1).ToString("D2") + "/Seats/" + "S" + ("07").ToString();
                    mPeople[i].NumSeat[playersNum - 1] = transform.Find(path4).GetComponent<UISprite>();
                    mPeople[i].NumSeat[playersNum - 1].gameObject.SetActive(true);

                    // Moves each slot to its five-seat position. Every seat starts as an
                    // empty-seat icon, and the player sprites stay hidden until SetInfoAry counts
                    // players.
                    for (int j = 0; j < playersNum; j++)
                    {
                        mPeople[i].NumSeat[j].transform.localPosition = FiveSeats[j];
                        mPeople[i].NumSeat[j].enabled = true;
                        mPeople[i].NumPeople[j].transform.localPosition = FivePeople[j];
                        mPeople[i].NumPeople[j].enabled = false;
                    }
                }
                else if (playersNum == 7)
                {
                    // In the seven-seat layout slot j maps directly to P0(j+1) and S0(j+1), using
                    // the seven-seat positions.
                    for (int j = 0; j < playersNum; j++)
                    {
                        string path1 = "Table" + (i + 1).ToString("D2") + "/People/" + "P" + (j + 1).ToString("D2");
                        mPeople[i].NumPeople[j] = transform.Find(path1).GetComponent<UISprite>();
                        mPeople[i].NumPeople[j].gameObject.SetActive(true);

                        string path2 = "Table" + (i + 1).ToString("D2") + "/Seats/" + "S" + (j + 1).ToString("D2");
                        mPeople[i].NumSeat[j] = transform.Find(path2).GetComponent<UISprite>();
                        mPeople[i].NumSeat[j].gameObject.SetActive(true);

                        mPeople[i].NumSeat[j].transform.localPosition = SevenSeats[j];
                        mPeople[i].NumSeat[j].enabled = true;
                        mPeople[i].NumPeople[j].transform.localPosition = SevenPeople[j];
                        mPeople[i].NumPeople[j].enabled = false;
                    }
                }
            }
        }

        // 選取外框
        if (mSelectFrameAry == null)
        {
            mSelectFrameAry = new GameObject[_TABLE_GAME_NUM];
            for (int i = 0; i < mSelectFrameAry.Length; i++)
            {
                mSelectFrameAry[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/SelectFrame").gameObject;
                mSelectFrameAry[i].SetActive(false);
            }
        }

        // 桌子信息
        if (mGameInfo == null)
        {
            mGameInfo = new GameObject[_TABLE_GAME_NUM];
            for (int i = 0; i < mGameInfo.Length; i++)
                mGameInfo[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo").gameObject;
        }

        // 桌次
        if (mTableID == null)
        {
            mTableID = new UISprite[_TABLE_GAME_NUM][];
            for (int i = 0; i < _TABLE_GAME_NUM; i++)
            {
                mTableID[i] = new UISprite[2];

                for (int j = 0; j < 2; j++)
                    mTableID[i][j] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo/TableID/" + j.ToString()).GetComponent<UISprite>();
            }
        }

        // 最低等級
        if (mLowestLV == null)
        {
            mLowestLV = new UISprite[_TABLE_GAME_NUM][];
            for (int i = 0; i < _TABLE_GAME_NUM; i++)
                mLowestLV[i] = new UISprite[2];
        }

        // 等級規則
        if (mLVRule == null)
        {
            mLVRule = new GameObject[_TABLE_GAME_NUM];

            for (int i = 0; i < mLVRule.Length; i++)
            {
                mLVRule[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo/LVRule").gameObject;

                for (int j = 0; j < 2; j++)
                    mLowestLV[i][j] = mLVRule[i].transform.Find("Num/" + j.ToString()).GetComponent<UISprite>();
                
                mLVRule[i].SetActive(false);
            }
        }

        // VIP規則
        if (mVIPRule == null)
        {
            mVIPRule = new GameObject[_TABLE_GAME_NUM];

            for (int i = 0; i < mLVRule.Length; i++)
            {
                mVIPRule[i] = transform.Find("Table" + (i + 1).ToString("D2") + "/GameInfo/VIPRule").gameObject;
                mVIPRule[i].SetActive(false);
            }
        }

        // Info, level and VIP panels start hidden on all four tables. SetInfoAry shows the ones
        // that apply.
        for (int i = 0; i < mGameInfo.Length; i++)
        {
            mGameInfo[i].SetActive(false);
            mLVRule[i].SetActive(false);
            mVIPRule[i].SetActive(false);
        }
	}

    /// <summary>
    /// Entry i drives table slot i, so the array must hold at most four entries. Null entries leave
    /// their slot untouched, and a TableID of 0 hides the slot.
    /// </summary>
    private void SetInfoAry(rTableGameInfo[] vInfoAry)
    {
        mInfoAry = vInfoAry;

        if (mInfoAry == null)
        return;

        for (int i = 0; i < mInfoAry.Length; i++)
        {
            if (mInfoAry[i] == null)
            continue;

            // 沒有桌的話就關閉該物件
            if (mInfoAry[i].TableID == 0)
            {
                mGameTableAry[i].SetActive(false);
            }
            // 如果陣列有桌的話就開啟該物件
            else
            {
                mGameTableAry[i].SetActive(true);
                // Single and double click both open the confirm box, passing the slot index i as
                // the argument.
                mUI_Base.OnUIClick(mGameTableAry[i], DoShowConfirm, i);
                mUI_Base.OnUIDoubleClick(mGameTableAry[i], DoShowConfirm, i);

                // Resets every slot to an empty seat before occupied seats are marked, so stale
                // counts from an earlier assignment are not left behind.
                for (int j = BaseUI.MAXPeople, nth_people = 0; nth_people < j; nth_people++)
                {
                    mPeople[i].NumSeat[nth_people].enabled = true;
                    mPeople[i].NumPeople[nth_people].enabled = false;
                }

                // 牌桌玩家
                for (int nth_people = 0; nth_people < mInfoAry[i].NumPeople; nth_people++)
                {
                    // Occupied seats never exceed MaxPeople. For example, NumPeople 3 swaps slots
                    // 0 to 2 to the player sprite.
                    if (nth_people >= mInfoAry[i].MaxPeople)
                    break;

                    mPeople[i].NumSeat[nth_people].enabled = false;
                    mPeople[i].NumPeople[nth_people].enabled = true;
                }

                if (CheckIsShowNewInfo() == true)
                {
                    // 顯示桌資訊
                    mGameInfo[i].SetActive(true);

                    // 數字 / 1000
                    string aMinBetCoin = mInfoAry[i].MinBetCoin.ToString();
                    string aLimitMaxBet = mInfoAry[i].LimitMaxBet.ToString();

                    // Values of 1000 or more are written in thousands, so MinBetCoin 500 and
                    // LimitMaxBet 20000 give the label 500-20K.
                    if (mInfoAry[i].MinBetCoin >= 1000)
                        aMinBetCoin = (mInfoAry[i].MinBetCoin / 1000).ToString() + "K";

                    if (mInfoAry[i].LimitMaxBet >= 1000)
                        aLimitMaxBet = (mInfoAry[i].LimitMaxBet / 1000).ToString() + "K";

                    // 設定信息
                    mIDAry[i].text = aMinBetCoin + "-" + aLimitMaxBet;

                    // 桌號
                    byte aTableID = mInfoAry[i].TableID;

                    // 最大值
                    if (aTableID > 99)
                        aTableID = 99;

                    // Clamped to 99 so it fits two digits. Table 37 becomes the sprites PU2_03 and
                    // PU2_07.
                    mTableID[i][0].spriteName = "PU2_" + (aTableID / 10).ToString("D2");
                    mTableID[i][1].spriteName = "PU2_" + (aTableID % 10).ToString("D2");

                    // VIP顯示
                    if (mInfoAry[i].TableKind == 3)
                    {
                        // A TableKind of 3 shows the VIP requirement panel in place of the level
                        // digits.
                        mVIPRule[i].SetActive(true);
                        mLVRule[i].SetActive(false);
                    }
                    // 等級顯示
                    else
                    {
                        mLVRule[i].SetActive(true);
                        mVIPRule[i].SetActive(false);

                        // 配置數字 / 最大值-1
                        ushort aLevelValue = mInfoAry[i].LimitLevel;

                        // 十以下
                        if (aLevelValue < 10)
                        {
                            // 最低值
                            mLowestLV[i][0].spriteName = "PU1_" + aLevelValue.ToString("D2");
                            // A level under 10 uses only the first digit sprite: level 7 gives
                            // PU1_07. At 10 or above it is clamped to 99 and split, so 45 gives
                            // PU1_04 and PU1_05.
                            mLowestLV[i][1].spriteName = null;
                        }
                        // 一般條件
                        else
                        {
                            // 最大值
                            if (aLevelValue > 99)
                                aLevelValue = 99;

                            mLowestLV[i][0].spriteName = "PU1_" + (aLevelValue / 10).ToString("D2");
                            mLowestLV[i][1].spriteName = "PU1_" + (aLevelValue % 10).ToString("D2");
                        }
                    }
                }
                // 舊格式
                else
                {
                    // 桌號
                    mIDAry[i].text = mInfoAry[i].TableID.ToString("D3");
                    // Game types without the info panel show only the padded table number, for
                    // example 005, at font size 44.
                    mIDAry[i].fontSize = 44;
                }
            }
        }
    }

    /// <summary>
    /// 檢查是否顯示新的桌子信息
    /// </summary>
    private bool CheckIsShowNewInfo()
    {
        // 輪盤(A004)
        if (BaseUI.GameType == 10)
            return true;
        // 水果拉霸(A009)
        if (BaseUI.GameType == 13)
            return true;
        // 26拉霸(A019)
        if (BaseUI.GameType == 17)
            return true;
        // 三公(A005)
        if (BaseUI.GameType == 11)
            return true;
        // 賽馬(A016)
        if (BaseUI.GameType == 20)
            return true;

        // Only game types 10, 11, 13, 17 and 20 return true; every other type uses the plain
        // table-number layout.
        return false;
    }

    /// <summary>
    /// 設定是否被選擇
    /// </summary>
    public void SetIsSelect(bool vIsSelect)
    {
        mIsSelect = vIsSelect;

        for (int i = 0; i < mInfoAry.Length; i++)
        {
            if (mInfoAry[i] == null)
            continue;
        }

        // Copies the owning list's data at its current SelectIndex. Button_Confirm later indexes
        // this array with the chosen slot, so selection must come before confirmation.
        if (vIsSelect == true)
            mRealInfoAry = ((OUITableGameList)mList).GetInfo<rTableGameInfo[]>(((OUITableGameList)mList).SelectIndex);
        else
            mRealInfoAry = null;
    }

    /// <summary>
    /// vObject is the slot index bound in SetInfoAry. The method records that table's ID and this
    /// component as the list's current selection, then builds the dialog text for the game type.
    /// </summary>
    public void DoShowConfirm(object vObject)
    {
        int aGameType = ((OUITableGameList)mList).GameType;
        // 牌桌索引
        int nth_gogametable = (int)vObject;

        vTableID = mInfoAry[nth_gogametable].TableID;
        ((OUITableGameList)mList).SelectTableID = vTableID;
        ((OUITableGameList)mList).Selected = this;

        string aText01 = string.Empty;
        string aText02 = string.Empty;

        // 進入遊戲
        switch (aGameType)
        {
            // 輪盤(A004)
            case 10:
                // The title and question are built from the common data strings around the game's
                // own name string; the title is tinted yellow.
                aText01 = "[FFFF00]" + Const_Common.GetDataString(65012) + Const_Common.GetDataString(45702);
                aText02 = Const_Common.GetDataString(45703) + Const_Common.GetDataString(65012);
                break;

            // 三公(A005)
            case 11:
                aText01 = "[FFFF00]" + Const_Common.GetDataString(65013) + Const_Common.GetDataString(45702);
                aText02 = Const_Common.GetDataString(45703) + Const_Common.GetDataString(65013);
                break;

            // 牛牛(A007)
            case 12:
                aText01 = "[FFFF00]" + Const_Common.GetDataString(65014) + Const_Common.GetDataString(45702);
                aText02 = Const_Common.GetDataString(45703) + Const_Common.GetDataString(65014);
                break;

            // 水果拉霸(A009)
            case 13:
                aText01 = "[FFFF00]" + Const_Common.GetDataString(65015) + Const_Common.GetDataString(45702);
                aText02 = Const_Common.GetDataString(45703) + Const_Common.GetDataString(65015);
                break;

            // 拉霸(A017)
            case 15:
                aText01 = "[FFFF00]" + Const_Common.GetDataString(65017) + Const_Common.GetDataString(45702);
                aText02 = Const_Common.GetDataString(45703) + Const_Common.GetDataString(65017);
                break;

            // 26拉霸(A019)
            case 17:
                aText01 = "[FFFF00]" + Const_Common.GetDataString(65019) + Const_Common.GetDataString(45702);
                aText02 = Const_Common.GetDataString(45703) + Const_Common.GetDataString(65019);
                break;

            // 疊碼機(A020)
            case 18:
                aText01 = "[FFFF00]" + Const_Common.GetDataString(65020) + Const_Common.GetDataString(45702);
                aText02 = Const_Common.GetDataString(45703) + Const_Common.GetDataString(65020);
                break;

            // 賽馬(A016)
            case 20:
                // Game type 20 uses fixed text, and any type not listed leaves both texts empty
                // before the question is appended.
                aText01 = "[FFFF00]賽馬入桌";
                aText02 = "是否要進入賽馬";
                break;
        }

        // 是否進入桌號
        aText02 += string.Format(Const_Common.GetDataString(45704), vTableID.ToString("000"));

        // The slot index travels with the confirm and cancel callbacks, and Button_Confirm casts
        // its argument back to that index.
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(aText01, aText02, nth_gogametable, Button_Confirm, Button_Cancel, string.Empty, string.Empty, false, 0, null));
    }

    /// <summary>
    /// Same lookup and send as Button_Confirm, but it leaves the dialog open.
    /// </summary>
    private void Button_IntoTable(object vObject)
    {
        // 牌桌索引
        int nth_gogametable = (int)vObject;
        rTableGameInfo tableinfo = mRealInfoAry[nth_gogametable];
        Send_IntoTable(((OUITableGameList)mList).GameType, tableinfo.TableID);
    }

    /// <summary>
    /// Returns without sending when the role is not logged in or the game type or table ID is 0.
    /// The body is the one-byte table ID, sent with the number pair set for each game type;
    /// unlisted types send nothing.
    /// </summary>
    private void Send_IntoTable(int vGameType, byte vTableID)
    {
        // 尚未登入
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        ByteArrayBuffer temp_Table_In_buf = new ByteArrayBuffer();

        if (vGameType == 0)
            return;

        if (vTableID == 0)
            return;

        temp_Table_In_buf.WriteByte(vTableID);

        // 進入遊戲
        switch (vGameType)
        {
            // 輪盤(A004)
            case 10:
                GameInfo.NetMgr.SendMessage(18, 19, temp_Table_In_buf);
                break;

            // 三公(A005)
            case 11:
                GameInfo.NetMgr.SendMessage(19, 19, temp_Table_In_buf);
                break;

            // 牛牛(A007)
            case 12:
                GameInfo.NetMgr.SendMessage(20, 19, temp_Table_In_buf);
                break;

            // 水果拉霸(A009)
            case 13:
                GameInfo.NetMgr.SendMessage(22, 22, temp_Table_In_buf);
                break;

            // 拉霸(A017)
            case 15:
                GameInfo.NetMgr.SendMessage(31, 19, temp_Table_In_buf);
                break;

            // 26拉霸(A019)
            case 17:
                GameInfo.NetMgr.SendMessage(33, 1, temp_Table_In_buf);
                break;

            // 疊碼機(A020)
            case 18:
                GameInfo.NetMgr.SendMessage(34, 1, temp_Table_In_buf);
                break;

            // 賽馬(A016)
            case 20:
                GameInfo.NetMgr.SendMessage(40, 1, temp_Table_In_buf);
                break;
        }
    }

    /// <summary>
    /// Reads the table ID from mRealInfoAry at the chosen index, so SetIsSelect(true) must already
    /// have run. It then sends the enter request and closes the dialog.
    /// </summary>
    private void Button_Confirm(object vObject)
    {
        // 畫面參數
        int nth = (int)vObject;
        rTableGameInfo tableinfo = mRealInfoAry[nth];
        Send_IntoTable(((OUITableGameList)mList).GameType, tableinfo.TableID);

        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    private void Button_Cancel(object vObject)
    {
        // Only closes the dialog; the selection recorded on the list by DoShowConfirm stays as it
        // is.
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
	#endregion
}
