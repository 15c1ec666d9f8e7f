/*
 * Holds a results history of 36 slots, each with a trend value, a sprite and banker and player
 * pair markers. It also keeps banker, player and tie win counts with their labels.
 */
using UnityEngine;

public class rTrend_BCT
{
    public Const_Baccarat.BCTTrend[] Trend_Kind;
    public UISprite[] Main_Kind;
    public GameObject[] BankerPair;
    public GameObject[] PlayerPair;

    public int BankerWin;
    public int PlayerWin;
    public int Tie;
    public UILabel BankerWin_Label;
    public UILabel PlayerWin_Label;
    public UILabel Tie_Label;

    public rTrend_BCT()
    {
        // All four slot arrays have length 36, so any slot index must stay below 36.
        Trend_Kind = new Const_Baccarat.BCTTrend[36];
        Main_Kind = new UISprite[36];

        BankerPair = new GameObject[36];
        PlayerPair = new GameObject[36];
        BankerWin = 0;
        PlayerWin = 0;
        Tie = 0;

        BankerWin_Label = null;
        PlayerWin_Label = null;
        Tie_Label = null;
    }

}
