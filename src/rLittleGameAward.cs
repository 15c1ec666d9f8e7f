/*
 * Holds one award row: an ID, a display name, a money amount kept as a string and a Shine flag.
 * The constructor sets all four.
 */
using UnityEngine;

public class rLittleGameAward
{
    //-----------------------------
    public int ID;
    public string AwardName;
    public string AwardMoney;
    public bool Shine;
    //-----------------------------
    public rLittleGameAward(string vAwardName, string vAwardMoney, bool vShine, int vID)
    {
        AwardName = vAwardName;
        AwardMoney = vAwardMoney;
        Shine = vShine;
        ID = vID;
    }
    //-----------------------------
}
