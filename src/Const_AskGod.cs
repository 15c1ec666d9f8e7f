/*
 * Holds shared static tables for one game: result and prize counts, animation clip names, GM test
 * labels with amounts, audio clip names and move positions. The fields are static and not
 * readonly, so a reassignment anywhere changes them for every reader.
 */
using UnityEngine;

public class Const_AskGod
{
    //----------------------------------
    public static int ReslutCount = 7;   
    public static int PrizeCount = 26;
    public static int BonusIndex = 30;
    // 動畫名稱....
    public static string[] WinAniName = {"UID_A02_A11", "UID_A02_A12", "UID_A02_A13", "UID_A02_A14", "UID_A02_A15", "UID_A02_A16", "UID_A02_A17"};
    public static string[] RePlayAniName = {"UID_A02_A21", "UID_A02_A22", "UID_A02_A23", "UID_A02_A24", "UID_A02_A25", "UID_A02_A26", "UID_A02_A27"};
    public static string[] EndAniName = { "UID_A02_A1", "UID_A02_A2", "UID_A02_A3", "UID_A02_A4", "UID_A02_A5", "UID_A02_A6", "UID_A02_A7"};
    /// <summary>
    /// Holds four clip names. The win, replay and end arrays hold seven each, which matches
    /// ReslutCount.
    /// </summary>
    public static string[] BonusAniName = { "UID_A02_A31", "UID_A02_A32", "UID_A02_A33", "UID_A02_A34"};
    //----------------------------------
    //GM
    public static string[] TestName = {"[f5ff84]聖筊幸運獎:","[FFF000]一元復始","[FFF000]二全其美","[FFF000]三陽開泰","[FFF000]四四如意","[FFF000]五福臨門","[FFF000]六六大順","[FFF000]七巧玲瓏",
                                 "[FFF000]八仙報喜","[FFF000]九轉功成","[FFF000]十全十美","[FFF000]百花齊放","[FFF000]千事吉祥","[FFF000]萬事如意","[f5ff84]立筊幸運獎:","[FA8C1C]一路發財"};
    public static string[] TestMoney = {"0","[FFFFFF]168","[FFFFFF]666","[FFFFFF]888","[FFFFFF]1000","[FFFFFF]3000","[FFFFFF]5000","[FFFFFF]6666","[FFFFFF]8888","[FFFFFF]10000",
                                                "[FFFFFF]30000","[FFFFFF]50000","[FFFFFF]66666","[FFFFFF]88888","0","1680000"};


    //----------------------------------
    public static string[] AudioName = { "Background1", "Start", "Bua1", "Bua2","Lose","Switch","GetMoney","Win" };    

    //-----------------------------------
    // 花籃移動位置...
    public static Vector3[] AwardMovePos = { new Vector3(-5.0f, 30.0f, 0.0f), new Vector3(-5.0f, -130.0f, 0.0f), new Vector3(-5.0f, -130.0f, 0.0f), new Vector3(-5.0f, -130.0f, 0.0f), new Vector3(-5.0f, -130.0f, 0.0f), new Vector3(-5.0f, -130.0f, 0.0f) };
    //-----------------------------------
}
