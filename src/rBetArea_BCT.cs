/*
 * Holds one bet area's frame object, running money total and two labels. The constructor starts
 * the total at zero and the references null.
 */
using UnityEngine;

public class rBetArea_BCT
{
    public GameObject Area_Frame;
    public int Area_TotalMoney;
    public UILabel Area_TotalMoney_Label;
    public UILabel Area_BetMoney_Label;
    public rBetArea_BCT()
    {
        Area_Frame = null;
        Area_TotalMoney = 0;
        Area_TotalMoney_Label = null;
        Area_BetMoney_Label = null;
    } 
}
