using UnityEngine;

/// <summary>
/// 籃球專屬參數表
/// </summary>
public class Const_Basketball
{
    ///<summary>
    ///共有幾項中獎內容
    ///</summary>
    public static int ReslutCount = 6;
    ///<summary>
    ///共有幾項獎金遊戲
    ///</summary>
    public static int PrizeCount = 26;
    ///<summary>
    ///中獎圖示的號碼順位
    ///</summary>
    public static int BonusIndex = 30;

    ///<summary>
    ///音效檔名
    ///</summary>
    public static string[] AudioName = new string[8]
    {
      "Background2",
      "Basketball01",
      "Basketball02",
      "Lose",
      "Switch",
      "UpdateMoney",
      "Win",
      "Bet"
    };

    ///<summary>
    ///中獎圖示的檔名
    ///</summary>
    public static string[] WinAniName = new string[6]
   {
     "BB03_1_A1",
     "BB03_1_A2",
     "BB03_1_A3",
     "BB03_1_A4",
     "BB03_1_A5",
     "BB03_1_A6"
   };

    ///<summary>
    ///中彩後閃爍的圖示檔名
    ///</summary>
    public static string[] EndAniName = new string[6]
   {
     "BB03_2_A1",
     "BB03_2_A2",
     "BB03_2_A3",
     "BB03_2_A4",
     "BB03_2_A5",
     "BB03_2_A6"
   };

    ///<summary>
    ///中彩後重新播放的圖示檔名
    ///</summary>
    public static string[] ReplayName = new string[4]
{
     "BB03_3_A1",
     "BB03_3_A2",
     "BB03_3_A3",
     "BB03_3_A4"
 };

    ///<summary>
    ///投擲中籃框的圖示檔名
    ///</summary>
    public static string[] BonusAniName = new string[1]
{
     "BB03_4_A1"
 };


}
