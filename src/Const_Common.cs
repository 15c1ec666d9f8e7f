/*
 * Holds the app's shared constants (web request templates, action names, per-service hash salts,
 * string-table id tables, game settings) and static helpers that read the string tables, build
 * resource paths from game type numbers and drive the phone-authentication prompts. Game type
 * numbers pass through GetGameName, and GetGamePath, GetResFileName, GetResFilePath, GetGameBundle
 * and GetSlotHint all build on it, so an unknown number yields an empty name inside the path. Text
 * lookups go through GetDataString and GetDataGameString, which read GameInfo.DataMgr and replace
 * an empty result with a bracketed placeholder. The phone-auth helpers open a two-button message
 * whose confirm and cancel callbacks later close message windows by UI id. The static arrays are
 * public and mutable, so a write from any caller is seen by all others.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public static class Const_Common
{
    /// <summary>
    /// A bare scheme prefix; the templates below already carry their own scheme.
    /// </summary>
    public const string HTTP_HEADER = "http://";

    #region 更新URL
    public const string URL_UPDATEVERSION = "https://play.google.com/store/apps/details?id=com.Macau.DalteTix.DiamondSlot";
    #endregion

    #region Web的CGI

    /// <summary>
    /// Every template here is a string.Format pattern whose {0} is the web server host
    /// (OpenSerialWeb passes GameInfo.GameMgr.GetWebServerIP()). The other placeholders follow
    /// query order, and Hash is last wherever it appears, so the argument count must match the
    /// highest index plus one.
    /// </summary>
    public const string URL_GCM = "http://{0}/DC_Slot/PushNew.aspx?Kind={1}&PlayerID={2}&Token={3}&Hash={4}";
    public const string URL_GIFT_DETAIL = "http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&Hash={3}";
    public const string URL_GIFT_GET = "http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&RowID={3}&Hash={4}";
    public const string URL_GIFT_GETALL = "http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&Hash={3}";
    public const string URL_RANK = "http://{0}/DC_Slot/Top.aspx?Kind={1}&Hash={2}";
    /// <summary>
    /// 排行榜的英文版
    /// </summary>
    public const string URL_RANKEN = "http://{0}/DC_Slot/TopEN.aspx?Kind={1}&Hash={2}";
    public const string URL_FRIEND = "http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}";
    public const string URL_INVITE = "http://{0}/DC_Slot/Invited.aspx?PlayerID={1}&PlayerIDs={2}&Action={3}&Hash={4}";
    public const string URL_EXCHANGE = "http://{0}/DC_Slot/product.aspx?PlayerID={1}&Ver={2}&Hash={3}";
    /// <summary>
    /// This template, URL_UPLOADPIC and URL_BILLINGLOG carry only the host placeholder, so
    /// formatting them takes a single argument and builds no query string.
    /// </summary>
    public const string URL_EXCHANGE_FILLOUTDATA = "http://{0}/DC_Slot/change.aspx";
    public const string URL_PHONEAUTH = "http://{0}/DC_Slot/PhoneCheckNew.aspx?PlayerID={1}&PhoneNum={2}&Action={3}&AuthCode={4}&Hash={5}";
    public const string URL_TRANSFERLOG = "http://{0}/DC_Slot/TransferLog.aspx?PlayerID={1}&Hash={2}";
    public const string URL_TRANSFERLOGEN = "http://{0}/DC_Slot/TransferLogEN.aspx?PlayerID={1}&Hash={2}";
    /// <summary>
    /// {1} is the picture's file name without the .png extension. Each distinct Time value produces
    /// a distinct request string for the same picture.
    /// </summary>
    public const string URL_HEADPIC = "http://{0}/DC_Slot/Pic/{1}.png?Time={2}";
    public const string URL_UPLOADPIC = "http://{0}/DC_Slot/PersonInfo.aspx";
    public const string URL_BILLINGLOG = "http://{0}/DC_Slot/StorePoint.aspx";

    public const string URL_SPORTGAME_GETDATA = "http://{0}/DC_Slot/NBA.aspx?Kind={1}&PlayerID={2}&Hash={3}";
    public const string URL_SPORTGAME_SAVEDATA = "http://{0}/DC_Slot/Sport.aspx?PlayerID={1}&DateFrom={2}&Hash={3}";

    /// <summary>
    /// 取得選手的手機認證帳號
    /// </summary>
    public const string URL_GetPlayerPhoneAuth = "http://{0}/DC_Slot/GetPlayerData.aspx?PlayerID={1}&Action={2}&Hash={3}";


    /// <summary>
    /// These two billing endpoints have no placeholders and are used exactly as written.
    /// </summary>
    public const string URL_APPLEVERIFY = "http://applemoney.billing.example/AppleAddPoint.aspx";
    public const string URL_GOOGLEVERIFY = "http://googlemoney.billing.example/googleaddpoint.aspx";

    ///mycard授權碼API
    public const string URL_MYCARDAUTH = "http://storebilling.billing.example/mycard/getauthcode.aspx";
    ///mycard加點API
    public const string URL_MYCARDADD = "http://storebilling.billing.example/mycard/addpoint.aspx";
    ///myCard 網頁
    public const string URL_MYCARDWEB = "http://cardpay.web.example/inappbilling/InGamePurchaseItem?product=CHG&facextra={0}&userid={1}";

    
    /// <summary>
    /// {1} is appended under Hint/ exactly as given, so the caller must supply any extension.
    /// </summary>
    public const string URL_GAMEINTRODUCE = "http://{0}/DC_Slot/Hint/{1}";
    public const string URL_CONNECTTOFACEBOOK = "https://www.facebook.com/Dslotapp/?ref=br_rs";
    /// <summary>
    /// {1} names a site folder (OpenSerialWeb passes "DC_SN"). The query starts with "?&amp;", so
    /// PlayerID follows an empty first parameter. The EN variant differs only in page name, and
    /// OpenSerialWeb picks between the two by GameInfo.LangKind.
    /// </summary>
    public const string URL_WEBPAGE = "http://{0}/{1}/index.aspx?&PlayerID={2}&Hash={3}";
    /// <summary>
    /// 這是英文版
    /// </summary>
    public const string URL_WEBPAGEEN = "http://{0}/{1}/indexEN.aspx?&PlayerID={2}&Hash={3}";

    /// <summary>
    /// A fixed endpoint with no placeholders, unlike the host-templated pages above.
    /// </summary>
    public const string URL_IOSCHECK = "http://ws.web.example/DC_Slot/IOSCheck.aspx";

    #region IND URL

    /// <summary>
    /// Both base prefixes end in a slash, so relative API paths are appended directly.
    /// </summary>
    public const string IND_TestDomain = "http://203.0.113.10:8080/gfiseasia/v1/";
    public const string IND_ReleaseDomain = "https://sdk.publisher.example/v1/";

    #endregion

    #endregion

    #region 動作定義
    /// <summary>
    /// Each action value fills the Action= slot of its matching template. Several groups share the
    /// same literal (Detail, Get, GetAll), so the template chosen, not the action text, decides
    /// which service receives the request.
    /// </summary>
    public const string ACTION_GIFT_DETAIL = "Detail";
    public const string ACTION_GIFT_GET = "Get";
    public const string ACTION_GIFT_GETALL = "GetAll";
    public const string ACTION_FRIEND_DETAIL = "Detail";
    public const string ACTION_FRIEND_DETAILQUEUE = "DetailQueue";
    public const string ACTION_FRIEND_REQUEST = "Request";
    public const string ACTION_FRIEND_DELETE = "Delete";
    public const string ACTION_FRIEND_AGREE = "Agree";
    public const string ACTION_FRIEND_REJECT = "Reject";
    public const string ACTION_FRIEND_RECRUIT = "Recruit";
    public const string ACTION_FRIEND_SEND = "Send";
    public const string ACTION_FRIEND_GET = "Get";
    public const string ACTION_FRIEND_GETALL = "GetAll";
    public const string ACTION_INVITE_DETAIL = "Detail";
    public const string ACTION_INVITE_INVITE = "Invite";
    public const string ACTION_PHONEAUTH_GET = "Get";
    public const string ACTION_PHONEAUTH_RESEND = "ReSend";
    public const string ACTION_PHONEAUTH_CHECK = "Check";
    #endregion

    #region 雜湊
    //礼物
    public const string HASH_GIFT = "<HASH_GIFT_SALT>";
    //排行榜
    public const string HASH_RANK = "<HASH_RANK_SALT>";
    //交友
    public const string HASH_FRIEND = "<HASH_FRIEND_SALT>";
    //邀请
    public const string HASH_INVITE = "<HASH_INVITE_SALT>";
    //商品交换
    public const string HASH_EXCHANGE = "<HASH_EXCHANGE_SALT>";
    //兑换填单
    public const string HASH_EXCHANGE_FILLOUTDATA = "<HASH_EXCHANGE_FILLOUTDATA_SALT>";
    //交易记录
    public const string HASH_TRANSFERLOG = "<HASH_TRANSFERLOG_SALT>";
    //上传图片
    public const string HASH_UPLOADHEADPIC = "<HASH_UPLOADHEADPIC_SALT>";
    //手机认证
    public const string HASH_PHONECHECK = "<HASH_PHONECHECK_SALT>";
    //GCM
    public const string HASH_GCM = "<HASH_GCM_SALT>";
    //Serial
    public const string HASH_SERIAL = "<HASH_SERIAL_SALT>";
    //Sportgame
    public const string HASH_SPORTGAME = "<HASH_SPORTGAME_SALT>";
    /// <summary>
    /// This is the last of the per-service salts. OpenSerialWeb shows how HASH_SERIAL is used: it
    /// is concatenated right after the player id and the result is MD5-hashed into the Hash
    /// parameter.
    /// </summary>
    public const string HASH_SPORTGAMESAVEDATA = "<HASH_SPORTGAMESAVEDATA_SALT>";
    #endregion

    #region 信息é内类型
    /// <summary>
    /// The activity codes are not contiguous: 1 to 3 and 21 form one group, and 252 to 254 count
    /// down in another. They cannot be used as array indexes.
    /// </summary>
    public const int ACTIVITY_SECTION = 1;
    public const int ACTIVITY_WEEK = 2;
    public const int ACTIVITY_DAY = 3;
    public const int ACTIVITY_PRODUCTPOINT = 21;
    public const int ACTIVITY_VIEWPRODUCT = 254;
    public const int ACTIVITY_SHOP = 253;
    public const int ACTIVITY_LOGINPRIZE = 252;
    #endregion

    #region Chat系统对话是类型定义
    /// <summary>
    /// Chat kinds start at 1; zero is not assigned.
    /// </summary>
    public const int CHAT_COMMON = 1;
    public const int CHAT_PRIVATE = 2;
    public const int CHAT_SYSTEM = 3;
    #endregion

    #region 系统提示类型
    /// <summary>
    /// These prompt codes run contiguously from 0 to 6, unlike the chat and abandon codes, which
    /// start at 1.
    /// </summary>
    public const int FEM_RENAMED = 0;
    public const int FEM_PHONE = 1;
    public const int FEM_POINTMARK = 2;
    public const int FEM_BIGSTORED = 3;
    public const int FEM_LOCKACC = 4;
    public const int FEM_LOCKTRANSFER = 5;
    public const int FEM_FBBIND = 6;
    #endregion

    #region 放弃当局提示类型
    /// <summary>
    /// Abandon prompt kinds run from 1 to 3, with no zero value.
    /// </summary>
    public const int ABANDONGAMEONE = 1;
    public const int ABANDONGAMESEC = 2;
    public const int ABANDONGAMENOTHING = 3;
    #endregion

    #region 等级设定
    /// <summary>
    /// 特别VIP1等级
    /// </summary>
    public const int SETSPECIALRANK = 20;
    /// <summary>
    /// 特别VIP2级别
    /// </summary>
    public const int SETSPECIALRANK2 = 19;
    #endregion

    /// <summary>
    /// 记分板数值
    /// </summary>
    public const int SLOTMAXCLEAR = 10;

    /// <summary>
    /// VIP等级Msg.Code
    /// </summary>
    public const byte HIDEmsg_VIPLV = 4;

    /// <summary>
    /// 手机认证
    /// </summary>
    public const ushort ASK_PHONEAUTHLV = 6;


    public const ushort MAX_SERVERMESSAGE = 25001;

    public const byte MAX_SlotRecord_Num = 50;
    private static OnUIClickEvent AssignEvent = null;
    private static OnUIClickEvent PointToEvent = null;
    private static OnUIClickEvent ClickCloseEvent = null;
    private static OnUIClickEvent SetDefaultEvent = null;

    /// <summary>
    /// 檢查是否要跳詢問建議綁定簡訊驗證
    /// </summary>
    /// <returns></returns>
    public static bool CheckAskPhoneAuth()
    {
        // The gate here is VIP level alone, not the phone mark. A trial account gets the prompt
        // even if CheckIsPhoneAuth would report it already authenticated. The return value tells
        // the caller whether the prompt was opened.
        if (CheckIsTestPlayer())
        {
            AskPhoneAuth();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 檢查是否為試玩帳號
    /// </summary>
    public static bool CheckIsTestPlayer()
    {
        // VIP level 0 is the only level treated as a trial account; every other level returns
        // false.
        if (GameInfo.RoleMgr.VIPLevel == 0)// "試玩玩家";
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判斷玩家是否已經完成手機認證
    /// </summary>
    public static bool CheckIsPhoneAuth()
    {
        // Reads the PhoneCheck slot of the player's ForeverMark array through Tools.Get_ArrayMark.
        // Any non-zero result counts as authenticated.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.ForeverMark, (byte)eForeverMarkIndex.PhoneCheck) == 0)
            return false;
        else
            return true;
    }

    /// <summary>
    /// 跳訊息詢問是否做手機認證
    /// </summary>
    public static void AskPhoneAuth()
    {
        // The title is empty, the body is string 60220, and the button labels are 60221 and 60222.
        // Confirm goes to Button_Confirm, which re-checks the phone mark before opening the
        // PhoneAuth panel. Cancel only closes HaveBtnMsg.
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg
                , new rUI_HaveBtnMsg(string.Empty, Const_Common.GetDataString(60220), 0
                    , Button_Confirm
                    , Button_Cancel_HaveBtnMsg     
                    , Const_Common.GetDataString(60221), Const_Common.GetDataString(60222)));
    }

    /// <summary>
    /// 第一次登入成功後親愛的會員訊息提示
    /// </summary>
    public static void FirstLoginAsk()
    {
        // This builds the same message shape as AskPhoneAuth, with strings 60223 to 60225, but
        // confirm goes to Button_Confirm2, which opens PhoneAuth without checking the mark first.
        GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg
                , new rUI_HaveBtnMsg(string.Empty, Const_Common.GetDataString(60223), 0
                    , Button_Confirm2
                    , Button_Cancel_HaveBtnMsg
                    
                    , Const_Common.GetDataString(60224), Const_Common.GetDataString(60225)));

        // GetUI is null-checked, so the login prize panel may be closed. The cast is direct, so
        // the UI registered under eUI.LoginPrize must be a TUI_LoginPrize. When present, its depth
        // is set to 50 after the message opens.
        TUI_LoginPrize prize = (TUI_LoginPrize)GameInfo.UIMgr.GetUI(eUI.LoginPrize);

        if (prize != null)
            prize.Update_Depth(50);
    }

    public static void Button_Confirm(object vObject)
    {
        // PhoneAuth opens with argument 1 only while the player lacks the mark. Both ThreeBtnMsg
        // and HaveBtnMsg are closed in every case, so this one handler works from either message
        // window.
        if (!Const_Common.CheckIsPhoneAuth())
            GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth, 1);
        GameInfo.UIMgr.CloseUI(eUI.ThreeBtnMsg);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// 按下玩家訊息推薦馬上進行綁定
    /// </summary>
    public static void Button_Confirm2(object vObject)
    {
        // Argument 2 sets this first-login path apart from Button_Confirm's 1 when the PhoneAuth
        // UI receives it. Both message windows are closed the same way.
        GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth, 2);
        GameInfo.UIMgr.CloseUI(eUI.ThreeBtnMsg);
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// This handler closes only ThreeBtnMsg. The HaveBtnMsg prompts in this class use
    /// Button_Cancel_HaveBtnMsg instead.
    /// </summary>
    public static void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.ThreeBtnMsg);
    }

    public static void Button_Cancel_HaveBtnMsg(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// 打开VIP说明的介面
    /// </summary>
    public static void Button_OpenVipDetail(object vObject)
    {
        // This opens the same VIPDetail view with the same argument as Button_GuideVIP.
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.VIPDetail);
    }

    /// <summary>
    /// 打開商城
    /// </summary>
    public static void Button_OpenShop(object vObject)
    {
        // All shop-opening logic sits in GameMgr.OpenShop; this handler ignores its argument.
        GameInfo.GameMgr.OpenShop();
    }

    /// <summary>
    /// 打开兑换序号的网页
    /// </summary>
    public static void OpenSerialWeb()
    {
        // The hash input is the player id text followed directly by the salt, with no separator.
        // For player 123 the MD5 input is "123" plus HASH_SERIAL. ToLower then normalises the hex
        // digits whatever case ToMD5 returns.
        string s = string.Format("{0}{1}", GameInfo.RoleMgr.Base.PlayerID, Const_Common.HASH_SERIAL);

        s = Extension.ToMD5(s).ToLower();

        string url = string.Empty;

        // Only the TC language uses the default page. Every other language, whatever its value,
        // gets the EN page.
        if (GameInfo.LangKind == (byte)eLangKind.TC)
            url = string.Format(Const_Common.URL_WEBPAGE, GameInfo.GameMgr.GetWebServerIP(), "DC_SN", GameInfo.RoleMgr.Base.PlayerID, s);
        else
            url = string.Format(Const_Common.URL_WEBPAGEEN, GameInfo.GameMgr.GetWebServerIP(), "DC_SN", GameInfo.RoleMgr.Base.PlayerID, s);

        // The finished address is handed to Tools.openWeb; nothing is returned to the caller.
        Tools.openWeb(url);
    }

    /// <summary>
    /// 取得遊戲名字及動作的StringID
    /// </summary>
    public static string GetDownLoadGameString(int vGameType)
    {
        string s = string.Empty;

        // String 60226 is a format pattern whose {0} receives the slot name. For an unknown type
        // GetSlotName returns empty, so the message is formatted with a blank name.
        s = string.Format(GetDataString(60226), GetSlotName(vGameType));

        return s;
    }

    /// <summary>
    /// 取得遊戲名字及動作的StringID
    /// </summary>
    public static string GetRemoveGameString(int vGameType)
    {
        string s = string.Empty;

        s = string.Format(GetDataString(60227), GetSlotName(vGameType));

        return s;
    }

    /// <summary>
    /// Slot types 110 to 123 return their name string plus suffix string 40053. Arcade types return
    /// one string each, following id = type + 65002 (10 gives 65012, 20 gives 65022). Type 19
    /// breaks that pattern: it returns the literal "SportTime", and 65021 goes to 122 instead. Slot
    /// ids run 65000 to 65006 for 110 to 116, but 117 to 123 are out of order (117 gives 65011, 118
    /// gives 65008), so they cannot be computed. Types 1, 2 and 201 to 203 are known to GetGameName
    /// but return empty here.
    /// </summary>
    public static string GetSlotName(int vGameType)
    {
        switch (vGameType)
        {
            case 110:
                return GetDataString(65000) + GetDataString(40053);
            case 111:
                return GetDataString(65001) + GetDataString(40053);
            case 112:
                return GetDataString(65002) + GetDataString(40053);
            case 113:
                return GetDataString(65003) + GetDataString(40053);
            case 114:
                return GetDataString(65004) + GetDataString(40053);
            case 115:
                return GetDataString(65005) + GetDataString(40053);
            case 116:
                return GetDataString(65006) + GetDataString(40053);
            case 14:
                return GetDataString(65016);
            case 13:
                return GetDataString(65015);
            case 12:
                return GetDataString(65014);
            case 10:
                return GetDataString(65012);
            case 11:
                return GetDataString(65013);
            case 15:
                return GetDataString(65017);
            case 117:
                return GetDataString(65011) + GetDataString(40053);
            case 16:
                return GetDataString(65018);
            case 120:
                return GetDataString(65009) + GetDataString(40053);
            case 119:
                return GetDataString(65007) + GetDataString(40053);
            case 18:
                return GetDataString(65020);
            case 118:
                return GetDataString(65008) + GetDataString(40053);
            case 121:
                return GetDataString(65010) + GetDataString(40053);
            case 17:
                return GetDataString(65019);
            case 19:
                return "SportTime";
            case 122:
                return GetDataString(65021) + GetDataString(40053);
            case 20:
                return GetDataString(65022);
            case 123:
                return GetDataString(65023) + GetDataString(40053);
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// The enum value is passed as a game type number, so this depends on each eResData value
    /// equalling the number GetGameName expects. A known kind gives "Ver_&lt;name&gt;.res"; an
    /// unknown one gives an empty string rather than "Ver_.res".
    /// </summary>
    public static string GetResFileName(eResData vKind)
    {
        string s = string.Empty;
        s = GetGamePath(rGamePathKind.VerRes, (int)vKind);

        return s;
    }

    /// <summary>
    /// LOBBY and DATA resolve to "Lobby/" and "Datas/" through the Name kind. The listed games
    /// resolve to "Games/&lt;name&gt;/". NONE and any unlisted value return empty, and every one of
    /// these cases relies on the same enum-to-game-number cast as GetResFileName.
    /// </summary>
    public static string GetResFilePath(eResData vKind)
    {
        switch (vKind)
        {
            case eResData.NONE:
                return string.Empty;
            case eResData.LOBBY:
            case eResData.DATA:
                return GetGamePath(rGamePathKind.Name, (int)vKind);
            case eResData.HEROSLOT:
            case eResData.GIBOWSLOT:
            case eResData.FRUITSLOT:
            case eResData.OCEANSLOT:
            case eResData.TSGSSLOT:
            case eResData.FLOWERSLOT:
            case eResData.TREASURESLOT:
            case eResData.MYTHSLOT:
            case eResData.SOUTHSLOT:
            case eResData.SANGOSLOT:
            case eResData.JOKERSLOT:
            case eResData.HULASLOT:
            case eResData.SKYSONSLOT:
            case eResData.MOWCOWSLOT:
            case eResData.BLACKJACK:
            case eResData.BACCARAT:
            case eResData.SICBO:
            case eResData.NIUNIU:
            case eResData.LUCKYCARD:
            case eResData.REDDOG:
            case eResData.BINGO:
            case eResData.PUSHDOTS:
            case eResData.MAHJONG:
            case eResData.SPORTGAME:
            case eResData.HORSERACE:
            case eResData.LITTLEGAMELIST:
            case eResData.ASKGOD:
            case eResData.BASKETBALL:
                return GetGamePath(rGamePathKind.Games, (int)vKind);
        }
        return string.Empty;
    }

    /// <summary>
    /// 取得遊戲名稱
    /// </summary>
    /// <param name="vKind"> 遊戲類型</param>
    public static string GetSlotHint(int vKind)
    {
        // This returns GetGameName's folder-style name, such as "FruitSlot", not localised text.
        return GetGameName(vKind);
    }

    /// <summary>
    /// 检查是否打开新闻
    /// </summary>
    public static bool CheckOpenNews()
    {
        // The saved news record lives under persistentDataPath/Resources/<LangPath>Lobby/Save/. If
        // Tools.Load returns null because no record exists, news opens.
        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string vFileName = "GameNews.txt";
        byte[] b = Tools.Load(path, vFileName);
        if (b == null)
            return true;
        string data = System.Text.Encoding.UTF8.GetString(b);
        rGameNews vGameNews = Tools.DeserializeObject<rGameNews>(data);
        // Only the day of the year is compared, not the year. A stored day number equal to today's
        // server day suppresses the news; any other value lets it open.
        int now = GameInfo.GameMgr.ServerTime.DayOfYear;


        if (vGameNews.DayOfYear == now)
            return false;

        return true;
    }

    /// <summary>
    /// 取得文字資料表內容
    /// </summary>
    /// <param name="vID">流冰編號</param>
    public static string GetDataString(int vID)
    {
        // The id is cast to ushort, so values above 65535 wrap (65536 becomes 0). If DataMgr or
        // its table is not loaded, or the lookup is empty, the caller gets a placeholder such as
        // "[60220:String No Data]".
        string s = string.Empty;

        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
            s = GameInfo.DataMgr.Data_String.GetTextByID((ushort)vID);

        if (s == string.Empty)
            s = string.Format("[{0}:String No Data]", vID);

        return s;
    }

    /// <summary>
    /// 取得文字資料表內容
    /// </summary>
    /// <param name="vString">流冰編號字串</param>
    public static string GetDataString(string vString)
    {
        // This overload serves the id tables below, which store ids as text. The text is converted
        // with the ToInt extension and then cast to ushort. The placeholder echoes the original
        // text, not the converted number.
        string s = string.Empty;

        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
            s = GameInfo.DataMgr.Data_String.GetTextByID((ushort)vString.ToInt());

        if (s == string.Empty)
            s = string.Format("[{0}:String No Data]", vString);

        return s;
    }

    /// <summary>
    /// 取得文字資料表內容 Game用
    /// </summary>
    /// <param name="vID">流冰編號</param>
    public static string GetDataGameString(int vID)
    {
        // The game-text counterpart of GetDataString. It reads Data_GameString, and its
        // placeholder says "GameString" so missing entries show which table was searched.
        string s = string.Empty;

        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
            s = GameInfo.DataMgr.Data_GameString.GetTextByID((ushort)vID);

        if (s == string.Empty)
            s = string.Format("[{0}:GameString No Data]", vID);

        return s;
    }

    /// <summary>
    /// 取得文字資料表內容 Game用
    /// </summary>
    /// <param name="vString">流冰編號字串</param>
    public static string GetDataGameString(string vString)
    {
        string s = string.Empty;

        if (GameInfo.DataMgr != null && GameInfo.DataMgr.Data_String != null)
            s = GameInfo.DataMgr.Data_GameString.GetTextByID((ushort)vString.ToInt());

        if (s == string.Empty)
            s = string.Format("[{0}:GameString No Data]", vString);

        return s;
    }

    /// <summary>
    /// 设置讯息内容
    /// </summary>
    public static void SetMessage2(string vDataString, string[] vShowString)
    {
        // Builds s as a copy of vDataString with each %d, %s or %q token dropped. The resulting
        // text is then used as a string.Format pattern, so the real slots must already be {n}
        // markers: "Win %d{0}" becomes "Win {0}".
        string s = string.Empty;
        for (int i = 0; i < vDataString.Length; i++)
        {
            int k = 0;
            // A '%' followed by d, s or q is skipped as a pair. The i++ here plus the loop's own
            // increment step past both characters.
            if (vDataString[i] == '%' && vDataString[i + 1] == 'd')
            {
                i++;
            }
            else if (vDataString[i] == '%' && vDataString[i + 1] == 's')
            {
                i++;
            }
            else if (vDataString[i] == '%' && vDataString[i + 1] == 'q')
            {
                i++;
            }
            else
            {
                s += vDataString[i];
                k++;
            }
        }

        vDataString.Replace("%d", string.Empty);
        vDataString.Replace("%s", string.Empty);
        vDataString.Replace("%q", string.Empty);
        // The formatted text only goes to the Unity log as a warning; nothing is returned or shown
        // in the UI.
        Debug.LogWarning(string.Format(s, vShowString));
    }


    /// <summary>
    /// Inserts a '.' before each position whose distance from the end is a multiple of three,
    /// grouping digits from the right. For "1234567" (k = 7), dots go before i = 1 and i = 4,
    /// giving "1.234.567". Strings of three characters or fewer, and the empty string, come back
    /// unchanged.
    /// </summary>
    public static string SetIDPrize(string vStirng)
    {
        int k = vStirng.Length;
        string s = string.Empty;
        for (int i = 0; i < vStirng.Length; i++)
        {

            if (i != 0 && (k - i) % 3 == 0)
                s += ".";
            s += vStirng[i];
        }
        return s;
    }

    /// <summary>
    /// 取得Lobby資料目錄
    /// </summary>
    /// <param name="iKind">Bundle分類</param>
    public static string GetLobbyBundle(eBundleKind iKind = eBundleKind.None)
    {
        // LangPath is concatenated directly, so it must be empty or end with a separator. None,
        // and any kind without its own case such as Items, fall back to UIs/Panels/.
        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/";
        switch (iKind)
        {
            case eBundleKind.None:
                return path + "UIs/Panels/";
            case eBundleKind.Effect:
                return path + "UIs/Effects/";
            case eBundleKind.Mats:
                return path + "Mats/";
            case eBundleKind.Audio:
                return path + "Audios/";
            case eBundleKind.Words:
                return path + "Words/";
            default:
                return path + "UIs/Panels/";
        }
    }

    /// <summary>
    /// 取得 StreamingAssets 資料目錄
    /// </summary>
    /// <param name="iKind">Bundle分類</param>
    public static string GetStreamAssetsData(rStreamingKind iKind)
    {
        // This reads from the read-only streamingAssets folder instead of persistentDataPath. Any
        // kind other than the three listed returns empty.
        string path = UnityEngine.Application.streamingAssetsPath + "/" + GameInfo.LangPath + "Lobby/";
        switch (iKind)
        {
            case rStreamingKind.UIPanel:
                return path + "UIs/Panels/";
            case rStreamingKind.Words:
                return path + "Words/";
            case rStreamingKind.Items:
                return path + "UIs/Items/";

        }
        return string.Empty;
    }

    /// <summary>
    /// 取得Game的Bundle目錄
    /// </summary>
    /// <param name="iKind">Bundle分類</param>
    public static string GetGameBundle(int iGameType, eBundleKind iKind = eBundleKind.None)
    {
        // The game part comes from GetGamePath(Games), for example "Games/FruitSlot/" for 112. An
        // unknown game type leaves "Games//" in the path. Words and any unlisted kind return empty
        // instead of a folder.
        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + GetGamePath(rGamePathKind.Games, iGameType);
        switch (iKind)
        {
            case eBundleKind.None:
                return path + "UIs/Panels/";
            case eBundleKind.Effect:
                return path + "UIs/Effects/";
            case eBundleKind.Mats:
                return path + "Mats/";
            case eBundleKind.Audio:
                return path + "Audios/";
            case eBundleKind.Items:
                return path + "UIs/Items/";
        }
        return string.Empty;
    }

    /// <summary>
    /// 取得路徑
    /// </summary>
    public static string GetGamePath(rGamePathKind iType, int iGameType)
    {
        // Type 112 yields "Games/FruitSlot/", "FruitSlot/", "FruitSlot.res" or "Ver_FruitSlot.res"
        // depending on the kind. Only VerRes guards against an empty name; the others would
        // produce "Games//", "/" or ".res". An unlisted kind returns empty.
        string s = string.Empty;
        switch (iType)
        {
            case rGamePathKind.Games:
                s = String.Format("Games/{0}/", GetGameName(iGameType));
                break;
            case rGamePathKind.Name:
                s = String.Format("{0}/", GetGameName(iGameType));
                break;
            case rGamePathKind.Res:
                s = String.Format("{0}.res", GetGameName(iGameType));
                break;
            case rGamePathKind.VerRes:
                s = GetGameName(iGameType);
                if (s != string.Empty)
                {
                    s = string.Format("Ver_{0}.res", s);
                }
                break;
        }
        return s;
    }

    /// <summary>
    /// 取得遊戲類型名字
    /// </summary>
    public static string GetGameName(int iGameType)
    {
        // The numbers fall in ranges: 1 is the lobby, 2 is data, 10 to 20 are arcade, 110 to 123
        // are slots and 201 to 203 are little games. Any other number returns empty. These names
        // double as folder and file names in GetGamePath, so renaming one changes where resources
        // are looked up.
        string s = string.Empty;
        switch (iGameType)
        {
            case 1:
                s = "Lobby";
                break;
            #region Arcade
            case 10: s = "BlackJack"; break;
            case 11: s = "Baccarat"; break;
            case 12: s = "SicBo"; break;
            case 13: s = "NiuNiu"; break;
            case 14: s = "Scratch"; break;
            case 15: s = "RedDog"; break;
            case 16: s = "Bingo"; break;
            case 17: s = "PushDots"; break;
            case 18: s = "Mahjong"; break;
            case 19: s = "SportGame"; break;
            case 20: s = "HorseRace"; break;
            #endregion

            #region Slots
            case 110: s = "HeroSlot"; break;
            case 111: s = "RaltalioSlot"; break;
            case 112: s = "FruitSlot"; break;
            case 113: s = "OceanSlot"; break;
            case 114: s = "TSGirlsSlot"; break;
            case 115: s = "FlowerSlot"; break;
            case 116: s = "TreasureSlot"; break;
            case 117: s = "MythSlot"; break;
            case 118: s = "SouthSlot"; break;
            case 119: s = "SanGoSlot"; break;
            case 120: s = "JokerSlot"; break;
            case 121: s = "HulaSlot"; break;
            case 122: s = "SkySonSlot"; break;
            case 123: s = "MowCowSlot"; break;

            #endregion
            #region 小遊戲
            case 201: s = "LittleGameList"; break;
            case 202: s = "AskGod"; break;
            case 203: s = "Basketball"; break;
            #endregion
            #region Data
            case 2:
                s = "Datas";
                break;

            #endregion
        }
        return s;
    }

    /// <summary>
    /// 设置Exit按下时执行的委派
    /// </summary>
    public static void SetGameExit(OnUIClickEvent iClickEvent)
    {
        // The delegate reaches TopBar.QuitGame only while the Common UI exists. Otherwise the call
        // does nothing, and the caller is not told.
        TUI_Common ui = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (ui != null)
            ui.TopBar.QuitGame(iClickEvent);
    }

    /// <summary>
    /// 设置TopBar Icon的位置
    /// </summary>
    public static void SetTopBarIcon(int iKind)
    {
        // iKind is passed straight to the top bar; this class checks no range on it.
        TUI_Common ui = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);
        if (ui != null)
            ui.TopBar.SetTopBarIconPosition(iKind);
    }

    public static void SetTopBarData(eTopBarDataKind iIndex, int iValue)
    {
        // Level is cast to ushort, so values outside 0 to 65535 wrap. Kinds not listed are
        // ignored, as is every call made while the Common UI is closed.
        TUI_Common ui = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);

        if (ui != null)
        {
            switch (iIndex)
            {
                case eTopBarDataKind.Money:
                    ui.TopBar.Money = iValue;
                    break;
                case eTopBarDataKind.SMoney:
                    ui.TopBar.Money = iValue;
                    break;
                case eTopBarDataKind.Level:
                    ui.TopBar.LV = (ushort)iValue;
                    break;
            }
        }
    }

    /// <summary>
    /// 取得色系 **因為英文底圖是黑色 所要不同
    /// </summary>
    public static Color GetTabColor(eTabButton iTabKind, eTabFontKind iFontKind)
    {
        // EffectColor swaps the scheme: clicked tabs get black and unclicked get white, while
        // other font kinds get the reverse. Any tab state not listed keeps new Color(), which has
        // all components zero.
        Color c = new Color();
        if (iFontKind == eTabFontKind.EffectColor)
        {
            switch (iTabKind)
            {
                case eTabButton.Click: c = Color.black; break;
                case eTabButton.UnClick: c = Color.white; break;
            }
        }
        else
        {
            switch (iTabKind)
            {
                case eTabButton.Click: c = Color.white; break;
                case eTabButton.UnClick: c = Color.black; break;
            }
        }
        return c;
    }

    /// <summary>
    /// 檢查是否有進行手機認證 如果沒有則询问
    /// </summary>
    public static bool CheckPhoneAuth()
    {
        // Unlike CheckAskPhoneAuth, this gates on the real phone mark. It returns true when
        // authenticated; otherwise it opens the prompt and returns false, so the caller should
        // stop its own action.
        if (CheckIsPhoneAuth())
        {
            return true;
        }
        else
        {
            AskPhoneAuth();
            return false;
        }
    }

    /// <summary>
    /// 跳转到VIP介绍页面
    /// </summary>
    public static void Button_GuideVIP(object vObject)
    {
        // This opens the same VIPDetail view as Button_OpenVipDetail.
        GameInfo.UIMgr.OpenUI<eInfoDetail>(eUI.VIPDetail, eInfoDetail.VIPDetail);
    }

    #region 公共訊息定義

    /// <summary>
    /// Each message table holds string-table ids as text, read by position and resolved through
    /// GetDataString(string); empty entries carry no id. The tables differ by position, for example
    /// 60163 is at index 2 here but at index 1 in RANKMESSAGE, so they are not interchangeable.
    /// </summary>
    public static string[] GIFTMESSAGE = new string[]{
        "60162"
        ,"60166"
        ,"60163"
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,"60164"
        ,"60165"
        ,string.Empty
    };

    /// <summary>
    /// 11 entries; only indexes 0, 1, 8 and 9 carry ids.
    /// </summary>
    public static string[] RANKMESSAGE = new string[]{
        "60162"
        ,"60163"
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,"60164"
        ,"60165"
        ,string.Empty
    };

    /// <summary>
    /// 11 entries, with ids at every index except the last.
    /// </summary>
    public static string[] FRIENDMESSAGE = new string[]{
        "60162"
        ,"60163"
        ,"60167"
        ,"60168"
        ,"60169"
        ,"60170"
        ,"60171"
        ,"60172"
        ,"60164"
        ,"60165"
        ,string.Empty
    };

    /// <summary>
    /// Same layout as RANKMESSAGE: ids only at indexes 0, 1, 8 and 9.
    /// </summary>
    public static string[] INVITEMESSAGE = new string[]{
        "60162"
        ,"60163"
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
        ,"60164"
        ,"60165"
        ,string.Empty
    };

    /// <summary>
    /// 12 entries, one more than the gift, rank, friend and invite tables, and every one carries an
    /// id.
    /// </summary>
    public static string[] PHONEAUTHMESSAGE = new string[]{
        "60162"
        ,"60173"
        ,"60163"
        ,"60174"
        ,"60175"
        ,"60176"
        ,"60177"
        ,"60178"
        ,"60179"
        ,"60165"
        ,"60180"
        ,"60181"
    };

    /// <summary>
    /// 7 entries, all with ids.
    /// </summary>
    public static string[] LOGINPRIZEMESSAGE = new string[]{
        "60162"
        ,"60182"
        ,"60183"
        ,"60184"
        ,"60185"
        ,"60186"
        ,"60187"
    };

    /// <summary>
    /// 15 entries; 60163 appears at both index 9 and index 11.
    /// </summary>
    public static string[] TRANSFERMESSAGE = new string[]{
        "60188"
        ,"60172"
        ,"60002"
        ,"60189"
        ,"60190"
        ,"60191"
        ,"60192"
        ,"60193"
        ,"60194"
        ,"60163"
        ,"60195"
        ,"60163"
        ,"60196"
        ,"60118"
        ,"60197"
    };

    /// <summary>
    /// Index 0 is empty, so meaningful positions start at 1; there are 10 entries in all.
    /// </summary>
    public static string[] TableGameErrMsg1 = new string[]{
        string.Empty
        ,"60077"
        ,"60097"
        ,"60093"
        ,"60001"
        ,"60095"
        ,"60099"
        ,"60086"
        ,"60002"
        ,"60291"
    };
    /// <summary>
    /// Six entries, with index 0 empty like TableGameErrMsg1.
    /// </summary>
    public static string[] TableGameErrMsg2 = new string[]{
        string.Empty
        ,"60097"
        ,"60001"
        ,"60095"
        ,"60092"
        ,"60160"
    };

    /// <summary>
    /// VIPNAME, VIPMEDAL and VIPLEVELICON are indexed by the same position. VIPNAME and VIPMEDAL
    /// have 7 entries but VIPLEVELICON has 6, so shared lookups must stay within 0 to 5.
    /// </summary>
    public static string[] VIPNAME = new string[]{
        "65106"
        ,"65101"
        ,"65102"
        ,"65103"
        ,"65104"
        ,"65105"
        ,string.Empty
    };

    /// <summary>
    /// Medal sprite names exist only for indexes 2 to 5; the other positions are empty.
    /// </summary>
    public static string[] VIPMEDAL = new string[]{
    string.Empty
    ,string.Empty
    ,"Medal_Bronze"
    ,"Medal_Silver"
    ,"Medal_Gold"
    ,"Medal_Diamond"
    ,string.Empty
    };

    /// <summary>
    /// Sprite names used as they stand; index 0 is empty and index 5 is the last.
    /// </summary>
    public static string[] VIPLEVELICON = new string[]{
    string.Empty
    ,"Normal"
    ,"Copper"
    ,"Sliver"
    ,"Gold"
    ,"Diamond"
    };

    //Chat
    public static string[] CHAT_Error01 = new string[]{
        string.Empty
        ,"60198"
        ,"60199"
        ,"60200"
        ,"60201"
    };

    /// <summary>
    /// Unlike CHAT_Error01 and CHAT_Error03, this table uses index 0, with two entries.
    /// </summary>
    public static string[] CHAT_Error02 = new string[]{
        "60202"
        ,"60203"
    };

    /// <summary>
    /// Index 4 reuses 60198, the same id as CHAT_Error01 index 1.
    /// </summary>
    public static string[] CHAT_Error03 = new string[]{
        string.Empty
        ,"60204"
        ,"60205"
        ,"60206"
        ,"60198"
    };

    //兑换
    public static string[] P007_Err01 = new string[]{
        string.Empty
        ,"60207"
        ,"60207"
        ,"60207"
        ,"60186"
    };

    /// <summary>
    /// These two ids are plain ints, unlike the string tables, so they go through
    /// GetDataString(int).
    /// </summary>
    public static int P007_Err01_11 = 60208;
    public static int P007_Err03_06 = 60290;

    /// <summary>
    /// The 11 ids run 60209 to 60219 in order, so index n maps to 60209 + n.
    /// </summary>
    public static string[] Keeper_Error = new string[]{
        "60209"
        ,"60210"
        ,"60211"
        ,"60212"
        ,"60213"
        ,"60214"
        ,"60215"
        ,"60216"
        ,"60217"
        ,"60218"
        ,"60219"
    };

    #endregion

    /// <summary>
    /// 方言Language Menu 名字
    /// </summary>
    public static string[] Langeage_Name = new string[]{
        string.Empty
        ,string.Empty
        ,"IN"
        ,"EN"
    };

    /// <summary>
    /// 方言Bundle 名字
    /// </summary>
    public static string[] Langeage_Texture = new string[]{
        string.Empty
        ,string.Empty
        ,string.Empty
        ,string.Empty
    };

    #region 遊戲設定
    /// <summary>
    /// Each row pairs an eResData kind, a game number matching GetGameName, a bundle name, an
    /// effect bundle name and two ints. Rows are not ordered by number: SportGame 19 follows Hula
    /// 121, and MowCow 123 is last, so look rows up by their fields, not by index. AskGod and
    /// Basketball share "Effect_Pig". Most slot rows end in 9, but SkySon 122 ends in 0.
    /// </summary>
    public static rGameSet[] GAMESET = new rGameSet[]{
                 new rGameSet(eResData.LOBBY,1,"Game_Lobby","None",0,0)

                ,new rGameSet(eResData.BLACKJACK,10,"Game_BlackJack","Effect_BlackJack",1,0)//BlackJack
                ,new rGameSet(eResData.BACCARAT,11, "Game_Baccarat", "Effect_Baccarat",1,0)//Baccarat
                ,new rGameSet(eResData.SICBO,12, "Game_Sicbo", "Effect_SicBo",1,0)//SicBo
                ,new rGameSet(eResData.NIUNIU,13, "Game_NiuNiu", "Effect_NiuNiu",1,0)//NiuNiu
                ,new rGameSet(eResData.LUCKYCARD,14, "Game_Scratch", "Effect_Scratch",1,0)//Scratch
                ,new rGameSet(eResData.REDDOG,15, "Game_RedDog", "Effect_RedDog",1,0)//RedDog
                ,new rGameSet(eResData.BINGO,16, "Game_Bingo", "Effect_Bingo",1,0)//Bingo
                ,new rGameSet(eResData.PUSHDOTS,17, "Game_PushDots", "Effect_PushDots",1,0)//PushDots
                ,new rGameSet(eResData.MAHJONG,18, "Game_MJ16", "Effect_MJ16",2,0)//MJ16

                ,new rGameSet(eResData.HEROSLOT,110,"Game_Hero","Effect_HeroSlot",1,9)
                ,new rGameSet(eResData.GIBOWSLOT,111, "Game_Raltalio", "Effect_RaltalioSlot",1,9)
                ,new rGameSet(eResData.FRUITSLOT,112, "Game_Fruit", "Effect_FruitSlot",1,9)
                ,new rGameSet(eResData.OCEANSLOT,113, "Game_Ocean", "Effect_OceanSlot",1,9)
                ,new rGameSet(eResData.TSGSSLOT,114, "Game_TSGirls", "Effect_TSGirlsSlot",1,9)
                ,new rGameSet(eResData.FLOWERSLOT,115, "Game_Flower", "Effect_FlowerSlot",1,9)
                ,new rGameSet(eResData.TREASURESLOT,116, "Game_Treasure", "Effect_Treasure",1,9)
                ,new rGameSet(eResData.MYTHSLOT,117, "Game_Myth", "Effect_Myth",1,9)
                ,new rGameSet(eResData.SOUTHSLOT,118, "Game_South", "Effect_SouthSlot",1,9)
                ,new rGameSet(eResData.SANGOSLOT,119, "Game_Sango", "Effect_Sango",1,9)
                ,new rGameSet(eResData.JOKERSLOT,120, "Game_Joker", "Effect_Joker",1,9)
                ,new rGameSet(eResData.HULASLOT,121, "Game_Hula", "Effect_Hula",1,9)

                ,new rGameSet(eResData.SPORTGAME,19, "Game_SportGame", "Effect_SportGame",1,0)//SportGame
                ,new rGameSet(eResData.SKYSONSLOT,122, "Game_SkySon", "Effect_SkySon",1,0)
                
                ,new rGameSet(eResData.HORSERACE,20, "Game_Horse", "Effect_HorseRace",1,0)//HorseRace

                 ////小遊戲
                ,new rGameSet(eResData.LITTLEGAMELIST,201, "Game_LittleGame", "Effect_LittleGame",1,0)
                ,new rGameSet(eResData.ASKGOD,202, "Game_AskGod", "Effect_Pig",1,0)
                ,new rGameSet(eResData.BASKETBALL,203, "Game_Basketball", "Effect_Pig",1,0)
                ,new rGameSet(eResData.MOWCOWSLOT,123, "Game_MowCow", "Effect_MowCow",1,9)
                
    };
    #endregion

    #region 聊天室預設圖案
    public static rSymbol[] SYMBOL = new rSymbol[]{
         new rSymbol("ChatSymbol01","@01@")
         ,new rSymbol("ChatSymbol02","@02@")
         ,new rSymbol("ChatSymbol03","@03@")
         ,new rSymbol("ChatSymbol04","@04@")
         ,new rSymbol("ChatSymbol05","@05@")

         ,new rSymbol("ChatSymbol06","@06@")
         ,new rSymbol("ChatSymbol07","@07@")
         ,new rSymbol("ChatSymbol08","@08@")
         ,new rSymbol("ChatSymbol09","@09@")
         ,new rSymbol("ChatSymbol10","@10@")

         ,new rSymbol("ChatSymbol11","@11@")
         ,new rSymbol("ChatSymbol12","@12@")
         ,new rSymbol("ChatSymbol13","@13@")
         ,new rSymbol("ChatSymbol14","@14@")
         ,new rSymbol("ChatSymbol15","@15@")

         ,new rSymbol("ChatSymbol16","@16@")
         ,new rSymbol("ChatSymbol17","@17@")
         ,new rSymbol("ChatSymbol18","@18@")
         ,new rSymbol("ChatSymbol19","@19@")
         ,new rSymbol("ChatSymbol20","@20@"),
     };
    #endregion

    #region 個人資訊顯示

    /// <summary>
    /// 16 rows. The first field is a bracketed hex colour tag or empty, the second a string id, and
    /// the fifth an optional icon sprite name. The five KEEPER rows share label id 45027.
    /// </summary>
    public static rPerson[] PERSON = new rPerson[]{
         new rPerson(string.Empty,"45021",string.Empty,0,string.Empty,ePerson.PLAYERID)
         ,new rPerson("[6ADCEC]","45022",string.Empty,0,string.Empty,ePerson.LV)
         ,new rPerson("[FFFF00]","45023",string.Empty,0,"UI_info0518_coin",ePerson.MONEY)
         ,new rPerson(string.Empty,"45033",string.Empty,0,string.Empty,ePerson.MONTH)
         ,new rPerson(string.Empty,"45034",string.Empty,0,string.Empty,ePerson.MONTH_B)
         ,new rPerson("[FF6FD0]","45032",string.Empty,0,"UI_info0518_Count",ePerson.POINT)
         ,new rPerson(string.Empty,"45028",string.Empty,0,string.Empty,ePerson.STOREPOINT)
         ,new rPerson(string.Empty,"45029",string.Empty,0,string.Empty,ePerson.BETPOINT)
         ,new rPerson(string.Empty,"45024",string.Empty,0,string.Empty,ePerson.WEEKMAXMONEY)
         ,new rPerson(string.Empty,"45025",string.Empty,0,string.Empty,ePerson.WEEKINCOME)
         ,new rPerson(string.Empty,"45026",string.Empty,0,string.Empty,ePerson.ONLINETIME)
         ,new rPerson(string.Empty,"45027",string.Empty,0,string.Empty,ePerson.KEEPER1)
         ,new rPerson(string.Empty,"45027",string.Empty,0,string.Empty,ePerson.KEEPER2)
         ,new rPerson(string.Empty,"45027",string.Empty,0,string.Empty,ePerson.KEEPER3)
         ,new rPerson(string.Empty,"45027",string.Empty,0,string.Empty,ePerson.KEEPER4)
         ,new rPerson(string.Empty,"45027",string.Empty,0,string.Empty,ePerson.KEEPER5)
     };

    /// <summary>
    /// A three-row view: player id and money, copied from PERSON, plus a KEEPER_MASTER row in place
    /// of the five keeper rows.
    /// </summary>
    public static rPerson[] PERSON_KEEPER = new rPerson[]{
         new rPerson(string.Empty,"45021",string.Empty,0,string.Empty,ePerson.PLAYERID)
         ,new rPerson("[FFFF00]","45023",string.Empty,0,"UI_info0518_coin",ePerson.MONEY)
         ,new rPerson(string.Empty, "45027", string.Empty, 0,string.Empty,ePerson.KEEPER_MASTER)
     };

    /// <summary>
    /// Six rows copied from PERSON, leaving out the month, point, store, bet and keeper rows.
    /// </summary>
    public static rPerson[] PERSON_IOS = new rPerson[]{
         new rPerson(string.Empty,"45021",string.Empty,0,string.Empty,ePerson.PLAYERID)
         ,new rPerson("[6ADCEC]","45022",string.Empty,0,string.Empty,ePerson.LV)
         ,new rPerson("[FFFF00]","45023",string.Empty,0,"UI_info0518_coin",ePerson.MONEY)
         ,new rPerson(string.Empty,"45024",string.Empty,0,string.Empty,ePerson.WEEKMAXMONEY)
         ,new rPerson(string.Empty,"45025",string.Empty,0,string.Empty,ePerson.WEEKINCOME)
         ,new rPerson(string.Empty,"45026",string.Empty,0,string.Empty,ePerson.ONLINETIME)
     };

    #endregion

    /// <summary>
    /// 顏色編碼
    /// </summary>
    public static string[] ColorCode = new string[]{
         "[00DDDD]"
         ,"[E93EFF]"
     };

    /// <summary>
    /// This is the same tag as the MONEY rows in the PERSON tables.
    /// </summary>
    public const string MSGCOLOR_YELLOW = "[FFFF00]";

    // 桌遊戲種類 (the game numbers of GAMESET)
    public const int GAMEKIND_BackJack = 10;
    /// <summary>
    /// These values match GetGameName numbers (10 to 13, 15 and 20). Fish 40 has no case in
    /// GetGameName or GAMESET, so any name or path built from it comes out empty.
    /// </summary>
    public const int GAMEKIND_Baccarat = 11;
    public const int GAMEKIND_SicBo = 12;
    public const int GAMEKIND_NiuNiu = 13;
    public const int GAMEKIND_RedDog = 15;
    public const int GAMEKIND_HorseRace = 20;
    public const int GAMEKIND_Fish = 40;

    /// <summary>大廳的遊戲編號 (the game numbers of GAMESET)</summary>
    public enum LobbyGameID
    {
        /// <summary>
        /// Matches the Bingo row (16) in GAMESET and GetGameName.
        /// </summary>
        Bingo = 16,
    }

    /// <summary>新聞的按鈕種類: the code that OUIInGame.InGame runs</summary>
    public static class NewsButtonKind
    {
        /// <summary>
        /// Each constant's value equals the number in its name; for example, Kind950 is 950.
        /// </summary>
        public const ushort Kind001 = 1, Kind002 = 2, Kind003 = 3, Kind010 = 10, Kind011 = 11, Kind012 = 12;
        public const ushort Kind110 = 110, Kind111 = 111, Kind112 = 112;
        public const ushort Kind901 = 901, Kind902 = 902, Kind903 = 903, Kind904 = 904, Kind905 = 905;
        public const ushort Kind950 = 950, Kind951 = 951, Kind952 = 952, Kind956 = 956;
    }

    /// <summary>新聞的按鈕種類 that hide the "don't show again" button</summary>
    public static class NewsTipTopKind
    {
        /// <summary>
        /// Both values, 3 and 902, also appear in NewsButtonKind.
        /// </summary>
        public const ushort Kind003 = 3, Kind902 = 902;
    }
}
