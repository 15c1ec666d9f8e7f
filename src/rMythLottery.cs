/*
 * Holds one spin result. The constructor zeroes the fields and gives Lottery nine slots, one per
 * MAX_WHEEL reel, whereas default(rMythLottery) leaves Lottery null.
 */
using UnityEngine;

public struct rMythLottery
{
    //中獎種類
    public byte PrizeKind;
    //中獎局數 需加上MAX_WHEEL
    public byte PrizeNum;
    public byte TempleOne;
    public byte TempleTwo;
    //整個連線基本注碼與切頭方式之後的中獎比率
    public int Rate;
    //從0~8為各轉輪停在哪邊 依序例如:pos0=Lottery[0];pos1=Lottery[1]...以此類推
    public byte[] Lottery;

    public rMythLottery(bool aBool)
    {
        PrizeKind = 0;
        PrizeNum = 0;
        TempleOne = 0;
        TempleTwo = 0;
        Rate = 0;
        Lottery = new byte[9];
    }
}
