/*
 * Keeps money totals. rChipData holds one amount, and rBetData holds a total plus six chip slots.
 */
using UnityEngine;

public class rChipData
{
    public int TotalMoney;
    public rChipData()
    {
        TotalMoney = 0;
    }
}

public class rBetData
{
    public rChipData[] ChipData;
    public int TotalMoney;
    public rBetData()
    {
        ChipData = new rChipData[6];
        // The loop starts at 1, so ChipData[0] stays null and only indices 1 to 5 hold objects.
        for (int i = 1; i < 6; i++)
        {
            ChipData[i] = new rChipData();
        }
       
    }
}
