/*
 * Data records for the slot game: a prize kind with its rate, an angle entry tying an ID, Mat
 * string and eSkySonPic kind to a Vector3, and a stop record.
 */
using System;

using UnityEngine;

public class rSkySonPrizeData
{
    public Byte     PrizeKind;
    public Int32    PrizeRate;

    public rSkySonPrizeData(Byte vPrizeKind, Int32 vPrizeRate)
    {
        PrizeKind = vPrizeKind;
        PrizeRate = vPrizeRate;
    }
}

/// <summary>
/// This is a struct, so assigning it makes a copy, and edits to the copy leave the stored entry
/// unchanged.
/// </summary>
public struct rSkySonAngle
{
    public Int32        ID;
    public String       Mat;
    public eSkySonPic   Kind;
    public Vector3      Angle;

    public rSkySonAngle(Int32 vID, String vMat, eSkySonPic vKind, Vector3 vAngle)
    {
        ID = vID;
        Mat = vMat;
        Kind = vKind;
        Angle = vAngle;
    }
}

public struct rSkySonStopdown
{
    public int BarID;
    public eSkySonPic Pic;
    public int Line;

    public rSkySonStopdown(int vBarID, eSkySonPic vPic, int vLine)
    {
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
    }
}
