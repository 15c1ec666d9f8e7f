/*
 * One player's bet on a table seat. All fields start at zero.
 */
using UnityEngine;

public class rRedDogBetMoney
{
    //檯面上押注位置
    public byte SeatIdx;
    //玩家StaticID
    public int PlayerID;
    //押注金額
    public int Money;
}
