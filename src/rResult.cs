/*
 * Holds one 32-bit result code, used in packets such as rRankPacket and rSendChangeDataPacket.
 */
using System;

public struct rResult
{
    public Int32 Result;
}
