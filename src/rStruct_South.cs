/*
 * Two value types whose constructors copy each argument into the matching field unchanged.
 * rSouthAngle is the element type of Const_South.SOUTHBARLIST.
 */
using UnityEngine;

public struct rSouthAngle
{
    public int ID;
    public string Mat;
    public eSouthPic Kind;
    public Vector3 Angle;

    public rSouthAngle(int vID, string vMat, eSouthPic vKind, Vector3 vAngle)
	{
        ID = vID;
        Mat = vMat;
        Kind = vKind;
        Angle = vAngle;
	}
}

public struct rSouthStopdown
{
    public int BarID;
    public eSouthPic Pic;
    public int Line;

    public rSouthStopdown(int vBarID, eSouthPic vPic, int vLine)
	{
        BarID = vBarID;
        Pic = vPic;
        Line = vLine;
	}
}
