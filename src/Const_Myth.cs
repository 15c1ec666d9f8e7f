/*
 * Holds the Myth slot game's constants: reel and player counts, prize kind numbers, boss kinds,
 * animation timings, fly-to positions, material and picture names, and server error codes. Several
 * arrays are sized by these counts: WheelMatName holds MAX_Mat_WHEEL names, Self_FlyToBoss holds
 * MAX_WHEEL points and Other_FlyToBoss holds MAX_PLAYER points. PrizePICName holds one entry for
 * each P_ value from 0 to 11. SectionState gives two sets of names to the same values.
 */
using UnityEngine;

public static class Const_Myth
{
    // 常數
    public const int MAX_WHEEL      = 9;    //轉輪數

    /// <summary>
    /// Equals the length of WheelMatName (11).
    /// </summary>
    public const int MAX_Mat_WHEEL  = 11;

    public const int MAX_PLAYER   = 6;     //玩家的數量

    public const int MIN_BET_MONEY = 200;//最低下注量

    public static string[] WheelMatName = 
    {
        "Myth_W_01",
        "Myth_W_02",
        "Myth_W_03",
        "Myth_W_04",
        "Myth_W_05",
        "Myth_W_06",
        "Myth_W_07",
        "Myth_W_08",
        "Myth_W_09",
        "Myth_W_10",
        "Myth_W_11",
    };

    /// <summary>
    /// P_ values index PrizePICName directly: P_None (0) gets the empty entry and P_Temple (11)
    /// gets the last one.
    /// </summary>
    public const int P_None         = 0;
    public const int P_Pottery      = 1;
    public const int P_Scepter      = 2;
    public const int P_Pegasus      = 3;
    public const int P_PB           = 4;
    public const int P_Venus        = 5;
    public const int P_TS           = 6;
    public const int P_Zeus         = 7;
    public const int P_Athena       = 8;
    public const int P_Apollo       = 9;
    public const int P_FreeGame     = 10;
    public const int P_Temple       = 11;

    public enum PrizeState
    {
        EP_None = 0,        // 中獎標示
        EP_FireLight,       // 火焰閃爍
        EP_ShowBall,
        EP_FlyBall,         // 飛行球
        EP_HideBall,
        EP_JumpNum,         // 跳分數
        EP_ShowFree,        // 顯示自由遊戲
        EP_FreeGameWord
    }

    public enum SlotStage
    {
        ESLOT_IDLE              = 0, //靜止
        ESLOT_START             = 1, //接收CB開始，發送OB開始轉動
        ESLOT_RUNNING           = 2, //接收OB開始轉動Ok
        ESLOT_GOAL              = 3, //Timer時間到，發送OB結束
        ESLOT_TOTAL             = 4, //接收CB Result，開始執行結果檔表演
        ESLOT_END               = 5, //結果表演結束
    }

    /// <summary>
    /// ESS_Disable shares 0 with ESS_None, ESS_Init shares 1 with ESS_StartSend, ESS_Ready shares 2
    /// with ESS_StartRecv, and ESS_Stop shares 3 with ESS_StopSend. ToString may return either name
    /// for a shared value, and a switch cannot list both names of one value as cases. Value 4 is
    /// named only ESS_StopRecv.
    /// </summary>
    public enum SectionState
    {
        ESS_None = 0,
        ESS_StartSend,
        ESS_StartRecv,
        ESS_StopSend,
        ESS_StopRecv,

        // A reel's stages (OMythWheel.WheelStage), numbered as OHulaWheel's: 0 at rest, 1 to 5 may
        // be cut short by a quick stop (OMythSlot.SetForcedStop), 1 starts a spin.
        ESS_Disable = 0,
        ESS_Init = 1,
        ESS_Ready = 2,
        ESS_Stop = 3,
        ESS_ReadyStop = 5,
        ESS_Stopping = 6,
        ESS_Stopped = 7,
        ESS_Play = 8,
        ESS_Play_Ready = 9,
    }

    public enum SlotMode
    {
        Kind_None = 0,
        Kind_Normal,
        Kind_Free
    }

    /// <summary>
    /// The maximum equals BossKind_7, so it is itself a valid kind, and a range check must include
    /// it.
    /// </summary>
    public const int BossKind_Max = 7;
    public const int BossKind_None = 0;
    public const int BossKind_1 = 1;
    public const int BossKind_2 = 2;
    public const int BossKind_3 = 3;
    public const int BossKind_4 = 4;
    public const int BossKind_5 = 5;
    public const int BossKind_6 = 6;
    public const int BossKind_7 = 7;

    public const float SelfFlyBallTime      = 0.55f;       // 自己的飛球時間
    public const float OtherFlyBallTime     = 0.2f;        // 別人的飛球時間
    
    public const float CoinJumpTime         = 0.8f;        // 自己的金幣跳動時間

    public const float DelagCoinTime        = 1.5f;
    public const float PrizeLightDelag      = 0.1f;
    public const float LightBallDelag       = 0.25f;
    public const float FreeGameDelag        = 1.0f;        // 免費遊戲延遲時間
    public const float FreeGameWordShowTime = 0.3f;
    public const float BossDieDelag         = 0.5f;
    public const float RankShowTime         = 7.0f;
    public const float BossShowTime         = 2.5f;        // BOSS出場秒數
    public const float BossHitTime          = 1.5f;
    public const float BossDieTime          = 2.0f;        // BOSS被打死的秒數

    /// <summary>
    /// Nine targets, one per reel, laid out as a 3 × 3 grid with x varying fastest: x is -340, -456
    /// or -573, and z is 0, 110 or 220. For example, entry 4 is (-456, 0, 110).
    /// </summary>
    public static Vector3[] Self_FlyToBoss =
    {
        new Vector3(-340, 0, 0),                    
        new Vector3(-456, 0, 0),                    
        new Vector3(-573, 0, 0),
        new Vector3(-340, 0, 110),
        new Vector3(-456, 0, 110),
        new Vector3(-573, 0, 110),
        new Vector3(-340, 0, 220),
        new Vector3(-456, 0, 220),
        new Vector3(-573, 0, 220),
    };

    /// <summary>
    /// Entry 0 is the origin. Entry 1 lies straight below at y -200, and the rest sit at x ±175
    /// with y -118 or 60.
    /// </summary>
    public static Vector3[] Other_FlyToBoss =
    {
        new Vector3(0, 0, 0),
        new Vector3(0,    -200, 0),
        new Vector3(175,  -118, 0),
        new Vector3(-175, -118, 0),
        new Vector3(175,  60, 0),
        new Vector3(-175, 60, 0),
    };

    public static string[] PrizePICName =
    {
        string.Empty,
        "50502",
        "50503",
        "50504",
        "50505",
        "50506",
        "50507",
        "50508",
        "50509",
        "50510",
        "50518",
        "50511",           
    };

    /// <summary>
    /// Entry 0 is empty in all three tables. The same code sits at different indices across them:
    /// 60065 is index 2 here, index 4 in Start_Error and index 3 in Stop_Error.
    /// </summary>
    public static string[] Leave_Error =
    {
        string.Empty,
        "60064",        // 60064	阿波羅封印中
        "60065",        // 60065	阿芬迪拉封印中
        "60066",        // 60066	艾莎封印中
        "60067",        // 60067	米妮娜封印中
        "60068",        // 60068	哈比封印中
        "60069",        // 60069 	您選擇的下注金額無法下注
    };

    public static string[] Start_Error =
    {
        string.Empty,
        "60064",        // 60064	阿波羅封印中
        "60009",        // 60009	金額不正確
        "60001",        // 60001	餘額不足，自動跳轉至商城
        "60065",        // 60065	阿芬迪拉封印中
        "60066",        // 60066	艾莎封印中
        "60067",        // 60067	米妮娜封印中
        "60068",        // 60068	哈比封印中
        "60070",        // 60070	將門檻調降一等級
        "60071",        // 60071	只能調升一等級門檻
        "60072",        // 60072	查驗錯誤
        "60073",        // 60073	房間不存在
        "60074",        // 60074	地圖不存在
    };

    public static string[] Stop_Error =
    {
        string.Empty,
        "60064",        // 60064	阿波羅封印中
        "60009",        // 60009	金額不正確
        "60065",        // 60065	阿芬迪拉封印中
        "60066",        // 60066	艾莎封印中
        "60067",        // 60067	米妮娜封印中
        "60068",        // 60068	哈比封印中
        "60071",        // 60071	只能調升一等級門檻
        "60075",        // 60075	該等級已封印
    };
}
