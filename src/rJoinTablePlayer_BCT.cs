/*
 * Extends rJoinTablePlayer with a byte seat index for the game table.
 */
using UnityEngine;

public class rJoinTablePlayer_BCT: rJoinTablePlayer
{
    public byte GameSeatIdx;
}
