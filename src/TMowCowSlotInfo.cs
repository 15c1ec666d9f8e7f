/*
 * Declares MowCow slot records: a prize kind and rate pair, a reel symbol entry, a stopped-symbol
 * record, and subclasses of the base auto-stop and slot info types, the latter adding TotalCycle.
 * The symbol entry holds an ID, a material name, an eMowCowPic and an Euler angle, as filled in
 * Const_MowCow.MowCowBARLIST.
 */
using UnityEngine;

public class rMowCowPrizeData
{
    public byte PrizeKind;
    public byte PrizeRate;

    public rMowCowPrizeData(byte vPrizeKind, byte vPrizeRate)
    {
        PrizeKind = vPrizeKind;
        PrizeRate = vPrizeRate;
    }
}

public struct rMowCowAngle
{
    public int ID;
    public string Mat;
    public eMowCowPic Kind;
    public Vector3 Angle;

    public rMowCowAngle(int vID, string vMat, eMowCowPic vKind, Vector3 vAngle)
    {
        ID = vID;
        Mat = vMat;
        Kind = vKind;
        Angle = vAngle;
    }
}

public struct rMowCowStopdown
{
    public int BarID;
    public eMowCowPic Pic;
    public int Line;

    public rMowCowStopdown(int vBarID, eMowCowPic vPic, int vLine)
    {
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
    }
}

public class TMowCowSlotAutoStop : TBaseSlotAutoStop
{
    public TMowCowSlotAutoStop()
        : base()
    {
      
    }
}

public class TMowCowSlotInfo : TBaseSlotInfo
{
    public int TotalCycle;

    public TMowCowSlotInfo()
            : base()
    {
       
    }
}
