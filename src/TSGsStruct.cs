/*
 * Holds the data shapes and constants for a fifteen-wheel slot game. rTSGsLottery carries a rate
 * and a fifteen-byte board, and rTSGsYube holds pool and bonus counters that TTSInfo creates with
 * itself. Const_TSGs gathers the state, direction, wheel, picture-kind, path and text constants,
 * plus the SlotStage enum that names each step of a spin.
 */
using UnityEngine;
using System;


//*** 吞食美女 遊戲結構 ***

public struct rTSGsLottery
{
    public int Rate;        //比倍率
    public byte[] Lottery;  //牌面

    /// <summary>
    /// C# structs before version 10 cannot declare a parameterless constructor, so the bool
    /// argument only provides a constructor that allocates Lottery, and its value is ignored.
    /// default(rTSGsLottery) or new rTSGsLottery() leaves Lottery null.
    /// </summary>
    public rTSGsLottery(bool aBool)
    {
        Rate = 0;
        // Fifteen entries, the same count as Const_TSGs.MaxWheels.
        Lottery = new byte[15];
        
    }
}

public class rTSGsYube
{
    public int TotalCycle;    //轉運水池上限
    public int Cycle;         //轉運水池目前值
    public int Bonus1;        //高額彩金1
    public int Bonus2;        //高額彩金2

    public rTSGsYube()
    {
        
    }
    
}
/// <summary>
/// 吞食美女 Info資料
/// </summary>
public class TTSInfo : TBaseInfo
{
    public rTSGsYube Yube;       //紅利反轉池

    public TTSInfo()
    {
        // Allocated here so Yube is not null right after construction; its counters all start at
        // 0.
        Yube = new rTSGsYube();
    }
}

/// <summary>
/// 吞食美女的常數
/// </summary>
public static class Const_TSGs
{
    //遊戲狀態
    public const byte NormalGame = 1;
    public const byte DropGame = 2;
    public const byte CutGame = 3;

    //方向
    public const byte Dir_Left = 1;
    public const byte Dir_Right = 2;



    public const byte MaxWheels = 15; //輪子數量
    public const byte MaxWheelKind = 10; //輪子種類
    public const byte MaxWheelMats = 11; //輪子排列方式

    public const int MaxLine = 9;
    public const int SingleMoney = 1;

    //牌面圖
    public const int TS_PicKind_Chunhua = 1;
    public const int TS_PicKind_Yueying = 2;
    public const int TS_PicKind_Dolphin = 3;
    public const int TS_PicKind_ChenMi = 4;
    public const int TS_PicKind_ShangXiang = 5;
    public const int TS_PicKind_BigJoe = 6;
    public const int TS_PicKind_Missy = 7;
    public const int TS_PicKind_DiaoChan = 8;
    public const int TS_PicKind_Bonus = 9;
    /// <summary>
    /// TS_PicKind values run from 1 to 10 with no 0, and GetPrizeName below keeps an empty slot at
    /// index 0.
    /// </summary>
    public const int TS_PicKind_Wild = 10;

    //Path
    public const string Path_ItemSlot = "Item_TsSlot/";
    public const string Path_PanelSlot = "Panel_TsSlot/";
    /// <summary>
    /// Begins with the same text as Path_PanelSlot, so renaming that folder means editing both
    /// constants.
    /// </summary>
    public const string Path_PlTS_Info = "Panel_TsSlot/InfoContainer/";
    public const string Path_Wheels = "UI_TS01/Item_TS/whell/whell_01h_";


    //String
    public static string[] GetPrizeName = new string[10]
    {
        string.Empty ,
        "50458" ,        //張春華全盤
	    "50459" ,         //黃月英全盤
	    "50460" ,         //甄宓全盤
	    "50461" ,         //蔡文姬全盤
	    "50462" ,         //孫尚香全盤
	    "50463" ,         //大喬全盤
	    "50464" ,         //小喬全盤
        "50465" ,         //貂蟬全盤
        "50466" ,         //吞食美女機台彩金
    };

    public const string Str001 = "N";
    public const string Str002 = "";
    public const string Str003 = "Not Enter Slot";
    /// <summary>
    /// Two line breaks and the bracketed color code [FFFF00] come ahead of the visible text.
    /// </summary>
    public const string Str004 = "\n\n[FFFF00]金幣可兌換代幣不足";
    public const string Str005 = "商城";
    public const string Str006 = "請先停止自動轉";
    public const string Str007 = "停止運轉才可離開";
    public const string Str008 = "張春華全盤";
    public const string Str009 = "黃月英全盤";
    public const string Str010 = "甄宓全盤";
    public const string Str011 = "蔡文姬全盤";
    public const string Str012 = "孫尚香全盤";
    public const string Str013 = "大喬全盤";
    public const string Str014 = "小喬全盤";
    public const string Str015 = "貂蟬全盤";
    public const string Str016 = "Bonus 1";
    public const string Str017 = "Bonus 2";
    public const string Str018 = "吞食美女機台彩金";

    public enum SlotStage
    {
        /// <summary>
        /// Only None gets an explicit value and the rest count up from it, so IDLE is 1, START 2,
        /// Link 7, END 12 and DelayByAnim 15. Inserting a member shifts every later value, which
        /// matters wherever a stage is stored or compared as a number.
        /// </summary>
        None = 0,
        IDLE,
        START,         //下注後第一次 先觸發Start Tween ＋ 進行第一次轉動 + 停掉結果
        WaitStart,     //等待 開始前的Tween
        WaitStop,      //等待 停止中的Tween
        Stop,          //下次開始可轉動 停掉結果
        GOAL,          //顯示中獎

        Link ,         //啟動骰子遊戲

        BS1_Start,     //Bonus1 開始 (進入SlotGame)
        BS1_Hit,       //Dice顯示中獎 (進入BS2)

        BS2_Start,     //Bonus2 Start (使用帳號金額，搖出骰子)
        BS2_Result,    //Bonus2 Hit     (骰子停止)

        END,           //結束 (回到起始畫面+已取得獎金)

        Keep,          //表演掛念中
        DelayByTime,   //單純依靠時間延遲
        DelayByAnim,   //播放完一定時間
    }
}
