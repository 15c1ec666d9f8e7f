using UnityEngine;

//押注項目
public class rGapBetData
{
    //檯面上押注位置
    public byte SeatIndex;
    //押注金額
    public int Money;
    //押注累計金額
    public int TotalBetMoney;

    /// <summary>
    /// Fields keep their zero defaults until the bet is filled in.
    /// </summary>
    public rGapBetData()
    {
    }
}
