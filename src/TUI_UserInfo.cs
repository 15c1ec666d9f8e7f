/* ===================================
 * Title: 玩家資訊介面
* ===================================== */

using UnityEngine;

/// <summary>
/// Builds and drives the player information window. A coroutine loads the Panel_UserInfo prefab
/// from the lobby bundle. Initial then attaches the person, VIP, transfer and achievement
/// components and wires the buttons. After that, the Button_ handlers switch tabs through
/// SetPanelExPress. Initial must run before any tab handler, because those handlers write to the
/// panels, sprites and labels that Initial looks up.
/// </summary>
public class TUI_UserInfo : TUI_Base
{
    /* ===================================
     * CLASS: TUI_UserInfo
     * DESC: UI介面的 變數 設定 方法
     * ===================================== */

    private GameObject mPanel_UserInfo;
    /// <summary>
    /// Switching tabs does not deactivate these three panels. SetPanelExPress parks the unselected
    /// ones at mHidePosition and moves the chosen one to its own on-screen position.
    /// </summary>
    private GameObject mPanel_Person;//個人資訊
    private GameObject mPanel_Vip;//點數
    private GameObject mPanel_Transfer;//轉帳
    /// <summary>
    /// This field is only ever set to null in this class, so SetTitle skips its write while it
    /// stays null.
    /// </summary>
    private UILabel mTitle;
    /// <summary>
    /// These are the tab captions. Initial gives each one an Outline8 effect, and SetPanelExPress
    /// switches its font and outline colours between the Click and UnClick tab colours.
    /// </summary>
    private UILabel mTPerson;//個人資訊
    private UILabel mTVip;//點數
    private UILabel mTTransfer;//轉帳
    /// <summary>
    /// These are the tab background sprites. Their depth values (2 to 4) decide which tab is drawn
    /// on top, and SetPanelExPress swaps their sprite names between the A and B variants.
    /// </summary>
    private UISprite mPerson;//個人資訊
    private UISprite mVip;//點數
    private UISprite mTransfer;//轉帳
    /// <summary>
    /// Initial adds these components onto the loaded panels. When another player is shown,
    /// BuildUI&lt;T&gt; overwrites mOPerson's Level and GoldNum after Initial has run.
    /// </summary>
    private OUIPerson mOPerson;
    private OUIVip mOVip;
    private OUITransfer mOTransfer;
    private OUIAchievement mOAchievement;
    /// <summary>
    /// This is a far off-screen local position used to hide unselected panels without disabling
    /// them. Because it is public, other code can change it before the next tab switch.
    /// </summary>
    public Vector3 mHidePosition = new Vector3(2000, 1000, 0);//隱藏位置

    /// <summary>
    /// 玩家資訊介面
    /// </summary>
    public TUI_UserInfo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        // mOAchievement is not listed here; as a reference field it already starts out null.
        mPanel_UserInfo = null;
        mPanel_Person = null;
        mPanel_Vip = null;
        mPanel_Transfer = null;
        mTitle = null;
        mTPerson = null;
        mTVip = null;
        mTTransfer = null;

        mPerson = null;
        mVip = null;
        mTransfer = null;
        mOPerson = null;
        mOVip = null;
        mOTransfer = null;
    }
    /* ===================================
     * VARIABLE SETTING: TUI_UserInfo
     * DESC: setting object 變數設定
     * ===================================== */
    /// <summary> 玩家資訊介面-目錄 </summary>
    public GameObject Panel_UserInfo { get { return mPanel_UserInfo; } }

    /// <summary>
    /// Exposes the person component so other code can read or update the shown data. It is null
    /// until Initial runs and null again after CloseUI.
    /// </summary>
    public OUIPerson Person { get { return mOPerson; } }

    /// <summary> 設置與修改標題 </summary>
    public string Title { get { return mTitle.text; } set { SetTitle(value); } }

    /// <summary> 轉帳面板 </summary>
    public OUITransfer OTransfer { get { return mOTransfer; } }

    /// <summary> 成就面板 </summary>
    public OUIAchievement OAchievement { get { return mOAchievement; } }

    public override void CloseUI()
    {
        // Clears every cached object and component reference, including mOAchievement, before
        // handing over to the base close.
        mPanel_UserInfo = null;
        mPanel_Person = null;
        mPanel_Vip = null;
        mPanel_Transfer = null;
        mTitle = null;
        mTPerson = null;
        mTVip = null;
        mTTransfer = null;

        mPerson = null;
        mVip = null;
        mTransfer = null;
        mOPerson = null;
        mOVip = null;
        mOTransfer = null;
        mOAchievement = null;

        // The base close runs last, after this class has dropped its own references.
        base.CloseUI();
    }

    /// <summary>
    /// 開啟介面
    /// </summary>
    /// <param name="vValue"></param>
    /// <param name="vShell"></param>
    /// <returns></returns>
    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        // Set first because ShowLoading, SetDepth and HideLoading below all receive mShell.
        mShell = vShell;
        // vValue is boxed once so it can be cast to rAllRecordType below. The value must really be
        // an rAllRecordType, or every one of those casts throws InvalidCastException.
        object value = vValue;
        //呈現讀取畫面
        mUIMgr.ShowLoading(mShell);

        //載入介面資料
        TResObject vObject = new TResObject();
        // The mask coroutine is yielded on before the bundle path is built and the load is
        // started.
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        // LoadBundle reports its result through vObject rather than a return value, so vObject.Obj
        // is read only after this yield.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_UserInfo", vObject, true), null);

        // If the load produced nothing, or something that is not a GameObject, the as-cast gives
        // null and Initial is skipped.
        mPanel_UserInfo = vObject.Obj as GameObject;
        if (mPanel_UserInfo != null)
        {
            AddToBone(mPanel_UserInfo, string.Empty, eBone.Orginal);
            // Matching the record's PlayerID against the local player decides the layout. For the
            // local player, rows come from the local role and ibSelf is true; for another player,
            // rows come from the record and ibSelf false hides the self-only controls.
            if (GameInfo.RoleMgr.PlayerID == ((rAllRecordType)value).PlayerID)
            {
                // IOSCheck selects the fixed PERSON_IOS row set, which keeps every row.
                // GetPersonInfo instead drops rows whose text is empty.
                if (GameInfo.ClientSW.IOSCheck)
                {
                    Initial(GetPersonInfo_IOS(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
                }
                else
                {
                    Initial(GetPersonInfo(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
                }
            }
            else
            {
                Initial(GetPersonInfo((rAllRecordType)value), ((rAllRecordType)value).NickName, ((rAllRecordType)value).PlayerID, false);
                // Lv is narrowed to ushort and GMoney to int to fit the person component's fields.
                mOPerson.Level = (ushort)((rAllRecordType)value).Lv;
                mOPerson.GoldNum = (int)((rAllRecordType)value).GMoney;
            }
        }
        //加入底圖，防止滑鼠誤觸
        SetEventMask(mPanel_UserInfo);
        //設定 UI Depth
        SetDepth(mShell);
        //關閉讀取畫面
        mUIMgr.HideLoading(mShell);

        //釋放變數
        vObject.Dispose();
        // Released only after the loaded object has been read out of it and attached.
        vObject = null;
        // This chooses the opening tab. Your own record opens the transfer tab, which passes the
        // nickname string as the unused click argument and still runs the VIP and level check, so
        // the message may pop up on open; the person tab is set first and stays when it does.
        // Another player opens the person tab.
        if (GameInfo.RoleMgr.PlayerID == ((rAllRecordType)value).PlayerID)
        {
            Button_Person(null);
            Button_Transfer(((rAllRecordType)value).NickName);
        }
        else
        {
            Button_Person(null);
        }


    }


    /// <summary>
    /// Opens the window for the local player only. It runs the same load sequence as
    /// BuildUI&lt;T&gt; without a record, so ibSelf is always true and the person tab is selected
    /// at the end.
    /// </summary>
    public override System.Collections.IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        //呈現讀取畫面
        mUIMgr.ShowLoading(mShell);

        //載入介面資料
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_UserInfo", vObject, true), null);

        mPanel_UserInfo = vObject.Obj as GameObject;
        if (mPanel_UserInfo != null)
        {
            AddToBone(mPanel_UserInfo, string.Empty, eBone.Orginal);
            if (GameInfo.ClientSW.IOSCheck)
            {
                Initial(GetPersonInfo_IOS(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
            }
            else
            {
                Initial(GetPersonInfo(), GameInfo.RoleMgr.NickName, GameInfo.RoleMgr.PlayerID, true);
            }
        }
        //加入底圖，防止滑鼠誤觸
        SetEventMask(mPanel_UserInfo);
        //設定 UI Depth
        SetDepth(mShell);
        //關閉讀取畫面
        mUIMgr.HideLoading(mShell);

        //釋放變數
        vObject.Dispose();
        vObject = null;

        // No tab sprite, colour or panel position has been set until SetPanelExPress runs, so this
        // call gives the window its first selected tab.
        Button_Person(null);

    }

    /// <summary>
    /// DEF: 1. GameObject-初始化
    /// </summary>
    private void Initial(rPerson[] iPersonAy, string iName, int iPlayerID, bool ibSelf)
    {
        //--01--角色初始化
        mPanel_Person = FindChild("Panel_UserInfo/Panel_Person");
        // AddComponent is called on the panels of the prefab just loaded, so each build gets new
        // components.
        mOPerson = mPanel_Person.AddComponent<OUIPerson>();
        mOPerson.Name = iName;
        mOPerson.PlayerID = iPlayerID;
        // Level and gold come from the local role here; for another player BuildUI<T> sets them from
        // the record afterwards. Login time, VIP and points always come from the local role.
        mOPerson.PersonAry = iPersonAy;
        mOPerson.Level = GameInfo.RoleMgr.LV;
        mOPerson.GoldNum = GameInfo.RoleMgr.GMoney;
        // Formatted on a 24-hour clock with minutes and no seconds.
        mOPerson.LastLoginTime = GameInfo.RoleMgr.PlayerLoginTime.ToString("yyyy-MM-dd HH:mm");
        mOPerson.VipLevel = GameInfo.RoleMgr.VIPLevel;
        mOPerson.ViewProductNum = GameInfo.RoleMgr.ViewProduct;

        //--02--積分初始化
        mPanel_Vip = FindChild("Panel_UserInfo/Panel_Vip");
        // Only the VIP component is created here; its content is filled by Init each time the VIP
        // tab is pressed.
        mOVip = mPanel_Vip.AddComponent<OUIVip>();

        //--03--轉帳初始化
        mPanel_Transfer = FindChild("Panel_UserInfo/Panel_Transfer");
        // The transfer component's own Initial is called by the transfer handlers, not here.
        mOTransfer = mPanel_Transfer.AddComponent<OUITransfer>();

        //--04--成就初始化
        mOAchievement = FindChild("Panel_UserInfo/Panel_Achievement").AddComponent<OUIAchievement>();

        // Each path must exist in the loaded prefab, because every lookup result is dereferenced
        // immediately.
        mPerson = FindChild("Panel_UserInfo/Button_Person/Background").GetComponent<UISprite>();
        mVip = FindChild("Panel_UserInfo/Button_Vip/Background").GetComponent<UISprite>();
        mTransfer = FindChild("Panel_UserInfo/Button_Transfer/Background").GetComponent<UISprite>();
        mTPerson = FindChild("Panel_UserInfo/Button_Person/Label").GetComponent<UILabel>();
        mTPerson.effectStyle = UILabel.Effect.Outline8;
        mTVip = FindChild("Panel_UserInfo/Button_Vip/Label").GetComponent<UILabel>();
        mTVip.effectStyle = UILabel.Effect.Outline8;
        mTTransfer = FindChild("Panel_UserInfo/Button_Transfer/Label").GetComponent<UILabel>();
        mTTransfer.effectStyle = UILabel.Effect.Outline8;

        // The tab buttons share their handlers with the direct calls in BuildUI, which pass their
        // own argument.
        OnUIClick("Panel_UserInfo/Button_Back", new OnUIClickEvent(Button_Back), null);
        OnUIClick("Panel_UserInfo/Button_Person", new OnUIClickEvent(Button_Person), null);//個人基礎資訊
        OnUIClick("Panel_UserInfo/Button_Vip", new OnUIClickEvent(Button_Vip), null);//VIP資訊
        OnUIClick("Panel_UserInfo/Button_Transfer", new OnUIClickEvent(Button_Transfer), null);

        // This is a base message ID. The two captions below read offsets 3 and 4, that is, string
        // IDs 40044 and 40045.
        int vMessageID = 40041;
        OnUIClick("Panel_UserInfo/Panel_Person/Container_Person/Button_Talk", new OnUIClickEvent(Button_Talk), null);
        FindChild("Panel_UserInfo/Panel_Person/Container_Person/Button_Talk/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(vMessageID + 3);
        OnUIClick("Panel_UserInfo/Panel_Person/Container_Person/Button_Transfer_NotSelf", new OnUIClickEvent(Button_Transfer_NotSelf), null);
        FindChild("Panel_UserInfo/Panel_Person/Container_Person/Button_Transfer_NotSelf/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(vMessageID + 4);

        //非自己打開按鈕關閉
        if (ibSelf == false)
        {
            // For another player, this hides the VIP and transfer tabs and the self-only person
            // controls. It also shrinks the background to a 200-high strip raised to y 155.
            FindChild("Panel_UserInfo/Button_Vip").SetActive(false);
            FindChild("Panel_UserInfo/Button_Transfer").SetActive(false);
            FindChild("Panel_UserInfo/Panel_Person/Container_Person/Button_GetCoin").SetActive(false);
            FindChild("Panel_UserInfo/Panel_Person/Container_Person/DataInfo").SetActive(false);

            FindChild("Panel_UserInfo/Panel_Person/Container_Person/Button_SetPhoto").SetActive(false);
            FindChild("Panel_UserInfo/Panel_Person/Container_Person/VipInfo").SetActive(false);
            FindChild("Panel_UserInfo/Panel_Person/Container_Person/Name/PlayerID").SetActive(false);
            FindChild("Panel_UserInfo/Background/Background2").GetComponent<UISprite>().height = 200;
            FindChild("Panel_UserInfo/Background/Background2").GetComponent<Transform>().localPosition = new Vector3(0, 155, 0);
        }
        else
        {
            // For the local player, this hides the talk and send-transfer buttons, which are aimed
            // at someone else.
            FindChild("Panel_UserInfo/Panel_Person/Container_Person/Button_Talk").SetActive(false);
            FindChild("Panel_UserInfo/Panel_Person/Container_Person/Button_Transfer_NotSelf").SetActive(false);
        }
    }

    /// <summary>
    /// Builds person rows from another player's record into a six-slot array. The first character
    /// of MastNickName.Text chooses the layout: a NUL character fills five record rows, and
    /// anything else fills two rows showing money and the master name. Unfilled slots keep their
    /// default field values.
    /// </summary>
    private rPerson[] GetPersonInfo(rAllRecordType vData)
    {
        rPerson[] vInfoAry = new rPerson[6];
        // Logs the master name's length as a warning on every call.
        Debug.LogWarning(vData.MastNickName.Text.Length);
        // Reading Text[0] requires the master name text to contain at least one character.
        if (vData.MastNickName.Text[0] == (char)0)//非主人為null
        {
            vInfoAry[0].ColorCode = "[6ADCEC]";
            vInfoAry[0].Title = "等級";
            // GetLvIcon adds one to the level it receives, so for Lv 10 the icon comes from the
            // level table entry keyed 11.
            vInfoAry[0].IconName = GetLvIcon(vData.Lv);
            vInfoAry[0].Kind = ePerson.LV;
            vInfoAry[0].Text = vData.Lv.ToString();

            vInfoAry[1].ColorCode = "[FFFF00]";
            vInfoAry[1].Title = "金幣";
            vInfoAry[1].IconName = "UI_info0518_coin";
            vInfoAry[1].Kind = ePerson.MONEY;
            vInfoAry[1].Text = vData.GMoney.ToString();

            vInfoAry[2].Title = "每周最高金幣";
            vInfoAry[2].Kind = ePerson.WEEKMAXMONEY;
            vInfoAry[2].Text = vData.Week_MaxGmoney.ToString();

            vInfoAry[3].Title = "每周金幣收入";
            vInfoAry[3].Kind = ePerson.WEEKINCOME;
            vInfoAry[3].Text = vData.Week_GmoneyIncome.ToString();


            vInfoAry[4].Title = "上線時間";
            vInfoAry[4].Kind = ePerson.ONLINETIME;
            // Uses the local role manager's formatting helper, but applied to the record's own
            // OnLineTime value.
            vInfoAry[4].Text = GameInfo.RoleMgr.GetOnlineTimeStr(vData.OnLineTime);
        }
        else
        {
            vInfoAry[0].ColorCode = "[FFFF00]";
            // Titles in this branch come from the string table (IDs 45023 and 45027), not from the
            // literal titles used in the other branch.
            vInfoAry[0].Title = Const_Common.GetDataString(45023);
            vInfoAry[0].IconName = "UI_info0518_coin";
            vInfoAry[0].Kind = ePerson.MONEY;
            vInfoAry[0].Text = vData.GMoney.ToString();

            vInfoAry[1].ColorCode = "[FFFF00]";
            vInfoAry[1].Title = Const_Common.GetDataString(45027);
            vInfoAry[1].Kind = ePerson.KEEPER_MASTER;
            // Uses MastNickName.ToString() rather than its Text field, so the row shows whatever
            // that type's ToString returns.
            vInfoAry[1].Text = vData.MastNickName.ToString();
        }
        return vInfoAry;
    }

    /// <summary>
    /// 取得個別訊息資料
    /// </summary>
    /// <param name="iIconName">圖片名稱</param>
    private rPerson GetInfoValue(string iColorCode, string iTitle, string iText, string iIconName, ePerson iKind)
    {
        // Starts from the caller's colour, title, text and icon. The Kind switch then overwrites
        // Text from the local role, plus the icon for LV and the title for STOREPOINT and
        // BETPOINT. Kinds without a case get "-", so GetPersonInfo's empty-text filter never drops
        // them.
        rPerson vInfoValue;
        vInfoValue = new rPerson();
        vInfoValue.ColorCode = iColorCode;
        vInfoValue.Title = iTitle;
        vInfoValue.IconName = iIconName;
        vInfoValue.Kind = iKind;
        vInfoValue.Text = iText;

        switch (iKind)
        {
            case ePerson.PLAYERID:
                vInfoValue.Text = GameInfo.RoleMgr.PlayerID.ToString();
                break;
            case ePerson.LV:
                vInfoValue.Text = GameInfo.RoleMgr.LV.ToString();
                // Adding 1 here and again inside GetLvIcon means the level table is read at LV +
                // 2; for LV 5 the key is 7.
                vInfoValue.IconName = GetLvIcon(GameInfo.RoleMgr.LV + 1);
                break;
            case ePerson.DIAMOND:
                vInfoValue.Text = GameInfo.RoleMgr.Diamond.ToString();
                break;
            case ePerson.MONEY://遊戲幣
                vInfoValue.Text = GameInfo.RoleMgr.GMoney.ToString();
                break;
            case ePerson.MONTH://月訂閱天數
                vInfoValue.Text = GameInfo.RoleMgr.GetMONTHDayStr();
                break;
            case ePerson.MONTH_B://月卡Basic訂閱天數
                vInfoValue.Text = GameInfo.RoleMgr.GetMONTH_BDayStr();
                break;
            case ePerson.POINT://累積點數
                // ViewProduct is cast to long before formatting, whereas GetPersonInfo_IOS formats
                // it without the cast.
                vInfoValue.Text = ((long)GameInfo.RoleMgr.ViewProduct).ToString();
                break;
            case ePerson.STOREPOINT://累積儲值金額
                if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                {
                    // Text is the sum of the two stored entries. The title names the previous and
                    // current server months, and AddMonths(-1) wraps across the year, so a server
                    // month of 1 gives "12、1" followed by string 45028.
                    vInfoValue.Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1]).ToString();
                    vInfoValue.Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() + "、" + GameInfo.GameMgr.ServerTime.Month.ToString() + Const_Common.GetDataString(45028);
                }
                break;
            case ePerson.BETPOINT://累積提款金額
                if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                {
                    // Same two-month pattern as STOREPOINT, summed over Points, with string 45029
                    // as the title suffix.
                    vInfoValue.Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1]).ToString();
                    vInfoValue.Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() + "、" + GameInfo.GameMgr.ServerTime.Month.ToString() + Const_Common.GetDataString(45029);
                }
                break;
            case ePerson.WEEKMAXMONEY://周最大金幣
                vInfoValue.Text = GameInfo.RoleMgr.Week_MaxGmoney.ToString();
                break;
            case ePerson.WEEKINCOME://周最大收入
                vInfoValue.Text = GameInfo.RoleMgr.Week_GmoneyIncome.ToString();
                break;
            case ePerson.ONLINETIME://上線時間
                vInfoValue.Text = GameInfo.RoleMgr.GetOnlineTimeStr(GameInfo.RoleMgr.OD.OnLineTime);
                break;
            case ePerson.KEEPER_MASTER://主人
                // KEEPER1 through KEEPER5 below read keeper slots 0 through 4, in that order.
                vInfoValue.Text = GameInfo.RoleMgr.GetMasterName();
                break;
            case ePerson.KEEPER1://保留者1
                vInfoValue.Text = GameInfo.RoleMgr.GetKeeperName(0);
                break;
            case ePerson.KEEPER2://保留者2
                vInfoValue.Text = GameInfo.RoleMgr.GetKeeperName(1);
                break;
            case ePerson.KEEPER3://保留者3
                vInfoValue.Text = GameInfo.RoleMgr.GetKeeperName(2);
                break;
            case ePerson.KEEPER4://保留者4
                vInfoValue.Text = GameInfo.RoleMgr.GetKeeperName(3);
                break;
            case ePerson.KEEPER5://保留者5
                vInfoValue.Text = GameInfo.RoleMgr.GetKeeperName(4);
                break;
            default:
                vInfoValue.Text = "-";
                break;
        }
        return vInfoValue;
    }
    /// <summary>
    /// 重庫訊息內容
    /// </summary>
    private rPerson[] GetPersonInfo()
    {
        System.Collections.Generic.List<rPerson> vInfoAry_Caption = new System.Collections.Generic.List<rPerson>();
        vInfoAry_Caption.Clear();
        // Rows come from the keeper table when the local role has a master (MasterID above zero);
        // a MasterID of zero or below uses the standard PERSON table.
        if (GameInfo.RoleMgr.OD.MasterID > 0)
        {
            for (int i = 0; i < Const_Common.PERSON_KEEPER.Length; i++)
            {
                var vInfo = GetInfoValue(
                    Const_Common.PERSON_KEEPER[i].ColorCode,
                    Const_Common.GetDataString(Const_Common.PERSON_KEEPER[i].Title),
                    string.Empty,
                    Const_Common.PERSON_KEEPER[i].IconName, Const_Common.PERSON_KEEPER[i].Kind);
                // Entries whose text comes back empty are dropped, so the result can be shorter
                // than the source table. GetInfoValue leaves Text empty when a lookup such as
                // GetKeeperName returns an empty string. In the STOREPOINT and BETPOINT cases with
                // no VIPStoredValue, Text keeps the iText argument (string.Empty).
                if (vInfo.Text.Length != 0)
                {
                    vInfoAry_Caption.Add(vInfo);
                }
            }
        }
        else
        {
            // The standard table passes through the same GetInfoValue and empty-text filter as the
            // keeper table.
            for (int i = 0; i < Const_Common.PERSON.Length; i++)
            {
                var vInfo = GetInfoValue(
                    Const_Common.PERSON[i].ColorCode,
                    Const_Common.GetDataString(Const_Common.PERSON[i].Title),
                    string.Empty,
                    Const_Common.PERSON[i].IconName, Const_Common.PERSON[i].Kind);
                if (vInfo.Text.Length != 0)
                {
                    vInfoAry_Caption.Add(vInfo);
                }
            }
        }

        // Row order follows the source table with dropped rows removed; for example, a five-row
        // table with one empty keeper name yields four rows.
        return vInfoAry_Caption.ToArray();
    }
    /// <summary>
    /// 重庫訊息內容(IOS) 審查外觀
    /// </summary>
    private rPerson[] GetPersonInfo_IOS()
    {
        // Makes exactly one row per PERSON_IOS entry and drops none. The switch mirrors
        // GetInfoValue but has no master or keeper cases, so those kinds would show "-".
        int vLen = Const_Common.PERSON_IOS.Length;
        rPerson[] vInfoAry_Caption = new rPerson[vLen];
        for (int i = 0; i < vInfoAry_Caption.Length; i++)
        {
            vInfoAry_Caption[i].ColorCode = Const_Common.PERSON_IOS[i].ColorCode;
            vInfoAry_Caption[i].Title = Const_Common.GetDataString(Const_Common.PERSON_IOS[i].Title);
            vInfoAry_Caption[i].IconName = Const_Common.PERSON_IOS[i].IconName;
            vInfoAry_Caption[i].Kind = Const_Common.PERSON_IOS[i].Kind;

            switch (vInfoAry_Caption[i].Kind)
            {
                case ePerson.PLAYERID:
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.PlayerID.ToString();
                    break;
                case ePerson.LV:
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.LV.ToString();
                    // Same double offset as GetInfoValue: for LV 5 the level table is read at key
                    // 7.
                    vInfoAry_Caption[i].IconName = GetLvIcon(GameInfo.RoleMgr.LV + 1);
                    break;
                case ePerson.DIAMOND:
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.Diamond.ToString();
                    break;
                case ePerson.MONEY://遊戲幣
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.GMoney.ToString();
                    break;
                case ePerson.MONTH://月訂閱天數
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.GetMONTHDayStr();
                    break;
                case ePerson.MONTH_B://月卡Basic訂閱天數
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.GetMONTH_BDayStr();
                    break;
                case ePerson.POINT://累積點數
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.ViewProduct.ToString();
                    break;
                case ePerson.STOREPOINT://累積儲值金額
                    if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                    {
                        // Same two-month sum and month-pair title as the STOREPOINT case in
                        // GetInfoValue; the row's Text is set only when VIPStoredValue exists.
                        vInfoAry_Caption[i].Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1]).ToString();
                        vInfoAry_Caption[i].Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() + "、" + GameInfo.GameMgr.ServerTime.Month.ToString() + Const_Common.GetDataString(45028);
                    }
                    break;
                case ePerson.BETPOINT://累積提款金額
                    if (GameInfo.RoleMgr.OD.VIPStoredValue != null)
                    {
                        vInfoAry_Caption[i].Text = (GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1]).ToString();
                        vInfoAry_Caption[i].Title = GameInfo.GameMgr.ServerTime.AddMonths(-1).Month.ToString() + "、" + GameInfo.GameMgr.ServerTime.Month.ToString() + Const_Common.GetDataString(45029);
                    }
                    break;
                case ePerson.WEEKMAXMONEY://周最大金幣
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.Week_MaxGmoney.ToString();
                    break;
                case ePerson.WEEKINCOME://周最大收入
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.Week_GmoneyIncome.ToString();
                    break;
                case ePerson.ONLINETIME://上線時間
                    vInfoAry_Caption[i].Text = GameInfo.RoleMgr.GetOnlineTimeStr(GameInfo.RoleMgr.OD.OnLineTime);
                    break;
                default:
                    vInfoAry_Caption[i].Text = "-";
                    break;
            }
        }
        return vInfoAry_Caption;
    }

    /// <summary>
    /// 取得等級圖號
    /// </summary>
    private string GetLvIcon(int vLv)
    {
        // Reads the level table at vLv + 1; for example, vLv 9 reads key 10.
        return GameInfo.DataMgr.Data_Level.GetDataByKey(vLv + 1).LvIconName;
    }

    /// <summary>
    /// DEF: 1. 設置與修改標題
    /// </summary>
    private void SetTitle(string vTitle)
    {
        //--01--檢查
        if (mTitle != null)
        {
            //--02--設置
            mTitle.text = vTitle;
        }
    }

    /// <summary>
    /// 非自己-轉帳
    /// </summary>
    private void Button_Transfer_NotSelf(object vObject)
    {
        //VIP等級2以上且等級20以上可轉帳
        if (CheckCanTransfor() == false)
        {
            return;
        }

        // Switches to a transfer-only layout. The person panel and its tab are deactivated, and
        // the transfer tab and panel are re-enabled, reversing what Initial hid for another
        // player.
        FindChild("Panel_UserInfo/Panel_Person").SetActive(false);
        FindChild("Panel_UserInfo/Button_Person").SetActive(false);

        FindChild("Panel_UserInfo/Button_Transfer").SetActive(true);
        FindChild("Panel_UserInfo/Panel_Transfer").SetActive(true);
        // Restores the full-size background (510 high, at the origin), which Initial shrank to 200
        // for another player.
        FindChild("Panel_UserInfo/Background/Background2").GetComponent<UISprite>().height = 510;
        FindChild("Panel_UserInfo/Background/Background2").GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
        // SetPanelExPress brings the transfer panel on-screen; the depths then put the transfer
        // tab sprite on top.
        SetPanelExPress(eUserInfoPanel.Transfer);
        mPerson.depth = 2;
        mVip.depth = 3;
        mTransfer.depth = 4;

        mOTransfer.Initial();
        // The recipient input is written after the transfer component's Initial, so the viewed
        // player's name is the last value set on it.
        FindChild("Panel_UserInfo/Panel_Transfer/Container_Transfer/Name/Input").GetComponent<UIInput>().value = mOPerson.Name;
    }

    /// <summary>
    /// 聊天開啟私訊
    /// </summary>
    private void Button_Talk(object vObject)
    {
        // The chat target is read from mOPerson before CloseUI runs, because closing clears
        // mOPerson.
        GameInfo.ChatMgr.SetPrivateData(mOPerson.PlayerID, mOPerson.Name);
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// 關閉介面
    /// </summary>
    /// <param name="vObject">參數</param>
    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// 按鈕-個人資訊
    /// </summary>
    public void Button_Person(object vObject)
    {
        SetPanelExPress(eUserInfoPanel.Person);
        // Depths 4, 3 and 2 put the person tab sprite on top. Each tab handler sets all three
        // depths so that the selected tab is always the highest.
        mPerson.depth = 4;
        mVip.depth = 3;
        mTransfer.depth = 2;
    }

    /// <summary>
    /// 按鈕-VIP資訊
    /// </summary>
    public void Button_Vip(object vObject)
    {
        SetPanelExPress(eUserInfoPanel.Vip);
        // The VIP content is rebuilt by Init on every press of this tab, not once at load.
        mOVip.Init();
        mPerson.depth = 2;
        mVip.depth = 4;
        mTransfer.depth = 3;
    }

    /// <summary>
    /// 按鈕-轉帳
    /// </summary>
    public void Button_Transfer(object vObject)
    {
        //VIP等級2以上且等級20以上可轉帳
        if (CheckCanTransfor() == false)
        {
            return;
        }
        // Unlike Button_Transfer_NotSelf, this keeps the person tab and panel active and only
        // changes which panel is on-screen.
        SetPanelExPress(eUserInfoPanel.Transfer);
        mPerson.depth = 2;
        mVip.depth = 3;
        mTransfer.depth = 4;

        // The transfer component is initialised again on every successful press.
        mOTransfer.Initial();
    }

    /// <summary>
    /// 檢查轉帳是否啟用
    /// </summary>
    /// <returns></returns>
    public bool CheckCanTransfor()
    {
        // The check passes only for VIP above 1 together with level 20 or more. VIP 1 or below
        // always fails, with one of two messages depending on level; VIP above 1 below level 20
        // fails with a level message. For example, VIP 3 at level 18 gets the level notice, and
        // VIP 1 at level 25 gets the phone verification prompt.
        if (GameInfo.RoleMgr.VIPLevel <= 1
            && GameInfo.RoleMgr.LV < 20)
        {
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg,
                                                        new rUI_OneBtnMsg("系統訊息",
                                                                          "轉帳需角色等級達20級[-]\n\n此VIP等級不可轉帳\n",
                                                                          "前往商城",
                                                                          Const_Common.Button_OpenShop,
                                                                          true));
            return false;
        }
        else if (GameInfo.RoleMgr.VIPLevel <= 1
           && GameInfo.RoleMgr.LV >= 20)
        {
            // This notice's button runs Button_Phone, which closes the message and then opens
            // phone verification.
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg,
                                                        new rUI_OneBtnMsg("系統訊息",
                                                                          "[-]此VIP等級不可轉帳\n手機認證尚未完成[-]",
                                                                          "手機認證",
                                                                          Button_Phone));
            return false;
        }
        else if (GameInfo.RoleMgr.VIPLevel > 1
            && GameInfo.RoleMgr.LV < 20)
        {
            // This notice's button runs Button_Close, which only closes the message window.
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg,
                                                        new rUI_OneBtnMsg("系統訊息",
                                                                          "轉帳需角色等級達20級",
                                                                          "確認",
                                                                          Button_Close));
            return false;
        }
        return true;
    }

    private void Button_Close(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
    }

    private void Button_Phone(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
        GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth, 1);
    }

    /// <summary>
    /// 位置與面板按鈕設定
    /// </summary>
    void SetPanelExPress(eUserInfoPanel iKind)
    {
        // Resets all three tabs to the unselected state: panels off-screen, UnClick colours and B
        // sprites. The switch then restores only the chosen tab, so after each call exactly one
        // tab of the three looks selected.
        mPanel_Person.transform.localPosition = mHidePosition;
        mPanel_Vip.transform.localPosition = mHidePosition;
        mPanel_Transfer.transform.localPosition = mHidePosition;
        mTPerson.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        mTVip.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        mTTransfer.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        mTPerson.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        mTVip.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        mTTransfer.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        mPerson.spriteName = "1B";
        mVip.spriteName = "2B";
        mTransfer.spriteName = "3B";

        switch (iKind)
        {
            case eUserInfoPanel.Person:
                // The on-screen positions differ per panel: person at y 165, VIP at the origin,
                // and transfer shifted 15 units to the left.
                mPanel_Person.transform.localPosition = new Vector3(0, 165, 0);
                mTPerson.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                mTPerson.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
                mPerson.spriteName = "1A";
                break;
            case eUserInfoPanel.Vip:
                mPanel_Vip.transform.localPosition = new Vector3(0, 0, 0);
                mTVip.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                mTVip.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
                mVip.spriteName = "2A";
                break;
            case eUserInfoPanel.Transfer:
                mPanel_Transfer.transform.localPosition = new Vector3(-15, 0, 0);
                mTTransfer.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
                mTTransfer.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
                mTransfer.spriteName = "3A";
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Names the tab that SetPanelExPress shows. It is private, so only this class selects tabs by
    /// value.
    /// </summary>
    private enum eUserInfoPanel
    {
        Person,
        Vip,
        Transfer
    }
}
