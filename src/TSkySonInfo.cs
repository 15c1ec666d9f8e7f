/*
 * TSkySonInfo adds to TBaseInfo one rSkySonInOut, built in its constructor, holding cycle counts,
 * BB, SB and prize records.
 */
using System;

using UnityEngine;

public class rSkySonInOut
{
    public int              TotalCycle;
    public int              Cycle;
    public UInt16           BB;
    public UInt16           SB;
    public rPrizeRecord[]   PrizeRecord;
    public rSkySonInOut()
    {
        // All nine slots start null until assigned.
        PrizeRecord = new rPrizeRecord[9];
    }
}

public class TSkySonInfo : TBaseInfo
{
    public rSkySonInOut     SkySonInOut;
    public TSkySonInfo()
    {
        SkySonInOut         = new rSkySonInOut();
    }
}
