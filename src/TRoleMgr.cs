/*
 * Holds the logged-in player's state and keeps it in step with server messages and any open UI
 * panels. Core profile values live in a base object, and secondary counters, marks and timestamps
 * live in an "OD" object. Update_Role decompresses a message, reads a ushort kind and writes that
 * kind's payload into the matching field, then refreshes the shared money display. Many property
 * setters push the new value into open panels fetched from GameInfo.UIMgr, or trigger achievement
 * checks. The constructor publishes the instance as GameInfo.RoleMgr and Free withdraws it.
 * Inventory helpers, coroutines for the avatar, the coin effect and the phone-auth lookup, and
 * small request senders complete the class.
 */
using LanmeLor;
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// BASE 與玩家相關連的會 GameInfo.RoleMgr 取得
// OD 則是與玩家相關但不一定會被使用
public class TRoleMgr {
    /// <summary>
    /// Set by the constructor and cleared by Free; the coroutines here are started through
    /// GameInfo.CoroutineMgr, not through this behaviour.
    /// </summary>
    MonoBehaviour mMono;
    /// <summary>
    /// Profile data. A kind-1 message can replace it wholesale through ReadBufToJSON, and that
    /// replacement also resets mOD.
    /// </summary>
    TManBaseType mBase;
    /// <summary>
    /// Secondary data. It is recreated empty after every successful base reload, so its values stay
    /// at their defaults until their own kinds arrive.
    /// </summary>
    TManOtherType mOD;

    // 玩家是否登入遊戲
    bool mIsLogin = false;

    // 登入的種類
    eLoginType mLoginType = eLoginType.Guest;

    // 玩家登入時的IP
    string mIP = "127.0.0.1";

    // 帳號
    string mAccount = string.Empty;

    // 密碼
    string mPassword = string.Empty;

    // WebServer 登入時用的IP
    string mWebIP = string.Empty;

    // 玩家正在玩的遊戲
    int mGameKind = 0;

    // mGiftCount
    int mGiftCount;

    // 玩家是否為第一次登入(所屬是否為第一關)
    bool mIsFirstLogin = false;

    // 玩家是否詢問過要進行手認證(因為已經證認過或尚未到等級)
    bool mIsAskPhoneAuth = false;

    // 玩家是否已登入遊戲了(主要是用來做遊戲中通知登入時的訊息)
    bool mIsLoginInGame = true;

    // 玩家獲得大會所送的道具
    ushort mGetGiftItemID = 0;

    // 玩家設定要顯示的遊玩模式
    byte mShowGameKind = 0;

    // 活動開啟Cylce天數, 由Server端下載
    int mActLimitedCycle = 0;

    // 推播的識別碼
    string mRegistrationId = string.Empty;

    // 語系字串
    string mLanguageString = string.Empty;

    // 玩家阿姨
    string mMasterName = string.Empty;

    // 玩家正在進行中的阿姨名字
    List<string> mKeeperName_List = new List<string>();

    // 玩家是否已被Reset過機檯, 在滾動時設定(防作弊)
    bool mResetData = false;

    // 手機認證時, 儲存的資料
    rPhoneAuthData mPhoneAuthData = null;

    // 玩家戳戳樂的結果
    rSaveTable[] mSaveTable = null;

    // 體育カード 儲存的資料
    rSportSaveData mSportSaveData = null;

    // 玩家登入時間
    private DateTime mPlayerLoginTime;


    public bool mShowStringNum;

    //=================================

    public TRoleMgr (MonoBehaviour vMono) {
        // Registers this instance globally before anything else. Constructing another TRoleMgr
        // replaces the registration, and Free sets it back to null.
        GameInfo.RoleMgr = this;

        mMono = vMono;
        mBase = new TManBaseType();
        mOD = new TManOtherType();
    }

    public TManBaseType Base {
        get { return mBase; }
    }

    public TManOtherType OD {
        get { return mOD; }
    }

    public bool IsLogin {
        get { return mIsLogin; }
        set { mIsLogin = value; }
    }

    public string IP {
        get { return mIP; }
        set { mIP = value; }
    }

    public string Account {
        get { return mAccount; }
        set { mAccount = value; }
    }

    public string Password {
        get { return mPassword; }
        set { mPassword = value; }
    }

    public string WebIP {
        get { return mWebIP; }
        set { mWebIP = value; }
    }

    public eLoginType LoginType {
        get { return mLoginType; }
        set { mLoginType = value; }
    }

    public int GameKind {
        get { return mGameKind; }
        set { mGameKind = value; }
    }

    /// <summary>
    /// Writes go through SetGiftCount, which also updates the lobby's info panel when it is open.
    /// </summary>
    public int GiftCount {
        get { return mGiftCount; }
        set { SetGiftCount(value); }
    }

    public int PlayerID {
        get { return mBase.PlayerID; }
    }

    public int ManID {
        get { return mBase.ManID; }
    }

    /// <summary>
    /// Writes go through SetNickName, which also updates the user-info and common panels.
    /// </summary>
    public string NickName {
        get { return mBase.NickName; }
        set { SetNickName(value); }
    }

    public ushort HeadID {
        get { return mBase.HeadID; }
    }

    public string FBID {
        get { return mBase.FBID; }
        set { SetFBID(value); }
    }

    /// <summary>
    /// Writes go through SetGMoney, which refreshes the common panel's money. That panel shows
    /// SMoney instead when ShowGameKind is 3.
    /// </summary>
    public int GMoney {
        get { return mBase.GMoney; }
        set { SetGMoney(value); }
    }

    public int SMoney {
        get { return mBase.SMoney; }
    }

    public int Diamond {
        // Adds the real and fake point counts and casts to int. For example, Real 120 and Fake 30
        // give 150. In the default unchecked context, a total above int.MaxValue comes out
        // negative.
        get { return (int)(mBase.MoneyPoint.Real + mBase.MoneyPoint.Fake); }
    }

    public uint EXP {
        get { return mBase.EXP; }
        set { mBase.EXP = value; }
    }

    public int NextLevelExp {
        // Looks up the level table at LV + 1. At LV 9 it returns the EXP of row 10.
        get { return GetNextLevelExp(); }
    }

    public ushort LV {
        get { return mBase.LV; }
        // Writes go through SetBaseLV, which may ask for phone authentication when the level first
        // reaches 6.
        set { SetBaseLV(value); }
    }

    public byte VIPLevel {
        get { return mBase.VIPLevel; }
    }

    public double ShowMoneyTime {
        get { return mBase.ShowMoneyTime; }
        // Every write also starts the coin burst effect when the game panel is open.
        set { SetShowMoneyTime(value); }
    }

    public long Week_MaxGmoney {
        get { return mOD.PlayerProperty.Week_MaxGmoney; }
    }

    public long Week_GmoneyIncome {
        get { return mOD.PlayerProperty.Week_GmoneyIncome; }
    }

    public byte KeepLogInKind {
        get { return mBase.KeepLogInKind; }
        // The login-prize panel is closed only when the new kind differs from the stored one.
        set { SetKeepLogInKind(value); }
    }

    public byte KeepLogInCount {
        get { return mBase.KeepLogInCount; }
        set { mBase.KeepLogInCount = value; }
    }

    public byte KeepLogInDay {
        get { return mBase.KeepLogInDay; }
        set { mBase.KeepLogInDay = value; }
    }

    public double ViewProduct {
        get { return mBase.ViewProduct; }
        set { SetViewPoint(value); }
    }

    public ushort ShowMeMoneyCount {
        get { return mOD.EffortProperty1.ShowMeMoneyCount; }
        // Writes store the counter and then run an achievement check.
        set { SetShowMeMoneyCount(value); }
    }

    public ushort BankruptCount {
        get { return mOD.EffortProperty1.BankruptCount; }
        // Writes store the counter and then run an achievement check.
        set { SetBankruptCount(value); }
    }

    public ushort LuckHP {
        get { return mBase.LuckHP; }
        // Writes also forward the value to the slot panel that matches mGameKind.
        set { SetLuckHP(value); }
    }

    public double LuckHPTime {
        get { return mBase.LuckHPTime; }
        set { SetLuckHPTime(value); }
    }

    public byte[] ForeverMark {
        get { return mBase.ForeverMark; }
    }

    //幸運值
    public ushort ExtreLuckHp {
        get { return mBase.ExtraLuckHP; }
        set { SetExtraLuckHp(value); }
    }

    // 玩家是否為第一次登入遊戲
    public bool IsFirstLogin {
        get { return mIsFirstLogin; }
        set { mIsFirstLogin = value; }
    }

    // 玩家是否已登入遊戲了
    public bool IsLoginInGame {
        get { return mIsLoginInGame; }
        set { mIsLoginInGame = value; }
    }

    //推播用的識別符號
    public string RegistrationId {
        get { return mRegistrationId; }
        set { mRegistrationId = value; }
    }

    // 玩家獲得大會所送的道具
    public ushort GetGiftItemID {
        get { return mGetGiftItemID; }
        set { SetGetItemID(value); }
    }

    // 看還有幾個道具空位
    public int ObjSpaceNum {
        // Counts the empty slots in the allocated item array, not a fixed capacity, because the
        // array grows on demand.
        get { return Get_ObjNum(); }
    }

    // 玩家是否詢問過要進行手認證(因為已經證認過或尚未到等級)
    public bool IsAskPhoneAuth {
        get { return mIsAskPhoneAuth; }
        set { mIsAskPhoneAuth = value; }
    }

    // 體育卡 儲存的資料
    public rSportSaveData SportSaveData {
        get { return mSportSaveData; }
        set { mSportSaveData = value; }
    }

    // APP Language
    public string LanguageString {
        get { return mLanguageString; }
        set { mLanguageString = value; }
    }

    // 玩家設定要顯示的遊玩模式
    public byte ShowGameKind {
        get { return mShowGameKind; }
        // Writes also rebuild the game list in the game panel when it is open.
        set { SetGameKind(value); }
    }

    // 限時活動開啟Cychle天數
    public int ActLimitedCycle {
        get { return mActLimitedCycle; }
        // Writes also pass the cycle to the flower and joker slot panels when they are open.
        set { SetActCycle(value); }
    }

    //是否已被Reset過機檯
    public bool ResetData {
        get { return mResetData; }
        set { SetResetData(value); }
    }

    //玩家登入時間
    public DateTime PlayerLoginTime {
        get { return mPlayerLoginTime; }
        set { SetLoginTime(value); }
    }

    // 玩家戳戳樂的結果
    public rSaveTable[] SaveTable {
        get { return mSaveTable; }
    }

    // 手機認證時, 儲存的資料
    public rPhoneAuthData PhoneAuth {
        get { return mPhoneAuthData; }
        // Writes copy the fields into this manager's own instance, so later edits to the passed
        // object do not reach the stored data.
        set { SetPhoneData(value); }
    }

    //=================================

    // 角色每次登入時
    public void Free () {
        // Withdraws the global registration. mBase, mOD and the other fields keep their values.
        GameInfo.RoleMgr = null;
        mMono = null;
    }

    //更新角色訊息
    public void Update_Role (ByteArrayBuffer vMsg) {
        // Must run before any read, because the kind and payload are read from the decompressed
        // buffer.
        vMsg.Decompress();

        // The kind decides how many bytes follow and what type they have. Every case below must
        // consume exactly its own payload.
        ushort vKind = vMsg.ReadUShort();

        switch(vKind) {
            case 1: // Base
                // On a successful base reload the secondary data is discarded. Counters such as
                // the weekly money totals read as defaults until they are sent again.
                if(vMsg.ReadBufToJSON(ref mBase) == true) {
                    mOD = new TManOtherType();
                }

                break;

            case 4: // GMoney
                mBase.GMoney = vMsg.ReadInt();
                // Keeps the top bar's money readout in step with the stored value.
                Const_Common.SetTopBarData(eTopBarDataKind.Money, mBase.GMoney);
                break;

            case 5: // NickName
                // Assigned through the property so the user-info and common panels also show the
                // new name.
                this.NickName = vMsg.ReadStringByUShort();
                break;

            case 6: // LV
                // Written straight to the base, bypassing SetBaseLV, so no phone-auth prompt
                // happens here. Only the top bar's level is updated.
                mBase.LV = vMsg.ReadUShort();
                Const_Common.SetTopBarData(eTopBarDataKind.Level, mBase.LV);
                break;

            case 7: // EXP
                mBase.EXP = vMsg.ReadUInt();
                break;

            case 8: // VIPLevel
                mBase.VIPLevel = vMsg.ReadByte();
                break;

            case 9: // MoneyPoint
                // The wire order is Real first, then Fake. The Diamond property sums both.
                mBase.MoneyPoint.Real = vMsg.ReadUInt();
                mBase.MoneyPoint.Fake = vMsg.ReadUInt();
                break;

            case 11: // ShowMoneyTime
                this.ShowMoneyTime = vMsg.ReadDouble();
                break;

            case 13: // Slot_ObjMark
                // Allocated once. Later messages overwrite the same seven entries.
                if(mBase.Slot_ObjMark == null) {
                    mBase.Slot_ObjMark = new byte[7];
                }

                for(int i = 0; i < 7; ++i) {
                    mBase.Slot_ObjMark[i] = vMsg.ReadByte();
                }

                break;

            case 14: // Slot_ObjTimeMode
                mBase.Slot_ObjTimeMode = vMsg.ReadDouble();
                break;

            case 15: // Slot_ObjTimeExp
                mBase.Slot_ObjTimeExp = vMsg.ReadDouble();
                break;

            case 16: // Week_MaxGmoney
                mOD.PlayerProperty.Week_MaxGmoney = vMsg.ReadLong();
                break;

            case 17: // Week_GmoneyIncome
                mOD.PlayerProperty.Week_GmoneyIncome = vMsg.ReadLong();
                break;

            case 18: // SaveTable
                // Thirteen entries are allocated once. Each entry is read with the previous value
                // passed to ReadObject.
                if(mSaveTable == null) {
                    mSaveTable = new rSaveTable[13];
                }

                for(int i = 0; i < mSaveTable.Length; ++i) {
                    // The existing entry is passed in so ReadObject has an instance or template to
                    // fill for this slot.
                    mSaveTable[i] = vMsg.ReadObject(mSaveTable[i]);
                }

                break;

            case 19: // MU_FBID
                this.FBID = vMsg.ReadStringByUShort();
                break;

            // These kinds carry a single achievement counter. Update_EffortValue reads the byte,
            // ushort, uint or int width that belongs to each kind.
            case 20: // MU_GoodFriendNum
            case 21: // MU_InviteFriendNum
            case 22: // MU_MaxGMoney
            case 42: // MU_Fruit1_Win
            case 47: // MU_Fruit1_RT
            case 51: // MU_Fruit2_Fruit
            case 443: // MU_Fruit1_Fruit
            case 444: // MU_Fruit1_BAR
            case 445: // MU_Fruit1_Seven
            case 446: // MU_Fruit1_Diamond
            case 452: // MU_Fruit2_BAR
            case 400: // MU_Hero_LoseCrazyWuDe
            case 401: // MU_Fruit1_Play
            case 488: // MU_Fruit1_Rush
            case 491: // MU_Fruit2_Play
            case 341: // MU_Hero_Play
            case 351: // MU_Hero_Win
            case 361: // MU_Hero_Bonus
            case 371: // MU_Hero_WinWuDe
            case 381: // MU_Hero_WinCrazyWuDe
            case 391: // MU_Hero_LoseWuDe
            case 501: // MU_Fruit2_Win
            case 531: // MU_Fruit2_Seven
            case 541: // MU_Fruit2_Diamond
            case 551: // MU_Fruit2_Specail
            case 561: // MU_Fruit2_SuperSpecail
            case 571: // MU_Fruit2_Rush
            case 631: // MU_BJ_Play
            case 641: // MU_BJ_WinCount
            case 651: // MU_BJ_AddWinMoney
            case 661: // MU_BJ_Bomb
            case 671: // MU_BJ_BlackJack
            case 681: // MU_BJ_FiveCards
            case 691: // MU_BJ_Three7
            case 701: // MU_BJ_AccWin

            case 71: // MU_HeadCount
            case 72: // MU_Baccarat_Count
            case 73: // MU_Baccarat_BetBanker
            case 74: // MU_Baccarat_BetPlayer
            case 751: // MU_Baccarat_BetPair
            case 76: // MU_Baccarat_BetSame
            case 77: // MU_Baccarat_WinMoneyCount
            case 78: // MU_Baccarat_WinMoney
            case 79: // MU_Baccarat_AccCount
            case 80: // MU_Baccarat_LoseCount

            case 81: // MU_SicBo_Count
            case 82: // MU_SicBo_WinMoney
            case 83: // MU_SicBo_Special
            case 84: // MU_SicBo_Leopard
            case 85: // MU_SicBo_WinCount
                Update_EffortValue (vKind, vMsg);
                break;

            case 23: // MU_EffortProperty1
                // Replaces the whole first effort property block from JSON. The log appears only
                // when parsing succeeds.
                if(vMsg.ReadBufToJSON(ref mOD.EffortProperty1) == true) {
                    GameInfo.DebugMsg("Update EffortProperty1 OK!");
                }
                break;

            case 58: // MU_Effort
                if(vMsg.ReadBufToJSON(ref mOD.Effort) == true) {
                    GameInfo.DebugMsg("Update Effort OK!");
                }

                // Achievement checks are skipped while the shop panel is in the middle of a
                // raffle.
                if (CheckEffortMark ()) {
                    GameInfo.AchievementMgr.CheckReachAchievement ( 0 );
                }
                break;

            case 24: // MonthTime
                mBase.MonthTime = vMsg.ReadDouble();
                break;

            case 25: // KeepLogInMark
                // Assigned through the property so a change of kind closes the login-prize panel.
                this.KeepLogInKind = vMsg.ReadByte();
                break;

            case 26: // KeepLogInCount
                this.KeepLogInCount = vMsg.ReadByte();
                break;

            case 27: // KeepLogInDay
                this.KeepLogInDay = vMsg.ReadByte();
                break;

            case 28: // HeadID
                mBase.HeadID = vMsg.ReadByte();
                break;

            case 29: // PlayerProperty
                if(vMsg.ReadBufToJSON(ref mOD.PlayerProperty) == true) {
                    GameInfo.DebugMsg("Update MU_PlayerProperty OK!");
                }
                break;

            case 30: // ViewProduct
                this.ViewProduct = vMsg.ReadDouble();
                break;

            case 31: // ShowMeMoneyCount
                // Assigned through the property, which stores the counter and triggers an
                // achievement check.
                this.ShowMeMoneyCount = vMsg.ReadUShort();
                break;

            case 59: // BankruptCount
                this.BankruptCount = vMsg.ReadUShort();
                break;

            case 60: // LuckHP
                // Assigned through the property, which also forwards the value to the active slot
                // panel.
                this.LuckHP = vMsg.ReadUShort();
                break;

            case 61: // LuckHPTime
                // Written straight to the base. The setter only stores it anyway.
                mBase.LuckHPTime = vMsg.ReadDouble();
                break;

            case 32: // ForeverMark
                // Four bytes are allocated when the array is null. The loop then reads as many
                // bytes as the array holds.
                if(mBase.ForeverMark == null) {
                    mBase.ForeverMark = new byte[4];
                }

                for(int i = 0; i < mBase.ForeverMark.Length; ++i) {
                    mBase.ForeverMark[i] = vMsg.ReadByte();
                }
                break;

            case 33: // TransferMoney
                mBase.TransferMoney = vMsg.ReadInt();
                break;

            case 34: // TodayMark
                if(mOD.TodayMark == null) {
                    // Allocated at two bytes when missing. The loop reads one byte per existing
                    // element.
                    mOD.TodayMark = new byte[2];
                }

                for(int i = 0; i < mOD.TodayMark.Length; ++i) {
                    mOD.TodayMark[i] = vMsg.ReadByte();
                }
                break;

            case 35: // VIPStoredValue
                if(mOD.VIPStoredValue == null) {
                    // A fresh instance is created first so ReadObject always receives a non-null
                    // object to fill.
                    mOD.VIPStoredValue = new rStoredValue();
                }

                mOD.VIPStoredValue = vMsg.ReadObject(mOD.VIPStoredValue);
                break;

            case 36: // MonthTime_B
                mBase.MonthTime_B = vMsg.ReadDouble();
                break;

            case 37: // OnLineTime
                mOD.OnLineTime = vMsg.ReadUInt();
                break;

            case 38: // UnusedApplePay
                mOD.PlayerProperty.ApplePay = vMsg.ReadInt();
                break;

            case 39: // UnusedGooglePay
                mOD.PlayerProperty.GooglePay = vMsg.ReadInt();
                break;

            // Kind 40 carries no payload data, so nothing is read.
            case 40: // MU_EmailLogin
                break;

            case 41: // FirstStoredMark
                if(mBase.FirstStoredMark == null) {
                    mBase.FirstStoredMark = new byte[8];
                }

                for(int i = 0; i < mBase.FirstStoredMark.Length; ++i) {
                    mBase.FirstStoredMark[i] = vMsg.ReadByte();
                }
                break;

            case 43: // MuteTime
                mOD.MuteTime = vMsg.ReadDateTime();
                break;

            case 44: // MU_BigStoredTime
                mOD.BigStoredTime = vMsg.ReadDateTime();
                break;

            case 45: // TransferLimitMoney
                mBase.TransferLimitMoney = vMsg.ReadInt();
                break;

            case 46: // StoredLevel
                mBase.StoredLevel = vMsg.ReadUShort();
                break;

            case 48: // Nangoku_ObjMark
                if(mBase.Nangoku_ObjMark == null) {
                    mBase.Nangoku_ObjMark = new byte[2];
                }

                for(int i = 0; i < 2; ++i) {
                    mBase.Nangoku_ObjMark[i] = vMsg.ReadByte();
                }
                break;

            // Kinds 49 and 50 read nothing and leave state unchanged.
            case 49:
                break;

            case 50:
                break;

            case 52: // JokerSlot_ObjMark
                if(mBase.JokerSlot_ObjMark == null) {
                    mBase.JokerSlot_ObjMark = new byte[2];
                }

                for(int i = 0; i < 2; ++i) {
                    mBase.JokerSlot_ObjMark[i] = vMsg.ReadByte();
                }
                break;


            case 70: // CowKing_ObjMark
                if(mBase.CowKing_ObjMark == null) {
                    mBase.CowKing_ObjMark = new byte[2];
                }

                for(int i = 0; i < mBase.CowKing_ObjMark.Length; ++i) {
                    mBase.CowKing_ObjMark[i] = vMsg.ReadByte();
                }
                break;

            case 54: // SlaveData
                if(mOD.SlaveData == null) {
                    // Five ints are allocated once and overwritten in place. A one-button message
                    // is then opened using two data strings.
                    mOD.SlaveData = new int[5];
                }

                for(int i = 0; i < mOD.SlaveData.Length; ++i) {
                    mOD.SlaveData[i] = vMsg.ReadInt();
                }

                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(45040), Const_Common.GetDataString(40001), null, false, 0.0f, null));
                break;

            case 55: // MasterID
                mOD.MasterID = vMsg.ReadInt();
                // Any open one-button message is closed first, so the new notice replaces it
                // instead of stacking on it.
                GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(45041), Const_Common.GetDataString(40001), null, false, 0.0f, null));
                break;

            case 57: // CreateTime
                mOD.Createtime = vMsg.ReadDateTime();
                break;

            case 67: // LoginTrunSlotTime
                mOD.LoginTrunSlotTime = vMsg.ReadDateTime();
                break;

            case 68: // ViewProductTokenSource
                if(mBase.ViewProductTokenSource == null) {
                    // Five token-source ints are read. The open shop's daily coin list is then
                    // flagged as having its data.
                    mBase.ViewProductTokenSource = new int[5];
                }

                for(int i = 0; i < mBase.ViewProductTokenSource.Length; ++i) {
                    mBase.ViewProductTokenSource[i] = vMsg.ReadInt();
                }

                TUI_Shop vUI = (TUI_Shop)GameInfo.UIMgr.GetUI(eUI.Shop);

                if(vUI != null) {
                    vUI.CoinDailyList.IsGetData = true;
                }
                break;

            case 69: // ActLimitedCycle
                int vDays = vMsg.ReadInt();
                // Goes through SetActCycle so the flower and joker slot panels pick up the new
                // cycle.
                SetActCycle(vDays);
                break;

            case 75: // SMoney
                int vSMoney = vMsg.ReadInt();
                mBase.SMoney = vSMoney;
                // The top bar has its own SMoney readout, separate from the GMoney one.
                Const_Common.SetTopBarData(eTopBarDataKind.SMoney, vSMoney);
                break;

            case 621: // MU_ExtraLuckHP
                // Assigned through the property, which only stores the value.
                this.ExtreLuckHp = vMsg.ReadUShort();
                break;

            default:
                // Unknown kinds leave their payload unread and change no state.
                break;
        }

        // Runs after every kind, including unknown ones. With ShowGameKind 3 the common panel
        // shows SMoney; otherwise it shows GMoney.
        TUI_Common vUI2 = (TUI_Common)GameInfo.UIMgr.GetUI(eUI.Common);

        if(vUI2 != null) {
            if(this.ShowGameKind == 3) {
                vUI2.Money = this.SMoney;
            }
            else {
                vUI2.Money = this.GMoney;
            }
        }

    }

    // 更新UserInfo
    void Update_EffortValue (ushort vKind, ByteArrayBuffer vMsg) {
        // The kind values match the grouped cases in Update_Role. A kind not listed reads nothing
        // from the buffer.
        switch(vKind) {
            case 20: // MU_GoodFriendNum
                // Friend count is one byte on the wire, while the invite count below is a ushort.
                mOD.EffortProperty1.GoodFriendNum = vMsg.ReadByte ();
                break;

            case 21: // MU_InviteFriendNum
                mOD.EffortProperty1.InviteFriendNum = vMsg.ReadUShort ();
                break;

            case 22: // MU_MaxGMoney
                mOD.EffortProperty1.MaxGMoney = vMsg.ReadUInt ();
                break;

            case 341: // MU_Hero_Play
                mOD.EffortProperty1.Hero_Play = vMsg.ReadUInt ();
                break;

            case 351: // MU_Hero_Win
                mOD.EffortProperty1.Hero_Win = vMsg.ReadUInt ();
                break;

            case 361: // MU_Hero_Bonus
                mOD.EffortProperty1.Hero_Bonus = vMsg.ReadByte ();
                break;

            case 371: // MU_Hero_WinWuDe
                mOD.EffortProperty1.Hero_WinWuDe = vMsg.ReadUShort ();
                break;

            case 381: // MU_Hero_WinCrazyWuDe
                mOD.EffortProperty1.Hero_WinCrazyWuDe = vMsg.ReadUShort ();
                break;

            case 391: // MU_Hero_LoseWuDe
                mOD.EffortProperty1.Hero_LoseWuDe = vMsg.ReadUShort ();
                break;

            case 400: // MU_Hero_LoseCrazyWuDe
                mOD.EffortProperty1.Hero_LoseCrazyWuDe = vMsg.ReadUShort ();
                break;

            case 401: // MU_Fruit1_Play
                mOD.EffortProperty1.Fruit1_Play = vMsg.ReadUInt ();
                break;

            case 42: // MU_Fruit1_Win
                mOD.EffortProperty1.Fruit1_Win = vMsg.ReadUInt ();
                break;

            case 443: // MU_Fruit1_Fruit
                mOD.EffortProperty1.Fruit1_Fruit = vMsg.ReadUShort ();
                break;

            case 444: // MU_Fruit1_BAR
                mOD.EffortProperty1.Fruit1_BAR = vMsg.ReadUShort ();
                break;

            case 445: // MU_Fruit1_Seven
                mOD.EffortProperty1.Fruit1_Seven = vMsg.ReadUShort ();
                break;

            case 446: // MU_Fruit1_Diamond
                mOD.EffortProperty1.Fruit1_Diamond = vMsg.ReadByte ();
                break;

            case 47: // MU_Fruit1_RT
                mOD.EffortProperty1.Fruit1_RT = vMsg.ReadByte ();
                break;

            case 488: // MU_Fruit1_Rush
                mOD.EffortProperty1.Fruit1_Rush= vMsg.ReadByte ();
                break;

            case 491: // MU_Fruit2_Play
                mOD.EffortProperty1.Fruit2_Play = vMsg.ReadUInt ();
                break;

            case 501: // MU_Fruit2_Win
                mOD.EffortProperty1.Fruit2_Win  = vMsg.ReadUInt ();
                break;

            case 51: // MU_Fruit2_Fruit
                mOD.EffortProperty1.Fruit2_Fruit= vMsg.ReadUShort ();
                break;

            case 452: // MU_Fruit2_BAR
                mOD.EffortProperty1.Fruit2_BAR = vMsg.ReadUShort ();
                break;

            case 531: // MU_Fruit2_Seven
                mOD.EffortProperty1.Fruit2_Seven = vMsg.ReadUShort ();
                break;

            case 541: // MU_Fruit2_Diamond
                mOD.EffortProperty1.Fruit2_Diamond = vMsg.ReadByte ();
                break;

            case 551: // MU_Fruit2_Specail
                mOD.EffortProperty1.Fruit2_Specail = vMsg.ReadByte ();
                break;

            case 561: // MU_Fruit2_SuperSpecail
                mOD.EffortProperty1.Fruit2_SuperSpecail = vMsg.ReadByte ();
                break;

            case 571: // MU_Fruit2_Rush
                mOD.EffortProperty1.Fruit2_Rush = vMsg.ReadByte ();
                break;

            case 631: // MU_BJ_Play
                // The blackjack play, win and money counters are four-byte signed ints. The event
                // counters after them are single bytes.
                mOD.EffortProperty1.BJ_Play = vMsg.ReadInt();
                break;

            case 641: // MU_BJ_WinCount
                mOD.EffortProperty1.BJ_WinCount = vMsg.ReadInt();
                break;

            case 651: // MU_BJ_AddWinMoney
                mOD.EffortProperty1.BJ_AddWinMoney = vMsg.ReadInt();
                break;

            case 661: // MU_BJ_Bomb
                mOD.EffortProperty1.BJ_Bomb = vMsg.ReadByte();
                break;

            case 671: // MU_BJ_BlackJack
                mOD.EffortProperty1.BJ_BlackJack = vMsg.ReadByte();
                break;

            case 681: // MU_BJ_FiveCards
                mOD.EffortProperty1.BJ_FiveCards = vMsg.ReadByte();
                break;

            case 691: // MU_BJ_Three7
                mOD.EffortProperty1.BJ_Three7 = vMsg.ReadByte();
                break;

            case 701: // MU_BJ_AccWin
                mOD.EffortProperty1.BJ_AccWin = vMsg.ReadByte();
                break;

            case 71: // MU_HeadCount
                mOD.EffortProperty1.HeadCount = vMsg.ReadByte();
                break;

            case 72: // MU_Baccarat_Count
                mOD.EffortProperty1.Baccarat_Count = vMsg.ReadUShort();
                break;

            case 73: // MU_Baccarat_BetBanker
                mOD.EffortProperty1.Baccarat_BetBanker = vMsg.ReadByte();
                break;

            case 74: // MU_Baccarat_BetPlayer
                mOD.EffortProperty1.Baccarat_BetPlayer = vMsg.ReadByte();
                break;

            case 751: // MU_Baccarat_BetPair
                mOD.EffortProperty1.Baccarat_BetPair = vMsg.ReadByte();
                break;

            case 76: // MU_Baccarat_BetSame
                mOD.EffortProperty1.Baccarat_BetSame = vMsg.ReadByte();
                break;

            case 77: // MU_Baccarat_WinMoneyCount
                mOD.EffortProperty1.Baccarat_WinMoneyCount = vMsg.ReadUShort();
                break;

            case 78: // MU_Baccarat_WinMoney
                mOD.EffortProperty1.Baccarat_WinMoney = vMsg.ReadInt();
                break;

            case 79: // MU_Baccarat_AccCount
                mOD.EffortProperty1.Baccarat_AccCount = vMsg.ReadByte();
                break;

            case 80: // MU_Baccarat_LoseCount
                mOD.EffortProperty1.Baccarat_LoseCount = vMsg.ReadByte();
                break;

            case 81: // MU_SicBo_Count
                mOD.EffortProperty1.SicBo_Count = vMsg.ReadUShort();
                break;

            case 82: // MU_SicBo_WinMoney
                mOD.EffortProperty1.SicBo_WinMoney = vMsg.ReadInt();
                break;

            case 83: // MU_SicBo_Special
                mOD.EffortProperty1.SicBo_Special = vMsg.ReadByte();
                break;

            case 84: // MU_SicBo_Leopard
                mOD.EffortProperty1.SicBo_Leopard = vMsg.ReadByte();
                break;

            case 85: // MU_SicBo_WinCount
                mOD.EffortProperty1.SicBo_WinCount = vMsg.ReadUShort();
                break;
        }

    }

    //更新成就達成狀況
    public void Update_EffortMark (ByteArrayBuffer vMsg, byte vKind) {
        // The payload is a type byte and then an achievement key. Type 0 sets a mark, and any
        // other type clears it.
        byte vType = vMsg.ReadByte ();
        ushort vCase = vMsg.ReadUShort ();

        // The achievement row gives the bit position (Effort_Mark), the display sequence and the
        // name.
        rAchievementData_Load vData = GameInfo.DataMgr.Data_Achievement.GetDataByKey (vCase);

        if (vType == 0) {
            switch (vKind) {
                // Kind 1 marks an achievement as reached and shows the achievement popup.
                case 1 :
                    Tools.Set_ArrayMark (ref mOD.Effort.EffortMarK, vData.Effort_Mark, 1);
                    GameInfo.UIMgr.OpenUI<rUI_AchiveMsg> (eUI.AchiveMsg, new rUI_AchiveMsg (vData.Effort_Sequence, vData.NAME));
                    break;

                case 2 :
                    // Kind 2 marks its reward as taken. The prize coroutine starts only if the
                    // user-info panel is open.
                    Tools.Set_ArrayMark (ref mOD.Effort.RewardMarK, vData.Effort_Mark, 1);
                    TUI_UserInfo vUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI (eUI.UserInfo);
                    if (vUI != null) {
                        GameInfo.CoroutineMgr.StartCoroutine (vUI.OAchievement.GetAchievementPrize (vData.Effort_Mark), null);
                    }
                    break;
            }
        } else {
            // Clearing uses the same kind split as setting. Any kind other than 1 or 2 changes
            // nothing.
            if (vKind == 1) {
                Tools.Set_ArrayMark (ref mOD.Effort.EffortMarK, vData.Effort_Mark, 0);
            }

            if (vKind == 2) {
                Tools.Set_ArrayMark (ref mOD.Effort.RewardMarK, vData.Effort_Mark, 0);
            }
        }
    }

    //更新道具
    public void Update_Obj (byte vKind, int vManID, int vObjID, int vNum) {
        // Updates addressed to another character ID are ignored before any change or log.
        if (mBase.ManID != vManID) {
            return;
        }

        switch (vKind) {
            case 1: // 加入道具
                Add_Obj (vObjID, vNum);
                break;

            case 2: // 刪除道具
                Del_Obj (vObjID, vNum);
                break;

            default:
                // An unrecognised kind changes nothing but is still followed by the summary log
                // below.
                GameInfo.DebugMsg("Update_Obj Err " + vKind);
                break;
        }

        GameInfo.DebugMsg(string.Format("Kind:{0} ManID:{1} ObjID:{2} Num:{3}", vKind, vManID, vObjID, vNum));
    }

    //更新限時道具
    public void Update_LimitedTimeObj (byte vKind, int vManID, ushort vObjID, byte vIndex, double vTime) {
        if (mBase.ManID != vManID) {
            return;
        }

        TUI_Base vUI = null;
        // Built before the switch but stored only by the insert case.
        rLimitedTimeItemAy vTem = new rLimitedTimeItemAy (vObjID, vTime);

        switch (vKind) {
            case 1: //插入
                // Insert writes directly at the given index.
                mBase.LimitedTimeItem[vIndex] = vTem;
                break;

            case 2: //刪除
                // Delete treats the index as one-based. For example, index 3 clears slot 2, and
                // only when slot 2 holds the same item ID. Index 0 is only logged.
                if (vIndex > 0) {
                    if (mBase.LimitedTimeItem[vIndex - 1].ID == vObjID) {
                        mBase.LimitedTimeItem[vIndex - 1] = new rLimitedTimeItemAy ();
                    }
                } else {
                    GameInfo.DebugMsg("RCV 2_21:Index Error");
                }
                break;
        }

        // The limited-item list in the item panel is reset after every call, including for kinds
        // other than 1 and 2.
        vUI = GameInfo.UIMgr.GetUI (eUI.Item);
        if (vUI != null) {
            ((TUI_Item)vUI).LimiteItemList.Reset ();
        }

        GameInfo.DebugMsg (string.Format("Kind:{0} ManID:{1} ObjID:{2} Index:{3} Time:{4}", vKind, vManID, vObjID, vIndex, vTime.ToDateTime()));
    }

    //更新等級検經驗
    public void Update_Level (int vLv, int vExp) {
        // The old values are kept only for the debug log.
        ushort vOldLv = this.LV;
        uint vOldExp = this.EXP;

        // Goes through the LV setter, so reaching level 6 can prompt phone authentication and the
        // top bar updates.
        this.LV = (ushort)vLv;
        this.EXP = (uint)vExp;

        // The difference is computed as int minus uint, which promotes to long. For example, old
        // 900 and new 1200 log 300, and a lower new value logs a negative number.
        GameInfo.DebugMsg (string.Format("Lv {0} -> {1} Exp {2}", vOldLv, vLv, vExp - vOldExp));
    }

    //看還有沒有檢查成就是否有達成的必要
    bool CheckEffortMark () {
        //抽獎的時候不能檢查
        TUI_Shop vUI = (TUI_Shop)GameInfo.UIMgr.GetUI (eUI.Shop);

        // Returns false only when the shop panel exists and is raffling. In every other case,
        // including a closed shop, the check is allowed.
        if (vUI != null) {
            if (vUI.IsRaffle) {
                return false;
            }
        }

        return true;
    }

    //看玩家是否可以show出us helloo的圖示跟SE
    public bool CheckCanShowMeMoney () {
        // Returns true for every call; no state is consulted.
        return true;
    }

    public string GetMONTHDayStr () {
        // Time_StringDay compares the stored month time with the server time. An empty result
        // falls back to the data string 45035.
        string vStr = Tools.Time_StringDay (mBase.MonthTime.ToDateTime (), GameInfo.GameMgr.ServerTime);

        if (vStr == string.Empty) {
            return Const_Common.GetDataString (45035); //"僅限本月"
        }

        return vStr;
    }

    public string GetMONTH_BDayStr () {
        // Same as GetMONTHDayStr, but reads the second month timestamp.
        string vStr = Tools.Time_StringDay (Base.MonthTime_B.ToDateTime (), GameInfo.GameMgr.ServerTime);

        if (vStr == string.Empty) {
            return Const_Common.GetDataString (45035);//"Only this month";//僅限本月
        }

        return vStr;
    }

    //取得各種時間的字串
    public string GetOnlineTimeStr (uint iOnlineTime) {
        // The input is treated as minutes. Days and hours are split off with integer division and
        // appear only when non-zero; minutes always appear.
        uint vMin = iOnlineTime;
        string vTempStr = string.Empty;
        // For example, 1565 minutes gives 1 day (1440), leaving 125. That gives 2 hours, leaving
        // 5. The result is 1 day, 2 hours, 5 minutes, each number followed by its data string. An
        // input of 0 yields just 0 minutes.
        uint vDay = vMin / 60 / 24;

        if (vDay > 0) {
            vMin -= (vDay * 60 * 24);
            vTempStr = vTempStr + vDay + Const_Common.GetDataString (45036); //Day
        }

        uint vHour = vMin / 60;

        if (vHour > 0) {
            vMin -= (vHour * 60);
            vTempStr = vTempStr + vHour + Const_Common.GetDataString (45037); //Hr
        }

        vTempStr = vTempStr + vMin + Const_Common.GetDataString (45038); //Min

        return vTempStr;
    }

    //設定使用者抽獎次數
    void SetGiftCount (int vGiftCount) {
        mGiftCount = vGiftCount;

        TUI_Lobby vUI = (TUI_Lobby)GameInfo.UIMgr.GetUI (eUI.Lobby);

        if (vUI != null) {
            // Only the lobby's info panel mirrors the count.
            vUI.Info.GifrCount = mGiftCount;
        }
    }

    void SetNickName (string vNickName) {
        mBase.NickName = vNickName;

        TUI_UserInfo vUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI (eUI.UserInfo);

        if (vUI != null) {
            vUI.Person.Name = mBase.NickName;
            // After a name arrives, the user-info panel no longer offers a name change.
            vUI.Person.IsCanChange = false;
        }

        TUI_Common vUI_Com = (TUI_Common)GameInfo.UIMgr.GetUI (eUI.Common);

        if (vUI_Com != null) {
            vUI_Com.Name = mBase.NickName;
        }
    }

    void SetFBID (string vFBID) {
        mBase.FBID = vFBID;
    }

    void SetGMoney (int vGMoney) {
        mBase.GMoney = vGMoney;

        // 如果在UI上取得UI_Common，要更新FG幣資料
        TUI_Common vUI = (TUI_Common)GameInfo.UIMgr.GetUI (eUI.Common);

        if (vUI != null) {
            // Mirrors the check in Update_Role: ShowGameKind 3 displays SMoney instead of the
            // value just set.
            if(this.ShowGameKind == 3) {
                vUI.Money = mBase.SMoney;
            }
            else {
                vUI.Money = mBase.GMoney;
            }
        }
    }

    void SetShowMoneyTime (double vShowMoneyTime) {
        mBase.ShowMoneyTime = vShowMoneyTime;

        DoExplosionCoin ();
    }

    void SetKeepLogInKind (byte vKeepLogInKind) {
        // The old kind is read before the write so a real change can be detected.
        byte tKind = mBase.KeepLogInKind;

        mBase.KeepLogInKind = vKeepLogInKind;

        // Closes the login-prize panel only when the kind actually changed. Re-sending the same
        // kind leaves the panel open.
        if (tKind != KeepLogInKind) {
            GameInfo.UIMgr.CloseUI (eUI.LoginPrize);
        }
    }

    void SetViewPoint (double vPoint) {
        mBase.ViewProduct = vPoint;
    }

    void SetShowMeMoneyCount (ushort vCount) {
        mOD.EffortProperty1.ShowMeMoneyCount = vCount;
        //成就有變數，就要檢查是否有成就達成
        GameInfo.AchievementMgr.CheckReachAchievement (0);
    }

    void SetBankruptCount (ushort vCount) {
        mOD.EffortProperty1.BankruptCount = vCount;
        //成就有變數，就要檢查是否有成就達成
        GameInfo.AchievementMgr.CheckReachAchievement (0);
    }

    void SetLuckHP (ushort vHp) {
        mBase.LuckHP = vHp;

        // Only the five listed machine kinds forward the value. Any other game kind just stores
        // it.
        switch (mGameKind) {
            case (int)eMachineKind.HEROSLOT:
                TUI_NewHeroSlot vUIiHero = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI (eUI.HeroSlot);
                vUIiHero.HeroSlot.LuckHp = vHp;
                break;

            case (int)eMachineKind.GIBOWSLOT:
                TUI_RaltalioSlot vUIRaltalio = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI (eUI.RaltalioSlot);
                vUIRaltalio.Slot.LuckHp = vHp;
                break;

            case (int)eMachineKind.FRUITSLOT:
                TUI_FruitSlot vUIFruit = (TUI_FruitSlot)GameInfo.UIMgr.GetUI (eUI.FruitSlot);
                vUIFruit.Slot.LuckHp = vHp;
                break;

            case (int)eMachineKind.OCEANSLOT:
                TUI_OceanSlot vUIOcean = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
                vUIOcean.Slot.LuckHp = vHp;
                break;

            case (int)eMachineKind.TSGIRLSLOT:
                TUI_TSGirlsSlot vUITSGirls = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                vUITSGirls.Slot.LuckHp = vHp;
                break;
        }
    }

    void SetLuckHPTime (double vTime) {
        mBase.LuckHPTime = vTime;
    }

    //幸運值
    void SetExtraLuckHp (ushort vExtraHp) {
        mBase.ExtraLuckHP = vExtraHp;
    }

    //設定道具ID
    void SetGetItemID (ushort vID) {
        mGetGiftItemID = vID;
    }

    // 設定顯示遊玩模式種類
    void SetGameKind(byte vKind)
    {
        mShowGameKind = vKind;

        TUI_Game vUI = (TUI_Game)GameInfo.UIMgr.GetUI (eUI.Game);

        // Without the game panel only the stored kind changes. The list refresh waits until
        // something rebuilds the panel.
        if (vUI == null) {
            return;
        }

        vUI.GameList.SetShowGameList(vKind);
    }

    /// <summary>
    /// The old level must still be in mBase when the comparison runs, so it happens before the
    /// store. For example, 5 to 7 triggers the phone-auth check, while 6 to 7 does not.
    /// </summary>
    void SetBaseLV(ushort vLV) {
        // 檢查等級是否為6(第一次升6等)
        if(mBase.LV < 6 && vLV >= 6) {
            // 沒有認證過, 進行詢問
            if (!Const_Common.CheckIsPhoneAuth()) {
                Const_Common.AskPhoneAuth();
            }
        }

        mBase.LV = vLV;

        TUI_Common vUI = (TUI_Common)GameInfo.UIMgr.GetUI (eUI.Common);

        if (vUI != null) {
            vUI.TopBar.LV = vLV;
        }
    }

///=================================================================

    //設定成就
    public void Set_OD_EffortMark (ushort vMark, byte vValue) {
        // Writes any value at the given mark position. Update_EffortMark uses the same helper with
        // 1 or 0.
        Tools.Set_ArrayMark (ref mOD.Effort.EffortMarK, vMark, vValue);
    }

    //取得使用者貼圖
    //頭貼不走DownLoad
    public IEnumerator SetUserIcon (UITexture vTex) {
        // Receives the loaded texture and is disposed after the panel's texture is set.
        TResObject vObject = new TResObject ();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        switch (GameInfo.RoleMgr.HeadID) {
            // Head ID 0 reads the picture table at key 0.
            case 0://自訂頭貼
                rEffortPic vData = GameInfo.DataMgr.Data_EffortPic.GetDataByKey ((int)GameInfo.RoleMgr.HeadID);
                yield return GameInfo.CoroutineMgr.StartCoroutine (GameInfo.DataMgr.LoadTexture (vPath, "Mat_Achievement", vData.Effort_Pic, vObject));
                break;

            case 1://FB頭貼
                // Head ID 1 loads nothing, and the texture below is left untouched.
                break;

            default:
                // Other head IDs are shifted down by one before lookup. For example, head ID 5
                // reads picture key 4.
                rEffortPic vData2 = GameInfo.DataMgr.Data_EffortPic.GetDataByKey (GameInfo.RoleMgr.HeadID - 1);//從ID1開始，0是自訂貼圖
                yield return GameInfo.CoroutineMgr.StartCoroutine (GameInfo.DataMgr.LoadTexture (vPath, "Mat_Achievement", vData2.Effort_Pic, vObject));
                break;
        }

        // Only head ID 1 leaves the target texture as it was.
        if (GameInfo.RoleMgr.HeadID != 1) { // FB頭貼不能做處理
            vTex.mainTexture = vObject.Obj as Texture;
        }


        vObject.Dispose ();
        vObject = null;
    }

    // 設定是否有限時活動顯示
    void SetActCycle(int vLimitedCycle) {
        mActLimitedCycle = vLimitedCycle;

        TUI_Base vUI = null;
        // Each panel is looked up separately, so either one can receive the cycle without the
        // other.
        vUI = GameInfo.UIMgr.GetUI (eUI.FlowerSlot);

        if (vUI != null) {
            ((TUI_FlowerSlot)vUI).SetActLimited(mActLimitedCycle);
        }


        vUI = GameInfo.UIMgr.GetUI(eUI.JokerSlot);

        if(vUI != null)
        {
            ((TUI_JokerSlot)vUI).SetActLimited(mActLimitedCycle);
        }
    }

    //取得下etEvel的EXP
    int GetNextLevelExp () {
        // Reads the EXP field of the next level's row, so the table must contain a row for LV + 1.
        return GameInfo.DataMgr.Data_Level.GetDataByKey (mBase.LV + 1).EXP;
    }

    //何處有空位
    int Find_ObjNullSpace () {
        // With no array, a one-slot array is created and slot 0 is returned.
        if (mBase.Item == null) {
            mBase.Item = new TManItem[1];
            return 0;
        }

        // Otherwise the first slot with ID 0 is reused.
        for (int i = 0; i < mBase.Item.Length; ++i) {
            if (mBase.Item[i].ID != 0) {
                continue;
            }

            return i;
        }

        // With every slot taken, the array grows by one and the new last index is returned. For
        // example, a full 3-slot array becomes 4 slots and index 3 is returned.
        Array.Resize (ref mBase.Item, mBase.Item.Length + 1);

        return mBase.Item.Length - 1;
    }

    //是否有此道具
    public int Find_Obj (int vObjID) {
        // Returns -1 when there is no array or no match, and otherwise the first matching index.
        // Passing 0 finds the first empty slot.
        if (mBase.Item == null) {
            return -1;
        }

        for (int i = 0; i < mBase.Item.Length; ++i) {
            if (mBase.Item[i].ID != vObjID) {
                continue;
            }

            return i;
        }

        return -1;
    }

    //增加道具
    void Add_Obj (int vObjID, int vNum) {
        TUI_Base vUI = null;

        // Phone tickets are never stored, and the item panel is not refreshed for them.
        if(vObjID == (int)eItem.PhoneTicket) { // 這項不要加入
            return;
        }

        int vIndex = Find_Obj (vObjID);

        // A new item takes a free or newly grown slot. An owned item has the amount added to its
        // existing count.
        if (vIndex == -1) {
            int vFindIndex = Find_ObjNullSpace ();
            // ID and count are narrowed to ushort when stored.
            mBase.Item[vFindIndex].ID = (ushort)vObjID;
            mBase.Item[vFindIndex].Num = (ushort)vNum;
        } else {
            mBase.Item [vIndex].Num += (ushort)vNum;
        }

        // The item panel's list is reset so it shows the new contents.
        vUI = GameInfo.UIMgr.GetUI (eUI.Item);

        if (vUI != null) {
            ((TUI_Item)vUI).ItemList.Reset ();
        }
    }

    //刪除道具
    void Del_Obj (int vObjID, int vNum) {
        TUI_Base vUI = null;

        // Phone tickets are skipped here too, since they are never added.
        if(vObjID == (int)eItem.PhoneTicket) { // 這項不用刪除
            return;
        }

        int vIndex = Find_Obj (vObjID);

        // Removing an item that is not held changes nothing, but the panel is still refreshed.
        if (vIndex != -1) {
            mBase.Item [vIndex].Num -= (ushort)vNum;

            // When the count reaches zero, ID and count are reset to 0. The slot is then reused by
            // Find_ObjNullSpace and counted by Get_ObjNum.
            if (mBase.Item [vIndex].Num <= 0) {
                mBase.Item[vIndex].ID = 0;
                mBase.Item[vIndex].Num = 0;
            }
        }

        vUI = GameInfo.UIMgr.GetUI (eUI.Item);

        if (vUI != null) {
            ((TUI_Item)vUI).ItemList.Reset ();
        }
    }

    //道具空的格數
    int Get_ObjNum () {
        // Returns 0 when no array exists yet.
        if (mBase.Item == null) {
            return 0;
        }

        int vNull = 0;

        for (int i = 0; i < mBase.Item.Length; ++i) {
            if (mBase.Item [i].ID == 0) {
                ++vNull;
            }
        }

        return vNull;
    }

    //送出看到錢
    public void Send_ShowMeTheMoney () {
        // Sends an empty payload; the group and command bytes alone identify the request.
        ByteArrayBuffer tB = new ByteArrayBuffer ();
        GameInfo.NetMgr.SendMessage ((byte)252, (byte)13, tB);
    }

    //送出領獎
    public void Send_GetMoney () {
        ByteArrayBuffer tB = new ByteArrayBuffer ();
        // Sends an empty request in the player-data group under the bankruptcy command.
        GameInfo.NetMgr.SendMessage ((byte)eMessageKind.GRP_PLAYER_DATA, (byte)GamePlayerData.REV_BANKRUPTCY, tB);
    }

    public void Send_GetPoint () {
        ByteArrayBuffer tB = new ByteArrayBuffer ();
        // Sends an empty request in the player-data group under the view-point command.
        GameInfo.NetMgr.SendMessage ((byte)eMessageKind.GRP_PLAYER_DATA, (byte)GamePlayerData.REV_VIEW_POINT, tB);
    }

    //更換頭貼
    public void Rcv_ChangeItem (byte vErr, byte vID) {
        TUI_Base vUI = null;
        //錯誤碼0，取消會有一個錯誤碼
        if (vErr == 0) {
            vUI = GameInfo.UIMgr.GetUI (eUI.Lobby);
            vUI = GameInfo.UIMgr.GetUI (eUI.UserInfo);

            // The user-info panel switches to its person view, reloads the symbol model with the
            // new ID and plays the change effect.
            if (vUI != null) {
                ((TUI_UserInfo)vUI).Button_Person (null);
                ((TUI_UserInfo)vUI).Person.Symbol.LoadModel (vID);
                ((TUI_UserInfo)vUI).Person.Symbol.SetLuckyEffect ("Effect_ChangeLucky", 6);
            }

            //更新大會內的AVATAR
            vUI = GameInfo.UIMgr.GetUI (eUI.HeroSlot);

            if (vUI != null) {
                ((TUI_NewHeroSlot)vUI).SymBol.LoadModel (vID);
            }

            vUI = GameInfo.UIMgr.GetUI (eUI.RaltalioSlot);

            if (vUI != null) {
                ((TUI_RaltalioSlot)vUI).Symbol.LoadModel (vID);
            }

            vUI = GameInfo.UIMgr.GetUI (eUI.FruitSlot);

            if (vUI != null) {
                ((TUI_FruitSlot)vUI).Symbol.LoadModel (vID);
            }
        }
    }

    //Money改變時產生錢幣爆漿特效
    void DoExplosionCoin () {
        // Without the game panel there is nowhere to attach the effect, so nothing is loaded.
        TUI_Base vUI = GameInfo.UIMgr.GetUI (eUI.Game);

        if (vUI == null) {
            return;
        }

        // Runs the effect for 6 seconds.
        GameInfo.CoroutineMgr.StartCoroutine (DoExplosionCoin (6, vUI), null);
    }

    // 噴出金幣特效
    IEnumerator DoExplosionCoin (float vTime, TUI_Base vUI) {
        TResObject vObj = new TResObject ();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";

        // Waits until the coin effect bundle has loaded into vObj.
        yield return GameInfo.CoroutineMgr.StartCoroutine (GameInfo.DataMgr.LoadBundle (vPath, "Effect_Coin", vObj, true));

        GameObject vObject = vObj.Obj as GameObject;

        if (vObject != null) {
            // The local values are saved because reparenting through the parent property keeps the
            // world position and alters the local values. They are restored after the move.
            Vector3 vPos = vObject.transform.localPosition;
            Vector3 vRot = vObject.transform.localEulerAngles;
            Vector3 vSca = vObject.transform.localScale;

            vObject.transform.parent = (Transform)vUI.Shell.Transform;
            vObject.transform.localPosition = vPos;
            vObject.transform.localEulerAngles = vRot;
            vObject.transform.localScale = vSca;
            // A sorting order of 1 draws the effect above default-ordered renderers.
            vObject.GetComponent<Renderer> ().sortingOrder = 1;

           // Destruction is scheduled for the full duration, while emission stops at the halfway
           // mark. With 6 seconds, emission stops at 3 and the object is removed at 6.
           UnityEngine.Object.Destroy(vObject, vTime);

            ParticleEmitter vEmit = vObject.GetComponent<ParticleEmitter> ();

            yield return new WaitForSeconds (vTime / 2);

            vEmit.emit = false;
        }

        // The loader object is disposed whether or not the effect loaded.
        vObj.Dispose ();
        vObj = null;
    }

    // 取得阿姨的名字
    public string GetMasterName()
    {
        return mMasterName;
    }

    // 設定阿姨的名字
    public void SetMasterName(int iPlayerID, string iName)
    {
        // The master ID and the name are stored together.
        mOD.MasterID = iPlayerID;
        mMasterName = iName;
    }

    // 清除阿姨的名字列表
    public void ClearKeeper()
    {
        // Empties the keeper list, so CheckIsKeeper returns false until names are added again.
        mKeeperName_List.Clear();
    }

    // 增加阿姨的名字
    public void AddKeeperName(int iPlayerID, string iName)
    {
        // Appends without checking for duplicates, so the same name can appear more than once.
        mKeeperName_List.Add(iName);
    }

    // 檢查阿姨是否已經被占用
    public bool CheckIsKeeper(string iName)
    {
        // Uses exact, case-sensitive string comparison and returns at the first match.
        for (int vI = 0; vI < mKeeperName_List.Count; ++vI)
        {
            if (iName == mKeeperName_List[vI])
            {
                return true;
            }
        }

        return false;
    }

    // 取得阿姨的名字(使用Index)
    public string GetKeeperName(int iIndex)
    {
        // An index at or past the end yields an empty string instead of an exception.
        if (iIndex >= mKeeperName_List.Count)
        {
            return string.Empty;
        }

        return mKeeperName_List[iIndex];
    }

    // 發生錯誤的話要顯示對話框(阿姨已有客人或...)
    public void ShowKeeperErrorMsgBox()
    {
        // Opens the one-button message with data string 45039.
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(45039), Const_Common.GetDataString(40001), null, false, 0.0f, null));
    }

    // 體育カード 儲存的資料
    public void ClearSportSaveData()
    {
        // The stored sport data is cleared only if some has been set, and the reference itself
        // stays.
        if(mSportSaveData != null)
        {
            mSportSaveData.Clear();
        }
    }

    // 玩家是否已被Reset過機檯
    void SetResetData(bool vSet)
    {
        // Only stores the flag; nothing else reacts.
        mResetData = vSet;
    }

    // 玩家登入時間
    void SetLoginTime(DateTime vTime)
    {
        mPlayerLoginTime = vTime;
    }

    // 手機認證時, 儲存的資料
    void SetPhoneData(rPhoneAuthData vData)
    {
        // The stored instance is created on first use and reused by later calls.
        if(mPhoneAuthData == null)
        {
            mPhoneAuthData = new rPhoneAuthData();
        }

        mPhoneAuthData.PhoneAuth = vData.PhoneAuth;
        mPhoneAuthData.PhoneNumber = vData.PhoneNumber;
    }

    // 取得手認證資訊
    public IEnumerator GetPhoneAuth()
    {
        TResObject vObject = new TResObject();

        // The hash input is the player ID, then the action name, then a fixed constant,
        // concatenated before hashing.
        string vHash = string.Format("{0}{1}{2}", GameInfo.RoleMgr.Base.PlayerID, "PhoneNum", "<PHONE_AUTH_HASH_SALT>");
        // The request carries the player ID, the same action name and the hashed check value to
        // the server address from GetWebServerIP.
        string vPath = string.Format(
            "http://{0}/DC_Slot/GetPlayerData.aspx?PlayerID={1}&Action={2}&Hash={3}",
            GameInfo.GameMgr.GetWebServerIP(),
            GameInfo.RoleMgr.Base.PlayerID,
            "PhoneNum",
            vHash.ToMD5());

        // Waits for the post to finish. vObject then holds either an error flag or the response
        // text.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));

        // 下載手機認證資料(成功)
        if(vObject.IsErr == false)
        {
            // The response text is deserialized into a result code and a result string.
            rPlayerPhoneAuth vData = Tools.DeserializeObject<rPlayerPhoneAuth>(vObject.Text);

            // Result 0 means success. The returned string is the phone number, and a non-empty
            // number marks the player as authenticated.
            if(vData.Result == 0)
            {
                rPhoneAuthData vPhoneData = new rPhoneAuthData();

                vPhoneData.PhoneNumber = vData.ResultString;

                if(vData.ResultString != string.Empty)
                { 
                    vPhoneData.PhoneAuth = true;
                }
                else
                {
                    vPhoneData.PhoneAuth = false;
                }

                // Assigned through the property, so the fields are copied into the manager's own
                // instance.
                GameInfo.RoleMgr.PhoneAuth = vPhoneData;
                Debug.Log(vData.ResultString);
            }
            else
            {
                // A non-zero result is only logged, and the stored phone data stays as it was.
                Debug.Log(vData.Result);
            }

            // The user-info panel rechecks its phone state after any response that arrived without
            // a transport error, including a non-zero result.
            TUI_UserInfo tUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);

            if (tUI != null) {
                tUI.Person.CheckPhoneAuth ();
            }
        }

        // The loader object is disposed after the response has been handled.
        vObject.Dispose();
        vObject = null;
    }
}
