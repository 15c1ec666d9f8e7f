/*
 * Defines value-type payloads that describe UI windows and carry the data handed to them. rUI_Base
 * ties an eUI id to a name, a System.Type, a camera, a depth and a rank, and rUI_Stack pairs an
 * eUI with any object. Each remaining struct bundles the titles, text, numbers and OnUIClickEvent
 * callbacks that one kind of window takes. Every constructor only copies its arguments into
 * fields, except rUI_BoardGameData, which also fills fixed bet limits. Assigning or passing one of
 * these copies its fields, but callback and array fields still point at the same delegates and
 * arrays.
 */
using System;
using UnityEngine;
using LanmeLor.SocketTool;

public struct rUI_Base
{
    public eUI UI;
    public string Name;
    public Type Type;
    public eCamera Camera;
    public int Depth;
    public int Rank;

    /// <summary>
    /// Under C# rules before version 11, a struct constructor must assign every field, so adding a
    /// field to any struct here means also assigning it in that struct's constructor.
    /// </summary>
    public rUI_Base(eUI vUI, string vName, Type vType, eCamera vCamera, int vDepth, int vRank)
    {
        UI = vUI;
        Name = vName;
        Type = vType;
        Camera = vCamera;
        Depth = vDepth;
        Rank = vRank;
    }
}

public struct rUI_Stack
{
    public eUI UI;
    /// <summary>
    /// A struct stored here is boxed. Reading it back needs a cast to that exact type, or an
    /// InvalidCastException is thrown, and the cast yields a separate copy, so changing it leaves
    /// the boxed value unchanged.
    /// </summary>
    public object Value;

    public rUI_Stack(eUI vUI, object vValue)
    {
        UI = vUI;
        Value = vValue;
    }
}

public struct rUI_Msg
{
    public string Title;
    public string Text;
    public LogEvent Log;

    /// <summary>
    /// Log defaults to null, so a message can be built from a title and text alone.
    /// </summary>
    public rUI_Msg(string vTitle, string vText, LogEvent vLog = null)
    {
        Title = vTitle;
        Text = vText;
        Log = vLog;
    }
}

public struct rUI_BubbleUpMsg
{
    public string Text;
    public float Scale;

    /// <summary>
    /// Scale is 1 only when this constructor runs; new rUI_BubbleUpMsg() or default gives Scale 0
    /// and Text null.
    /// </summary>
    public rUI_BubbleUpMsg(string vText, float vScale = 1)
    {
        Text = vText;
        Scale = vScale;
    }
}

public struct rUI_BubbleUp
{
    public string Text;
    public float Scale;
    public EVT_Update CallBack;

    /// <summary>
    /// Has the same two fields as rUI_BubbleUpMsg plus an EVT_Update callback that defaults to
    /// null.
    /// </summary>
    public rUI_BubbleUp(string vText, float vScale = 1, EVT_Update vCallBack = null)
    {
        Text = vText;
        Scale = vScale;
        CallBack = vCallBack;
    }
}

public struct rUI_TopMsg
{
    public string Title;
    public string Text;

    public rUI_TopMsg(string vTitle, string vText)
    {
        Title = vTitle;
        Text = vText;
    }
}

public struct rUI_AchiveMsg
{
    public int Index;
    public string Value;

    public rUI_AchiveMsg(int vIndex, string vValue)
    {
        Index = vIndex;
        Value = vValue;
    }
}

public struct rUI_Select
{
    public int GameType;
    public bool IsActivity;         // 是否開放
    public ushort RegID;
    public string Content;
    public int CoinRate;        // 金幣儲值比例
    public int SmallMoney;      // 最小金額

    /// <summary>
    /// RegID is a ushort, so values above 65535 do not fit; CoinRate and SmallMoney default to 0
    /// when omitted.
    /// </summary>
    public rUI_Select(int vGameType, bool vIsActivity, ushort vRegID, string vContent = "", int vCoinRate = 0, int vSmallMoney = 0)
    {
        GameType = vGameType;
        IsActivity = vIsActivity;
        RegID = vRegID;
        Content = vContent;
        CoinRate = vCoinRate;
        SmallMoney = vSmallMoney;
    }
}

public struct rUI_TableSelect
{
    public int GameType;
    public string Content;
    public int SmallMoney;      // 最小金額

    /// <summary>
    /// Carries the GameType, Content and SmallMoney of rUI_Select, without its activity flag, RegID
    /// or CoinRate.
    /// </summary>
    public rUI_TableSelect(int vGameType, string vContent = "", int vSmallMoney = 0)
    {
        GameType = vGameType;
        Content = vContent;
        SmallMoney = vSmallMoney;
    }
}

public struct rUI_Download
{
    public string Title;
    public string Text;
    public eResData GameKind;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;

    /// <summary>
    /// rUI_Download and rUI_Remove have the same five fields in the same order but are distinct
    /// types, so one cannot be passed where the other is expected.
    /// </summary>
    public rUI_Download(string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        Title = vTitle;
        Text = vText;
        GameKind = vGameKind;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
    }
}

public struct rUI_Remove
{
    public string Title;
    public string Text;
    public eResData GameKind;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;

    public rUI_Remove(string vTitle, string vText, eResData vGameKind, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        Title = vTitle;
        Text = vText;
        GameKind = vGameKind;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
    }
}

public struct rUI_HaveBtnMsg
{
    public string Title;
    public string Text;
    public int Value;

    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;

    public string ConfirmTitle;
    public string CancelTitle;

    /// <summary>
    /// 視窗上面有小叉叉,讓玩家直接關閉視窗
    /// </summary>
    public bool ExitBtn;

    /// <summary>
    /// 自動關閉視窗
    /// </summary>
    public float fCloseTime;
    public OnUIClickEvent CloseEvent;

    /// <summary>
    /// Only the first five arguments are required. The two button titles default to empty strings,
    /// ExitBtn to false, fCloseTime to 0f and CloseEvent to null.
    /// </summary>
    public rUI_HaveBtnMsg(string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, string vConfirmTitle = "", string vCancelTitle = "", bool vExitBtn = false, float vfCloseTime = 0f, OnUIClickEvent vCloseEvent = null)
    {
        Title = vTitle;
        Text = vText;
        Value = vValue;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
        ConfirmTitle = vConfirmTitle;
        CancelTitle = vCancelTitle;
        ExitBtn = vExitBtn;

        this.fCloseTime = vfCloseTime;
        this.CloseEvent = vCloseEvent;
    }
}

public struct rUI_ThreeBtnMsg
{
    public string Title;
    public string Text;
    public int Value;

    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Confirm2;
    public OnUIClickEvent BTN_Cancel;

    public string ConfirmTitle;
    public string ConfirmTitle2;
    public string CancelTitle;

    /// <summary>
    /// 視窗上面有小叉叉,讓玩家直接關閉視窗
    /// </summary>
    public bool ExitBtn;

    /// <summary>
    /// Adds a second confirm callback and title, but unlike rUI_HaveBtnMsg it has no fCloseTime or
    /// CloseEvent.
    /// </summary>
    public rUI_ThreeBtnMsg(string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Confirm2, OnUIClickEvent vBTN_Cancel, string vConfirmTitle = "", string vConfirmTitle2 = "", string vCancelTitle = "", bool vExitBtn = false)
    {
        Title = vTitle;
        Text = vText;
        Value = vValue;
        BTN_Confirm = vBTN_Confirm;
        BTN_Confirm2 = vBTN_Confirm2;
        BTN_Cancel = vBTN_Cancel;
        ConfirmTitle = vConfirmTitle;
        ConfirmTitle2 = vConfirmTitle2;
        CancelTitle = vCancelTitle;
        ExitBtn = vExitBtn;
    }
}
public struct rUI_QuitTip
{
    public string Title;
    public string Text;

    public OnUIClickEvent BTN_Confirm;   // 確定
    public OnUIClickEvent BTN_Cancel;    // 回遊戲
    public OnUIClickEvent BTN_Back;      // 離開遊戲

    /// <summary>
    /// BTN_Back is the only optional callback; the confirm and cancel callbacks must be passed,
    /// even if as null.
    /// </summary>
    public rUI_QuitTip(string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Back = null)
    {
        Title = vTitle;
        Text = vText;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
        BTN_Back = vBTN_Back;
    }
}

public struct rUI_UseItem
{
    public string Icon;
    public string Name;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;

    public rUI_UseItem(string vIcon, string vName, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        Icon = vIcon;
        Name = vName;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
    }
}

public struct rUI_Purchase
{
    public string Title;
    public string Text;
    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;

    public rUI_Purchase(string vTitle, string vText, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel)
    {
        Title = vTitle;
        Text = vText;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
    }
}

public struct rUI_Achievement
{
    public string Title;
    public int MainNum;
    public int SubNum;

    public rUI_Achievement(string vTitle, int vMainNum, int vSubNum)
    {
        Title = vTitle;
        MainNum = vMainNum;
        SubNum = vSubNum;
    }
}
public struct rUI_Shop
{
    public int ShopKind;
    public int ShopNum;

    public rUI_Shop(int vShopKind, int vShopNum = 0)
    {
        ShopKind = vShopKind;
        ShopNum = vShopNum;
    }
}
public struct rUI_MyCardList
{
    public byte Kind;

    public rUI_MyCardList(byte vKind)
    {
        Kind = vKind;
    }
}

/// <summary>
/// rUI_MyCardList and this struct each wrap a single byte Kind but are separate types, so a value
/// of one cannot stand in for the other.
/// </summary>
public struct rUI_OpenWithKind
{
    /// <summary>
    /// 連線視窗種類
    /// </summary>
    public byte Kind;

    public rUI_OpenWithKind(byte vKind)
    {
        Kind = vKind;
    }
}

// 歡迎
public struct rUI_WelcomeMsg
{
    public string Title;
    public string Text;
    public OnUIClickEvent BTN_Confirm;

    public rUI_WelcomeMsg(string vTitle, string vText, OnUIClickEvent vBTN_Confirm)
    {
        Title = vTitle;
        Text = vText;
        BTN_Confirm = vBTN_Confirm;
    }
}

// 多功能窗口(公告用)
public struct rUI_OneBtnMsg
{
    public string Title;
    public string Text;
    /// <summary>
    /// 按鈕文字
    /// </summary>
    public string ButtnText;
    public OnUIClickEvent BTN_Confirm;
    public bool IsShowClose;
    /// <summary>
    /// 自動關閉視窗
    /// </summary>
    public float fCloseTime;
    public OnUIClickEvent CloseEvent;

    /// <summary>
    /// Unlike ExitBtn in the other message structs, IsShowClose defaults to true when left out, but
    /// default(rUI_OneBtnMsg) still gives false.
    /// </summary>
    public rUI_OneBtnMsg(string vTitle, string vText, string vButtonText, OnUIClickEvent vBTN_Confirm, bool vIsShowClose = true, float vfCloseTime = 0f, OnUIClickEvent vCloseEvent = null)
    {
        Title = vTitle;
        Text = vText;
        ButtnText = vButtonText;
        BTN_Confirm = vBTN_Confirm;
        IsShowClose = vIsShowClose;

        this.fCloseTime = vfCloseTime;
        this.CloseEvent = vCloseEvent;
    }
}

public struct rUI_SlotSetting
{
    public string Text;
    public OnUIClickEvent BTN_SlotIntroduce;
    public OnUIClickEvent BTN_Info;
    public OnUIClickEvent BTN_Close;
    public bool RedPoint;

    /// <summary>
    /// The constructor takes vBTN_Info before vBTN_SlotIntroduce, the reverse of the field order,
    /// so positional callers pass the info handler second and the introduce handler third.
    /// </summary>
    public rUI_SlotSetting(string vText, OnUIClickEvent vBTN_Info, OnUIClickEvent vBTN_SlotIntroduce, OnUIClickEvent vBTN_Close, bool vRedPoint = false)
    {
        Text = vText;
        BTN_SlotIntroduce = vBTN_SlotIntroduce;
        BTN_Info = vBTN_Info;
        BTN_Close = vBTN_Close;
        RedPoint = vRedPoint;
    }
}

// 遊戲娛樂場結算視窗
public struct rUI_SlotClearing
{
    public eUI UI;
    public byte Kind;           // 遊戲內容 0：BonusGame 1：投注內容
    public int Exp;             // 獲得經驗值
    public int PreMoney;        // 原投注金額
    public int AddMoney;        // 贏得獎金
    public int ObjMoney;        // 最後結算金額
    public double ViewProduct;  //顯示彩金池
    public double KeepStartTime;  // 剩餘可玩局數(開始)
    public double KeepEndTime;    // 剩餘可玩局數(結束)

    public OnUIClickEvent BTN_Confirm;

    /// <summary>
    /// All ten arguments are required in the order listed; the pool and the two keep values are
    /// doubles, while the money and experience values are int.
    /// </summary>
    public rUI_SlotClearing(eUI vUI, byte vKind, int vExp, int vPreMoney, int vAddMoney, int vObjMoney, double vViewProduct,double vKeepStartTime, double vKeepEndTime, OnUIClickEvent vBTN_Confirm)
    {
        UI = vUI;
        Kind = vKind;
        Exp = vExp;
        PreMoney = vPreMoney;
        AddMoney = vAddMoney;
        ObjMoney = vObjMoney;
        ViewProduct = vViewProduct;   //(娛樂場彩金池)
        KeepStartTime = vKeepStartTime;  //剩餘可玩局數(開始)
        KeepEndTime = vKeepEndTime;      //剩餘可玩局數(結束)

        BTN_Confirm = vBTN_Confirm;
    }
}

// 遊戲娛樂場資訊視窗
public struct rUI_SlotDataInfo
{    
    public int GameType;
    public OnUIClickEvent BTN_Close;
    public string Num;

    /// <summary>
    /// vNum defaults to an empty string, but new rUI_SlotDataInfo() bypasses this constructor and
    /// leaves Num null.
    /// </summary>
    public rUI_SlotDataInfo(int vGameType, OnUIClickEvent vBTN_Close, string vNum = "")
    {        
        GameType = vGameType;
        BTN_Close = vBTN_Close;
        Num = vNum;
    }
}

public struct rUI_ItemList
{
    public string Title;
    public TManItem[] ItemData;

    /// <summary>
    /// Because every parameter is optional, new rUI_ItemList() still calls the struct's implicit
    /// parameterless constructor, not this one, so Title is null rather than an empty string. Only
    /// a call with at least one argument, such as new rUI_ItemList("x"), runs this body.
    /// </summary>
    public rUI_ItemList(string vTitle = "", TManItem[] vItemData = null)
    {
        Title = vTitle;
        ItemData = vItemData;
    }
}

public struct rUI_GetAchPrize
{
    public ushort AchID;
    /// <summary>
    /// Both are unsigned, so they cannot hold negatives, and an unchecked subtraction that would
    /// drop below 0 wraps to a large value instead.
    /// </summary>
    public uint NowValue;
    public uint TotalValue;

    public rAchievement_Prize[] Prize;

    public bool IsEffect;

    /// <summary>
    /// new rUI_GetAchPrize() skips this constructor, but its defaults are all zero, null or false,
    /// so leaving out every argument gives the same values either way.
    /// </summary>
    public rUI_GetAchPrize(ushort vAchID = 0, uint vNowValue = 0, uint vTotalValue = 0, rAchievement_Prize[] vPrize = null, bool vIsEffect = false)
    {
        AchID = vAchID;
        NowValue = vNowValue;
        TotalValue = vTotalValue;
        Prize = vPrize;

        IsEffect = vIsEffect;
    }
}

public struct rUI_ChangeName
{
    public string Title;
    public string GameName;
    public OnUIClickEvent BTN_Confirm;

    /// <summary>
    /// Here the no-argument form does differ: new rUI_ChangeName() leaves Title and GameName null,
    /// while new rUI_ChangeName("t") sets GameName to an empty string.
    /// </summary>
    public rUI_ChangeName(string vTitle = "", string vGameName = "", OnUIClickEvent vBTN_Confirm = null)
    {
        Title = vTitle;
        GameName = vGameName;
        BTN_Confirm = vBTN_Confirm;
    }
}

// 觀戰
public struct rUI_Watch
{
    public int PlayerID;
    public string Name;

    public OnUIClickEvent BTN_Watch;
    public OnUIClickEvent BTN_Talk;
    public OnUIClickEvent BTN_Add;
    public OnUIClickEvent BTN_Transfer;

    public rUI_Watch(int vPlayerID, string vName, OnUIClickEvent vBTN_Watch, OnUIClickEvent vBTN_Talk, OnUIClickEvent vBTN_Add, OnUIClickEvent vBTN_Transfer)
    {
        PlayerID = vPlayerID;
        Name = vName;

        BTN_Watch = vBTN_Watch;
        BTN_Talk = vBTN_Talk;
        BTN_Add = vBTN_Add;
        BTN_Transfer = vBTN_Transfer;
    }
}

// 棋牌類資料
public struct rUI_BoardGameData
{
    public byte TableID;
    public byte SeatIdx;
    /// <summary>
    /// 最小下注值
    /// </summary>
    public int MinBetCoin;
    /// <summary>
    /// 最大下注值
    /// </summary>
    public int MaxBetCoin;
    /// <summary>
    /// 金幣量限制的最大下注值
    /// </summary>
    public int LimitMaxBet;

    /// <summary>
    /// Only the table and seat come from the caller, and MinBetCoin starts at 100, MaxBetCoin at
    /// 1000 and LimitMaxBet at 10000. default(rUI_BoardGameData) sets all three to 0 instead.
    /// </summary>
    public rUI_BoardGameData(byte vTableID, byte vSeatIdx)
    {
        TableID = vTableID;
        SeatIdx = vSeatIdx;
        MinBetCoin = 100;
        MaxBetCoin = 1000;
        LimitMaxBet = 10000;
    }
}

public struct rUI_BoardGameClearing
{
    public eUI UI;
    public int Exp;
    /// <summary>
    /// 投注金額
    /// </summary>
    public int JoinMoney;
    /// <summary>
    /// 后金額
    /// </summary>
    public int AfterMoney;
    public OnUIClickEvent BTN_Confirm;

    public rUI_BoardGameClearing(eUI vUI, int vExp, int vJoinMoney, int vAfterMoney,OnUIClickEvent vBTN_Confirm)
    {
        UI = vUI;
        Exp = vExp;
        JoinMoney = vJoinMoney;
        AfterMoney = vAfterMoney;
        BTN_Confirm = vBTN_Confirm;
    }
}

// jsonnet 的遊戲資料列表物件用
public struct rUI_Item
{
    public int GameKind;        // 遊戲編號
    public bool IsActivity;     // 遊戲是否開啟
    /// <summary>
    /// GameRate is a ushort, so it holds 0 to 65535.
    /// </summary>
    public ushort GameRate;     // 遊戲倍率

    public rUI_Item(int vGameKind, bool vIsActivity, ushort vGameRate)
    {
        GameKind = vGameKind;
        IsActivity = vIsActivity;
        GameRate = vGameRate;
    }
}

public struct rUI_GetLucky
{
    public rAchievement_Prize[] Prize;

    /// <summary>
    /// new rUI_GetLucky() bypasses this constructor, and both forms leave Prize null.
    /// </summary>
    public rUI_GetLucky(rAchievement_Prize[] vPrize = null)
    {
        Prize = vPrize;
    }
}

public struct rUI_SlotAutoStop
{
    public int GameType;

    public rUI_SlotAutoStop(int vGameType)
    {
        GameType = vGameType;
    }
}

public struct rUI_AbandonGame
{
    public int Index;
    public string GameOne;
    public string GameSec;

    public OnUIClickEvent BTN_GameChoice;
    public OnUIClickEvent BTN_Confirm;

    public rUI_AbandonGame(int vIndex, string vGameOne, string vGameSec, OnUIClickEvent vBTN_GameChoice, OnUIClickEvent vBTN_Confirm)
    {
        Index = vIndex;
        GameOne = vGameOne;
        GameSec = vGameSec;
        BTN_GameChoice = vBTN_GameChoice;
        BTN_Confirm = vBTN_Confirm;
    }
}

public struct rUI_GameSetting
{
    /// <summary>
    /// 遊戲類別
    /// </summary>
    public int Kind;
    /// <summary>
    /// 遊戲編號
    /// </summary>
    public int Num;

    public rUI_GameSetting(int vKind, int vNum)
    {
        Kind = vKind;
        Num = vNum;
    }
}

public struct rUI_BuyMsg
{
    public string Title;
    public string Text;
    public int Value;

    public OnUIClickEvent BTN_Confirm;
    public OnUIClickEvent BTN_Cancel;
    public OnUIClickEvent BTN_Record;

    public string ConfirmTitle;
    public string CancelTitle;
    public string RecordTitle;

    /// <summary>
    /// 視窗上面有小叉叉,讓玩家直接關閉視窗
    /// </summary>
    public bool ExitBtn;

    /// <summary>
    /// Unlike rUI_HaveBtnMsg, all three button titles are required here, and only ExitBtn is
    /// optional, defaulting to false.
    /// </summary>
    public rUI_BuyMsg(string vTitle, string vText, int vValue, OnUIClickEvent vBTN_Confirm, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Record, string vConfirmTitle, string vCancelTitle,string vRecordTitle, bool vExitBtn = false)
    {
        Title = vTitle;
        Text = vText;
        Value = vValue;
        BTN_Confirm = vBTN_Confirm;
        BTN_Cancel = vBTN_Cancel;
        BTN_Record = vBTN_Record;
        ConfirmTitle = vConfirmTitle;
        CancelTitle = vCancelTitle;
        RecordTitle = vRecordTitle;
        ExitBtn = vExitBtn;
    }
}

public struct rUI_Roule 
{
    public ushort ObjID;
    public ushort GiftID;
    public int Quantity;

    /// <summary>
    /// ObjID and GiftID are ushort, 0 to 65535, while Quantity is a signed int.
    /// </summary>
    public rUI_Roule(ushort vObjID,ushort vGiftID,int vQuantity)
    {
        ObjID = vObjID;
        GiftID = vGiftID;
        Quantity = vQuantity;
    }

}

public struct rUI_IndPayData
{
    public string AuthCode;

    /// <summary>
    /// Copies the given string as it is, with no check or change.
    /// </summary>
    public rUI_IndPayData(string vAuthCode)
    {
        AuthCode = vAuthCode;
    }
}
