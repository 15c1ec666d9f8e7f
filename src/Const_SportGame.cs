using UnityEngine;

/// <summary>
/// 運彩遊戲用常數
/// </summary>
public class Const_SportGame
{
    /// <summary>
    /// 賽事簡介字串
    /// </summary>
    public static ushort RuleStringIndex = 30003;

    /// <summary>
    /// 送BS確認遊戲有效時間10秒
    /// </summary>
    public static float UpdateBuyMessageTime = 10;
    /// <summary>
    /// 賽事列表更新時間
    /// </summary>
    public static float UpdateRateTime = 10;
    /// <summary>
    /// api利用webClient更新新資訊時間
    /// </summary>
    public static float UpdateWebData = 5;
    /// <summary>
    /// 最大分頁面數
    /// </summary>
    public static int Max_SheetCount = 6;
    /// <summary>
    /// 實際分頁面數
    /// </summary>
    public static int SheetCount = 5;
    /// <summary>
    /// 計分板數量
    /// </summary>
    public static int ScoreTableCount = 3;
    /// <summary>
    /// 其中一頁顯示的數量
    /// </summary>
    public static int ItemCount = 5;
    /// <summary>
    /// 用來判定來源字串分析用的長度，比分
    /// </summary>
    public static int FindScoreLenght = 20;
    /// <summary>
    /// 用來判定來源字串分析用的長度，開場時間
    /// </summary>
    public static int FindGameTimeLenght = 10;

    /// <summary>
    /// 計分板置中
    /// </summary>
    public static Vector3 TableCenterPos = new Vector3(0, 327, 0);
    /// <summary>
    /// 把計分板移至到在外位置
    /// </summary>
    public static Vector3 TableMovePos = new Vector3(2000, 327, 0);
    /// <summary>
    /// 分頁位置
    /// </summary>
    public static Vector3[] SheetPos = new Vector3[6]
    {
        new Vector3(-325,190,0),
        new Vector3(-195,190,0),
        new Vector3(-65, 190,0),
        new Vector3(65,  190,0),
        new Vector3(195, 190,0),
        new Vector3(325, 190,0),
    };
    /// <summary>
    /// Two shine positions 215 units apart on the X axis.
    /// </summary>
    public static Vector3[] ShinePos = new Vector3[2]
    {
        new Vector3(0,50,0),
        new Vector3(-215 ,50,0),
    };
    /// <summary>
    /// The three score buttons are placed from right to left, 155 units apart: 335, 180, 25.
    /// </summary>
    public static Vector3[] ScoreButtonPos = new Vector3[3]
    {
        new Vector3(335, -5, 0),
        new Vector3(180, -5, 0),
        new Vector3(25, -5, 0),
    };
    /// <summary>
    /// 選擇金額與下注的錯誤資訊
    /// </summary>
    public static string[] BuyError = new string[6] 
    {
        string.Empty ,    // 00成功
        "場次錯誤",       // 01
        "金錢不足",       // 02
        "投注錯誤",       // 03
        "調整讓分中",     // 04
        "本場次暫停下注",      // 05
    };
    /// <summary>
    /// 下注結果取消投注的錯誤資訊
    /// </summary>
    public static string[] BetError = new string[5]
    {
        string.Empty ,    // 00成功
        string.Empty ,    // 01
        "比賽開始無法下注",       // 02
        "本場次暫停下注",       // 03
        "取消比賽",     // 04
    };
}
