/*
 * Value pair of a ushort item ID and an int count.
 */
using UnityEngine;


public struct TManItem//摸彩券 摸彩券數量
{
    public ushort ID;
    public int Num;

    public TManItem(ushort vID, int vNum)
    {
        ID = vID;
        Num = vNum;
    }
}
