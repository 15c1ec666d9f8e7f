/*
 * Holds the MowCow slot machine's fixed data: reel symbol layouts with the rotation that shows
 * each symbol, paylines, material and animation names, and debug labels. MowCowBARLIST is indexed
 * [reel, symbol ID], with row 0 and column 0 as empty placeholders, so reels 1–3 and IDs 1–21
 * index it directly. Across the three reels each Mat name always pairs with the same eMowCowPic;
 * for example, MowCow_p_04 is REPLAY. The MowCowJCAINBAR arrays list where REPLAY sits on each
 * reel. Every member is static, so an instance built by the public constructor carries no state of
 * its own.
 */
using UnityEngine;

public class Const_MowCow
{
    public Const_MowCow() { }

    public static int MAX_BAR = 3;                          //一張圖案佔3條Bar
    /// <summary>
    /// 21 matches IDs 1–21 on each reel of MowCowBARLIST, whose angles are 360/21 degrees apart.
    /// </summary>
    public static int MAX_BARPIC = 21;                      //每條Bar的圖片數量
    public static float SEC_FLICKER = 0.1f;                 //閃爍速度0.1秒
    public static float SEC_FLICKER2 = 0.2f;                //閃爍速度0.2秒
    public static int MAX_CLEAR = 10;                       //最大清除暫存
    public static int MAX_BET = 3;                          //注碼線
    public static string PATH_UI = "Panel_MowCowSlot/UI";   //UI的路徑

    public static Vector3 ButterFlyResetPosition = new Vector3(0.0f, 128.0f, 0.0f);

    /// <summary>
    /// One row per line. Column 0 is always 0 and row 0 is all zeros, so rows 1–5 each hold three
    /// cell numbers from 1 to 9. Rows 1–3 step by 3 (1,4,7 / 2,5,8 / 3,6,9), and rows 4 and 5 cross
    /// at cell 5 (1,5,9 and 3,5,7).
    /// </summary>
    public static int[,] MOWCOWLINE =
    {
        { 0,0,0,0 },
        { 0,1,4,7 },
        { 0,2,5,8 },
        { 0,3,6,9 },  
        { 0,1,5,9 },
        { 0,3,5,7 },
    };

    public static string[] DebugString =
    {
        "沒中獎",
        "青再連線",
        "西瓜連線",
        "小花連線",
        "銅鐘連線",
        "MowCow(RB)MowCow七(RB)",
        "白七(BB)紅七(BB)",
    };

    public static string[] DebugModeString =
    {
        "none",        
        "一般模式",
        "JaCinBonus",      
        "BigBonus",    
        "BB模式進JaCin",  
        "Bonus準備",
    };

    /// <summary>
    /// Entry 0 is empty, so the five animation names sit at indices 1–5.
    /// </summary>
    public static string[] PrizeAnimation =
    {
        string.Empty,
        "N_09_A1",
        "N_09_A2",
        "N_09_A3",
        "N_09_A4",
        "N_09_A5",
    };

    /// <summary>
    /// Entry 0 is empty. Entries 1–7 end in "h" and entries 8–14 in "b", and entries i and i + 7
    /// share the number i. So the two variants of base name MowCow_p_0i are entries i and i + 7.
    /// </summary>
    public static string[] MowCowBARMAT =
    {
        string.Empty,
        "MowCow_p_01h",
        "MowCow_p_02h",
        "MowCow_p_03h",
        "MowCow_p_04h",
        "MowCow_p_05h",
        "MowCow_p_06h",
        "MowCow_p_07h",
        "MowCow_p_01b",
        "MowCow_p_02b",
        "MowCow_p_03b",     
        "MowCow_p_04b",
        "MowCow_p_05b",
        "MowCow_p_06b",
        "MowCow_p_07b",
    };
    //----------------------------
    //JaCin
    //----------------------------
    //三條線
    public static int[] MowCowJCAINBARI = { 1, 6, 11, 15, 20 };
    /// <summary>
    /// Together with its two neighbours, this lists, for reels 1, 2 and 3 in turn, every symbol ID
    /// whose MowCowBARLIST entry is REPLAY. For example, reel 2's REPLAY entries are IDs 5, 9, 13,
    /// 17 and 21.
    /// </summary>
    public static int[] MowCowJCAINBARII = { 5, 9, 13, 17, 21 };
    /// <summary>
    /// Reel 3's REPLAY IDs match reel 1's up to ID 6 and then differ.
    /// </summary>
    public static int[] MowCowJCAINBARIII = { 1, 6, 10, 14, 18 };

    /// <summary>
    /// Row 0 and every ID 0 are NONE with zero rotation. IDs 1–11 step the Euler X angle by 360/21
    /// ≈ 17.1429 from 270, wrapping past 360, so ID 7 is 12.8573. IDs 12–21 write (x, 180, 180),
    /// which under Unity's Z-X-Y order gives the same orientation as X = 180 − x, so the steps
    /// carry on. ID 12's 81.4281 becomes 98.5719, one step past ID 11. ID 21 lands on 252.857, one
    /// step short of ID 1's 270.
    /// </summary>
    public static rMowCowAngle[,] MowCowBARLIST =
    {
        //-------------------
        //stop
        //--------------------
        {
            new rMowCowAngle(0, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(1, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(2, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(3, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(4, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(5, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(6, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(7, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(8, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(9, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(10, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(11, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(12, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(13, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(14, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(15, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(16, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(17, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(18, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(19, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(20, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
            new rMowCowAngle(21, string.Empty, eMowCowPic.NONE, new Vector3(0.0f, 0.0f, 0.0f)),
        },
        //-------------------
        //1 - 第一列
        //--------------------
        {
           new rMowCowAngle(0, string.Empty, eMowCowPic.NONE, new Vector3 (0, 0, 0)),
           new rMowCowAngle(1, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (270, 0, 0)),    
           new rMowCowAngle(2, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3 (287.1429f, 0, 0)),
           new rMowCowAngle(3, "MowCow_p_02", eMowCowPic.RED7, new Vector3 (304.2858f, 0, 0)),  
           new rMowCowAngle(4, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3 (321.4287f, 0, 0)),
           new rMowCowAngle(5, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (338.5716f, 0, 0)),   
           new rMowCowAngle(6, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (355.7145f, 0, 0)),
           new rMowCowAngle(7, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (12.8573f, 0, 0)),  
           new rMowCowAngle(8, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (30.0002f, 0, 0)),
           new rMowCowAngle(9, "MowCow_p_01", eMowCowPic.MowCow, new Vector3 (47.1431f, 0, 0)),
           new rMowCowAngle(10, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (64.2851f, 0, 0)), 
           new rMowCowAngle(11, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (81.4281f, 0, 0)),
           new rMowCowAngle(12, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (81.4281f, 180, 180)),
           new rMowCowAngle(13, "MowCow_p_01", eMowCowPic.MowCow, new Vector3 (64.2851f, 180, 180)),   
           new rMowCowAngle(14, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (47.1431f, 180, 180)),  
           new rMowCowAngle(15, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (30.0002f, 180, 180)),
           new rMowCowAngle(16, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (12.8573f, 180, 180)),    
           new rMowCowAngle(17, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (355.7145f, 180, 180)),
           new rMowCowAngle(18, "MowCow_p_02", eMowCowPic.RED7, new Vector3 (338.5716f, 180, 180)),    
           new rMowCowAngle(19, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (321.4287f, 180, 180)),
           new rMowCowAngle(20, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (304.2858f, 180, 180)), 
           new rMowCowAngle(21, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (287.1429f, 180, 180)),
        },
        
        //-------------------
        //2 - 第二列
        //--------------------
        {
           new rMowCowAngle(0, string.Empty, eMowCowPic.NONE, new Vector3 (0, 0, 0)),
           new rMowCowAngle(1, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (270, 0, 0)),     
           new rMowCowAngle(2, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3 (287.1429f, 0, 0)),
           new rMowCowAngle(3, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (304.2858f, 0, 0)),            
           new rMowCowAngle(4, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (321.4287f, 0, 0)),   
           new rMowCowAngle(5, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (338.5716f, 0, 0)),  
           new rMowCowAngle(6, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (355.7145f, 0, 0)), 
           new rMowCowAngle(7, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (12.8573f, 0, 0)), 
           new rMowCowAngle(8, "MowCow_p_02", eMowCowPic.RED7, new Vector3 (30.0002f, 0, 0)), 
           new rMowCowAngle(9, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (47.1431f, 0, 0)),
           new rMowCowAngle(10, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (64.2851f, 0, 0)),     
           new rMowCowAngle(11, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (81.4281f, 0, 0)),            
           new rMowCowAngle(12, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (81.4281f, 180, 180.0f)),   
           new rMowCowAngle(13, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (64.2851f, 180, 180.0f)),  
           new rMowCowAngle(14, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (47.1431f, 180, 180.0f)), 
           new rMowCowAngle(15, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (30.0002f, 180, 180.0f)),          
           new rMowCowAngle(16, "MowCow_p_01", eMowCowPic.MowCow, new Vector3 (12.8573f, 180, 180.0f)),   
           new rMowCowAngle(17, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (355.7145f, 180, 180.0f)),  
           new rMowCowAngle(18, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (338.5716f, 180, 180.0f)), 
           new rMowCowAngle(19, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (321.4287f, 180, 180.0f)), 
           new rMowCowAngle(20, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (304.2858f, 180, 180.0f)), 
           new rMowCowAngle(21, "MowCow_p_04", eMowCowPic.REPLAY , new Vector3 (287.1429f, 180, 180.0f)),
        },
        
        //-------------------
        //3, 第三列
        //--------------------
        {
           new rMowCowAngle(0, string.Empty, eMowCowPic.NONE, new Vector3 (0, 0, 0)),
           new rMowCowAngle(1, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (270, 0, 0)),     
           new rMowCowAngle(2, "MowCow_p_03", eMowCowPic.WHITE7, new Vector3 (287.1429f, 0, 0)),
           new rMowCowAngle(3, "MowCow_p_01", eMowCowPic.MowCow, new Vector3 (304.2858f, 0, 0)),         
           new rMowCowAngle(4, "MowCow_p_02", eMowCowPic.RED7, new Vector3 (321.4287f, 0, 0)),    
           new rMowCowAngle(5, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (338.5716f, 0, 0)),    
           new rMowCowAngle(6, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (355.7145f, 0, 0)), 
           new rMowCowAngle(7, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (12.8573f, 0, 0)),  
           new rMowCowAngle(8, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (30.0002f, 0, 0)), 
           new rMowCowAngle(9, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (47.1431f, 0, 0)), 
           new rMowCowAngle(10, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (64.2851f, 0, 0)),     
           new rMowCowAngle(11, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (81.4281f, 0, 0)),         
           new rMowCowAngle(12, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (81.4281f, 180, 180.0f)),
           new rMowCowAngle(13, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (64.2851f, 180, 180.0f)),
           new rMowCowAngle(14, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (47.1431f, 180, 180.0f)),
           new rMowCowAngle(15, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (30.0002f, 180, 180.0f)),  
           new rMowCowAngle(16, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (12.8573f, 180, 180.0f)), 
           new rMowCowAngle(17, "MowCow_p_05", eMowCowPic.BELL, new Vector3 (355.7145f, 180, 180.0f)),   
           new rMowCowAngle(18, "MowCow_p_04", eMowCowPic.REPLAY, new Vector3 (338.5716f, 180, 180.0f)), 
           new rMowCowAngle(19, "MowCow_p_06", eMowCowPic.MELON, new Vector3 (321.4287f, 180, 180.0f)),  
           new rMowCowAngle(20, "MowCow_p_07", eMowCowPic.CHERRY, new Vector3 (304.2858f, 180, 180.0f)), 
           new rMowCowAngle(21, "MowCow_p_05", eMowCowPic.BELL , new Vector3 (287.1429f, 180, 180.0f)),
        },
    };
}
