/*
 * Holds three cycle counters, TotalCycle, Cycle and PrizeCycle, all set to zero by the
 * constructor.
 */
using UnityEngine;

public class rSanGoInOut
{
    public int TotalCycle;
    public int Cycle;
    public ushort PrizeCycle;

    public rSanGoInOut()
    {
        TotalCycle = 0;
        Cycle = 0;
        PrizeCycle = 0;
    }
}
