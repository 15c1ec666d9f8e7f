/*
 * Holds the mahjong table's shared lookup data: tile names, sound names, per-seat screen
 * positions, colours, timings and server result codes. MahjongDebugList and MahJongNameList share
 * a 50-entry layout where tile number = group × 10 + rank, with blank slots at 0, 10, 20, 30,
 * 38–40 and 49. AudioName is packed with no gaps, so the same tile sits at a different index
 * there. The seat arrays hold PlayerCount (4) entries, and TimerPos marks index 0 as the player's
 * own seat. Every field is public static and not readonly, so any code can reassign one and every
 * reader then sees the new value.
 */
using UnityEngine;

public static class Const_Mahjong
{
    /// <summary>
    /// 17 is also the length of MahjongPos, so hand slots run from 0 to 16.
    /// </summary>
    public static int MaxCard                       = 17;   // 一家牌數量最大值
    public static int MaxFlower                     = 8;    // 一家花牌數量最大值
    public static int MaxThrowCard                  = 21;   // 一家出牌數量最大值
    public static int SubItemCount                  = 20;   // 規則子項目的數量

    public static int PlayerCount                   = 4;    // 桌上玩家數量(4人)
    /// <summary>
    /// 49 indexes the last entry of MahjongDebugList and MahJongNameList, which is one of their
    /// blank slots.
    /// </summary>
    public static byte NoneNumber                   = 49;   // 沒牌時的數字
    public static float Timer                       = 5.9f; // 倒數計時
    public static float EffectTimer                 = 2.0f; // 動畫播放秒數
    public static int EffectCount                   = 24;   // 特效動畫的張數

    public static float FaceTime                    = 3.0f; // 表情秒數
    public static Vector3 MahjongScaleSize          = new Vector3(3.0f, 3.0f, 0);   // 麻將牌縮放比例
    public static Vector3 EffectCenterPos           = new Vector3(-90.0f, 0, -100.0f);   // 特效中心點
    /// <summary>
    /// 17 is one past the last MahjongPos index (16) and equals MaxCard.
    /// </summary>
    public static byte NoneIndex                    = 17;
    public static int FaceIconCount                 = 8;                    // 表情正式的數量

    public static string PlayerMahjongBack          = "MahjongUpBack";      // 玩家麻將牌背面名子
    public static string BarMahjongBack             = "MahjongDownBack";    // 自己麻將牌背面名子

    /// <summary>
    /// Dividing each component by 255.0f turns a 0–255 value into Unity's 0–1 range. The
    /// three-argument Color constructor leaves alpha at 1.
    /// </summary>
    public static Color WinColor                    = new Color(255 / 255.0f, 240 / 255.0f, 32 / 255.0f);   // 贏(黃)
    public static Color LoseColor                   = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);  // 輸(白)
    public static Color TieColor                    = new Color(0, 234 / 255.0f, 255 / 255.0f);              // 平手(藍綠)
    public static Color SubWinColor                 = new Color(52 / 255.0f,  197 / 255.0f, 31 / 255.0f);    // 子項目中獎
    public static Color SubLoseColor                = new Color(234 / 255.0f, 7 / 255.0f,   9 / 255.0f);     // 子項目虧損

    public static long CheckLagPing                 = 800;              // 網路lag的判斷值
    /// <summary>
    /// Entry 0 is empty, so the ten codes occupy indices 1–10. An index above 10 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string[] MahjongIntoError         = 
    {
        string.Empty,
        "60077",
        "60097",
        "60093",
        "60001",
        "60095",
        "60118",
        "60086",
        "60002",
        "60128",
        "60142",
    };

    /// <summary>
    /// Same layout as MahjongIntoError: entry 0 is empty, and the five codes sit at indices 1–5.
    /// </summary>
    public static string[] MahjongSelectError       = 
    {   
        string.Empty,
        "60085",
        "60098",
        "60069",
        "60152",
        "60153",
    };

    /// <summary>
    /// Indexed by tile number. For example, index 23 is group 2, rank 3, which gives "三條", and
    /// "Strip3" in MahJongNameList.
    /// </summary>
    public static string[] MahjongDebugList         =
    {
        string.Empty,       //一萬
        "一萬",
        "二萬",
        "三萬",
        "四萬",
        "五萬",
        "六萬",
        "七萬",
        "八萬",
        "九萬",

        string.Empty,       //一筒
        "一筒",
        "二筒",
        "三筒",
        "四筒",
        "五筒",
        "六筒",
        "七筒",
        "八筒",
        "九筒",

        string.Empty,       //一條
        "一條",
        "二條",
        "三條",
        "四條",
        "五條",
        "六條",
        "七條",
        "八條",
        "九條",

        string.Empty,       // 東
        "東",
        "南",
        "西",
        "北",
        "中",
        "發",
        "白",

        string.Empty,       //不用 
        string.Empty,       //不用
        string.Empty,       //不用

        "梅",                // 梅
        "蘭",
        "菊",
        "竹",
        "春",
        "夏",
        "秋",
        "冬",

        string.Empty,       // 不用

    };

    /// <summary>
    /// Lines up with MahjongDebugList entry for entry. For example, index 45 is "Spring" here and
    /// "春" there.
    /// </summary>
    public static string[] MahJongNameList          =
    {
        string.Empty,       // 一萬
        "Million1",
        "Million2",
        "Million3",
        "Million4",
        "Million5",
        "Million6",
        "Million7",
        "Million8",
        "Million9",

        string.Empty,       // 一筒
        "Cylinder1",
        "Cylinder2",
        "Cylinder3",
        "Cylinder4",
        "Cylinder5",
        "Cylinder6",
        "Cylinder7",
        "Cylinder8",
        "Cylinder9",

        string.Empty,       // 一條
        "Strip1",
        "Strip2",
        "Strip3",
        "Strip4",
        "Strip5",
        "Strip6",
        "Strip7",
        "Strip8",
        "Strip9",

        string.Empty,       // 東
        "East",
        "South",
        "West",         
        "North",
        "Center",
        "Hair",
        "White",

        string.Empty,       // 不使用 
        string.Empty,       // 不使用 
        string.Empty,       // 不使用 

        "Plum",             // 梅
        "Crchid",
        "Chrysanthemum",
        "Bamboo",

        "Spring",           // 春
        "Summer",
        "Autumn",
        "Winter",

        string.Empty,       // 不使用 
    };

    /// <summary>
    /// The tile number does not index this array. For suited and honour tiles, group × 9 + rank − 1
    /// reaches the same name: tile 23 (Strip3) is entry 20, and tile 31 (East) is entry 27. Flowers
    /// have no entry, and indices 34–39 hold the action sounds.
    /// </summary>
    public static string[] AudioName                =
    {
        "Million1",
        "Million2",
        "Million3",
        "Million4",
        "Million5",     
        "Million6",
        "Million7",
        "Million8",
        "Million9",

        "Cylinder1",    
        "Cylinder2",    
        "Cylinder3",    
        "Cylinder4",    
        "Cylinder5",    
        "Cylinder6",    
        "Cylinder7",    
        "Cylinder8",    
        "Cylinder9",    

        "Strip1",       
        "Strip2",       
        "Strip3",       
        "Strip4",       
        "Strip5",       
        "Strip6",       
        "Strip7",       
        "Strip8",       
        "Strip9",       

        "East",
        "South",
        "West",
        "North",
        "Center",
        "Hair",
        "White",

        "Eat", 
        "Bump", 
        "Bar",      
        "Listen", 
        "Hu",
        "SelfHu",
    };

    /// <summary>
    /// The first 16 slots are 53 units apart, from -490 to 305 (-490 + 15 × 53). The 17th slot sits
    /// 85 further on, at 390, set apart from the rest.
    /// </summary>
    public static Vector3[] MahjongPos               =
    {
        new Vector3(-490.0f, 4, 0),
        new Vector3(-437.0f, 4, 0),
        new Vector3(-384.0f, 4, 0),
        new Vector3(-331.0f, 4, 0),
        new Vector3(-278.0f, 4, 0),
        new Vector3(-225.0f, 4, 0),
        new Vector3(-172.0f, 4, 0),
        new Vector3(-119.0f, 4, 0),
        new Vector3(-66.0f, 4, 0),
        new Vector3(-13.0f, 4, 0),
        new Vector3(40.0f, 4, 0),
        new Vector3(93.0f, 4, 0),
        new Vector3(146.0f, 4, 0),
        new Vector3(199.0f, 4, 0),
        new Vector3(252.0f, 4, 0),
        new Vector3(305.0f, 4, 0),
        new Vector3(390.0f, 4, 0),
    };

    /// <summary>
    /// Four entries, one per PlayerCount seat. ArrowPos, EffectPos, ThrowCenterPos and HuPos also
    /// hold four.
    /// </summary>
    public static Vector3[] TimerPos                =
    {
        new Vector3(150.0f, -145, 0),           // 自己
        new Vector3(260.0f, 15, 0),
        new Vector3(-30.0f, 150, 0),
        new Vector3(-300.0f, 15, 0),
    };

    public static Vector3[] ArrowPos                =
    {
        new Vector3(10.0f, -60, 0),
        new Vector3(75, 0, 0),
        new Vector3(10, 65, 0),
        new Vector3(-55, 0, 0),
    };

    /// <summary>
    /// The z of -100 matches EffectCenterPos.z.
    /// </summary>
    public static Vector3[] EffectPos               =
    {
        new Vector3(0.0f, -140, -100.0f),
        new Vector3(315, 81, -100.0f),
        new Vector3(-85, 202, -100.0f),
        new Vector3(-335, 80, -100.0f),
    };

    /// <summary>
    /// Three choices spaced 160 apart and centred on x = 0.
    /// </summary>
    public static Vector3[] EatSelectPos            =
    {
        new Vector3(160, 0, 0),
        new Vector3(   0, 0, 0),
        new Vector3(-160, 0, 0),
    };

    /// <summary>
    /// Four choices spaced 160 apart, from 320 down to -160.
    /// </summary>
    public static Vector3[] BarSelectPos            =
    {
        new Vector3(320, 0, 0),
        new Vector3(160, 0, 0),
        new Vector3(  0, 0, 0),
        new Vector3(-160, 0, 0),
    };

    public static Vector3[] ThrowCenterPos          =
    {
        new Vector3(60,  -90, 0),
        new Vector3(30,   70, 0),
        new Vector3(-50, -65, 0),
        new Vector3(108, -80, 0),
    };

    /// <summary>
    /// Indices 4–7 run East, South, West, North, which is not the order PositionName uses.
    /// </summary>
    public static string[] Aud_BackName             =
    {
        "Normal",               // _Normal
        "Ready",                // Ready
        "Dice",                 // 骰子
        "MoveSeat",             // 移位置
        "East",                 // EC_Start
        "South",
        "West",
        "North",
        "BonusCount",
        "Tie",             // EC_Flat
        "ChangeFlower",         // EC_ChangeFlower
        "BonusCard",            // EC_BonusCard
        "SortCard",             // 理牌
        "SendCard",             // 發牌
        "DropCard",             // EC_Discard
        "Handbell",             // 下花開始
        "Countdown",            // 時間倒數
        "Push",             // 碰及槓
        "Score",                // EC_Score
        "Final",                // EC_FinalScore
    };

    /// <summary>
    /// PositionPath[i] is "Aud_" + PositionName[i]. Both keep the order East, South, North, West.
    /// </summary>
    public static string[] PositionName             =
    {
        "East",
        "South",
        "North",
        "West",    
    };

    public static string[] PositionPath             =
    {
        "Aud_East",
        "Aud_South", 
        "Aud_North",    
        "Aud_West", 
    };

    /// <summary>
    /// Entries 1–3 equal EffectPos. Only entry 0 differs: (0, -100, 0) here against (0, -140, -100)
    /// there.
    /// </summary>
    public static Vector3[] HuPos               =
    {   
        new Vector3(0, -100, 0),

        new Vector3(315, 81, -100.0f),
        new Vector3(-85, 202, -100.0f),
        new Vector3(-335, 80, -100.0f),
    };

    public static string Mahjong_Effect             = "Panel_Mahjong/Effect";   //麻將的特效
}
