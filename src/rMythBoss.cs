/*
 * Holds a boss's kind and hit points; the constructor zeroes all three fields.
 */
using UnityEngine;
public struct rMythBoss
{
    public byte Kind;
    public int HPTotal;
    public int HPNow;
    public rMythBoss(byte vKind)
    {
        Kind = 0;
        HPTotal = 0;
        HPNow = 0;
    }
}
