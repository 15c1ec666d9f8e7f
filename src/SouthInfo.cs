/*
 * TSouthInfo adds one rSouthInOut, created in its constructor, to TBaseInfo. rSouthPrizeData
 * stores two bytes given at construction.
 */
using UnityEngine;

public class TSouthInfo: TBaseInfo
{
    public rSouthInOut SouthInOut;
    public TSouthInfo()
     {
        SouthInOut = new rSouthInOut();
     }
}
public class rSouthPrizeData
{
    public byte PrizeKind;
    public byte PrizeRate;

    public rSouthPrizeData(byte vPrizeKind, byte vPrizeRate)
    {
        PrizeKind = vPrizeKind;
        PrizeRate = vPrizeRate;
    }
}
public class rSouthInOut
{
    public int TotalCycle;
    public int Cycle;
    public ushort BB;
    public ushort RB;
    public rPrizeRecord[] PrizeRecord;
    public rSouthInOut()
    {
        // Only the nine-slot array is created; its elements are not assigned here.
        PrizeRecord = new rPrizeRecord[9];
    }
}
