/*
 * Extends TBaseInfo with a MowCow in/out record whose constructor allocates nine PrizeRecord slots
 * but creates no element.
 */
using UnityEngine;

public class rMowCowInOut
{
    public int TotalCycle;
    public int Cycle;
    public ushort BB;
    public ushort RB;
    public rPrizeRecord[] PrizeRecord;

    public rMowCowInOut()
    {
        PrizeRecord = new rPrizeRecord[9];
    }
}

public class TMowCowInfo : TBaseInfo
{
    public rMowCowInOut MowCowInOut;

    public TMowCowInfo()
    {
        MowCowInOut = new rMowCowInOut();
    }
}
