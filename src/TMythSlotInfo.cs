/*
 * Adds an int field named Bouns to the base slot info.
 */
using UnityEngine;

public class TMythSlotInfo : TBaseSlotInfo
{
    public int Bouns;

    public TMythSlotInfo()
    {
    }
}
