/*
 * Value pairs of an item ID with a time, and of a prize kind with an open-lottery count.
 */
using UnityEngine;

public struct rLimitedTimeItemAy
{
    public ushort ID;
    public double Time;

    public rLimitedTimeItemAy(ushort vID, double vTime)
    {
        ID = vID;
        Time = vTime;
    }
}

/// <summary>
/// rFlowerInOut and rHeroYuBe each allocate nine of these, which start zeroed.
/// </summary>
public struct rPrizeRecord
{
    public byte     PrizeKind;
    public ushort     OpenLotteryCount;

    public rPrizeRecord(byte vPrizeKind, ushort vOpenLottoryCount)
    {
        PrizeKind = vPrizeKind;
        OpenLotteryCount = vOpenLottoryCount;
    }
}
