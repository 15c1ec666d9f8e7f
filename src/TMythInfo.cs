/*
 * Extends TBaseInfo with room headcounts and free-game counters. The constructor sets PeopleMAX to
 * 6, matching Const_Myth.MAX_PLAYER, and sets the rest to zero.
 */
using UnityEngine;

public class TMythInfo : TBaseInfo
{
    //最大遊戲人數
    public byte PeopleMAX;
    //現在遊戲人數
    public byte PeopleNow;
    //免費遊戲總局數(以下條件符合才會重算):進入免費遊戲→直接算圖大全檔局數。非免費遊戲→骷顱頭＋國王圖of檔局數。
    public int TotalCycle;
    //免費遊戲局數(骷顱or國王圖of combo觸發才有東西)
    public int FreeGame;
    //免費遊戲累積獎項(無重置量)
    public int OverAll;

    public TMythInfo()
        : base()
    {
        PeopleMAX = 6;
        PeopleNow = 0;
        TotalCycle = 0;
        FreeGame = 0;
        OverAll = 0;
    }
}
