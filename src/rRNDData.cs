/*
 * Holds a ProbMode byte, an ID, a count, an index and Start and End ushort bounds.
 */
using System;

public struct rRNDData
{
    public byte ProbMode;
    public byte ID;
    public ushort Count;
    public ushort Index;
    public ushort Start;
    public ushort End;
}
