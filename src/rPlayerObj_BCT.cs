/*
 * Holds one seat's player display: the info object, icon, money, name, bet and change labels, and
 * an empty-seat object. It also keeps the chip sprites for each bet area, the bet totals and the
 * win money, which starts at zero.
 */
using UnityEngine;

public class rPlayerObj_BCT
{
    public GameObject PlayerInfo_Obj;  
    public GameObject Icon;
    public UILabel Money_Label;
    public UILabel Name_Label;    
    public UILabel BetMoney_Label;
    public UILabel MoneyChange_Label;
    
    public GameObject EmptySeat;  
    
    public GameObject[] BetAreaChip_All;
    public UISprite[][] BetAreaChip;
    public rBetData BetData;
    public int WinMoney;

    public GameObject[] BetTopIcon;
    public rPlayerObj_BCT()
    {
        PlayerInfo_Obj = null;
        Icon = null;
        Money_Label = null;
        Name_Label = null;
        BetMoney_Label = null;
        MoneyChange_Label = null;
        EmptySeat = null;
        BetAreaChip_All = new GameObject[6];
        BetAreaChip = new UISprite[6][];

        BetData = new rBetData();

        // Index 0 is skipped, so BetAreaChip[0] and BetData.ChipData[0] stay null. Areas 1 to 5
        // each get ten chip sprite slots. The chip data entries replace the ones rBetData's
        // constructor just made, each holding zero.
        for (int i = 1; i < 6; i++)
        {
            BetAreaChip[i] = new UISprite[10];
            BetData.ChipData[i] = new rChipData();
        }


        WinMoney = 0;
        BetTopIcon = new GameObject[2];
    }
}
